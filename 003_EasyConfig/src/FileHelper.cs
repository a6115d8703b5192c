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
        /// Writes the whole text to a file beside the target, then puts it in the target's place,
        /// so a reader never sees the file half written.
        /// </summary>
        public static void WriteTextByFileStream(string path, string text, Encoding encoding)
        {
            string temp = path + "." + Guid.NewGuid().ToString("N") + ".tmp";
            using (FileStream fs = new FileStream(temp, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                byte[] bytes = encoding.GetBytes(text);
                fs.Write(bytes, 0, bytes.Length);
            }
            if (File.Exists(path))
            {
                File.Replace(temp, path, null);
            }
            else
            {
                File.Move(temp, path);
            }
        }
    }
}
