/*
 * Wraps a COM connection point container to reach one event interface's connection point and keep
 * a list of event sink helpers; the constructor sets the container, which Init then queries.
 */
namespace TBSDKLib
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

internal sealed partial class _ItbZIPEvents_EventProvider : _ItbZIPEvents_Event, IDisposable
{
    private void Init()
    {
        Guid eventInterfaceId = new Guid(new byte[] { 0x80, 0x59, 0x63, 0xc3, 40, 0xa2, 0x23, 0x43, 0x9a, 0xd6, 8, 0x63, 0x40, 0x2b, 0x8b, 0x91 });
        // Needs the container set by the constructor.
        this.m_ConnectionPointContainer.FindConnectionPoint(ref eventInterfaceId, out this.m_ConnectionPoint);
        this.m_aEventSinkHelpers = new System.Collections.ArrayList();
    }

    public _ItbZIPEvents_EventProvider(object ContainerObject)
    {
        // The cast throws if the object lacks IConnectionPointContainer.
        this.m_ConnectionPointContainer = (IConnectionPointContainer) ContainerObject;
    }

    #region IDisposable Member

    public void Dispose()
    {
        // Runs finalizer cleanup now, then suppresses finalization so it does not run twice.
        this.Finalize();
        GC.SuppressFinalize(this);
    }

    #endregion

    private IConnectionPointContainer m_ConnectionPointContainer;
    private System.Collections.ArrayList m_aEventSinkHelpers;
    private IConnectionPoint m_ConnectionPoint;
}
}
