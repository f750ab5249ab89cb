using System.Runtime.InteropServices;
using ZalroRia.FENRARIXTuringMedias.FENRARIXTuringEnums;

namespace HostPreview.Model
{
    /// <summary>
    /// The edited settings sent back to the driver on Print (message 106); measures in microns.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct DataFromPrintPreview
    {
        public int paperSizeFitToHeight;
        public int paperSizeFitToWidth;
        public EMediaSize paperTypeFitTo;
        public int percentage;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string turingString;
    }
}
