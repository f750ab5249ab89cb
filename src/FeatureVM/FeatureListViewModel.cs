using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using ZalroRia.FENRARIXTuringMedias.FENRARIXTuringEnums;
using HostPreview.AppServices;
using HostPreview.AppServices.Exception;
using HostPreview.AppServices.Localization;
using HostPreview.AppServices.Log;
using HostPreview.ViewModel.FeatureVM.Interfaces;
using HostPreview.ViewModel.Helpers;

namespace HostPreview.ViewModel.FeatureVM
{
    /// <summary>
    /// This class provies abstraction over some particular feature wuth multiple selections
    /// </summary>
    public class FeatureListViewModel : IFeatureViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Position within OptionList, not the option's own Index; the two differ when the list is
        /// filtered or reordered.
        /// </summary>
        private int m_selectedIndex;
        private HostPreviewHelper m_helper;
        private IOptionViewModel m_selectedOption;
        private bool m_enabled = true;
        private bool m_visible = true;
        private ObservableCollection<OptionViewModel> m_optionList;

        /// <summary>
        /// Inilializes a new instance of the FeatureListViewModel class
        /// </summary>
        /// <param name="helper">Host preview helper, options are kept there</param>
        /// <param name="featureName">Name of the features this viewModel represents</param>
        public FeatureListViewModel(HostPreviewHelper helper, string featureName)
        {
            if (helper == null)
            {
                ServiceLocator.Get<IExceptionService>().TraceAndThrow(new ArgumentNullException("helper"));
            }

            if (string.IsNullOrEmpty(featureName))
            {
                ServiceLocator.Get<IExceptionService>().TraceAndThrow(new ArgumentNullException("featureName"));
            }

            FeatureName = featureName;
            m_helper = helper;
            string localizedFeatureName = ServiceLocator.Get<ILocalizationService>().LocalizeFeatureName(featureName);
            // Localization must return non-null here; a null name throws when upper-cased.
            DisplayName = localizedFeatureName.ToUpper();
        }

        /// <summary>
        /// NotifyPropertyChanged interface event handler
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Gets the diplayed name
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether combo box should be enabled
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
                OnPropertyChanged("Enabled");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether combo box should be displayed
        /// </summary>
        public bool Visible
        {
            get
            {
                return m_visible;
            }
            set
            {
                m_visible = value;
                OnPropertyChanged("Visible");
            }
        }

        /// <summary>
        /// Gets or sets a selected index which will be bound to combo box index in a view
        /// Also calls helper to update a changed option
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                return m_selectedIndex;
            }
            set
            {
                // Equal values return early, so re-selecting the same item does not write the
                // option back to the helper.
                if (m_selectedIndex.Equals(value))
                {
                    return;
                }

                m_selectedIndex = value;
                OnPropertyChanged("SelectedIndex");
                // Writes the chosen option's own Index to the helper, not the list position; -1, no
                // option selected, writes nothing.
                if (value >= 0)
                {
                    m_helper.SetSelectedOptionForFeature(OptionList[value].Index, FeatureName, EScalingMode.NotUsed);
                }
            }
        }

        /// <summary>
        /// Gets or sets a selected option
        /// </summary>
        public IOptionViewModel SelectedOption
        {
            get
            {
                return m_selectedOption;
            }
            set
            {
                // The cast throws if the value is an IOptionViewModel of another type.
                m_selectedOption = (OptionViewModel)value;
                OnPropertyChanged("SelectedOption");
            }
        }
        
        /// <summary>
        /// Gets a name of a wrapped feature
        /// </summary>
        public string FeatureName { get; }

        /// <summary>
        /// Gets or sets a list of options to choose from
        /// </summary>
        public ObservableCollection<OptionViewModel> OptionList
        {
            get
            {
                return m_optionList;
            }
            set
            {
                m_optionList = value;
                OnPropertyChanged("OptionList");
            }
        }

        /// <summary>
        /// This method updates current data in a feature viewmodel
        /// </summary>
        public void Update()
        {
            // The list is loaded before the visibility check, so a hidden feature still has its
            // options.
            OptionList = m_helper.GetOptionsForFeature(FeatureName);

            if (m_helper.GetSelectedOptionIndex(FeatureName) < 0)
            {
                Visible = false;
                return;
            }

            Visible = true;
            InitializeSelectedIndex();
        }

        /// <summary>
        /// Occurs when there's a property whose value has changed
        /// </summary>
        /// <param name="propertyName">The name of the changed property</param>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void InitializeSelectedIndex()
        {
            int selected = m_helper.GetSelectedOptionIndex(FeatureName);
            // If the helper's selection is not in the list, the option is null and IndexOf gives
            // -1, which leaves nothing selected.
            var selectedOption = OptionList.FirstOrDefault(opt => opt.Index.Equals(selected));
            SelectedIndex = OptionList.IndexOf(selectedOption);
            SelectedOption = selectedOption;
            Enabled = true;
        }
    }
}
