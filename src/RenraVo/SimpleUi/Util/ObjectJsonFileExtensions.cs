namespace RenraVo.SimpleUi.Util
{
    /// <summary>
    /// `model.saveToJsonFile(file)`: the model-first spelling of FileX.saveToJsonFile used by the
    /// project data model (slide containers, projects, users, project lists).
    /// </summary>
    public static class ObjectJsonFileExtensions
    {
        /// <summary>
        /// Writes the object as JSON to the target file (parent folders are created) and
        /// returns the file.
        /// </summary>
        public static FileX saveToJsonFile(this object self, FileX targetFile)
        {
            return targetFile.saveToJsonFile(self);
        }
    }
}
