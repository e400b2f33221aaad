/*
 * Tests QuaveTroHandler's commit, get, log, list and diff against the web service fixture shared
 * by the class, and also its strategy list and the ShowLog dialog. The constructor points the
 * singleton at the fixture's URL as user demo before each test. Every test writes under its own
 * folder, a t followed by a new GUID, so files from other tests or runs in the same store do not
 * mix in. Commit and Get pass text through temp files because the handler works on local paths.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using QuaveTro;
using WebService.Tests;
using Xunit;

namespace QuaveTro.Tests
{
    /// <summary>QuaveTroHandler's jobs against the SOAP stand-in's version store.</summary>
    public class QuaveTroHandlerTests : IClassFixture<StandIn>
    {
        /// <summary>
        /// N format gives 32 hex digits with no dashes; the trailing backslash makes it a folder
        /// prefix for the server paths.
        /// </summary>
        private readonly string folder = "t" + Guid.NewGuid().ToString("N") + "\\";

        public QuaveTroHandlerTests(StandIn standIn)
        {
            QuaveTroHandler.Instance.SetWebServiceUrl(standIn.Url, "demo");
        }

        /// <summary>
        /// Returns the revision the handler reports for this commit, which Get, Diff and the log
        /// asserts use later.
        /// </summary>
        private string Commit(string server, string text, string message)
        {
            string local = Path.GetTempFileName();
            File.WriteAllText(local, text);
            return QuaveTroHandler.Instance.Commit(local, server, message);
        }

        private string Get(string server, string version)
        {
            string local = Path.GetTempFileName();
            // Writes the server file's content at the given revision, or at HEAD, into the temp
            // file, which is then read back.
            QuaveTroHandler.Instance.Get(local, server, version);
            return File.ReadAllText(local);
        }

        [Fact]
        public void CommittedVersionsComeBackByRevisionAndHead()
        {
            string first = Commit(folder + "a.lua", "x = 1\n", "first");
            Commit(folder + "a.lua", "x = 2\n", "second");
            Assert.Equal("x = 1\n", Get(folder + "a.lua", first));
            Assert.Equal("x = 2\n", Get(folder + "a.lua", "HEAD"));
        }

        [Fact]
        public void LogListsCommitsNewestFirst()
        {
            string first = Commit(folder + "b.lua", "y = 1\n", "first version");
            string second = Commit(folder + "b.lua", "y = 2\n", "second version");
            DataTable log = QuaveTroHandler.Instance.ShowLog(folder + "b.lua");
            // Rows come newest first: the second commit's revision is row 0 and the first commit's
            // is row 1.
            Assert.Equal(new[] { second, first }, new[] { log.Rows[0]["Revision"].ToString(), log.Rows[1]["Revision"].ToString() });
            Assert.Equal("second version", log.Rows[0]["Message"]);
            // Only the first ten characters, the yyyy-MM-dd part, are compared, so the time in the
            // Date column does not matter.
            Assert.Equal(DateTime.Today.ToString("yyyy-MM-dd"), log.Rows[0]["Date"].ToString().Substring(0, 10));
        }

        [Fact]
        public void ListShowsFilesAndFoldersOfAFolder()
        {
            Commit(folder + "main.lua", "z = 1\n", "file");
            // The overload that takes only a path makes a folder and returns true on success;
            // util.lua is then committed inside it.
            Assert.True(QuaveTroHandler.Instance.Commit(folder + "lib"));
            Commit(folder + "lib\\util.lua", "u = 1\n", "file in folder");
            DataTable list = QuaveTroHandler.Instance.List(folder);
            Assert.Equal(new[] { "lib/", "main.lua" }, new[] { list.Rows[0]["Name"].ToString(), list.Rows[1]["Name"].ToString() });
            Assert.Equal(2, list.Rows.Count);
        }

        [Fact]
        public void DiffMarksRemovedAndAddedLines()
        {
            string small = Commit(folder + "c.lua", "a\nb\nc\n", "one");
            string big = Commit(folder + "c.lua", "a\nB\nc\n", "two");
            string diff = QuaveTroHandler.Instance.Diff(folder + "c.lua", small, big);
            // Unchanged lines start with a space, the removed line with - and the added one with
            // +; changing a b c to a B c gives exactly this run.
            Assert.Contains("\n a\n-b\n+B\n c\n", diff);
        }

        [Fact]
        public void StrategiesOfAUserComeFromTheServer()
        {
            var strategies = QuaveTroHandler.Instance.GetGDSStrategyList("demo");
            // This relies on the fixture's data holding a strategy for demo named Moving average
            // cross with this GUID.
            Assert.Contains(strategies, s => s.StrategyName == "Moving average cross" && s.StrategyGUID == "db5f48ecde164902997deb77029d9e3b");
        }

        [Fact]
        public void TheLogDialogListsAFilesCommitsAndADoubleClickedOneShowsItsDiffWithTheOneBefore()
        {
            string first = Commit(folder + "d.lua", "a\nb\n", "first");
            string second = Commit(folder + "d.lua", "a\nB\n", "second");
            using (QuaveTro.Dialog.ShowLog log = new QuaveTro.Dialog.ShowLog(folder + "d.lua"))
            {
                log.Show();
                ListView list = log.Controls.OfType<ListView>().Single();
                // Each item's text is its revision and its third column is the message, newest
                // first.
                Assert.Equal(new[] { second + " second", first + " first" },
                    list.Items.Cast<ListViewItem>().Select(i => i.Text + " " + i.SubItems[2].Text));
                list.Items[0].Selected = true;
                // OnDoubleClick is protected, so it is invoked by reflection to raise DoubleClick
                // as a user's double-click would, with the newest commit selected.
                typeof(Control).GetMethod("OnDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(list, new object[] { EventArgs.Empty });
                // The dialog's text box shows the diff against the previous commit; here lines end
                // with Environment.NewLine, while Diff's result above was matched on \n.
                Assert.Contains("-b" + Environment.NewLine + "+B" + Environment.NewLine, log.Controls.OfType<TextBox>().Single().Text);
            }
        }
    }
}
