#pragma warning disable CS1591

namespace PPlayerLib
{
    /// <summary>
    /// Managed events of the source interface _IXPPlayerEvents; the runtime creates the provider
    /// named here for a control and routes subscriptions to it.
    /// </summary>
    [System.Runtime.InteropServices.ComEventInterface(typeof(PPlayerLib._IXPPlayerEvents), typeof(PPlayerLib._IXPPlayerEvents_EventProvider))]
    [System.Runtime.InteropServices.ComVisible(false)]
    public interface _IXPPlayerEvents_Event
    {
        event PPlayerLib._IXPPlayerEvents_OnPlayStateChangeEventHandler OnPlayStateChange;
    }
}
