/*
 * Holds one on/off option value with its upper-cased display text and dictionary index. The text
 * is looked up as a feature-name key using the option name, not through the option-name lookup.
 */
using System;
using HostPreview.AppServices;
using HostPreview.AppServices.Exception;
using HostPreview.AppServices.Localization;
using HostPreview.ViewModel.FeatureVM.Interfaces;

namespace HostPreview.ViewModel.FeatureVM
{
    public class OnOffOptionViewModel : IOptionViewModel
    {
        #region Public Variables
        public string FeatureName { get; }

        public string OptionName { get; }

        public string DisplayName { get; }

        /// <summary>
        /// Index is stored as given; FeatureOnOffViewModel passes 0.
        /// </summary>
        public int Index { get; }
        #endregion

        #region Constructors
        
        /// <summary>
        /// OptionViewModel Constructor. For this class the Label <=> Option Value
        /// </summary>
        /// <param name="featureName"></param>
        /// <param name="optionName">Option Value</param>
        public OnOffOptionViewModel(string featureName, string optionName, int indexDictionary)
        {
            if (string.IsNullOrEmpty(featureName))
            {
                ServiceLocator.Get<IExceptionService>().TraceAndThrow(new ArgumentNullException("featureName"), null);
            }
            // Both names must be non-empty, since the option name is itself the localization key.
            if (string.IsNullOrEmpty(optionName))
            {
                ServiceLocator.Get<IExceptionService>().TraceAndThrow(new ArgumentNullException("optionName"), null);
            }

            FeatureName = featureName;
            OptionName = optionName;
            string text = ServiceLocator.Get<ILocalizationService>().LocalizeFeatureName(optionName);
            // A missing translation keeps DisplayName null rather than falling back to the option
            // name, so ToString can return null.
            if (text != null)
            {
                text = text.ToUpper();
            }
            DisplayName = text;
            Index = indexDictionary;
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

    }
}
