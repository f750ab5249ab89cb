/*
 * Builds and exposes the print settings that the user can change in the preview window. The
 * constructor takes FeatureManager.Instance and has FeatureFactory create fifteen feature view
 * models, each keyed by a feature name. They are exposed as read-only properties with no change
 * notification, so views bind to the feature objects themselves. Button and expander captions are
 * looked up again on every read. MainHostPreviewVM subscribes to several of these features and
 * casts them to specific view-model types.
 */
using HostPreview.AppServices;
using HostPreview.AppServices.Exception;
using HostPreview.AppServices.Localization;
using HostPreview.Model;
using HostPreview.ViewModel.FeatureVM;
using HostPreview.ViewModel.Helpers;
using HostPreview.ViewModel.Managers;
using System;
using System.ComponentModel;

namespace HostPreview.ViewModel.Settings
{
    /// <summary>
    /// Represents all the features that the uses can configure
    /// </summary>
    public class SettingsVM : INotifyPropertyChanged
    {
        #region Private Members

        /// <summary>
        /// Stored from the constructor argument after the null check.
        /// </summary>
        private HostPreviewHelper m_helper;

        private FeatureVM.Interfaces.IFeatureViewModel m_documentSizeVM;
        private FeatureVM.Interfaces.IFeatureViewModel m_orientationVM;
        private FeatureVM.Interfaces.IFeatureViewModel m_scaleVM;
        private FeatureVM.Interfaces.IFeatureViewModel m_rotationVM;
        private FeatureVM.Interfaces.IFeatureViewModel m_papersourceVM;
        private FeatureVM.Interfaces.IFeatureViewModel m_layoutModeVM;
        private FeatureVM.Interfaces.IFeatureViewModel m_copiesVM;
        private FeatureVM.Interfaces.IFeatureViewModel m_printQuality;
        private FeatureVM.Interfaces.IFeatureViewModel m_horizontalCutter;
        private FeatureVM.Interfaces.IFeatureViewModel m_collate;
        private FeatureVM.Interfaces.IFeatureViewModel m_jobPageOrder;
        private FeatureVM.Interfaces.IFeatureViewModel m_colorMode;
        private FeatureVM.Interfaces.IFeatureViewModel m_rgbColorManagement;
        private FeatureVM.Interfaces.IFeatureViewModel m_jobAlignment;
        private FeatureVM.Interfaces.IFeatureViewModel m_mediaType;

        /// <summary>
        /// Backing value for DriverMessageText, which raises PropertyChanged when set.
        /// </summary>
        private string m_driverMessageText;

        /// <summary>
        /// Shared with every feature view model created in InitializeFeatures.
        /// </summary>
        private FeatureManager m_featureManager;

        #endregion Private Members

        #region Public Methods

        /// <summary>
        /// The feature manager must be fetched before InitializeFeatures, because every factory
        /// call receives it.
        /// </summary>
        public SettingsVM(HostPreviewHelper helper)
        {
            m_featureManager = FeatureManager.Instance;
            InitializeFeatures();
            // The helper is checked only after the features exist, since InitializeFeatures does
            // not use it. A null helper is passed to the exception service's TraceAndThrow.
            if (helper == null)
            {
                ServiceLocator.Get<IExceptionService>().TraceAndThrow(new ArgumentNullException(nameof(helper)));
            }

            m_helper = helper;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public string DriverMessageText
        {
            get
            {
                return m_driverMessageText;
            }

            set
            {
                m_driverMessageText = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// MainHostPreviewVM casts this to MediaSizeViewModel when the preview's document size
        /// changes.
        /// </summary>
        public FeatureVM.Interfaces.IFeatureViewModel DocumentSize
        {
            get
            {
                return m_documentSizeVM;
            }
        }

        public FeatureVM.Interfaces.IFeatureViewModel Orientation
        {
            get
            {
                return m_orientationVM;
            }
        }

        public FeatureVM.Interfaces.IFeatureViewModel Scaling
        {
            get
            {
                return m_scaleVM;
            }
        }

        /// <summary>
        /// MainHostPreviewVM treats the sender of this feature's change events as a
        /// FeatureListViewModel, as it does for ColorMode.
        /// </summary>
        public FeatureVM.Interfaces.IFeatureViewModel Rotation
        {
            get
            {
                return m_rotationVM;
            }
        }

        /// <summary>
        /// MainHostPreviewVM treats this feature as an InputBinViewModel and reads its selected
        /// option's width and height.
        /// </summary>
        public FeatureVM.Interfaces.IFeatureViewModel PaperSource
        {
            get
            {
                return m_papersourceVM;
            }
        }

        public FeatureVM.Interfaces.IFeatureViewModel Layout
        {
            get
            {
                return m_layoutModeVM;
            }
        }

        public FeatureVM.Interfaces.IFeatureViewModel Copies
        {
            get
            {
                return m_copiesVM;
            }
        }

        public FeatureVM.Interfaces.IFeatureViewModel PrintQuality
        {
            get
            {
                return m_printQuality;
            }
        }

        public FeatureVM.Interfaces.IFeatureViewModel ColorMode
        {
            get
            {
                return m_colorMode;
            }
        }

        public FeatureVM.Interfaces.IFeatureViewModel HorizontalCutter
        {
            get
            {
                return m_horizontalCutter;
            }
        }

        public FeatureVM.Interfaces.IFeatureViewModel Collate
        {
            get
            {
                return m_collate;
            }
        }

        public FeatureVM.Interfaces.IFeatureViewModel JobPageOrder
        {
            get
            {
                return m_jobPageOrder;
            }
        }

        public FeatureVM.Interfaces.IFeatureViewModel RgbColorManagement
        {
            get
            {
                return m_rgbColorManagement;
            }
        }

        public FeatureVM.Interfaces.IFeatureViewModel JobAlignment
        {
            get
            {
                return m_jobAlignment;
            }
        }

        public FeatureVM.Interfaces.IFeatureViewModel MediaType
        {
            get
            {
                return m_mediaType;
            }
        }

        /// <summary>
        /// Fetched from the localization service on every read, with no caching.
        /// </summary>
        public string PrintButton
        {
            get
            {
                return ServiceLocator.Get<ILocalizationService>().LocalizeString("STR_PRINT_BUTTON");
            }
        }

        public string CancelButton
        {
            get
            {
                return ServiceLocator.Get<ILocalizationService>().LocalizeString("STR_CANCEL_BUTTON");
            }
        }

        public string ShowMoreDetails
        {
            get
            {
                return ServiceLocator.Get<ILocalizationService>().LocalizeString("STR_SHOWDETAILS_EXPANDER");
            }
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Each field is assigned exactly once, here, from the factory under a feature name.
        /// MainHostPreviewVM also queries "JobMarginsLayout" through the helper, so these names
        /// must match the ones it uses.
        /// </summary>
        private void InitializeFeatures()
        {
            m_documentSizeVM      = FeatureFactory.CreateFeatureViewModel("PageMediaSize", m_featureManager);
            m_orientationVM       = FeatureFactory.CreateFeatureViewModel("PageOrientation", m_featureManager);
            m_scaleVM             = FeatureFactory.CreateFeatureViewModel("PageScaling", m_featureManager);
            m_rotationVM          = FeatureFactory.CreateFeatureViewModel("JobRotate", m_featureManager);
            m_papersourceVM       = FeatureFactory.CreateFeatureViewModel("JobInputBin", m_featureManager);
            m_layoutModeVM        = FeatureFactory.CreateFeatureViewModel("JobMarginsLayout", m_featureManager);
            m_copiesVM            = FeatureFactory.CreateFeatureViewModel("JobCopiesAllDocuments", m_featureManager);
            m_printQuality        = FeatureFactory.CreateFeatureViewModel("PageOutputQuality", m_featureManager);
            m_colorMode           = FeatureFactory.CreateFeatureViewModel("PageOutputColor", m_featureManager);
            m_horizontalCutter    = FeatureFactory.CreateFeatureViewModel("JobEnableAutoCutter", m_featureManager);
            m_collate             = FeatureFactory.CreateFeatureViewModel("DocumentCollate", m_featureManager);
            m_jobPageOrder        = FeatureFactory.CreateFeatureViewModel("JobPageOrder", m_featureManager);
            m_rgbColorManagement  = FeatureFactory.CreateFeatureViewModel("PageRGBColorManagement", m_featureManager);
            m_jobAlignment        = FeatureFactory.CreateFeatureViewModel("JobAlignment", m_featureManager);
            m_mediaType = FeatureFactory.CreateFeatureViewModel("PageMediaType", m_featureManager);
        }

        #endregion Private Methods
    }
}
