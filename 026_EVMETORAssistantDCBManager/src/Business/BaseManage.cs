/*
 * Builds the failure replies that the request handlers send back, and turns text into fixed-width
 * byte fields padded with zeros. NoFunction wraps GetErrorResponse in a JSON ReturnModel.
 * GetErrorResponse lays out each of its fields through StringToByteArray, so every field has a
 * known length.
 */
using EVMETOR.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using JsonHelper = EVMETOR.DCBMiddlerWare.WebHelper;

namespace EVMETOR.Assistant.DCBManager.Business
{
    public class BaseManage
    {
        /// <summary>
        /// 无功能
        /// </summary>
        /// <returns></returns>
        protected string NoFunction(string name)
        {
            // Uses the same Code 0 reply shape that the handlers return when a payload is empty,
            // with the feature name placed in the message text.
            return JsonHelper.ObjectToJsonString(new Mobile.Common.ReturnModel() { Code = 0, Datas = GetErrorResponse(string.Format("汇食客PRO+不支持 {0} 功能", name)) });
        }

        /// <summary>
        /// Returns two fields: index 0 is one byte holding the text "0", and index 1 is the message
        /// padded or cut to exactly 200 bytes, so the Length values are always 1 and 200.
        /// </summary>
        public List<Mobile.Common.DataModel> GetErrorResponse(string errorMsg)
        {
            List<Mobile.Common.DataModel> ds = new List<Mobile.Common.DataModel>();

            List<byte> result = new List<byte>();
            result.AddRange(StringToByteArray("0", 1));
            ds.Add(new Mobile.Common.DataModel() { Index = 0, Data = result.ToArray(), Length = result.Count });

            result = new List<byte>();
            result.AddRange(StringToByteArray(errorMsg, 200));
            ds.Add(new Mobile.Common.DataModel() { Index = 1, Data = result.ToArray(), Length = result.Count });
            return ds;
        }

        /// <summary>
        /// Encodes the text with Encoding.Default and always returns exactly byteSize bytes. Longer
        /// text keeps only its first byteSize bytes, and shorter text is padded with zeros. For
        /// example, a 10-byte message at size 200 gives those 10 bytes followed by 190 zeros.
        /// </summary>
        public byte[] StringToByteArray(string info, int byteSize)
        {
            var dd = Encoding.Default.GetBytes(info);

            var rty = new byte[byteSize];
            for (int i = 0; i < rty.Length; i++)
            {
                if (dd.Length >= rty.Length)
                {
                    rty[i] = dd[i];
                }
                else if (i < dd.Length)
                {
                    rty[i] = dd[i];
                }
                else
                {
                    rty[i] = 0;
                }
            }

            return rty;
        }
    }
}
