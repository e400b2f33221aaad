using System.Drawing;
using System.Linq;
using DesignView.CustomControls;
using StrategyStudio.CustomControls;
using Xunit;

namespace StrategyStudio.Tests
{
    /// <summary>The Lua editor's completion list as a user types with it: keys typed by xdotool on the test's display.</summary>
    public class AutocompleteTests
    {
        [Fact]
        public void AWordTakenFromTheListLeavesTheCaretAfterItAndTheTextAfterIt()
        {
            using (EditorPanesNavigatorTests studio = new EditorPanesNavigatorTests())
            {
                Assert.True(Tools.Tests.Dialogs.Pump(() => DesignView.Util.Strings.LuaKeyWords.ContainsKey("break")));
                LuaEditorControl editor = studio.Open("Typed.lua", "x = 1\nfunction main()\nend\n");
                ScintillaNet.Scintilla scintilla = editor.ScintillaControl;
                AutoComplementList list = scintilla.Controls.OfType<AutoComplementList>().First();
                EditorPanesNavigatorTests.Loop(() => list.Items.Count > 0);
                Point one = scintilla.GetPositionFromCharIndex(4);
                // "b" shows the list with "break" chosen; Enter takes it, and the next line is typed after it.
                studio.User(EditorPanesNavigatorTests.At(scintilla, new Point(one.X + 2, one.Y + scintilla.Font.Height / 2))
                    + " click 1 key End Return type --delay 30 \"y = b\"");
                studio.User("key Return type --delay 30 \"z = 2\"");
                Assert.Empty(studio.shown);
                Assert.Equal("x = 1\ny = break\nz = 2\nfunction main()\nend\n", scintilla.Text);
            }
        }

        [Fact]
        public void ARebuildOfTheFunctionsWordsThatFailsLetsTheLaterRebuildsRun()
        {
            using (LuaEditorControl editor = new LuaEditorControl())
            {
                // A word the list cannot read makes the rebuild throw.
                DesignView.Util.Strings.DyncKeyWords["unreadable"] = null;
                try
                {
                    // The list was open when the caret changed line (ChkAutoComplementListIsShow), so the rebuild was held back.
                    editor.DelayGetFunctionInFunc = true;
                    editor.AutoCompAddNewAddDyncFuncKeyWords();
                    Assert.False(editor.DelayGetFunctionInFunc);
                }
                finally
                {
                    DesignView.Util.Strings.DyncKeyWords.Remove("unreadable");
                }
            }
        }
    }
}
