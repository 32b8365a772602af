namespace TBSDKLib
{
    /// <summary>
    /// The ZIP component's event interface. No code here names a ZIP event, so none is declared.
    /// </summary>
    public interface _ItbZIPEvents_Event
    {
    }
}
