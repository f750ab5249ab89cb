/*
 * Keeps the single shared state of the print preview: the data sent by the driver, the decoded
 * feature values and a dictionary from feature names to selected option indexes.
 * InitializeFeatureStructure must run first. It decodes the driver's encoded feature string
 * through the turing service, fills the dictionary and adds orientation, copies and scaling
 * entries derived from the driver data. Views read the dictionary through GetSelectedOptionIndex
 * and GetSelectedOption, and SetSelectedOptionForFeature writes a change back into the feature
 * values and pushes them to the turing service. ChargeRollOptions collects paper sources from pipe
 * messages, and GetPrintPreviewData packs the scaling choice and the re-encoded features for the
 * return trip.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.InteropServices;
using ZalroRia.FENRARIXMediaTypes;
using ZalroRia.FENRARIXTuringMedias.FENRARIXTuringEnums;
using HostPreview.AppServices;
using HostPreview.AppServices.Exception;
using HostPreview.AppServices.Log;
using HostPreview.AppServices.PrintCapabilities;
using HostPreview.Common.Services.Interfaces;
using HostPreview.Common.Types.Interfaces;
using HostPreview.Model;
using HostPreview.Model.DriverTypes;
using HostPreview.Rendering;
using HostPreview.ViewModel.FeatureVM;
using Turing.TuringWrapper;

namespace HostPreview.ViewModel.Helpers
{
    public class HostPreviewHelper
    {
        #region fields

        /// <summary>
        /// Created on the first read of Instance and reused after that.
        /// </summary>
        private static HostPreviewHelper m_instance;

        /// <summary>
        /// Maps a feature name to its selected value. For JobCopiesAllDocuments, and for
        /// PageScaling in percentage mode, the value is a count or a percentage rather than an enum
        /// index.
        /// </summary>
        private Dictionary<string, int> m_featureDictionary;
        private PrintPreviewData m_printPreviewData;
        private DriverFeatureValues m_featureValues;
        private List<SourceData> m_paperSourcesList;
        /// <summary>
        /// Set from the user margin setting at the end of InitializeFeatureStructure and stays 0
        /// until then.
        /// </summary>
        private double m_userMargins = 0;

        #endregion

        #region constructor

        private HostPreviewHelper()
        {
        }

        #endregion

        #region properties

        public static HostPreviewHelper Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new HostPreviewHelper();
                }
                return m_instance;
            }
        }

        public bool IsPDF => PDL == EPdl.PDF_PS;

        public bool IsSirius => m_printPreviewData.isSirius;

        public EPdl PDL => m_printPreviewData.driverPdl;

        public bool IsPassthrough => m_printPreviewData.isPassthrough;

        public bool IsArssSupported => m_printPreviewData.isArssSupported;

        public string TempFilePath => m_printPreviewData.prnFilePath;

        public int MaxPrinterWidth => m_printPreviewData.maxPrinterWidth;

        public string DocumentTitle => m_printPreviewData.jobName;

        public EScalingMode ScalingMode => m_featureValues.ScalingMode;

        public EMediaSize FitToPaperName => m_printPreviewData.fitToPaperName;

        public int ScalingPercentage => m_printPreviewData.scalingPercentage;

        /// <summary>
        /// A new tuple is built on each read from the stored paper width and height.
        /// </summary>
        public Tuple<double, double> DocumentMeasures => new Tuple<double, double>(m_printPreviewData.paperSizeWidth, m_printPreviewData.paperSizeHeight);

        public Tuple<double, double> FitToDocumentMeasures => new Tuple<double, double>(m_printPreviewData.fitToWidth, m_printPreviewData.fitToHeight);

        public double PrinterMargin => m_userMargins;

        #endregion

        #region public methods

        public void InitializeFeatureStructure(PrintPreviewData printPreviewData)
        {
            ServiceLocator.Get<ILoggerService>().Info("Data received from driver: " + printPreviewData);
            // A failed decode is handed to the exception service, and the decoded feature values
            // are read only after that check.
            var turingDecoded = ServiceLocator.Get<ITuringService>().UpdateDriverFeatures(printPreviewData.turingString);
            if (!turingDecoded)
            {
                ServiceLocator.Get<IExceptionService>().TraceAndThrow(new ArgumentNullException("Turing", "Turing string hasn't beed decoded"));
            }
            m_featureValues = ServiceLocator.Get<ITuringService>().DriverFeaturesValues;
            // Each entry is a cast enum value, so the stored int is the enum's underlying value,
            // and GetSelectedOption casts it back to the matching enum.
            m_featureDictionary = new Dictionary<string, int>
            {
                { "PageMediaSize",(int) m_featureValues.MediaSize},
                { "JobRotate",(int) m_featureValues.Rotate},
                { "JobInputBin",(int) m_featureValues.InputBin},
                { "JobMarginsLayout",(int) m_featureValues.MarginsLayout},
                { "PageOutputQuality",(int) m_featureValues.QualityLevel},
                { "PageOutputColor",(int) m_featureValues.OutputColor},
                { "PageAutorotate",(int) m_featureValues.Autorotate},
                { "JobEnableAutoCutter",(int) m_featureValues.HorizontalCutter},
                { "JobPageOrder",(int) m_featureValues.PageOrder},
                { "DocumentCollate",(int) m_featureValues.Collate},
                { "PageMediaType",(int) m_featureValues.MediaType},
                { "PageRGBColorManagement",(int) m_featureValues.RgbColorManagement},
                { "JobAlignment",(int) m_featureValues.Alignment},
                { "PageRemoveBlankAreas",(int) m_featureValues.RemoveBlankAreas},
                { "JobEnableVerticalCutter",(int) m_featureValues.VerticalCutter},
                { "JobEnableCropLines",(int) m_featureValues.Croplines},
                { "PageMirrorImage",(int) m_featureValues.Mirror}
            };
            // The driver data is stored before the handlers run because OrientationHandler,
            // CopiesHandler and ScalingHandler read it. They add keys with Add, so they rely on
            // the fresh dictionary built just above.
            m_printPreviewData = printPreviewData;
            OrientationHandler();
            CopiesHandler();
            ScalingHandler();
            m_userMargins = GetUserMargin();
        }

        public int GetSelectedOptionIndex(string featureName)
        {
            // Returns 0 both before initialization and for a name not in the dictionary, because
            // TryGetValue leaves the default 0 in the out value.
            var retVal = 0;

            if (m_featureDictionary != null)
            {
                m_featureDictionary.TryGetValue(featureName, out retVal);
            }
            return retVal;
        }

        public string GetSelectedOption(string featureName)
        {
            var index = GetSelectedOptionIndex(featureName);
            var retVal = string.Empty;

            // Each case casts the stored index back to its enum and looks up the display text.
            // Names without a case, such as PageMirrorImage, go to the exception service as a
            // NotImplementedException.
            switch (featureName)
            {
                case "PageMediaSize":
                    var documentSize = (EMediaSize)index;
                    retVal = FeatureOptionDictionary.DocumentSize[documentSize].PaperName;
                    break;
                case "PageOrientation":
                    var orientation = (EOrientation)index;
                    retVal = FeatureOptionDictionary.Orientation[orientation];
                    break;
                case "JobRotate":
                    var rotation = (ERotate)index;
                    retVal = FeatureOptionDictionary.Rotation[rotation];
                    break;
                case "JobInputBin":
                    var inputBin = (EInputBin)index;
                    retVal = FeatureOptionDictionary.InputBin[inputBin];
                    break;
                case "JobMarginsLayout":
                    var marginsLayout = (EMarginsLayout)index;
                    retVal = FeatureOptionDictionary.MarginsLayout[marginsLayout];
                    break;
                case "PageOutputQuality":
                    var printQuality = (EQuality)index;
                    retVal = FeatureOptionDictionary.PrintQuality[printQuality];
                    break;
                case "JobEnableAutoCutter":
                    var cut = (ECutter) index;
                    retVal = FeatureOptionDictionary.CutterOptions[cut];
                    break;
                case "DocumentCollate":
                    var collation = (EOnOff)index;
                    retVal = FeatureOptionDictionary.OnOffOptions[collation];
                    break;
                case "JobPageOrder":
                    var pageOrder = (EReverse) index;
                    retVal = FeatureOptionDictionary.PageOrderOptions[pageOrder];
                    break;
                case "PageOutputColor":
                    var outputColor = (EOutputColor)index;
                    retVal = FeatureOptionDictionary.ColorMode[outputColor];
                    break;
                // The stored scaling value is read here as a media size.
                case "PageScaling":
                    var scalingIndex = (EMediaSize)index;
                    retVal = FeatureOptionDictionary.DocumentSize[scalingIndex].PaperName;
                    break;
                // Copies are stored as a count, so the number itself is returned as text; for
                // example, 3 becomes "3".
                case "JobCopiesAllDocuments":
                    retVal = m_featureDictionary[featureName].ToString();
                    break;
                case "PageAutorotate":
                    var autoRotate = (EAutorotate)index;
                    retVal = FeatureOptionDictionary.Autorotate[autoRotate];
                    break;
                case "PageMediaType":
                    var mediaTypeId = (EMediaType)index;
                    retVal = FENRARIXTuringToMediaTypeOptions.TuringToMediaTypeOptions[mediaTypeId];
                    break;
                case "PageRGBColorManagement":
                    var colorManagement = (ERgbColorManagement) index;
                    retVal = FeatureOptionDictionary.RgbColorManagement[colorManagement];
                    break;
                case "JobAlignment":
                    var alignment = (EAlignment) index;
                    retVal = FeatureOptionDictionary.JobAlignment[alignment];
                    break;
                default:
                    ServiceLocator.Get<IExceptionService>().TraceAndThrow(new NotImplementedException(featureName));
                    break;
            }

            return retVal;
        }

        public ObservableCollection<OptionViewModel> GetOptionsForFeature(string featureName)
        {
            ObservableCollection<OptionViewModel> optionList = null;

            switch (featureName)
            {
                case "JobRotate":
                    optionList = TranslateDictionaryToOptionList(FeatureOptionDictionary.Rotation, featureName);
                    break;
                case "JobInputBin":
                    optionList = TranslateDictionaryToOptionList(FeatureOptionDictionary.InputBin, featureName);
                    break;
                case "PageOutputColor":
                    optionList = TranslateDictionaryToOptionList(FeatureOptionDictionary.ColorMode, featureName);
                    // When the printer lacks pure black and white support, the option named
                    // Monochrome is removed from the list if present.
                    if (!m_printPreviewData.isPureBlackAndWhiteSupported)
                    {
                        var monochrome = optionList.FirstOrDefault(element => element.OptionName.Equals("Monochrome"));
                        if (monochrome != null)
                        {
                            optionList.Remove(monochrome);
                        }
                    }
                    break;
                case "PageAutorotate":
                    optionList = TranslateDictionaryToOptionList(FeatureOptionDictionary.Autorotate, featureName);
                    break;
                default:
                    ServiceLocator.Get<IExceptionService>().TraceAndThrow(new NotImplementedException(featureName));
                    break;
            }

            return optionList;
        }

        public void SetSelectedOptionForFeature(int index, string featureName, EScalingMode scalingMode = EScalingMode.NotUsed)
        {
            var scalingModeIndex = 0;
            // Only names already in the dictionary can be set. Any other name goes to the
            // exception service and nothing is stored.
            if (m_featureDictionary.ContainsKey(featureName))
            {
                // For PageScaling the mode travels separately from the index. Other features pass
                // 0, which UpdateStruct ignores for them.
                if (featureName == "PageScaling")
                {
                    scalingModeIndex = (int)scalingMode;
                }

                m_featureDictionary[featureName] = index;
                // UpdateStruct copies the change into the feature values; it handles only
                // JobRotate, JobInputBin, PageOutputColor and PageScaling.
                UpdateStruct(featureName, scalingModeIndex);
            }
            else
            {
                ServiceLocator.Get<IExceptionService>().TraceAndThrow(new NotImplementedException(featureName));
            }
        }

        public void ChargeRollOptions(INamedPipeMessage<object> content)
        {
            // The message content holds a pointer to an unmanaged source record, which is copied
            // into the managed internal_SourceData layout and then converted.
            var intInputBin = (internal_SourceData)Marshal.PtrToStructure((IntPtr)content.Content, typeof(internal_SourceData));
            var source = intInputBin.ToSourceData();

            if (source.isReady) { ServiceLocator.Get<ILoggerService>().Info("Input Bin received from driver: " + source); }

            if (m_paperSourcesList == null)
                m_paperSourcesList = new List<SourceData>();

            // Sources are keyed by position: a new position is appended, and a known one is
            // replaced by the newer report.
            var rollPosition = m_paperSourcesList.FindIndex(s => source.position == s.position);
            if (rollPosition == -1)
            {
                if(source.sourceType == EBidiInputBinType.BIDI_LOADED_DESMULTIPLIEDROLL)
                {
                    // The width is snapped to a standard width only when a desmultiplied roll is
                    // first seen; replacements keep the width as reported.
                    source.width = GetRollStandardPaper(source.width);
                }

                m_paperSourcesList.Add(source);
            }
            else
                m_paperSourcesList[rollPosition] = source;

            // Keeping the list ordered by position gives InputBinHelper a stable order for
            // assigning roll ids.
            m_paperSourcesList.Sort( (s1, s2) => s1.position.CompareTo(s2.position) );
        }

        public List<SourceData> GetListOfRoll()
        {
            // Returns the live list, or null before any roll message has arrived.
            return m_paperSourcesList;
        }

        public DataFromPrintPreview GetPrintPreviewData()
        {
            DataFromPrintPreview retValue = new DataFromPrintPreview();

            // The PageScaling entry means a media size in fit-to-paper mode and a percentage in
            // percentage mode. Other modes send neither value.
            var scalingPercentageIndex = GetSelectedOptionIndex("PageScaling");

            if (m_featureValues.ScalingMode == EScalingMode.FitToPaper)
            {
                var scaling = (EMediaSize)scalingPercentageIndex;
                // A user-defined size takes the driver's fit-to measures, truncated to int; any
                // other size takes the catalogue paper dimensions.
                var manualSize = scaling == EMediaSize.MEDIA_SIZE_NONE_USER;
                var paperSize = FeatureOptionDictionary.DocumentSize[scaling];
                retValue.paperSizeFitToHeight = manualSize ? (int)FitToDocumentMeasures.Item2 : paperSize.PaperHeight;
                retValue.paperSizeFitToWidth = manualSize ? (int)FitToDocumentMeasures.Item1 : paperSize.PaperWidth;
                retValue.paperTypeFitTo = scaling;
            }
            else if (m_featureValues.ScalingMode == EScalingMode.Percentage)
            {
                retValue.percentage = scalingPercentageIndex;
            }

            // The features are re-encoded from the turing service's current values, which
            // SetSelectedOptionForFeature keeps up to date.
            retValue.turingString = ServiceLocator.Get<ITuringService>().EncodeFibonacci();

            return retValue;
        }

        #endregion

        #region private methods

        private ObservableCollection<OptionViewModel> TranslateDictionaryToOptionList<T>(Dictionary<T, string> dictionary, string featureName)
        {
            var optionList = new ObservableCollection<OptionViewModel>();
            foreach (var item in dictionary)
            {
                // Boxing and then unboxing to int works when T is int or an enum with an int
                // underlying type; any other key type throws InvalidCastException here.
                var index = (int)(object)item.Key;
                // Entries with empty text are skipped, and so are options whose display name comes
                // out empty.
                if (string.IsNullOrEmpty(item.Value)) continue;
                var option = new OptionViewModel(featureName, item.Value, index);
                if (!string.IsNullOrEmpty(option.DisplayName)) optionList.Add(option);
            }
            return optionList;
        }

        private double GetUserMargin()
        {
            var microns = 0d;
            // Returns 3000 for borders, 5000 for extra borders and 0 for any other setting.
            switch (m_featureValues.UserMargin)
            {
                case EUserMargin.EUM_BORDERS:
                    microns = 3000;
                    break;
                case EUserMargin.EUM_EXTRA_BORDERS:
                    microns = 5000;
                    break;
            }
            return microns;
        }

        private int GetRollStandardPaper(int widthInMicrons)
        {
            // Widths are checked in list order, and the first one within the tolerance wins.
            List<int> standardWidths = new List<int>
            {
                431800, 457200, 609600, 762000, 914400, 1066800, 1117600, 1270000, 1371600, 1524000, 841000, 594000, 420000, 728000, 1030000
            };

            foreach (var standardWidth in standardWidths)
            {
                // Example: 430000 is 1800 away from 431800, which is under 2540, so 431800 is
                // returned. 500000 matches nothing and is returned unchanged.
                if (Math.Abs(widthInMicrons - standardWidth) < 2540)
                {
                    return standardWidth;
                }
            }
            return widthInMicrons;
        }

        private void CopiesHandler()
        {
            var turingValueForCopies = 1;

            // The driver's copy count is used only when copies are switched on; otherwise 1 is
            // stored.
            if (m_featureValues.Copies == EOnOff.On)
            {
                turingValueForCopies = m_printPreviewData.numberOfCopies;
            }

            m_featureDictionary.Add("JobCopiesAllDocuments", turingValueForCopies);
        }

        private void ScalingHandler()
        {
            // An unknown media size gets ANSI_Letter as its scaling entry and no percentage entry.
            if (FeatureOptionDictionary.DocumentSize.ContainsKey(m_featureValues.MediaSize))
            {
                if (m_featureValues.ScalingMode == EScalingMode.FitToPaper)
                {
                    m_featureDictionary.Add("PageScaling", (int)m_printPreviewData.fitToPaperName);
                }
                else
                {
                    // Outside fit-to-paper, PageScaling holds the percentage in percentage mode
                    // and the media size otherwise. PageScalingPercentage is added only in this
                    // branch.
                    m_featureDictionary.Add("PageScaling", m_featureValues.ScalingMode == EScalingMode.Percentage ? m_printPreviewData.scalingPercentage : (int)m_featureValues.MediaSize);
                    m_featureDictionary.Add("PageScalingPercentage", m_printPreviewData.scalingPercentage);
                }
            }
            else
            {
                m_featureDictionary.Add("PageScaling", (int)EMediaSize.ANSI_Letter);
            }
        }

        private void OrientationHandler()
        {
            m_featureDictionary.Add("PageOrientation", (int)m_featureValues.Orientation);
            // In passthrough the driver's orientation is replaced by the paper shape. Width
            // greater than height gives Landscape, and anything else, including a square, gives
            // Portrait.
            if (IsPassthrough)
            {
                var widthIsLonger = m_printPreviewData.paperSizeHeight < m_printPreviewData.paperSizeWidth;
                m_featureDictionary["PageOrientation"] = widthIsLonger ? (int)EOrientation.Landscape : (int)EOrientation.Portrait;
            }
        }

        private void UpdateStruct(string featureName, int scalingValue = 0)
        {
            // SetSelectedOptionForFeature writes this value just before calling here.
            var value = m_featureDictionary[featureName];

            switch (featureName)
            {
                case "JobRotate":
                    m_featureValues.Rotate = (ERotate) value;
                    break;
                case "JobInputBin":
                    m_featureValues.InputBin = (EInputBin) value;
                    break;
                case "PageOutputColor":
                    m_featureValues.OutputColor = (EOutputColor) value;
                    break;
                case "PageScaling":
                    // For PageScaling the separately passed mode is stored, not the index.
                    m_featureValues.ScalingMode = (EScalingMode) scalingValue;
                    break;
                default:
                    ServiceLocator.Get<IExceptionService>().TraceAndThrow(new NotImplementedException(featureName));
                    break;
            }
            // The whole updated feature set is pushed back, so later encoding in
            // GetPrintPreviewData reflects the change.
            ServiceLocator.Get<ITuringService>().DriverFeaturesValues = m_featureValues;
        }

        #endregion
    }
}
