using ICSharpCode.SharpZipLib.Zip;

namespace EVMETOR.Utility
{
    /// <summary>
    /// Packs a folder into a zip file and unpacks a zip file into a folder.
    /// </summary>
    public class ZipHelper
    {
        /// <summary>
        /// Packs every file under sourceDir (with its sub-folders) into zipFile; a blank pwd
        /// leaves the archive unencrypted.
        /// </summary>
        public bool ZipDirectory(string sourceDir, string zipFile, string pwd)
        {
            FastZip zip = new FastZip();
            if (!string.IsNullOrEmpty(pwd))
            {
                zip.Password = pwd;
            }
            zip.CreateZip(zipFile, sourceDir, true, null);
            return true;
        }

        /// <summary>
        /// Unpacks zipFile into targetDir, overwriting files that are there.
        /// </summary>
        public bool UnZipFile(string zipFile, string targetDir, string pwd)
        {
            FastZip zip = new FastZip();
            if (!string.IsNullOrEmpty(pwd))
            {
                zip.Password = pwd;
            }
            zip.ExtractZip(zipFile, targetDir, null);
            return true;
        }
    }
}
