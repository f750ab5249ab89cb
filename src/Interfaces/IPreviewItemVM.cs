/*
 * Describes one bindable preview item: its size, position, name, numeric ID, bitmap and child
 * items of the same type, with changes observable through PropertyChanged.
 */
namespace HostPreview.ViewModel.Interfaces
{
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Windows.Media.Imaging;

    /// <summary>
    /// Interface
    /// </summary>
    public interface IPreviewItemVM : INotifyPropertyChanged
    {
        double Width { get; set; }

        double Height { get; set; }

        string Name { get; set; }

        /// <summary>
        /// Child items share this interface, so items can nest into a tree.
        /// </summary>
        ObservableCollection<IPreviewItemVM> Children { get; set; }

        double X { get; set; }

        double Y { get; set; }

        BitmapSource ImageSource { get; set; }

        int ID { get; set; }

        bool ShowBottomHorizontalCutter { get; set; }

        bool AbsoluteCoordinates { get; set; }

        bool ClipToBounds { get; set; }
    }
}
