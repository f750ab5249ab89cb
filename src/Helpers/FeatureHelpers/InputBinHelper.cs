/*
 * Builds the list of paper source options for the input bin feature from the roll list that
 * HostPreviewHelper collects from driver messages. GetOptionList fills the list on its first call
 * and returns the same cached collection after that, so sources reported later do not appear in
 * it. AddOption turns each installed source into one option and picks its input bin id, width and
 * length, falling back to other values when the source reports none. GetRollIndex hands out
 * consecutive roll ids through a counter that lasts as long as the instance.
 */
using System.Collections.ObjectModel;
using ZalroRia.FENRARIXTuringMedias.FENRARIXTuringEnums;
using HostPreview.AppServices;
using HostPreview.AppServices.PrintCapabilities;
using HostPreview.Model.DriverTypes;
using HostPreview.ViewModel.FeatureVM;

namespace HostPreview.ViewModel.Helpers.FeatureHelpers
{
    public class InputBinHelper : IInputBinHelper
    {
        #region fields
        /// <summary>
        /// Fallback width and height for a sheet source when the SheetFeeder option is absent and
        /// the source reports no usable size.
        /// </summary>
        private const int MaximumTrayWidth = 330200;
        private const int MaximumTrayHeight = 482600;

        /// <summary>
        /// Media id given to an option whose source reports a width of zero or less.
        /// </summary>
        private const int NotLoaded = -10;
        private readonly HostPreviewHelper m_helper;
        /// <summary>
        /// Counter read and advanced by GetRollIndex. It is never reset, so ids keep climbing
        /// across every desmultiplied roll this instance adds.
        /// </summary>
        private int m_rollIndex;
        private ObservableCollection<PaperSourceOptionViewModel> m_paperSourceListOption;
        #endregion

        #region constructor
        public InputBinHelper(HostPreviewHelper helper)
        {
            m_helper = helper;
        }
        #endregion

        #region public methods
        public ObservableCollection<PaperSourceOptionViewModel> GetOptionList()
        {
            if (m_paperSourceListOption == null)
            {
                InitializeOptionList();
            }

            return m_paperSourceListOption;
        }
        #endregion

        #region private methods
        private void InitializeOptionList()
        {
            m_paperSourceListOption = new ObservableCollection<PaperSourceOptionViewModel>();
            // The list comes sorted by position, so desmultiplied rolls receive kRoll2, kRoll3 and
            // so on in ascending position order. A null list leaves the options empty.
            var listOfRoll = m_helper.GetListOfRoll();
            if (listOfRoll != null)
            {
                foreach (var source in listOfRoll)
                {
                    AddOption(source);
                }
            }
        }

        private void AddOption(SourceData source)
        {
            if (source.isInstalled)
            {
                PaperSourceOptionViewModel option;
                EInputBin inputBinIndex;
                // Example: a source with width 0 gets media id -10 even though it carries its own
                // media id.
                var mediaId = source.width > 0 ? source.mediaId : NotLoaded;
                switch (source.sourceType)
                {
                    case EBidiInputBinType.BIDI_LOADED:
                        inputBinIndex = EInputBin.kRoll1;
                        // Reported sizes are used only when the source is ready and the value is
                        // positive. Otherwise the document paper size is used, truncated to int.
                        var lWidth = source.isReady && source.width > 0 ? source.width : (int)m_helper.DocumentMeasures.Item1;
                        var lLength = source.isReady && source.length > 0 ? source.length : (int)m_helper.DocumentMeasures.Item2;
                        option = new PaperSourceOptionViewModel(inputBinIndex, mediaId,
                            lWidth, lLength, (int)inputBinIndex, m_helper.IsSirius);
                        break;
                    case EBidiInputBinType.BIDI_SHEETFEEDER:
                        // With a SheetFeeder option the source maps to kOpenSlot and falls back to
                        // the document size. Without it the source maps to kTray1 and falls back
                        // to the fixed tray maximums.
                        var hasSheetFeeder = ServiceLocator.Get<IPrintCapabilities>().OptionExists("JobInputBin", "SheetFeeder");
                        inputBinIndex = hasSheetFeeder ? EInputBin.kOpenSlot : EInputBin.kTray1;
                        var sWidth =  source.isReady && source.width > 0 ? source.width : (hasSheetFeeder ? (int)m_helper.DocumentMeasures.Item1 : MaximumTrayWidth);
                        var sLength = source.isReady && source.length  > 0 ? source.length : (hasSheetFeeder ? (int)m_helper.DocumentMeasures.Item2 : MaximumTrayHeight);
                        option = new PaperSourceOptionViewModel(inputBinIndex, mediaId,
                            sWidth, sLength, (int)inputBinIndex, m_helper.IsSirius);
                        break;
                    case EBidiInputBinType.BIDI_LOADED_DESMULTIPLIEDROLL:
                        // These rolls get length 0, and a width of zero or less falls back to the
                        // printer's maximum width.
                        inputBinIndex = GetRollIndex();
                        option = new PaperSourceOptionViewModel(inputBinIndex, mediaId,
                            source.width > 0 ? source.width : m_helper.MaxPrinterWidth, 0, (int)inputBinIndex,
                            m_helper.IsSirius);
                        break;
                    // Source types not listed here add no option.
                    default:
                        return;
                }

                m_paperSourceListOption.Add(option);
            }

        }

        /// <summary>
        /// This method will return specific EInputBin for each of Desmultiplied rolls, since the driver reports all 
        /// of them with the same IL id when they don't have sensors.
        /// </summary>
        private EInputBin GetRollIndex()
        {
            // Example: the first call returns kRoll2 and the third returns kRoll4. From the sixth
            // call on, every call returns kRoll7.
            switch (m_rollIndex)
            {
                case 0:
                    m_rollIndex++;
                    return EInputBin.kRoll2;
                case 1:
                    m_rollIndex++;
                    return EInputBin.kRoll3;
                case 2:
                    m_rollIndex++;
                    return EInputBin.kRoll4;
                case 3:
                    m_rollIndex++;
                    return EInputBin.kRoll5;
                case 4:
                    m_rollIndex++;
                    return EInputBin.kRoll6;
                default:
                    m_rollIndex++;
                    return EInputBin.kRoll7;
            }
        }

        #endregion
    }
}
