/*
 * Holds one option of a job feature with its upper-cased display text and dictionary index. The
 * text comes from the localization service's option lookup for the feature. The exception is
 * JobCopiesAllDocuments, whose option name is shown as it is. ToString returns the display text.
 */
using System;
using HostPreview.AppServices;
using HostPreview.AppServices.Exception;
using HostPreview.AppServices.Localization;
using HostPreview.ViewModel.FeatureVM.Interfaces;

namespace HostPreview.ViewModel.FeatureVM
{
    public class OptionViewModel : IOptionViewModel
    {
        #region Public Variables
        public string FeatureName { get; }

        public string OptionName { get; }

        public string DisplayName { get; }

        public int Index { get; }
        #endregion

        #region Constructors
        
        /// <summary>
        /// OptionViewModel Constructor. For this class the Label <=> Option Value
        /// </summary>
        /// <param name="featureName"></param>
        /// <param name="optionName">Option Value</param>
        public OptionViewModel(string featureName, string optionName, int indexDictionary)
        {
            if (string.IsNullOrEmpty(featureName))
            {
                ServiceLocator.Get<IExceptionService>().TraceAndThrow(new ArgumentNullException("featureName"), null);
            }
            if (string.IsNullOrEmpty(optionName))
            {
                ServiceLocator.Get<IExceptionService>().TraceAndThrow(new ArgumentNullException("optionName"), null);
            }
            FeatureName = featureName;
            OptionName = optionName;
            string text;

             // For JobCopiesAllDocuments the option value itself is the text, so no lookup is
             // made; it is still upper-cased below.
             if(featureName == "JobCopiesAllDocuments"){
                text = optionName;
             }else{
                text = ServiceLocator.Get<ILocalizationService>().LocalizeOptionName(featureName, optionName);
             }

            // A failed lookup leaves DisplayName null, with no fallback to the raw option name.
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
