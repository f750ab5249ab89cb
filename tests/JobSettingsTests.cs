/*
 * Checks how a job given to the helper becomes the settings view models, and how edits flow back.
 * Each test starts a job through ProgramTest.Start, often with Features() changed or the job
 * edited, then builds a SettingsVM and updates every feature view model it exposes. Assertions
 * read the shown option names, the helper's selected option indexes, the print data it builds, or
 * the Turing values decoded again from that data. Paper sources arrive as unmanaged structures
 * through AsPipeMessage, the same way pipe message 103 delivers them.
 */
using System;
using System.Linq;
using HostPreview.AppServices;
using HostPreview.AppServices.Localization;
using HostPreview.Common.Services.Interfaces;
using HostPreview.Model.DriverTypes;
using HostPreview.ViewModel.FeatureVM;
using HostPreview.ViewModel.FeatureVM.Interfaces;
using HostPreview.ViewModel.Settings;
using Xunit;
using ZalroRia.FENRARIXMediaTypes;
using ZalroRia.FENRARIXTuringMedias.FENRARIXTuringEnums;

public class JobSettingsTests : ProgramTest
{
    /// <summary>
    /// Finds the feature view models by reflecting over SettingsVM's public properties and keeping
    /// values that implement IFeatureViewModel, then calls Update on each. A feature property added
    /// later is covered without editing this helper; properties of other types are skipped.
    /// </summary>
    private static SettingsVM UpdatedSettings()
    {
        var settings = new SettingsVM(Helper);
        foreach (var feature in typeof(SettingsVM).GetProperties().Select(p => p.GetValue(settings)).OfType<IFeatureViewModel>())
        {
            feature.Update();
        }
        return settings;
    }

    /// <summary>
    /// Throws NullReferenceException when nothing is selected, so tests that expect no selection
    /// read SelectedOption directly.
    /// </summary>
    private static string Shown(IFeatureViewModel feature) => feature.SelectedOption.DisplayName;

    /// <summary>
    /// Selects the first option matching the predicate by its index, as a list box would. First
    /// throws when nothing matches, which fails the test.
    /// </summary>
    private static void Select<T>(System.Collections.Generic.IList<T> options, Func<T, bool> option, Action<int> setIndex)
    {
        setIndex(options.IndexOf(options.First(option)));
    }

    [Fact]
    public void SettingsShowTheDriversSelections()
    {
        Start(Features());

        var settings = UpdatedSettings();

        // The shown names follow Features() and Job(): the job's three copies show as 3, and
        // Rotate90 shows as 90°.
        Assert.Equal("ISO A1", Shown(settings.DocumentSize));
        Assert.Equal("LANDSCAPE", Shown(settings.Orientation));
        Assert.Equal("3", Shown(settings.Copies));
        Assert.Equal("BEST", Shown(settings.PrintQuality));
        Assert.Equal("GRAYSCALE", Shown(settings.ColorMode));
        Assert.Equal("90°", Shown(settings.Rotation));
        Assert.Equal("STANDARD", Shown(settings.Layout));
        Assert.Equal("ON", Shown(settings.HorizontalCutter));
        Assert.Equal("ON", Shown(settings.Collate));
        Assert.Equal("DocumentCollate", settings.Collate.SelectedOption.FeatureName);
        Assert.Equal("LAST PAGE FIRST", Shown(settings.JobPageOrder));
        Assert.Equal("ADOBE RGB (1998)", Shown(settings.RgbColorManagement));
        Assert.Equal("LEFT", Shown(settings.JobAlignment));
        Assert.Equal("PLAIN PAPER", Shown(settings.MediaType));
        // The print capabilities hold no auto cutter until the queue is read.
        Assert.Equal("MULTIPAGE CUTTER", settings.HorizontalCutter.DisplayName);
    }

    [Fact]
    public void PassthroughShowsThePapersMeasuresAndSidesAndCopiesOffShowOne()
    {
        var features = Features();
        // Passthrough with oversize margins shows the job's own measures, so 841000 by 594000
        // reads as 841 x 594 mm + Margins.
        features.MarginsLayout = EMarginsLayout.kOversize;
        // Portrait is coded here, yet LANDSCAPE is shown, because in passthrough the width 841000
        // is larger than the height 594000.
        features.Orientation = EOrientation.Portrait;
        // With Copies off, the job's three copies show as 1.
        features.Copies = EOnOff.Off;
        Start(features, job =>
        {
            job.isPassthrough = true;
            job.paperSizeWidth = 841000;
            job.paperSizeHeight = 594000;
        });

        var settings = UpdatedSettings();

        Assert.Equal("841 x 594 mm + Margins", Shown(settings.DocumentSize));
        Assert.Equal("LANDSCAPE", Shown(settings.Orientation));
        Assert.Equal("1", Shown(settings.Copies));
    }

    [Fact]
    public void TuringStringThatDoesNotDecodeThrows()
    {
        var job = Job(Features());
        // Cutting the last two characters makes the string fail to decode. The helper's
        // initialisation then throws ArgumentNullException.
        job.turingString = job.turingString.Substring(0, job.turingString.Length - 2);

        Assert.Throws<ArgumentNullException>(() => Helper.InitializeFeatureStructure(job));
    }

    [Fact]
    public void RotationAndColourSelectionsReachTheHelperAndTheTuringValues()
    {
        Start(Features());
        var settings = UpdatedSettings();
        // The concrete list view models are cast to so SelectedIndex can be set. That setter
        // pushes the choice into the helper and into the TuringService registered in
        // ServiceLocator.
        var rotation = (FeatureListViewModel)settings.Rotation;
        var colour = (FeatureListViewModel)settings.ColorMode;

        Select(rotation.OptionList, o => o.OptionName == "Rotate180", i => rotation.SelectedIndex = i);
        Select(colour.OptionList, o => o.OptionName == "Color", i => colour.SelectedIndex = i);

        Assert.Equal((int)ERotate.Rotate180, Helper.GetSelectedOptionIndex("JobRotate"));
        Assert.Equal((int)EOutputColor.Color, Helper.GetSelectedOptionIndex("PageOutputColor"));
        var values = ServiceLocator.Get<ITuringService>().DriverFeaturesValues;
        Assert.Equal(ERotate.Rotate180, values.Rotate);
        Assert.Equal(EOutputColor.Color, values.OutputColor);
    }

    [Fact]
    public void ASelectionMatchingNoOptionLeavesTheListUnselected()
    {
        var features = Features();
        // Neither has an option: monochrome needs pure black and white, and 80% is not listed.
        features.OutputColor = EOutputColor.Monochrome;
        features.ScalingMode = EScalingMode.Percentage;
        Start(features, job => job.scalingPercentage = 80);
        var settings = UpdatedSettings();
        var scaling = (ScalingViewModel)settings.Scaling;

        // When the job's value matches no option, SelectedOption is null rather than some fallback
        // option.
        Assert.Null(settings.ColorMode.SelectedOption);
        Select(scaling.OptionList, o => o.OptionName == "50%", i => scaling.SelectedIndex = i);
        // Update reads the job again, and its 80% still matches nothing, so the chosen 50% is
        // cleared from the view while the print data keeps 50.
        scaling.Update();
        Assert.Null(scaling.SelectedOption);
        // A bound combo box clears its selection when its list is replaced.
        ((FeatureListViewModel)settings.Rotation).SelectedIndex = -1;
        ((InputBinViewModel)settings.PaperSource).SelectedIndex = -1;
        // Setting the index to -1 leaves the helper's choices as they were: rotation stays
        // Rotate90 from Features().
        Assert.Equal((int)ERotate.Rotate90, Helper.GetSelectedOptionIndex("JobRotate"));
        Assert.Equal(50, Helper.GetPrintPreviewData().percentage);
    }

    [Fact]
    public void AFeatureHiddenForWantOfAChoiceShowsAgainWhenALaterJobHasOne()
    {
        // A copy count of -1 leaves Copies with no option and hides it. After a later Start with
        // three copies, an Update on the same view model shows it again, so visibility is
        // recomputed on each Update.
        Start(Features(), job => job.numberOfCopies = -1);
        var copies = (FeatureViewModel)UpdatedSettings().Copies;
        Assert.False(copies.Visible);

        Start(Features());
        copies.Update();

        Assert.True(copies.Visible);
    }

    [Fact]
    public void MonochromeIsOfferedOnlyWithPureBlackAndWhite()
    {
        Start(Features());
        // The default job leaves isPureBlackAndWhiteSupported unset, so Monochrome is left out of
        // the PageOutputColor options.
        Assert.DoesNotContain("Monochrome", Helper.GetOptionsForFeature("PageOutputColor").Select(o => o.OptionName));

        Start(Features(), job => job.isPureBlackAndWhiteSupported = true);
        Assert.Contains("Monochrome", Helper.GetOptionsForFeature("PageOutputColor").Select(o => o.OptionName));
    }

    [Fact]
    public void ScalingListsPercentagesThenPapersAndSelectionReachesThePrintData()
    {
        Start(Features());
        var scaling = (ScalingViewModel)UpdatedSettings().Scaling;

        // Percentages come first in ascending order, then paper sizes beginning with
        // NorthAmericaLetter. Custom is listed only when the job fits to a user size, as the next
        // test shows.
        Assert.Equal(new[] { "25%", "50%", "75%", "100%", "125%", "150%", "175%", "200%", "400%", "NorthAmericaLetter" },
            scaling.OptionList.Take(10).Select(o => o.OptionName));
        Assert.DoesNotContain("Custom", scaling.OptionList.Select(o => o.OptionName));
        Assert.Equal("100%", scaling.SelectedOption.DisplayName);

        Select(scaling.OptionList, o => o.OptionName == "50%", i => scaling.SelectedIndex = i);
        Assert.Equal(50, Helper.GetPrintPreviewData().percentage);

        // Choosing a paper sets the fit-to fields to its enum and measures and sets percentage to
        // 0. For ISOA0 that is 841000 by 1189000.
        Select(scaling.OptionList, o => o.OptionName == "ISOA0", i => scaling.SelectedIndex = i);
        var data = Helper.GetPrintPreviewData();
        Assert.Equal(EMediaSize.ISO_A0, data.paperTypeFitTo);
        Assert.Equal(841000, data.paperSizeFitToWidth);
        Assert.Equal(1189000, data.paperSizeFitToHeight);
        Assert.Equal(0, data.percentage);
    }

    [Fact]
    public void FittingToTheCustomSizeListsItAndPrintsItsMeasures()
    {
        var features = Features();
        features.ScalingMode = EScalingMode.FitToPaper;
        // A user size with its own measures adds Custom at the end of the list and selects it. Its
        // 500000 by 700000 reach the print data unchanged.
        Start(features, job =>
        {
            job.fitToPaperName = EMediaSize.MEDIA_SIZE_NONE_USER;
            job.fitToWidth = 500000;
            job.fitToHeight = 700000;
        });

        var scaling = (ScalingViewModel)UpdatedSettings().Scaling;

        Assert.Equal("Custom", scaling.OptionList.Last().OptionName);
        Assert.Equal("Custom", scaling.SelectedOption.DisplayName);
        var data = Helper.GetPrintPreviewData();
        Assert.Equal(EMediaSize.MEDIA_SIZE_NONE_USER, data.paperTypeFitTo);
        Assert.Equal(500000, data.paperSizeFitToWidth);
        Assert.Equal(700000, data.paperSizeFitToHeight);
    }

    [Theory]
    [InlineData(25)]
    [InlineData(80)]
    public void JobAtAPercentagePrintsThatPercentage(int percentage)
    {
        var features = Features();
        features.ScalingMode = EScalingMode.Percentage;
        // 25 is a listed percentage and 80 is not; in both cases the print data keeps the job's
        // percentage after Update.
        Start(features, job => job.scalingPercentage = percentage);

        UpdatedSettings();

        Assert.Equal(percentage, Helper.GetPrintPreviewData().percentage);
    }

    [Fact]
    public void EveryMediaTypeNameHasAText()
    {
        // Gathers the option names from all three media tables. Empty names are skipped, and each
        // other name must localize under PageMediaType to a non-null text.
        var names = FENRARIXTuringToMediaTypeOptions.TuringToMediaTypeOptions.Values
            .Concat(PaperSourceIDs.MediaIdToPtName.Values).Concat(PaperSourceIDs.SiriusMediaIdToPtName.Values);
        var localization = ServiceLocator.Get<ILocalizationService>();

        Assert.DoesNotContain(names, n => n != string.Empty && localization.LocalizeOptionName("PageMediaType", n) == null);
    }

    /// <summary>
    /// Builds an installed, ready source and delivers it as an unmanaged copy through
    /// AsPipeMessage, as a 103 message arrives from the pipe.
    /// </summary>
    private static void Source(int position, EBidiInputBinType type, int width, int mediaId)
    {
        var source = new internal_SourceData { position = position, sourceType = type, width = width, mediaId = mediaId, isInstalled = true, isReady = true };
        AsPipeMessage(source, Helper.ChargeRollOptions);
    }

    [Fact]
    public void PaperSourcesAreListedInPositionOrderAndALoadedRollIsPicked()
    {
        Start(Features());
        // Sources arrive out of order and are listed by position. The widths 609600 and 913000
        // show as 609.6 mm and 914.4 mm.
        Source(2, EBidiInputBinType.BIDI_LOADED_DESMULTIPLIEDROLL, 913000, 1000);
        Source(0, EBidiInputBinType.BIDI_SHEETFEEDER, 0, 1000);
        Source(1, EBidiInputBinType.BIDI_LOADED_DESMULTIPLIEDROLL, 609600, 1000);

        var paperSource = (InputBinViewModel)UpdatedSettings().PaperSource;

        Assert.True(paperSource.Enabled);
        Assert.Equal(new[] { "Tray: Not loaded", "Roll 1: 609.6 mm roll Plain Paper", "Roll 2: 914.4 mm roll Plain Paper" },
            paperSource.OptionList.Select(o => o.DisplayName));
        // The first loaded roll, at index 1, is picked over the sheet feeder at index 0, and the
        // helper's JobInputBin index for it is kRoll2.
        Assert.Equal(1, paperSource.SelectedIndex);
        Assert.Equal((int)EInputBin.kRoll2, Helper.GetSelectedOptionIndex("JobInputBin"));
    }

    [Fact]
    public void WithoutSourcesThePrintTicketOptionsAreShownUnloadedAndDisabled()
    {
        var features = Features();
        features.InputBin = EInputBin.kRoll1;
        Start(features);
        // A fresh SettingsVM is used instead of UpdatedSettings, so the handler sees the first
        // OptionList change raised by Update.
        var paperSource = (InputBinViewModel)new SettingsVM(Helper).PaperSource;
        object listShown = null;
        paperSource.PropertyChanged += (sender, e) => listShown = e.PropertyName == "OptionList" ? paperSource.OptionList : listShown;

        paperSource.Update();

        Assert.False(paperSource.Enabled);
        // Without sources the list comes from the print ticket options: 11 entries, every entry
        // after the first marked not loaded, and the list disabled.
        Assert.Equal(11, paperSource.OptionList.Count);
        // The list exposed is the same instance announced by the last OptionList change, so a
        // bound view shows it.
        Assert.Same(paperSource.OptionList, listShown);
        Assert.All(paperSource.OptionList.Skip(1), o => Assert.False(o.PaperLoaded));
        // kRoll1 from Features is still selected and shown as not loaded.
        Assert.Equal("Roll: Not loaded", paperSource.SelectedOption.DisplayName);
    }

    [Fact]
    public void PrintDataCarriesTheEditedSettings()
    {
        Start(Features());
        var settings = UpdatedSettings();
        var rotation = (FeatureListViewModel)settings.Rotation;
        var paperSource = (InputBinViewModel)settings.PaperSource;

        Select(rotation.OptionList, o => o.OptionName == "Off", i => rotation.SelectedIndex = i);
        // Choosing Roll3 stores kRoll4 in the coded settings.
        Select(paperSource.OptionList, o => o.OptionName == "Roll3", i => paperSource.SelectedIndex = i);

        // Decoding the print data's string gives Features() with the two edits, plus ScalingMode
        // Percentage, which the print data carries even though Features() never sets it.
        var expected = Features();
        expected.Rotate = ERotate.RotateOff;
        expected.InputBin = EInputBin.kRoll4;
        expected.ScalingMode = EScalingMode.Percentage;
        Assert.Equal(expected, Decode(Helper.GetPrintPreviewData().turingString));
    }
}
