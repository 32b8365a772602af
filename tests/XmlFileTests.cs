/*
 * Checks three XML helpers on their own, without the server: ConfigManager's Xpath-addressed
 * values, FTPConfig's named test cases, and XmlTestCaseLogger's recorded configuration and
 * actions. Each test writes into a private temporary folder that is created in the constructor and
 * deleted in Dispose. It then reads the files back, either through the same class or with
 * XmlDocument and XPath queries.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml;
using Xunit;

namespace FTPW.Tests
{
    public class XmlFileTests : IDisposable
    {
        /// <summary>
        /// xunit creates a new instance for each test, so this GUID-named folder keeps tests from
        /// sharing files.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "ftpw-xml-" + Guid.NewGuid().ToString("N"));

        public XmlFileTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        [Fact]
        public void ConfigManagerBuildsMissingPathsAndSavesOnlyWhatItLoaded()
        {
            ConfigManager cfg = new ConfigManager();
            // Setting ProxyPort on an empty manager is expected to succeed by building the missing
            // nodes; setting it again replaces the value, so it reads back 3128.
            Assert.True(cfg.SetConfigValue(Xpaths.ProxyPort, "8080"));
            Assert.True(cfg.SetConfigValue(Xpaths.ProxyServer, "proxy"));
            Assert.True(cfg.SetConfigValue(Xpaths.ProxyPort, "3128"));
            Assert.Equal("3128", cfg.GetConfigValue(Xpaths.ProxyPort));
            Assert.Equal("proxy", cfg.GetConfigValue(Xpaths.ProxyServer));
            // A path that was never set reads back as null rather than an empty string.
            Assert.Null(cfg.GetConfigValue(Xpaths.UserID));

            string file = Path.Combine(_dir, "config.xml");
            Assert.True(cfg.Save(file));
            ConfigManager loaded = new ConfigManager();
            Assert.True(loaded.LoadConfig(file));
            Assert.Equal("3128", loaded.GetConfigValue(Xpaths.ProxyPort));

            // LoadConfig returns false for a missing file, and Save with no path then also returns
            // false.
            Assert.False(loaded.LoadConfig(Path.Combine(_dir, "missing.xml")));
            Assert.False(loaded.Save());
        }

        [Fact]
        public void FTPConfigKeepsTestCasesApart()
        {
            string file = Path.Combine(_dir, "Config.xml");
            // An apostrophe and double quotes together check that a test case with such a name can
            // still be found by its name.
            string quoted = "it's \"quoted\"";
            FTPConfig config = new FTPConfig();
            Assert.True(config.CreateNewDocument("first"));
            Assert.True(config.SetProperty("Server", "one", ""));
            Assert.True(config.CreateConfig(quoted));
            Assert.True(config.SetProperty("Server", "two", ""));
            Assert.True(config.SetProperty("Port", "2121", "int"));
            // Creating a case whose name already exists is expected to fail. SetProperty then
            // still writes to the quoted case, which is why its Port reads 21.
            Assert.False(config.CreateConfig("first"));
            Assert.True(config.SetProperty("Port", "21", "int"));
            Assert.True(config.SaveConfig(file));

            FTPConfig loaded = new FTPConfig();
            Assert.True(loaded.Load(file));
            ArrayList cases = loaded.GetTestCases();
            Assert.Equal(new[] { "first", quoted }, new[] { ((ComboItems)cases[0]).Value, ((ComboItems)cases[1]).Display });
            Assert.True(loaded.SelectConfig(quoted));
            Assert.Equal("two", loaded.GetPropertyValue("Server", "value"));
            Assert.Equal("21", loaded.GetPropertyValue("Port", "value"));
            Assert.Equal("int", loaded.GetPropertyValue("Port", "type"));
            Assert.True(loaded.SelectConfig("first"));
            Assert.Equal("one", loaded.GetPropertyValue("Server", "value"));
            // A property missing from the selected case reads back as an empty string.
            Assert.Equal(string.Empty, loaded.GetPropertyValue("Port", "value"));
            // Reloading clears the selection, so SetProperty fails until a case is selected; a
            // failed SelectConfig leaves nothing selected either.
            Assert.True(loaded.Load(file));
            Assert.False(loaded.SetProperty("Server", "three", ""));
            Assert.False(loaded.SelectConfig("none"));
            Assert.False(loaded.SetProperty("Server", "three", ""));
        }

        [Fact]
        public void XmlTestCaseLoggerSavesConfigurationAndActionsInCallOrder()
        {
            XmlTestCaseLogger logger = new XmlTestCaseLogger("case <1>");
            Assert.True(logger.LogConfigProperty("Hostname", "127.0.0.1", "String"));
            // The plain string between the two MethodArgument items is expected to be skipped,
            // leaving two Parameter elements.
            Assert.True(logger.LogMethod("GetFile", "Int32", new ArrayList(new object[] { new MethodArgument("String", "a.txt"), "skipped", new MethodArgument("Int32", "0") })));
            Assert.True(logger.LogProperty("IsBlocking", "False", "Boolean"));
            Assert.True(logger.LogMethod("Cdup", "Int32", null));
            string file = Path.Combine(_dir, "case.xml");
            Assert.True(logger.Save(file));
            // Saving into a folder that doesn't exist returns false rather than throwing.
            Assert.False(logger.Save(Path.Combine(_dir, "missing", "case.xml")));

            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            Assert.Equal("case <1>", doc.SelectSingleNode("/TestCase/@name").Value);
            Assert.Equal("127.0.0.1", doc.SelectSingleNode("/TestCase/Configurations/Property[@name='Hostname']/@value").Value);
            // Methods and properties share one Actions element and keep the order in which they
            // were logged.
            XmlNodeList actions = doc.SelectNodes("/TestCase/Actions/*");
            Assert.Equal(new[] { "Method GetFile", "Property IsBlocking", "Method Cdup" },
                new[] { actions[0].Name + " " + actions[0].Attributes["name"].Value, actions[1].Name + " " + actions[1].Attributes["name"].Value, actions[2].Name + " " + actions[2].Attributes["name"].Value });
            Assert.Equal("ItbFTP", actions[0].Attributes["class"].Value);
            XmlNodeList parameters = actions[0].SelectNodes("Parameter");
            Assert.Equal(2, parameters.Count);
            Assert.Equal("a.txt", parameters[0].Attributes["value"].Value);
            Assert.Equal("Int32", parameters[1].Attributes["type"].Value);
        }
    }
}
