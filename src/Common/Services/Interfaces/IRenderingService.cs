using System;
using System.Windows.Media.Imaging;
using HostPreview.Model.DriverTypes;
using HostPreview.Rendering.Events;

namespace HostPreview.Common.Services.Interfaces
{
    /// <summary>
    /// Renders the spooled document into page images.
    /// </summary>
    public interface IRenderingService
    {
        /// <summary>
        /// Raised when rendering ends, with the first page.
        /// </summary>
        event Action<RenderizationEventArgs, BitmapSource> RenderizeImageCompleted;

        void RenderizeImage(EPdl pdl, string path);

        int GetNumberOfPages();

        /// <summary>
        /// The page at a 0-based index.
        /// </summary>
        BitmapSource GetPage(int index);
    }
}
