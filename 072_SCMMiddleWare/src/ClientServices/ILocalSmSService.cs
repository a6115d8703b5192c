using SCM.MiddleWare.Models;
using SCM.MiddleWare.Models.ClientModel;

namespace SCM.MiddleWare.ClientServices
{
    /// <summary>
    /// 本地短信服务
    /// </summary>
    public interface ILocalSmSService
    {
        /// <summary>
        /// 发送注册验证码
        /// </summary>
        /// <param name="registModel">mobile mac productCode</param>
        /// <param name="validType"></param>
        /// <returns>
        /// 返回code 0 表示系统繁忙，稍后重试
        ///    -1 当前操作 不支持 0120短信渠道
        /// </returns>
        EvmeTorResponse SendSmS(RegistSmSModel registModel, ValidCodeType validType);
        /// <summary>
        /// 发送注册验证码
        /// </summary>
        /// <param name="mobile"></param>
        /// <param name="oldMobile">用于更改账户时用</param>
        /// <param name="validType"></param>
        /// <returns>
        /// 返回code 0 表示系统繁忙，稍后重试
        ///    -1 当前操作 不支持 0120短信渠道
        /// </returns>
        EvmeTorResponse SendSmS(string mobile,string oldMobile, ValidCodeType validType);
    }
}
