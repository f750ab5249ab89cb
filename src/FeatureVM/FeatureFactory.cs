/*
 * Turns a feature name into the view model that presents it, then registers that view model with
 * the given feature manager before returning it. Names are matched exactly. Several names share
 * the plain FeatureViewModel, and only the list-style cases receive the shared helper. Names with
 * no case are reported through the exception service.
 */
using HostPreview.AppServices;
using HostPreview.AppServices.Exception;
using HostPreview.ViewModel.Helpers;
using HostPreview.ViewModel.FeatureVM.Interfaces;
using System;
using HostPreview.ViewModel.Managers;

namespace HostPreview.ViewModel.FeatureVM
{
    /// <summary>
    /// This class is used to create feature viewmodels
    /// </summary>
    public static class FeatureFactory
    {
        /// <summary>
        /// This method creates feature viewmodel based on the feature name
        /// </summary>
        /// <param name="featureName">Name of a feature</param>
        /// <param name="featureManager">Manager that will manage feature dependencies</param>
        /// <returns>IFeatureViewModel with knowledge of specified feature</returns>
        public static IFeatureViewModel CreateFeatureViewModel(string featureName, FeatureManager featureManager)
        {
            // The shared helper is passed only to FeatureListViewModel, which reads its options
            // from it and writes the user's selections back.
            var helper = HostPreviewHelper.Instance;
            IFeatureViewModel featureViewModel = null;

            switch (featureName)
            {
                case "PageMediaSize":
                    featureViewModel = new MediaSizeViewModel(featureName);
                    break;
                // CutterViewModel hides itself when the helper has no selected option. When the
                // capabilities lack this feature, it shows the localized multipage cutter name
                // instead.
                case "JobEnableAutoCutter":
                    featureViewModel = new CutterViewModel(featureName);
                    break;
                case "DocumentCollate":
                    featureViewModel = new FeatureOnOffViewModel(featureName);
                    break;
                case "JobPageOrder":
                case "PageOrientation":
                case "JobCopiesAllDocuments":
                case "JobMarginsLayout":
                case "PageOutputQuality":
                case "PageRGBColorManagement":
                case "PageMediaType":
                case "JobAlignment":
                    featureViewModel = new FeatureViewModel(featureName);
                    break;
                case "PageOutputColor":
                case "JobRotate":
                    featureViewModel = new FeatureListViewModel(helper, featureName);
                    break;
                case "JobInputBin":
                    featureViewModel = new InputBinViewModel();
                    break;
                case "PageScaling":
                    featureViewModel = new ScalingViewModel();
                    break;
                default:
                    // The NotImplementedException's message is the unmatched feature name.
                    ServiceLocator.Get<IExceptionService>().TraceAndThrow(new NotImplementedException(featureName));
                    break;
            }

            // The manager is told about the new view model before the caller gets it.
            featureManager.AddFeatureToObserver(featureViewModel);
            return featureViewModel;
        }
    }
}
