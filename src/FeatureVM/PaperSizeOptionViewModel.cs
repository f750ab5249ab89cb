/*
 * Describes a paper size choice with its dimensions, dictionary index and scaling mode. The
 * display text is the localized, upper-cased page media size name, or the raw option name when no
 * translation is found. FeatureName is fixed to the page scaling attribute, while the lookup uses
 * the page media size attribute.
 */
using ZalroRia.FENRARIXTuringMedias.FENRARIXTuringEnums;
using HostPreview.AppServices;
using HostPreview.AppServices.Exception;
using HostPreview.AppServices.Localization;
using static HostPreview.Model.FeatureOptionDictionary;
using HostPreview.ViewModel.FeatureVM.Interfaces;
using System;

namespace HostPreview.ViewModel.FeatureVM
{
    public class PaperSizeOptionViewModel : IOptionViewModel
    {
        #region Public Variables
        /// <summary>
        /// Set to EScalingMode.NotUsed when the constructor's optional argument is left out.
        /// </summary>
        public EScalingMode ScalingMode { get; }
        #endregion

        #region Constructors

        /// <summary>
        /// PaperSize ViewModel Constructor
        /// </summary>
        /// <param name="optionName">Option Value (ex. Letter(11x 8.5"))</param>
        /// <param name="width">Width of media size</param>
        /// <param name="height">Height of media size</param>
        public PaperSizeOptionViewModel(string optionName, int width, int height, int indexDictionary, EScalingMode scalingMode = EScalingMode.NotUsed)
        {
            if (string.IsNullOrEmpty(optionName))
            {
                ServiceLocator.Get<IExceptionService>().TraceAndThrow(new ArgumentNullException("optionName"), null);
            }

            FeatureName = AttributeNames.PAGE_SCALING;
            OptionName = optionName;
            Width = width;
            Height = height;
            Index = indexDictionary;
            string text = ServiceLocator.Get<ILocalizationService>().LocalizeOptionName(AttributeNames.PAGE_MEDIA_SIZE, optionName);
            // Unlike the other option view models, a null lookup falls back to the option name,
            // which was checked for emptiness above.
            DisplayName = text != null ? text.ToUpper() : optionName;
            ScalingMode = scalingMode;
        }
        #endregion

        #region IOptionModel Support

        public string FeatureName { get; }
        public string DisplayName { get; }
        public string OptionName { get; }
        /// <summary>
        /// Width and Height are stored as passed; nothing here converts or validates them.
        /// </summary>
        public int Width { get; }
        public int Height { get; }

        public int Index { get; }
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
