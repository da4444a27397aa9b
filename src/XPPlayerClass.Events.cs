#pragma warning disable CS1591

namespace PPlayerLib
{
    public partial class XPPlayerClass
    {
        /// <summary>
        /// Extern like every member of the class: the runtime routes it to the event provider.
        /// </summary>
        public virtual extern event PPlayerLib._IXPPlayerEvents_OnPlayStateChangeEventHandler OnPlayStateChange;
    }
}
