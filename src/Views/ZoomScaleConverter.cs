using System;
using System.Globalization;
using System.Windows.Data;

namespace HostPreview.Views
{
    /// <summary>
    /// Turns the preview's zoom percentage into a scale; no zoom chosen yet (0) is the real size.
    /// </summary>
    public class ZoomScaleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var percentage = (double)value;
            return percentage > 0 ? percentage / 100 : 1.0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
