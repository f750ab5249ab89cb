// Stand-in for the printer driver, which cannot be had. It starts HostPreview with its pipe's name
// and its version, sends the job (102), two paper sources (103) and the end of the sources (104),
// answers the version error window's "Ready" (107) with a download URL (105), and prints what
// Print sends back (106) and the program's exit code.
using System;
using System.Diagnostics;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using HostPreview.Model;
using HostPreview.Model.DriverTypes;
using Turing.TuringWrapper;
using ZalroRia.FENRARIXTuringMedias.FENRARIXTuringEnums;

namespace Driver
{
    public static class Program
    {
        private const string DownloadUrl = "https://downloads.example/printer-driver";

        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("usage: Driver.exe <path of HostPreview.exe> <document> [driver version]");
                return 2;
            }
            var version = args.Length > 2 ? args[2] : typeof(TuringService).Assembly.GetName().Version.ToString();
            var pipeName = "HostPreview." + Process.GetCurrentProcess().Id;

            using (var pipe = new DriverPipe(pipeName))
            {
                var preview = Process.Start(args[0], pipeName + " " + version);
                pipe.WaitForConnection();
                pipe.Send(102, Job(Path.GetFullPath(args[1])));
                pipe.Send(103, new internal_SourceData { position = 0, sourceType = EBidiInputBinType.BIDI_LOADED, isInstalled = true, isReady = true, width = 914400, mediaId = 1000 });
                pipe.Send(103, new internal_SourceData { position = 1, sourceType = EBidiInputBinType.BIDI_LOADED_DESMULTIPLIEDROLL, isInstalled = true, isReady = true, width = 610000, mediaId = 1000 });
                pipe.Send(104, new byte[0]);

                int messageId;
                byte[] bytes;
                while (pipe.Receive(out messageId, out bytes))
                {
                    if (messageId == 107)
                    {
                        pipe.Send(105, Encoding.Default.GetBytes(DownloadUrl + "\0"));
                    }
                    else if (messageId == 106)
                    {
                        Print(DriverPipe.FromBytes<DataFromPrintPreview>(bytes));
                    }
                }
                preview.WaitForExit();
                Console.WriteLine("HostPreview exited with " + preview.ExitCode);
            }
            return 0;
        }

        /// <summary>
        /// An ISO A1 job on a 36 inch printer, with the driver's default settings.
        /// </summary>
        private static internal_PrintPreviewData Job(string document)
        {
            var extension = Path.GetExtension(document).ToLowerInvariant();
            var features = new DriverFeatureValues
            {
                MediaSize = EMediaSize.ISO_A1,
                MediaType = EMediaType.eMBPlainpaper,
                QualityLevel = EQuality.Normal,
                HorizontalCutter = ECutter.On,
                Copies = EOnOff.On
            };
            return new internal_PrintPreviewData
            {
                prnFilePath = document,
                driverPdl = extension == ".pdf" || extension == ".ps" ? EPdl.PDF_PS : EPdl.RTL,
                jobName = Path.GetFileName(document),
                // The program reads this queue's print capabilities: the machine's default printer.
                queueName = new PrinterSettings().PrinterName,
                paperSizeWidth = 594000,
                paperSizeHeight = 841000,
                maxPrinterWidth = 914400,
                scalingPercentage = 100,
                numberOfCopies = 1,
                isPureBlackAndWhiteSupported = true,
                turingString = new TuringService { DriverFeaturesValues = features }.EncodeFibonacci()
            };
        }

        private static void Print(DataFromPrintPreview data)
        {
            Console.WriteLine(data.percentage > 0
                ? "Scaling: " + data.percentage + "%"
                : "Fit to: " + data.paperTypeFitTo + ", " + data.paperSizeFitToWidth + " x " + data.paperSizeFitToHeight + " microns");
            var turing = new TuringService();
            if (!turing.UpdateDriverFeatures(data.turingString))
            {
                Console.WriteLine("The Turing string does not decode: " + data.turingString);
                return;
            }
            object values = turing.DriverFeaturesValues;
            foreach (var field in typeof(DriverFeatureValues).GetFields())
            {
                Console.WriteLine(field.Name + ": " + field.GetValue(values));
            }
        }
    }
}
