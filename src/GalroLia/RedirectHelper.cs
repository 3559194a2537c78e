/*
 * Routes a downloaded sheet file to the preview screen, converting it first when needed. PDF files
 * are converted to PNG and PNG files to JPG, as tasks on a caller-supplied queue; any other
 * extension is passed through at once. A file with no extension goes straight to the success
 * callback with null and opens no preview.
 */
using UcHoloplayer.DataModel;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using CaldaDor.DataModel;
using UcJobWalk;

namespace GalroLia
{
    public static class RedirectHelper
    {
        public static void ConvertDownloadedFile(
            SimpleUiScreen ui,
            TaskQueueV3<bool> conversionQueue,
            FileX downloadedFile,
            Project project,
            bool showPreview = true,
            System.Action<FileX> OnSucc = null
        )
        {

            if (downloadedFile.extension.isNullOrEmpty())
            {
                OnSucc?.Invoke(null);
            }
            else
            {
                // Extension matching ignores case, so "PDF" and "pdf" both take this branch.
                if ("pdf".Equals(downloadedFile.extension.ToLower()))
                {
                    // The queued task blocks its thread, polling every 10 ms, until the
                    // converter's callback sets the flag. The queue therefore sees the task as
                    // finished only after the converted file has been previewed and handed to
                    // OnSucc.
                    conversionQueue.addTask(() =>
                    {
                        bool converted = false;
                        try
                        {
                            PdfConverter.convertToPng(downloadedFile, (convertedFile) =>
                            {
                                // The preview opens only when it was asked for and the converted
                                // file exists, but OnSucc runs either way and may receive a
                                // missing file.
                                if (showPreview && convertedFile.isNotNullAndExists())
                                {
                                    showNextScreen(ui, convertedFile, project);
                                }
                                OnSucc?.Invoke(convertedFile);
                                converted = true;
                            });
                        }
                        catch (System.Exception e)
                        {
                            // Setting the flag before rethrowing means the task ends through the
                            // exception rather than through the wait loop.
                            converted = true;
                            throw new System.Exception("failed converting pdf to jpg: " + e);
                        }

                        while (converted == false)
                        {
                            System.Threading.Thread.Sleep(10);
                        }
                        return true;
                    });
                }
                else if ("png".Equals(downloadedFile.extension.ToLower()))
                {
                    conversionQueue.addTask(() =>
                    {
                        bool converted = false;
                        try
                        {
                            ImageConverter.convertToJpg(downloadedFile, (convertedFile) =>
                            {
                                if (showPreview && convertedFile.isNotNullAndExists())
                                {
                                    showNextScreen(ui, convertedFile, project);
                                }
                                OnSucc?.Invoke(convertedFile);
                                converted = true;
                            });
                        }
                        catch (System.Exception e)
                        {
                            converted = true;
                            throw new System.Exception("failed converting pdf to jpg: " + e);
                        }

                        while (converted == false)
                        {
                            System.Threading.Thread.Sleep(10);
                        }
                        return true;
                    });
                }
                else
                {
                    // Unconverted files are previewed and reported at once, on the caller's
                    // thread, without using the queue.
                    if (showPreview && downloadedFile.isNotNullAndExists())
                    {
                        showNextScreen(ui, downloadedFile, project);
                    }
                    OnSucc?.Invoke(downloadedFile);
                }
            }
        }

        /// <summary>
        /// Pushes a sheet preview for the file and project onto the given screen.
        /// </summary>
        private static void showNextScreen(SimpleUiScreen ui, FileX downloadedFile, Project project)
        {
            ui.show(new SheetPreviewUIV2(project, downloadedFile));
        }

    }
}
