/*
 * Builds the list of paper sources for the job input bin feature and keeps the selected source in
 * step with the job settings. Update takes the list from the IInputBinHelper. An empty list
 * disables the control and is replaced by one built from the print-ticket options, with every
 * entry given no media. InitializeSelectedIndex then maps the job's selected dictionary index to a
 * list position, or picks a default source when that index is 0 and the control is enabled.
 * Setting SelectedIndex writes the chosen option's dictionary index back through
 * HostPreviewHelper.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using ZalroRia.FENRARIXTuringMedias.FENRARIXTuringEnums;
using HostPreview.AppServices;
using HostPreview.AppServices.Localization;
using HostPreview.AppServices.Log;
using static HostPreview.Model.FeatureOptionDictionary;
using HostPreview.ViewModel.FeatureVM.Interfaces;
using HostPreview.ViewModel.Helpers;
using HostPreview.ViewModel.Helpers.FeatureHelpers;
using System.Runtime.CompilerServices;


namespace HostPreview.ViewModel.FeatureVM
{
    public class InputBinViewModel : IFeatureViewModel
    {
        #region Private Variables

        private readonly HostPreviewHelper m_hostPreviewHelper;
        private readonly IInputBinHelper m_helper;
        /// <summary>
        /// Replaced as a whole on each Update, so list positions and SelectedIndex only have
        /// meaning against the latest list.
        /// </summary>
        private ObservableCollection<PaperSourceOptionViewModel> m_optionList;
        private IOptionViewModel m_selectedOption;
        /// <summary>
        /// -1 means nothing is selected. Since it is the starting value, the first non-negative
        /// index assigned always differs from it and is written back.
        /// </summary>
        private int m_selectedIndex = -1;
        private bool m_enabled = true;

        #endregion

        #region Notification Properties

        public string DisplayName { get; set; }
        public string FeatureName { get; }

        /// <summary>
        /// Notification Property of OptionsList
        /// </summary>
        public ObservableCollection<PaperSourceOptionViewModel> OptionList
        {
            get { return m_optionList; }
            set { m_optionList = value; OnPropertyChanged("OptionList"); }
        }

        /// <summary>
        /// Notification Property of Selected Option of InputBin
        /// </summary>
        public IOptionViewModel SelectedOption
        {
            get { return m_selectedOption; }
            set { m_selectedOption = (PaperSourceOptionViewModel)value; OnPropertyChanged("SelectedOption"); }
        }

        /// <summary>
        /// Notification Property to enable/disable component and avoid invalid selection
        /// </summary>
        public bool Enabled
        {
            get { return m_enabled; }
            set { m_enabled = value; OnPropertyChanged("Enabled"); }
        }

        /// <summary>
        /// Notification Property to update selected value and refresh other features
        /// </summary>
        public int SelectedIndex
        {
            get { return m_selectedIndex; }
            set
            {
                // Assigning the current value does nothing, so re-selecting the same position
                // neither writes the job setting nor raises a notification.
                if (!m_selectedIndex.Equals(value))
                {
                    m_selectedIndex = value;
                    // The value indexes OptionList, so an out-of-range index throws here; -1, no
                    // option selected, writes nothing. The job setting receives the option's
                    // dictionary index, not its list position.
                    if (value >= 0)
                    {
                        m_hostPreviewHelper.SetSelectedOptionForFeature(OptionList[value].Index, FeatureName);
                    }
                    OnPropertyChanged("SelectedIndex");
                }
            }
        }
        #endregion

        public InputBinViewModel()
        {
            this.m_hostPreviewHelper = HostPreviewHelper.Instance;
            // The default helper wraps the same singleton that this view model also uses directly.
            m_helper = new InputBinHelper(m_hostPreviewHelper);
            FeatureName = AttributeNames.JOB_INPUT_BIN;
            ILocalizationService service = ServiceLocator.Get<ILocalizationService>();
            string sublabel = service.LocalizeFeatureName(FeatureName);
            this.DisplayName = sublabel.ToUpper();
        }

        public InputBinViewModel(IInputBinHelper helper) : this()
        {
            // this() has already built an InputBinHelper; the supplied helper replaces it here.
            m_helper = helper;
        }
        #region IPropertyChanged Support

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Public Methods

        /// <summary>
        /// Dependening on the documents, job refresh some features
        /// </summary>
        public void Update()
        {
            OptionList = m_helper.GetOptionList();

            if (OptionList.Count == 0 || OptionList == null)
            {
                Enabled = false;
                // The fallback list is set through the property, so the view, which holds the list
                // it was last notified of, shows it; the filled items then reach the view through
                // the collection's own notifications.
                OptionList = new ObservableCollection<PaperSourceOptionViewModel>();
                FillOptionListwithPTOptions();
            }
            else
            {
                Enabled = true;
            }
            // InitializeSelectedIndex reads Enabled, so it must follow the branch above. On the
            // fallback list Enabled is false, and the selection is matched purely by dictionary
            // index.
            InitializeSelectedIndex();
        }
        #endregion

        #region Protected Methods

        protected void OnPropertyChanged([CallerMemberName]string propertyName = null)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        #region Private Methods

        private void InitializeSelectedIndex()
        {
            int selected = m_hostPreviewHelper.GetSelectedOptionIndex(FeatureName);
            // Example: with selected 3 and options whose Index values are 0, 3 and 5, the match is
            // the second option and SelectedIndex becomes 1. Selected 0 on an enabled list asks
            // SelectInitialInputSource instead.
            PaperSourceOptionViewModel selectedOption = selected == 0 && Enabled ?
                SelectInitialInputSource() :
                OptionList.FirstOrDefault(opt => opt.Index.Equals(selected));
            // A null or missing option gives IndexOf -1, which leaves nothing selected.
            SelectedIndex = OptionList.IndexOf(selectedOption);
            SelectedOption = selectedOption;
        }

        /// <summary>
        /// Chooses a default source. The first loaded source that is not Manual, Tray1 or OpenSlot
        /// wins at once; failing that, the last loaded source of those three kinds; failing that,
        /// an unloaded source; null on an empty list. Example: Tray1 loaded, Roll1 unloaded, Roll2
        /// loaded gives Roll2, while Tray1 loaded, Roll1 unloaded gives Tray1.
        /// </summary>
        private PaperSourceOptionViewModel SelectInitialInputSource()
        {
            PaperSourceOptionViewModel selectedOption = null;
            PaperSourceOptionViewModel noLoadOption = null;

            foreach (PaperSourceOptionViewModel src in OptionList)
            {
                if (src.PaperLoaded)
                {
                    selectedOption = src;
                    if (src.TypeInDictionary == EInputBin.kManual
                        || src.TypeInDictionary == EInputBin.kTray1
                        || src.TypeInDictionary == EInputBin.kOpenSlot)
                    {
                        // A loaded sheet source is only kept as a candidate. Scanning continues in
                        // case a loaded source of another type follows, and a later loaded sheet
                        // source replaces it.
                        continue;
                    }
                    break;
                }
                else if (noLoadOption == null)
                {
                    noLoadOption = src;
                }
                else if (noLoadOption.TypeInDictionary == EInputBin.kManual
                         || noLoadOption.TypeInDictionary == EInputBin.kTray1
                         || noLoadOption.TypeInDictionary == EInputBin.kOpenSlot)
                {
                    noLoadOption = src;
                }
            }

            return selectedOption ?? noLoadOption;
        }

        private void FillOptionListwithPTOptions()
        {
            // Each print-ticket option becomes a source whose dictionary index doubles as its
            // EInputBin value.
            foreach (OptionViewModel source in m_hostPreviewHelper.GetOptionsForFeature(FeatureName))
            {
                int width, height;
                // Bins treated as rolls get the printer's maximum width and height 0, which
                // PaperSourceOptionViewModel shows as a roll width. Sheet bins take the document
                // size, truncated to int.
                if (IsInputBinRoll(source.Index))
                {
                    width = m_hostPreviewHelper.MaxPrinterWidth;
                    height = 0;
                }
                else
                {
                    width = (int)m_hostPreviewHelper.DocumentMeasures.Item1;
                    height = (int)m_hostPreviewHelper.DocumentMeasures.Item2;
                }

                // Keeping MediaId to -1 makes the input source type Unloaded.
                PaperSourceOptionViewModel src = new PaperSourceOptionViewModel((EInputBin)source.Index, -1, width, height,
                                                                                source.Index, m_hostPreviewHelper.IsSirius);
                OptionList.Add(src);
            }
        }

        private bool IsInputBinRoll(int inputBin)
        {
            EInputBin bin = (EInputBin)inputBin;
            // Everything other than Tray1, Manual and OpenSlot counts as a roll here, kAutoSelect
            // included.
            return bin != EInputBin.kTray1 && bin != EInputBin.kManual && bin != EInputBin.kOpenSlot;
        }
        #endregion

    }
}
