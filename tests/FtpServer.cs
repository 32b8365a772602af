/*
 * Runs a throwaway pyftpdlib server as a python3 child process for the tests and removes it
 * afterwards. The constructor seeds a new temporary folder, probes for a free loopback port, and
 * starts the server on that port. It then retries TCP connects until the server answers. The
 * assembly attribute turns off parallel test runs, and FtpCollection shares one instance across
 * the "ftp" collection.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FTPW.Tests
{
    /// <summary>
    /// A pyftpdlib server on 127.0.0.1 and a free port, serving a temporary folder seeded with
    /// hello.txt and sub/inner.txt, for user "tester" with password "secret".
    /// </summary>
    public class FtpServer : IDisposable
    {
        public readonly int Port;
        public readonly string Root;
        public readonly string WorkDir;
        private readonly Process _process;

        public FtpServer()
        {
            // A GUID keeps each run's folder unique; Root and every NewFolder live under it, so
            // Dispose removes them all at once.
            WorkDir = Path.Combine(Path.GetTempPath(), "ftpw-" + Guid.NewGuid().ToString("N"));
            Root = Path.Combine(WorkDir, "root");
            Directory.CreateDirectory(Path.Combine(Root, "sub"));
            File.WriteAllText(Path.Combine(Root, "hello.txt"), "hello from the server\n");
            File.WriteAllText(Path.Combine(Root, "sub", "inner.txt"), "inner\n");

            Random random = new Random();
            while (true)
            {
                // Ports are drawn from 20000 to 31999 and tested by starting and stopping a
                // listener; a SocketException means the port is taken, so the loop draws another.
                Port = random.Next(20000, 32000);
                TcpListener probe = new TcpListener(IPAddress.Loopback, Port);
                try
                {
                    probe.Start();
                    probe.Stop();
                    break;
                }
                catch (SocketException)
                {
                }
            }

            _process = Process.Start(new ProcessStartInfo("/usr/bin/python3",
                "-m pyftpdlib -i 127.0.0.1 -p " + Port + " -d " + Root + " -u tester -P secret")
            {
                UseShellExecute = false,
                RedirectStandardError = true,
                RedirectStandardOutput = true
            });
            // Reading both redirected streams asynchronously keeps the child's output from filling
            // the pipe buffers and stalling the server.
            _process.BeginErrorReadLine();
            _process.BeginOutputReadLine();
            // Connects are retried every 100 ms; at i == 100, about ten seconds in, the
            // SocketException is rethrown and the fixture fails to start.
            for (int i = 0; ; i++)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", Port)) break;
                }
                catch (SocketException)
                {
                    if (i == 100) throw;
                    Thread.Sleep(100);
                }
            }
        }

        /// <summary>
        /// A new empty folder under the server's temporary folder.
        /// </summary>
        public string NewFolder()
        {
            string dir = Path.Combine(WorkDir, Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        public void Dispose()
        {
            // The server is stopped and awaited before its folder is deleted.
            _process.Kill();
            _process.WaitForExit();
            Directory.Delete(WorkDir, true);
        }
    }

    /// <summary>
    /// Binds the "ftp" name to one shared FtpServer, which xunit creates before the collection's
    /// first test and disposes after its last.
    /// </summary>
    [CollectionDefinition("ftp")]
    public class FtpCollection : ICollectionFixture<FtpServer>
    {
    }
}
