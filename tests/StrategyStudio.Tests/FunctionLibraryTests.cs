/*
 * Writes a small Lua library, with a module line and doc comments, to a temporary file.
 * FunctionTrasfor extracts it and saves it to the store, and the file is then deleted. The test
 * checks that the function wizard finds the function by a prefix, shows its sample and reports the
 * choice as module|signature.
 */
using System;
using System.IO;
using System.Windows.Forms;
using FunTextService;
using Xunit;

namespace StrategyStudio.Tests
{
    /// <summary>The function library (020) as the Studio fills it from a Lua library and its editor's wizard reads it.</summary>
    public class FunctionLibraryTests
    {
        [Fact]
        public void FunctionImportedFromALuaLibraryIsFoundAndInsertedByTheWizard()
        {
            string lua = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".lua");
            File.WriteAllText(lua, "module(\"CrossLib\")\n-- Whether the fast average crosses the slow one\n--@param fast number fast period\n"
                + "--@sample CrossLib.CrossUp(5, 20)\nfunction CrossUp(fast, slow)\n  return fast > slow\nend\n");
            // As UpdateSysStrategyForm imports a system strategy's libraries into the Studio's store.
            FunctionTrasfor store = new FunctionTrasfor();
            // An empty string from SaveToDataBase is taken as success; any other text fails the
            // assertion and is shown.
            Assert.Equal("", store.SaveToDataBase(store.ExtractFromLua(lua)));
            File.Delete(lua);
            // The Lua file is already deleted, so whatever the wizard lists comes from the store
            // filled above.
            using (WizardForm wizard = new WizardForm("", IntPtr.Zero))
            {
                wizard.Show();
                // Setting the filter box's text to a prefix narrows the list, and exactly one
                // match is expected.
                wizard.Controls.Find("textToMatch", true)[0].Text = "CrossU";
                ListView list = (ListView)wizard.Controls.Find("listMembers", true)[0];
                Assert.Equal(1, list.Items.Count);
                list.Items[0].Selected = true;
                Assert.Equal("CrossLib.CrossUp(5, 20)", wizard.Controls.Find("textBoxSample", true)[0].Text);
                wizard.DialogResult = DialogResult.OK;
                Assert.Equal("CrossLib|CrossUp(fast, slow)", wizard.FunctionMorphology);
            }
        }
    }
}
