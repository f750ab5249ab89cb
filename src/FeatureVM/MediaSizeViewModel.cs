/*
 * Shows the job's media size as one read-only option. The constructor keeps the feature name, the
 * shared HostPreviewHelper instance and an upper-cased localized DisplayName. Every Update runs
 * Initialize, which reads the selected option name and checks whether the margins layout is
 * oversize. It then builds a MediaSizeOptionViewModel from those values together with the
 * passthrough flag and the document measures. Unlike the on/off and plain feature view models,
 * this one has no Visible property and never hides itself.
 */
using System;
using System.ComponentModel;
using ZalroRia.FENRARIXTuringMedias.FENRARIXTuringEnums;
using HostPreview.AppServices;
using HostPreview.AppServices.Exception;
using HostPreview.AppServices.Localization;
using HostPreview.ViewModel.FeatureVM.Interfaces;
using HostPreview.ViewModel.Helpers;
using System.Runtime.CompilerServices;


namespace HostPreview.ViewModel.FeatureVM
{
    public class MediaSizeViewModel : IFeatureViewModel
    {
        #region Private Variables
        private IOptionViewModel m_selectedOption;
        private HostPreviewHelper m_helper;
        #endregion

        #region Notification Properties

        public string FeatureName { get; set; }

        public bool Enabled
        {
            get;
            private set;
        }

        public string DisplayName { get; set; }
        
        public IOptionViewModel SelectedOption
        {
            get { return m_selectedOption; }
            // Only a MediaSizeOptionViewModel or null survives the cast; other option types raise
            // InvalidCastException.
            set { m_selectedOption = (MediaSizeOptionViewModel)value; OnPropertyChanged("SelectedOption"); }
        }

        #endregion

        #region Constructors
        /// <summary>
        /// Component Constructor
        /// </summary>
        /// <param name="featureName"></param>
        public MediaSizeViewModel(string featureName)
        {
            if (string.IsNullOrEmpty(featureName))
            {
                ServiceLocator.Get<IExceptionService>().TraceAndThrow(new ArgumentNullException("featureName"), null);
            }
            this.FeatureName = featureName;
            m_helper = HostPreviewHelper.Instance;
            ILocalizationService service = ServiceLocator.Get<ILocalizationService>();
            string sublabel = service.LocalizeFeatureName(featureName);
            this.DisplayName = sublabel.ToUpper();
        }
        #endregion

        #region IPropertyChanged Support

        /// <summary>
        /// IPropertyChanged Event
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Public Methods

        /// <summary>
        /// Dependening on the documents, the job refresh some features
        /// </summary>
        public void Update()
        {
            // There is no index check here: the option is rebuilt on every call, whatever the
            // helper reports.
            Initialize();
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Notifies the client of an update
        /// </summary>
        /// <param name="propertyName"></param>
        protected void OnPropertyChanged([CallerMemberName]string propertyName = null)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Initializes the variables, dictionaries and notification properties of viewmodel
        /// </summary>
        private void Initialize()
        {
            string selectedOption = m_helper.GetSelectedOption(FeatureName);
            // The margins layout is read by its attribute name and compared as an index with
            // EMarginsLayout.kOversize. Any other value, including a negative no-choice index,
            // counts as not oversize.
            bool isOversize = m_helper.GetSelectedOptionIndex("JobMarginsLayout") == (int)EMarginsLayout.kOversize;
            // The RBA flag is always false from here, so this text never gets the leading tilde.
            // DocumentMeasures is used only when the option is passthrough or unnamed.
            SelectedOption = new MediaSizeOptionViewModel(FeatureName, selectedOption, m_helper.IsPassthrough, isOversize, false, m_helper.DocumentMeasures);
        }
        #endregion
    }
}
