/*
 * Drives the Studio's navigator tree with real pointer clicks (xdotool) and checks what its
 * right-click menu commands leave on screen and on disk. Each test instance reads the
 * LocalStrategy.xml text and makes a random temp folder in its constructor. Dispose writes that
 * text back, deletes the folder and disposes the shared EditorPanesNavigatorTests helper, so one
 * test's category edits do not reach the next. Menu right-clicks a node located by On, then
 * left-clicks the named item while Ui.While passes every form that opens to a handler. Choose is
 * such a handler: it types a path into the file dialog once. Listed reads back where the XML files
 * a category's strategy.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LuaMaker.Dialogs;
using StrategyStudio.Common;
using StrategyStudio.MainForms;
using Xunit;
using static StrategyStudio.Tests.EditorPanesNavigatorTests;
using Ui = Tools.Tests.Dialogs;

namespace StrategyStudio.Tests
{
    /// <summary>The navigator's right-click menu on categories and on 自定义函数, worked on the screen as its user works it.</summary>
    public class NavigatorMenuTests : IDisposable
    {
        /// <summary>
        /// The instance supplies User and Dispose; At, Flatten, Loop and All come from the static
        /// import of the same class.
        /// </summary>
        private readonly EditorPanesNavigatorTests studio = new EditorPanesNavigatorTests();
        private readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        /// <summary>
        /// kept is readonly but left unset here; the constructor fills it with the file's text
        /// before any test runs.
        /// </summary>
        private readonly string navigator = Application.StartupPath + "/Data/Navigator/LocalStrategy.xml", kept;
        /// <summary>
        /// Field initializers run in textual order, so studio is constructed before this lookup of
        /// the navigator tree on the static MainForm.navigationControl.
        /// </summary>
        private readonly TreeView tree = (TreeView)MainForm.navigationControl.StrategyEnvironment.Controls.Find("NavigationTree", true)[0];

        public NavigatorMenuTests()
        {
            // Read before any test changes the file, so Dispose can put back exactly this text.
            kept = File.ReadAllText(navigator);
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            // Restores the navigator XML first, so the categories the tests made are gone even if
            // a later cleanup step throws.
            File.WriteAllText(navigator, kept);
            Directory.Delete(folder, true);
            studio.Dispose();
        }

        /// <summary>A node's right-click menu item clicked; each form it opens meanwhile goes to the handler.</summary>
        private void Menu(string node, string item, Func<Form, bool> handle)
        {
            // Button 3 is the right button, so this shows the tree control's ContextMenuNode for
            // that node.
            studio.User(At(tree, On(node)) + " click 3");
            // Single throws if the menu has no item with this text or has two, so a renamed item
            // fails here.
            ToolStripItem i = ((Crownwood.DotNetMagic.Controls.TreeControl)tree).ContextMenuNode.Items.Cast<ToolStripItem>().Single(t => t.Text == item);
            // An item's Bounds are relative to its owning strip; converting through the owner
            // gives the screen point the pointer needs.
            Rectangle r = i.Owner.RectangleToScreen(i.Bounds);
            Ui.While(() =>
            {
                // Left-clicks the centre of the item, e.g. bounds (100, 200, 80, 22) give the
                // point (140, 211), then waits until xdotool has exited.
                using (var p = System.Diagnostics.Process.Start("xdotool", "mousemove " + (r.X + r.Width / 2) + " " + (r.Y + r.Height / 2) + " click 1"))
                    Loop(() => p.HasExited);
                // A further 500 ms of looping lets the click's forms appear and reach the handler
                // before While finishes.
                DateTime settle = DateTime.Now.AddMilliseconds(500);
                Loop(() => DateTime.Now > settle);
            }, handle);
        }

        /// <summary>Where a node of the navigator is, at the start of its text.</summary>
        private Point On(string node)
        {
            TreeNode n = Flatten(tree.Nodes).First(t => t.Text == node);
            // Five pixels in from the left edge and halfway down, e.g. bounds (20, 40, 60, 18)
            // give (25, 49), which lands on the node's text rather than its expander.
            return new Point(n.Bounds.X + 5, n.Bounds.Y + n.Bounds.Height / 2);
        }

        /// <summary>The file dialog's name box given a path, typed as its user types it.</summary>
        private bool Choose(Form f, string path, ref bool typed)
        {
            // Only the first DialogForm is answered; typed is shared by reference across calls, so
            // a second dialog seen later is not typed into again.
            if (f.GetType().Name != "DialogForm" || typed) return false;
            typed = true;
            // Types the full path with a 20 ms delay per key, then Return accepts the dialog.
            System.Diagnostics.Process.Start("xdotool", "type --delay 20 \"" + path + "\"").WaitForExit();
            System.Diagnostics.Process.Start("xdotool", "key Return").WaitForExit();
            return false;
        }

        /// <summary>新建类别 T1 and T2; 添加现有策略 of a .gds on T2 files it there, and 删除 on T1 removes T1.</summary>
        [Fact]
        public void AStrategyAddedToACategoryIsFiledThereAndADeletedCategoryIsGone()
        {
            // A MainForm made without running its constructor gives NewProjectForm a parent
            // without opening a second main window; SuppressFinalize keeps its finalizer from
            // running on fields no constructor set.
            MainForm made = (MainForm)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(MainForm));
            GC.SuppressFinalize(made);
            using (NewProjectForm project = new NewProjectForm(NewTypeEnum.CreateStrategy, false) { ParentMainForm = made })
                Assert.True(project.CreateProject(folder + Path.DirectorySeparatorChar, "Added", true, true, "1", "added"));
            string gds = Path.Combine(folder, "Added", "Added.gds");
            // Each name goes through 新建类别 on 用户 and its NewAddText dialog, so T1 and T2 both exist
            // before the strategy is added.
            foreach (string name in new[] { "T1", "T2" })
                Menu("用户", "新建类别", f =>
                {
                    // Forms other than the name dialog are left alone.
                    if (!(f is DesignView.Dialogs.NewAddText)) return false;
                    All(f).OfType<TextBox>().First().Text = name;
                    f.AcceptButton.PerformClick();
                    return false;
                });
            bool typed = false;
            // The file dialog gets the .gds path typed in; typed starts false so that dialog is
            // answered once.
            Menu("T2", "添加现有策略", f => Choose(f, gds, ref typed));
            // A double click on T2 opens its category detail, whose grid should list the added
            // strategy.
            studio.User(At(tree, On("T2")) + " click --repeat 2 1");   // its list
            DataGridView list = All(MainForm.Instance).OfType<StrategyStudio.CustomControls.StrategyCategoryDetail>().SelectMany(All).OfType<DataGridView>().Single();
            Assert.Contains("Added", list.Rows.Cast<DataGridViewRow>().SelectMany(r => r.Cells.Cast<DataGridViewCell>()).Select(c => Convert.ToString(c.Value)));
            // Listed turns the XML's backslashes into this platform's separator, so the stored
            // path compares equal to gds.
            Assert.Equal(gds, Listed("T2"));
            Menu("T1", "删除", f =>
            {
                // The confirmation box's button is matched in English or Chinese, whichever the
                // platform shows.
                All(f).OfType<Button>().First(b => b.Text.Contains("Yes") || b.Text.Contains("是")).PerformClick();   // 确定要删除T1吗？
                return false;
            });
            // Checked both in the tree and in the saved XML, so the deletion must reach the file
            // as well as the screen.
            Assert.DoesNotContain(Flatten(tree.Nodes), n => n.Text == "T1");
            Assert.DoesNotContain("\"T1\"", File.ReadAllText(navigator));
        }

        /// <summary>自定义函数 → 添加现有Lua文件 of the user's own file, on an install where no Lua file was made yet: it is copied into
        /// lua/user, listed under 自定义函数 and opens.</summary>
        [Fact]
        public void AnExistingLuaFileAddedToTheUserFunctionsIsCopiedListedAndOpens()
        {
            // The copy is expected under the install's lua/user folder with the same file name.
            string lua = Path.Combine(folder, "Mine.lua"), copy = Path.Combine(Application.StartupPath, "lua", "user", "Mine.lua");
            File.WriteAllText(lua, "function Mine()\n  return 1\nend\n");
            try
            {
                bool typed = false;
                Menu("自定义函数", "添加现有Lua文件", f => Choose(f, lua, ref typed));
                // The copy must match the source text exactly.
                Assert.Equal(File.ReadAllText(lua), File.ReadAllText(copy));
                studio.User(At(tree, On("自定义函数")) + " click --repeat 2 1");   // expands it
                // Parent is checked so the file must sit directly under 自定义函数.
                Assert.Equal("自定义函数", Flatten(tree.Nodes).First(t => t.Text == "Mine.lua").Parent.Text);
                Menu("Mine.lua", "打开", f => false);
                // Matches any Scintilla editor in the main form whose text starts with the file's
                // first line.
                Func<bool> open = () => All(MainForm.Instance).OfType<ScintillaNet.Scintilla>().Any(e => e.Text.StartsWith("function Mine()"));
                Loop(open);
                // Evaluated again after Loop returns, so the test fails if no editor ever showed
                // the file.
                Assert.True(open());
            }
            finally
            {
                // Removing the copy leaves the install with no user Lua file, the state the test
                // assumes at its start.
                File.Delete(copy);
            }
        }

        /// <summary>新建Lua文件 from the dialog in system strategy mode: the file goes to lua/system, whose names the dialog checked, and SystemStrategy.xml lists it.</summary>
        [Fact]
        public void ALuaFileMadeInSystemStrategyModeGoesToTheSystemFolderAndList()
        {
            // The current SystemStrategy.xml text is kept so the finally block can restore it.
            string system = Application.StartupPath + "/Data/Navigator/SystemStrategy.xml", had = File.ReadAllText(system);
            string made = Path.Combine(Application.StartupPath, "lua", "system", "SysMade.lua");
            // A minimal list: one 系统策略 strategy holding only a 系统函数 node, so the new file's entry
            // is the only Lua name in it.
            File.WriteAllText(system, "<InvestmentDatabase><Strategys type=\"SystemStrategy\"><Strategy name=\"系统策略\" Image=\"N_SystemStrategy.png\"><SystemModel name=\"系统函数\" Image=\"function.png\" /></Strategy></Strategys></InvestmentDatabase>");
            try
            {
                // The true argument selects system strategy mode for a new file; LuaType is set to
                // an empty string.
                using (NewProjectForm form = new NewProjectForm(NewTypeEnum.CreateFile, true) { ParentMainForm = MainForm.Instance, LuaType = "" })
                    Ui.CloseAll(() =>
                    {
                        form.Show();
                        form.Controls.Find("nameTxt", true)[0].Text = "SysMade";
                        ((Button)form.Controls.Find("okBtn", true)[0]).PerformClick();
                    });
                // The file must exist under lua/system.
                Assert.True(File.Exists(made));
                Assert.Contains("SysMade.lua", File.ReadAllText(system));
            }
            finally
            {
                // Restores the XML and removes the file from lua/system and also from lua/user, in
                // case it was written there instead.
                File.WriteAllText(system, had);
                File.Delete(made);
                File.Delete(Path.Combine(Application.StartupPath, "lua", "user", "SysMade.lua"));
            }
        }

        /// <summary>The strategy file LocalStrategy.xml files under a category.</summary>
        private string Listed(string category)
        {
            var doc = new System.Xml.XmlDocument();
            doc.Load(navigator);
            // The null-conditional yields null when the category or its gDTSFile node is missing,
            // which then fails the Assert.Equal in the caller.
            return doc.SelectSingleNode("//Category[@name='" + category + "']/gDTSFile")?.InnerText.Replace('\\', Path.DirectorySeparatorChar);
        }

        /// <summary>
        /// Checks that a category name typed over the selected entry of the category picker becomes
        /// the result and is written into LocalStrategy.xml as a new Category node.
        /// </summary>
        [Fact]
        public void ACategoryNameTypedOverTheSelectedOneIsMadeAndPicked()
        {
            // The category picker as the navigator's download opens it (MainForm.XmlAndMenuHandlers.cs), with its first category selected.
            System.Data.DataTable categories = new System.Data.DataTable();
            // One existing category, so index 0 is a real item the typed text replaces.
            categories.Columns.Add("Name");
            categories.Rows.Add("策略收藏夹");
            using (StrategyStudio.Dialogs.DTSEnvrionments picker = new StrategyStudio.Dialogs.DTSEnvrionments())
            {
                picker.SelectedType = StrategyStudio.Dialogs.DTSEnvrionments.SelectType.LocalStrategyCategory;
                picker.DisplayMember = picker.ValueMember = "name";
                picker.PrimaryKey = "name";
                picker.DataSource = categories;
                picker.Show();
                ComboBox box = (ComboBox)picker.Controls.Find("cbbEnvironment", true)[0];
                // Selecting the first item and then overwriting the text makes the box's text
                // differ from its selected item, the case under test.
                box.SelectedIndex = 0;
                box.Text = "键入的类别";
                ((Button)picker.Controls.Find("btnOK", true)[0]).PerformClick();
                // The picker's Environment row must carry the typed name, not the selected one.
                Assert.Equal("键入的类别", picker.Environment["Name"]);
                // The new category must also be saved in the navigator XML.
                Assert.NotNull(new System.Xml.XmlDocument { InnerXml = File.ReadAllText(navigator) }.SelectSingleNode("//Category[@name='键入的类别']"));
            }
        }
    }
}
