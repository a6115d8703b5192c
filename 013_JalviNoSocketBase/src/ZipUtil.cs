/*
 * Provides gzip helpers built on GZipStream. Compress and Decompress work on byte arrays, and
 * BasePackageInfo uses them for bodies flagged as compressed. The string pair wraps them with
 * UTF-8 and Base64 so compressed text can be held as a string, and GZipDecompressString expects
 * exactly the output of GZipCompressString.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.IO.Compression;

namespace JalviNo.SocketBase
{
    /// <summary>
    /// gzip压缩包
    /// </summary>
    public class ZipUtil
    {
        /// <summary>
        /// 压缩字符串
        /// </summary>
        /// <param name="rawString"></param>
        /// <returns></returns>
        public static string GZipCompressString(string rawString)
        {
            // Null or empty input returns an empty string at once instead of producing a gzip
            // header for nothing.
            if (string.IsNullOrEmpty(rawString) || rawString.Length == 0)
            {
                return "";
            }
            else
            {

                byte[] rawData = System.Text.Encoding.UTF8.GetBytes(rawString.ToString());
                byte[] zippedData = ZipUtil.Compress(rawData);
                // Base64 turns the binary gzip output into plain text that fits in a string.
                return (string)(Convert.ToBase64String(zippedData));
            }

        }

        /// <summary>
        /// 压缩数据流
        /// </summary>
        /// <param name="rawData"></param>
        /// <returns></returns>
        public static byte[] Compress(byte[] rawData)
        {
            MemoryStream ms = new MemoryStream();
            // Passing true as leaveOpen keeps ms usable after the gzip stream closes. Close must
            // come before ToArray because it flushes the last compressed block and the gzip
            // footer.
            GZipStream compressedzipStream = new GZipStream(ms, CompressionMode.Compress, true);
            compressedzipStream.Write(rawData, 0, rawData.Length);
            compressedzipStream.Close();
            return ms.ToArray();
        }


        /// <summary>
        /// 解压字符串压缩包
        /// </summary>
        /// <param name="zippedString"></param>
        /// <returns></returns>
        public static string GZipDecompressString(string zippedString)
        {
            // Mirrors GZipCompressString, so empty input gives empty output; any other input must
            // be valid Base64, or Convert.FromBase64String throws FormatException.
            if (string.IsNullOrEmpty(zippedString) || zippedString.Length == 0)
            {
                return "";
            }
            else
            {

                byte[] zippedData = Convert.FromBase64String(zippedString.ToString());
                return (string)(System.Text.Encoding.UTF8.GetString(ZipUtil.Decompress(zippedData)));
            }

        }

        /// <summary>
        /// 解压数据流
        /// </summary>
        /// <param name="zippedData"></param>
        /// <returns></returns>
        public static byte[] Decompress(byte[] zippedData)
        {
            MemoryStream ms = new MemoryStream(zippedData);
            // The decompressed size isn't known in advance, so data is pulled in 1024-byte blocks
            // into a growing buffer until Read returns 0.
            GZipStream compressedzipStream = new GZipStream(ms, CompressionMode.Decompress);
            MemoryStream outBuffer = new MemoryStream();
            byte[] block = new byte[1024];
            while (true)
            {
                int bytesRead = compressedzipStream.Read(block, 0, block.Length);
                if (bytesRead <= 0)
                    break;
                else
                    outBuffer.Write(block, 0, bytesRead);
            }
            compressedzipStream.Close();
            return outBuffer.ToArray();
        }





    }
}
