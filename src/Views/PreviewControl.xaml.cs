using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using Com.Hp.Ppsg.Lfp.HpWpf.Controls;
using HostPreview.ViewModel.Helpers.Preview;
using HostPreview.ViewModel.Preview;

namespace HostPreview.Views
{
    /// <summary>
    /// The preview pane: disabled until the first page is rendered; then its DataContext is the
    /// PreviewVM. A click on the roll zooms with the zoom tools, a drag pans with the pan tool, and
    /// the rulers are marked in the PreviewVM's units.
    /// </summary>
    public partial class PreviewControl : UserControl
    {
        private Point m_panStart;
        private Point m_panStartOffset;

        public PreviewControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Zoom in takes the next step above the zoom (0, the real size, counts as 100), zoom out
        /// the next below; at either end the zoom stays. Pan starts a drag.
        /// </summary>
        private void OnRollMouseDown(object sender, MouseButtonEventArgs e)
        {
            var preview = (PreviewVM)DataContext;
            var zoom = preview.ZoomPercentage > 0 ? preview.ZoomPercentage : 100;
            switch (preview.Tool)
            {
                case PreviewTool.ZoomIn:
                    preview.ZoomPercentage = preview.PercentualZoomSteps.Where(step => step > zoom).DefaultIfEmpty(zoom).Min();
                    break;
                case PreviewTool.ZoomOut:
                    preview.ZoomPercentage = preview.PercentualZoomSteps.Where(step => step < zoom).DefaultIfEmpty(zoom).Max();
                    break;
                case PreviewTool.Pan:
                    m_panStart = e.GetPosition(Scroller);
                    m_panStartOffset = new Point(Scroller.HorizontalOffset, Scroller.VerticalOffset);
                    RollArea.CaptureMouse();
                    break;
            }
        }

        /// <summary>
        /// While a pan drag lasts, the view scrolls with the mouse.
        /// </summary>
        private void OnRollMouseMove(object sender, MouseEventArgs e)
        {
            if (RollArea.IsMouseCaptured)
            {
                var position = e.GetPosition(Scroller);
                Scroller.ScrollToHorizontalOffset(m_panStartOffset.X - (position.X - m_panStart.X));
                Scroller.ScrollToVerticalOffset(m_panStartOffset.Y - (position.Y - m_panStart.Y));
            }
        }

        private void OnRollMouseUp(object sender, MouseButtonEventArgs e)
        {
            RollArea.ReleaseMouseCapture();
        }

        /// <summary>
        /// Marks the rulers along the roll every centimetre or inch, in the roll's units (96 to the
        /// inch), whenever the roll's size changes.
        /// </summary>
        private void OnRollSizeChanged(object sender, SizeChangedEventArgs e)
        {
            var preview = DataContext as PreviewVM;
            if (preview == null)
            {
                return;
            }
            var unit = preview.RulerUnits == RulerUnit.Centimeters ? UnitsHelper.ScaleFactorMm * 10 : UnitsHelper.ScaleFactorInches;
            MarkRuler(TopRuler, e.NewSize.Width, unit, true);
            MarkRuler(LeftRuler, e.NewSize.Height, unit, false);
        }

        private static void MarkRuler(Canvas ruler, double length, double unit, bool alongTop)
        {
            ruler.Children.Clear();
            for (var number = 0; number * unit <= length; number++)
            {
                var position = number * unit;
                ruler.Children.Add(alongTop
                    ? new Line { X1 = position, X2 = position, Y1 = 12, Y2 = 20, Stroke = Brushes.Black }
                    : new Line { X1 = 16, X2 = 24, Y1 = position, Y2 = position, Stroke = Brushes.Black });
                var text = new TextBlock { Text = number.ToString(), FontSize = 8 };
                Canvas.SetLeft(text, alongTop ? position + 2 : 0);
                Canvas.SetTop(text, alongTop ? 0 : position + 2);
                ruler.Children.Add(text);
            }
        }
    }
}
