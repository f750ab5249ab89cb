using HostPreview.AppServices;
using HostPreview.AppServices.PrintCapabilities;
using HostPreview.ViewModel.FeatureVM.Interfaces;
using HostPreview.ViewModel.Helpers;
using HostPreview.AppServices.Localization;

namespace HostPreview.ViewModel.FeatureVM
{
    /// <summary>
    /// This class provides abstraction over cutter features
    /// </summary>
    public class CutterViewModel : FeatureOnOffViewModel
    {
        /// <summary>
        /// Constructor of cuter viewmodel
        /// </summary>
        /// <param name="featureName">Feature name to wrap on viewmodel</param>
        public CutterViewModel(string featureName) : base(featureName)
        {
        }

        /// <summary>
        /// Updater for data in feature
        /// </summary>
        public override void Update()
        {
            // A negative index means the helper has no selection for this feature, so it is hidden
            // and not initialized.
            if (HostPreviewHelper.Instance.GetSelectedOptionIndex(FeatureName) < 0)
            {
                Visible = false;
                return;
            }

            Visible = true;

            if (!ServiceLocator.Get<IPrintCapabilities>().FeatureExists(FeatureName))
            {
                // When the auto cutter feature is not in the device capabilities, the label shows
                // the multipage cutter name instead, but the option list still comes from this
                // feature.
                string displayedName = ServiceLocator.Get<ILocalizationService>().LocalizeFeatureName("JobEnableMultipageCutter");
                DisplayName = displayedName?.ToUpper();
                OnPropertyChanged("DisplayName");
                // Multipage cutter is generaly not supported. We want to hide it, but if we also hide the column Enable, we will also hide multipage cutter.
                // In this case, we are only moving Enable's OptionViewModel to a higher or lower index
            }

            Initialize();
        }
    }
}
