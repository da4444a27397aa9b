#pragma warning disable CS1591
#pragma warning disable CS0465

namespace PPlayerLib
{
    internal sealed partial class _IXPPlayerEvents_EventProvider
    {
        event PPlayerLib._IXPPlayerEvents_OnPlayStateChangeEventHandler PPlayerLib._IXPPlayerEvents_Event.OnPlayStateChange
        {
            add { this.add_OnPlayStateChange(value); }
            remove { this.remove_OnPlayStateChange(value); }
        }
        /// <summary>
        /// Unadvises every sink helper still in the list and releases the connection point, as
        /// removing the last handler does; a null connection point means no handler is left.
        /// </summary>
        public void Finalize()
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    return;
                }
                int count = this.m_aEventSinkHelpers.Count;
                for (int i = 0; i < count; i++)
                {
                    PPlayerLib._IXPPlayerEvents_SinkHelper sinkHelper = (PPlayerLib._IXPPlayerEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                    this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                }
                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                this.m_ConnectionPoint = null;
                this.m_aEventSinkHelpers = null;
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
    }
}
