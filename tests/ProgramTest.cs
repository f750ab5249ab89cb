/*
 * Base for the program tests. Before each test it sets an en-GB culture, resets the helper
 * singletons and registers new services in ServiceLocator. It also builds a job, starts the helper
 * on it, decodes coded settings, and passes structures as the pipe does. Parallel runs are turned
 * off for the assembly because each constructor replaces the singletons, the ServiceLocator
 * entries and the culture, all of which are shared by the whole process.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using HostPreview.AppServices;
using HostPreview.AppServices.Exception;
using HostPreview.AppServices.Localization;
using HostPreview.AppServices.Log;
using HostPreview.AppServices.PrintCapabilities;
using HostPreview.Common.Services.Interfaces;
using HostPreview.Common.Types;
using HostPreview.Model;
using HostPreview.Model.DriverTypes;
using HostPreview.ViewModel.Helpers;
using HostPreview.ViewModel.Managers;
using Turing.TuringWrapper;
using Xunit;
using ZalroRia.FENRARIXTuringMedias.FENRARIXTuringEnums;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Registers the services as the start does, on fresh singletons, and builds the driver's job.
/// </summary>
public abstract class ProgramTest
{
    protected ProgramTest()
    {
        // Fixes the culture used to format shown texts such as 609.6 mm, so results do not depend
        // on the machine.
        CultureInfo.CurrentCulture = new CultureInfo("en-GB");
        foreach (var singleton in new[] { typeof(HostPreviewHelper), typeof(FeatureManager) })
        {
            // Nulls the private static m_instance of each singleton, so the instance an earlier
            // test built is dropped.
            singleton.GetField("m_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }
        // GetTempFileName creates a new file each time, so each test writes its own log.
        ServiceLocator.Register<ILoggerService>(new FileLoggerService(Path.GetTempFileName()));
        ServiceLocator.Register<IExceptionService>(new ExceptionService());
        ServiceLocator.Register<ILocalizationService>(new LocalizationService());
        ServiceLocator.Register<IPrintCapabilities>(new PrintCapabilitiesService());
        ServiceLocator.Register<ITuringService>(new TuringService());
    }

    protected static HostPreviewHelper Helper => HostPreviewHelper.Instance;

    /// <summary>
    /// Each call returns a new value, so a test's changes do not reach other calls.
    /// </summary>
    protected static DriverFeatureValues Features()
    {
        return new DriverFeatureValues
        {
            MediaSize = EMediaSize.ISO_A1,
            MediaType = EMediaType.eMBPlainpaper,
            QualityLevel = EQuality.High,
            OutputColor = EOutputColor.Grayscale,
            HorizontalCutter = ECutter.On,
            Collate = EOnOff.On,
            PageOrder = EReverse.Reverse,
            RgbColorManagement = ERgbColorManagement.AdobeRGB,
            Alignment = EAlignment.Left,
            Rotate = ERotate.Rotate90,
            Orientation = EOrientation.Landscape,
            Copies = EOnOff.On
        };
    }

    /// <summary>
    /// A PDF job on ISO A1, its settings coded by the Turing stand-in.
    /// </summary>
    protected static PrintPreviewData Job(DriverFeatureValues features)
    {
        // The settings are coded by a separate TuringService, not the registered one, so building
        // a job leaves the registered service's values untouched.
        return new PrintPreviewData
        {
            turingString = new TuringService { DriverFeaturesValues = features }.EncodeFibonacci(),
            driverPdl = EPdl.PDF_PS,
            paperSizeWidth = 594000,
            paperSizeHeight = 841000,
            maxPrinterWidth = 914400,
            scalingPercentage = 100,
            numberOfCopies = 3,
            jobName = "plan.pdf",
            queueName = "Plotter"
        };
    }

    /// <summary>
    /// edit runs on the built job before the helper reads it, so job fields can change while the
    /// coded settings stay those of features.
    /// </summary>
    protected static void Start(DriverFeatureValues features, Action<PrintPreviewData> edit = null)
    {
        var job = Job(features);
        edit?.Invoke(job);
        Helper.InitializeFeatureStructure(job);
    }

    protected static DriverFeatureValues Decode(string turingString)
    {
        var turing = new TuringService();
        // A string the service rejects fails the calling test here rather than returning stale
        // values.
        Assert.True(turing.UpdateDriverFeatures(turingString));
        return turing.DriverFeaturesValues;
    }

    /// <summary>
    /// Hands a structure to a callback as the pipe does: an unmanaged copy, freed afterwards.
    /// </summary>
    protected static void AsPipeMessage(object structure, Action<NamedPipeMessage<object>> callback)
    {
        // The buffer is sized to the structure's marshalled layout and freed in finally even if
        // the callback throws, so the callback must not keep the pointer once it returns.
        var payload = Marshal.AllocHGlobal(Marshal.SizeOf(structure));
        try
        {
            Marshal.StructureToPtr(structure, payload, false);
            callback(new NamedPipeMessage<object>(payload));
        }
        finally
        {
            Marshal.FreeHGlobal(payload);
        }
    }
}
