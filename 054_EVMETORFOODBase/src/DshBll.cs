/*
 * Moves order bills, payment flows and temporary customer records between callers and the server
 * data layer, turning the first row of each lookup into an entity. Both UpdateOrderData overloads
 * save orders first and then pay flows through the server layer. One works inside the caller's
 * transaction and the other against the caller's SQL list. Only after both saves return do they
 * hand the pay flows to AccountBll for the cashier record. Lookups return null when the server
 * returns no rows, and every column read assumes the named column exists in the table.
 */
using System;
using System.Collections.Generic;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Model.Pos;
using System.Data;

namespace EVMETOR.FOOD.Base
{
    /// <summary>
    /// 点点红业务BLL
    /// </summary>
    public class DshBll
    {
        /// <summary>
        /// 更新点点红单数据
        /// </summary>
        /// <param name="listOrder"></param>
        /// <param name="listPayFlow"></param>
        /// <returns></returns>
        public bool UpdateOrderData(List<t_rm_salespe_info> listOrder, List<t_rm_payflow> listPayFlow, IDbTransaction itrans)
        {
            // Orders are written before pay flows. A null list skips only its own save, while an
            // empty list is still passed down to the data layer.
            try
            {
                if (listOrder != null)
                {
                    GConn.ServerDal.SaveOrderSaleSpeFlow(listOrder,itrans);
                }
                if (listPayFlow != null)
                {
                    GConn.ServerDal.SavePayFlow(listPayFlow, itrans);
                }
            }
            catch (Exception e)
            {
                // A failure from either server save propagates to the caller, so the cashier save
                // below never runs and true is never returned on that path.
                throw e;
            }
            if (listPayFlow != null)
            {
                // The cashier save is called with the pay flows only and is not given itrans, so
                // it is not passed the caller's transaction.
                AccountBll accountBll = new AccountBll();
                accountBll.SaveCashierPayFlow(listPayFlow);
            }
            // The result is always true, and failures are reported only by exception.
            return true;
        }

        /// <summary>
        /// Follows the same steps as the transaction overload, but both server saves receive the
        /// same posSqlList instead of a transaction.
        /// </summary>
        public bool UpdateOrderData(List<t_rm_salespe_info> listOrder, List<t_rm_payflow> listPayFlow, List<PosSqlClass> posSqlList)
        {
            try
            {
                if (listOrder != null)
                {
                    GConn.ServerDal.SaveOrderSaleSpeFlow(listOrder, posSqlList);
                }
                if (listPayFlow != null)
                {
                    GConn.ServerDal.SavePayFlow(listPayFlow, posSqlList);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            // As in the other overload, the cashier save runs only after both server saves have
            // returned, and it receives only the pay flows.
            if (listPayFlow != null)
            {
                AccountBll accountBll = new AccountBll();
                accountBll.SaveCashierPayFlow(listPayFlow);
            }
            return true;
        }

        /// <summary>
        /// DataRow转IEntity
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public t_rm_salespe_info DataRowToIEntity(DataRow row)
        {
            // Fills a sale order entity from a server row by column name. The DataRow indexer
            // throws ArgumentException if the table lacks any of these columns.
            t_rm_salespe_info entity = new t_rm_salespe_info();
            entity.flow_id = SIString.TryDec(row["flow_id"]);
            entity.cust_other2 = SIString.TryStr(row["cust_other2"]);
            entity.oper_id = SIString.TryStr(row["oper_id"]);
            entity.flow_no = SIString.TryStr(row["flow_no"]);
            entity.sale_amt = SIString.TryDec(row["sale_amt"]);
            entity.pay_flag = SIString.TryStr(row["pay_flag"]);
            entity.pay_no = SIString.TryStr(row["pay_no"]);
            entity.pay_amt = SIString.TryDec(row["pay_amt"]);
            entity.pay_oper = SIString.TryStr(row["pay_oper"]);
            entity.pay_date = SIString.TryDateTime(row["pay_date"]);
            entity.com_flag = SIString.TryStr(row["com_flag"]);
            entity.branch_no = SIString.TryStr(row["branch_no"]);
            entity.temp_cust_no = SIString.TryStr(row["temp_cust_no"]);
            entity.payed_amt = SIString.TryDec(row["payed_amt"]);
            entity.pay_way = SIString.TryStr(row["pay_way"]);
            entity.cust_name = SIString.TryStr(row["cust_name"]);
            entity.cust_man = SIString.TryStr(row["cust_man"]);
            entity.cust_addr = SIString.TryStr(row["cust_addr"]);
            entity.cust_tel = SIString.TryStr(row["cust_tel"]);
            entity.cust_other1 = SIString.TryStr(row["cust_other1"]);
            entity.cust_other2 = SIString.TryStr(row["cust_other2"]);
            return entity;
        }

        /// <summary>
        /// 根据单号查询账单
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        public t_rm_salespe_info GetSaleOrderBill(string sheetNo, string branch_no, string state)
        {
            // The branch and state are passed through with the sheet number. Only the first
            // matching row is used, and null is returned when nothing matches.
            DataTable dt = GConn.ServerDal.GetOrderSaleBySheetNo(sheetNo, branch_no, state);
            t_rm_salespe_info result = null;
            if (dt.Rows.Count > 0)
            {
                DataRow row = dt.Rows[0];
                result = DataRowToIEntity(row);
            }
            return result;
        }

        /// <summary>
        /// 查询临时客户表
        /// </summary>
        /// <param name="custNo"></param>
        /// <returns></returns>
        public DataTable GetSaleCustInfoTemp(string custNo)
        {
            return GConn.ServerDal.GetSaleCustInfoTemp(custNo);
        }

        public t_rm_salecust_info_temp GetSaleCustInfoTempById(string custNo)
        {
            t_rm_salecust_info_temp m = null;
            // Builds the temporary customer entity from the first returned row only, and an empty
            // result leaves m null.
            DataTable dt = GConn.ServerDal.GetSaleCustInfoTempById(custNo);
            if (dt.Rows.Count > 0)
            {
                DataRow row = dt.Rows[0];
                m = new t_rm_salecust_info_temp();
                m.temp_cust_no = SIString.TryStr(row["temp_cust_no"]);
                m.cust_name = SIString.TryStr(row["cust_name"]);
                m.cust_man = SIString.TryStr(row["cust_man"]);
                m.cust_addr = SIString.TryStr(row["cust_addr"]);
                m.cust_tel = SIString.TryStr(row["cust_tel"]);
                m.cust_other1 = SIString.TryStr(row["cust_other1"]);
                m.cust_other2 = SIString.TryStr(row["cust_other2"]);
            }
            return m;
        }

        /// <summary>
        /// 保存临时客户表
        /// </summary>
        /// <param name="m"></param>
        public void SaveSaleCustInfoTemp(t_rm_salecust_info_temp m)
        {
            GConn.ServerDal.SaveSaleCustInfoTemp(m);
        }

    }


}
