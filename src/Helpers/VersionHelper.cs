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
    }
}
