/*
 * Lookup tables from the Turing enumerations to option names, plus the media size table. Each
 * dictionary maps one enum value to the option name a feature uses. Indexing with a value absent
 * from a table throws KeyNotFoundException. DocumentSize also carries each paper's width and
 * height in microns, which ImageManager reads when fitting a job to a paper.
 */
using System.Collections.Generic;
using ZalroRia.FENRARIXTuringMedias.FENRARIXTuringEnums;

namespace HostPreview.Model
{
    /// <summary>
    /// The option names of each feature, by the value the Turing string codes, and the media
    /// sizes with their measures in microns.
    /// </summary>
    public static class FeatureOptionDictionary
    {
        /// <summary>
        /// The names of the features as the print settings spell them.
        /// </summary>
        public static class AttributeNames
        {
            public const string JOB_INPUT_BIN = "JobInputBin";
            public const string PAGE_SCALING = "PageScaling";
            public const string PAGE_MEDIA_SIZE = "PageMediaSize";
            public const string PAGE_MEDIA_TYPE = "PageMediaType";
        }

        /// <summary>
        /// The names shown for the known roll widths.
        /// </summary>
        public static class UIStrings
        {
            /// <summary>
            /// Display text; the matching option name in DocumentSize, ISOA0, has no space, so the
            /// two do not compare equal.
            /// </summary>
            public const string STR_PAGEMEDIASIZE_ISOA0 = "ISO A0";
            public const string STR_PAGEMEDIASIZE_ISOA1 = "ISO A1";
            public const string STR_PAGEMEDIASIZE_ISOA2 = "ISO A2";
            /// <summary>
            /// JIS B0 is 1030 mm wide, the width of JISB0 in DocumentSize.
            /// </summary>
            public const string STR_PAGEMEDIASIZE_JISB0 = "JIS B0";
            public const string STR_PAGEMEDIASIZE_JISB1 = "JIS B1";
        }

        /// <summary>
        /// A media size: its option name and its measures in microns.
        /// </summary>
        public struct MediaSizeInformation
        {
            /// <summary>
            /// Measures are in microns, width first: 215900 is 215.9 mm, or 8.5 inches.
            /// </summary>
            public MediaSizeInformation(string paperName, int paperWidth, int paperHeight)
            {
                PaperName = paperName;
                PaperWidth = paperWidth;
                PaperHeight = paperHeight;
            }

            public string PaperName { get; }

            /// <summary>
            /// At the preview's 96 pixels to the inch, ISO A4's 210000 microns give 210000 / 25400
            /// × 96 ≈ 794 pixels across for a PDF job, and half that, about 397, otherwise.
            /// </summary>
            public int PaperWidth { get; }

            public int PaperHeight { get; }

            /// <summary>
            /// Matches both axes exactly in the stored order, with no tolerance and no swap: A4
            /// matches (210000, 297000) but not the landscape (297000, 210000).
            /// </summary>
            public bool Compare(int width, int height)
            {
                return PaperWidth == width && PaperHeight == height;
            }
        }

        /// <summary>
        /// The user's custom size has no name; its measures come with the job.
        /// </summary>
        public static readonly Dictionary<EMediaSize, MediaSizeInformation> DocumentSize = new Dictionary<EMediaSize, MediaSizeInformation>
        {
            { EMediaSize.ANSI_Letter, new MediaSizeInformation("NorthAmericaLetter", 215900, 279400) },
            { EMediaSize.ANSI_Legal, new MediaSizeInformation("NorthAmericaLegal", 215900, 355600) },
            { EMediaSize.ANSI_Tabloid, new MediaSizeInformation("NorthAmericaTabloid", 279400, 431800) },
            { EMediaSize.ANSI_C, new MediaSizeInformation("NorthAmericaCSheet", 431800, 558800) },
            { EMediaSize.ANSI_D, new MediaSizeInformation("NorthAmericaDSheet", 558800, 863600) },
            { EMediaSize.ANSI_E, new MediaSizeInformation("NorthAmericaESheet", 863600, 1117600) },
            { EMediaSize.ISO_A4, new MediaSizeInformation("ISOA4", 210000, 297000) },
            { EMediaSize.ISO_A3, new MediaSizeInformation("ISOA3", 297000, 420000) },
            { EMediaSize.ISO_A2, new MediaSizeInformation("ISOA2", 420000, 594000) },
            { EMediaSize.ISO_A1, new MediaSizeInformation("ISOA1", 594000, 841000) },
            { EMediaSize.ISO_A0, new MediaSizeInformation("ISOA0", 841000, 1189000) },
            { EMediaSize.JIS_B1, new MediaSizeInformation("JISB1", 728000, 1030000) },
            { EMediaSize.JIS_B0, new MediaSizeInformation("JISB0", 1030000, 1456000) },
            { EMediaSize.MEDIA_SIZE_NONE_USER, new MediaSizeInformation(string.Empty, 0, 0) }
        };

        /// <summary>
        /// Values are the option names of the orientation feature; only the two enum values shown
        /// have an entry.
        /// </summary>
        public static readonly Dictionary<EOrientation, string> Orientation = new Dictionary<EOrientation, string>
        {
            { EOrientation.Portrait, "Portrait" },
            { EOrientation.Landscape, "Landscape" }
        };

        /// <summary>
        /// RotateOff maps to "Off", not "RotateOff"; the other names keep the enum's spelling.
        /// </summary>
        public static readonly Dictionary<ERotate, string> Rotation = new Dictionary<ERotate, string>
        {
            { ERotate.RotateOff, "Off" },
            { ERotate.Rotate90, "Rotate90" },
            { ERotate.Rotate180, "Rotate180" },
            { ERotate.Rotate270, "Rotate270" }
        };

        /// <summary>
        /// The roll names run one behind the enum: kRoll1 is "Roll", kRoll2 is "Roll1", and so on
        /// up to kRoll7 as "Roll6". kTray1 is "Tray" and kOpenSlot is "SheetFeeder".
        /// </summary>
        public static readonly Dictionary<EInputBin, string> InputBin = new Dictionary<EInputBin, string>
        {
            { EInputBin.kAutoSelect, "AutoSelect" },
            { EInputBin.kManual, "Manual" },
            { EInputBin.kTray1, "Tray" },
            { EInputBin.kOpenSlot, "SheetFeeder" },
            { EInputBin.kRoll1, "Roll" },
            { EInputBin.kRoll2, "Roll1" },
            { EInputBin.kRoll3, "Roll2" },
            { EInputBin.kRoll4, "Roll3" },
            { EInputBin.kRoll5, "Roll4" },
            { EInputBin.kRoll6, "Roll5" },
            { EInputBin.kRoll7, "Roll6" }
        };

        /// <summary>
        /// Off means clipping here: it maps to "ClipContents", while PrintableWithMargins maps to
        /// "Standard".
        /// </summary>
        public static readonly Dictionary<EMarginsLayout, string> MarginsLayout = new Dictionary<EMarginsLayout, string>
        {
            { EMarginsLayout.PrintableWithMargins, "Standard" },
            { EMarginsLayout.Off, "ClipContents" },
            { EMarginsLayout.kOversize, "Oversize" }
        };

        public static readonly Dictionary<EQuality, string> PrintQuality = new Dictionary<EQuality, string>
        {
            { EQuality.Draft, "Draft" },
            { EQuality.Normal, "Normal" },
            { EQuality.High, "High" }
        };

        /// <summary>
        /// Has three options, unlike the plain Off/On table below, since MultiPage is a third
        /// cutter setting.
        /// </summary>
        public static readonly Dictionary<ECutter, string> CutterOptions = new Dictionary<ECutter, string>
        {
            { ECutter.Off, "Off" },
            { ECutter.On, "On" },
            { ECutter.MultiPage, "MultiPage" }
        };

        /// <summary>
        /// Names EOnOff values; ImageManager reads one such setting, RemoveBlankAreas, against
        /// EOnOff.On.
        /// </summary>
        public static readonly Dictionary<EOnOff, string> OnOffOptions = new Dictionary<EOnOff, string>
        {
            { EOnOff.Off, "Off" },
            { EOnOff.On, "On" }
        };

        public static readonly Dictionary<EReverse, string> PageOrderOptions = new Dictionary<EReverse, string>
        {
            { EReverse.Standard, "Standard" },
            { EReverse.Reverse, "Reverse" }
        };

        /// <summary>
        /// Grayscale and Monochrome are the two modes ImageManager converts to Gray8 and BlackWhite
        /// pixels; Color leaves the image as rendered.
        /// </summary>
        public static readonly Dictionary<EOutputColor, string> ColorMode = new Dictionary<EOutputColor, string>
        {
            { EOutputColor.Color, "Color" },
            { EOutputColor.Grayscale, "Grayscale" },
            { EOutputColor.Monochrome, "Monochrome" }
        };

        /// <summary>
        /// A separate enum from EOnOff with the same two names.
        /// </summary>
        public static readonly Dictionary<EAutorotate, string> Autorotate = new Dictionary<EAutorotate, string>
        {
            { EAutorotate.Off, "Off" },
            { EAutorotate.On, "On" }
        };

        /// <summary>
        /// sRGB and AdobeRGB keep the enum's spelling as option names.
        /// </summary>
        public static readonly Dictionary<ERgbColorManagement, string> RgbColorManagement = new Dictionary<ERgbColorManagement, string>
        {
            { ERgbColorManagement.Off, "Off" },
            { ERgbColorManagement.sRGB, "sRGB" },
            { ERgbColorManagement.AdobeRGB, "AdobeRGB" }
        };

        /// <summary>
        /// Center comes first here, but lookup by key does not depend on this order.
        /// </summary>
        public static readonly Dictionary<EAlignment, string> JobAlignment = new Dictionary<EAlignment, string>
        {
            { EAlignment.Center, "Center" },
            { EAlignment.Left, "Left" },
            { EAlignment.Right, "Right" }
        };
    }
}
