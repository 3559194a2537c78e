using System;
using Docnet.Core;
using Docnet.Core.Models;
using RenraVo.SimpleUi.Util;
using UnityEngine;

namespace UcJobWalk
{
    /// Turns a PDF floorplan into a PNG sheet: its first page, rendered by PDFium (NuGet Docnet.Core)
    /// on white, saved next to the PDF under the same name with .png; the callback gets that file.
    public static class PdfConverter
    {
        public const int MAX_SIDE_IN_PX = 4096;

        public static void convertToPng(FileX pdfFile, Action<FileX> onConverted)
        {
            var pngFile = new FileX(System.IO.Path.ChangeExtension(pdfFile.getFullPath(), ".png"));
            lock (DocLib.Instance) {
                using (var doc = DocLib.Instance.GetDocReader(pdfFile.getFullPath(), new PageDimensions(MAX_SIDE_IN_PX, MAX_SIDE_IN_PX)))
                using (var page = doc.GetPageReader(0)) {
                    int w = page.GetPageWidth(), h = page.GetPageHeight();
                    var bgra = page.GetImage();
                    var px = new Color32[w * h];
                    for (int y = 0; y < h; y++) {
                        for (int x = 0; x < w; x++) {
                            int i = (y * w + x) * 4;
                            byte a = bgra[i + 3];
                            // PDFium leaves the page background transparent: lay it on white.
                            px[(h - 1 - y) * w + x] = new Color32((byte)(bgra[i + 2] + 255 - a), (byte)(bgra[i + 1] + 255 - a), (byte)(bgra[i] + 255 - a), 255);
                        }
                    }
                    var tex = new Texture2D(w, h);
                    tex.SetPixels32(px);
                    System.IO.File.WriteAllBytes(pngFile.getFullPath(), tex.EncodeToPNG());
                }
            }
            // The result comes back on the main thread, where the callers show their screens with it.
            if (MainThread.isReady && !MainThread.isMainThread) MainThread.InvokeAsync(() => onConverted?.Invoke(pngFile));
            else onConverted?.Invoke(pngFile);
        }
    }
}
