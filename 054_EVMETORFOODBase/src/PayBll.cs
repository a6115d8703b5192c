/*
 * Loads payment-method definitions from the server data layer while a server connection is up, and
 * from the local data layer otherwise. DataRowToIEntity turns each row into a t_bd_payment_info.
 * The single-method lookup also needs WCF to be disabled before it uses the server, while the list
 * lookups check only the connection. The date-based query always uses the server.
 */
using System;
using System.Collections.Generic;
using System.Data;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Base
{
    /// <summary>
    /// 支付方式获取的BLL
    /// </summary>
    public class PayBll
    {
        /// <summary>
        /// 获取指定的支付方式信息
        /// </summary>
        /// <param name="payWay"></param>
        /// <returns></returns>
        public t_bd_payment_info GetPayWayInfo(string payWay)
        {
            // The server answers only when connected with WCF off; in every other case the local
            // copy answers.
            if (GConn.IsConnectServer && (!AppInfo.EnableWCF))
            {
                return GConn.ServerDal.GetPayWayInfo(payWay);
            }
            return GConn.LocalDal.GetPayWayInfo(payWay);
        }

        /// <summary>
        /// 获取支付方的枚举
        /// </summary>
        /// <returns></returns>
        public List<t_bd_payment_info> GetPayWayInfo()
        {
            List<t_bd_payment_info> result = new List<t_bd_payment_info>();
            DataTable dt = null;
            if (GConn.IsConnectServer)
            {
                dt = GConn.ServerDal.GetPayWayInfo();
            }
            else
            {
                dt = GConn.LocalDal.GetPayWayInfo();
            }
            // A null table yields an empty list, never null.
            if (dt != null)
            {
                t_bd_payment_info info;
                foreach (DataRow dr in dt.Rows)
                {
                    info = DataRowToIEntity(dr);
                    result.Add(info);
                }
            }
            return result;
        }

        /// <summary>
        /// 获取其他支付方式
        /// </summary>
        /// <returns></returns>
        public List<t_bd_payment_info> GetOtherPayWay()
        {
            DataTable dt;
            if (GConn.IsConnectServer)
            {
                dt = GConn.ServerDal.GetOtherPayWay();
            }
            else
            {
                dt = GConn.LocalDal.GetOtherPayWay();
            }
            List<t_bd_payment_info> result = new List<t_bd_payment_info>();
            t_bd_payment_info info;
            foreach (DataRow dr in dt.Rows)
            {
                info = DataRowToIEntity(dr);
                result.Add(info);
            }
            return result;
        }

        /// <summary>
        /// 获取支付方式中的“分解支付”
        /// </summary>
        /// <returns></returns>
        public List<t_bd_payment_info> GetPayWayInfoPrilevo()
        {
            DataTable dt = new DataTable();
            if (GConn.IsConnectServer)
            {
                dt = GConn.ServerDal.GetPayWayInfoPrilevo();
            }
            else
            {
                dt = GConn.LocalDal.GetPayWayInfoPrilevo();
            }
            List<t_bd_payment_info> result = new List<t_bd_payment_info>();
            t_bd_payment_info info;
            foreach (DataRow dr in dt.Rows)
            {
                info = DataRowToIEntity(dr);
                result.Add(info);
            }
            return result;
        }

        /// <summary>
        /// 获取营业员信息
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public t_bd_payment_info DataRowToIEntity(DataRow row)
        {
            // Copies eight columns by name, and the row must contain all of them or the DataRow
            // indexer throws. Members not mapped here, such as available, PayCardNo or remain_amt,
            // keep their defaults.
            return new t_bd_payment_info
            {
                pay_way = row["pay_way"].TryStr(),
                pay_flag = row["pay_flag"].TryStr(),
                pay_name = row["pay_name"].TryStr(),
                rate = row["rate"].TryDec(),
                default_amt = row["default_amt"].TryDec(),
                ralvibex_flag = row["ralvibex_flag"].TryStr(),
                jf_flag = row["jf_flag"].TryStr(),
                pay_memo = row["pay_memo"].TryStr()
            };
        }

        /// <summary>
        /// 获取所有的支付方式
        /// </summary>
        /// <returns></returns>
        public List<t_bd_payment_info> GetAllPayWayInfo()
        {
            DataTable dt = null;
            if (GConn.IsConnectServer)
            {
                dt = GConn.ServerDal.GetAllPayWayInfo();
            }
            else
            {
                dt = GConn.LocalDal.GetAllPayWayInfo();
            }
            List<t_bd_payment_info> result = new List<t_bd_payment_info>();
            if (dt != null)
            {
                t_bd_payment_info info;
                foreach (DataRow dr in dt.Rows)
                {
                    info = DataRowToIEntity(dr);
                    result.Add(info);
                }
            }
            return result;
        }


        /// <summary>
        /// 获取支付信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetPayMentByDate(DateTime payDate)
        {
            // Uses the server data layer without checking GConn.IsConnectServer.
            return GConn.ServerDal.GetPayMentByDate(payDate);
        }



    }
}
