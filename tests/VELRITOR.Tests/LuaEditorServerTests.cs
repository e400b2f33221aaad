using System.Windows.Forms;
using LuaEditor.Dialogs;
using LuaEditor.MDIForms;
using LuaEditor.StrategyEnums;
using LuaFrameWork.SCSMessage;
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
        [Fact]
        public void OpeningAStrategyShowsTheCodeOfItsLastVersion()
        {
            LuaEditor.LuaMainForm editor = new LuaEditor.LuaMainForm();
            editor.Show();
            try
            {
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
        public void TheMergedCodeOfAStrategyVersionNamesAndHoldsTheFunctionsItCalls()
        {
            // as MergedCodeDialog.GetSSCode asks for it
            G55 request = new G55 { MessageType = "G55", PortfolioID = "20240102090000", CodeID = "S1001", VersionID = "2" };
            request.SendMsg();
            G55 reply = request.GetResponse() as G55;

            string[] merged = reply.Details.Split('\n');
            Assert.Equal("//F1.CrossOver(1)", merged[0]);
            Assert.Equal("function CrossOver(a, b) //F1(1)", merged[1]);
            Assert.Equal("local stop = 0.02 //1(1)", merged[4]);
        }
    }
}
