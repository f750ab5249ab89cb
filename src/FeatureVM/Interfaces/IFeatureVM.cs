namespace HostPreview.ViewModel.FeatureVM.Interfaces
{
    using HostPreview.ViewModel.FeatureVM;


    /// <summary>
    /// A print feature as shown in the preview. It raises PropertyChanged so bindings refresh when
    /// its state changes after Update.
    /// </summary>
    public interface IFeatureViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Diaplay name
        /// </summary>
        string DisplayName { get; }

        /// <summary>
        /// Key that identifies the feature in the print settings, kept apart from the localized
        /// DisplayName.
        /// </summary>
        string FeatureName { get; }

        /// <summary>
        /// Selected option
        /// </summary>
        IOptionViewModel SelectedOption { get; }

        /// <summary>
        /// Enabled or Disabled flag
        /// </summary>           
        bool Enabled { get; }

        /// <summary>
        /// Update
        /// </summary>
        void Update();
    }

    /// <summary>
    /// One selectable value of a feature. FeatureName ties the option back to the feature that owns
    /// it.
    /// </summary>
    public interface IOptionViewModel
    {
        /// <summary>
        /// Display name
        /// </summary>
        string DisplayName { get; }

        /// <summary>
        /// Feature nmae
        /// </summary>
        string FeatureName { get; }
    }
}
