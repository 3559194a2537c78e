namespace RenraVo.SimpleUi.Util
{
    /// A platform's native image library, registered in IoC where there is one; the C# image
    /// code is the fallback.
    public interface SliceInterfaceNative
    {
        void createResizedJpg(FileX imageFile, FileX targetFile, int width, int quality);

        /// Slices a panorama into tiles in outputDir; [width, height, tiles across of the largest pack], or null.
        int[] sliceJpg(FileX imageFile, FileX outputDir, string fileNamePrefix, int quality);
    }
}
