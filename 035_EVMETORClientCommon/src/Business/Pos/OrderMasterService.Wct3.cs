/*
 * Adds two checkout operations to the order service, both running SQL text through the master
 * repository's database helper. HasBusinessSheet reports whether a checkout master exists for a
 * payment or bill number. UpdateKZY_VIPTradeInfo writes kzTradeNo, kzFlag and kz_mobile for one
 * payment number across the checkout master, detail and orderdish tables in a single batch. Text
 * values pass through EscapeSqlText before being formatted into quoted literals.
 */
using EVMETOR.Core;
using EVMETOR.Core.Data;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Entities.Pos;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Services.Pos;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;


namespace EVMETOR.Client.Common.Business.Pos
{
    /// <summary>
    /// 订单服务（WCT3-客户端使用）
    /// </summary>
    public partial class OrderMasterService : IOrderMasterService
    {
        /// <summary>
        /// 判断订单是否结业
        /// </summary>
        /// <param name="payNo"></param>
        /// <param name="billNo"></param>
        /// <returns></returns>
        public bool HasBusinessSheet(string payNo, string billNo)
        {
            try
            {
                //判断付款单
                string query = string.Format("SELECT COUNT(1) FROM selrofen_u_checkout_master WHERE ch_payno='{0}' OR ch_billno='{1}'", EscapeSqlText(payNo), EscapeSqlText(billNo));
                object rowCount = _masterRepository.DatabaseHelper.ExecuteQueryAsSingle(query, CommandType.Text);
                // Either number matching is enough for true. A zero count or a null result falls
                // through to false.
                if (rowCount != null && rowCount.TryInt() > 0)
                {
                    return true;
                }
            }
            catch (Exception e)
            {
                // Any lookup failure is logged and passed on to the caller, so an error is never
                // taken for a missing record.
                Logger.Error(e);
                throw;
            }
            return false;
        }


        /// <summary>
        /// VIP受理/订单保存后更新快正给出的registerno和mobile等资料
        /// </summary>
        /// <param name="kzTradeNo"></param>
        /// <param name="kzMobile"></param>
        /// <param name="payNo"></param>
        /// <returns></returns>
        public bool UpdateKZY_VIPTradeInfo(string kzTradeNo, string kzMobile, string payNo)
        {
            // Unlike HasBusinessSheet, failures here are logged with the trade number and payment
            // number and turned into false. Callers therefore get the same result for an exception
            // as for a false from the helper.
            try
            {
                IDictionary<string, DbParameter[]> dicSql = new Dictionary<string, DbParameter[]>();
                string updateSql = "";

                // A blank trade number leaves both checkout tables untouched. Otherwise the master
                // and detail rows of the payment get the same value.
                if (!string.IsNullOrWhiteSpace(kzTradeNo))
                {
                    updateSql = string.Format(" update selrofen_u_checkout_master set kzTradeNo = '{0}' where ch_payno = '{1}' ", EscapeSqlText(kzTradeNo), EscapeSqlText(payNo));
                    dicSql.Add(updateSql, null);
                    updateSql = string.Format(" update selrofen_u_checkout_detail set kzTradeNo = '{0}' where ch_payno = '{1}' ", EscapeSqlText(kzTradeNo), EscapeSqlText(payNo));
                    dicSql.Add(updateSql, null);

                }
                // The orderdish update is always queued, so kzFlag becomes '1' for the payment
                // even when both inputs are blank. kz_mobile is written only when a mobile number
                // is given.
                if (!string.IsNullOrWhiteSpace(kzMobile))
                {
                    updateSql = string.Format(" update selrofen_u_orderdish set kzFlag = '{0}', kz_mobile = '{1}' where ch_payno = '{2}' ", "1", EscapeSqlText(kzMobile), EscapeSqlText(payNo));

                }
                else
                {
                    updateSql = string.Format(" update selrofen_u_orderdish set kzFlag = '{0}' where ch_payno = '{1}' ", "1", EscapeSqlText(payNo));

                }
                dicSql.Add(updateSql, null);
                // Up to three statements go in one ExecuteNonQuery call. Their SQL texts differ by
                // table, which keeps the dictionary keys distinct.
                bool result = _masterRepository.DatabaseHelper.ExecuteNonQuery(dicSql);
                return result;

            }
            catch (Exception ex)
            {
                Logger.ErrorLog(string.Format("UpdateKZY_VIPTradeInfo失败！{0}#{1}", kzTradeNo, payNo), ex);
                return false;
            }
        }
    }
}
