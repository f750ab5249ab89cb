namespace HostPreview.Model.DriverTypes
{
    /// <summary>
    /// How the printer reports a paper source.
    /// </summary>
    public enum EBidiInputBinType
    {
        BIDI_LOADED,
        BIDI_SHEETFEEDER,
        /// <summary>
        /// A roll without sensors: its width is what the user typed at the printer.
        /// </summary>
        BIDI_LOADED_DESMULTIPLIEDROLL
    }
}
