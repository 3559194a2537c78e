/*
 * Checks two static helpers without a scene. getProjectIdFor reads an id from an id= query
 * parameter or from a #player/ path, returns -1 when there is neither, and throws FormatException
 * on a non-numeric id. getCompleteUrl puts a different host before /v2 and /blob-key paths.
 */
using System;
using CaldaDor.DataModel;
using UcHoloplayer;
using Xunit;

namespace Tests.UcHoloplayer
{
    public class RestRequestTests
    {
        [Fact]
        public void aProjectIdIsReadFromBothShareUrlShapes()
        {
            Assert.Equal(123, HoloRestHelper.getProjectIdFor("https://x/explore?page=details&id=123&debug=true"));
            Assert.Equal(456, HoloRestHelper.getProjectIdFor("https://x/app#player/456/x"));
            Assert.Equal(-1, HoloRestHelper.getProjectIdFor("https://x/foo"));
            Assert.Throws<FormatException>(() => HoloRestHelper.getProjectIdFor("id=abc"));
        }

        [Fact]
        public void aRelativeFileUrlIsCompletedAgainstTheApiHost()
        {
            Assert.Equal(Constants.secureURL + "/v2/x", "/v2/x".getCompleteUrl());
            Assert.Equal(Constants.legacyURL + "/blob-key/1", "/blob-key/1".getCompleteUrl());
        }
    }
}
