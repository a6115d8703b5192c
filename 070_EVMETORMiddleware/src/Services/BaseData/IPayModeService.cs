/*
 * Declares read methods that return PayMode lists filtered for different screens and purposes,
 * plus GetMDPayModel, which returns a single mode.
 */
using EVMETOR.Middleware.Models.BaseData;
using System.Collections.Generic;

namespace EVMETOR.Middleware.Services.BaseData
{
    public interface IPayModeService
    {
        IList<PayModeModel> GetAllPayMode();
        IList<PayModeModel> GetPosPayMode();
        /// <summary>
        /// Returns a concrete List, as GetTableDepositPayMode and GetVipTkPayMode also do, while
        /// the other list methods return IList.
        /// </summary>
        List<PayModeModel> GetCardRechargPayMode();
        /// <summary>
        /// 收银界面可用
        /// </summary>
        /// <returns></returns>
        IList<PayModeModel> GetCheckOutPayModel();

        /// <summary>
        /// 和GetCheckOutPayModel的区别是不限制KS,因为收银界面主要是集团兼容旧版客户站机制
        /// 独立账户挂账方式的台位支付需要
        /// </summary>
        /// <returns></returns>
        IList<PayModeModel> GetSelfDefineCheckOutPayModel();

        /// <summary>
        /// 获得台位支付
        /// </summary>
        /// <returns></returns>
        PayModeModel GetMDPayModel();
        /// <summary>
        /// 编号为1的支付方式生成连台挂账单；必须放在最前，后续再取扩展支付方式的时候 不会把连台挂账的扩展方式取出来
        /// </summary>
        /// <returns></returns>
        List<PayModeModel> GetTableDepositPayMode();
        List<PayModeModel> GetVipTkPayMode();
    }
}
