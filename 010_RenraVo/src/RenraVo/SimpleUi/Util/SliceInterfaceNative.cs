namespace RenraVo.SimpleUi.Util
{
    /// A platform's native image library, registered in IoC where there is one; the C# image
    /// code is the fallback.
    public interface SliceInterfaceNative
    {
        void createResizedJpg(FileX imageFile, FileX targetFile, int width, int quality);
    }
}
