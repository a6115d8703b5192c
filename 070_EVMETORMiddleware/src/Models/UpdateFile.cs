/*
 * Describes one file to update and works out where it is downloaded and where it is installed.
 * CombinationFilePath must be called before TempFile and TargetFile are read, since only it sets
 * them. It also creates any missing folders under both base paths through BuildDirectories.
 * DownloadFileName gives Name prefixed by RelativePath, unless RelativePath is empty or a bare
 * separator.
 */
using System;
using System.IO;

namespace EVMETOR.Middleware.Models
{
    public class UpdateFile
    {
        public string Name { get; set; }
        public string TempFile { get; private set; }
        public string TargetFile { get; private set; }
        public string RelativePath { get; set; }
        public string Version { get; set; }
        public string MD5 { get; set; }
        public decimal Size { get; set; }
        public string DownloadFileName
        {
            get
            {
                if (!string.IsNullOrEmpty(RelativePath))
                {
                    if (!RelativePath.Equals(Path.DirectorySeparatorChar.ToString()) && !RelativePath.Equals("/"))
                    {
                        return Path.Combine(RelativePath, Name);
                    }
                }
                return Name;
            }
        }
        /// <summary>
        /// A leading separator is stripped because Path.Combine drops the base path when a later
        /// part is rooted. The stripped RelativePath is written back, which also changes
        /// DownloadFileName.
        /// </summary>
        public void CombinationFilePath(string downloadPath, string targetPath)
        {
            if (string.IsNullOrEmpty(RelativePath) || RelativePath.Equals("\\") || RelativePath.Equals("/"))
            {
                TempFile = Path.Combine(downloadPath, Name);
                TargetFile = Path.Combine(targetPath, Name);
                return;
            }
            if (RelativePath.StartsWith(Path.DirectorySeparatorChar.ToString()) || RelativePath.StartsWith("/"))
            {
                RelativePath = RelativePath.Substring(1);
            }
            // Example on Windows: RelativePath \plugins\x becomes plugins\x, both trees get
            // plugins and plugins\x folders, and TempFile becomes downloadPath\plugins\x\Name.
            BuildDirectories(targetPath, RelativePath);
            BuildDirectories(downloadPath, RelativePath);
            TempFile = Path.Combine(downloadPath, RelativePath, Name);
            TargetFile = Path.Combine(targetPath, RelativePath, Name);
        }

        /// <summary>
        /// Each call creates the folder for the segment before the first
        /// Path.DirectorySeparatorChar, then recurses on the rest. A trailing separator leaves an
        /// empty rest, which ends the recursion.
        /// </summary>
        private void BuildDirectories(string basePath, string relativePath)
        {
            if (string.IsNullOrEmpty(relativePath))
            {
                return;
            }
            int indexOf = relativePath.IndexOf(Path.DirectorySeparatorChar.ToString());
            if (indexOf < 0)
            {
                var path = Path.Combine(basePath, relativePath);
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                return;
            }
            string f = relativePath.Substring(0, indexOf);
            string join = Path.Combine(basePath, f);
            if (!Directory.Exists(join))
            {
                Directory.CreateDirectory(join);
            }
            relativePath = relativePath.Substring(indexOf + 1);
            BuildDirectories(join, relativePath);
        }
    }
}
