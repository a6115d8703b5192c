/*
 * Uploads a local file to an image host and returns the string in the Data field of the host's
 * JSON reply, or an empty string on any failure.
 */
using Newtonsoft.Json;
using JalviNo.Dinner.MobileShop.NetworkMiddleware;
using System;
using System.Net;
using System.Text;

namespace JalviNo.Dinner.MobileShop.ClientService.Util
{
    public class UploadFileHelper
    {
        /// <summary>
        /// 上传图片数据
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static string UploadImgData(string fileName)
        {
            try
            {
                WebClient webClient = new WebClient();
                // This sets the allowed TLS versions for the whole process, not just for this
                // upload.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls
                    | SecurityProtocolType.Tls11
                    | SecurityProtocolType.Tls12;  //Type of encryption
                byte[] bytes = webClient.UploadFile("https://img2.imagehost.example/wct3/api/Upload/File", "POST", fileName);
                string strBack = System.Text.Encoding.UTF8.GetString(bytes);//图床的返回，需要做相应处理
                if (!String.IsNullOrEmpty(strBack))
                {
                    ClientLogger.Info("UploadFileHelper.UploadImgData return:" + strBack);
                    APIResult jaRet = JsonConvert.DeserializeObject<APIResult>(strBack);
                    // Only a reply with State true and non-null Data counts as success; a failed
                    // state, an empty body or an exception all end at the empty-string return.
                    if (jaRet.State && jaRet.Data != null)
                    {
                        return jaRet.Data.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                ClientLogger.Info("UploadImgData 发生异常", ex);
            }
            return "";
        }
    }
}
