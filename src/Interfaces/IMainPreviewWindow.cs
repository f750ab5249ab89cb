namespace HostPreview.ViewModel.Interfaces
{
    using System.ComponentModel;

    /// <summary>
    /// Lets the view model close its window. Setting IsCancelPressed before RequestClose tells the
    /// window how it was closed.
    /// </summary>
    public interface IMainPreviewWindow
    {
        /// <summary>
        /// bool value varibale to checkcancel
        /// </summary>
        bool IsCancelPressed { get; set; }

        /// <summary>
        /// Handler to request the closing of the main window
        /// </summary>
        CancelEventHandler RequestClose { get; set; }
    }
}
