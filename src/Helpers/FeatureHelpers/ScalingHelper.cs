/*
 * Builds the scaling choices offered as combo options: first one entry per fixed percentage, sized
 * from the helper's current document measures, then one fit-to-paper entry per named paper size. A
 * custom entry is added only when the helper is already fitting to a user-defined size. Everything
 * is read from the helper given to the constructor at the moment the list is built.
 */
using ZalroRia.FENRARIXMediaTypes;
using FENRARIXTuringEnums = ZalroRia.FENRARIXTuringMedias.FENRARIXTuringEnums;
using HostPreview.Model;
using HostPreview.ViewModel.FeatureVM;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace HostPreview.ViewModel.Helpers.FeatureHelpers
{
    public class ScalingHelper
    {
        /// <summary>
        /// the percentages supported by controller
        /// </summary>
        public static readonly string[] ScalePercentages = { "25%", "50%", "75%", "100%", "125%", "150%", "175%", "200%", "400%" };

        // rendering helper
        readonly HostPreviewHelper m_helper;

        /// <summary>
        /// ScalingHelper constructor
        /// </summary>
        /// <param name="helper"></param>
        public ScalingHelper(HostPreviewHelper helper)
        {
            // Kept rather than copied, so each GetScalingOptions call sees the helper's measures
            // and scaling mode as they are at that call.
            m_helper = helper;
        }

        /// <summary>
        /// Method to get available scaling modes options
        /// </summary>
        public ObservableCollection<PaperSizeOptionViewModel> GetScalingOptions()
        {
            // local scalling options
            ObservableCollection<PaperSizeOptionViewModel> localOptions = new ObservableCollection<PaperSizeOptionViewModel>();

            foreach (var scalePercentage in ScalePercentages)
            {
                // Drops the trailing percent sign and parses the rest, so "125%" gives 125; an
                // entry without digits before its last character would make Convert.ToInt32 throw.
                int percentageNumber = Convert.ToInt32(scalePercentage.Remove(scalePercentage.Length - 1));
                // Convert.ToInt32 on a double rounds to nearest with ties to even: a measure of
                // 1101 at 25% gives 275.25, so 275, and a measure of 10 at 25% gives 2.5, so 2.
                int docHeight = Convert.ToInt32((m_helper.DocumentMeasures.Item1 * percentageNumber) / 100.0);
                int docWidth = Convert.ToInt32((m_helper.DocumentMeasures.Item2 * percentageNumber) / 100.0);

                // Percentage options pass height before width, but the fit-to-paper options below pass
                // width before height.
                PaperSizeOptionViewModel paper = new PaperSizeOptionViewModel(scalePercentage, docHeight, docWidth, percentageNumber, FENRARIXTuringEnums.EScalingMode.Percentage);

                localOptions.Add(paper);
            }

            // add local scale modes combo options based on the supported papers
            foreach (var paperInfo in FeatureOptionDictionary.DocumentSize)
            {
                // The media-size key becomes the option's numeric value, where percentage entries
                // carry the percent itself.
                int paperSelected = (int)paperInfo.Key;
                if (!string.IsNullOrEmpty(paperInfo.Value.PaperName))
                {
                    PaperSizeOptionViewModel paper = new PaperSizeOptionViewModel(paperInfo.Value.PaperName, paperInfo.Value.PaperWidth, paperInfo.Value.PaperHeight, paperSelected, FENRARIXTuringEnums.EScalingMode.FitToPaper);

                    if (!string.IsNullOrEmpty(paper.DisplayName))
                    {
                        localOptions.Add(paper);
                    }
                }
                else if (paperInfo.Key == FENRARIXTuringEnums.EMediaSize.MEDIA_SIZE_NONE_USER &&
                    m_helper.ScalingMode == FENRARIXTuringEnums.EScalingMode.FitToPaper && m_helper.FitToPaperName == FENRARIXTuringEnums.EMediaSize.MEDIA_SIZE_NONE_USER)
                {
                    // Unlike the percentage sizes, the fit-to measures are truncated by the int
                    // cast, not rounded.
                    PaperSizeOptionViewModel paper = new PaperSizeOptionViewModel("Custom", (int)m_helper.FitToDocumentMeasures.Item1, (int)m_helper.FitToDocumentMeasures.Item2, paperSelected,
                     FENRARIXTuringEnums.EScalingMode.FitToPaper);

                    if (!string.IsNullOrEmpty(paper.DisplayName))
                    {
                        localOptions.Add(paper);
                    }
                }
            }

            // A new collection on each call: percentages first, then papers in the dictionary's
            // enumeration order.
            return localOptions;
        }
    }
}
