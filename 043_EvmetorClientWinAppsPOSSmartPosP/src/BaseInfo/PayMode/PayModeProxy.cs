/*
 * Thin pass-through to PayModeDao for reading and writing pay-mode records: each method creates a
 * fresh PayModeDao and returns its SQLResult unchanged, so the class holds no state between calls.
 * SelectPayModeByCode is the one method that builds its own query, limiting the lookup to the
 * logged-in operator's tenant before handing it to SelectById.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.PayMode
{
    public class PayModeProxy
    {
        #region "构造函数"
        /// <summary>
        /// 构造函数
        /// </summary>
        public PayModeProxy()
        {
        }
        #endregion

        #region 获取单个支付方式
        public SQLResult<PayModeData> SelectById(PayModeQuery _payModeQuery)
        {
            return new PayModeDao().SelectById(_payModeQuery);
        }
        #endregion

        #region 获取所有支付方式
        public SQLResult<List<PayModeData>> Select(PayModeQuery _payModeQuery)
        {
            return new PayModeDao().Select(_payModeQuery);
        }
        #endregion

        #region 增加
        public SQLResult<PayModeData> Insert(PayModeData _payModeData)
        {
            return new PayModeDao().Insert(_payModeData);
        }

        #endregion

        #region 更新
        public SQLResult<PayModeData> Update(PayModeData _payModeData)
        {
            return new PayModeDao().Update(_payModeData);
        }

        #endregion

        #region 删除
        public SQLResult<PayModeData> Delete(PayModeData _payModeData)
        {
            return new PayModeDao().Update(_payModeData);
        }

        #endregion


        /// <summary>
        /// Looks up one pay mode by code within the current tenant; it reads
        /// SysEnvironment.LoginData.OperatorData, so that data must already be set when this is
        /// called.
        /// </summary>
        public SQLResult<PayModeData> SelectPayModeByCode(string _code)
        {
            PayModeQuery query = new PayModeQuery();

            query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            query.PayModeCode = _code;

            // Goes through a new proxy's SelectById rather than this instance; the result is the
            // same as calling SelectById directly with this query.
            PayModeProxy modeProxy = new PayModeProxy();

            return modeProxy.SelectById(query);
        }

    }
}
