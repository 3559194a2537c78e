/*
 * Checks Settings.hasSupportedVersionNumber on plain objects, with no scene. Versions up to 2.5
 * pass and 2.6 fails. A null version counts as supported, and a non-numeric one throws.
 */
using System;
using UcHoloplayer.DataModel;
using Xunit;

namespace Tests.UcHoloplayer
{
    public class ProjectFormatVersionTests
    {
        [Fact]
        public void formatVersionsUpTo25AreSupported()
        {
            Assert.True(new Settings { projectFormatVersion = "2.5" }.hasSupportedVersionNumber());
            Assert.True(new Settings { projectFormatVersion = "2.4" }.hasSupportedVersionNumber());
            Assert.False(new Settings { projectFormatVersion = "2.6" }.hasSupportedVersionNumber());
        }

        [Fact]
        public void aMissingVersionCountsAsSupportedAndAMalformedOneThrows()
        {
            Assert.True(new Settings { projectFormatVersion = null }.hasSupportedVersionNumber());
            // Any exception type is accepted; only the fact that it throws is pinned.
            Assert.ThrowsAny<Exception>(() => new Settings { projectFormatVersion = "abc" }.hasSupportedVersionNumber());
        }
    }
}
