/*
 * Holds one element drawn on the preview canvas: its position, size, image, nested child elements,
 * and flags for cutting lines, trimmers and crop marks. Size, position, image, children, the
 * bottom cutter, the left/right/bottom cutting lines and both trimmers raise PropertyChanged when
 * set, so bound views redraw. The remaining flags are plain auto-properties. Changing them after
 * binding does not notify the view. Several of them can be set only from inside this assembly.
 */
using HostPreview.AppServices;
using HostPreview.AppServices.Exception;
using HostPreview.ViewModel.Interfaces;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Media.Imaging;

namespace HostPreview.ViewModel.Preview
{
    /// <summary>
    /// Represents the preview item information
    /// </summary>
    public class PreviewItemVM : IPreviewItemVM, INotifyPropertyChanged
    {
        #region Private Members

        /// <summary>
        /// Geometry starts at zero, so a new item has no size and sits at the origin until its
        /// owner sets it.
        /// </summary>
        double m_width = 0;
        double m_height = 0;
        double m_x = 0;
        double m_y = 0;

        BitmapSource m_imageSource;

        bool m_showBottomHorizontalCutter;
        bool m_showRightVTrimmer;
        bool m_showLeftVTrimmer;
        bool m_showLeftCuttingLine;
        bool m_showRightCuttingLine;
        bool m_showBottomCuttingLine;

        #endregion Private Members

        #region Public Methods

        public PreviewItemVM()
        {
            // Children always starts as an empty collection, so callers can add to it without a
            // null check.
            Children = new ObservableCollection<IPreviewItemVM>();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// ID and Name are plain auto-properties that raise no change notification.
        /// </summary>
        public int ID
        {
            get;
            set;
        }

        public double Width
        {
            get { return m_width; }
            // Every assignment raises PropertyChanged, even when the value is unchanged. The same
            // is true of the other notifying setters.
            set
            {
                m_width = value;
                OnPropertyChanged("Width");
            }
        }

        public double Height
        {
            get { return m_height; }
            set
            {
                m_height = value;
                OnPropertyChanged("Height");
            }
        }

        public string Name
        {
            get;
            set;
        }

        public double X
        {
            get { return m_x; }
            set
            {
                m_x = value;
                OnPropertyChanged("X");
            }
        }

        public double Y
        {
            get { return m_y; }
            set
            {
                m_y = value;
                OnPropertyChanged("Y");
            }
        }

        ObservableCollection<IPreviewItemVM> m_children;
        public ObservableCollection<IPreviewItemVM> Children
        {
            get { return m_children; }
            set
            {
                // Replacing the whole collection raises "Children". Adding or removing items is
                // reported by the ObservableCollection itself.
                m_children = value;
                OnPropertyChanged("Children");
            }
        }

        public BitmapSource ImageSource
        {
            get
            {
                return m_imageSource;
            }
            set
            {
                m_imageSource = value;
                OnPropertyChanged("ImageSource");
            }
        }

        public bool ShowBottomHorizontalCutter
        {
            get
            {
                return m_showBottomHorizontalCutter;
            }
            set
            {
                m_showBottomHorizontalCutter = value;
                OnPropertyChanged("ShowBottomHorizontalCutter");
            }
        }

        /// <summary>
        /// These layout flags raise no change notification, so they only take effect if set before
        /// the view binds.
        /// </summary>
        public bool AbsoluteCoordinates
        {
            get;
            set;
        }

        public bool ClipToBounds
        {
            get;
            set;
        }

        public bool IsDraggable
        {
            get;
            set;
        }

        public bool AllowsOverflowing
        {
            get;
            set;
        }

        /// <summary>
        /// Only code in this assembly can set crop marks, the top cutting line and the warning
        /// flags.
        /// </summary>
        public bool ShowCropMarks
        {
            get;
            internal set;
        }

        public bool ShowLeftCuttingLine
        {
            get
            {
                return m_showLeftCuttingLine;
            }
            set
            {
                m_showLeftCuttingLine = value;
                OnPropertyChanged("ShowLeftCuttingLine");
            }
        }

        public bool LeftCuttingLineIsWarning
        {
            get;
            internal set;
        }

        public bool ShowRightCuttingLine
        {
            get
            {
                return m_showRightCuttingLine;
            }
            set
            {
                m_showRightCuttingLine = value;
                OnPropertyChanged("ShowRightCuttingLine");
            }
        }

        public bool RightCuttingLineIsWarning
        {
            get;
            internal set;
        }

        public bool ShowTopCuttingLine
        {
            get;
            internal set;
        }

        public bool TopCuttingLineIsWarning
        {
            get;
            internal set;
        }

        public bool ShowBottomCuttingLine
        {
            get
            {
                return m_showBottomCuttingLine;
            }
            set
            {
                m_showBottomCuttingLine = value;
                OnPropertyChanged("ShowBottomCuttingLine");
            }
        }

        public bool BottomCuttingLineIsWarning
        {
            get;
            internal set;
        }

        public bool ShowRightVTrimmer
        {
            get
            {
                return m_showRightVTrimmer;
            }
            set
            {
                m_showRightVTrimmer = value;
                OnPropertyChanged("ShowRightVTrimmer");
            }
        }

        public bool ShowLeftVTrimmer
        {
            get
            {
                return m_showLeftVTrimmer;
            }
            set
            {
                m_showLeftVTrimmer = value;
                OnPropertyChanged("ShowLeftVTrimmer");
            }
        }

        /// <summary>
        /// Each setter passes a literal property name, so renaming a property also requires
        /// changing its string here.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion Public Methods

    }
}
