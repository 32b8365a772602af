/*
 * Delegate types and the event interface through which the FTP component reports outcomes. Each
 * completion handler gets 0 on success, else an error number: the server's reply code, a socket
 * error code or the exception's HResult, which GetErrorString turns back into the message.
 */
namespace TBSDKLib
{
    /// <summary>
    /// Also names the command, so one handler can tell which command finished.
    /// </summary>
    public delegate void _ItbFTPEvents_OnCommandDoneEventHandler(enumCommand lAction, int lError);
    public delegate void _ItbFTPEvents_OnConnectedEventHandler(int lError);
    public delegate void _ItbFTPEvents_OnDirChangedEventHandler(int lError);
    public delegate void _ItbFTPEvents_OnDisconnectedEventHandler(int lError);
    public delegate void _ItbFTPEvents_OnGetFileEventHandler(int lError);
    public delegate void _ItbFTPEvents_OnListDoneEventHandler(int lError);
    public delegate void _ItbFTPEvents_OnSendFileEventHandler(int lError);
    /// <summary>
    /// The three transfer events come only in non-blocking mode; lBytes counts bytes transferred so
    /// far in the file, and OnXferEnd also follows a failed transfer.
    /// </summary>
    public delegate void _ItbFTPEvents_OnXferStartEventHandler(string bstrFileName);
    public delegate void _ItbFTPEvents_OnXferProgressEventHandler(ulong lBytes);
    public delegate void _ItbFTPEvents_OnXferEndEventHandler();

    /// <summary>
    /// The FTP component's events. Each completion carries 0 or the component's error number.
    /// </summary>
    public interface _ItbFTPEvents_Event
    {
        event _ItbFTPEvents_OnCommandDoneEventHandler OnCommandDone;
        event _ItbFTPEvents_OnConnectedEventHandler OnConnected;
        event _ItbFTPEvents_OnDirChangedEventHandler OnDirChanged;
        event _ItbFTPEvents_OnDisconnectedEventHandler OnDisconnected;
        event _ItbFTPEvents_OnGetFileEventHandler OnGetFile;
        event _ItbFTPEvents_OnListDoneEventHandler OnListDone;
        event _ItbFTPEvents_OnSendFileEventHandler OnSendFile;
        event _ItbFTPEvents_OnXferStartEventHandler OnXferStart;
        event _ItbFTPEvents_OnXferProgressEventHandler OnXferProgress;
        event _ItbFTPEvents_OnXferEndEventHandler OnXferEnd;
    }
}
