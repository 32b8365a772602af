/*
 * Drives FtpController against the shared local FTP server in both blocking and non-blocking mode.
 * Each test checks the order of the events it raises and what it leaves in Items, CurrentRemoteDir
 * and the download folder. Load writes a connection file through ConfigManager, hands it to
 * LoadController, and subscribes handlers that append names to an Events recorder. Blocking tests
 * read the recorder with Take right after each call, because the events are already there by then;
 * non-blocking tests poll with WaitFor until the last expected event appears. Names turns a
 * listing into a sorted list, with folders marked by a trailing slash.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Xunit;

namespace FTPW.Tests
{
    /// <summary>
    /// Joins the "ftp" collection, so every class in it gets the same FtpServer instance through
    /// its constructor.
    /// </summary>
    [Collection("ftp")]
    public class FtpControllerTests
    {
        private readonly FtpServer _server;

        public FtpControllerTests(FtpServer server)
        {
            _server = server;
        }

        /// <summary>
        /// Writes a connection file under the Xpaths that Form1.saveConfig writes, and loads a
        /// controller from it whose events are recorded, or with no subscribers where events is null.
        /// </summary>
        private FtpController Load(bool blocking, string password, Events events)
        {
            ConfigManager cfg = new ConfigManager();
            cfg.SetConfigValue(Xpaths.Server, "127.0.0.1");
            cfg.SetConfigValue(Xpaths.Port, _server.Port.ToString());
            cfg.SetConfigValue(Xpaths.UserID, "tester");
            cfg.SetConfigValue(Xpaths.Password, password);
            cfg.SetConfigValue(Xpaths.IsBlocking, blocking.ToString());
            // Each load gets its own new folder under the server's work directory, so connection
            // files from different tests never overwrite one another.
            string file = Path.Combine(_server.NewFolder(), "currentConfig.xml");
            // Asserting Save's result makes a failed write fail the test here instead of later at
            // LoadController.
            Assert.True(cfg.Save(file));

            FtpController controller = new FtpController();
            controller.LoadController(file);
            // With no recorder, the caller attaches only the handlers it wants;
            // BlockingConnectAndCdUpListWithoutTheirOwnSubscribers attaches only OnListDone.
            if (events == null)
            {
                return controller;
            }
            controller.OnConnected += delegate { events.Add("connected"); };
            controller.OnListDone += delegate { events.Add("listed"); };
            controller.OnDirChanged += delegate { events.Add("dirchanged"); };
            controller.OnGetFile += delegate { events.Add("getfile"); };
            controller.OnXferEnd += delegate { events.Add("xferend"); };
            controller.OnDisconnected += delegate { events.Add("disconnected"); };
            // The error text is kept in the recorded entry, so tests can check the server's
            // message with Assert.Contains and WaitFor can match on the "error" prefix.
            controller.OnError += delegate(string text) { events.Add("error: " + text); };
            return controller;
        }

        private static List<string> Names(TBSDKLib.IListItems items)
        {
            List<string> names = new List<string>();
            for (int i = 0; i < items.Count; i++)
            {
                // A trailing slash marks folders; for example, the seeded root lists as
                // "hello.txt" and "sub/".
                names.Add(items.Name(i) + (items.IsFolder(i) ? "/" : ""));
            }
            // Sorting makes the comparison independent of the order in which the server returns
            // entries.
            names.Sort();
            return names;
        }

        [Fact]
        public void BlockingSessionListsBrowsesDownloadsAndReportsErrors()
        {
            Events events = new Events();
            FtpController controller = Load(true, "secret", events);

            controller.Connect();
            // In blocking mode the events are already recorded when Connect returns; the test
            // expects connected followed by an automatic listing.
            Assert.Equal(new[] { "connected", "listed" }, events.Take());
            Assert.Equal(new[] { "hello.txt", "sub/" }, Names(controller.Items));

            controller.ChangeDir("sub");
            Assert.Equal(new[] { "dirchanged", "listed" }, events.Take());
            Assert.Equal("/sub", controller.CurrentRemoteDir);
            Assert.Equal(new[] { "inner.txt" }, Names(controller.Items));

            controller.CdUp();
            Assert.Equal(new[] { "dirchanged", "listed" }, events.Take());
            Assert.Equal("/", controller.CurrentRemoteDir);
            // A second CdUp at the root is expected to raise no event at all.
            controller.CdUp();
            Assert.Empty(events.Take());

            string local = _server.NewFolder();
            controller.GetFile("hello.txt", local, "copy.txt");
            Assert.Equal(new[] { "getfile" }, events.Take());
            Assert.Equal(File.ReadAllBytes(Path.Combine(_server.Root, "hello.txt")), File.ReadAllBytes(Path.Combine(local, "copy.txt")));

            // A change into a folder that does not exist is expected to raise exactly one error
            // carrying the server's reply and to leave CurrentRemoteDir at "/".
            controller.ChangeDir("missing");
            string[] error = events.Take();
            Assert.Single(error);
            Assert.Contains("No such file or directory", error[0]);
            Assert.Equal("/", controller.CurrentRemoteDir);

            controller.Disconnect();
            Assert.Equal(new[] { "disconnected" }, events.Take());
        }

        /// <summary>
        /// Checks that Connect, ChangeDir and CdUp still produce a listing when nothing subscribes
        /// to OnConnected or OnDirChanged.
        /// </summary>
        [Fact]
        public void BlockingConnectAndCdUpListWithoutTheirOwnSubscribers()
        {
            Events events = new Events();
            FtpController controller = Load(true, "secret", null);
            controller.OnListDone += delegate { events.Add("listed"); };

            controller.Connect();
            Assert.Equal(new[] { "listed" }, events.Take());
            controller.ChangeDir("sub");
            Assert.Equal(new[] { "listed" }, events.Take());
            controller.CdUp();
            Assert.Equal(new[] { "listed" }, events.Take());
            // After CdUp back to the root, Items is expected to hold the root's contents again.
            Assert.Equal(new[] { "hello.txt", "sub/" }, Names(controller.Items));
            controller.Disconnect();
        }

        [Fact]
        public void NonBlockingSessionRunsThroughTheComponentsEvents()
        {
            // xunit's context runs posted callbacks on several threads at once; without one the
            // component raises its events in order on its worker.
            SynchronizationContext.SetSynchronizationContext(null);
            Events events = new Events();
            FtpController controller = Load(false, "secret", events);

            controller.Connect();
            // WaitFor returns every event recorded up to and including the awaited one, so
            // comparing the array checks order as well as arrival.
            Assert.Equal(new[] { "connected", "listed" }, events.WaitFor("listed"));
            Assert.Equal(new[] { "hello.txt", "sub/" }, Names(controller.Items));

            controller.ChangeDir("sub");
            Assert.Equal(new[] { "dirchanged", "listed" }, events.WaitFor("listed"));
            Assert.Equal(new[] { "inner.txt" }, Names(controller.Items));

            controller.CdUp();
            Assert.Equal(new[] { "dirchanged", "listed" }, events.WaitFor("listed"));
            Assert.Equal("/", controller.CurrentRemoteDir);

            string local = _server.NewFolder();
            controller.GetFile("hello.txt", local, "hello.txt");
            // In non-blocking mode the test expects a transfer-end event before getfile.
            Assert.Equal(new[] { "xferend", "getfile" }, events.WaitFor("getfile"));
            Assert.Equal(File.ReadAllBytes(Path.Combine(_server.Root, "hello.txt")), File.ReadAllBytes(Path.Combine(local, "hello.txt")));

            controller.ChangeDir("missing");
            // Only the error's text is checked here; unlike the blocking test, CurrentRemoteDir is
            // not checked.
            string[] error = events.WaitFor("error");
            Assert.Contains("No such file or directory", error[0]);

            controller.Disconnect();
            Assert.Equal(new[] { "disconnected" }, events.WaitFor("disconnected"));
        }

        /// <summary>
        /// Runs once per mode. In both modes the test expects the authentication error to be the
        /// only event recorded, so no connected event comes before it.
        /// </summary>
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void WrongPasswordReportsTheServersError(bool blocking)
        {
            Events events = new Events();
            FtpController controller = Load(blocking, "wrong", events);

            controller.Connect();
            string[] error = events.WaitFor("error");
            Assert.Single(error);
            Assert.Contains("Authentication failed", error[0]);
        }

        /// <summary>
        /// The events a controller raised, in order, from whichever thread raised them.
        /// </summary>
        private class Events
        {
            /// <summary>
            /// The list doubles as the lock object because events can be added from another thread
            /// while the test thread reads.
            /// </summary>
            private readonly List<string> _names = new List<string>();

            public void Add(string name)
            {
                lock (_names) _names.Add(name);
            }

            /// <summary>
            /// Take empties the list, so each assertion sees only the events recorded since the
            /// previous Take or WaitFor.
            /// </summary>
            public string[] Take()
            {
                lock (_names)
                {
                    string[] taken = _names.ToArray();
                    _names.Clear();
                    return taken;
                }
            }

            /// <summary>
            /// Waits until an event starting with name arrives, then takes all events so far.
            /// </summary>
            public string[] WaitFor(string name)
            {
                // The 20-second limit, checked with Assert.True, turns a missing event into a
                // failure that names the event instead of a hang.
                DateTime end = DateTime.Now.AddSeconds(20);
                while (true)
                {
                    lock (_names)
                    {
                        // Take is called while the lock is already held, which works because
                        // Monitor locks are reentrant on the same thread. Holding the lock keeps
                        // new events from slipping in between the check and the take.
                        if (_names.Exists(delegate(string n) { return n.StartsWith(name); }))
                            return Take();
                    }
                    Assert.True(DateTime.Now < end, "no " + name + " event");
                    // Sleeping outside the lock lets the raising thread add events between polls.
                    Thread.Sleep(20);
                }
            }
        }
    }
}
