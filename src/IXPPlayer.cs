/*
 * Declares the managed view of the native player's COM interface, letting .NET code call the
 * player through its vtable or through IDispatch. Each member pairs a dispatch ID with marshaling
 * rules, and XPPlayerClass repeats the same members with the same IDs, so the two declarations
 * have to be changed together. Strings cross as BSTRs, Put and Get exchange VARIANTs, and every
 * other argument is a 32-bit integer.
 */
#pragma warning disable CS1591

namespace PPlayerLib
{
    /// <summary>
    /// The Guid is the interface ID the runtime requests through QueryInterface when a COM object
    /// is cast to IXPPlayer, so it has to match the native type library. With no InterfaceType
    /// attribute the interface is treated as dual, and its methods fill vtable slots in declaration
    /// order. Inserting, removing or reordering members here shifts every later slot and sends
    /// calls to the wrong native method.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.Guid("160085C4-1A3E-44A3-9E70-5D4FB58FCCBB")]
    public interface IXPPlayer
    {
        /// <summary>
        /// Dispatch IDs are not contiguous (6, then 20 to 48, 50, 80 to 82, 91, 101, 102), so each
        /// one is copied exactly rather than derived from a member's position.
        /// </summary>
        [System.Runtime.InteropServices.DispId(6)]
        void Init(uint bStart);
        /// <summary>
        /// Without PreserveSig the runtime checks the native HRESULT and throws on failure, so the
        /// int seen here is the method's [out, retval] value, not the status code itself. Both int
        /// flags pass through unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispId(20)]
        int Open([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string VodUrl, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string PlayType, [System.Runtime.InteropServices.In] int bUseWMP, [System.Runtime.InteropServices.In] int bEnableVideoSprite);
        [System.Runtime.InteropServices.DispId(21)]
        int Start([System.Runtime.InteropServices.In] int nResult);
        [System.Runtime.InteropServices.DispId(22)]
        int Stop();
        [System.Runtime.InteropServices.DispId(23)]
        void Close();
        [System.Runtime.InteropServices.DispId(24)]
        int Pause([System.Runtime.InteropServices.In] int bHideVideo);
        [System.Runtime.InteropServices.DispId(25)]
        int Resume();
        [System.Runtime.InteropServices.DispId(26)]
        int GetPlayedTime();
        [System.Runtime.InteropServices.DispId(27)]
        int GetTotalTime();
        [System.Runtime.InteropServices.DispId(28)]
        int GetVideoWidth();
        [System.Runtime.InteropServices.DispId(29)]
        int GetVideoHeight();
        [System.Runtime.InteropServices.DispId(30)]
        int GetVolume();
        [System.Runtime.InteropServices.DispId(31)]
        int SetVolume([System.Runtime.InteropServices.In] int nVolume);
        [System.Runtime.InteropServices.DispId(32)]
        int SetUIMode([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pMode);
        [System.Runtime.InteropServices.DispId(33)]
        int GetBufferingProgress();
        [System.Runtime.InteropServices.DispId(34)]
        int GetAdvPlayedTime();
        [System.Runtime.InteropServices.DispId(35)]
        int GetAdvTotalTime();
        [System.Runtime.InteropServices.DispId(36)]
        int GetDownloadSpeed();
        [System.Runtime.InteropServices.DispId(37)]
        int GetDownloadProgress();
        [System.Runtime.InteropServices.DispId(38)]
        void EnterFullScreen();
        [System.Runtime.InteropServices.DispId(39)]
        void ExistFullScreen();
        [System.Runtime.InteropServices.DispId(40)]
        int IsSeekable();
        [System.Runtime.InteropServices.DispId(41)]
        void SetMute([System.Runtime.InteropServices.In] int nMuted);
        [System.Runtime.InteropServices.DispId(42)]
        int GetPlayState();
        /// <summary>
        /// Its parameters carry no In attribute, unlike the neighbouring members, but by-value
        /// parameters are marshaled in only by default, so the behaviour is the same.
        /// </summary>
        [System.Runtime.InteropServices.DispId(43)]
        void InitVideoSprite([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal, int nEnableSprite);
        [System.Runtime.InteropServices.DispId(44)]
        void SetXldapEnable([System.Runtime.InteropServices.In] int bEnable);
        [System.Runtime.InteropServices.DispId(45)]
        void SetXldapType([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pType);
        [System.Runtime.InteropServices.DispId(46)]
        void SetInfo([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
        [System.Runtime.InteropServices.DispId(47)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetInfo();
        [System.Runtime.InteropServices.DispId(48)]
        void SetScrollXmlPath([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
        [System.Runtime.InteropServices.DispId(50)]
        int GetAdvCountDown();
        [System.Runtime.InteropServices.DispId(80)]
        void SetPlayerSize([System.Runtime.InteropServices.In] int cx, [System.Runtime.InteropServices.In] int cy);
        [System.Runtime.InteropServices.DispId(81)]
        int GetPlayerWidth();
        [System.Runtime.InteropServices.DispId(82)]
        int GetPlayerHeight();
        [System.Runtime.InteropServices.DispId(91)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string OpenDirDialog();
        /// <summary>
        /// UnmanagedType.Struct on an object marshals it as a VARIANT, so vValue can be any value
        /// the runtime converts to one; Get returns a VARIANT converted back to a managed object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(101)]
        int Put([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrName, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vValue);
        [System.Runtime.InteropServices.DispId(102)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object Get([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrName);
    }
}
