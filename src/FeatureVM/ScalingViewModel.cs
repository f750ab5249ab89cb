namespace HostPreview.ViewModel.FeatureVM
{
    using Helpers.FeatureHelpers;
    using FeatureVM.Interfaces;
    using HostPreview.AppServices;
    using HostPreview.AppServices.Exception;
    using HostPreview.AppServices.Localization;
    using HostPreview.Common;
    using Helpers;
    using FENRARIXTuringEnums = ZalroRia.FENRARIXTuringMedias.FENRARIXTuringEnums;
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Controls scaling options and handles data processing.
    /// </summary>
    public class ScalingViewModel : IFeatureViewModel, INotifyPropertyChanged
    {
        private ScalingHelper m_helper;
        private HostPreviewHelper m_hostPreviewHelper;

        private int m_selectedIndex = -1;
        private ObservableCollection<PaperSizeOptionViewModel> m_optionList;
        private IOptionViewModel m_selectedOption;
        private bool m_enabled = true;

        /// <summary>
        /// Principal constructor of class.
        /// </summary>
        public ScalingViewModel()
        {
            m_hostPreviewHelper = HostPreviewHelper.Instance;
            m_helper = new ScalingHelper(m_hostPreviewHelper);
            // This name is the key for both the localization lookup and the driver option lookups.
            FeatureName = "PageScaling";

            var localization = ServiceLocator.Get<ILocalizationService>();
            var localized = localization.LocalizeFeatureName(FeatureName);
            DisplayName = localized.ToUpper();
        }

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Feature's Display Name.
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// Feature's Name.
        /// </summary>
        public string FeatureName { get; }

        /// <summary>
        /// List of Options available to show at the ComboBox
        /// </summary>
        public ObservableCollection<PaperSizeOptionViewModel> OptionList
        {
            get
            {
                return m_optionList;
            }
            set
            {
                m_optionList = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets the Current Selected Option
        /// </summary>
        public IOptionViewModel SelectedOption
        {
            get
            {
                return m_selectedOption;
            }
            set
            {
                // The cast means a value that is not a PaperSizeOptionViewModel throws
                // InvalidCastException; null passes through and clears the selection.
                m_selectedOption = (PaperSizeOptionViewModel)value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets the SelectedIndex for options of features
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                return m_selectedIndex;
            }
            set
            {
                // Prevent redundant executions
                if (!m_selectedIndex.Equals(value))
                {
                    m_selectedIndex = value;
                    OnPropertyChanged();
                    // The option is looked up by its position in OptionList, but the driver
                    // receives the option's own Index and its ScalingMode under this feature's
                    // name. -1, no option selected, sends nothing.
                    if (value >= 0)
                    {
                        var selectedOption = OptionList[value];
                        m_hostPreviewHelper.SetSelectedOptionForFeature(selectedOption.Index, FeatureName, selectedOption.ScalingMode);
                    }
                }
            }
        }

        /// <summary>
        /// Gets if this feature is Enabled depending on the current driver settings
        /// </summary>
        public bool Enabled
        {
            get
            {
                return m_enabled;
            }
            set
            {
                m_enabled = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Update the Feature's List Options and restore the saved selected Option if necessary
        /// </summary>
        public void Update()
        {
            try
            {
                m_optionList = new ObservableCollection<PaperSizeOptionViewModel>();
                // Rebuilding the list goes through the property so the combo box is notified; the
                // stored selection is restored afterwards against this new list.
                OptionList = m_helper.GetScalingOptions();
            }
            catch (ArgumentNullException argumentNullException)
            {
                ServiceLocator.Get<IExceptionService>().TraceAndThrow(argumentNullException);
            }
            // Runs after the list is rebuilt because the saved index is only meaningful against
            // the current options.
            InitializeSelectedIndex();
        }

        /// <summary>
        /// Triggers an event notifying any observer of data changes of this class.
        /// </summary>
        /// <param name="propertyName">
        /// The name of the property. If not supplied the name must be passed explicitly.
        /// </param>
        protected void OnPropertyChanged([CallerMemberName]string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Sets the defult SelectedIndex based on the Selected option of the driver
        /// </summary>
        private void InitializeSelectedIndex()
        {
            // Set the SelectdIndex based on the driver value
            int selectedOptionIndex = m_hostPreviewHelper.ScalingMode == FENRARIXTuringEnums.EScalingMode.FitToPaper
                ? m_hostPreviewHelper.GetSelectedOptionIndex(FeatureName)
                : m_hostPreviewHelper.GetSelectedOptionIndex("PageScalingPercentage");

            // The driver keeps the chosen option under "PageScaling" only in fit-to-paper
            // mode; in any other mode it is read from "PageScalingPercentage". The match is on the
            // option's Index, not its position in the list.
            var firstSelectedOption = OptionList.FirstOrDefault(opt => opt.Index.Equals(selectedOptionIndex));
            // SelectedIndex is set before SelectedOption, and a changed index is also written back
            // to the driver through the setter.
            SelectedIndex = OptionList.IndexOf(firstSelectedOption);
            SelectedOption = firstSelectedOption;
            // Every completed update leaves the feature enabled, whatever its state before.
            Enabled = true;
        }
    }
}
