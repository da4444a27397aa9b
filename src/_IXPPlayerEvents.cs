/*
 * Defines the dispinterface the native player fires events into and a delegate with the same
 * parameters, so a sink can forward each call unchanged.
 */
#pragma warning disable CS1591

namespace PPlayerLib
{
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.Guid("2EA151C6-0C16-4F7B-A8ED-6E1A254A0658")]
    [System.Reflection.DefaultMember("OnPlayStateChange")]
    public interface _IXPPlayerEvents
    {
        /// <summary>
        /// IDispatch-only, so the call arrives through Invoke with dispatch ID 0; that ID must
        /// match the native event.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0)]
        void OnPlayStateChange([System.Runtime.InteropServices.In] uint nState, [System.Runtime.InteropServices.In] uint nParam);
    }
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IXPPlayerEvents_OnPlayStateChangeEventHandler([System.Runtime.InteropServices.In] uint nState, [System.Runtime.InteropServices.In] uint nParam);
}
