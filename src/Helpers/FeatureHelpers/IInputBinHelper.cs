namespace HostPreview.ViewModel.Helpers.FeatureHelpers
{
    using HostPreview.ViewModel.FeatureVM;
    using System.Collections.ObjectModel;

    /// <summary>
    /// Input bin helper
    /// </summary>
    public interface IInputBinHelper
    {
        /// <summary>
        /// Get the option list that need to be displayed
        /// </summary>
        /// <returns>option list</returns>
        ObservableCollection<PaperSourceOptionViewModel> GetOptionList();
    }
}
