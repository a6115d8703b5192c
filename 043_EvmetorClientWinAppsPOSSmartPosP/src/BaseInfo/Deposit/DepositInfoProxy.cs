/*
 * Thin forwarding layer over DepositInfoDao for deposit records. Every method creates a fresh
 * DepositInfoDao and returns its SQLResult unchanged. No state is kept between calls, and any
 * error reporting comes from whatever the DAO puts into that result.
 */
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.Deposit;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Deposit;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using System.Collections.Generic;
using System.Linq;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Deposit
{
    public class DepositInfoProxy
    {
        public DepositInfoProxy() { }

        /// <summary>
        /// 查询返回单条定金记录
        /// </summary>
        /// <param name="_query"></param>
        /// <returns></returns>
        public SQLResult<DepositInfoData> SelectById(DepositInfoQuery _query)
        {
            return new DepositInfoDao().SelectById(_query);
        }

        /// <summary>
        /// 查询定金记录
        /// </summary>
        /// <param name="_query"></param>
        /// <returns></returns>
        public SQLResult<List<DepositInfoData>> Select(DepositInfoQuery _query)
        {
            return new DepositInfoDao().Select(_query);
        }

        /// <summary>
        /// 插入一条定金记录
        /// </summary>
        /// <param name="_depositInfoData"></param>
        /// <returns></returns>
        public SQLResult<DepositInfoData> Insert(DepositInfoData _depositInfoData)
        {
            // Insert passes null as the DAO's second argument, so callers of this proxy have no
            // way to supply a value for it.
            return new DepositInfoDao().Insert(_depositInfoData, null);
        }


        /// <summary>
        /// 更新定金上传的状态
        /// </summary>
        /// <param name="_orderNo"></param>
        /// <returns></returns>
        public SQLResult<bool> UpdateUploadStatus(string _orderNo)
        {
            // Only the order number is forwarded, so which status value gets written is decided
            // inside the DAO's UpdateStatus.
            return new DepositInfoDao().UpdateStatus(_orderNo);
        }

        /// <summary>
        /// 更新退还金额
        /// </summary>
        /// <param name="_Id"></param>
        /// <param name="_refund"></param>
        /// <returns></returns>
        public SQLResult<bool> UpdateRefundAmount(int _Id, decimal _refund)
        {
            return new DepositInfoDao().UpdateRefundAmount(_Id, _refund);
        }


        public SQLResult<bool> UpdateBillNo(string DeskName, string newBillno,string billno)
        {
            // The three strings are forwarded in the same order, DeskName, newBillno, billno.
            // Because all three are strings, swapping the two bill numbers at a call site would
            // still compile.
            return new DepositInfoDao().UpdateBillNo(DeskName, newBillno,billno);
        }
    }
}
