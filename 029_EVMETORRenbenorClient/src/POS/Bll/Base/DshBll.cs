/*
 * Business-layer wrapper over GConn.ServerDal for sales orders and temporary customers. It saves
 * order and payment-flow lists, then records cashier payment entries through AccountBll. It also
 * reads order bills and customer records back, either as DataTables or as entities built column by
 * column. The entity methods use only the first row of a result and return null when there is
 * none. The two UpdateOrderData overloads run the same steps and differ only in whether the saves
 * receive a transaction or a PosSqlClass list.
 */
using System;
using System.Collections.Generic;
using EVMETOR.Renbenor.Util;
using System.Data;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.Common;
namespace EVMETOR.Renbenor.Client.POS.Bll.Base
{
    public class DshBll
    {
        /// <summary>
        /// 要更新的订单数据
        /// </summary>
        /// <param name="listOrder"></param>
        /// <returns></returns>
        public bool UpdateOrderData(List<t_rm_salespe_info> listOrder, List<t_rm_payflow> listPayFlow, IDbTransaction itrans)
        {
            try
            {
                // 更新服务器数据       
                if (listOrder != null)
                {
                    GConn.ServerDal.SaveOrderSaleSpeFlow(listOrder, itrans);
                }
                if (listPayFlow != null)//支付流水
                {
                    GConn.ServerDal.SavePayFlow(listPayFlow, itrans);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // 添加操作员付款账务流水表
            if (listPayFlow != null)
            {
                // Runs outside the try and only after both server saves have returned, so if
                // either save throws, no cashier payment entry is written; this call is not given
                // itrans.
                AccountBll accountBll = new AccountBll();
                accountBll.SaveCashierPayFlow(listPayFlow);
            }
            return true;
        }
        /// <summary>
        /// 要更新的订单数据
        /// </summary>
        /// <param name="listOrder"></param>
        /// <returns></returns>
        public bool UpdateOrderData(List<t_rm_salespe_info> listOrder, List<t_rm_payflow> listPayFlow, List<PosSqlClass> posSqlList)
        {
            try
            {
                // 更新服务器数据       
                if (listOrder != null)
                {
                    GConn.ServerDal.SaveOrderSaleSpeFlow(listOrder, posSqlList);
                }
                if (listPayFlow != null)//支付流水
                {
                    GConn.ServerDal.SavePayFlow(listPayFlow, posSqlList);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // 添加操作员付款账务流水表
            if (listPayFlow != null)
            {
                // Cashier entries are added only after both saves return without an exception.
                AccountBll accountBll = new AccountBll();
                accountBll.SaveCashierPayFlow(listPayFlow);
            }
            return true;
        }
        /// <summary>
        /// 将数据行数据转换成销售单实体
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public t_rm_salespe_info DataRowToIEntity(DataRow row)
        {
            t_rm_salespe_info saleBillEntity = new t_rm_salespe_info();

            saleBillEntity.flow_id = SIString.TryDec(row["flow_id"]);
            saleBillEntity.cust_other2 = SIString.TryStr(row["cust_other2"]);
            saleBillEntity.oper_id = SIString.TryStr(row["oper_id"]);
            saleBillEntity.flow_no = SIString.TryStr(row["flow_no"]);
            saleBillEntity.sale_amt = SIString.TryDec(row["sale_amt"]);
            saleBillEntity.pay_flag = SIString.TryStr(row["pay_flag"]);
            saleBillEntity.pay_no = SIString.TryStr(row["pay_no"]);
            saleBillEntity.pay_amt = SIString.TryDec(row["pay_amt"]);
            saleBillEntity.pay_oper = SIString.TryStr(row["pay_oper"]);
            saleBillEntity.pay_date = SIString.TryDateTime(row["pay_date"]);
            saleBillEntity.com_flag = SIString.TryStr(row["com_flag"]);
            saleBillEntity.branch_no = SIString.TryStr(row["branch_no"]);
            saleBillEntity.temp_cust_no = SIString.TryStr(row["temp_cust_no"]);
            saleBillEntity.payed_amt = SIString.TryDec(row["payed_amt"]);
            saleBillEntity.pay_way = SIString.TryStr(row["pay_way"]);
            saleBillEntity.cust_name = SIString.TryStr(row["cust_name"]);
            saleBillEntity.cust_man = SIString.TryStr(row["cust_man"]);
            saleBillEntity.cust_addr = SIString.TryStr(row["cust_addr"]);
            saleBillEntity.cust_tel = SIString.TryStr(row["cust_tel"]);
            saleBillEntity.cust_other1 = SIString.TryStr(row["cust_other1"]);
            saleBillEntity.cust_other2 = SIString.TryStr(row["cust_other2"]);

            return saleBillEntity;
        }

        /// <summary>
        /// 通过单据获取销售单据
        /// </summary>
        /// <returns></returns>
        public t_rm_salespe_info GetSaleOrderBill(string sheetNo, string branch_no, string state)
        {
            DataTable dt = GConn.ServerDal.GetOrderSaleBySheetNo(sheetNo, branch_no, state);
            t_rm_salespe_info saleBillEntity = null;
            if (dt != null && dt.Rows.Count > 0)
            {
                DataRow row = dt.Rows[0];
                saleBillEntity = DataRowToIEntity(row);
            }
            return saleBillEntity;
        }

        /// <summary>
        /// 获取临时顾客信息
        /// </summary>
        /// <param name="custNo">禁起顾客编号，为空时获取全部</param>
        /// <returns></returns>
        public DataTable GetSaleCustInfoTemp(string custNo)
        {
            return GConn.ServerDal.GetSaleCustInfoTemp(custNo);
        }


        /// <summary>
        /// 得到零售客户的顾客信息
        /// </summary>
        /// <param name="custNo"></param>
        /// <returns></returns>
        public DataTable  GetSaleCustInfoWS(string custNo)
        {
            return GConn.ServerDal.GetSaleCustInfoWS(custNo);
        }

        /// <summary>
        ///  通过顾客编号获得t_rm_salecust_info_temp表中顾客信息
        /// </summary>
        /// <param name="custNo"></param>
        /// <returns></returns>
        public t_rm_salecust_info_temp GetSaleCustInfoTempById(string custNo)
        {
            t_rm_salecust_info_temp ticket = null;
            DataTable dt = GConn.ServerDal.GetSaleCustInfoTempById(custNo);
            if (dt != null && dt.Rows.Count > 0)
            {
                DataRow row = dt.Rows[0];
                ticket = new t_rm_salecust_info_temp();
                ticket.temp_cust_no = SIString.TryStr(row["temp_cust_no"]);
                ticket.cust_name = SIString.TryStr(row["cust_name"]);
                ticket.cust_man = SIString.TryStr(row["cust_man"]);
                ticket.cust_addr = SIString.TryStr(row["cust_addr"]);
                ticket.cust_tel = SIString.TryStr(row["cust_tel"]);
                ticket.cust_other1 = SIString.TryStr(row["cust_other1"]);
                ticket.cust_other2 = SIString.TryStr(row["cust_other2"]);
            }
            return ticket;
        }
    }
}
