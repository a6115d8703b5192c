/*
 * Describes one file in an update by name, relative path, version, MD5 and size, and turns these
 * into local paths. CombinationFilePath must run before TempFile or TargetFile is read, since only
 * it sets them. It also creates the matching subfolders under both the download root and the
 * target root through the recursive BuildDirectories.
 */
using System;
using System.IO;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models
{
    /// <summary>
    /// 更新文件实体类
    /// </summary>
    public class UpdateFile
    {
        /// <summary>
        /// 文件名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 临时文件
        /// </summary>
        public string TempFile { get; private set; }

        /// <summary>
        /// 目标文件
        /// </summary>
        public string TargetFile { get; private set; }

        /// <summary>
        /// 文件相对于客户端的路径
        /// </summary>
        public string RelativePath { get; set; }

        /// <summary>
        /// 版本号
        /// </summary>
        public string Version { get; set; }

        /// <summary>
        /// MD5值,用于校验文件
        /// </summary>
        public string MD5 { get; set; }

        /// <summary>
        /// 大小
        /// </summary>
        public decimal Size { get; set; }

        /// <summary>
        /// 下载文件名
        /// </summary>
        public string DownloadFileName
        {
            get
            {
                // An empty path or a bare separator counts as the root, so the name alone is
                // returned; RelativePath "img" with Name "a.png" gives "img\a.png" on Windows.
                return !string.IsNullOrEmpty(RelativePath) && !RelativePath.Equals(Path.DirectorySeparatorChar.ToString()) && !RelativePath.Equals("/")
                           ? Path.Combine(RelativePath, Name)
                           : Name;
            }
        }

        /// <summary>
        /// 组合文件路径
        /// </summary>
        /// <param name="downloadPath">文件下载目录</param>
        /// <param name="targetPath">文件输出目录</param>
        public void CombinationFilePath(string downloadPath, string targetPath)
        {
            if (!string.IsNullOrEmpty(RelativePath) && !RelativePath.Equals("\\") && !RelativePath.Equals("/"))
            {
                if (RelativePath.StartsWith(Path.DirectorySeparatorChar.ToString()) || RelativePath.StartsWith("/"))
                {
                    // Only one leading separator is dropped, so Path.Combine does not treat the
                    // relative part as rooted and discard the base. The trimmed value stays in
                    // RelativePath, so DownloadFileName sees it later.
                    RelativePath = RelativePath.Substring(1);
                }
                // Folders exist under both roots before the two paths are stored, first under the
                // target root and then under the download root.
                BuildDirectories(targetPath, RelativePath);
                BuildDirectories(downloadPath, RelativePath);
                TempFile = Path.Combine(downloadPath, RelativePath, Name);
                TargetFile = Path.Combine(targetPath, RelativePath, Name);
            }
            else
            {
                TempFile = Path.Combine(downloadPath, Name);
                TargetFile = Path.Combine(targetPath, Name);
            }
        }

        /// <summary>
        /// Creates each folder of relativePath under basePath, one level per call, splitting only
        /// on the platform separator; "a\b\c" makes a, then a\b, then a\b\c.
        /// </summary>
        private void BuildDirectories(string basePath, string relativePath)
        {
            if (string.IsNullOrEmpty(relativePath))
            {
                return;
            }

            var index = relativePath.IndexOf(Path.DirectorySeparatorChar.ToString());
            if (index < 0)
            {
                var path = Path.Combine(basePath, relativePath);
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                return;
            }
            var directory = relativePath.Substring(0, index);
            var fullPath = Path.Combine(basePath, directory);
            if (!Directory.Exists(fullPath))
            {
                Directory.CreateDirectory(fullPath);
            }
            // Recurses on the part after the separator; a trailing separator leaves an empty
            // remainder, which stops at the guard above.
            relativePath = relativePath.Substring(1 + index);
            BuildDirectories(fullPath, relativePath);
        }
    }
}
