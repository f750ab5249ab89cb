/*
 * The image steps of the preview. Width and height travel as (width, height) tuples, and several
 * results come back through out or ref parameters beside the returned image.
 */
using System;
using System.Windows.Media.Imaging;
using ZalroRia.FENRARIXTuringMedias.FENRARIXTuringEnums;

namespace HostPreview.Model.Managers.Image
{
    /// <summary>
    /// Turns the rendered pages into the preview image.
    /// </summary>
    public interface IImageManager
    {
        /// <summary>
        /// In ImageManager, when scalingPercentage is not positive, scaleValue is taken as an
        /// EMediaSize key into FeatureOptionDictionary.DocumentSize.
        /// </summary>
        BitmapSource InitialImage(BitmapSource image, double rollWidth, double printerMargin, bool isPdf, Tuple<double, double> documentMeasures,
            int scaleValue, int scalingPercentage, Tuple<double, double> fitToMeasures, out Tuple<double, double> gridSize);

        BitmapSource TransformImage(BitmapSource page, double rollWidth, Tuple<double, double> documentMeasures, ERotate rotate, out Tuple<double, double> ratioAfterRba);

        BitmapSource GetRotatedImage(BitmapSource image, ERotate rotate, double rollWidth, ref Tuple<double, double> size, ref bool ok);

        BitmapSource GetScaleImage(int scaleValue, Tuple<double, double> fittingMeasures, bool isFittingToPercentage, out Tuple<double, double> scaledRendered);

        BitmapSource GetColorModeImage(BitmapSource image, EOutputColor colorMode);
    }
}
