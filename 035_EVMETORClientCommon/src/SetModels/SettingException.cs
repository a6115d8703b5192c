/*
 * Exception that only carries a message, handed unchanged to the base Exception constructor.
 */
using System;

namespace EVMETOR.Client.Common.SetModels
{
    /// <summary>
    /// 基础设置异常类
    /// </summary>
    [Serializable]
    public class SettingException : Exception
    {
        public SettingException(string msg)
            : base(msg)
        {
        }
    }
}
