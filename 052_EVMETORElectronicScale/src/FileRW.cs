/*
 * Reads a whole file into a byte array, returning null when the file is absent or reading fails.
 */
using System;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.IO;

namespace EVMETOR.ElectronicScale
{
    public static class FileRW
    {
        public static byte[] Reader(string FilePath)
        {
            byte[] buffur = null;
            try
            {
                if (File.Exists(FilePath))
                {
                    // Clears attributes such as read-only before reading, so the file's attributes
                    // are changed as a side effect.
                    File.SetAttributes(FilePath, FileAttributes.Normal);
                    buffur = File.ReadAllBytes(FilePath);
                }

            }
            catch (Exception)
            {
                buffur = null;
            }
            return buffur;
        }


    }
}
