/*
 * Describes one file in an update and works out where it is downloaded and where it is installed.
 * DownloadFileName gives the name used on the server. CombinationFilePath must be called before
 * TempFile and TargetFile are read. It checks that both paths stay inside their base folders, and
 * only then creates any missing subfolders.
 */
using System;
using System.IO;

namespace EVMETOR.Updater
{
    public class UpdateFile
    {
        public string Name { get; set; }
        public string TempFile { get; private set; }
        public string TargetFile { get; private set; }
        public string RelativePath { get; set; }

        public string Version { get; set; }

        public string MD5 { get; set; }

        /// <summary>
        /// 文件大小（Byte）
        /// </summary>
        public decimal Size { get; set; }

        /// <summary>
        /// An empty RelativePath, or one that is just a separator, gives Name alone. For example,
        /// "lib" and "a.dll" give "lib\a.dll" on Windows.
        /// </summary>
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
        /// This can change RelativePath by removing one leading separator. As a result,
        /// DownloadFileName also changes after this call.
        /// </summary>
        public void CombinationFilePath(string downloadPath, string targetPath)
        {
            // A root or empty relative path puts the file directly in both base folders, so no
            // subfolders are made.
            if (string.IsNullOrEmpty(RelativePath) ||  RelativePath.Equals("\\") || RelativePath.Equals("/"))
            {
                var tempFileName = Path.Combine(downloadPath, Name);
                var targetFileName = Path.Combine(targetPath, Name);
                EnsureInsideFolder(downloadPath, tempFileName);
                EnsureInsideFolder(targetPath, targetFileName);
                TempFile = tempFileName;
                TargetFile = targetFileName;
                return;
            }

            if (RelativePath.StartsWith(Path.DirectorySeparatorChar.ToString()) || RelativePath.StartsWith("/"))
            {
                RelativePath = RelativePath.Substring(1);
            }
            // For example, "\lib" becomes "lib", so downloadPath "C:\dl" and Name "a.dll" give
            // "C:\dl\lib\a.dll".
            var tempFile = Path.Combine(downloadPath, RelativePath, Name);
            var targetFile = Path.Combine(targetPath, RelativePath, Name);
            EnsureInsideFolder(downloadPath, tempFile);
            EnsureInsideFolder(targetPath, targetFile);

            // The folders are made only after both checks pass, so a rejected path creates nothing
            // on disk.
            BuildDirectories(targetPath, RelativePath);
            BuildDirectories(downloadPath, RelativePath);

            TempFile = tempFile;
            TargetFile = targetFile;
        }

        /// <summary>
        /// Both paths are made absolute, and the base gets exactly one trailing separator. This way
        /// "C:\dl" does not accept "C:\dl2\x". A Name of "..\x.exe" resolves to "C:\x.exe", which
        /// throws. The comparison ignores case.
        /// </summary>
        private static void EnsureInsideFolder(string basePath, string filePath)
        {
            var baseFull = Path.GetFullPath(string.IsNullOrEmpty(basePath) ? "." : basePath)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            var fileFull = Path.GetFullPath(filePath);
            if (!fileFull.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidOperationException(string.Format("File path '{0}' is outside the folder '{1}'.", filePath, baseFull));
            }
        }

        private void BuildDirectories(string basePath, string relativePath)
        {
            if (string.IsNullOrEmpty(relativePath))
            {
                return;
            }
            // The path is split only on the platform's main separator.
            int index = relativePath.IndexOf(Path.DirectorySeparatorChar.ToString());

            if (index < 0)
            {
                var path = Path.Combine(basePath, relativePath);
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                return;
            }

            var dirName = relativePath.Substring(0, index);
            var newPath = Path.Combine(basePath, dirName);
            if (!Directory.Exists(newPath))
            {
                Directory.CreateDirectory(newPath);
            }
            relativePath = relativePath.Substring(index + 1);

            // This creates one level per call. For example, "lib\x64" makes base\lib, then
            // recurses with "x64" to make base\lib\x64.
            BuildDirectories(newPath, relativePath);
        }

    }
}
