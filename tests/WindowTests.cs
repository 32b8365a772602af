/*
 * Drives the WinForms windows end to end against the shared FTP server. MainForm opens a Form1
 * configuration child that saves a named configuration and connects, which brings up an
 * mdiChildWindow session listing remote files. The helpers find controls by name, click buttons
 * with PerformClick, and use Pump to process window messages until a condition holds, so results
 * that arrive later can be waited for. Each test runs in its own working folder, set in the
 * constructor and restored in Dispose.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace FTPW.Tests
{
    [Collection("ftp")]
    public class WindowTests : IDisposable
    {
        private readonly FtpServer _server;
        /// <summary>
        /// Captured when the object is built, so Dispose can restore the working folder that the
        /// constructor changes.
        /// </summary>
        private readonly string _startDir = Environment.CurrentDirectory;

        public WindowTests(FtpServer server)
        {
            _server = server;
            // Form1 keeps Config.xml and currentConfig.xml in the working folder.
            Environment.CurrentDirectory = server.NewFolder();
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = _startDir;
        }

        internal static T Find<T>(Form form, string name) where T : Control
        {
            // Searches child controls recursively and takes the first match; a name that is not
            // found throws IndexOutOfRangeException.
            return (T)form.Controls.Find(name, true)[0];
        }

        internal static void Pump(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!done())
            {
                Assert.True(DateTime.Now < end, "the window did not get there in time");
                // DoEvents processes queued window messages on the test thread, which lets the
                // windows move forward while the test waits.
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Starts the main window and saves a configuration for the test server, downloading into
        /// local, in its Configuration Window.
        /// </summary>
        internal static Form1 StartWithSavedConfiguration(MainForm main, FtpServer server, string local)
        {
            main.Show();
            // Showing MainForm is expected to open exactly one MDI child, the configuration
            // window.
            Pump(() => main.MdiChildren.Length == 1);
            Form1 config = (Form1)main.MdiChildren[0];
            Find<TextBox>(config, "txtServerHostname").Text = "127.0.0.1";
            Find<TextBox>(config, "txtServerPort").Text = server.Port.ToString();
            Find<CheckBox>(config, "chkAnonymous").Checked = false;
            Find<TextBox>(config, "txtServerUserID").Text = "tester";
            Find<TextBox>(config, "txtServerPassword").Text = "secret";
            Find<TextBox>(config, "txtLocalDir").Text = local;
            ComboBox list = Find<ComboBox>(config, "cmbConfigList");
            list.Text = "local server";
            Find<Button>(config, "btnSaveConfig").PerformClick();

            // Clearing the hostname and then reselecting entry 0 checks that choosing a saved
            // configuration fills the form again. Going through -1 first makes selecting index 0 a
            // real change.
            Find<TextBox>(config, "txtServerHostname").Text = string.Empty;
            list.SelectedIndex = -1;
            list.SelectedIndex = 0;
            Assert.Equal("127.0.0.1", Find<TextBox>(config, "txtServerHostname").Text);
            return config;
        }

        internal static mdiChildWindow Connect(MainForm main, Form1 config)
        {
            Find<Button>(config, "btnConnect").PerformClick();
            // Waits until a session window exists whose lvFiles shows the two root entries,
            // hello.txt and sub.
            Pump(() => Array.Exists(main.MdiChildren, f => f is mdiChildWindow && Find<ListView>(f, "lvFiles").Items.Count == 2));
            return (mdiChildWindow)Array.Find(main.MdiChildren, f => f is mdiChildWindow);
        }

        internal static void Select(mdiChildWindow session, string name)
        {
            foreach (ListViewItem item in Find<ListView>(session, "lvFiles").Items)
            {
                // Every item is set, so only the named one ends up selected and earlier selections
                // are cleared.
                item.Selected = item.Text == name;
            }
        }

        [Fact]
        public void SavedConfigurationConnectsListsDownloadsAndCancelEnds()
        {
            string local = _server.NewFolder();
            using (MainForm main = new MainForm())
            {
                Form1 config = StartWithSavedConfiguration(main, _server, local);
                mdiChildWindow session = Connect(main, config);
                // Connecting is expected to hide the configuration window; disconnecting is
                // expected to show it again, which the test waits for below.
                Assert.False(config.Visible);
                ListView files = Find<ListView>(session, "lvFiles");
                Assert.Equal(new[] { "hello.txt", "sub" }, new[] { files.Items[0].Text, files.Items[1].Text });

                Select(session, "hello.txt");
                Find<Button>(session, "btnDownload").PerformClick();
                string copy = Path.Combine(local, "hello.txt");
                Pump(() => File.Exists(copy));
                Assert.Equal("hello from the server\n", File.ReadAllText(copy));

                Find<Button>(session, "btnDisconnect").PerformClick();
                Pump(() => config.Visible);
                // Cancel on the configuration window is expected to close and dispose the whole
                // MainForm.
                Find<Button>(config, "btnCancel").PerformClick();
                Assert.True(main.IsDisposed);
            }
        }

        /// <summary>
        /// Saves an SFTP configuration that uses a certificate file, clears those fields, and
        /// selects the configuration again to check that both are restored; it never connects.
        /// </summary>
        [Fact]
        public void SavedSftpConfigurationFillsItsKeysAgain()
        {
            using (MainForm main = new MainForm())
            {
                main.Show();
                Pump(() => main.MdiChildren.Length == 1);
                Form1 config = (Form1)main.MdiChildren[0];
                Find<CheckBox>(config, "chkSSL").Checked = true;
                Find<ComboBox>(config, "comboSecurityOptions").SelectedValue = "connSFTP";
                Find<CheckBox>(config, "chckUseSSLCert").Checked = true;
                Find<TextBox>(config, "txtSSLCert").Text = "id.pub";
                ComboBox list = Find<ComboBox>(config, "cmbConfigList");
                list.Text = "sftp";
                Find<Button>(config, "btnSaveConfig").PerformClick();

                Find<CheckBox>(config, "chckUseSSLCert").Checked = false;
                Find<TextBox>(config, "txtSSLCert").Text = string.Empty;
                list.SelectedIndex = -1;
                list.SelectedIndex = 0;
                Assert.True(Find<CheckBox>(config, "chckUseSSLCert").Checked);
                Assert.Equal("id.pub", Find<TextBox>(config, "txtSSLCert").Text);
                main.Close();
            }
        }

        [Fact]
        public void RecordingSavesTheSessionsConfigurationAndActions()
        {
            string local = _server.NewFolder();
            string file = Path.Combine(local, "recorded.xml");
            using (MainForm main = new MainForm())
            {
                mdiChildWindow session = Connect(main, StartWithSavedConfiguration(main, _server, local));
                // Recording starts after connecting, yet the saved file is still expected to hold
                // the session's configuration, as the Hostname and Port checks show.
                main.StartRecording(file);
                Select(session, "hello.txt");
                Find<Button>(session, "btnDownload").PerformClick();
                Find<Button>(session, "btnDisconnect").PerformClick();
                Assert.True(main.StopRecording());
                main.Close();
            }

            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            // The test case is expected to take the file's name without its extension.
            Assert.Equal("recorded", doc.SelectSingleNode("/TestCase/@name").Value);
            Assert.Equal("127.0.0.1", doc.SelectSingleNode("/TestCase/Configurations/Property[@name='Hostname']/@value").Value);
            Assert.Equal("Int32", doc.SelectSingleNode("/TestCase/Configurations/Property[@name='Port']/@type").Value);
            XmlNodeList actions = doc.SelectNodes("/TestCase/Actions/Method");
            // Exactly two actions are expected, the download and the disconnect; selecting a list
            // item records nothing.
            Assert.Equal(2, actions.Count);
            Assert.Equal("GetFile", actions[0].Attributes["name"].Value);
            XmlNodeList parameters = actions[0].SelectNodes("Parameter/@value");
            // GetFile is expected to be recorded with the remote name, the local folder, the local
            // name and a fourth argument of "0".
            Assert.Equal(new[] { "hello.txt", local, "hello.txt", "0" }, new[] { parameters[0].Value, parameters[1].Value, parameters[2].Value, parameters[3].Value });
            Assert.Equal("Disconnect", actions[1].Attributes["name"].Value);
        }
    }
}
