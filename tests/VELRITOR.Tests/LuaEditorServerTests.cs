using System;
using System.Data.SQLite;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using LuaEditor.Dialogs;
using LuaEditor.MDIForms;
using LuaEditor.StrategyEnums;
using Xunit;

namespace VELRITOR.Tests
{
    /// <summary>
    /// The Lua editor (017) against the event server stand-in, logged in as demo through the
    /// control bar (the session): strategies and shared functions come from the server.
    /// </summary>
    [Collection("session")]
    public sealed class LuaEditorServerTests
    {
        private readonly Session session;

        public LuaEditorServerTests(Session session)
        {
            this.session = session;
        }

        [Fact]
        public void OpeningAStrategyShowsTheCodeOfItsLastVersion()
        {
            LuaEditor.LuaMainForm editor = new LuaEditor.LuaMainForm();
            editor.Show();
            try
            {
                // Requests version 2 of S1001, owned by demo, as an Open action; the form's
                // version number and the start of its text show what came back.
                StrategyForm form = editor.OpenCode("S1001", "2", "Moving average cross", "demo", "", null, LuaActionType.Open);

                Assert.Equal("2", form.VersionNumber);
                Assert.StartsWith("local stop = 0.02\n", form.codeEditorControlCode.ScintillaControl.Text);
            }
            finally
            {
                editor.Close();
            }
        }

        [Fact]
        public void OpeningASharedFunctionShowsItsCode()
        {
            LuaEditor.LuaMainForm editor = new LuaEditor.LuaMainForm();
            editor.Show();
            OpenFunctionDialog dialog = new OpenFunctionDialog();
            try
            {
                dialog.Show();
                ComboBox functions = Session.Get<ComboBox>(dialog, "comboBoxFunctions");
                // The next call reads the function's name, owner, last version and version tree
                // back from the dialog after OK.
                functions.SelectedIndex = functions.FindStringExact("CrossOver");
                Session.Get<Button>(dialog, "buttonOK").PerformClick();
                StrategyForm form = editor.OpenCode(dialog.FunctionName, "1", dialog.FunctionName, dialog.FunctionOwner, dialog.LastVersionID, dialog.FunctionVerionTree, LuaActionType.Open);

                Assert.Equal("1", form.VersionNumber);
                Assert.StartsWith("function CrossOver(a, b)\n", form.codeEditorControlCode.ScintillaControl.Text);
            }
            finally
            {
                dialog.Close();
                editor.Close();
            }
        }

        [Fact]
        public void TheMergedCodeDialogShowsTheServerCodeWithItsCompileError()
        {
            MergedCodeDialog dialog = ShowMergedCode(null);
            try
            {
                string[] lines = dialog.codeEditorControlCode.CodeText.Split('\n');
                Assert.Equal("//F1.Spread(1):1.S1002.lua(2)", lines[0]);
                Assert.Equal("function Spread(a, b) //F1(1)", lines[1]);
                Assert.Equal("  Log(Spread(a, b) +) //1(2)", lines[5]);
                Assert.Equal("S1002.lua:6: error: unexpected symbol near ')'", lines[7]);
            }
            finally
            {
                dialog.Close();
            }
        }

        [Fact]
        public void DoubleClickingACompileErrorOpensTheStrategyAtItsLine()
        {
            LuaEditor.LuaMainForm editor = new LuaEditor.LuaMainForm();
            editor.Show();
            // The editor is the owner here, so the error windows have an editor in which to open
            // the strategy.
            MergedCodeDialog dialog = ShowMergedCode(editor);
            try
            {
                // the error in the compile output lists the strategy's line; that row opens a window with the error
                dialog.codeEditorControlCode.ScintillaControl.Lines[7].Goto();
                // The caret is placed on the error row (index 7) first, because the invoked
                // double-click carries no mouse position.
                DoubleClick(dialog.codeEditorControlCode.ScintillaControl);
                Assert.Equal("S1002.lua(2)", dialog.listViewErrorList.Items[0].Text);
                Assert.Equal("2", dialog.listViewErrorList.Items[0].SubItems[2].Text);
                dialog.listViewErrorList.Items[0].Selected = true;
                DoubleClick(dialog.listViewErrorList);
                // there the same two double-clicks open the strategy version at the line
                MergedCodeDialog error = (MergedCodeDialog)dialog.OwnedForms[0];
                DoubleClick(error.codeEditorControlCode.ScintillaControl);
                error.listViewErrorList.Items[0].Selected = true;
                DoubleClick(error.listViewErrorList);

                StrategyForm form = (StrategyForm)editor.ActiveMdiChild;
                Assert.Equal("2", form.VersionNumber);
                Assert.Equal(1, form.codeEditorControlCode.ScintillaControl.Selection.Range.StartingLine.Number);
            }
            finally
            {
                dialog.Close();
                editor.Close();
            }
        }

        [Fact]
        public void TheOpenStrategyDialogFindsAStrategyByIDOrByName()
        {
            LuaEditor.LuaMainForm editor = new LuaEditor.LuaMainForm();   // whose menu opens the dialog: it sets the user listed for
            OpenStrategyDialog dialog = new OpenStrategyDialog();
            try
            {
                dialog.Show();
                ListView found = Session.Get<ListView>(dialog, "listViewStrategies");
                Session.Get<TextBox>(dialog, "textBoxStrategyID").Text = "S1002";
                Session.Get<Button>(dialog, "buttonSearch").PerformClick();
                // A search by ID gives only S1002.
                Assert.Equal(new[] { "S1002" }, found.Items.Cast<ListViewItem>().Select(i => i.Text));

                // The ID box is cleared so that the second search goes by name alone; "average"
                // finds only S1001, "Moving average cross", a match on part of the name.
                Session.Get<TextBox>(dialog, "textBoxStrategyID").Text = "";
                Session.Get<TextBox>(dialog, "textBoxName").Text = "average";
                Session.Get<Button>(dialog, "buttonSearch").PerformClick();
                Assert.Equal(new[] { "S1001" }, found.Items.Cast<ListViewItem>().Select(i => i.Text));
            }
            finally
            {
                dialog.Close();
                editor.Close();
            }
        }

        /// <summary>The merged code of S1002's version 2, which this test session's server holds with a term missing on its line 2, once the reply is in.</summary>
        private MergedCodeDialog ShowMergedCode(Form owner)
        {
            // The path comes from Session's private database field, so each session writes only
            // its own file.
            using (SQLiteConnection db = new SQLiteConnection("Data Source=" + Session.Get<string>(session, "database")))
            using (SQLiteCommand insert = new SQLiteCommand("insert or ignore into StandInCodeTable values ('2', 'S1002', 2, 'demo', '2024-03-01 09:00:00', 'A term missing', @code)", db))
            {
                db.Open();
                insert.Parameters.AddWithValue("@code", "function OnTick(a, b)\n  Log(Spread(a, b) +)\nend\n");
                insert.ExecuteNonQuery();
            }
            MergedCodeDialog dialog = new MergedCodeDialog { StrategyServerID = "S1002", VersionID = "2" };
            dialog.Show(owner);
            // Messages are pumped on this thread so the dialog can take in the server's reply; it
            // counts as ready once Enabled, or after 10 seconds.
            for (DateTime end = DateTime.Now.AddSeconds(10); !dialog.Enabled && DateTime.Now < end; Thread.Sleep(50))
                Application.DoEvents();
            return dialog;
        }

        private static void DoubleClick(Control control)
        {
            // OnDoubleClick is protected, so reflection raises it; the handlers run with no mouse
            // position.
            typeof(Control).GetMethod("OnDoubleClick", Session.Any).Invoke(control, new object[] { EventArgs.Empty });
        }
    }
}
