using System.Collections.Generic;

namespace FTPW
{
    public partial class FtpController
    {
        private TBSDKLib.tbFTPClass _tbFTP;
        private TBSDKLib.tbZIPClass _tbZip;
        private ConfigManager _configcon;
        
        private bool _connected;
        public bool Conntected
        {
            get { return _connected; }
        }
        
        private string _configFilePath;
        public string ConfigFilePath
        {
            get { return _configFilePath; }
            set { _configFilePath = value; }

        }
        public event OnCommandDoneDelegate OnCommandDone;
        public event SingleStringArgMethod OnConnected;
        public event SingleStringArgMethod OnDirChanged;
        public event SingleStringArgMethod OnDisconnected;
        public event SingleStringArgMethod OnGetFile;
        public event SingleStringArgMethod OnListDone;
        public event SingleStringArgMethod OnSendFile;
        public event OnXferStartDelegate OnXferStart;
        public event OnXferProgressDelegate OnXferProgress;
        public event SimpleNoArgMethodDelegate OnXferEnd;

        public event SingleStringArgMethod OnError;
        /// <summary>
        /// Live list from the component, filled by the most recent successful List call.
        /// </summary>
        public TBSDKLib.IListItems Items
        {
            get { return _tbFTP.ListItems; }

        }
        public string CurrentRemoteDir
        {
            get { return _tbFTP.CurrentRemoteDir; }
        }
        public string CurrentLocalDir
        {
            get { return _tbFTP.CurrentLocalDir; }
            set { _tbFTP.CurrentLocalDir = value; }
        }
        private void setInitialValues()
        {
            // Never set to true in the code shown, so Conntected reports false even after a
            // connect.
            _connected = false;

            // Defaults used until LoadController applies values from the config file.
            _tbFTP.Hostname = "localhost";
            _tbFTP.User = "test";
            _tbFTP.Password = "test";
            _tbFTP.IsBlocking = true;

            _configFilePath = @"C:\";
        }
        /// <summary>
        /// Async completion for commands such as CWD and CDUP. After any successful command it
        /// starts a fresh List, so the UI listing follows each change. A nonzero lError reports the
        /// error text and skips the listing.
        /// </summary>
        private void OnCommandDoneHandler(TBSDKLib.enumCommand lAction,int lError)
        {
            if (lError != 0)
            {
                //Dump error
                // Dump failure
                if (this.OnError != null)
                {
                    this.OnError(_tbFTP.GetErrorString(lError));
                }
            }
            else
            {
                // Success
                if (lAction == TBSDKLib.enumCommand.COMMAND_CWD)
                {
                    if (this.OnDirChanged != null)
                    {
                        OnDirChanged(string.Empty);
                    }
                }
                else if (lAction == TBSDKLib.enumCommand.COMMAND_CDUP)
                {
                    //Cdup Success
                    if (this.OnDirChanged != null)
                    {
                        OnDirChanged(string.Empty);
                    }
                }

                // This runs for every successful command, not only directory changes.
                _tbFTP.List();

            }
        }
        /// <summary>
        /// Async connect completion. On success it mirrors the blocking Connect path by raising
        /// OnConnected, then starting a listing of the server root.
        /// </summary>
        private void OnConnectedHandler(int lError)
        {
            if (lError != 0)
            {
                //Dump error
                if (this.OnError != null)
                {
                    this.OnError(_tbFTP.GetErrorString(lError));
                }
                // Dump failure
            }
            else
            {
                // Success
                //Handle onConnected event
                if (this.OnConnected != null)
                {
                    OnConnected(string.Empty);
                }
                
                _tbFTP.List();
                   

            }
        }
        /// <summary>
        /// Async directory-change completion. On success it raises OnDirChanged with an empty
        /// argument, then relists.
        /// </summary>
        private void OnDirChangedHandler(int lError)
        {
            if (lError != 0)
            {
                //Dump error
                if (this.OnError != null)
                {
                    this.OnError(_tbFTP.GetErrorString(lError));
                }
                // Dump failure
            }
            else
            {
                // Success
                //Handle onDirChanged Event
                if (this.OnDirChanged != null)
                {
                    OnDirChanged(string.Empty);
                }
                
                _tbFTP.List();                

            }

        }
        private void OnDisconnectedHandler(int lError)
        {
            if (lError != 0)
            {
                //Dump error
                if (this.OnError != null)
                {
                    this.OnError(_tbFTP.GetErrorString(lError));
                }
                // Dump failure
            }
            else
            {
                // Success
                //Handle onDisconnected Event
                if (this.OnDisconnected != null)
                {
                    OnDisconnected(string.Empty);
                }
            }
        }
        private void OnGetFileHandler(int lError)
        {
            if (lError != 0)
            {
                //Dump error
                if (this.OnError != null)
                {
                    this.OnError(_tbFTP.GetErrorString(lError));
                }
                // Dump failure
            }
            else
            {
                // Success
                //Handle onGetFile Event
                if (this.OnGetFile != null)
                {
                    OnGetFile(string.Empty);
                }

            }

        }
        private void OnListDoneHandler(int lError)
        {
            if (lError != 0)
            {
                //Dump error
                if (this.OnError != null)
                {
                    this.OnError(_tbFTP.GetErrorString(lError));
                }
                // Dump failure
            }
            else
            {
                // Success
                //Handle onListDone Event
                if (this.OnListDone != null)
                {
                    OnListDone(string.Empty);
                }
            }
        }

        private void OnSendFileHandler(int lError)
        {
        }
        private void OnXferStartHander(string bstrFileName)
        {
        }
        private void OnXferProgressHandler(ulong lBytes)
        {
        }
        /// <summary>
        /// Only this transfer handler forwards to a public event. The start, progress and send-file
        /// handlers do nothing, so OnXferStart, OnXferProgress and OnSendFile are never raised
        /// here.
        /// </summary>
        private void OnXferEndHandler()
        {
            if (this.OnXferEnd != null)
            {
                this.OnXferEnd();
            }
        }
        
        public FtpController()
        {
            _tbFTP = new TBSDKLib.tbFTPClass();
            setInitialValues();

        }
        /// <summary>
        /// Reads server, port, user, password and blocking mode from the config file and applies
        /// them to the FTP component. If LoadConfig fails, the component keeps whatever settings it
        /// had. int.Parse and bool.Parse throw on missing or malformed values, so a port that is not
        /// a number or a mode other than "true"/"false" stops the load partway.
        /// </summary>
        public void LoadController(string configFile)
        {
            _configcon = new ConfigManager();
            //load FTP configuration
            if (_configcon.LoadConfig(configFile))
            {
                _tbFTP.Hostname = _configcon.GetConfigValue(Xpaths.Server);
                _tbFTP.Port = int.Parse(_configcon.GetConfigValue(Xpaths.Port));
                _tbFTP.User = _configcon.GetConfigValue(Xpaths.UserID);
                _tbFTP.Password = _configcon.GetConfigValue(Xpaths.Password);
                _tbFTP.IsBlocking = bool.Parse(_configcon.GetConfigValue(Xpaths.IsBlocking));
                //bind Events for Controller if async is on
                if (!_tbFTP.IsBlocking)
                {
                    bindEvents();
                }
            }

        }

        /// <summary>
        /// In blocking mode a successful connect raises OnConnected and then lists the server root;
        /// a failed connect or listing raises OnError. In non-blocking mode the result is ignored
        /// here, and OnConnectedHandler reports the outcome later.
        /// </summary>
        public void Connect()
        {
            int result = _tbFTP.Connect();
            if (_tbFTP.IsBlocking && result == 0)
            {
                //call OnConnectedHandler
                if (OnConnected != null)
                {
                    OnConnected(string.Empty);
                }

                //List the root of server
                result = _tbFTP.List();
                //call OnListDone event
                if (result == 0 && OnListDone != null)
                {
                    OnListDone(string.Empty);
                    return;
                }
            }
            if (_tbFTP.IsBlocking && result != 0 && OnError != null)
            {
                OnError(_tbFTP.GetErrorString(result));
            }

        }
        /// <summary>
        /// Only blocking mode reports here: OnDisconnected on success, OnError on failure.
        /// </summary>
        public void Disconnect()
        {
            int result = _tbFTP.Disconnect();
            if (_tbFTP.IsBlocking)
            {


                if (result == 0)
                {
                    //Raise OnDisconnected event
                    if (this.OnDisconnected != null)
                    {
                        OnDisconnected(string.Empty);
                    }
                }
                else if (this.OnError != null)
                {
                    this.OnError(_tbFTP.GetErrorString(result));
                }
            }


        }
        /// <summary>
        /// In blocking mode a successful change raises OnDirChanged, then lists the new folder. A
        /// failed change reports OnError and skips the listing; a failed listing reports OnError.
        /// </summary>
        public void ChangeDir(string path)
        {
            int result = _tbFTP.ChangeDir(path);
            if (_tbFTP.IsBlocking)
            {

                if (result == 0)
                {
                    //Raise OnDirChanged event
                    if (this.OnDirChanged != null)
                    {
                        OnDirChanged(string.Empty);
                    }
                    result = _tbFTP.List();
                    if (result == 0)
                    {
                        //call OnListDone event
                        if (this.OnListDone != null)
                        {
                            OnListDone(string.Empty);
                        }
                        return;
                    }
                    if (this.OnError != null)
                    {
                        this.OnError(_tbFTP.GetErrorString(result));
                    }
                }
                else
                {
                    if (this.OnError != null)
                    {
                        this.OnError(_tbFTP.GetErrorString(result));
                    }
                    return;
                }
            }

        }
        /// <summary>
        /// Downloads remote filepath into local folder dir under newname. In blocking mode it
        /// raises OnGetFile on success and OnError with the component's message otherwise.
        /// </summary>
        public void GetFile(string filepath, string dir, string newname)
        {
            // remote file,local dir,local rename file
            int result = _tbFTP.GetFile(filepath, dir, newname, 0);
            if (_tbFTP.IsBlocking)
            {

                if (result == 0)
                {
                    if (this.OnGetFile != null)
                    {
                        OnGetFile(string.Empty);
                    }

                    return;

                }
                else
                {
                    if (this.OnError != null)
                    {
                        this.OnError(_tbFTP.GetErrorString(result));
                    }
                    return;
                }
            }

        }
        /// <summary>
        /// Moves one folder up, except at the root "/", where it returns without calling Cdup. An
        /// exception from the component is reported through OnError with its message.
        /// </summary>
        public void CdUp()
        {
            try
            {
                if (_tbFTP.CurrentRemoteDir == "/")
                {
                    return;
                }
                int result = _tbFTP.Cdup();
                if (_tbFTP.IsBlocking)
                {

                    if (result == 0)
                    {
                        //Raise On DirChanged event
                        if (this.OnDirChanged != null)
                        {
                            OnDirChanged(string.Empty);
                        }
                        result = _tbFTP.List();
                        if (result == 0)
                        {
                            if (this.OnListDone != null)
                            {
                                OnListDone(string.Empty);
                            }
                        }
                        else
                        {
                            if (this.OnError != null)
                            {
                                this.OnError(_tbFTP.GetErrorString(result));
                            }

                        }
                    }
                    else
                    {
                        // dump failure
                        if (this.OnError != null)
                        {
                            this.OnError(_tbFTP.GetErrorString(result));
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                if (this.OnError != null)
                {
                    this.OnError(e.Message);
                }
            }

        } 
    }
}
