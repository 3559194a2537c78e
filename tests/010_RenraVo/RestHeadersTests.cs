using System;
using System.Collections.Generic;
using UcRest;
using Xunit;

namespace Tests.RenraVo
{
    /// The readings Downloader takes from a HEAD answer.
    public class RestHeadersTests
    {
        [Fact]
        public void fileNameSizeAndDateAreReadFromTheHeadersWithoutRegardToCase()
        {
            var h = new Headers(new Dictionary<string, string> {
                { "content-disposition", "attachment; filename=\"plan 1.pdf\"" },
                { "Content-Length", "2048" },
                { "Last-Modified", "Wed, 11 Sep 2019 09:07:17 GMT" },
            });
            Assert.Equal("plan 1.pdf", h.getFileNameOnServer());
            Assert.Equal(2048, h.getFileSizeInBytesOnServer());
            Assert.Equal(new DateTime(2019, 9, 11, 9, 7, 17, DateTimeKind.Utc), h.getLastModified(DateTime.MinValue).ToUniversalTime());
        }

        [Fact]
        public void theEncodedFileNameWinsAndMissingHeadersGiveTheFallbacks()
        {
            var h = new Headers(new Dictionary<string, string> {
                { "Content-Disposition", "attachment; filename=\"a.pdf\"; filename*=UTF-8''pl%C3%A4n.pdf" },
            });
            Assert.Equal("plän.pdf", h.getFileNameOnServer());
            var empty = new Headers(null);
            Assert.Null(empty.getFileNameOnServer());
            Assert.Equal(-1, empty.getFileSizeInBytesOnServer());
            Assert.Equal(DateTime.MinValue, empty.getLastModified(DateTime.MinValue));
        }
    }
}
