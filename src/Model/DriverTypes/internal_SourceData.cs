/*
 * Matches the driver's layout of a paper source; ToSourceData copies its seven fields one for one
 * into SourceData.
 */
using System.Runtime.InteropServices;

namespace HostPreview.Model.DriverTypes
{
    /// <summary>
    /// A paper source as the driver sends it (message 103).
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct internal_SourceData
    {
        public int position;
        /// <summary>
        /// Marshals as a 4-byte value, so both bools take 4-byte slots; field order fixes the
        /// offsets.
        /// </summary>
        public bool isReady;
        public bool isInstalled;
        public EBidiInputBinType sourceType;
        public int width;
        public int length;
        public int mediaId;

        public SourceData ToSourceData()
        {
            return new SourceData
            {
                position = position,
                isReady = isReady,
                isInstalled = isInstalled,
                sourceType = sourceType,
                width = width,
                length = length,
                mediaId = mediaId
            };
        }
    }
}
