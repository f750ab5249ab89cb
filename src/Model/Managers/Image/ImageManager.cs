using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using HostPreview.AppServices;
using HostPreview.Common.Services.Interfaces;
using ZalroRia.FENRARIXTuringMedias.FENRARIXTuringEnums;

namespace HostPreview.Model.Managers.Image
{
    /// <summary>
    /// Makes the preview image of the current page: its blank areas removed when the job removes
    /// them, at the scale, turned to the rotation and in the colour mode. It keeps the page and
    /// each of these, so a call that changes one keeps the others, and every image is made again
    /// from the kept page. Measures come in microns; images are in rendered pixels, 96 to the inch
    /// of the real size, half that for jobs that are not PDF.
    /// </summary>
    public class ImageManager : IImageManager
    {
        private const double MicronsPerInch = 25400;
        private const double PixelsPerInch = 96;
        /// <summary>
        /// Grey levels from here up count as blank paper.
        /// </summary>
        private const byte WhiteLevel = 250;

        private BitmapSource m_page;
        private Tuple<double, double> m_documentMeasures;
        private Tuple<double, double> m_contentRatio;
        private double m_renderedScale;
        private double m_scaleX;
        private double m_scaleY;
        private ERotate m_rotate;
        private EOutputColor m_colorMode;

        /// <summary>
        /// The first page at the job's scale (its percentage, else fitted to its fit-to paper),
        /// rotation and colour mode; gridSize is the width and height ratios left after the blank
        /// areas are removed.
        /// </summary>
        public BitmapSource InitialImage(BitmapSource image, double rollWidth, double printerMargin, bool isPdf, Tuple<double, double> documentMeasures,
            int scaleValue, int scalingPercentage, Tuple<double, double> fitToMeasures, out Tuple<double, double> gridSize)
        {
            var features = ServiceLocator.Get<ITuringService>().DriverFeaturesValues;
            m_renderedScale = isPdf ? 1 : 0.5;
            m_rotate = features.Rotate;
            m_colorMode = features.OutputColor;
            gridSize = KeepPage(image, documentMeasures);
            if (scalingPercentage > 0)
            {
                ScaleTo(new Tuple<double, double>(documentMeasures.Item1 * scalingPercentage / 100, documentMeasures.Item2 * scalingPercentage / 100), true);
            }
            else
            {
                // A fit-to paper of the size table is fitted to its measures; the custom size, to
                // the job's fit-to measures.
                var paper = FeatureOptionDictionary.DocumentSize[(EMediaSize)scaleValue];
                ScaleTo(string.IsNullOrEmpty(paper.PaperName) ? fitToMeasures : new Tuple<double, double>(paper.PaperWidth, paper.PaperHeight), false);
            }
            return Produce();
        }

        /// <summary>
        /// A new page, with the kept scale and colour mode, turned to the rotation.
        /// </summary>
        public BitmapSource TransformImage(BitmapSource page, double rollWidth, Tuple<double, double> documentMeasures, ERotate rotate, out Tuple<double, double> ratioAfterRba)
        {
            ratioAfterRba = KeepPage(page, documentMeasures);
            m_rotate = rotate;
            return Produce();
        }

        /// <summary>
        /// The kept image turned to the rotation; size, in the caller's units, is swapped for a
        /// quarter turn. A quarter turn that makes the image wider than the roll is not made: ok is
        /// false and the image comes back as it was.
        /// </summary>
        public BitmapSource GetRotatedImage(BitmapSource image, ERotate rotate, double rollWidth, ref Tuple<double, double> size, ref bool ok)
        {
            bool quarterTurn = ((int)rotate - (int)m_rotate) % 2 != 0;
            ok = !quarterTurn || size.Item2 <= rollWidth;
            if (!ok)
            {
                return image;
            }

            m_rotate = rotate;
            size = quarterTurn ? new Tuple<double, double>(size.Item2, size.Item1) : size;
            return Produce();
        }

        /// <summary>
        /// The kept page, unturned, sized to the measures when fitting to a percentage (a
        /// percentage option's measures are the document's at that percentage), else fitted inside
        /// them keeping its proportions; scaledRendered is its size.
        /// </summary>
        public BitmapSource GetScaleImage(int scaleValue, Tuple<double, double> fittingMeasures, bool isFittingToPercentage, out Tuple<double, double> scaledRendered)
        {
            ScaleTo(fittingMeasures, isFittingToPercentage);
            m_rotate = ERotate.RotateOff;
            var scaled = Produce();
            scaledRendered = new Tuple<double, double>(scaled.Width, scaled.Height);
            return scaled;
        }

        /// <summary>
        /// The kept image in the colour mode: made again from the kept page, since a grey image
        /// cannot be turned back to colour.
        /// </summary>
        public BitmapSource GetColorModeImage(BitmapSource image, EOutputColor colorMode)
        {
            m_colorMode = colorMode;
            return Produce();
        }

        /// <summary>
        /// Keeps the page, cropped to its non-white content when the job removes blank areas, and
        /// returns the width and height ratios that are left.
        /// </summary>
        private Tuple<double, double> KeepPage(BitmapSource page, Tuple<double, double> documentMeasures)
        {
            m_documentMeasures = documentMeasures;
            m_page = page;
            m_contentRatio = new Tuple<double, double>(1, 1);
            if (ServiceLocator.Get<ITuringService>().DriverFeaturesValues.RemoveBlankAreas == EOnOff.On)
            {
                var content = ContentBounds(page);
                if (!content.IsEmpty)
                {
                    m_page = new CroppedBitmap(page, content);
                    m_contentRatio = new Tuple<double, double>((double)content.Width / page.PixelWidth, (double)content.Height / page.PixelHeight);
                }
            }
            return m_contentRatio;
        }

        private static Int32Rect ContentBounds(BitmapSource page)
        {
            var grey = new FormatConvertedBitmap(page, PixelFormats.Gray8, null, 0);
            int width = grey.PixelWidth, height = grey.PixelHeight;
            var pixels = new byte[width * height];
            grey.CopyPixels(pixels, width, 0);

            int left = width, top = height, right = -1, bottom = -1;
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    if (pixels[y * width + x] < WhiteLevel)
                    {
                        left = Math.Min(left, x);
                        right = Math.Max(right, x);
                        top = Math.Min(top, y);
                        bottom = y;
                    }
                }
            }
            return right < 0 ? Int32Rect.Empty : new Int32Rect(left, top, right - left + 1, bottom - top + 1);
        }

        /// <summary>
        /// The scale of the document on each axis: exactly to the measures when stretching, else
        /// the largest that fits inside them.
        /// </summary>
        private void ScaleTo(Tuple<double, double> measures, bool stretch)
        {
            m_scaleX = measures.Item1 / m_documentMeasures.Item1;
            m_scaleY = measures.Item2 / m_documentMeasures.Item2;
            if (!stretch)
            {
                m_scaleX = m_scaleY = Math.Min(m_scaleX, m_scaleY);
            }
        }

        private BitmapSource Produce()
        {
            double width = ToRenderedPixels(m_documentMeasures.Item1 * m_contentRatio.Item1 * m_scaleX);
            double height = ToRenderedPixels(m_documentMeasures.Item2 * m_contentRatio.Item2 * m_scaleY);
            BitmapSource image = new TransformedBitmap(m_page, new ScaleTransform(width / m_page.Width, height / m_page.Height));
            if (m_rotate != ERotate.RotateOff)
            {
                image = new TransformedBitmap(image, new RotateTransform(90 * (int)m_rotate));
            }
            if (m_colorMode != EOutputColor.Color)
            {
                image = new FormatConvertedBitmap(image, m_colorMode == EOutputColor.Grayscale ? PixelFormats.Gray8 : PixelFormats.BlackWhite, null, 0);
            }
            image.Freeze();
            return image;
        }

        private double ToRenderedPixels(double microns)
        {
            return microns / MicronsPerInch * PixelsPerInch * m_renderedScale;
        }
    }
}
