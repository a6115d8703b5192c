using System;
using System.IO;
using System.Text;

namespace EasyConfig
{
    /// <summary>
    /// File helpers EasyConfigCy reads and writes Cy.config through.
    /// </summary>
    internal static class FileHelper
    {
        /// <summary>
        /// The program directory, without a trailing separator.
        /// </summary>
        public static string CurrentDirectory
        {
            get { return AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/'); }
        }

        public static string ReadAllText(string path)
        {
            return File.ReadAllText(path);
        }

        /// <summary>
        /// Writes the whole text through a FileStream, replacing any earlier content.
        /// </summary>
        public static void WriteTextByFileStream(string path, string text, Encoding encoding)
        {
            using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.Read))
            {
                byte[] bytes = encoding.GetBytes(text);
                fs.Write(bytes, 0, bytes.Length);
            }
        }
    }
}
