/*
 * Carries one project page's layout and tab settings as plain properties. FillData copies them
 * from a DataRow, and DataSource holds a DataSet of page rows for writing back, so one object
 * serves both reading a page and saving changes.
 */
using System;
using System.Data;
namespace ZentaTix.WebService.BusinessLogic.AdminService
{
	public class GUIPageLogic : AdminBaseLogic
	{

		#region constructor
		public GUIPageLogic(){}
		#endregion

		#region Private instance fields
		private int projectID=0;
		private int pageID=0;
		private int pageType=0;
		private int tabOrder=0;

		private bool isVisible=false;
		private int pageWidth=0;
		private int pageHeight=0;

		private string tabText;
		private string notes;
		private object dataSource;

		#endregion
		#region Property accessors

		public int ProjectID
		{
			get {return projectID;}
			set {projectID=value;}
		}
		
		public int PageID
		{
			get { return pageID; }
			set { pageID = value; }
		}
		
		public int PageType
		{
			get { return pageType; }
			set { pageType = value; }
		}
		
		public string Notes
		{
			get { return notes; }
			set { notes = value; }
		}

		public string TabText
		{
			get {return tabText;}
			set {tabText=value;}
		}

		public int TabOrder
		{
			get {return tabOrder;}
			set {tabOrder=value;}
		}
		
		public bool IsVisible
		{
			get { return isVisible; }
			set { isVisible = value; }
		}
		
		public int PageWidth
		{
			get { return pageWidth; }
			set { pageWidth = value; }
		}
		
		public int PageHeight
		{
			get { return pageHeight; }
			set { pageHeight = value; }
		}

		/// <summary>
		/// Pages to write: a DataSet whose WebServiceConstant.GUIPage table holds the changed rows.
		/// </summary>
		public object DataSource
		{
			get { return dataSource; }
			set { dataSource = value; }
		}
		#endregion

		public override void FillData(DataRow dr, DataSet ds)
		{
			// Each cast unboxes the column value, so these columns must hold non-null Int32
			// values; DBNull or another numeric type throws InvalidCastException.
			projectID=(int)dr["ProjectID"];
			pageID=(int)dr["PageID"];
			pageType=(int)dr["PageType"];
			tabOrder=(int)dr["TabOrder"];
			pageWidth=(int)dr["PageWidth"];
			pageHeight=(int)dr["PageHeight"];
			// IsVisible is stored as a number: 0 gives false and any other value, such as 1 or -1,
			// gives true.
			isVisible=Convert.ToInt32(dr["IsVisible"])==0?false:true;
			// A DBNull TabText or Notes becomes an empty string instead of null.
			tabText=dr["TabText"]==DBNull.Value?"":dr["TabText"].ToString();
			notes=dr["Notes"]==DBNull.Value?"":dr["Notes"].ToString();
		}
	}
}
