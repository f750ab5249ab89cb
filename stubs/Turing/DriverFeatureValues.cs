// Stand-in for the driver's Turing settings structure, which cannot be had: the job settings the
// Turing string codes, in the order the stand-in codec reads and writes them.
using ZalroRia.FENRARIXTuringMedias.FENRARIXTuringEnums;

namespace Turing.TuringWrapper
{
    public struct DriverFeatureValues
    {
        public EMediaSize MediaSize;
        public ERotate Rotate;
        public EInputBin InputBin;
        public EMarginsLayout MarginsLayout;
        public EQuality QualityLevel;
        public EOutputColor OutputColor;
        public EAutorotate Autorotate;
        public ECutter HorizontalCutter;
        public EReverse PageOrder;
        public EOnOff Collate;
        public EMediaType MediaType;
        public ERgbColorManagement RgbColorManagement;
        public EAlignment Alignment;
        public EOnOff RemoveBlankAreas;
        public EOnOff VerticalCutter;
        public EOnOff Croplines;
        public EOnOff Mirror;
        public EScalingMode ScalingMode;
        public EOrientation Orientation;
        public EOnOff Copies;
        public EUserMargin UserMargin;
    }
}
