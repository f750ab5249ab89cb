/*
 * Builds the display text for a media size option. Normally the option name is localized and
 * upper-cased. When the name is empty or the job is passthrough, the text is composed instead from
 * the document measures in millimetres or inches. An oversize margins layout appends a localized
 * margins suffix, and the RBA flag adds a leading tilde; ToString returns the result so list
 * controls can show it directly.
 */
using System;
using System.Globalization;
using HostPreview.AppServices;
using HostPreview.AppServices.Exception;
using HostPreview.AppServices.Localization;
using HostPreview.ViewModel.FeatureVM.Interfaces;
using HostPreview.ViewModel.Helpers.Preview;

namespace HostPreview.ViewModel.FeatureVM
{
    public class MediaSizeOptionViewModel : IOptionViewModel
    {
        #region Public Variables
        public string FeatureName { get; }

        public string OptionName { get; }

        public string DisplayName { get; }

        #endregion

        #region Constructors

        /// <summary>
        /// MediaSizeOption ViewModel Constructor
        /// </summary>
        /// <param name="featureName"></param>
        /// <param name="optionName">Option Value</param>
        public MediaSizeOptionViewModel(string featureName, string optionName, bool isPassthrough, bool isOversize, bool isRBA, Tuple<double, double> measures)
        {
            if (string.IsNullOrEmpty(featureName))
            {
                ServiceLocator.Get<IExceptionService>().TraceAndThrow(new ArgumentNullException("featureName"), null);
            }

            FeatureName = featureName;
            OptionName = optionName;
            string text;
            // The non-short-circuit | evaluates both plain bool operands, giving the same result
            // as ||.
            if (string.IsNullOrEmpty(optionName) | isPassthrough)
            {
                text = CompoundString(measures);
            }
            else
            {
                ILocalizationService service = ServiceLocator.Get<ILocalizationService>();
                string localizedName = service.LocalizeOptionName(featureName, optionName);
                // A null lookup leaves text null. The concatenations below treat null as empty, so
                // with the oversize flag the text would hold only the suffix.
                text = localizedName != null ? localizedName.ToUpper() : null;
            }
            if (isOversize)
            {
                text = text + " + " + ServiceLocator.Get<ILocalizationService>().LocalizeString("STR_MARGINS");
            }
            if (isRBA)
            {
                // The prefix is added after the suffix step, so both flags together give "~ " +
                // name + " + " + margins text.
                text = "~ " + text;
            }
            DisplayName = text;
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Overloads toString method to print DisplayName
        /// </summary>
        /// <returns>Class DisplayName</returns>
        public override string ToString()
        {
            return DisplayName;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Measures are needed only on this path, so the tuple matters only for passthrough or
        /// unnamed options. Width, height and the unit label fill placeholders 0, 1 and 2 of the
        /// localized MEDIA_SIZE_VALUE format, and the numbers are rendered by the default double
        /// ToString under the current culture.
        /// </summary>
        private string CompoundString(Tuple<double, double> measures)
        {
            bool isMetric = UnitsHelper.IsMetric;
            string width = isMetric ? UnitsHelper.MicronsToMm(measures.Item1).ToString() : UnitsHelper.MicronsToInches(measures.Item1).ToString();
            string height = isMetric ? UnitsHelper.MicronsToMm(measures.Item2).ToString() : UnitsHelper.MicronsToInches(measures.Item2).ToString();
            string units = isMetric ? ServiceLocator.Get<ILocalizationService>().LocalizeFeatureName("MM") : ServiceLocator.Get<ILocalizationService>().LocalizeFeatureName("INCHES");
            return string.Format(CultureInfo.CurrentUICulture, ServiceLocator.Get<ILocalizationService>().LocalizeFeatureName("MEDIA_SIZE_VALUE"), width, height, units);
        }
        #endregion
    }
}
