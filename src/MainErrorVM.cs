/*
 * Shows a version-mismatch error window and talks to the driver over named pipes while it is open.
 * The constructor registers a handler for the driver's download-link message and sends "Ready". It
 * then chooses the localized error text from the version state it was given. Afterwards the driver
 * can push a URL into Url at any time. The download command opens that URL, or a fixed fallback
 * when none has arrived. The print and cancel commands only record which button was chosen and
 * raise RequestClose.
 */
using HostPreview.AppServices;
using HostPreview.AppServices.Log;
using HostPreview.AppServices.Localization;
using HostPreview.Common.Services.Interfaces;
using HostPreview.Common.Types.Interfaces;
using HostPreview.ViewModel.Interfaces;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Runtime.InteropServices;
using HostPreview.ViewModel.Helpers;

namespace HostPreview.ViewModel
{
    /// <summary>
    /// It handles error scenarios during the opening of the HostPreview window
    /// </summary>
    public class MainErrorVM : IMainPreviewWindow
    {
        /// <summary>
        /// Fallback address opened by ExecuteDownloadLinkCommand when the driver has not supplied a
        /// URL (Url null or empty).
        /// </summary>
        const string DefaultUrl = "www.vendor-support.example/us-en/drivers/printers";
        const string Blankspace = " ";

        #region Public Methods

        public MainErrorVM(VersionHelper.VersionStatesEnum errorType)
        {
            ServiceLocator.Get<ILoggerService>().Info("Creating version error window");

            // Runs before ErrorText is set, so the driver is told the window is ready as soon as
            // the view model exists.
            RegisterCallback();

            // Only PreviewNewer and DriverNewer assign text. Any other state leaves ErrorText
            // null.
            switch (errorType)
            {
                case VersionHelper.VersionStatesEnum.PreviewNewer:
                    ErrorText = PreviewNewerErrorMessage;
                    break;
                case VersionHelper.VersionStatesEnum.DriverNewer:
                    ErrorText = DriverNewerErrorMessage;
                    break;
            }
        }

        #region Interface IMainPreviewWindow

        /// <summary>
        /// Both commands invoke this with null event arguments. If nothing is assigned, the
        /// null-conditional call does nothing and the window stays open.
        /// </summary>
        public CancelEventHandler RequestClose { get; set; }

        private RelayCommand m_printCommand;
        public RelayCommand PrintCommand
        {
            get
            {
                // Created lazily on first read and reused afterwards, so a binding always sees the
                // same command instance.
                return m_printCommand ?? (m_printCommand = new RelayCommand(ExecuteOkCommand));
            }
        }

        private RelayCommand m_cancelCommand;
        public RelayCommand CancelCommand
        {
            get
            {
                return m_cancelCommand ?? (m_cancelCommand = new RelayCommand(ExecuteCancelCommand));
            }
        }

        private RelayCommand m_downloadLinkCommand;
        public RelayCommand DownloadLinkCommand
        {
            get
            {
                return m_downloadLinkCommand ?? (m_downloadLinkCommand = new RelayCommand(ExecuteDownloadLinkCommand));
            }
        }

        /// <summary>
        /// Assigned in the constructor. It has no change notification, so later assignments are not
        /// pushed to bindings.
        /// </summary>
        public string ErrorText { get; set; }

        /// <summary>
        /// Filled by SoftwareLinkSendedCallback when pipe message 105 arrives. There is no change
        /// notification, but ExecuteDownloadLinkCommand reads it only at click time.
        /// </summary>
        public string Url { get; set; }

        public string PrintOrCancelText
        {
            get
            {
                return ServiceLocator.Get<ILocalizationService>().LocalizeString("STR_VERSION_ERROR_PRINT_CANCEL");
            }
        }

        public string LinkMessagge
        {
            get
            {
                return ServiceLocator.Get<ILocalizationService>().LocalizeString("STR_VERSION_ERROR_DOWNLOAD_LINK");
            }
        }

        public string PreviewNewerErrorMessage
        {
            get
            {
                // Looked up again on every read, and a single space is appended to the localized
                // text.
                return ServiceLocator.Get<ILocalizationService>().LocalizeString("STR_VERSION_ERROR_PREVIEW_NEWER") + Blankspace;
            }
        }

        public string DriverNewerErrorMessage
        {
            get
            {
                return ServiceLocator.Get<ILocalizationService>().LocalizeString("STR_VERSION_ERROR_DRIVER_NEWER") + Blankspace;
            }
        }

        /// <summary>
        /// Read by whoever handles RequestClose to tell the two outcomes apart: false after the
        /// print/OK command, true after cancel.
        /// </summary>
        public bool IsCancelPressed { get; set; }

        public void ExecuteOkCommand(object param)
        {
            IsCancelPressed = false;
            RequestClose?.Invoke(this, null);
        }

        public void ExecuteCancelCommand(object param)
        {
            IsCancelPressed = true;
            RequestClose?.Invoke(this, null);
        }

        public void ExecuteDownloadLinkCommand(object param)
        {
            // Both null and empty count as missing, so an empty string from the driver still opens
            // DefaultUrl.
            if (!string.IsNullOrEmpty(Url))
            {
                Process.Start(new ProcessStartInfo(Url));
            }
            else
            {
                Process.Start(new ProcessStartInfo(DefaultUrl));
            }
        }

        #endregion

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Registers the callback for the download link and tells the driver that the window is ready
        /// </summary>
        private void RegisterCallback()
        {
            // The handler is registered before "Ready" is sent, so a URL the driver sends in reply
            // to message 107 has a handler waiting.
            ServiceLocator.Get<INamedPipesService<object>>().RegisterCallBack(105, (content) => SoftwareLinkSendedCallback(content));
            ServiceLocator.Get<INamedPipesService<object>>().SendMessage(107, "Ready");
        }

        /// <summary>
        /// The driver send the URL to the HostPreview
        /// </summary>
        /// <param name="content"></param>
        private void SoftwareLinkSendedCallback(INamedPipeMessage<object> content)
        {
            // The message content is treated as a pointer to a null-terminated ANSI string, which
            // is copied into a managed string.
            Url = Marshal.PtrToStringAnsi((IntPtr)content.Content);
        }

        #endregion Private Methods
    }
}
