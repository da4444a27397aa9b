#pragma warning disable CS1591

namespace PPlayerLib
{
    /// <summary>
    /// Coclass interface of the player control: <c>new XPPlayer()</c> creates an XPPlayerClass.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("160085C4-1A3E-44A3-9E70-5D4FB58FCCBB")]
    [System.Runtime.InteropServices.CoClass(typeof(PPlayerLib.XPPlayerClass))]
    public interface XPPlayer : PPlayerLib.IXPPlayer, PPlayerLib._IXPPlayerEvents_Event
    {
    }
}
