/*
 * Connects managed delegates to the native player's OnPlayStateChange event through COM connection
 * points. The event provider wraps the object's IConnectionPointContainer and finds the
 * _IXPPlayerEvents connection point when the first handler is added. It then registers a separate
 * sink helper with Advise for every handler, and each sink forwards native calls to its stored
 * delegate. Removing the last handler releases the connection point, so the next add looks it up
 * again, and add and remove both lock on the provider.
 */
#pragma warning disable CS1591

namespace PPlayerLib
{
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class _IXPPlayerEvents_SinkHelper : PPlayerLib._IXPPlayerEvents
    {
        /// <summary>
        /// Assigned only after Advise has returned, so an event fired in that gap finds null and is
        /// dropped by the check in OnPlayStateChange.
        /// </summary>
        public PPlayerLib._IXPPlayerEvents_OnPlayStateChangeEventHandler m_OnPlayStateChangeDelegate;
        /// <summary>
        /// Cookie filled in by Advise and passed to Unadvise when this sink's handler is removed.
        /// </summary>
        public int m_dwCookie;
        public void OnPlayStateChange(uint nState, uint nParam)
        {
            if (m_OnPlayStateChangeDelegate != null)
            {
                m_OnPlayStateChangeDelegate(nState, nParam);
            }
            return;
        }
        internal _IXPPlayerEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnPlayStateChangeDelegate = null;
        }
    }
    internal sealed partial class _IXPPlayerEvents_EventProvider : PPlayerLib._IXPPlayerEvents_Event, System.IDisposable
    {
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private void Init()
        {
            // Same value as the Guid on _IXPPlayerEvents, so the connection point found is the one
            // whose calls reach OnPlayStateChange.
            System.Guid eventsInterfaceId = new System.Guid(0x2EA151C6, 0x0C16, 0x4F7B, 0xA8, 0xED, 0x6E, 0x1A, 0x25, 0x4A, 0x06, 0x58);
            this.m_ConnectionPointContainer.FindConnectionPoint(ref eventsInterfaceId, out this.m_ConnectionPoint);
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
            return;
        }
        public void add_OnPlayStateChange(PPlayerLib._IXPPlayerEvents_OnPlayStateChangeEventHandler value)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // A null connection point means no handler is attached, either never or since the
                // last remove, so Init finds it again and starts an empty list.
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                PPlayerLib._IXPPlayerEvents_SinkHelper sinkHelper = new PPlayerLib._IXPPlayerEvents_SinkHelper();
                this.m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
                sinkHelper.m_OnPlayStateChangeDelegate = value;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
            return;
        }
        public void remove_OnPlayStateChange(PPlayerLib._IXPPlayerEvents_OnPlayStateChangeEventHandler value)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int i = 0;
                    if (i < count)
                    {
                        do
                        {
                            PPlayerLib._IXPPlayerEvents_SinkHelper sinkHelper = (PPlayerLib._IXPPlayerEvents_SinkHelper)m_aEventSinkHelpers[i];
                            // Delegate equality compares target and method, so a new delegate for
                            // the same method matches; if a handler was added twice, only its
                            // first sink is removed.
                            if ((sinkHelper.m_OnPlayStateChangeDelegate != null) && sinkHelper.m_OnPlayStateChangeDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                // count was read before RemoveAt, so count > 1 means other sinks
                                // remain. Example: with two handlers, removing one leaves one
                                // advised sink and breaks here; removing that last one sees count
                                // 1, releases the connection point and clears the list, so the
                                // next add runs Init again.
                                if (count > 1)
                                {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            i++;
                        }
                        while (i < count);
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
            return;
        }
        public _IXPPlayerEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container;
        }
        public void Dispose()
        {
            // Runs Finalize directly, then SuppressFinalize stops the GC from calling it again for
            // this object.
            this.Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
}
