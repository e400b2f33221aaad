/*
 * Shows a dialog listing candidate users, either to add several users to a role or to pick one
 * sub-administrator. The constructor only stores the caller's tables. The Load handler removes
 * from the candidate table every user already in the checked or exclusion table, binds what is
 * left and hides extra columns. Checkbox edits are tracked in a list of IDs in multi-select mode,
 * or forced down to one checked row in sub-administrator mode. OK then either records the one
 * checked ID, or checks that no chosen user belongs to another role and sends the existing and
 * newly checked users to the web service together.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using log4net;
using StrategyStudio.WebServicesInterface;

namespace StrategyStudio.Dialogs
{
	public class MaintenanceUserListDialog : Form
	{
		protected readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		private WebServices4SLSM m_WebService = null;

		/// <summary>
		/// True from the constructor until the end of Load, so CellValueChanged ignores the value
		/// changes raised while the grid is being bound.
		/// </summary>
		private bool m_IsLoading = false;
		private List<string> m_UserIDList = new List<string>();
		private bool m_IsAdmin = false;
		/// <summary>
		/// Switches to single-pick mode: columns bind to DTSUserID and Description, select-all is
		/// hidden, and OK stores one ID instead of calling the web service.
		/// </summary>
		private bool m_IsChooseSubAdmin = false;
		private DataTable m_AllDTSUserIDDt = new DataTable();
		/// <summary>
		/// Users already assigned, matched by DTSUserID; they are hidden from the candidates on
		/// load and put back into the list sent on OK.
		/// </summary>
		private DataTable m_CheckedUserIDDT;
		private int m_RoleID = -1;
		/// <summary>
		/// IDs checked in multi-select mode, with no duplicates; CellMouseUp writes them back onto
		/// grid rows.
		/// </summary>
		private List<string> m_CheckedUserIDList = new List<string>();
		private DataTable m_dtExclusion = null;
		/// <summary>
		/// Guard set while other rows are unchecked in single-pick mode, so those changes do not
		/// re-enter CellValueChanged.
		/// </summary>
		private bool m_IsClearOtherChecked = false;
		/// <summary>
		/// Empty until OK in single-pick mode; if several rows are checked, the last one in grid
		/// order wins.
		/// </summary>
		private string m_CheckedDTSUserID = "";
		public string CheckedDTSUserID
		{
			get { return m_CheckedDTSUserID; }
		}
		private IContainer components;
		private DataGridView dtsUserGrid;
		private DataGridViewCheckBoxColumn IsChecked;
		private DataGridViewTextBoxColumn UserID;
		private DataGridViewTextBoxColumn UserName;
		private DataGridViewTextBoxColumn UserType;
		private Button btnOK;
		private Button btnCancel;
		private CheckBox cbAll;
		private QuameZo.Utility.DataComponent.DataGridViewCellPainter dataGridViewCellPainter1;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
		public MaintenanceUserListDialog(WebServices4SLSM webService, DataTable tmpDt ,DataTable checkedUserIDTable, int roleID, bool isAdmin, bool isChooseSubAdmin, DataTable dtExclusion)
		{
			InitializeComponent();
			m_IsLoading = true;
			m_WebService = webService;
			m_AllDTSUserIDDt = tmpDt;
			m_RoleID = roleID;

			m_IsAdmin = isAdmin;
			m_IsChooseSubAdmin = isChooseSubAdmin;
			m_CheckedUserIDDT = checkedUserIDTable;
			m_dtExclusion = dtExclusion;
		}

		private void UserListDialog_Load(object sender, EventArgs e)
		{
			if (m_IsChooseSubAdmin)
			{
				dtsUserGrid.Columns["UserID"].DataPropertyName = "DTSUserID";
				dtsUserGrid.Columns["UserName"].DataPropertyName = "Description";
				cbAll.Visible = false;
			}
			if (m_AllDTSUserIDDt != null)
			{
				#region 去除已经添加你的
				if (this.m_CheckedUserIDDT != null)
				{
					// Matching rows are collected first and removed after the loop, because
					// removing inside this indexed loop would shift the indexes and skip rows.
					List<DataRow> rmoveDtList = new List<DataRow>();
					#region
					for (int i = 0; i < m_AllDTSUserIDDt.Rows.Count; i++)
					{
						DataRow eachDataRow = m_AllDTSUserIDDt.Rows[i];
						if (eachDataRow["UserID"] != null && eachDataRow["UserID"].ToString() != "")
						{
							// The candidate's UserID is quoted into a DataTable.Select expression
							// and matched against the DTSUserID column.
							DataRow[] rows = m_CheckedUserIDDT.Select(string.Format("DTSUserID='{0}'", eachDataRow["UserID"].ToString()));
							if (rows != null && rows.Length > 0)
							{
								rmoveDtList.Add(eachDataRow);
							}

							// A row found in both tables is queued twice; any exception from
							// Remove is caught and logged at debug level, so the remaining rows
							// are still removed.
							if (m_dtExclusion != null && m_dtExclusion.Rows.Count > 0)
							{
								DataRow[] rowsExclusion = m_dtExclusion.Select(string.Format("DTSUserID='{0}'", eachDataRow["UserID"].ToString()));
								if (rowsExclusion != null && rowsExclusion.Length > 0)
								{
									//查找已添加到从表的数据
									rmoveDtList.Add(eachDataRow);
								}
							}
						}
					}

					foreach (var dr in rmoveDtList)
					{
						try
						{
							m_AllDTSUserIDDt.Rows.Remove(dr);
						}
						catch (Exception ex)
						{
 							log.Debug(ex);
						}
					}

					// The table is the caller's own instance, so these removals also change the
					// caller's data, and AcceptChanges commits any of its pending edits.
					m_AllDTSUserIDDt.AcceptChanges();
					#endregion
				}
				#endregion
				dtsUserGrid.DataSource = m_AllDTSUserIDDt.DefaultView;
				var filterStr = "";
				if (!string.IsNullOrEmpty(filterStr))
				{
					m_AllDTSUserIDDt.DefaultView.RowFilter = string.Format("UserID not in ({0})", filterStr);
				}

				RefreshColumns();
			}
			m_IsLoading = false;
		}

		/// <summary>
		/// Only the check, ID and name columns stay visible; any other column, including UserType
		/// and columns the binding adds from the table, is hidden.
		/// </summary>
		private void RefreshColumns()
		{
			foreach (DataGridViewColumn dvcolumn in dtsUserGrid.Columns)
			{
				switch (dvcolumn.Name)
				{
					case "IsChecked":
					case "UserID":
					case "UserName":
						dvcolumn.Visible = true;
						break;
					default:
						dvcolumn.Visible = false;
						break;
				}
			}
		}

		/// <summary>
		/// Each value set here raises CellValueChanged, which keeps m_CheckedUserIDList in step
		/// with the grid.
		/// </summary>
		private void cbAll_CheckedChanged(object sender, EventArgs e)
		{
			foreach (DataGridViewRow dr in dtsUserGrid.Rows)
			{
				if (!dr.ReadOnly)
				{
					dr.Cells["IsChecked"].Value = cbAll.Checked;
				}
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			try
			{
				if (m_WebService != null)
				{
					if (m_IsChooseSubAdmin)
					{
						foreach (DataGridViewRow dr in dtsUserGrid.Rows)
						{
							// Every checked row overwrites the field, so the last checked row in
							// grid order is the one returned.
							if (dr.Cells["IsChecked"].Value != null && (bool)dr.Cells["IsChecked"].Value)
							{
								m_CheckedDTSUserID = dr.Cells["UserID"].Value.ToString();
							}
						}
					}
					else
					{
						List<string> userIDList = new List<string>();
						List<GDTSRoleMapDTSUser> dtsUserToNewRoleList = new List<GDTSRoleMapDTSUser>();
						// Users already in the role go into the list ahead of the newly checked
						// ones, so the call at the end receives both sets.
						if (m_CheckedUserIDDT != null)
						{
							#region
							foreach (DataRow dr in m_CheckedUserIDDT.Rows)
							{
								if (dr["DTSUserID"] != null && dr["DTSUserID"].ToString() != "")
								{
									GDTSRoleMapDTSUser tmpInfo = new GDTSRoleMapDTSUser();
									tmpInfo.RoleID = m_RoleID;
									tmpInfo.DTSUserID = dr["DTSUserID"].ToString();
									tmpInfo.Description = dr["Description"] == null ? "" : dr["Description"].ToString();

									dtsUserToNewRoleList.Add(tmpInfo);
								}
							}
							#endregion
						}

						foreach (DataGridViewRow dr in dtsUserGrid.Rows)
						{
							if (dr.Cells["IsChecked"].Value != null && (bool)dr.Cells["IsChecked"].Value)
							{
								GDTSRoleMapDTSUser tmpInfo = new GDTSRoleMapDTSUser();
								tmpInfo.RoleID = m_RoleID;
								tmpInfo.DTSUserID = dr.Cells["UserID"].Value.ToString();
								tmpInfo.Description = dr.Cells["UserName"].Value.ToString();

								dtsUserToNewRoleList.Add(tmpInfo);
								userIDList.Add(tmpInfo.DTSUserID);
							}
						}

						// For roles other than 998, the checked IDs are looked up in the other
						// roles' mappings, with single quotes doubled. For example, IDs a and b
						// give "... DTSUserID in ('a','b') order by DTSUserID". If nothing is
						// checked, the query is skipped.
						if (m_RoleID != 998)
						{
							string strSQL = "select * from gdts_role_map_dtsuser where roleID != 998 and DTSUserID in (";
							foreach (string userId in userIDList)
							{
								strSQL += string.Format("'{0}',", userId.Replace("'", "''"));
							}
							if (userIDList.Count > 0)
							{
								strSQL = strSQL.TrimEnd(',');
								strSQL += ") order by DTSUserID";

								DataSet ds = m_WebService.Query(strSQL);
								// Any match lists the IDs joined by full-width commas and returns
								// without saving or closing the dialog.
								if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
								{
									string tmpCheckedPnames = "";
									foreach (DataRow dr in ds.Tables[0].Rows)
									{
										if (dr["DTSUserID"] != null && dr["DTSUserID"].ToString() != "")
										{
											tmpCheckedPnames += dr["DTSUserID"].ToString() + "，";
										}
									}
									tmpCheckedPnames = tmpCheckedPnames.TrimEnd('，');
									MessageBox.Show("DTS帐号：" + tmpCheckedPnames + "已经属于其他角色，不能再添加到此角色下！", "角色分配提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
									return;
								}
							}
						}

						m_WebService.GDTSRoleMapDTSUserReplace(m_RoleID, dtsUserToNewRoleList.ToArray());
					}

					// DialogResult is OK only when a web service was given; without one the dialog
					// just closes. An exception is logged and leaves the dialog open.
					DialogResult = DialogResult.OK;
				}

				this.Close();
			}
			catch (Exception ex)
			{
				log.Error(ex);
 			}
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		#region GridView控制行事件
		/// <summary>
		/// Reacts only to user edits of the IsChecked cell on rows with a non-empty UserID.
		/// Checking a row in single-pick mode clears every other row under the guard. In
		/// multi-select mode a check adds the ID to the list, and unchecking or clearing the cell
		/// removes it.
		/// </summary>
		private void dtsUserGrid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			if (m_IsClearOtherChecked || m_IsLoading || dtsUserGrid.Columns[e.ColumnIndex].Name != "IsChecked")
			{
				return;
			}

			object tmpValueUserID = dtsUserGrid.Rows[e.RowIndex].Cells["UserID"].Value;
			if (tmpValueUserID == null || string.IsNullOrEmpty(tmpValueUserID.ToString()))
			{
				return;
			}

			object tmpValue = dtsUserGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
			if (tmpValue != null)
			{
				if ((bool)tmpValue)
				{
					if (m_IsChooseSubAdmin)
					{
						m_IsClearOtherChecked = true;

						foreach (DataGridViewRow dr in dtsUserGrid.Rows)
						{
							if (dr.Index == e.RowIndex)
							{
								continue;
							}
							dr.Cells["IsChecked"].Value = false;
						}

						m_IsClearOtherChecked = false;
					}
					else
					{
						if (!m_CheckedUserIDList.Contains(tmpValueUserID.ToString()))
						{
							m_CheckedUserIDList.Add(tmpValueUserID.ToString());
						}
					}
				}
				else
				{
					if (m_CheckedUserIDList.Contains(tmpValueUserID.ToString()))
					{
						m_CheckedUserIDList.Remove(tmpValueUserID.ToString());
					}
				}
			}
			else
			{
				if (m_CheckedUserIDList.Contains(tmpValueUserID.ToString()))
				{
					m_CheckedUserIDList.Remove(tmpValueUserID.ToString());
				}
			}

		}

		private void dtsUserGrid_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (m_IsChooseSubAdmin && dtsUserGrid.CurrentRow != null)
			{
				dtsUserGrid.CurrentRow.Cells["UserID"].Selected = true;
			}
			// Continues only for a left click on a column header (row index -1), which can re-sort
			// the bound rows; the stored IDs are then checked again on the rows that hold them.
			if (e.RowIndex != -1 || e.ColumnIndex < 0 || e.ColumnIndex >= dtsUserGrid.ColumnCount || e.Button != MouseButtons.Left)
			{
				return;
			}

			foreach (DataGridViewRow dr in dtsUserGrid.Rows)
			{
				if (m_CheckedUserIDList.Contains(dr.Cells["UserID"].Value.ToString()))
				{
					dr.Cells["IsChecked"].Value = true;
				}
			}

			RefreshColumns();
			if (dtsUserGrid.RowCount > 0 && dtsUserGrid.CurrentRow != null)
			{
				dtsUserGrid.CurrentRow.Cells["UserID"].Selected = true;
			}
		}

		private void dtsUserGrid_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
		{
		}

		#endregion



        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
		{
			// components owns the cell painter created in InitializeComponent, so disposing it
			// here releases the painter as well.
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// 设计器支持所需的方法 - 不要
		/// 使用代码编辑器修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MaintenanceUserListDialog));
			this.dtsUserGrid = new System.Windows.Forms.DataGridView();
			this.IsChecked = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.UserID = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.UserName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.UserType = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.cbAll = new System.Windows.Forms.CheckBox();
			this.dataGridViewCellPainter1 = new QuameZo.Utility.DataComponent.DataGridViewCellPainter(this.components);
			this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			((System.ComponentModel.ISupportInitialize)(this.dtsUserGrid)).BeginInit();
			this.SuspendLayout();
			// 
			// dtsUserGrid
			// 
			this.dtsUserGrid.AllowUserToAddRows = false;
			this.dtsUserGrid.AllowUserToResizeRows = false;
			this.dtsUserGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.dtsUserGrid.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.dtsUserGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
				this.IsChecked,
				this.UserID,
				this.UserName,
				this.UserType
			});
			this.dtsUserGrid.GridColor = System.Drawing.Color.DimGray;
			this.dtsUserGrid.Location = new System.Drawing.Point(3, 4);
			this.dtsUserGrid.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.dtsUserGrid.MultiSelect = false;
			this.dtsUserGrid.Name = "dtsUserGrid";
			this.dtsUserGrid.RowHeadersVisible = false;
			this.dtsUserGrid.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
			this.dtsUserGrid.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.White;
			this.dtsUserGrid.RowTemplate.Height = 23;
			this.dtsUserGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dtsUserGrid.Size = new System.Drawing.Size(415, 423);
			this.dtsUserGrid.TabIndex = 2;
			this.dtsUserGrid.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dtsUserGrid_CellValueChanged);
			this.dtsUserGrid.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dtsUserGrid_CellMouseUp);
			this.dtsUserGrid.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dtsUserGrid_CellMouseDown);
			// 
			// IsChecked
			// 
			this.IsChecked.HeaderText = "选中";
			this.IsChecked.Name = "IsChecked";
			this.IsChecked.Width = 50;
			// 
			// UserID
			// 
			this.UserID.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.UserID.DataPropertyName = "UserID";
			this.UserID.HeaderText = "DTS用户号";
			this.UserID.Name = "UserID";
			this.UserID.ReadOnly = true;
			this.UserID.Width = 92;
			// 
			// UserName
			// 
			this.UserName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.UserName.DataPropertyName = "UserName";
			this.UserName.HeaderText = "DTS用户名称";
			this.UserName.Name = "UserName";
			this.UserName.ReadOnly = true;
			this.UserName.Width = 104;
			// 
			// UserType
			// 
			this.UserType.DataPropertyName = "UserType";
			this.UserType.HeaderText = "RoleID";
			this.UserType.Name = "UserType";
			this.UserType.ReadOnly = true;
			this.UserType.Visible = false;
			// 
			// btnOK
			// 
			this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.btnOK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnOK.BackgroundImage")));
			this.btnOK.Location = new System.Drawing.Point(136, 436);
			this.btnOK.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(68, 24);
			this.btnOK.TabIndex = 3;
			this.btnOK.Text = "确定";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.btnCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCancel.BackgroundImage")));
			this.btnCancel.Location = new System.Drawing.Point(227, 436);
			this.btnCancel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(68, 24);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "取消";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// cbAll
			// 
			this.cbAll.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.cbAll.AutoSize = true;
			this.cbAll.ForeColor = System.Drawing.Color.White;
			this.cbAll.Location = new System.Drawing.Point(12, 439);
			this.cbAll.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.cbAll.Name = "cbAll";
			this.cbAll.Size = new System.Drawing.Size(51, 21);
			this.cbAll.TabIndex = 4;
			this.cbAll.Text = "全选";
			this.cbAll.UseVisualStyleBackColor = true;
			this.cbAll.CheckedChanged += new System.EventHandler(this.cbAll_CheckedChanged);
			// 
			// dataGridViewCellPainter1
			// 
			this.dataGridViewCellPainter1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.dataGridViewCellPainter1.BorderBottomColor = System.Drawing.Color.DimGray;
			this.dataGridViewCellPainter1.BorderLeftColor = System.Drawing.Color.Transparent;
			this.dataGridViewCellPainter1.BorderRightColor = System.Drawing.Color.DimGray;
			this.dataGridViewCellPainter1.BorderTopColor = System.Drawing.Color.Transparent;
			this.dataGridViewCellPainter1.Font = new System.Drawing.Font("宋体", 9F);
			this.dataGridViewCellPainter1.ForeColor = System.Drawing.Color.White;
			this.dataGridViewCellPainter1.TargetControl = this.dtsUserGrid;
			// 
			// dataGridViewTextBoxColumn1
			// 
			this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.dataGridViewTextBoxColumn1.DataPropertyName = "UserID";
			this.dataGridViewTextBoxColumn1.HeaderText = "DTS用户号";
			this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
			this.dataGridViewTextBoxColumn1.ReadOnly = true;
			// 
			// dataGridViewTextBoxColumn2
			// 
			this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.dataGridViewTextBoxColumn2.DataPropertyName = "UserName";
			this.dataGridViewTextBoxColumn2.HeaderText = "DTS用户名称";
			this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
			this.dataGridViewTextBoxColumn2.ReadOnly = true;
			// 
			// dataGridViewTextBoxColumn3
			// 
			this.dataGridViewTextBoxColumn3.DataPropertyName = "UserType";
			this.dataGridViewTextBoxColumn3.HeaderText = "RoleID";
			this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
			this.dataGridViewTextBoxColumn3.ReadOnly = true;
			this.dataGridViewTextBoxColumn3.Visible = false;
			// 
			// MaintenanceUserListDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.DimGray;
			this.ClientSize = new System.Drawing.Size(420, 483);
			this.Controls.Add(this.cbAll);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.dtsUserGrid);
			this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.Name = "MaintenanceUserListDialog";
			this.Text = "DTS用户列表";
			this.Load += new System.EventHandler(this.UserListDialog_Load);
			((System.ComponentModel.ISupportInitialize)(this.dtsUserGrid)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
