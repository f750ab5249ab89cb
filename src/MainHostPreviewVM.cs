/*
 * Runs the main preview window, connecting driver pipe messages, the feature settings and the
 * preview canvas. The driver sends initialization data (102), roll options (103) and an
 * end-of-roll-data signal (104). These fill HostPreviewHelper and then refresh the features on the
 * UI thread. Changes to rotation, colour, scaling and paper source in SettingsVM are forwarded to
 * PreviewVM. A document-size change in PreviewVM is written back into the DocumentSize feature.
 * PreviewVM and SettingsVM are held in static fields, so every instance shares them. Print sends
 * the helper's serialized settings to the driver as message 106 before closing.
 */
using HostPreview.AppServices;
using HostPreview.AppServices.Log;
using HostPreview.AppServices.PrintCapabilities;
using HostPreview.Common.Services.Interfaces;
using HostPreview.Common.Types.Interfaces;
using HostPreview.Model;
using HostPreview.Model.DriverTypes;
using HostPreview.ViewModel.FeatureVM;
using HostPreview.ViewModel.Helpers;
using HostPreview.ViewModel.Helpers.Preview;
using HostPreview.ViewModel.Interfaces;
using HostPreview.ViewModel.Managers;
using HostPreview.ViewModel.Preview;
using HostPreview.ViewModel.Settings;
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using ZalroRia.FENRARIXTuringMedias.FENRARIXTuringEnums;

namespace HostPreview.ViewModel
{
    /// <summary>
    /// Represents the principal HostPRview ViewModel
    /// </summary>
    public class MainHostPreviewVM : IMainHostPreviewVM, IMainPreviewWindow
    {
        #region Private Members

        /// <summary>
        /// Represents the ViewModel that holds all the preview content
        /// </summary>
        static PreviewVM m_preview;

        /// <summary>
        /// Represents the ViewModel that holds all the featur settings information
        /// </summary>
        static SettingsVM m_settings;

        private RelayCommand m_printCommand;
        private RelayCommand m_cancelCommand;

        /// <summary>
        /// Passed to FeatureManager.UpdateFeatures together with the preview each time the driver
        /// finishes sending roll data.
        /// </summary>
        private readonly UserControl m_usercontrol;
        private readonly HostPreviewHelper m_helper;

        #endregion Private Members

        #region Public Methods

        /// <summary>
        /// m_helper must be set before Settings is first read, because the Settings getter builds
        /// SettingsVM from m_helper.
        /// </summary>
        public MainHostPreviewVM(UserControl userControl)
        {
            m_usercontrol      = userControl;
            m_helper           = HostPreviewHelper.Instance;
            RegisterCallBacksFromDriver();
            // These handlers attach to the shared static objects. Each new instance adds another
            // subscription, and none are removed.
            Settings.Rotation.PropertyChanged += RotationChanged;
            Settings.ColorMode.PropertyChanged += ColorModeChanged;
            Settings.Scaling.PropertyChanged += ScalingChanged;
            Settings.PaperSource.PropertyChanged += PaperSourceChanged;
            Preview.PropertyChanged += PreviewChanged;
        }

        #region Interface IMainHostPreviewVM

        /// <summary>
        /// Handles the close our request operation
        /// </summary>
        public CancelEventHandler RequestClose { get; set; }

        /// <summary>
        /// Represents the preview vm holding all the preview info
        /// </summary>
        public PreviewVM Preview
        {
            get
            {
                // The backing field is static, so the first instance creates the PreviewVM and
                // every later instance reuses it.
                if (m_preview == null)
                {
                    m_preview = new PreviewVM();
                }

                return m_preview;
            }
        }

        /// <summary>
        /// Represents the feature vm holding all the featur settings
        /// </summary>
        public SettingsVM Settings
        {
            get
            {
                if (m_settings == null)
                {
                    // Only the first access creates SettingsVM. Later instances get the existing
                    // one, built with whichever helper was current at that time.
                    m_settings = new SettingsVM(m_helper);
                }

                return m_settings;
            }
        }

        public RelayCommand PrintCommand
        {
            get
            {
                return m_printCommand ?? (m_printCommand = new RelayCommand(ExecuteOkCommand));
            }
        }

        public RelayCommand CancelCommand
        {
            get
            {
                return m_cancelCommand ?? (m_cancelCommand = new RelayCommand(ExecuteCancelCommand));
            }
        }

        public double RollWidth { get; set; }

        public double PrinterWidth { get; set; }

        /// <summary>
        /// Converts the helper's margin from microns to mm and then to screen units. The result is
        /// snapped to a whole multiple of RenderedScaleFactor; for example, with
        /// RenderedScaleFactor 5 and a scaled value of 37, 37/5 = 7.4 rounds to 7, giving 35.
        /// Math.Round rounds midpoints to even. The setter ignores assigned values.
        /// </summary>
        public double PrinterMargin
        {
            get
            {
                return UnitsHelper.RenderedScaleFactor * Math.Round(UnitsHelper.MicronsToMm(m_helper.PrinterMargin) * UnitsHelper.ScaleFactorMm / UnitsHelper.RenderedScaleFactor);
            }

            set { }
        }

        /// <summary>
        /// Read by the RequestClose handler: false after print, true after cancel.
        /// </summary>
        public bool IsCancelPressed { get; set; }

        public void ExecuteOkCommand(object param)
        {
            IsCancelPressed = false;
            ServiceLocator.Get<ILoggerService>().Info("Sending data to the driver: " + m_helper.GetPrintPreviewData());
            // The helper's print data is sent to the driver before the window is asked to close.
            // The closing code therefore runs after the settings have been handed over.
            ServiceLocator.Get<INamedPipesService<object>>().SendMessage(106, m_helper.GetPrintPreviewData());
            // Called without a null check, so the view must assign RequestClose before either
            // command can run.
            RequestClose(this, new CancelEventArgs());
        }

        public void ExecuteCancelCommand(object param)
        {
            IsCancelPressed = true;
            RequestClose(this, new CancelEventArgs());
        }

        #endregion Interface IMainHostPreviewVM

        #endregion Public Methods

        #region Private Methods

        private void RotationChanged(object sender, PropertyChangedEventArgs e)
        {
            FeatureListViewModel option = sender as FeatureListViewModel;
            // Changes are ignored until the preview is initialized, and while no option is
            // selected (SelectedIndex below zero). Any property change on the feature triggers the
            // update, not only a selection change.
            if (Preview.Initialized && option.SelectedIndex >= 0)
            {
                ServiceLocator.Get<ILoggerService>().Info("Updating rotation to : " + option.OptionList[option.SelectedIndex].OptionName);
                // Passes the option's own Index value, which may differ from its position in
                // OptionList.
                Preview.UpdateRotate(option.OptionList[option.SelectedIndex].Index, false);
            }
        }

        private void ColorModeChanged(object sender, PropertyChangedEventArgs e)
        {
            FeatureListViewModel option = sender as FeatureListViewModel;
            if (Preview.Initialized && option.SelectedIndex >= 0)
            {
                ServiceLocator.Get<ILoggerService>().Info("Updating color to : " + option.OptionList[option.SelectedIndex].OptionName);
                Preview.UpdateColorMode(option.OptionList[option.SelectedIndex].Index);
            }
        }

        private void ScalingChanged(object sender, PropertyChangedEventArgs e)
        {
            // Scaling hands the whole selected option to the preview rather than an index.
            ScalingViewModel option = sender as ScalingViewModel;
            if (Preview.Initialized && option.SelectedIndex >= 0)
            {
                ServiceLocator.Get<ILoggerService>().Info("Updating scaling to : " + option.OptionList[option.SelectedIndex].OptionName);
                Preview.UpdateScaling(option.OptionList[option.SelectedIndex]);
            }
        }

        private void PaperSourceChanged(object sender, PropertyChangedEventArgs e)
        {
            InputBinViewModel option = sender as InputBinViewModel;
            // Unlike the other handlers, this one does not wait for Preview.Initialized. It reacts
            // only to SelectedIndex changes on a non-empty option list.
            if (option.OptionList.Count > 0 && option.SelectedIndex >= 0 && e.PropertyName.Equals("SelectedIndex"))
            {
                ServiceLocator.Get<ILoggerService>().Info("Updating paper source to : " + option.OptionList[option.SelectedIndex].OptionName);
                var optionSelected = option.OptionList[option.SelectedIndex];

                // A bin with no positive width falls back to the helper's maximum printer width;
                // height has no fallback. Both values are snapped to multiples of
                // RenderedScaleFactor in the same way as PrinterMargin.
                var realWidth = UnitsHelper.RenderedScaleFactor * Math.Round(UnitsHelper.MicronsToMm(optionSelected.Width > 0 ? optionSelected.Width : m_helper.MaxPrinterWidth) * UnitsHelper.ScaleFactorMm / UnitsHelper.RenderedScaleFactor);
                var realHeight = UnitsHelper.RenderedScaleFactor * Math.Round(UnitsHelper.MicronsToMm(optionSelected.Height) * UnitsHelper.ScaleFactorMm / UnitsHelper.RenderedScaleFactor);
                Preview.UpdateRollMeasurements(realWidth, realHeight);
            }
        }

        private void PreviewChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only RBADocumentSize changes are copied back into the settings. Other preview
            // property changes are ignored.
            if (e.PropertyName.Equals("RBADocumentSize"))
            {
                var passthrough   = m_helper.IsPassthrough;
                // Oversize is true when the JobMarginsLayout feature's selected index equals
                // EMarginsLayout.kOversize. It is passed with the passthrough flag into a fresh
                // MediaSizeOptionViewModel that replaces the DocumentSize selection.
                bool isOversize = m_helper.GetSelectedOptionIndex("JobMarginsLayout") == (int)EMarginsLayout.kOversize;
                (Settings.DocumentSize as MediaSizeViewModel).SelectedOption = new MediaSizeOptionViewModel(Settings.DocumentSize.FeatureName, string.Empty, passthrough, isOversize, true, Preview.RBADocumentSize);
            }
        }

        private void Update()
        {
            // Dispatcher.Invoke runs the feature update synchronously on the UI thread, whichever
            // thread delivered the pipe message.
            Application.Current.Dispatcher?.Invoke(() =>
            {
                FeatureManager.Instance.UpdateFeatures(Preview, m_usercontrol);
            });
        }

        #region Named Pipes

        /// <summary>
        /// When the driver was loaded it sent the callback to this function. Then the feature structure and the print capabilities are initialized with the received data
        /// </summary>
        /// <param name="content"></param>
        private void DriverIsReadyCallback(INamedPipeMessage<object> content)
        {
            // The pointer is read as an unmanaged internal_PrintPreviewData, copied into a managed
            // structure, and then converted.
            var structure = (internal_PrintPreviewData)Marshal.PtrToStructure((IntPtr)content.Content, typeof(internal_PrintPreviewData));
            var data = structure.ToPrintPreviewData();
            m_helper.InitializeFeatureStructure(data);
            // The feature structure is initialized from the driver data before capabilities are
            // loaded for the queue named in that same data.
            ServiceLocator.Get<IPrintCapabilities>().InitializeCapabilities(data.queueName);
        }

        /// <summary>
        /// When the driver finish the sent data, this callback is executed and the canvas is updated with the rolls info
        /// </summary>
        /// <param name="content"></param>
        private void EndRollDataSentCallback(INamedPipeMessage<object> content)
        {
        }

        /// <summary>
        /// When the roll information is sent from the driver, this callback is executed to retrieve the information.
        /// Then the ModelHelper is charged with this information
        /// </summary>
        /// <param name="content"></param>
        private void RollsInfoSentCallback(INamedPipeMessage<object> content)
        {
            // The raw message is handed to the helper, which parses the roll options itself.
            m_helper.ChargeRollOptions(content);
        }

        #endregion Named Pipes

        /// <summary>
        /// Registers the callbacks for the messages sent by the driver.
        /// </summary>
        private void RegisterCallBacksFromDriver()
        {
            // Message 102 carries the driver's initialization data and message 103 carries the
            // roll options.
            ServiceLocator.Get<INamedPipesService<object>>().RegisterCallBack(102, (content) => DriverIsReadyCallback(content));
            ServiceLocator.Get<INamedPipesService<object>>().RegisterCallBack(103, (content) => RollsInfoSentCallback(content));
            // Message 104 is registered with the empty EndRollDataSentCallback plus a second
            // delegate that calls Update.
            ServiceLocator.Get<INamedPipesService<object>>().RegisterCallBack(104, (content) => EndRollDataSentCallback(content), () => Update());
        }
        #endregion Private Methods
    }
}
