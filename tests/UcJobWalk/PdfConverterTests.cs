/*
 * Checks that PdfConverter.convertToPng writes a PNG named after the PDF in the same folder and
 * reports it through its callback. The input is a minimal one-page PDF built in memory by
 * onePagePdf, which DropboxTests also uses for its plan file.
 */
using System.IO;
using System.Text;
using RenraVo.SimpleUi.Util;
using UcJobWalk;
using UnityEngine;
using Xunit;

namespace Tests.UcJobWalk
{
    public class PdfConverterTests
    {
        // A PDF floorplan becomes a PNG sheet beside it, its first page on white.
        [Fact]
        public void aPdfPageBecomesAWhitePngOfThePageShape()
        {
            var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "pdfconv_" + System.Guid.NewGuid().ToString("N"))).FullName;
            var pdf = Path.Combine(dir, "plan.pdf");
            File.WriteAllBytes(pdf, onePagePdf(100, 50));
            FileX result = null;
            PdfConverter.convertToPng(new FileX(pdf), f => result = f);
            // The backslashes are replaced because getFullPath returns forward slashes, while
            // Path.Combine may use backslashes.
            Assert.Equal(Path.Combine(dir, "plan.png").Replace('\\', '/'), result.getFullPath());
            var tex = new Texture2D(2, 2);
            Assert.True(tex.LoadImage(File.ReadAllBytes(result.getFullPath())));
            // The page is 100 by 50, so the width is twice the height at any rendering scale.
            Assert.Equal(2 * tex.height, tex.width);
            Assert.Equal(Color.white, tex.GetPixel(tex.width / 2, tex.height / 2));
            Directory.Delete(dir, true);
        }

        internal static byte[] onePagePdf(int w, int h)
        {
            // Three objects: the catalog, a page tree with one kid, and a page whose MediaBox is w
            // by h. The page has no content stream, so it renders blank.
            var objs = new[] { "<< /Type /Catalog /Pages 2 0 R >>", "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 " + w + " " + h + "] >>" };
            var sb = new StringBuilder("%PDF-1.4\n");
            var offs = new int[objs.Length];
            // offs records each object's start in characters, which equal bytes because the text
            // is ASCII.
            for (int i = 0; i < objs.Length; i++) { offs[i] = sb.Length; sb.Append(i + 1).Append(" 0 obj\n").Append(objs[i]).Append("\nendobj\n"); }
            int xref = sb.Length;
            // Cross-reference entry 0 is the free-list head; one ten-digit offset entry follows
            // for each object, and startxref points at the xref keyword.
            sb.Append("xref\n0 ").Append(objs.Length + 1).Append("\n0000000000 65535 f \n");
            foreach (var o in offs) sb.Append(o.ToString("D10")).Append(" 00000 n \n");
            sb.Append("trailer\n<< /Size ").Append(objs.Length + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            return Encoding.ASCII.GetBytes(sb.ToString());
        }
    }
}
