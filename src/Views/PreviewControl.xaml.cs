using System.Windows.Controls;

namespace HostPreview.Views
{
    /// <summary>
    /// The preview pane: disabled until the first page is rendered; then its DataContext is the
    /// PreviewVM.
    /// </summary>
    public partial class PreviewControl : UserControl
    {
        public PreviewControl()
        {
            InitializeComponent();
        }
    }
}
