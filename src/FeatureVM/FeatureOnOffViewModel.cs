/*
 * Presents one job feature whose current choice is shown as a single on/off option. The
 * constructor stores the feature name, caches the shared HostPreviewHelper instance and builds an
 * upper-cased localized DisplayName. Each Update asks the helper for the feature's selected index.
 * A non-negative index makes the feature visible and lets Initialize rebuild SelectedOption from
 * the helper's selected option name, while a negative one only hides it. Changes to Visible and
 * SelectedOption raise PropertyChanged so a bound view can refresh.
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
    public class FeatureOnOffViewModel : IFeatureViewModel
    {
        #region Private Variables
        /// <summary>
        /// Last option built by Initialize. It stays null until an Update finds a selection, and a
        /// later hide leaves the old option in place.
        /// </summary>
        private IOptionViewModel m_selectedOption;
        private HostPreviewHelper m_helper;
        /// <summary>
        /// Starts true, so the feature shows before the first Update decides.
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
            // Because of the cast, only an OnOffOptionViewModel or null can be assigned; any other
            // IOptionViewModel raises InvalidCastException before the event fires.
            set { m_selectedOption = (OnOffOptionViewModel)value; OnPropertyChanged("SelectedOption"); }
        }

        #endregion

        #region Constructors
        public FeatureOnOffViewModel(string featureName)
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
        /// A negative selected index hides the feature instead of building an option; a later
        /// update with a selection shows it again.
        /// </summary>
        public virtual void Update()
        {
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
            // The handler is null while nothing has subscribed, so the check avoids invoking a
            // null delegate.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        protected void Initialize()
        {
            string selectedOption = m_helper.GetSelectedOption(FeatureName);
            // A new option is built on every call, so listeners get a SelectedOption notification
            // on each Update even when the choice is unchanged. The dictionary index is always
            // passed as 0.
            this.SelectedOption = new OnOffOptionViewModel(FeatureName, selectedOption, 0);
        }

        #endregion
    }
}
