/*
 * Exercises ConfigModule, ConfigManager and ConfigContainer by writing XML files and loading them
 * back. Each test gets a temp folder from the constructor, and Dispose deletes it. The singleton
 * tests call Clear first because the instance carries entries from any earlier test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Pridedor.Liger.Utils;
using Xunit;

namespace Utils.Tests
{
    /// <summary>
    /// ConfigManager and ConfigContainer are singletons, so their tests stay in this one class.
    /// </summary>
    public class ConfigTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance of the class for each test, so each test gets its own
        /// Guid-named folder.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "config-" + Guid.NewGuid().ToString("N"));

        public ConfigTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            // A recursive delete removes every file the test wrote.
            Directory.Delete(dir, true);
        }

        [Fact]
        public void ConfigModuleWritesAndReadsItsFile()
        {
            string file = Path.Combine(dir, "module.xml");
            var module = new ConfigModule();
            module["Host"] = "localhost";
            module["Port"] = "11000";
            module.SaveToFile(file);

            var loaded = new ConfigModule();
            // Keys set before loading show that loading merges. Port is overwritten by the file's
            // 11000, while Kept, which the file lacks, stays yes.
            loaded["Port"] = "1";
            loaded["Kept"] = "yes";
            loaded.LoadFromFile(file);

            Assert.Equal("localhost", loaded["Host"]);
            Assert.Equal("11000", loaded["Port"]);
            Assert.Equal("yes", loaded["Kept"]);
            // Reading a key that was never set gives null rather than throwing.
            Assert.Null(loaded["Missing"]);
        }

        [Fact]
        public void ConfigManagerWritesAndReadsAllModules()
        {
            string file = Path.Combine(dir, "manager.xml");
            // The singleton may still hold modules from another test, so it is cleared first.
            ConfigManager.Instance.Clear();
            ConfigManager.Instance["Server"]["Host"] = "localhost";
            ConfigManager.Instance["Client"]["Name"] = "monitor";
            ConfigManager.Instance.SaveToFile(file);

            ConfigManager.Instance.Clear();
            // Indexing by a module name hands back a usable module even after Clear, since the
            // next line calls ContainsKey on it without a null check. That module is now empty.
            Assert.False(ConfigManager.Instance["Server"].ContainsKey("Host"));
            ConfigManager.Instance.LoadFromFile(file);

            Assert.Equal("localhost", ConfigManager.Instance["Server"]["Host"]);
            Assert.Equal("monitor", ConfigManager.Instance["Client"]["Name"]);
        }

        [Fact]
        public void ConfigContainerLoadsAFileOverItsEntries()
        {
            string file = Path.Combine(dir, "container.xml");
            var module = new ConfigModule();
            module["Host"] = "localhost";
            module.SaveToFile(file);

            ConfigContainer config = ConfigContainer.Instance;
            config.Clear();
            // Host is seeded as old so the load can be seen to replace it; Kept is not in the
            // file.
            config.AddConfig(new Dictionary<string, string> { { "Host", "old" }, { "Kept", "yes" } }, false);
            config.LoadFromFile(file);

            // A file written by ConfigModule loads into the container. It replaces Host and leaves
            // Kept in place.
            Assert.Equal("localhost", config["Host"]);
            Assert.Equal("yes", config["Kept"]);
            // Assigning through the indexer to a key that already exists throws ArgumentException.
            Assert.Throws<ArgumentException>(() => config["Kept"] = "again");
            // A file that does not exist is also reported as ArgumentException, not as a
            // file-not-found exception.
            Assert.Throws<ArgumentException>(() => config.LoadFromFile(Path.Combine(dir, "missing.xml")));
        }
    }
}
