using HostPreview.Model.DriverTypes;
using ZalroRia.FENRARIXTuringMedias.FENRARIXTuringEnums;

namespace HostPreview.Model
{
    /// <summary>
    /// The print job the driver sends; measures in microns.
    /// </summary>
    public class PrintPreviewData
    {
        public bool isSirius;
        public EPdl driverPdl;
        public bool isPassthrough;
        public bool isArssSupported;
        public string prnFilePath;
        public int maxPrinterWidth;
        public string jobName;
        public EMediaSize fitToPaperName;
        public int scalingPercentage;
        public int paperSizeWidth;
        public int paperSizeHeight;
        public int fitToWidth;
        public int fitToHeight;
        public string turingString;
        public string queueName;
        public bool isPureBlackAndWhiteSupported;
        public int numberOfCopies;
    }
}
