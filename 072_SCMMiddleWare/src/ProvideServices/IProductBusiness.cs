using System.ComponentModel;

namespace SCM.MiddleWare.ProvideServices
{
    /// <summary>
    /// 上送业务 业务要继承的父类
    /// </summary>
    public interface IProductBusiness
    {
        /// <summary>
        /// 业务初始化
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        [Browsable(false)]
        bool BOSSPRODUCT_INITCONNECTION(ServiceInvokeParameter args);
    }
}
