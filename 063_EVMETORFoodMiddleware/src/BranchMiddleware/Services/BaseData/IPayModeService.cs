using System.Collections.Generic;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.BaseData;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.BaseData
{
    /// <summary>
    /// Contract for payment modes. GetAllPayMode returns only enabled modes, and GetPosPayMode
    /// further requires PosOnFlag 'T' and IsStop 'F'.
    /// </summary>
    public interface IPayModeService
    {
        /// <summary>
        /// 获取所有的付款方式（只获取启用的）
        /// </summary>
        /// <returns></returns>
        IList<PayModeModel> GetAllPayMode();

        /// <summary>
        /// 获取有效的付款方式 PosOnFlag='T' 且 IsStop='F'
        /// </summary>
        /// <returns></returns>
        IList<PayModeModel> GetPosPayMode();

        /// <summary>
        /// 获取可用于卡充值的付款方式
        /// </summary>
        /// <returns></returns>
        List<PayModeModel> GetCardRechargPayMode();

        /// <summary>
        /// 获取适用于解活的付款权限类别（B支付权限类型--基础权限--即现金、银行卡、挂账、微信、支付宝）
        /// </summary>
        /// <returns></returns>
        IList<PayModeModel> GetCheckOutPayModel();

        /// <summary>
        /// 根据用户自定义的设置并结合pos_on标志处理之后获取解活的付款权限类别
        /// </summary>
        /// <returns></returns>
        IList<PayModeModel> GetSelfDefineCheckOutPayModel();

        /// <summary>
        /// 获取美大券payModel
        /// </summary>
        /// <returns></returns>
        PayModeModel GetMDPayModel();
    }
}
