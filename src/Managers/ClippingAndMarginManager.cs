namespace HostPreview.ViewModel.Managers
{
    using Common.Services.Interfaces;
    using HostPreview.AppServices;
    using HostPreview.Common;
    using FENRARIXTuringEnums = ZalroRia.FENRARIXTuringMedias.FENRARIXTuringEnums;
    using System.Linq;
    using System.Windows;
    using Interfaces;
    using Preview;

    /// <summary>
    /// An inmutable class which will handle data operations in charge of the clipping and margins area for image rendering
    /// </summary>
    public class ClippingAndMarginManager
    {
        /// <summary>
        /// Method to determine the bounds of clipping and margins area of the image being rendered.
        /// </summary>
        /// <param name="roll">
        /// Area of the printer that is going to be used.
        /// </param>
        /// <param name="marginsLayoutType">
        /// In this parameter, user's perfference for Print Area with Default layout or Extended Layout.
        /// </param>
        /// <param name="printerMargins">
        /// Margins of the printer.
        /// </param>
        /// <param name="isPDF">
        /// Indicates if current job is a PDF file or another type of image (all PDF's has already this margins).
        /// </param>
        /// <param name="showHorizontalCutter">
        /// User's preference on week to show Horizontal Cutter
        /// </param>
        /// <param name="showVerticalCutter">
        /// User's Preference on if the cutter should be shown
        /// </param>
        public void AddClipAndMarginAreas(IPreviewItemVM roll,
                                          FENRARIXTuringEnums.EMarginsLayout marginsLayoutType,
                                          double printerMargins,
                                          bool isPDF,
                                          FENRARIXTuringEnums.ECutter showHorizontalCutter = FENRARIXTuringEnums.ECutter.Off,
                                          FENRARIXTuringEnums.EOnOff showVerticalCutter = FENRARIXTuringEnums.EOnOff.Off,
                                          FENRARIXTuringEnums.EOnOff showCropLines = FENRARIXTuringEnums.EOnOff.Off,
                                          FENRARIXTuringEnums.EOnOff removeBlankAreas = FENRARIXTuringEnums.EOnOff.Off,
                                          FENRARIXTuringEnums.ERotate rotation = FENRARIXTuringEnums.ERotate.RotateOff)
        {
            var drawingWidth = 0.0;
            // Items made by an earlier call are removed first so repeated calls do not stack
            // strips; ToList takes a copy so removing from Children while iterating is allowed.
            roll.Children.ToList().FindAll(item => item.Name.CompareTo("Clipping") == 0 || item.Name.CompareTo("PageWithMargins") == 0)
                .ForEach(item => roll.Children.Remove(item));

            var page = (PreviewItemVM)roll.Children.FirstOrDefault(item => item.Name.CompareTo("Image") == 0);
            var printArea = roll;
            // With no "Image" child nothing is added, though the old clipping items have already
            // been removed.
            if (page == null)
                return;

            bool isMarginsLayoutDefault = marginsLayoutType == FENRARIXTuringEnums.EMarginsLayout.PrintableWithMargins;
            bool isImageTrimBlankAreasEnabled = removeBlankAreas == FENRARIXTuringEnums.EOnOff.On;
            // If the printer sends to the HostPreview the page INCLUDING its margins, it's necessary to resize the Image by its margins 
            if (!isMarginsLayoutDefault && (isPDF || isImageTrimBlankAreasEnabled))
            {
                // The image is pushed in by the margin on both axes and wrapped in a
                // "PageWithMargins" frame. With margins 10 and an image of 100 x 200, the frame is
                // 120 x 220 at X = image X - 10 and Y = 0. From here on "page" is that frame.
                page.Y = printerMargins;
                page.X = this.GetXPosition(printArea.Width, page.Width, printerMargins);
                var clippingPage = new PreviewItemVM
                {
                    Name = "PageWithMargins",
                    X = page.X - printerMargins,
                    Y = 0,
                    Width = page.Width + (2 * printerMargins),
                    Height = page.Height + (2 * printerMargins)
                };

                roll.Children.Add(clippingPage);
                page = clippingPage;
            }
            else
                page.X = this.GetXPosition(printArea.Width, page.Width, 0);

            // Cutters and crop lines are decided against the frame when one was made, otherwise
            // against the image.
            this.ShowCutters(page, roll, showHorizontalCutter == FENRARIXTuringEnums.ECutter.On, showVerticalCutter == FENRARIXTuringEnums.EOnOff.On, showCropLines == FENRARIXTuringEnums.EOnOff.On);

            // In the default layout four margin strips are drawn inside the page and the
            // outside-surface check is skipped. With width 500, height H and margins 10: left
            // strip at X 0, 10 wide and H - 10 high; top strip at X 10, 490 wide and 10 high;
            // right strip at X 490; bottom strip at Y H - 10, 500 wide.
            if (marginsLayoutType == FENRARIXTuringEnums.EMarginsLayout.PrintableWithMargins)
            {
                // A page starting left of the surface is clamped to X 0, and a page wider than the
                // surface is cut to the surface width.
                var xpos = page.X < 0 ? 0 : page.X;
                double width = page.Width < printArea.Width ? page.Width : printArea.Width;

                roll.Children.Add(new PreviewItemVM
                {
                    Name = "Clipping",
                    X = xpos + drawingWidth,
                    Y = 0,
                    Width = printerMargins,
                    Height = page.Height - printerMargins
                });

                roll.Children.Add(new PreviewItemVM
                {
                    Name = "Clipping",
                    X = xpos + drawingWidth + printerMargins,
                    Y = 0,
                    Width = width - printerMargins,
                    Height = printerMargins
                });

                roll.Children.Add(new PreviewItemVM
                {
                    Name = "Clipping",
                    X = xpos + drawingWidth + width - printerMargins,
                    Y = 0,
                    Width = printerMargins,
                    Height = page.Height - printerMargins
                });

                roll.Children.Add(new PreviewItemVM
                {
                    Name = "Clipping",
                    X = xpos + drawingWidth,
                    Y = page.Height - printerMargins,
                    Width = width,
                    Height = printerMargins
                });

                return;
            }

            Rect imageRect = new Rect(page.X, page.Y, page.Width, page.Height);
            // A tolerance of zero means any overhang, however small, counts as clipped.
            double rollClippingTolerance = 0;

            // Each overhang strip is widened by the margin toward the inside of the surface, so
            // the marked zone covers the unprintable margin as well.
            if (IsPageOutsideSurface(imageRect, printArea.Width, printArea.Height, rollClippingTolerance, out Rect leftClipping, out Rect rightClipping, out Rect topClipping, out Rect bottomClipping))
            {
                // A side that does not overhang stays an empty rectangle and adds no item.
                if (leftClipping.Width != 0 && leftClipping.Height != 0)
                {
                    roll.Children.Add(new PreviewItemVM
                    {
                        Name = "Clipping",
                        X = leftClipping.X,
                        Y = leftClipping.Y,
                        Width = leftClipping.Width + printerMargins,
                        Height = leftClipping.Height
                    });
                }

                if (rightClipping.Width != 0 && rightClipping.Height != 0)
                {
                    roll.Children.Add(new PreviewItemVM
                    {
                        Name = "Clipping",
                        X = rightClipping.X - printerMargins,
                        Y = rightClipping.Y,
                        Width = rightClipping.Width + printerMargins,
                        Height = rightClipping.Height
                    });
                }

                if (topClipping.Width != 0 && topClipping.Height != 0)
                {
                    roll.Children.Add(new PreviewItemVM
                    {
                        Name = "Clipping",
                        X = topClipping.X,
                        Y = topClipping.Y,
                        Width = topClipping.Width,
                        Height = topClipping.Height + printerMargins
                    });
                }

                if (bottomClipping.Width != 0 && bottomClipping.Height != 0)
                {
                    roll.Children.Add(new PreviewItemVM
                    {
                        Name = "Clipping",
                        X = bottomClipping.X,
                        Y = bottomClipping.Y - printerMargins,
                        Width = bottomClipping.Width,
                        Height = bottomClipping.Height + printerMargins
                    });
                }
            }
        }

        /// <summary>
        /// Initialices the "cutter" necessaries for the drawing, usually pinted at the top or down of the real Image, Many times it's used to trim the image
        /// and is the easier way for a user to know where is the printer going to cut the image.
        /// </summary>
        /// <param name="page">
        /// The image being render.
        /// </param>
        /// <param name="printArea">
        /// The real Printable area of the printer.
        /// </param>
        /// <param name="showHorizontalCutter">
        /// User's Preference on if the cutter should be shown
        /// </param>
        /// <param name="showVerticalCutter">
        /// User's Preference on if the vertical trimmers should be shown
        /// </param>
        /// <param name="showCropLines">
        /// User's Preference on if the crop lines should be shown
        /// </param>
        private void ShowCutters(PreviewItemVM page, IPreviewItemVM printArea, bool showHorizontalCutter = false, bool showVerticalCutter = false, bool showCropLines = false)
        {
            // Calculate the Rectangle of the Printer's Printable Area
            var printerArea = new Rect(0, 0, System.Math.Abs(printArea.Width), System.Math.Abs(printArea.Height));

            // Calculate the Rectangle of the Image from the HostPreview
            var imageArea = new Rect(GetXPosition(printerArea.Width, page.Width, 0), 0, System.Math.Abs(page.Width), System.Math.Abs(page.Height));

            // Manage to Show or not the different Cutters
            if (showHorizontalCutter)
            {
                // Horizontal Cutter is allways visible when the user select to trim the image
                printArea.ShowBottomHorizontalCutter = true;

                // Vertical trimmers are only shown together with the horizontal cutter. The right
                // one shows when the image ends before the printer's right edge, the left one when
                // it starts after X 0.
                if (showVerticalCutter)
                {
                    var showRight = imageArea.BottomRight.X < printerArea.BottomRight.X;
                    page.ShowRightVTrimmer = showRight;

                    var showLeft = imageArea.X > printerArea.X;
                    page.ShowLeftVTrimmer = showLeft;
                }
            }

            if (showCropLines)
            {
                var showRight = imageArea.BottomRight.X < printerArea.BottomRight.X;
                page.ShowRightCuttingLine = showRight;

                var showLeft = imageArea.X > printerArea.X;
                page.ShowLeftCuttingLine = showLeft;

                if (!showHorizontalCutter)
                {
                    var showBottom = imageArea.BottomRight.Y < printerArea.BottomRight.Y;
                    page.ShowBottomCuttingLine = showBottom;
                }
            }
        }

        /// <summary>
        /// Calculates the positions on X axis the image should be printed depending on the user's alignment preference
        /// </summary>
        /// <param name="surfaceWidth">
        /// Width from the printable area of the printer
        /// </param>
        /// <param name="imageWidth">
        /// Desired image's width.
        /// </param>
        /// <param name="printerMargins">
        /// Printer's available margins.
        /// </param>
        /// <returns>
        /// Margin from X axis to the ideal location of the image. Depending on the user's preference, the image could be at the center of at a side
        /// of the printer.
        /// </returns>
        private double GetXPosition(double surfaceWidth, double imageWidth, double printerMargins)
        {
            // This variable will count HostPreview Margins
            var xPosition = printerMargins;
            // The alignment is read from the driver on every call, so a driver change takes effect
            // on the next layout.
            var alignment = ServiceLocator.Get<ITuringService>().DriverFeaturesValues.Alignment;

            // Any alignment other than Center or Right returns printerMargins unchanged.
            switch (alignment)
            {
                case FENRARIXTuringEnums.EAlignment.Center:
                    // For a surface of 1000, an image of 600 and margins 0, this gives X = 500 -
                    // 300 = 200.
                    xPosition = (surfaceWidth / 2) - (imageWidth / 2);
                    break;

                case FENRARIXTuringEnums.EAlignment.Right:
                    // For a surface of 1000, an image of 600 and margins 0, this gives X = 1000 -
                    // 0 - 600 = 400, so the image ends at the surface's far edge.
                    xPosition = (surfaceWidth) - (printerMargins) - imageWidth;
                    break;
            }

            return xPosition;
        }

        /// <summary>
        /// Determines where the image is being rendered partrially outside of the surface of the printer and calculates out of bounds areas
        /// </summary>
        /// <param name="page">
        /// Image's size on Pixels
        /// </param>
        /// <param name="paperWidth">
        /// Surface's Width in Pixels.
        /// </param>
        /// <param name="paperHeight">
        /// Surface's Height in Pixels.
        /// </param>
        /// <param name="rollClippingTolerance">
        /// Printer's Margins
        /// </param>
        /// <param name="leftClipping">
        /// Area outside of Left boundary of the Surface
        /// </param>
        /// <param name="rightClipping">
        /// Area outside of Right boundary of the Surface
        /// </param>
        /// <param name="topClipping">
        /// Area outside of Top boundary of the Surface
        /// </param>
        /// <param name="bottomClipping">
        /// Area outside of Bottom boundary of the Surface
        /// </param>
        /// <returns>
        /// True if the image is clipped, False in the other case.
        /// </returns>
        private bool IsPageOutsideSurface(Rect page, double paperWidth, double paperHeight, double rollClippingTolerance, out Rect leftClipping, out Rect rightClipping, out Rect topClipping, out Rect bottomClipping)
        {
            var isClipped = false;

            // All four outputs start empty, so callers can test Width or Height against zero for a
            // side that does not overhang.
            leftClipping = new Rect(0, 0, 0, 0);
            rightClipping = new Rect(0, 0, 0, 0);
            bottomClipping = new Rect(0, 0, 0, 0);
            topClipping = new Rect(0, 0, 0, 0);

            if (page.Left < -rollClippingTolerance)
            {
                // With Left = -30 and tolerance 0, the strip is X -30, 30 wide and as high as the
                // page.
                var leftA = new Rect(page.Left, page.Top, -page.Left - rollClippingTolerance, page.Height);
                if (System.Math.Abs(leftClipping.Width) < double.Epsilon)
                {
                    leftClipping = leftA;
                }
                isClipped = true;
            }

            if (page.Right > paperWidth + rollClippingTolerance)
            {
                var rightA = new Rect(paperWidth + rollClippingTolerance, page.Top, page.Right - paperWidth - rollClippingTolerance, page.Height);
                if (System.Math.Abs(rightClipping.Width) < double.Epsilon)
                {
                    rightClipping = rightA;
                }
                isClipped = true;
            }

            if (page.Top < -rollClippingTolerance)
            {
                // The top and bottom strips span the whole page width, so at the corners they
                // overlap the side strips.
                var topA = new Rect(page.Left, page.Top, page.Width, -page.Top - rollClippingTolerance);
                if (System.Math.Abs(topClipping.Height) < double.Epsilon)
                {
                    topClipping = topA;
                }
                isClipped = true;
            }


            if (page.Bottom > paperHeight + rollClippingTolerance)
            {
                var bottomA = new Rect(page.Left, paperHeight + rollClippingTolerance, page.Width, page.Bottom - paperHeight - rollClippingTolerance);
                if (System.Math.Abs(bottomClipping.Height) < double.Epsilon)
                {
                    bottomClipping = bottomA;
                }
                isClipped = true;
            }

            return isClipped;
        }
    }
}
