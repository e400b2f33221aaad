/*
 * Saves the active Lua editor's text to its file, reports caret line and column for display, and
 * pulls lookup parameters for field hints out of the current line. Saving writes the text, clears
 * the modified state and the tab's trailing asterisk, then reparses the Lua. Clicks and key
 * releases report the caret position, and leaving the editor reports a cleared position. Hint
 * lookup reads a service, type and field name from a GetData call or a service= query string and
 * passes them to the main form.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using StrategyStudio.Common;
using StrategyStudio.MainForms;
using System.Security.Cryptography;
using System.Text.RegularExpressions;

namespace StrategyStudio.CustomControls
{
	public partial class LuaEditorControl : DesignView.CustomControls.BaseControl
	{
		/// <summary>
		/// 保存
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected override void tsmiSave_Click(object sender, EventArgs e)
		{
			// If the selected tab does not hold a Lua editor, the main form's own editor is saved.
			LuaEditorControl luaControl = MainForm.Instance.tabControl.SelectedTab.Control as LuaEditorControl;
            if (luaControl == null)
            {
                luaControl = MainForm.Instance.m_luaEditorControl;
            }
            string luaFileName = luaControl.LuaFileName;
            string luaContent = luaControl.m_scintillaControl.Text;
            if (luaFileName != null)
            {
                // Overwrites the file using the system default encoding, and WriteLine adds a
                // newline at the end. With no file name, nothing is written, but the Lua is still
                // reparsed.
                StreamWriter sw = new StreamWriter(luaFileName, false, Encoding.Default);
                sw.WriteLine(luaContent);
                sw.Close();
                luaControl.tsmiSave.Enabled = false;
                luaControl.IsModified = false;
                luaControl.tabText = luaControl.tabText.TrimEnd('*');
            }
			AutoParseLua();
		}

		private void m_scintillaControl_Leave(object sender, EventArgs e)
		{
			this.OnShowLineColumn(this, new DesignView.Events.LineColumnEventArgs(false));
		}

		private void m_scintillaControl_MouseClick(object sender, MouseEventArgs e)
		{
			ShowLineCoumnNumber();
		}
		private  void ShowLineCoumnNumber()
		{
			int iPos = m_scintillaControl.NativeInterface.GetCurrentPos();
			// Scintilla reports the line and column from zero, so both get one added before
			// display.
			newline = m_scintillaControl.NativeInterface.LineFromPosition(iPos);
			Newline = newline;
			int newpos = m_scintillaControl.NativeInterface.GetColumn(iPos);
			DesignView.Events.LineColumnEventArgs lc = new DesignView.Events.LineColumnEventArgs(newline + 1, newpos + 1);
			this.OnShowLineColumn(this, lc);
		}

#region 智能提示

		public void GetLineChsContent(int line)
		{
            if(GlobalVariables.LogInType != LogType.BRIVIFEN){
                return;
            }
			if (line == m_currentline || m_currentline == -2)
				return;
			if (line == 0 && m_currentline == -1)
				m_currentline = -2;
			else
				m_currentline = line;
			string linesContent = m_scintillaControl.Lines[line].Text;
			if (string.IsNullOrEmpty(linesContent))
				return;
			string service = string.Empty;
			string chsFildName = string.Empty;
			string type = string.Empty;
			string data = string.Empty;
			if (!linesContent.Contains("GetData") && !linesContent.Contains("service="))
				return;
			if (linesContent.Contains("GetData"))
			{
				try
				{
					// For GetData("svc",{"name"},{"a.txt","b"}), splitting on ",{" gives service
					// svc, data a.txt, type txt and field name name.
					string chsstr = Regex.Split(linesContent, "GetData", RegexOptions.IgnoreCase)[1].TrimStart('(');
					service = Regex.Split(chsstr, ",{", RegexOptions.IgnoreCase)[0].TrimStart('"');
					service = service.TrimEnd('"');
					data = Regex.Split(chsstr, ",{", RegexOptions.IgnoreCase)[2];
					data = Regex.Split(data, "}", RegexOptions.IgnoreCase)[0];
					data = Regex.Split(data, ",", RegexOptions.IgnoreCase)[0].Replace("\"", "");
					type = Path.GetExtension(data).Replace(".", "");
					chsFildName = Regex.Split(chsstr, ",{", RegexOptions.IgnoreCase)[1].TrimEnd('}');
					// Quotes are removed only when the field name has no spaces.
					if (chsFildName.Split(' ').Length <= 1)
					{
						chsFildName = chsFildName.Replace("\"", "");
					}
				}
				catch (Exception )
				{
					// A line that does not fit the expected shape throws an index error, and no
					// hint is shown.
					return;
				}
			}
			// If a line has both markers, this block overwrites the values found by the GetData
			// block.
			if (linesContent.Contains("service="))
			{
				try
				{
					string chsstr = Regex.Split(linesContent, "&type", RegexOptions.IgnoreCase)[1].TrimStart('(');
					service = Regex.Split(chsstr, "&", RegexOptions.IgnoreCase)[0].TrimStart('=');
					data = Regex.Split(chsstr, "&", RegexOptions.IgnoreCase)[1];
					data = Regex.Split(data, "=", RegexOptions.IgnoreCase)[1];
					chsFildName = data;
					data = Regex.Split(chsstr, "obj", RegexOptions.IgnoreCase)[1];
					data = Regex.Split(data, ",", RegexOptions.IgnoreCase)[0];
					type = Path.GetExtension(data).Replace(".", "");
				}
				catch (Exception )
				{
					return;
				}
			}
			if (string.IsNullOrEmpty(chsFildName) || string.IsNullOrEmpty(service))
				return;

			bool localchs = true;
			if(localchs)
                MainForms.MainForm.Instance.GetChsFildName(service, type, chsFildName);
		}

		private void m_scintillaControl_KeyUp(object sender, KeyEventArgs e)
		{
			ShowLineCoumnNumber();
		}

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                this.components.Dispose();
                // The find/replace window and the balloon are disposed only when components is not
                // null.
                this.m_scintillaControl.FindReplace.Window.Dispose();
                this.balloon.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
