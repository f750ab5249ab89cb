using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using ZalroRia.FENRARIXTuringMedias.FENRARIXTuringEnums;
using HostPreview.AppServices;
using HostPreview.AppServices.Log;
using HostPreview.AppServices.Localization;
using HostPreview.Common.Services.Interfaces;
using HostPreview.Model.Managers.Image;
using HostPreview.ViewModel.FeatureVM;
using HostPreview.ViewModel.Helpers;
using HostPreview.ViewModel.Helpers.Preview;
using HostPreview.ViewModel.Interfaces;
using HostPreview.ViewModel.Managers;
using Com.Hp.Ppsg.Lfp.HpWpf.Controls;

namespace HostPreview.ViewModel.Preview
{
    /// <summary>
    /// View model for the preview pane: owns a roll item with the page image as its child, tracks
    /// the current page, rotation, scaling and colour mode, and re-applies clipping and margin
    /// areas after every image change.
    /// </summary>
    public class PreviewVM : INotifyPropertyChanged
    {
        private readonly HostPreviewHelper m_helper;
        /// <summary>
        /// Read once, when the first render completes: the view model is made before the driver's
        /// job arrives. A later change to the blank-area option in the helper is not seen by this
        /// instance.
        /// </summary>
        private bool m_rbaOn;
        private EMarginsLayout m_jobMarginsLayout;
        private IPreviewItemVM m_roll;
        private IRenderingService m_rendersvc;
        private PreviewItemVM m_surface;
        private PreviewItemVM m_image;
        private bool m_hideRulers;
        private PreviewTool m_tool;
        private ObservableCollection <double> m_percentualZoomSteps;
        private double m_zoomPercentage;
        private string m_docTitle;
        private int m_page;
        private int m_totalPages;
        private string m_pagesText;
        private RelayCommand m_panToolCommand;
        private RelayCommand m_zoomInToolCommand;
        private RelayCommand m_zoomOutToolCommand;
        private RelayCommand m_nextPageCommand;
        private RelayCommand m_prevPageCommand;
        private bool m_showBorder;
        /// <summary>
        /// A single backslash, used to strip a Windows-style directory path from the document
        /// title.
        /// </summary>
        private readonly string separator = "\\";
        private double m_printerPlatenWidth;
        private double m_printerWidth;
        private bool m_initialized;
        private double m_rollWidth;
        private double m_rollHeight;
        private Action m_updateViews;
        private Tuple<double, double> m_rbaDocumentSize;
        private int m_colorMode;
        private ERotate m_rotate;
        private int m_scaleValue;
        private Tuple<double, double> m_fitToMeasures;
        private bool m_isFittingToPercentage;

        #region Properties

        /// <summary>
        /// Event Handler for OnPropertyChanged.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Gets a bool value to enable or disable zoom tool minus.
        /// If it is seted to true, Minus will be seted as default tool.
        /// </summary>
        public bool MinusSelected
        {
            get { return Tool == PreviewTool.ZoomOut; }
        }

        /// <summary>
        /// Gets a bool value to indicate there is no a more previous page
        /// </summary>
        public bool IsFirstPage
        {
            // Pages are 1-based here; the rendering service is 0-based, so page n is fetched with
            // index n - 1.
            get { return m_page == 1; }
        }

        /// <summary>
        /// Gets a bool value to indicate there is no a more next page
        /// </summary>
        public bool IsLastPage
        {
            // Before rendering completes both counters are zero, so this is false until the first
            // page count arrives.
            get { return m_page == m_totalPages; }
        }

        /// <summary>
        /// Gets a string with the Page Clipping message
        /// </summary>
        public string PageClipping
        {
            get { return ServiceLocator.Get<ILocalizationService>().LocalizeString("STR_PREVIEWCONTROL_PAGECLIPPING"); }
        }

        public string CuttingLines
        {
            get { return ServiceLocator.Get<ILocalizationService>().LocalizeString("STR_PREVIEWCONTROL_CUTTINGLINES"); }
        }

        /// <summary>
        /// Gets a bool value to enable or disable zoom tool plus.
        /// If it is seted to true, Plus will be seted as default tool.
        /// </summary>
        public bool PlusSelected
        {
            get { return Tool == PreviewTool.ZoomIn; }
        }

        /// <summary>
        /// Gets a bool value to enable or disable pan tool.
        /// If it is seted to true, Pan will be seted as default tool.
        /// </summary>
        public bool PanSelected
        {
            get { return Tool == PreviewTool.Pan; }
        }

        /// <summary>
        /// Gets or sets roll item
        /// </summary>
        public IPreviewItemVM Roll
        {
            get
            {
                return m_roll;
            }
            set
            {
                m_roll = value;
                OnPropertyChanged("Roll");
            }
        }

        #region Items

        /// <summary>
        /// Gets or sets surface item
        /// </summary>
        public PreviewItemVM Surface
        {
            get
            {
                return m_surface;
            }
            set
            {
                m_surface = value;
                OnPropertyChanged("Surface");
            }
        }

        /// <summary>
        /// Gets or sets image item
        /// </summary>
        public PreviewItemVM Image
        {
            get
            {
                return m_image;
            }
            set
            {
                m_image = value;
                OnPropertyChanged("Image");
            }
        }

        #endregion

        /// <summary>
        /// Gets or sets current preview tool
        /// </summary>
        public PreviewTool Tool
        {
            get
            {
                return m_tool;
            }

            // Raises the three derived flags as well, because their getters read Tool and bindings
            // would otherwise keep stale values.
            private set
            {
                m_tool = value;
                OnPropertyChanged("Tool");
                OnPropertyChanged("MinusSelected");
                OnPropertyChanged("PlusSelected");
                OnPropertyChanged("PanSelected");
            }
        }

        /// <summary>
        /// Gets or sets the print zoom percentage steps
        /// </summary>
        public ObservableCollection<double> PercentualZoomSteps
        {
            get
            {
                return m_percentualZoomSteps;
            }
            set
            {
                m_percentualZoomSteps = value;
                OnPropertyChanged("PercentualZoomSteps");
            }
        }

        /// <summary>
        /// Gets or sets the preview zoom percentage
        /// </summary>
        public double ZoomPercentage
        {
            get
            {
                return m_zoomPercentage;
            }
            set
            {
                m_zoomPercentage = value;
                OnPropertyChanged("ZoomPercentage");
            }
        }

        /// <summary>
        /// Gets or sets the value that indicates of Rulers are shown
        /// </summary>
        public bool HideRulers
        {
            get
            {
                return m_hideRulers;
            }
            set
            {
                m_hideRulers = value;
                OnPropertyChanged("HideRulers");
            }
        }

        /// <summary>
        /// Gets or sets the document tittle
        /// </summary>
        public string DocumentTitle
        {
            get
            {
                return m_docTitle;
            }

            set
            {
                m_docTitle = value;

                // Keeps only the text after the last backslash, so "C:\docs\plan.pdf" becomes
                // "plan.pdf"; null and plain names pass through unchanged.
                if ((value != null) && (value.Contains(separator)))
                {
                    m_docTitle = value.Substring(value.LastIndexOf(separator) + 1);
                }

                OnPropertyChanged("DocumentTitle");
            }
        }

        /// <summary>
        /// Gets or sets the printer platen width
        /// </summary>
        public double PrinterPlatenWidth
        {
            get
            {
                return m_printerPlatenWidth;
            }
            set
            {
                m_printerPlatenWidth = value;
                OnPropertyChanged("PrinterPlatenWidth");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating if the preview
        /// was intitialized corectly
        /// </summary>
        public bool Initialized
        {
            get
            {
                return m_initialized;
            }
            set
            {
                m_initialized = value;
                OnPropertyChanged("Initialized");
            }
        }

        /// <summary>
        /// Gets or sets the printer width
        /// </summary>
        public double PrinterWidth
        {
            get
            {
                return m_printerWidth;
            }
            set
            {
                m_printerWidth = value;
                OnPropertyChanged("PrinterWidth");
            }
        }

        /// <summary>
        /// Gets the number of pages
        /// </summary>
        public string PagesText
        {
            get
            {
                return m_pagesText;
            }
            set
            {
                m_pagesText = value;
                OnPropertyChanged("PagesText");
            }
        }

        /// <summary>
        /// Gets the printer margin
        /// </summary>
        public double PrinterMargin
        {
            get
            {
                // Converts the helper's margin from microns to millimetres, scales it to rendered
                // units, rounds to a whole rendered unit and converts back, so the margin lines up
                // with rendered pixels.
                return UnitsHelper.RenderedScaledToOriginal(Math.Round(UnitsHelper.MicronsToMm(m_helper.PrinterMargin) * UnitsHelper.ScaleFactorMm / UnitsHelper.RenderedScaleFactor));
            }
        }

        /// <summary>
        /// Gets the RulerUnits
        /// </summary>
        public RulerUnit RulerUnits
        {
            get
            {
                return UnitsHelper.IsMetric ? RulerUnit.Centimeters : RulerUnit.Inches;
            }
        }

        #region Commands

        /// <summary>
        /// Gets the PanTool command
        /// </summary>
        public ICommand PanToolCommand
        {
            get
            {
                return m_panToolCommand ?? (m_panToolCommand = new RelayCommand((param) => SelectPanTool(param)));
            }
        }

        /// <summary>
        /// Gets the ZoomInTool command
        /// </summary>
        public ICommand ZoomInToolCommand
        {
            get
            {
                return m_zoomInToolCommand ?? (m_zoomInToolCommand = new RelayCommand((param) => SelectZoomInTool(param)));
            }
        }

        /// <summary>
        /// Gets the ZoomOutTool command
        /// </summary>
        public ICommand ZoomOutToolCommand
        {
            get
            {
                return m_zoomOutToolCommand ?? (m_zoomOutToolCommand = new RelayCommand((param) => SelectZoomOutTool(param)));
            }
        }

        /// <summary>
        /// Gets the NextPage command
        /// </summary>
        public ICommand NextPageCommand
        {
            get
            {
                return m_nextPageCommand ?? (m_nextPageCommand = new RelayCommand((param) => NextPage(param)));
            }
        }

        /// <summary>
        /// Gets the PreviousPage command
        /// </summary>
        public ICommand PrevPageCommand
        {
            get
            {
                return m_prevPageCommand ?? (m_prevPageCommand = new RelayCommand((param) => PrevPage(param)));
            }
        }

        #endregion

        /// <summary>
        /// Gets or sets a value indicating the cutter lines need switching
        /// </summary>
        public bool ShowHorizontalCutter { get; set; }

        /// <summary>
        /// Gets or sets a value indicating the folding box dimensions
        /// </summary>
        public Rect FoldingBox { get; set; }

        /// <summary>
        /// Gets or sets a value indicating the border should be visible
        /// </summary>
        public bool ShowBorder
        {
            get
            {
                return m_showBorder;
            }
            set
            {
                m_showBorder = value;
                OnPropertyChanged("ShowBorder");
            }
        }

        /// <summary>
        /// Gets or sets the Rotation by blank areas size
        /// </summary>
        public Tuple<double, double> RBADocumentSize
        {
            get
            {
                return m_rbaDocumentSize;
            }
            set
            {
                // Null is ignored and the old size kept; the comparison is by reference, so a new
                // tuple with equal values still raises the change.
                if (value != null && m_rbaDocumentSize != value)
                {
                    m_rbaDocumentSize = value;
                    OnPropertyChanged("RBADocumentSize");
                }
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the PreviewVM
        /// </summary>
        public PreviewVM()
        {
            m_helper = HostPreviewHelper.Instance;
        }
        #endregion

        /// <summary>
        /// Updates the image and roll rotation
        /// </summary>
        /// <param name="enumRotate">The new rotation angle as int</param>
        /// <param name="forceRba">Force RBA recaulation.</param>
        /// <returns>True if rotation was possible</returns>
        public bool UpdateRotate(int enumRotate, bool forceRba)
        {
            // Size before transforming; it is replaced below when blank-area removal re-renders
            // the page.
            var imageSize = new Tuple<double, double>(Image.Width, Image.Height);
            bool updateSuccessful = true;
            ERotate nextRotate = (ERotate)enumRotate;
            // A forced run always re-renders the page from the rendering service instead of
            // rotating the current bitmap.
            if (forceRba || RecalculateRemoveBlankAreas(nextRotate))
            {
                // Image is based on RBA calculation. A rotation does not only rotate the image, it also recalculates RBA.
                var pageImage = m_rendersvc.GetPage(m_page - 1);
                Tuple<double, double> ratioAfterRba;
                Image.ImageSource = ServiceLocator.Get<IImageManager>().TransformImage(pageImage, m_rollWidth, m_helper.DocumentMeasures, nextRotate, out ratioAfterRba);
                UpdateDocumentSizeRBA(ratioAfterRba);
                // Update image size after RBA transformation
                imageSize = new Tuple<double, double>(UnitsHelper.RenderedScaledToOriginal(Image.ImageSource.Width), UnitsHelper.RenderedScaledToOriginal(Image.ImageSource.Height));
            }
            else
            {
                // No RBA turning. Only a simple rotation
                Image.ImageSource = ServiceLocator.Get<IImageManager>().GetRotatedImage(Image.ImageSource, nextRotate, m_rollWidth, ref imageSize, ref updateSuccessful);
            }

            // Stored even when the rotation fails, so later page changes use the requested angle.
            m_rotate = nextRotate;

            // Only the simple-rotation path can clear this flag; the blank-area path always counts
            // as successful.
            if (updateSuccessful)
            {
                UpdateDimensionsAfterTransform(Image.ImageSource, imageSize.Item1, imageSize.Item2);
                UpdateClipping();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Updates color mode
        /// </summary>
        /// <param name="enumColorMode">New color mode</param>
        public void UpdateColorMode(int enumColorMode)
        {
            m_colorMode = enumColorMode;
            // Applied to the current bitmap, so it must run after any re-render or rescale, which
            // replace the bitmap.
            Image.ImageSource = ServiceLocator.Get<IImageManager>().GetColorModeImage(Image.ImageSource, (EOutputColor)enumColorMode);
        }
        /// <summary>
        /// Updates scaling
        /// </summary>
        /// <param name="scalingVm">
        /// Scaling Mode
        /// </param>
        public void UpdateScaling(PaperSizeOptionViewModel scalingVm)
        {
            // Index of the chosen option; PdfSpecialFitTo compares it with 100.
            m_scaleValue = scalingVm.Index;
            m_fitToMeasures = new Tuple<double, double>(scalingVm.Width, scalingVm.Height);
            // An option whose name contains "%" is treated as a percentage scale rather than a fit
            // to the given width and height.
            m_isFittingToPercentage = scalingVm.OptionName.Contains("%");

            // PrinterMargin is in preview pixels, 96 to the inch; the document measures it is
            // subtracted from are in microns.
            double printerMargin = UnitsHelper.PixelsToMicron(PrinterMargin, UnitsHelper.ScaleFactorInches);

            // In the PDF special case the fit target is the document size less one margin on each
            // axis, instead of the option's measures.
            var fittingMeasures = PdfSpecialFitTo() ? 
                new Tuple<double, double>(m_helper.DocumentMeasures.Item1 - printerMargin, m_helper.DocumentMeasures.Item2 - printerMargin) : 
                m_fitToMeasures;
            Tuple<double, double> scaledRendered;
            var scaledImage = ServiceLocator.Get<IImageManager>().GetScaleImage(m_scaleValue, fittingMeasures, m_isFittingToPercentage, out scaledRendered);
            
            var scaledOriginal = new Tuple<double, double>(
                UnitsHelper.RenderedScaledToOriginal(scaledRendered.Item1), 
                UnitsHelper.RenderedScaledToOriginal(scaledRendered.Item2));

            bool ok = false;

            // The scaled image comes unrotated, so a rotated preview is turned back to its
            // rotation.
            if (m_rotate != ERotate.RotateOff)
            {
                scaledImage = ServiceLocator.Get<IImageManager>().GetRotatedImage(scaledImage, m_rotate, m_rollWidth, ref scaledOriginal, ref ok);
            }

            UpdateDimensionsAfterTransform(scaledImage, scaledOriginal.Item1, scaledOriginal.Item2);
            UpdateClipping();
            // Scaling starts from a fresh image, so the stored colour mode is re-applied last.
            UpdateColorMode(m_colorMode);
        }

        /// <summary>
        /// Updates roll measurements
        /// </summary>
        /// <param name="rollWidth">New roll width, if zero won't change</param>
        /// <param name="rollHeight">New roll height, if zero won't change</param>
        public void UpdateRollMeasurements(double rollWidth, double rollHeight)
        {
            // Zero is stored as given; a zero height makes the roll height follow the image, while
            // a zero width is applied as is.
            if (m_rollWidth != rollWidth || m_rollHeight != rollHeight)
            {
                m_rollWidth = rollWidth;
                m_rollHeight = rollHeight;

                // Before the first render completes there is no roll item, so only the fields are
                // stored and used when it is built.
                if (Initialized)
                {
                    Roll.Width = m_rollWidth;
                    Roll.Height = m_rollHeight > 0 ? m_rollHeight : Roll.Height;

                    // Forces a blank-area re-render at the new width; if the rotation reports
                    // failure, clipping is still refreshed here.
                    if (!UpdateRotate((int)m_rotate, true))
                    {
                        UpdateClipping();
                    }
                }
            }
        }

        /// <summary>
        /// Renders the image
        /// </summary>
        /// <param name="updateViews">The method for updating views after renderizing</param>
        public void Renderize(Action updateViews)
        {
            m_rendersvc = ServiceLocator.Get<IRenderingService>();
            m_updateViews = updateViews;
            // Every render starts back at the first page with no tool selected.
            m_page = 1;
            Tool = PreviewTool.None;
            HideRulers = false;
            DocumentTitle = m_helper.DocumentTitle;
            m_rendersvc.RenderizeImage(m_helper.PDL, m_helper.TempFilePath);
        }

        /// <summary>
        /// The applier for the RenderizationCompletedEvent
        /// </summary>
        /// <param name="args">The event args that will be used</param>
        /// <param name="initialImage">Image after rendering</param>
        public void OnRenderizeImageCompleted(HostPreview.Rendering.Events.RenderizationEventArgs args, BitmapSource initialImage)
        {
            // Incomplete or imageless renders are ignored, leaving the previous state as it was.
            if (!args.IsCompleted || initialImage == null)
            {
                return;
            }

            m_totalPages = m_rendersvc.GetNumberOfPages();
            PercentualZoomSteps = PercentualZoomStepsHelper.Instance.PercentualZoomSteps;
            UpdatePageNumber();

            // The roll and image items are built once; a later render shows its first page, where
            // Renderize set the counter, in the items already there.
            if (m_roll != null)
            {
                UpdateRotate((int)m_rotate, true);
                return;
            }

            // The printer outline is 1.6 inches wider than the platen; both are converted to
            // inches and scaled for display.
            PrinterWidth = (UnitsHelper.MicronsToInches(m_helper.MaxPrinterWidth) + 1.6) * UnitsHelper.ScaleFactorInches;
            PrinterPlatenWidth = UnitsHelper.MicronsToInches(m_helper.MaxPrinterWidth) * UnitsHelper.ScaleFactorInches;

            // A roll width not yet set falls back to the full platen width.
            m_rollWidth = m_rollWidth > 0 ? m_rollWidth : PrinterPlatenWidth; // if roll was not set we put as long as printer's width
            m_scaleValue = m_helper.GetSelectedOptionIndex("PageScaling");
            m_fitToMeasures = m_helper.FitToDocumentMeasures;
            m_isFittingToPercentage = m_helper.ScalingMode == EScalingMode.Percentage;
            // Option index 1 is taken as blank-area removal on; any other index counts as off.
            m_rbaOn = ((int)EOnOff.On == m_helper.GetSelectedOptionIndex("PageRemoveBlankAreas"));
            m_jobMarginsLayout = (EMarginsLayout)m_helper.GetSelectedOptionIndex("JobMarginsLayout");

            int scalingPercentage = m_helper.GetSelectedOptionIndex("PageScalingPercentage");
            Tuple<double, double> gridSize;
            BitmapSource imageSource = ServiceLocator.Get<IImageManager>().
                        InitialImage(initialImage, m_rollWidth, PrinterMargin, m_helper.IsPDF,
                            m_helper.DocumentMeasures, m_scaleValue, scalingPercentage, m_fitToMeasures, out gridSize);

            UpdateDocumentSizeRBA(gridSize);

            m_colorMode = (int)ServiceLocator.Get<ITuringService>().DriverFeaturesValues.OutputColor;
            m_rotate = ServiceLocator.Get<ITuringService>().DriverFeaturesValues.Rotate;

            Roll = new PreviewItemVM
                       {
                           Name = "Roll",
                           Width = m_rollWidth,
                           Height = m_rollHeight > 0 ? m_rollHeight : AddMarginsTo(UnitsHelper.RenderedScaledToOriginal(imageSource.Height))
                       };

            Image = new PreviewItemVM
            {
                Name = "Image",
                ImageSource = imageSource,
                Width = UnitsHelper.RenderedScaledToOriginal(imageSource.Width),
                Height = UnitsHelper.RenderedScaledToOriginal(imageSource.Height)
            };

            Roll.Children.Add(Image);
            // Frozen after being added to the tree, so it can no longer be modified and can be
            // shared across threads.
            imageSource.Freeze();

            UpdateClipping();

            if (this.m_updateViews != null)
            {
                this.m_updateViews();
            }

            // Set last, so UpdateRollMeasurements only touches the roll once it and the image
            // exist.
            Initialized = true;
        }

        /// <summary>
        /// Occurs when there's a property whose value has changed
        /// </summary>
        /// <param name="propertyName">The name of the changed property</param>
        protected virtual void OnPropertyChanged(string propertyName = null)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private void UpdatePageNumber()
        {
            PagesText = m_page + "/" + m_totalPages;
            OnPropertyChanged("IsFirstPage");
            OnPropertyChanged("IsLastPage");
        }

        private void NextPage(object param)
        {
            ServiceLocator.Get<ILoggerService>().Info("Trying to move to next page");
            if (m_page < m_totalPages)
            {
                Tuple<double, double> ratioAfterRba;
                // m_page is still the 1-based current page here, so passing it unchanged fetches
                // the next page's 0-based index; the counter is advanced afterwards.
                Image.ImageSource = ServiceLocator.Get<IImageManager>().TransformImage(m_rendersvc.GetPage(m_page),
                    m_rollWidth,
                    m_helper.DocumentMeasures,
                    m_rotate, out ratioAfterRba);
                UpdateDocumentSizeRBA(ratioAfterRba);
                UpdateDimensionsAfterTransform(Image.ImageSource, UnitsHelper.RenderedScaledToOriginal(Image.ImageSource.Width), UnitsHelper.RenderedScaledToOriginal(Image.ImageSource.Height));
                UpdateClipping();
                m_page++;
                UpdatePageNumber();
            }
        }

        private void PrevPage(object param)
        {
            ServiceLocator.Get<ILoggerService>().Info("Trying to move to previous page");
            if (m_page > 1)
            {
                // Decremented first, so m_page - 1 below is the 0-based index of the new page.
                m_page--;
                Tuple<double, double> ratioAfterRba;
                Image.ImageSource = ServiceLocator.Get<IImageManager>().TransformImage(m_rendersvc.GetPage(m_page - 1),
                    m_rollWidth,
                    m_helper.DocumentMeasures,
                    m_rotate, out ratioAfterRba);
                UpdateDocumentSizeRBA(ratioAfterRba);
                UpdateDimensionsAfterTransform(Image.ImageSource, UnitsHelper.RenderedScaledToOriginal(Image.ImageSource.Width), UnitsHelper.RenderedScaledToOriginal(Image.ImageSource.Height));
                UpdateClipping();
                UpdatePageNumber();
            }
        }

        private void SelectZoomInTool(object param)
        {
            // Selecting the active tool again turns it off; the other two tool selectors work the
            // same way.
            Tool = Tool == PreviewTool.ZoomIn ? PreviewTool.None : PreviewTool.ZoomIn;
        }

        private void SelectZoomOutTool(object param)
        {
            Tool = Tool == PreviewTool.ZoomOut ? PreviewTool.None : PreviewTool.ZoomOut;
        }

        private void SelectPanTool(object param)
        {
            Tool = Tool == PreviewTool.Pan ? PreviewTool.None : PreviewTool.Pan;
        }

        private void UpdateClipping()
        {
            var inputBin = (EInputBin)m_helper.GetSelectedOptionIndex("JobInputBin");
            // For roll-type input bins the cutter is forced to multi-page and the vertical cutter,
            // crop lines and blank-area marks are turned off, whatever the options say.
            bool roll = EInputBin.Roll == inputBin || EInputBin.Perfed == inputBin || EInputBin.TangentialRoll == inputBin;

            ECutter cutter = roll ? ECutter.MultiPage : (ECutter)m_helper.GetSelectedOptionIndex("JobEnableAutoCutter");
            EOnOff verticalCutter = roll ? EOnOff.Off : (EOnOff)m_helper.GetSelectedOptionIndex("JobEnableVerticalCutter");
            EOnOff cuttingLines = roll ? EOnOff.Off : (EOnOff)m_helper.GetSelectedOptionIndex("JobEnableCropLines");
            EOnOff removeBlankAreas = roll || !m_rbaOn ? EOnOff.Off : EOnOff.On;
            ClippingAndMarginManager manager = new ClippingAndMarginManager();
            // Clip and margin areas are built against the roll item, so the roll must exist before
            // this is called.
            manager.AddClipAndMarginAreas(m_roll, m_jobMarginsLayout, PrinterMargin, m_helper.IsPDF, cutter, verticalCutter, cuttingLines, removeBlankAreas, m_rotate);
        }

        private void UpdateDimensionsAfterTransform(BitmapSource bitmap, double newWidth, double newHeight)
        {
            // A roll height of zero means the roll follows the image height plus margins; a set
            // height stays fixed.
            Roll.Height = m_rollHeight > 0 ? m_rollHeight : AddMarginsTo(newHeight);
            Image.Width = newWidth;
            Image.Height = newHeight;
            Image.ImageSource = bitmap;
        }

        private void UpdateDocumentSizeRBA(Tuple<double, double> ratioAfterRba)
        {
            if (m_rbaOn)
            {
                // Scales the document measures by the per-axis ratio that remains after blank
                // areas are removed, e.g. 0.5 x 1.0 halves only the width.
                RBADocumentSize = new Tuple<double, double>(m_helper.DocumentMeasures.Item1 * ratioAfterRba.Item1, m_helper.DocumentMeasures.Item2 * ratioAfterRba.Item2);
            }
        }

        private double AddMarginsTo(double measure)
        {
            // True when a margins layout is selected; margins are added only for PDF jobs or with
            // blank-area removal on.
            var marginsLayoutOn = EMarginsLayout.Off != m_jobMarginsLayout;
            // Two margins are added, one at the top and one at the bottom.
            double marginHeightSize = marginsLayoutOn && (m_helper.IsPDF || m_rbaOn) ? 2 * PrinterMargin : 0;
            return measure + marginHeightSize;
        }

        private bool RecalculateRemoveBlankAreas(ERotate nextRotate)
        {
            bool recalculate = false;
            // Reads the driver's current setting, unlike m_rbaOn, which was fixed at the first
            // render.
            bool rbaOn = ServiceLocator.Get<ITuringService>().DriverFeaturesValues.RemoveBlankAreas == EOnOff.On;
            if(m_helper.IsPDF && rbaOn)
            {
                // No rotation is treated like a 270-degree turn for this test, so going from 90 to
                // no rotation does not trigger a recalculation.
                if(nextRotate == ERotate.RotateOff)
                {
                    nextRotate = ERotate.Rotate270;
                }

                bool rotationIsInverse = m_rotate == ERotate.Rotate270 || m_rotate == ERotate.Rotate90;
                bool nextRotationIsInverse = nextRotate == ERotate.Rotate270 || nextRotate == ERotate.Rotate90;
                // A recalculation is needed only when the turn swaps width and height, that is,
                // moving between a quarter turn and a half or no turn.
                recalculate = rotationIsInverse != nextRotationIsInverse;
            }

            return recalculate;
        }
        
        private bool PdfSpecialFitTo()
        {
            // Applies only to PDF jobs with scale option index 100.
            if (m_helper.IsPDF && m_scaleValue == 100)
            {
                bool noMarginLayout = m_jobMarginsLayout == EMarginsLayout.Off;
                bool noMarginWithRba = noMarginLayout && m_rbaOn;
                bool marginWithoutRba = !noMarginLayout && !m_rbaOn;

                // True when exactly one of "no margins layout" and "blank-area removal on" holds.
                return noMarginWithRba || marginWithoutRba;
            }
            return false;
        }
    }
}
