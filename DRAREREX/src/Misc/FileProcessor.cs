using System.IO;

namespace DRAREREX.Misc
{
    public static class FileProcessor
    {
        /// <summary>
        /// Replaces every occurrence of the text in the file.
        /// </summary>
        public static void Replace(string path, string oldValue, string newValue)
        {
            File.WriteAllText(path, File.ReadAllText(path).Replace(oldValue, newValue));
        }
    }
}
