namespace HostPreview.ViewModel.Interfaces
{
    using HostPreview.ViewModel.Preview;
    using HostPreview.ViewModel.Settings;

    /// <summary>
    /// Interface for the Main Host Preview VM
    /// </summary>
    public interface IMainHostPreviewVM : IMainPreviewWindow
    {
        /// <summary>
        /// Get the preview VM
        /// </summary>
        PreviewVM Preview { get; }

        /// <summary>
        /// Get the settings VM
        /// </summary>
        SettingsVM Settings { get; }

    }
}
