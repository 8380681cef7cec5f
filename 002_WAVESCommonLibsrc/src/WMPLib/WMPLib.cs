namespace WMPLib
{
    using System.CodeDom.Compiler;
    using System.Drawing.Design;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The type is matched to the COM interop type by this GUID and name, not by assembly.
    /// </summary>
    [TypeIdentifier("6bf52a50-394a-11d3-b153-00c04f79faa6", "WMPLib._WMPOCXEvents_PlayStateChangeEventHandler")]
    public delegate void _WMPOCXEvents_PlayStateChangeEventHandler([In] int NewState);

    /// <summary>
    /// Matched to the COM interop enum by this GUID and name; only the member used is declared.
    /// </summary>
    [TypeIdentifier("6bf52a50-394a-11d3-b153-00c04f79faa6", "WMPLib.WMPPlayState")]
    public enum WMPPlayState
    {
        wmppsMediaEnded = 8
    }



}
