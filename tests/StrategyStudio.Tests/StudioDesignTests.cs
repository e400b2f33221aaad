using System;
using System.Linq;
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
        private readonly Watchdog watchdog = new Watchdog();

        public StudioDesignTests()
        {
            main = StudioEditorTests.Start();
        }

        public void Dispose()
        {
            main.Dispose();
            watchdog.Dispose();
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
    }
}
