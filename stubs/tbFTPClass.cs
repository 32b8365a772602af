// Stand-in for the vendor's COM FTP component (tbFTP), which can't be had here: there is no COM
// under Mono. It does real FTP through FluentFTP, with only the members that FTPW calls.
//
// Error numbers: the server's reply code (530, 550, ...) or the socket's error code, and
// GetErrorString(n) gives the text that the server or the socket reported for it.
// IsBlocking false: each call returns 0 at once, its work runs off the caller's thread, one
// operation at a time, and its outcome comes as an event, posted to the SynchronizationContext
// that was current at the call where there is one.
// GetFile's last argument is not used by the stand-in (the only caller passes 0).
// Only IsUsePasv and the connection settings (Hostname, Port, User, Password) take effect. The
// other settings (server type, OTP, login retries, bind address, port range, anti-idle, proxy,
// SSL and SSH, dial-up, time zone, buffers, file name case, log folder) are kept as set and have
// no effect.
namespace TBSDKLib
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.IO;
    using System.Net.Sockets;
    using System.Threading;
    using System.Threading.Tasks;
    using FluentFTP;
    using FluentFTP.Exceptions;

    public class tbFTPClass : _ItbFTPEvents_Event
    {
        private FtpClient _client;
        private Task _queue = Task.FromResult(0);
        private readonly object _queueLock = new object();
        private readonly ConcurrentDictionary<int, string> _errors = new ConcurrentDictionary<int, string>();
        private string _remoteDir = string.Empty;
        private string _localDir = Environment.CurrentDirectory;
        private IListItems _listItems = new RemoteListing(new FtpListItem[0]);

        public event _ItbFTPEvents_OnCommandDoneEventHandler OnCommandDone;
        public event _ItbFTPEvents_OnConnectedEventHandler OnConnected;
        public event _ItbFTPEvents_OnDirChangedEventHandler OnDirChanged;
        public event _ItbFTPEvents_OnDisconnectedEventHandler OnDisconnected;
        public event _ItbFTPEvents_OnGetFileEventHandler OnGetFile;
        public event _ItbFTPEvents_OnListDoneEventHandler OnListDone;
        public event _ItbFTPEvents_OnSendFileEventHandler OnSendFile;
        public event _ItbFTPEvents_OnXferStartEventHandler OnXferStart;
        public event _ItbFTPEvents_OnXferProgressEventHandler OnXferProgress;
        public event _ItbFTPEvents_OnXferEndEventHandler OnXferEnd;

        public string Hostname { get; set; }
        public int Port { get; set; }
        public string User { get; set; }
        public string Password { get; set; }
        public bool IsBlocking { get; set; }
        public bool IsUsePasv { get; set; }
        public enumFTPServerType FTPServerType { get; set; }
        public enumOTP OTP { get; set; }
        public int LoginRetryCount { get; set; }
        public int LoginRetryDelay { get; set; }
        public string BindLocalPort2IP { get; set; }
        public bool IsPortRangeInclude { get; set; }
        public int PortRangeFrom { get; set; }
        public int PortRangeTo { get; set; }
        public bool IsAntiIdle { get; set; }
        public enumProxyType ProxyType { get; set; }
        public string ProxyHostname { get; set; }
        public int ProxyPort { get; set; }
        public string ProxyUser { get; set; }
        public string ProxyPassword { get; set; }
        public string LogFilePath { get; set; }
        public enumSecureConnType SecureConnType { get; set; }
        public bool IsUseSSLClientCert { get; set; }
        public string SSLCert { get; set; }
        public string SSLPrivateKey { get; set; }
        public string SSLPrivateKeyPassword { get; set; }
        public bool IsUseCCC { get; set; }
        public string SshPublicKey { get; set; }
        public string SshPrivateKey { get; set; }
        public string SshPrivateKeyPassword { get; set; }
        public string DunEntry { get; set; }
        public string DunUser { get; set; }
        public string DunPassword { get; set; }
        public bool IsUseAutoDial { get; set; }
        public float TimezoneDiff { get; set; }
        public int SndBuffer { get; set; }
        public int RecvBuffer { get; set; }
        public enumFilenameCase FilenameCaseDownload { get; set; }
        public enumFilenameCase FilenameCaseUpload { get; set; }

        public string CurrentLocalDir
        {
            get { return _localDir; }
            set { _localDir = value; }
        }

        public string CurrentRemoteDir
        {
            get { return _remoteDir; }
        }

        public IListItems ListItems
        {
            get { return _listItems; }
        }

        public int Connect()
        {
            return Run(delegate
            {
                _client = new FtpClient(Hostname, User, Password, Port);
                _client.Config.DataConnectionType = IsUsePasv ? FtpDataConnectionType.AutoPassive : FtpDataConnectionType.AutoActive;
                _client.Connect();
                _remoteDir = _client.GetWorkingDirectory();
            }, delegate(int error) { if (OnConnected != null) OnConnected(error); });
        }

        public int List()
        {
            return Run(delegate { _listItems = new RemoteListing(_client.GetListing()); },
                delegate(int error) { if (OnListDone != null) OnListDone(error); });
        }

        public int ChangeDir(string path)
        {
            return Run(delegate
            {
                _client.SetWorkingDirectory(path);
                _remoteDir = _client.GetWorkingDirectory();
            }, delegate(int error) { if (OnDirChanged != null) OnDirChanged(error); });
        }

        public int Cdup()
        {
            return Run(delegate
            {
                FtpReply reply = _client.Execute("CDUP");
                if (!reply.Success)
                {
                    throw new FtpCommandException(reply);
                }
                // FluentFTP keeps the folder that it last set, so it must read it anew.
                _client.Status.LastWorkingDir = null;
                _remoteDir = _client.GetWorkingDirectory();
            }, delegate(int error) { if (OnCommandDone != null) OnCommandDone(enumCommand.COMMAND_CDUP, error); });
        }

        public int GetFile(string remoteFile, string localDir, string newName, int n)
        {
            SynchronizationContext context = SynchronizationContext.Current;
            return Run(delegate
            {
                if (!IsBlocking && OnXferStart != null) Raise(context, delegate { OnXferStart(remoteFile); });
                try
                {
                    _client.DownloadFile(Path.Combine(localDir, newName), remoteFile, FtpLocalExists.Overwrite, FtpVerify.None, delegate(FtpProgress progress)
                    {
                        if (!IsBlocking && OnXferProgress != null) Raise(context, delegate { OnXferProgress((ulong)progress.TransferredBytes); });
                    });
                }
                finally
                {
                    if (!IsBlocking && OnXferEnd != null) Raise(context, delegate { OnXferEnd(); });
                }
            }, delegate(int error) { if (OnGetFile != null) OnGetFile(error); });
        }

        public int Disconnect()
        {
            return Run(delegate
            {
                if (_client != null)
                {
                    _client.Disconnect();
                }
            }, delegate(int error) { if (OnDisconnected != null) OnDisconnected(error); });
        }

        public string GetErrorString(int error)
        {
            string text;
            return _errors.TryGetValue(error, out text) ? text : string.Empty;
        }

        /// <summary>
        /// Blocking: does the work and returns its result. Non-blocking: queues the work behind
        /// the previous operation, returns 0, and hands the result to done on the caller's context.
        /// </summary>
        private int Run(Action work, Action<int> done)
        {
            if (IsBlocking)
            {
                return Attempt(work);
            }
            SynchronizationContext context = SynchronizationContext.Current;
            lock (_queueLock)
            {
                _queue = _queue.ContinueWith(delegate
                {
                    int error = Attempt(work);
                    Raise(context, delegate { done(error); });
                }, TaskScheduler.Default);
            }
            return 0;
        }

        private int Attempt(Action work)
        {
            try
            {
                work();
                return 0;
            }
            catch (Exception e)
            {
                Exception cause = e;
                while (!(cause is FtpCommandException) && !(cause is SocketException) && cause.InnerException != null)
                {
                    cause = cause.InnerException;
                }
                int error = cause is FtpCommandException ? int.Parse(((FtpCommandException)cause).CompletionCode)
                    : cause is SocketException ? ((SocketException)cause).ErrorCode : cause.HResult;
                _errors[error] = cause.Message;
                return error;
            }
        }

        private static void Raise(SynchronizationContext context, Action raise)
        {
            if (context == null)
            {
                raise();
            }
            else
            {
                context.Post(delegate { raise(); }, null);
            }
        }

        private class RemoteListing : IListItems
        {
            private readonly FtpListItem[] _items;

            public RemoteListing(FtpListItem[] items)
            {
                _items = items;
            }

            public int Count
            {
                get { return _items.Length; }
            }

            public string Name(int index)
            {
                return _items[index].Name;
            }

            public long Size(int index)
            {
                return _items[index].Size;
            }

            public bool IsFolder(int index)
            {
                return _items[index].Type == FtpObjectType.Directory;
            }
        }
    }
}
