using System;

namespace HostPreview.ViewModel.Helpers
{
    /// <summary>
    /// Compares the driver's version with the preview's own.
    /// </summary>
    public static class VersionHelper
    {
        public enum VersionStatesEnum
        {
            SameVersion,
            PreviewNewer,
            DriverNewer
        }

        /// <summary>
        /// Versions of equal major and minor numbers are the same.
        /// </summary>
        public static VersionStatesEnum Compare(string driverVersion, Version previewVersion)
        {
            var driver = Version.Parse(driverVersion);
            var difference = driver.Major != previewVersion.Major ? driver.Major - previewVersion.Major : driver.Minor - previewVersion.Minor;
            return difference == 0 ? VersionStatesEnum.SameVersion
                : difference > 0 ? VersionStatesEnum.DriverNewer : VersionStatesEnum.PreviewNewer;
        }
    }
}
