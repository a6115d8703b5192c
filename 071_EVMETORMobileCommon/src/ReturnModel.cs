/*
 * Defines the reply shape, a status code plus a list of indexed byte blocks, and ServiceBase
 * helpers that build those blocks. Each reply begins with a one-byte status block at index 0, set
 * to 1 for an error and 0 for success. After it comes either a 200-byte padded text block at index
 * 1 or the caller's own blocks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace EVMETOR.Mobile.Common
{
    public class ReturnModel
    {
        public ReturnModel()
        {
            // Starts with an empty list, so callers can add blocks without a null check.
            Datas = new List<DataModel>();
        }

        public int Code
        {
            get;
            set;
        }

        public List<DataModel> Datas
        {
            get;
            set;
        }
    }

    public class DataModel
    {
        public DataModel()
        {

        }

        public int Index { get; set; }

        public byte[] Data { get; set; }

        public int Length { set; get; }
    }

    public class ServiceBase
    {
        public byte[] StringToByteArray(string info, int byteSize)
        {
            // Encoding.Default is the machine's ANSI code page, so the byte count depends on the
            // system and can exceed the character count.
            var array = System.Text.Encoding.Default.GetBytes(info);
            var result = new byte[byteSize];
            for (var i = 0; i < result.Length; i++)
            {
                // Text of at least byteSize bytes is cut to exactly byteSize. For example, 250
                // bytes keep the first 200, and a multibyte character may be split at the cut.
                if (array.Length >= result.Length)
                {
                    result[i] = array[i];
                    continue;
                }

                if (i < array.Length)
                {
                    result[i] = array[i];
                }
                else
                {
                    // Shorter text is padded with zero bytes. For example, 5 text bytes are
                    // followed by 195 zeros.
                    result[i] = 0;
                }
            }

            return result;
        }

        public List<DataModel> GetErrorResponse(string errorMsg)
        {
            var FResultImage = new List<DataModel>();

            var FTemp = new List<byte>();
            FTemp.AddRange(new byte[] { 1 });
            FResultImage.Add(new DataModel { Index = 0, Data = FTemp.ToArray(), Length = FTemp.Count });

            FTemp = new List<byte>();
            FTemp.AddRange(StringToByteArray(errorMsg, 200));
            FResultImage.Add(new DataModel { Index = 1, Data = FTemp.ToArray(), Length = FTemp.Count });

            return FResultImage;
        }

        public List<DataModel> GetSuccessResponse(string msg)
        {
            var FResultImage = new List<DataModel>();

            var FTemp = new List<byte>();
            FTemp.AddRange(new byte[1] { 0 });
            FResultImage.Add(new DataModel { Index = 0, Data = FTemp.ToArray(), Length = FTemp.Count });

            FTemp = new List<byte>();
            FTemp.AddRange(StringToByteArray(msg, 200));
            FResultImage.Add(new DataModel { Index = 1, Data = FTemp.ToArray(), Length = FTemp.Count });

            return FResultImage;
        }

        public List<DataModel> GetSuccessResponse(List<DataModel> data)
        {
            var FResultImage = new List<DataModel>();

            var FTemp1 = new List<byte>();
            FTemp1.AddRange(new byte[1] { 0 });
            FResultImage.Add(new DataModel { Index = 0, Data = FTemp1.ToArray(), Length = FTemp1.Count });

            // The caller's blocks are appended as given, and their Index values are not renumbered
            // after the status block.
            foreach (var d in data)
            {
                FResultImage.Add(d);
            }

            return FResultImage;
        }
    }
}
