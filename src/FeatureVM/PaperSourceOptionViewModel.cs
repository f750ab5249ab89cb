/*
 * Describes one paper source of the input bin feature: its bin type, loaded media id, size,
 * dictionary index and the text shown for it. The constructor sets PaperLoaded to true, derives
 * the option name from the bin type and then composes DisplayName. That composition clears
 * PaperLoaded again when the media id is negative. The display text joins the localized source
 * name, a page size and the localized media type through localized format strings. The page size
 * comes from a known document size, a custom size or a roll width, while automatic selection shows
 * only its source name.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ZalroRia.FENRARIXMediaTypes;
using ZalroRia.FENRARIXTuringMedias.FENRARIXTuringEnums;
using HostPreview.AppServices;
using HostPreview.AppServices.Exception;
using HostPreview.AppServices.Localization;
using HostPreview.AppServices.Log;
using static HostPreview.Model.FeatureOptionDictionary;
using HostPreview.ViewModel.FeatureVM.Interfaces;
using HostPreview.ViewModel.Helpers;
using HostPreview.ViewModel.Helpers.Preview;

namespace HostPreview.ViewModel.FeatureVM
{
    public class PaperSourceOptionViewModel : IOptionViewModel
    {
        #region Private Variables

        /// <summary>
        /// Widths, in the same units as Width, that have a named label. A roll of one of these
        /// widths shows the label without units, and a sheet of one shows the label in place of its
        /// numeric width.
        /// </summary>
        private static Dictionary<int, string> m_dictionaryPaperWidthSourcesKnown = new Dictionary<int, string>
        {
            [841000] = UIStrings.STR_PAGEMEDIASIZE_ISOA0,
            [594000] = UIStrings.STR_PAGEMEDIASIZE_ISOA1,
            [420000] = UIStrings.STR_PAGEMEDIASIZE_ISOA2,
            [728000] = UIStrings.STR_PAGEMEDIASIZE_JISB1,
            [1030000] = UIStrings.STR_PAGEMEDIASIZE_JISB0
        };

        #endregion
        #region Public Variables

        /// <summary>
        /// Has a setter because GetMediaString clears it during construction; InputBinViewModel
        /// reads it later when choosing a default source.
        /// </summary>
        public bool PaperLoaded { get; set; }

        public string FeatureName { get; } = AttributeNames.JOB_INPUT_BIN;

        public string DisplayName { get; }

        public string OptionName { get; }

        /// <summary>
        /// A negative id marks a source with no paper loaded; InputBinViewModel's fallback list
        /// uses -1.
        /// </summary>
        public int MediaId { get; }

        public EInputBin TypeInDictionary { get; }

        public int Index { get; }

        public int Width { get; }

        public int Height { get; }

        #endregion

        #region Constructors

        /// <summary>
        /// PaperSourceOptionViewModel Constructor
        /// </summary>
        /// <param name="type">EInputBin: Automatic, Tray, Manual, Roll</param>
        /// <param name="mediaId">Input Bin media id</param>
        /// <param name="width">Input Bin media width in print ticket measures (microns)</param>
        /// <param name="height">Input Bin media height in print ticket measures (microns)</param>
        /// <param name="indexDictionary">Input Bin Dictionary value in Print Ticket Options</param>
        public PaperSourceOptionViewModel(EInputBin type, int mediaId, int width, int height, int indexDictionary, bool isSirius)
        {
            MediaId = mediaId;
            // Set before DisplayName is composed: CompoundString may clear it, and
            // GetPageSizeString is only reached while it is still true.
            PaperLoaded = true;
            TypeInDictionary = type;
            Index = indexDictionary;
            Width = width;
            Height = height;

            // OptionName must be set first, since CompoundString localizes it and GetMediaString
            // logs it.
            OptionName = GetDefaultOptionName();
            DisplayName = CompoundString(isSirius);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Gets Option Name. Retrieves DEVMODE option value for input Option Type
        /// </summary>
        /// <returns>DEVMODE option value</returns>
        private string GetDefaultOptionName()
        {
            string optionName;
            // Roll numbering is offset by one: kRoll1 maps to Roll and kRollN to Roll(N-1) for N
            // from 2 to 7. A type not listed gets an empty name.
            switch (TypeInDictionary)
            {
                case EInputBin.kAutoSelect:
                    // Automatic selection uses the Automatic option name when the helper reports
                    // IsArssSupported, and AutoSelect otherwise.
                    optionName = HostPreviewHelper.Instance.IsArssSupported ? "Automatic" : "AutoSelect";
                    break;
                case EInputBin.kManual:
                    optionName = "Manual";
                    break;
                case EInputBin.kTray1:
                    optionName = "Tray";
                    break;
                case EInputBin.kOpenSlot:
                    optionName = "SheetFeeder";
                    break;
                case EInputBin.kRoll1:
                    optionName = "Roll";
                    break;
                case EInputBin.kRoll2:
                    optionName = "Roll1";
                    break;
                case EInputBin.kRoll3:
                    optionName = "Roll2";
                    break;
                case EInputBin.kRoll4:
                    optionName = "Roll3";
                    break;
                case EInputBin.kRoll5:
                    optionName = "Roll4";
                    break;
                case EInputBin.kRoll6:
                    optionName = "Roll5";
                    break;
                case EInputBin.kRoll7:
                    optionName = "Roll6";
                    break;
                default:
                    optionName = string.Empty;
                    break;
            }
            return optionName;
        }
        /// <summary>
        /// Gets formatted DisplayName string to show in UI 
        /// </summary>
        /// <param name="isSirius">Selects the media id table of the printer family</param>
        /// <returns>DisplayName formatted</returns>
        private string CompoundString(bool isSirius)
        {
            string sourceName = ServiceLocator.Get<ILocalizationService>().LocalizeOptionName(FeatureName, OptionName);
            // Automatic selection returns the bare source name before GetMediaString runs, so such
            // an option keeps PaperLoaded true whatever its MediaId.
            if (TypeInDictionary == EInputBin.kAutoSelect)
            {
                return sourceName;
            }

            string sourceFormat = ServiceLocator.Get<ILocalizationService>().LocalizeFeatureName("JOBINPUTBIN_SOURCE_STRING");
            // GetMediaString must run before PaperLoaded is read on the next line, because it is
            // what sets PaperLoaded to false for a negative MediaId. An unloaded source therefore
            // gets an empty size part.
            string type = GetMediaString(isSirius);
            string pageSizeString = PaperLoaded ? GetPageSizeString() : string.Empty;

            // Source name, size and media type fill placeholders 0, 1 and 2. Replace makes one
            // pass, turning each pair of spaces left by an empty part into one, so a run of three
            // spaces still ends as two.
            return string.Format(CultureInfo.CurrentUICulture, sourceFormat, sourceName, pageSizeString, type).Replace("  ", " ");
        }

        private string GetMediaString(bool isSirius)
        {
            if (MediaId < 0)
            {
                ServiceLocator.Get<ILoggerService>().Info("The " + OptionName + " source does not have paper loaded");
                PaperLoaded = false;
                return ServiceLocator.Get<ILocalizationService>().LocalizeFeatureName("JOBINPUTBIN_NOT_LOADED");
            }

            string value;
            if (isSirius)
            {
                // An id missing from the family's table gives an empty string, which is logged
                // below and returned as an empty media part.
                value = PaperSourceIDs.SiriusMediaIdToPtName.ContainsKey(MediaId) ? PaperSourceIDs.SiriusMediaIdToPtName[MediaId] : string.Empty;
            }
            else
            {
                value = PaperSourceIDs.MediaIdToPtName.ContainsKey(MediaId) ? PaperSourceIDs.MediaIdToPtName[MediaId] : string.Empty;
            }

            if (string.IsNullOrEmpty(value))
            {
                ServiceLocator.Get<ILoggerService>().Warning($"The {(isSirius?"Sirius":"Atlas") } media with id {MediaId} is not recognized");
                return value;
            }
            
            return ServiceLocator.Get<ILocalizationService>().LocalizeOptionName(AttributeNames.PAGE_MEDIA_TYPE, value);
        }

        private string GetPageSizeString()
        {
            // Takes the first known document size that Compare accepts for this width and height.
            // A result without a paper name falls through to the numeric or roll text.
            MediaSizeInformation mediaSize = DocumentSize.Values.FirstOrDefault(opt => opt.Compare(Width, Height));
            if (string.IsNullOrEmpty(mediaSize.PaperName))
            {
                bool isMetric = UnitsHelper.IsMetric;
                string width = GetPageSizeStringSpecialSizes(Width, isMetric);
                string height = isMetric ? UnitsHelper.MicronsToMm(Height).ToString() : UnitsHelper.MicronsToInches(Height).ToString();
                string units = isMetric ? ServiceLocator.Get<ILocalizationService>().LocalizeFeatureName("MM") : ServiceLocator.Get<ILocalizationService>().LocalizeFeatureName("INCHES");

                // A positive height gives a sheet size built from width, height and units through
                // MEDIA_SIZE_VALUE. Height 0, which InputBinViewModel gives rolls, selects the
                // roll format with the width only.
                if (Height > 0)
                {
                    return string.Format(CultureInfo.CurrentUICulture,ServiceLocator.Get<ILocalizationService>().LocalizeFeatureName("MEDIA_SIZE_VALUE"), width, height, units);
                }
                else
                {
                    // A known roll width is already a named label, so the units argument is left
                    // empty; otherwise the numeric width is followed by the units label.
                    if (m_dictionaryPaperWidthSourcesKnown.ContainsKey(Width))
                    {
                        return    string.Format(CultureInfo.CurrentUICulture, ServiceLocator.Get<ILocalizationService>().LocalizeFeatureName("ROLL_SIZE"), width, string.Empty);
                    }
                    else
                    {
                        return    string.Format(CultureInfo.CurrentUICulture, ServiceLocator.Get<ILocalizationService>().LocalizeFeatureName("ROLL_SIZE"), width, units);    
                    }


                }
            }
            // A matched size shows its localized page media size name instead of any measurements.
            return ServiceLocator.Get<ILocalizationService>().LocalizeOptionName(AttributeNames.PAGE_MEDIA_SIZE, mediaSize.PaperName);
        }

        /// <summary>
        /// Returns the label from the known-width table when the width is a key; otherwise it
        /// returns the width converted to millimetres or inches as text.
        /// </summary>
        private string GetPageSizeStringSpecialSizes(int width, bool metricUnit)
        {
            string newWidth = string.Empty; 
            if (m_dictionaryPaperWidthSourcesKnown.ContainsKey(width))
            {
                newWidth = m_dictionaryPaperWidthSourcesKnown[width];
            }
            else
            {
                newWidth = metricUnit ? UnitsHelper.MicronsToMm(Width).ToString() : UnitsHelper.MicronsToInches(Width).ToString();
            }

            return newWidth;

        }

        #endregion

        #region Public Methods

        /// <summary>
        ///  Overloads default ToString() method
        /// </summary>
        /// <returns>String value for display name</returns>
        public override string ToString()
        {
            return DisplayName;
        }
        #endregion

        
    }
}
