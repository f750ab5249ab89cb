using HostPreview.AppServices;
using HostPreview.Common;
using HostPreview.Common.Services.Interfaces;

namespace HostPreview.ViewModel.Managers
{
    using FeatureVM.Interfaces;
    using Preview;
    using System;
    using System.Collections.ObjectModel;
    using System.Text;
    using System.Windows;
    using System.Windows.Controls;
    using Common;

    /// <summary>
    /// This class is in charge of update each feature of the HostPreview, also includes a collection of the features that are being shown
    /// </summary>
    /// <remarks>
    /// It's a friendlier type on how to call on the features from another class.
    /// </remarks>
    public sealed class FeatureManager
    {
        /// <summary>
        /// Variable to control the Singelton design pattern.
        /// </summary>
        private static FeatureManager m_instance;

        /// <summary>
        /// A collection of the objects being controlled by this class are stored on this Collection of type IFeatureViewModel.
        /// </summary>
        private ObservableCollection<IFeatureViewModel> m_listOfFeatures;

        /// <summary>
        /// Method to control the singleton design patter. This method only instances the class if the attribute m_istance it's equals to Null.
        /// </summary>
        public static FeatureManager Instance
        {
            get
            {
                // The instance is made on first access, and the same one is returned afterwards.
                if (m_instance == null)
                    m_instance = new FeatureManager();

                return m_instance;
            }
        }

        /// <summary>
        /// This method will update the valus from the preview
        /// </summary>
        public void UpdateFeatures(PreviewVM preview, UserControl usercontrol)
        {
            var summary = new StringBuilder(string.Empty + Environment.NewLine);
            // Features update in the order they were added; an exception from one stops the loop
            // before anything is logged.
            foreach (var feature in m_listOfFeatures)
            {
                feature.Update();
                // A feature left with no selected option is logged as "Not available feature".
                var opt = (feature.SelectedOption != null) ? feature.SelectedOption.ToString() : "Not available feature";

                summary.Append("\tFeature: " + feature.FeatureName + " --> Selected Option: " + opt + Environment.NewLine);
            }
            var fileLogger = ServiceLocator.Get<AppServices.Log.ILoggerService>();
            // The summary is written as one entry with one indented line per feature.
            fileLogger.Info("Values selected from driver : " + summary);

            var renderingService = ServiceLocator.Get<IRenderingService>();
            // Taken off first, so an update that runs again hooks the preview only once.
            renderingService.RenderizeImageCompleted -= preview.OnRenderizeImageCompleted;
            renderingService.RenderizeImageCompleted += preview.OnRenderizeImageCompleted;
            // The callback is marshalled to the UI thread because it sets DataContext and
            // IsEnabled on the control; the control is only enabled once rendering calls it back.
            preview.Renderize(
                () => Application.Current.Dispatcher.Invoke(
                    new Action(() =>
                    {
                        usercontrol.DataContext = preview;
                        usercontrol.IsEnabled = true;
                    })
                )
            );

        }


        /// <summary>
        /// This method will add a new feature to the Collection of features being updated by this class
        /// </summary>
        /// <param name="feature">
        /// New feature to observe and update during the live of the application.
        /// </param>
        public void AddFeatureToObserver(IFeatureViewModel feature)
        {
            // There is no duplicate check, so adding a feature twice makes it update and log
            // twice.
            m_listOfFeatures.Add(feature);
        }

        /// <summary>
        /// This will instatiate the Collection wich is gonna hold the features being handle by this class.
        /// </summary>
        private FeatureManager()
        {
            m_listOfFeatures = new ObservableCollection<IFeatureViewModel>();
        }
    }
}
