/*
 * Static unit conversions among microns, millimetres, inches and pixels for the preview, plus
 * screen scale factors and the current region's metric setting. Conversions go through 25.4
 * between inches and millimetres and 1000 between millimetres and microns. The conversions from
 * microns round to two decimals.
 */
using System;
using System.Globalization;

namespace HostPreview.ViewModel.Helpers.Preview
{
    public class UnitsHelper
    {

        #region properties
        /// <summary>
        /// 1 for PDF and 2 for other formats; RenderedScaledToOriginal multiplies by it.
        /// </summary>
        public static double RenderedScaleFactor => HostPreviewHelper.Instance.IsPDF ? 1 : 2;

        /// <summary>
        /// Equals 96 divided by 25.4, the millimetre counterpart of ScaleFactorInches.
        /// </summary>
        public static double ScaleFactorMm { get; } = 3.7795275590551185;

        public static double ScaleFactorInches { get; } = 96;
        #endregion

        #region public methods
        public static bool IsMetric => RegionInfo.CurrentRegion.IsMetric;

        public static double MillimetersToInches(double value)
        {
            return value * ConversionFactorMM;
        }

        public static double MicronsToMm(double microns)
        {
            return Math.Round(microns / ConversionFactorMMtoMicron, 2);
        }

        public static double MicronsToInches(double microns)
        {
            // Example: 25400 divided by 25400 gives 1.00.
            return Math.Round(microns / (ConversionFactorMMtoMicron * ConversionFactorInches), 2);
        }

        public static double MillimetersToMicrons(double value)
        {
            return value * ConversionFactorMMtoMicron;
        }

        public static double InchesToMillimeters(double value)
        {
            return value * ConversionFactorInches;
        }

        public static double PixelsToInches(double pixels, double dpi)
        {
            return pixels / dpi;
        }

        public static double PixelsToMM(double pixels, double dpi)
        {
            // Example: 96 pixels at 96 dpi gives 25.4.
            return pixels * ConversionFactorInches / dpi;
        }

        public static double PixelsToMicron(double pixels, double dpi)
        {
            return pixels * ConversionFactorInches * ConversionFactorMMtoMicron / dpi;
        }

        public static double RenderedScaledToOriginal(double value) => value * RenderedScaleFactor;



        #endregion
        #region private properties

        /// <summary>
        /// Equals 1 divided by 25.4, so MillimetersToInches turns 25.4 into about 1.
        /// </summary>
        private static readonly double ConversionFactorMM = 0.0393700787;

        private static readonly double ConversionFactorInches = 25.4;

        private static readonly double ConversionFactorMMtoMicron = 1000;

        #endregion
    }
}
