// Stand-in for the ICSharpCode.SharpZipLib.Tools directory helpers (no served package holds them).
// Only the members Microsoft.Common calls; the zipping is done by SharpZipLib's FastZip.
using System;
using ICSharpCode.SharpZipLib.Zip;

namespace ICSharpCode.SharpZipLib.Tools
{
    /// <summary>Zips a whole directory, sub-directories included, into one zip file.</summary>
    public class ZipClass
    {
        public void ZipDir(string dirToZip, string zipedFileName, int compressionLevel)
        {
            FastZip zip = new FastZip();
            zip.CompressionLevel = (ICSharpCode.SharpZipLib.Zip.Compression.Deflater.CompressionLevel)compressionLevel;
            zip.CreateZip(zipedFileName, dirToZip, true, null);
        }
    }

    /// <summary>Unzips a zip file into a directory.</summary>
    public class UnZipClass
    {
        public void UnZip(string zipFileName, string targetDirectory)
        {
            new FastZip().ExtractZip(zipFileName, targetDirectory, null);
        }
    }
}
