namespace TBSDKLib
{
    using System.Runtime.InteropServices;

internal sealed partial class _ItbZIPEvents_EventProvider
{
    /// <summary>
    /// Releases what Init acquired: the sinks and the connection point. Does nothing when Init
    /// never ran.
    /// </summary>
    public void Finalize()
    {
        if (this.m_ConnectionPoint == null)
        {
            return;
        }
        this.m_aEventSinkHelpers.Clear();
        Marshal.ReleaseComObject(this.m_ConnectionPoint);
        this.m_ConnectionPoint = null;
    }
}
}
