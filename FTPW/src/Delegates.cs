/*
 * Callback signatures for the forms and controller; the last three carry the FTP component's
 * command-done and transfer event arguments.
 */
namespace FTPW
{
	public delegate void OnDisconnect();
	public delegate void SimpleNoArgMethodDelegate();
	public delegate void SingleStringArgMethod(string arg);
	public delegate void OnCommandDoneDelegate(TBSDKLib.enumCommand lAction, int lError);
	public delegate void OnXferStartDelegate(string bstrFileName);
	public delegate void OnXferProgressDelegate(ulong lBytes);
}
