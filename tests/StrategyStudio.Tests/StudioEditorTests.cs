using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LuaMaker.LMDataObjects;
using DesignView.CustomControls;
using StrategyStudio.CustomControls;
using StrategyStudio.MainForms;
using Xunit;

namespace StrategyStudio.Tests
{
    /// <summary>The Lua editor's jobs in the Studio's main window, on strategy files of the test's own.</summary>
    public class StudioEditorTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly MainForm main;

        public StudioEditorTests()
        {
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "Cross.lua"), "function Fast(n)\n  return n * 2\nend\n\nfunction Slow(n)\n  return Fast(n) + Fast(1)\nend\n");
            File.WriteAllText(Path.Combine(folder, "Trend.lua"), "local z = Fast(3)\n");
            main = Start();
        }

        /// <summary>
        /// A form the start opens that a test closes: a question, or the system library's update dialog where it
        /// failed (logged in, the start checks the library; the dialog then waits for 取消). Where HOME's registry says
        /// to ask first (UpgradePrompt 0), the dialog asks before it upgrades and waits for the answer: 是.
        /// </summary>
        internal static bool StartQuestion(Form f)
        {
            if (!(f is UpdateSysStrategyForm)) return true;
            if (f.Controls.Find("pnlUpdatePrompt", true)[0].Visible) ((Button)f.Controls.Find("buttonYes", true)[0]).PerformClick();
            return f.Controls.Find("btnupdate", true)[0].Visible;
        }

        /// <summary>The main window in research mode. Where the registry names an earlier install's strategy list, the start asks which to keep: the current one.</summary>
        internal static MainForm Start()
        {
            MainForm main = null;
            Tools.Tests.Dialogs.CloseAll(() => main = new MainForm());
            Tools.Tests.Dialogs.While(main.Show, f => f != main && StartQuestion(f));
            // 投研模式 (research mode), as its button on the solution bar does after log-in: the strategy panel comes in front.
            typeof(MainForm).GetMethod("btnStrategyStudio_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(main, new object[] { new Button(), EventArgs.Empty });
            return main;
        }

        public void Dispose()
        {
            main.Dispose();
            Directory.Delete(folder, true);
        }

        private LuaEditorControl Open(string name)
        {
            LuaEditorControl editor = main.OpenNewLuaFile(Path.Combine(folder, name), false, Guid.NewGuid().ToString("N"));
            Application.DoEvents();
            return editor;
        }

        [Fact]
        public void GoToLineMovesTheCaretToTheLineAsked()
        {
            LuaEditorControl editor = Open("Cross.lua");
            Tools.Tests.Dialogs.While(() => editor.btnGoToLine_Click(null, EventArgs.Empty), f =>
            {
                f.Controls.OfType<NumericUpDown>().Single().Value = 5;
                f.AcceptButton.PerformClick();
                return false;
            });
            Assert.Equal(4, editor.ScintillaControl.Lines.Current.Number);
            Assert.StartsWith("function Slow", editor.ScintillaControl.Lines.Current.Text);
        }

        [Fact]
        public void FindInFilesListsTheMatchesOfEveryOpenEditor()
        {
            Open("Cross.lua");
            Open("Trend.lua");
            main.FindReplace_SearchAll("Fast");
            DataRow[] rows = main.findInFileControl.SearchResultList.Rows.Cast<DataRow>().ToArray();
            Assert.Equal(4, rows.Length);
            Assert.Contains(rows, r => r["filename"].ToString().EndsWith("Trend.lua") && Convert.ToInt32(r["Line"]) == 1);
        }

        [Fact]
        public void AllReferencesOfAFunctionListTheFunctionsThatCallIt()
        {
            LuaEditorControl editor = Open("Cross.lua");
            // The user shows the structure tab, then parses the file.
            ((Crownwood.DotNetMagic.Docking.Content)main.luaStructureTreeControl.Tag).BringToFront();
            main.ParseLua("Cross.lua", editor);
            // The structure tree fills once the parse has completed; "find all references" is on its function nodes.
            TreeView tree = (TreeView)main.luaStructureTreeControl.Controls.Find("luaStructureTreeView", true)[0];
            Func<TreeNode> node = () => Flatten(tree.Nodes).FirstOrDefault(n => n.Level == 5 && n.Text == "Fast" && n.Parent.Text.Contains("函数"));
            DateTime end = DateTime.Now.AddSeconds(20);
            while (node() == null && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            Assert.True(node() != null, string.Join(" | ", Flatten(tree.Nodes).Select(n => n.Level + ":" + n.Text)));
            tree.SelectedNode = node();
            ContextMenuStrip menu = (ContextMenuStrip)typeof(LuaStuctureTreeControl).GetField("rightMenuStrip", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(main.luaStructureTreeControl);
            menu.Items.Cast<ToolStripItem>().First(i => i.Name == "FindAllReference").PerformClick();
            Assert.Equal("Fast", main.funcAllRefControl.TheFuncName);
            Assert.Equal(new[] { "Slow" }, main.funcAllRefControl.FunctionRefDefList.Select(r => r.HostObjectName));
        }

        [Fact]
        public void AutocompleteListsTheWordBeingTypedAndEnterInsertsIt()
        {
            // The start reads the Lua keywords on a pool thread; an editor opened before they are read lists none of them.
            Assert.True(Tools.Tests.Dialogs.Pump(() => DesignView.Util.Strings.LuaKeyWords.ContainsKey("_LuaDebugger")));
            LuaEditorControl editor = Open("Trend.lua");
            ScintillaNet.Scintilla scintilla = editor.ScintillaControl;
            ListBox list = scintilla.Controls.OfType<AutoComplementList>().First();
            // The editor fills its word list once it has read the file's functions.
            DateTime end = DateTime.Now.AddSeconds(20);
            while (list.Items.Count == 0 && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            scintilla.Selection.Start = scintilla.Selection.End = scintilla.Text.Length;
            scintilla.InsertText("_LuaDebu");
            // The keys reach the editor's own KeyDown handler as a key press raises it.
            System.Reflection.MethodInfo keyDown = typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            keyDown.Invoke(scintilla, new object[] { new KeyEventArgs(Keys.G) });
            Assert.True(list.Visible);
            Assert.StartsWith("_LuaDebug", ((AutoComplementList.MyItem)list.SelectedItem).Text);
            keyDown.Invoke(scintilla, new object[] { new KeyEventArgs(Keys.Return) });
            Assert.EndsWith("_LuaDebugger()", scintilla.Text.TrimEnd());
        }

        [Fact]
        public void ATranslationAfterAnEditWaitsForItsOwnParseAndStopsAtTheSyntaxError()
        {
            LuaEditorControl editor = Open("Cross.lua");
            global::LuaMaker.Util.TranslateDTSLua translate = new global::LuaMaker.Util.TranslateDTSLua(editor.ScintillaControl);
            translate.TranslateLua();
            // The script edited so that it no longer parses, then translated again.
            editor.ScintillaControl.Text = "function Broken(n\n  return n\n";
            Exception error = Record.Exception(() => translate.TranslateLua());
            Assert.Equal("解析语法失败！！", error?.Message);
        }

        [Fact]
        public void ARecordDeclaredAboveAPriceHandlerHasItsGettersTranslated()
        {
            File.WriteAllText(Path.Combine(folder, "Order.lua"), "function OnOrder(e)\n  DTSOrderDetailRecordAccess rec = e.OrderDetailRecord\n  local q = rec.getQty()\n  _End()\nend\n_OnEventPrice(\"A\", p)\n");
            LuaEditorControl editor = Open("Order.lua");
            ((Crownwood.DotNetMagic.Docking.Content)main.luaStructureTreeControl.Tag).BringToFront();   // the structure tab shown, as the parse fills it
            new global::LuaMaker.Util.TranslateDTSLua(editor.ScintillaControl).TranslateLua();
            Assert.Contains("local q = rec.Qty", editor.ScintillaControl.Text);
        }

        /// <summary>The script written to a file of its own, opened and translated; the editor's text after it.</summary>
        private string Translate(string name, string script)
        {
            File.WriteAllText(Path.Combine(folder, name), script);
            LuaEditorControl editor = Open(name);
            ((Crownwood.DotNetMagic.Docking.Content)main.luaStructureTreeControl.Tag).BringToFront();
            new global::LuaMaker.Util.TranslateDTSLua(editor.ScintillaControl).TranslateLua();
            return editor.ScintillaControl.Text;
        }

        /// <summary>One pass of the translation run alone on a text of its own, for a form the parse before the whole translation refuses (named arguments).</summary>
        private static string Pass(string method, string text)
        {
            using (ScintillaNet.Scintilla scintilla = new ScintillaNet.Scintilla())
            {
                scintilla.Text = text;
                typeof(global::LuaMaker.Util.TranslateDTSLua).GetMethod(method, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(new global::LuaMaker.Util.TranslateDTSLua(scintilla), null);
                return scintilla.Text;
            }
        }

        [Fact]
        public void TimerCallsKeepTheirNameAndTheirPositionalArgument()
        {
            Assert.Contains("  _StopTimer(\"T1\")", Translate("Timer.lua", "function Go()\n  _StopTimer(\"T1\")\nend\n"));
            Assert.Contains("  _StartTimer(\"T1\")", Pass("TranslateStartTimer", "function Go()\n  _StartTimer(name=\"T1\")\nend\n"));
        }

        [Fact]
        public void DataCallsAreTranslatedWhereverTheirHandlersAreOrAreNot()
        {
            string text = Translate("Data.lua", "_OnDynamicData(\"D\", d)\n_End()\nfunction Go()\n  o.X._GetDynamicData(\"D\", a)\n  o.Y._GetDynamicData(\"E\", b)\n"
                + "  o.Z._GetDynamicData(\"F\", c)\n  _GetCommonData(\"A\", 1, 2)\n  _UpdateCommonData(A, 1, B)\nend\n_OnDynamicData(\"E\", e)\n_End()\n");
            Assert.Contains("o:Y:_GetDynamicData(\"E\", ", text);
            Assert.Contains("o:Z:_GetDynamicData(\"F\", ", text);
            Assert.Contains("_GetCommonData(\"A\", 1, 2)", text);
            Assert.Contains("_UpdateCommonData(\"A\",  1, \" B\")", text);
        }

        [Fact]
        public void RecordAndDotCallPassesLeaveOtherTextAlone()
        {
            string text = Translate("Rest.lua", "function OnOrder(e)\n  DTSOrderDetailRecordAccess rec = e.OrderDetailRecord\n  local n = lastOrderDetailRecordCount\n"
                + "  local s = toString(5)\n  _End()\nend\n");
            Assert.Contains("local rec = LuaMakerOnExecutionOrder(\"rec\", ", text);
            Assert.Contains("local n = lastOrderDetailRecordCount", text);
            Assert.Contains("local s = toString(5)", text);
        }

        [Fact]
        public void ABlockCommentMarkerInAStringIsSkippedAndARealOneRemoved()
        {
            string text = null;
            System.Threading.Thread run = new System.Threading.Thread(() =>
            {
                ScintillaNet.Scintilla scintilla = new ScintillaNet.Scintilla();
                scintilla.Text = "local s = \"--[[ a ]]\"\nx = 1 --[[ note ]]\n";
                new global::LuaMaker.Util.TranslateDTSLua(scintilla).RemoveComments();
                text = scintilla.Text;
            }) { IsBackground = true };
            run.Start();
            Assert.True(run.Join(20000), "RemoveComments did not finish");
            Assert.Equal("local s = \"--[[ a ]]\"\nx = 1 \n", text);
        }

        private static System.Collections.Generic.IEnumerable<TreeNode> Flatten(TreeNodeCollection nodes)
        {
            return nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(Flatten(n.Nodes)));
        }
    }
}
