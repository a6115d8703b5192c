using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Middleware.Utils;
using System;

namespace EVMETOR.Food.Middleware.Business
{
    public abstract class BaseCommandHandler
    {
        /// <summary>AES加密(防止在网络上传输密码明文)
        /// </summary>
        protected string Obfuscation(string text)
        {
            // Null, empty or whitespace-only text yields an empty string instead of ciphertext, so
            // blank input never reaches the cipher.
            if (string.IsNullOrWhiteSpace(text))
            {
                return string.Empty;
            }
            else
            {
                AESHelper aes = new AESHelper();
                string key = "<AES_KEY_PLACEHOLDER>";// 最大长度32否则超出的字符会被截断
                string iv = "<AES_IV_PLACEHOLDER>";// 最大长度16
                string result = aes.Encrypt(text, key, iv);
                return result;
            }
        }

        /// <summary>
        /// 命令执行成功
        /// </summary>
        /// <param name="cmd">请求的命令</param>
        /// <param name="content">附加的命令结果</param>
        /// <returns></returns>
        protected CommandExecResult Success(JalviNoCommandInfo cmd, string content = "")
        {
            // cmd must not be null, since its Id is read here; FinishTime is local time from
            // DateTime.Now, not UTC.
            return new CommandExecResult
            {
                Id = cmd.Id,
                State = CommandExecState.Finished,
                Content = content,
                FinishTime = System.DateTime.Now
            };
        }

        /// <summary>
        /// 命令执行失败
        /// </summary>
        /// <param name="cmd">请求的命令</param>
        /// <param name="error">失败原因</param>
        /// <returns></returns>
        protected CommandExecResult Failure(JalviNoCommandInfo cmd, string error = "")
        {
            // Same shape as Success, but State is Error and the failure reason goes into Content.
            return new CommandExecResult
            {
                Id = cmd.Id,
                State = CommandExecState.Error,
                FinishTime = System.DateTime.Now,
                Content = error
            };
        }
    }
}
