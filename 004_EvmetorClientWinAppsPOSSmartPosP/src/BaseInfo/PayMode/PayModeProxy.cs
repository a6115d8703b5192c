/*
 * Passes pay-mode reads and writes to PayModeDao, creating a new DAO for each call and returning
 * its result unchanged. No state is kept between calls, so the methods can be called in any order.
 * SelectPayModeByCode adds the logged-in operator's tenant to the lookup and then uses the same
 * SelectById path as a normal read.
 */
namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.BaseInfo.PayMode
{
    using Microsoft.Common;
    using Evmetor.Client.WinApps.POS.SmartPos.LocalDAL.BaseInfo.PayMode;
    using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.PayMode;
    using System.Collections.Generic;
    using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.Desk;
    using Evmetor.Client.WinApps.POS.SmartPos.Proxy.BaseInfo.Desk;
    using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Sale.SaleOrder;
    using System.Linq;
    using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.Premium;
    using Evmetor.Client.WinApps.POS.Common;
    using Evmetor.Client.WinApps.POS.SmartPos.LocalDAL.BaseInfo.Premium;
    using Evmetor.Client.WinApps.POS.SmartPos.LocalDAL.BaseInfo.Desk;
    using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.Item;

    /// <summary>
    /// 支付方式业务 代理
    /// 只允许按Id查询数据
    /// 只写数据
    /// 对应菜单: 基础资料--餐厅基础设置-支付方式设置-支付方式信息
    /// </summary>
    public class PayModeProxy
    {
        #region 初始化
        /// <summary>
        /// 构造函数
        /// </summary>
        public PayModeProxy() { }
        #endregion

        #region API
        /// <summary>
        /// 根据支付方式Id，查询支付方式信息
        /// </summary>
        /// <param name="_payModeQuery">查询条件</param>
        /// <returns></returns>
        public SQLResult<PayModeData> SelectById(PayModeQuery _payModeQuery)
        {
            // Each call uses a new PayModeDao, and its result, including any error message, is
            // passed back as the DAO produced it.
            return new PayModeDao().SelectById(_payModeQuery);
        }

        /// <summary>
        /// 根据支付方式查询条件
        /// </summary>
        /// <param name="_payModeQuery">查询条件</param>
        /// <returns></returns>
        public SQLResult<List<PayModeData>> Select(PayModeQuery _payModeQuery)
        {
            return new PayModeDao().Select(_payModeQuery);
        }

        /// <summary>
        /// 保存支付方式信息
        /// </summary>
        public SQLResult<PayModeData> Insert(PayModeData _payModeData)
        {
            // The whole data object goes to the DAO as given, and no checks are made at this
            // level.
            return new PayModeDao().Insert(_payModeData);
        }

        /// <summary>
        /// 保存支付方式信息
        /// </summary>
        /// <param name="_PayMode">支付方式信息</param>
        /// <returns>订单信息</returns>
        public SQLResult<PayModeData> Update(PayModeData _payModeData)
        {
            return new PayModeDao().Update(_payModeData);
        }

        /// <summary>
        /// 删除支付方式信息
        /// </summary>
        /// <param name="_PayMode">支付方式信息</param>
        /// <returns>订单信息</returns>
        public SQLResult<PayModeData> Delete(PayModeData _payModeData)
        {
            return new PayModeDao().Update(_payModeData);
        }

        public SQLResult<PayModeData> SelectPayModeByCode(string _code)
        {
            // The tenant comes from the logged-in operator, so SysEnvironment.LoginData must be
            // filled before this is called. Only the code is taken from the argument.
            PayModeQuery lQuery = new PayModeQuery()
            {
                TenantId = SysEnvironment.LoginData.OperatorData.TenantId,
                PayModeCode = _code
            };

            // The lookup goes through a second proxy instance and SelectById, so the DAO handles
            // this code-based query through its SelectById.
            PayModeProxy payModeProxy = new PayModeProxy();
            return payModeProxy.SelectById(lQuery);
        }
        #endregion API

        private void SetMemberVirtualInfo(SQLResult<PayModeData> _result)
        {
            if (string.IsNullOrEmpty(_result.ErrMessage))
            {
            }
        }
    }
}
