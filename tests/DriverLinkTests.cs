/*
 * Runs the program's named-pipe service against a DriverPipe server that each test creates under
 * its own pipe name, then checks traffic in both directions. The version-error window announces
 * itself and takes a URL. Job and source structures sent from the driver side reach the helper
 * through registered callbacks. Print data sent by the program arrives intact. The constructor
 * starts waiting for the connection before the client exists and registers the connected client in
 * ServiceLocator. Each test calls BeginReading only after registering its own callbacks.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Driver;
using HostPreview.AppServices;
using HostPreview.Common.Services;
using HostPreview.Common.Services.Interfaces;
using HostPreview.Model;
using HostPreview.Model.DriverTypes;
using HostPreview.ViewModel;
using HostPreview.ViewModel.Helpers;
using Xunit;
using ZalroRia.FENRARIXTuringMedias.FENRARIXTuringEnums;

/// <summary>
/// The program's pipe service connected to a pipe server that the test runs in the driver's place.
/// </summary>
public class DriverLinkTests : ProgramTest, IDisposable
{
    private readonly DriverPipe m_driver;
    private readonly NamedPipesService m_pipe;

    public DriverLinkTests()
    {
        // A new GUID for each test instance gives every test its own pipe, so no two tests share a
        // server.
        var pipeName = "HostPreviewTest." + Guid.NewGuid().ToString("N");
        m_driver = new DriverPipe(pipeName);
        // The wait runs on a worker thread so the constructor can go on to build the client;
        // waiting inline would block before any client could connect.
        var connected = Task.Run(() => m_driver.WaitForConnection());
        m_pipe = new NamedPipesService(pipeName);
        // Blocks until the server has accepted the connection, so every test starts with a linked
        // pair.
        connected.Wait();
        // View models that fetch INamedPipesService<object> from ServiceLocator get this connected
        // client.
        ServiceLocator.Register<INamedPipesService<object>>(m_pipe);
    }

    public void Dispose()
    {
        m_driver.Dispose();
    }

    [Fact]
    public void VersionErrorWindowSaysReadyAndTakesTheDriversUrl()
    {
        var window = new MainErrorVM(VersionHelper.VersionStatesEnum.DriverNewer);

        // Constructing the window alone makes the program send message 107 with the text Ready,
        // which the driver side reads first.
        Assert.True(m_driver.Receive(out int messageId, out byte[] bytes));
        Assert.Equal(107, messageId);
        Assert.Equal("Ready", Encoding.Default.GetString(bytes));

        // The driver sends the URL with a trailing NUL, and the Url the window stores no longer
        // has it.
        m_pipe.BeginReading();
        m_driver.Send(105, Encoding.Default.GetBytes("https://downloads.example/driver\0"));
        // Incoming messages are handled off the test thread, so the test polls for up to five
        // seconds until Url is set.
        Assert.True(SpinWait.SpinUntil(() => window.Url != null, 5000));
        Assert.Equal("https://downloads.example/driver", window.Url);
    }

    [Theory]
    [InlineData(VersionHelper.VersionStatesEnum.PreviewNewer, "The print preview is newer than the printer driver. ")]
    [InlineData(VersionHelper.VersionStatesEnum.DriverNewer, "The printer driver is newer than the print preview. ")]
    public void VersionErrorWindowExplainsItsState(VersionHelper.VersionStatesEnum state, string errorText)
    {
        Assert.Equal(errorText, new MainErrorVM(state).ErrorText);
    }

    [Fact]
    public void VersionErrorWindowPrintAndCancelCloseIt()
    {
        var window = new MainErrorVM(VersionHelper.VersionStatesEnum.PreviewNewer);
        var closes = 0;
        window.RequestClose = (sender, e) => closes++;

        // Each command raises RequestClose once. Cancel sets IsCancelPressed and Print clears it
        // again, giving two closes in all.
        window.CancelCommand.Execute(null);
        Assert.True(window.IsCancelPressed);
        window.PrintCommand.Execute(null);
        Assert.False(window.IsCancelPressed);
        Assert.Equal(2, closes);
    }

    [Fact]
    public void JobAndSourcesFromThePipeReachTheHelper()
    {
        // The second action given for 104 sets this event. Since 104 is sent last, waiting on it
        // relies on the 102 and 103 messages being handled in the order they were sent.
        var sourcesSent = new ManualResetEventSlim();
        // The calls MainHostPreviewVM registers for 102, 103 and 104.
        m_pipe.RegisterCallBack(102, content => Helper.InitializeFeatureStructure(
            ((internal_PrintPreviewData)Marshal.PtrToStructure((IntPtr)content.Content, typeof(internal_PrintPreviewData))).ToPrintPreviewData()));
        // Each 103 message carries an unmanaged internal_SourceData, which ChargeRollOptions reads
        // from the message itself.
        m_pipe.RegisterCallBack(103, content => Helper.ChargeRollOptions(content));
        m_pipe.RegisterCallBack(104, content => { }, () => sourcesSent.Set());
        m_pipe.BeginReading();

        // Only the coded settings come from the shared job builder. The other fields are set here,
        // including a maxPrinterWidth of 1117600 instead of the builder's 914400, which the helper
        // then reports.
        var job = Job(Features());
        m_driver.Send(102, new internal_PrintPreviewData
        {
            turingString = job.turingString,
            driverPdl = EPdl.PDF_PS,
            prnFilePath = @"C:\spool\plan.pdf",
            jobName = "plan.pdf",
            paperSizeWidth = 594000,
            paperSizeHeight = 841000,
            maxPrinterWidth = 1117600
        });
        // Sources are sent out of position order (1 before 0), yet the helper lists them as 0 then
        // 1. The roll sent as 913000 wide is reported as 914400.
        m_driver.Send(103, new internal_SourceData { position = 1, sourceType = EBidiInputBinType.BIDI_LOADED_DESMULTIPLIEDROLL, width = 913000, isInstalled = true });
        m_driver.Send(103, new internal_SourceData { position = 0, sourceType = EBidiInputBinType.BIDI_LOADED, width = 1117600, isInstalled = true, isReady = true });
        m_driver.Send(104, new byte[0]);

        Assert.True(sourcesSent.Wait(5000));
        Assert.True(Helper.IsPDF);
        Assert.Equal(@"C:\spool\plan.pdf", Helper.TempFilePath);
        Assert.Equal(1117600, Helper.MaxPrinterWidth);
        // The selected media size is ISO A1, the MediaSize coded from Features().
        Assert.Equal((int)EMediaSize.ISO_A1, Helper.GetSelectedOptionIndex("PageMediaSize"));
        Assert.Equal(new[] { 0, 1 }, Helper.GetListOfRoll().Select(s => s.position));
        Assert.Equal(914400, Helper.GetListOfRoll()[1].width);
    }

    [Fact]
    public void PrintDataArrivesWholeAtTheDriver()
    {
        Start(Features());
        var sent = Helper.GetPrintPreviewData();
        // A percentage of 150 differs from the 100 that the default job selects, so the decoded
        // bytes must carry a value the helper did not fill.
        sent.percentage = 150;

        m_pipe.SendMessage(106, sent);

        Assert.True(m_driver.Receive(out int messageId, out byte[] bytes));
        Assert.Equal(106, messageId);
        Assert.Equal(sent, DriverPipe.FromBytes<DataFromPrintPreview>(bytes));
    }
}
