/*
 * Checks VersionHelper.Compare against a preview at 1.2.0.0. A different third number still counts
 * as the same version, while a higher or lower minor number, or a higher major number, makes the
 * driver or the preview newer.
 */
using System;
using HostPreview.ViewModel.Helpers;
using Xunit;

public class StartTests
{
    [Theory]
    [InlineData("1.2.7", VersionHelper.VersionStatesEnum.SameVersion)]
    [InlineData("1.3", VersionHelper.VersionStatesEnum.DriverNewer)]
    [InlineData("1.1.9", VersionHelper.VersionStatesEnum.PreviewNewer)]
    [InlineData("2.0", VersionHelper.VersionStatesEnum.DriverNewer)]
    public void DriverVersionOfAnotherMajorOrMinorNumberIsNewerOrOlder(string driverVersion, VersionHelper.VersionStatesEnum state)
    {
        Assert.Equal(state, VersionHelper.Compare(driverVersion, new Version(1, 2, 0, 0)));
    }
}
