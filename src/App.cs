/*
 * Starts the preview. It registers the services in the locator and connects to the driver's pipe
 * named by the first argument. It then compares the driver version in the second argument with
 * this assembly's and shows either the preview window or an error window. Pipe reading starts only
 * after the view model exists, and the exit code comes from the view model's cancel flag once the
 * window closes.
 */
using System;
using System.IO;
using System.Windows;
using HostPreview.AppServices;
using HostPreview.AppServices.Exception;
using HostPreview.AppServices.Localization;
using HostPreview.AppServices.Log;
using HostPreview.AppServices.PrintCapabilities;
using HostPreview.Common.Services;
using HostPreview.Common.Services.Interfaces;
using HostPreview.Model.Managers.Image;
using HostPreview.Rendering;
using HostPreview.ViewModel;
using HostPreview.ViewModel.Helpers;
using HostPreview.ViewModel.Interfaces;
using HostPreview.Views;
using Turing.TuringWrapper;

namespace HostPreview
{
    /// <summary>
    /// The program's start: HostPreview.exe &lt;pipe name&gt; &lt;driver version&gt;. Exits 0 when the
    /// user prints, else 1.
    /// </summary>
    public class App : Application
    {
        [STAThread]
        public static int Main(string[] args)
        {
            // Registered first because Get returns null for a type not yet registered, and other
            // services log through the locator.
            ServiceLocator.Register<ILoggerService>(new FileLoggerService(Path.Combine(Path.GetTempPath(), "HostPreview.log")));
            ServiceLocator.Register<IExceptionService>(new ExceptionService());
            ServiceLocator.Register<ILocalizationService>(new LocalizationService());
            ServiceLocator.Register<IPrintCapabilities>(new PrintCapabilitiesService());
            // Connect blocks until the driver's pipe accepts. The service is kept as its concrete
            // type because BeginReading is not on the interface.
            var pipe = new NamedPipesService(args[0]);
            ServiceLocator.Register<INamedPipesService<object>>(pipe);
            ServiceLocator.Register<ITuringService>(new TuringService());
            ServiceLocator.Register<IRenderingService>(new RenderingService());
            ServiceLocator.Register<IImageManager>(new ImageManager());

            var app = new App();
            Window window;
            IMainPreviewWindow viewModel;
            // Only major and minor count: driver 2.3.1 against preview 2.3.0 gives SameVersion,
            // and driver 3.0 against 2.9 gives DriverNewer.
            var versionState = VersionHelper.Compare(args[1], typeof(App).Assembly.GetName().Version);
            if (versionState == VersionHelper.VersionStatesEnum.SameVersion)
            {
                var mainWindow = new MainWindow();
                viewModel = new MainHostPreviewVM(mainWindow.PreviewPane);
                window = mainWindow;
            }
            else
            {
                viewModel = new MainErrorVM(versionState);
                window = new ErrorWindow();
            }
            window.DataContext = viewModel;
            viewModel.RequestClose = (sender, e) => window.Close();

            // The view model's callbacks are registered: the driver's messages can be read.
            pipe.BeginReading();
            // Stays true, so the exit code stays 1, unless the view model clears it before the
            // window closes.
            viewModel.IsCancelPressed = true;
            app.Run(window);
            return viewModel.IsCancelPressed ? 1 : 0;
        }
    }
}
