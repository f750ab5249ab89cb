/*
 * Mirrors, field for field and in order, the job structure the driver sends, with fixed-size ANSI
 * text buffers. ToPrintPreviewData copies all seventeen fields into PrintPreviewData for the rest
 * of the program.
 */
using System.Runtime.InteropServices;
using ZalroRia.FENRARIXTuringMedias.FENRARIXTuringEnums;

namespace HostPreview.Model.DriverTypes
{
    /// <summary>
    /// The print job as the driver sends it (message 102); measures in microns.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct internal_PrintPreviewData
    {
        /// <summary>
        /// Field order and types fix the byte offsets, so adding, removing or reordering fields
        /// shifts every later field against the driver's bytes. A bool here marshals as a 4-byte
        /// value.
        /// </summary>
        public bool isSirius;
        public EPdl driverPdl;
        public bool isPassthrough;
        public bool isArssSupported;
        /// <summary>
        /// ByValTStr with 260 gives an inline buffer of 260 ANSI characters; the text read stops at
        /// the first null or at 260 characters.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string prnFilePath;
        public int maxPrinterWidth;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string jobName;
        public EMediaSize fitToPaperName;
        public int scalingPercentage;
        public int paperSizeWidth;
        public int paperSizeHeight;
        public int fitToWidth;
        public int fitToHeight;
        /// <summary>
        /// Uses the same 1024-character size as the Turing string of DataFromPrintPreview.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string turingString;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string queueName;
        public bool isPureBlackAndWhiteSupported;
        public int numberOfCopies;

        public PrintPreviewData ToPrintPreviewData()
        {
            return new PrintPreviewData
            {
                isSirius = isSirius,
                driverPdl = driverPdl,
                isPassthrough = isPassthrough,
                isArssSupported = isArssSupported,
                prnFilePath = prnFilePath,
                maxPrinterWidth = maxPrinterWidth,
                jobName = jobName,
                fitToPaperName = fitToPaperName,
                scalingPercentage = scalingPercentage,
                paperSizeWidth = paperSizeWidth,
                paperSizeHeight = paperSizeHeight,
                fitToWidth = fitToWidth,
                fitToHeight = fitToHeight,
                turingString = turingString,
                queueName = queueName,
                isPureBlackAndWhiteSupported = isPureBlackAndWhiteSupported,
                numberOfCopies = numberOfCopies
            };
        }
    }
}
