namespace HostPreview.Model.DriverTypes
{
    /// <summary>
    /// A paper source of the printer; measures in microns.
    /// </summary>
    public struct SourceData
    {
        public int position;
        public bool isReady;
        public bool isInstalled;
        public EBidiInputBinType sourceType;
        public int width;
        public int length;
        public int mediaId;
    }
}
