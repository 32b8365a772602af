namespace FTPW
{
    public partial class FtpController
    {
        /// <summary>
        /// The FTP component that this controller drives, for settings that the session window
        /// applies to it.
        /// </summary>
        public TBSDKLib.tbFTPClass FTPObject
        {
            get { return _tbFTP; }
        }

        /// <summary>
        /// Hands each of the component's events to its handler, for non-blocking mode.
        /// </summary>
        private void bindEvents()
        {
            _tbFTP.OnCommandDone += new TBSDKLib._ItbFTPEvents_OnCommandDoneEventHandler(OnCommandDoneHandler);
            _tbFTP.OnConnected += new TBSDKLib._ItbFTPEvents_OnConnectedEventHandler(OnConnectedHandler);
            _tbFTP.OnDirChanged += new TBSDKLib._ItbFTPEvents_OnDirChangedEventHandler(OnDirChangedHandler);
            _tbFTP.OnDisconnected += new TBSDKLib._ItbFTPEvents_OnDisconnectedEventHandler(OnDisconnectedHandler);
            _tbFTP.OnGetFile += new TBSDKLib._ItbFTPEvents_OnGetFileEventHandler(OnGetFileHandler);
            _tbFTP.OnListDone += new TBSDKLib._ItbFTPEvents_OnListDoneEventHandler(OnListDoneHandler);
            _tbFTP.OnSendFile += new TBSDKLib._ItbFTPEvents_OnSendFileEventHandler(OnSendFileHandler);
            _tbFTP.OnXferStart += new TBSDKLib._ItbFTPEvents_OnXferStartEventHandler(OnXferStartHander);
            _tbFTP.OnXferProgress += new TBSDKLib._ItbFTPEvents_OnXferProgressEventHandler(OnXferProgressHandler);
            _tbFTP.OnXferEnd += new TBSDKLib._ItbFTPEvents_OnXferEndEventHandler(OnXferEndHandler);
        }
    }
}
