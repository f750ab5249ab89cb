// Stand-in for the document renderer, which cannot be had. It renders no content: one blank white
// page image a page of the document (for PDF, a page a page object; one page for the other page
// languages), sized from the document's first MediaBox, else from the job's paper size.
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using HostPreview.Common.Services.Interfaces;
using HostPreview.Model.DriverTypes;
using HostPreview.Rendering.Events;
using HostPreview.ViewModel.Helpers;
using HostPreview.ViewModel.Helpers.Preview;

namespace HostPreview.Rendering
{
    public class RenderingService : IRenderingService
    {
        private static readonly Regex PageObject = new Regex(@"/Type\s*/Page(?![A-Za-z])");
        private static readonly Regex MediaBox = new Regex(@"/MediaBox\s*\[\s*([-\d.]+)\s+([-\d.]+)\s+([-\d.]+)\s+([-\d.]+)");

        private int m_pages;
        private int m_pixelWidth;
        private int m_pixelHeight;

        public event Action<RenderizationEventArgs, BitmapSource> RenderizeImageCompleted;

        public void RenderizeImage(EPdl pdl, string path)
        {
            var document = pdl == EPdl.PDF_PS ? Encoding.GetEncoding(28591).GetString(File.ReadAllBytes(path)) : string.Empty;
            m_pages = Math.Max(1, PageObject.Matches(document).Count);
            var box = MediaBox.Match(document);
            if (box.Success)
            {
                // PDF pages are rendered at their real size: points to pixels at 96 to the inch.
                var corners = box.Groups.Cast<Group>().Skip(1).Select(group => double.Parse(group.Value, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
                m_pixelWidth = (int)Math.Round(Math.Abs(corners[2] - corners[0]) * 96 / 72);
                m_pixelHeight = (int)Math.Round(Math.Abs(corners[3] - corners[1]) * 96 / 72);
            }
            else
            {
                var measures = HostPreviewHelper.Instance.DocumentMeasures;
                m_pixelWidth = (int)Math.Round(UnitsHelper.MicronsToInches(measures.Item1) * UnitsHelper.ScaleFactorInches / UnitsHelper.RenderedScaleFactor);
                m_pixelHeight = (int)Math.Round(UnitsHelper.MicronsToInches(measures.Item2) * UnitsHelper.ScaleFactorInches / UnitsHelper.RenderedScaleFactor);
            }
            RenderizeImageCompleted?.Invoke(new RenderizationEventArgs { IsCompleted = true }, GetPage(0));
        }

        public int GetNumberOfPages()
        {
            return m_pages;
        }

        /// <summary>
        /// Every page is blank and of the same size.
        /// </summary>
        public BitmapSource GetPage(int index)
        {
            int stride = (m_pixelWidth + 7) / 8;
            var white = Enumerable.Repeat((byte)0xFF, stride * m_pixelHeight).ToArray();
            var page = BitmapSource.Create(m_pixelWidth, m_pixelHeight, 96, 96, PixelFormats.BlackWhite, null, white, stride);
            page.Freeze();
            return page;
        }
    }
}
