using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DesignView.CustomControls;
using StrategyStudio.Common;
using StrategyStudio.MainForms;
using UserDesign.SMGui.Common;
using Xunit;
using ZentaTix.Admin.Windows.Module.UserDesign.Design;
using ZentaTix.Admin.Windows.Module.UserDesign.Dialogs;

namespace StrategyStudio.Tests
{
    /// <summary>The Studio's design side: the control-panel designer (DesignBoard) and the Lua/JS script editor.</summary>
    public class StudioDesignTests : IDisposable
    {
        private readonly MainForm main;

        public StudioDesignTests()
        {
            main = StudioEditorTests.Start();
        }

        public void Dispose()
        {
            main.Dispose();
        }

        [Fact]
        public void LuaScriptConvertedToJavaScriptOpensInTheJsEditor()
        {
            using (LuaMainForm lua = new LuaMainForm(ProgramLanguage.Lua))
            {
                lua.Show();
                lua.CodeText = "local total = 0\nfunction add(a, b)\n  return a + b\nend\n";
                string js = null;
                // The form's 转化 menu, 转化为Js...
                ToolStripItem convert = ((ToolStripMenuItem)lua.Controls.OfType<MenuStrip>().Single().Items["tsmiConverter"]).DropDownItems["tsmiLuaToJS"];
                string question = null;
                LuaMainForm jsForm = null;
                Exception thrown = null;
                System.Threading.ThreadExceptionEventHandler failed = (s, e) => thrown = e.Exception;
                Application.ThreadException += failed;
                Tools.Tests.Dialogs.While(convert.PerformClick, f =>
                {
                    LuaMainForm opened = f as LuaMainForm;
                    if (opened != null)
                    {
                        // Closed as its 退出 closes it, from its own message loop: it asks whether to save the converted text.
                        js = opened.CodeText;
                        jsForm = opened;
                        opened.BeginInvoke(new Action(opened.Close));
                        return false;
                    }
                    Button no = f.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "No");
                    if (no != null)
                    {
                        // 否: closed unsaved (it has no workspace to go back to).
                        question = string.Join(" ", f.Controls.Cast<Control>().Select(c => c.Text));
                        no.PerformClick();
                    }
                    return false;
                });
                Application.ThreadException -= failed;
                // The question was answered and the window closed, with no fault.
                Assert.Null(thrown);
                Assert.Equal("Yes No Cancel", question);
                Assert.False(jsForm.Visible);
                Assert.StartsWith("var total = 0;\r\nfunction add(a, b) {\r\n\treturn a + b;\r\n}", js);
            }
        }

        [Fact]
        public void ControlPlacedOnTheBoardIsUndoneAndRedone()
        {
            ControlsEditorControl editor = new ControlsEditorControl { Dock = DockStyle.Fill };
            using (Form host = new Form { Width = 600, Height = 500 })
            {
                host.Controls.Add(editor);
                // Its tool strips go in the window's tool bar, as the main window places them.
                host.Controls.AddRange(editor.GetToolStrips().ToArray());
                host.Show();
                editor.LoadData(new CustomEvent(), ControlPanelType.ControlEventPanel);
                DesignBoard board = (DesignBoard)editor.Controls.Find("designBoard", true)[0];
                // The toolbox's text box.
                // A click on it reaches the toolbox's ItemClicked (Mono's PerformClick raises only the item's Click).
                ToolStripItem textBox = editor.GetToolStrips().SelectMany(s => s.Items.Cast<ToolStripItem>()).First(i => i.Name == "toolStripButton_TextBox");
                typeof(ToolStrip).GetMethod("OnItemClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(textBox.Owner, new object[] { new ToolStripItemClickedEventArgs(textBox) });
                // A drag from (40,40) to (140,70) places it there, with that size.
                Mouse(board, "OnMouseDown", 40, 40);
                Mouse(board, "OnMouseMove", 140, 70);
                board.Refresh();
                Mouse(board, "OnMouseUp", 140, 70);
                // The text box comes with its label; undo takes both away, redo brings them back.
                Func<string[]> placed = () => board.DesignControls.Cast<DesignControl>().Where(c => c.ControlState != ControlStates.Delete).Select(c => c.GetType().Name).ToArray();
                Assert.Equal(new[] { "DesignLabelRelation", "DesignTextBox" }, placed());
                Click(editor, "undoToolStripButton");
                Assert.Empty(placed());
                Click(editor, "redoToolStripButton");
                Assert.Equal(new[] { "DesignLabelRelation", "DesignTextBox" }, placed());
            }
        }

        private static void Mouse(Control control, string method, int x, int y)
        {
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
        }

        private static void Click(BaseControl editor, string button)
        {
            // The editor's tool strips, which the main window shows in its tool bar.
            editor.GetToolStrips().SelectMany(s => s.Items.Cast<ToolStripItem>()).First(i => i.Name == button).PerformClick();
        }
    }
}
