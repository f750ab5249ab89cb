/*
 * Presents one job feature as a single read-only option taken from the current job settings. The
 * constructor keeps the feature name, the shared HostPreviewHelper instance and an upper-cased
 * localized DisplayName. Update reads the feature's selected index from the helper. When that
 * index is non-negative, the feature is made visible and the private Initialize replaces
 * SelectedOption with a fresh OptionViewModel built from the selected option name; otherwise only
 * Visible is cleared. The setters for Visible and SelectedOption raise PropertyChanged for bound
 * views.
 */
using System;
using System.ComponentModel;
using HostPreview.AppServices;
using HostPreview.AppServices.Exception;
using HostPreview.AppServices.Localization;
using HostPreview.ViewModel.FeatureVM.Interfaces;
using HostPreview.ViewModel.Helpers;
using System.Runtime.CompilerServices;


namespace HostPreview.ViewModel.FeatureVM
{
    public class FeatureViewModel : IFeatureViewModel
    {
        #region Private Variables
        private IOptionViewModel m_selectedOption;
        private HostPreviewHelper m_helper;
        /// <summary>
        /// Defaults to true, so the feature stays visible until an Update reports no choice.
        /// </summary>
        private bool m_visible = true;
        #endregion

        #region Notification Properties

        public string FeatureName { get; set; }

        public bool Enabled
        {
            get;
            private set;
        }

        public string DisplayName { get; set; }

        public bool Visible
        {
            get { return m_visible; }
            set { m_visible = value; OnPropertyChanged("Visible"); }
        }

        public IOptionViewModel SelectedOption
        {
            get { return m_selectedOption; }
            // Only an OptionViewModel or null passes this cast; another IOptionViewModel type
            // raises InvalidCastException and no event is raised.
            set { m_selectedOption = (OptionViewModel)value; OnPropertyChanged("SelectedOption"); }
        }

        #endregion

        #region Constructors
        public FeatureViewModel(string featureName)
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

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Public Methods

        /// <summary>
        /// A negative index from the helper means the setting has no current choice, so the feature
        /// is hidden; a later update that finds a choice shows it again.
        /// </summary>
        public void Update()
        {
            // Here the index is only tested for its sign; Initialize asks the helper again, this
            // time for the option name.
            int selected = m_helper.GetSelectedOptionIndex(FeatureName);
            if (selected >= 0)
            {
                Visible = true;
                this.Initialize();
            }
            else
            {
                Visible = false;
            }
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
        /// Sets the selected option of the feature from the current job settings
        /// </summary>
        private void Initialize()
        {
            string selectedOption = m_helper.GetSelectedOption(FeatureName);
            // The option's dictionary index is passed as 0. Because a new instance is assigned
            // each time, SelectedOption notifies on every Update that finds a choice.
            this.SelectedOption = new OptionViewModel(FeatureName, selectedOption, 0);
        }
        #endregion

    }
}
