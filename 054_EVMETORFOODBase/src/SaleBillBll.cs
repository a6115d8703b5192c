/*
 * Saves sale and payment lines for a receipt and reads receipts back as DataTables or entities for
 * reprinting and returns. Most reads use GConn.ServerDal only when GConn.IsConnectServer is true
 * and AppInfo.EnableWCF is false, and GConn.LocalDal otherwise. Some methods test IsConnectServer
 * alone, some take an explicit flag from the caller, and GetPayDateTable always uses the server.
 * Rows become t_rm_saleflow and t_rm_payflow through SIString conversion helpers, and multi-unit
 * sale lines have their prices scaled by the unit spec. The class keeps no state between calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Common;

namespace EVMETOR.FOOD.Base
{
    /// <summary>
    /// Has no fields; each method reads the GConn and AppInfo flags at call time, so two calls can
    /// hit different stores if the connection state changes between them.
    /// </summary>
    public class SaleBillBll
    {
        /// <summary>
        /// 保存销售明细
        /// </summary>
        /// <param name="listSaleflow"></param>
        /// <returns></returns>
        public bool SavePosBill(bool isServer, List<t_rm_saleflow> listSaleflow, List<t_rm_payflow> listPayflow, IDbTransaction objTrans)
        {
            if (isServer)
            {
                if (listSaleflow != null)
                {
                    GConn.ServerDal.SaveSaleFlow(listSaleflow, objTrans);
                }

                if (listPayflow != null)
                {
                    GConn.ServerDal.SavePayFlow(listPayflow, objTrans);
                }
            }
            else
            {
                if (listSaleflow != null)
                {
                    GConn.LocalDal.SaveSaleFlow(listSaleflow, objTrans);
                }
                if (listPayflow != null)
                {
                    GConn.LocalDal.SavePayFlow(listPayflow, objTrans);
                }
            }

            return true;
        }

        /// <summary>
        /// 无事务的提交方式
        /// </summary>
        /// <param name="isServer"></param>
        /// <param name="listSaleflow"></param>
        /// <param name="listPayflow"></param>
        /// <param name="posSqlList"></param>
        /// <returns></returns>
        public bool SavePosBill(bool isServer, List<t_rm_saleflow> listSaleflow, List<t_rm_payflow> listPayflow, List<PosSqlClass> posSqlList)
        {
            if (isServer)
            {
                if (listSaleflow != null)
                {
                    GConn.ServerDal.SaveSaleFlow(listSaleflow, posSqlList);
                }

                if (listPayflow != null)
                {
                    GConn.ServerDal.SavePayFlow(listPayflow, posSqlList);
                }
            }

            return true;
        }

        /// <summary>
        ///  保存数据到服务器
        /// </summary>
        /// <param name="posSqlList"></param>
        /// <returns></returns>
        public bool SaveData(List<PosSqlClass> posSqlList, IDbTransaction objTrans)
        {
            try
            {
                GConn.ServerDal.SaveData(posSqlList, objTrans);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return true;
        }

        /// <summary>
        /// 判断后台是否已经上传该小票
        /// </summary>
        /// <param name="flowNo">流水单号</param>
        /// <returns></returns>
        public bool IsExistSaleBill(string flowNo, bool isSelectService)
        {
            if (isSelectService)
            {
                return GConn.ServerDal.IsExistSaleBill(flowNo);
            }
            else
            {
                return GConn.LocalDal.IsExistSaleBill(flowNo);
            }
        }

        /// <summary>
        /// 判断单据是否存在
        /// </summary>
        /// <param name="FlowNo"></param>
        /// <returns></returns>
        public bool SaleFlowExists(string branchNo, string FlowNo)
        {
            if (GConn.IsConnectServer && !AppInfo.EnableWCF)
            {
                return GConn.ServerDal.SaleFlowExists(branchNo, FlowNo);
            }
            else
            {
                return GConn.LocalDal.SaleFlowExists(branchNo, FlowNo);
            }
        }


        /// <summary>
        /// 获取当前单号上一张单号
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="FlowNo"></param>
        /// <param name="posID"></param>
        /// <returns></returns>
        public string GetDownFlowNo(string branchNo, string FlowNo, string posID)
        {
            if (GConn.IsConnectServer && !AppInfo.EnableWCF)
            {
                return GConn.ServerDal.GetDownFlowNo(branchNo, FlowNo, posID);
            }
            else
            {
                return GConn.LocalDal.GetDownFlowNo(branchNo, FlowNo, posID);
            }
        }

        /// <summary>
        /// 获取当前单号的下一张单号
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="FlowNo"></param>
        /// <param name="posID"></param>
        /// <returns></returns>
        public string GetUpFlowNo(string branchNo, string FlowNo, string posID)
        {
            if (GConn.IsConnectServer && !AppInfo.EnableWCF)
            {
                return GConn.ServerDal.GetUpFlowNo(branchNo, FlowNo, posID);
            }
            else
            {
                return GConn.LocalDal.GetUpFlowNo(branchNo, FlowNo, posID);
            }
        }

        /// <summary>
        ///  查询当前门店的最大流水号
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="posID"></param>
        /// <returns></returns>
        public string SaleFlowMax(string branchNo, string posID)
        {
            if (GConn.IsConnectServer && !AppInfo.EnableWCF)
            {
                return GConn.ServerDal.SaleFlowMax(branchNo, posID);
            }
            else
            {
                return GConn.LocalDal.SaleFlowMax(branchNo);
            }
        }

        /// <summary>
        /// 查询销售单单据，退货需要明细
        /// </summary>
        /// <param name="FlowNo"></param>
        /// <returns></returns>
        public DataTable GetSaleFlowData(string branchNo, string FlowNo)
        {
            if (GConn.IsConnectServer && !AppInfo.EnableWCF)
            {
                return GConn.ServerDal.GetSaleFlowData(branchNo, FlowNo);
            }
            else
            {
                return GConn.LocalDal.GetSaleFlowData(branchNo, FlowNo);
            }
        }

        /// <summary>
        /// 查询重整后的销售数据明细
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="FlowNo"></param>
        /// <returns></returns>
        public DataTable GetReteSaleFlowData(string branchNo, string FlowNo)
        {
            if (GConn.IsConnectServer)
            {
                return GConn.ServerDal.GetReteSaleFlowData(branchNo, FlowNo);
            }
            else
            {
                DataTable dtRsult = GConn.LocalDal.GetSaleFlowData(branchNo, FlowNo);
                return dtRsult;
            }
        }

        /// <summary>
        /// islocal = true forces the local store. The server path calls GetSaleFlowInfo but the
        /// local path calls GetSaleFlowData, which is why GetSaleflowList uses a different row
        /// converter for each path.
        /// </summary>
        public DataTable GetSaleFlowInfo(string branchNo, string FlowNo, bool islocal)
        {
            if (GConn.IsConnectServer && !islocal)
            {
                return GConn.ServerDal.GetSaleFlowInfo(branchNo, FlowNo);
            }
            else
            {
                return GConn.LocalDal.GetSaleFlowData(branchNo, FlowNo);
            }
        }

        /// <summary>
        /// 获取支付方法的描述，方法名
        /// </summary>
        /// <param name="FlowNo"></param>
        /// <returns></returns>
        public DataTable GetPayDateTable(string branchNo, string FlowNo)
        {
            return GConn.ServerDal.GetPayDataTable(branchNo, FlowNo);
        }

        /// <summary>
        /// 查询付款单据
        /// </summary>
        /// <param name="FlowNo"></param>
        /// <returns></returns>
        public DataTable GetPayFlowInfo(string branchNo, string FlowNo)
        {
            if (GConn.IsConnectServer && !AppInfo.EnableWCF)
            {
                return GConn.ServerDal.GetPayFlowInfo(branchNo, FlowNo);
            }
            else
            {
                DataTable tempData = GConn.LocalDal.GetPayFlowInfo(branchNo, FlowNo);

                string payWay;

                foreach (DataRow dr in tempData.Rows)
                {
                    payWay = dr["pay_way"].ToString();
                    // Writes into the same DataTable being enumerated; only a cell value changes,
                    // not the row collection, so the foreach loop stays valid.
                    dr["pay_way"] = GConn.LocalDal.GetPayWayName(payWay);
                }
                return tempData;
            }
        }

        /// <summary>
        /// 读取销售单的数据集，用于销售小票打印
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="isLocal"></param>
        /// <returns></returns>
        public List<t_rm_saleflow> GetSaleflowList(string branchNo, string sheetNo, bool isLocal)
        {
            //门店要获取离线销售明细，为了不更改远程的接口，就参用下面的代码
            DataTable tempData;
            tempData = GetSaleFlowInfo(branchNo, sheetNo, isLocal);
            List<t_rm_saleflow> list = new List<t_rm_saleflow>();

            t_rm_saleflow iSaleflow;
            if (GConn.IsConnectServer && !isLocal)
            {
                foreach (DataRow dr in tempData.Rows)
                {
                    iSaleflow = DataRowToIEntityForSale(dr);
                    list.Add(iSaleflow);
                }
            }
            else
            {
                //离线网络和单机的转换方式和远程转换不一样
                foreach (DataRow dr in tempData.Rows)
                {
                    iSaleflow = OfflineDataRowToIEntityForSale(dr);
                    list.Add(iSaleflow);
                }
            }
            return list;
        }
        /// <summary>
        /// 获取原面值卡号
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        public List<t_rm_payflow> GetPayflowListOrg(string branchNo, string sheetNo)
        {
            DataTable tempData = new DataTable();
            if (GConn.IsConnectServer)
            {
                tempData = GConn.ServerDal.GetPayFlowInfoOrg(branchNo, sheetNo);
            }
            else
            {
                tempData = GConn.LocalDal.GetPayFlowInfo(branchNo, sheetNo);
            }
            List<t_rm_payflow> list = new List<t_rm_payflow>();

            t_rm_payflow iPayflow;
            foreach (DataRow dr in tempData.Rows)
            {
                iPayflow = DataRowToIEntityForPay(dr);
                list.Add(iPayflow);
            }
            return list;
        }
        /// <summary>
        /// 将DataRow的值转换为t_rm_saleflow 实体类
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public t_rm_saleflow DataRowToIEntityForSale(DataRow row)
        {
            t_rm_saleflow saleflow = new t_rm_saleflow();

            saleflow.com_no = SIString.TryDec(row["com_no"]);
            saleflow.sale_money = SIString.TryDec(row["sale_money"]);
            saleflow.sell_way = SIString.TryStr(row["sell_way"]);
            saleflow.oper_id = SIString.TryStr(row["oper_id"]);
            saleflow.sale_man = SIString.TryStr(row["sale_man"]);
            saleflow.oper_date = SIString.TryDateTime(row["oper_date"], DateTime.Now);
            saleflow.shift_no = SIString.TryDec(row["shift_no"]);
            saleflow.com_flag = SIString.TryStr(row["com_flag"]);
            saleflow.spec_flag = SIString.TryStr(row["spec_flag"]);
            saleflow.pref_amt = SIString.TryDec(row["pref_amt"]);
            saleflow.in_price = SIString.TryDec(row["in_price"]);
            saleflow.flow_id = SIString.TryDec(row["flow_id"]);
            saleflow.ralvibex_num = SIString.TryDec(row["ralvibex_num"]);
            saleflow.dec_rate = SIString.TryDec(row["dec_rate"]);
            saleflow.card_id = SIString.TryStr(row["card_id"]);
            saleflow.card_no = SIString.TryStr(row["card_no"]);
            saleflow.pro_id = SIString.TryInt(row["pro_id"]);
            saleflow.clss_rate = SIString.TryDec(row["clss_rate"]);
            saleflow.Brand_rate = SIString.TryDec(row["Brand_rate"]);
            saleflow.sale_rate = SIString.TryDec(row["sale_rate"]);
            saleflow.sale_duty_rate = SIString.TryDec(row["sale_duty_rate"]);
            saleflow.plan_no = SIString.TryStr(row["plan_no"]);
            saleflow.flow_no = SIString.TryStr(row["flow_no"]);
            saleflow.branch_no = SIString.TryStr(row["branch_no"]);
            saleflow.item_no = SIString.TryStr(row["item_no"]);
            saleflow.source_price = SIString.TryDec(row["source_price"]);
            saleflow.sale_price = SIString.TryDec(row["sale_price"]);
            saleflow.cost_price = SIString.TryDec(row["cost_price"]);
            saleflow.sale_qnty = SIString.TryDec(row["sale_qnty"]);
            saleflow.item_name = SIString.TryStr(row["item_name"]);
            saleflow.item_subname = SIString.TryStr(row["item_subname"]);
            saleflow.item_subno = SIString.TryStr(row["item_subno"]);
            saleflow.item_unitcode = SIString.TryStr(row["item_unitcode"]);
            saleflow.unit_no = SIString.TryStr(row["unit_no"]);
            saleflow.unit_no2 = SIString.TryStr(row["unit_no2"]);
            // A line counts as multi-unit exactly when unit_no2 is non-empty; this flag alone
            // decides whether prices are scaled below.
            saleflow.is_muchunit = saleflow.unit_no2.Length > 0;
            saleflow.unit_qty = SIString.TryDec(row["unit_qty"]);
            saleflow.unit_spec = SIString.TryDec(row["unit_spec"]);
            // A zero spec becomes 1 so the scaling below cannot zero the prices. Example:
            // unit_spec 12 and sale_price 2.50 on a multi-unit line give sale_price 30.00. A
            // single-unit line keeps its prices even when unit_spec is not 1.
            if (saleflow.unit_spec == 0)
            {
                saleflow.unit_spec = 1;
            }
            if (saleflow.is_muchunit)
            {
                saleflow.source_price = saleflow.source_price * saleflow.unit_spec;
                saleflow.sale_price = saleflow.sale_price * saleflow.unit_spec;
            }
            return saleflow;
        }

        /// <summary>
        /// 把离线网络获单机的单据DATAROW的值转换为t_rm_saleflow 实体类
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public t_rm_saleflow OfflineDataRowToIEntityForSale(DataRow row)
        {
            t_rm_saleflow saleflow = new t_rm_saleflow();

            saleflow.sale_money = SIString.TryDec(row["sale_money"]);
            saleflow.sell_way = SIString.TryStr(row["sell_way"]);
            saleflow.oper_id = SIString.TryStr(row["oper_id"]);
            saleflow.sale_man = SIString.TryStr(row["sale_man"]);
            saleflow.oper_date = SIString.TryDateTime(row["oper_date"], DateTime.Now);
            saleflow.shift_no = SIString.TryDec(row["shift_no"]);
            saleflow.spec_flag = SIString.TryStr(row["spec_flag"]);
            saleflow.pref_amt = SIString.TryDec(row["pref_amt"]);
            saleflow.in_price = SIString.TryDec(row["in_price"]);
            saleflow.flow_id = SIString.TryDec(row["flow_id"]);
            saleflow.ralvibex_num = SIString.TryDec(row["ralvibex_num"]);
            saleflow.dec_rate = SIString.TryDec(row["dec_rate"]);
            saleflow.card_id = SIString.TryStr(row["card_id"]);
            saleflow.card_no = SIString.TryStr(row["card_no"]);
            saleflow.pro_id = SIString.TryInt(row["pro_id"]);
            saleflow.clss_rate = SIString.TryDec(row["clss_rate"]);
            saleflow.Brand_rate = SIString.TryDec(row["Brand_rate"]);
            saleflow.sale_rate = SIString.TryDec(row["sale_rate"]);
            saleflow.sale_duty_rate = SIString.TryDec(row["sale_duty_rate"]);
            saleflow.plan_no = SIString.TryStr(row["plan_no"]);
            saleflow.flow_no = SIString.TryStr(row["flow_no"]);
            saleflow.branch_no = SIString.TryStr(row["branch_no"]);
            saleflow.item_no = SIString.TryStr(row["item_no"]);
            saleflow.source_price = SIString.TryDec(row["source_price"]);
            saleflow.sale_price = SIString.TryDec(row["sale_price"]);
            saleflow.cost_price = SIString.TryDec(row["cost_price"]);
            saleflow.sale_qnty = SIString.TryDec(row["sale_qnty"]);
            saleflow.item_name = SIString.TryStr(row["item_name"]);
            saleflow.item_subname = SIString.TryStr(row["item_subname"]);
            saleflow.item_unitcode = SIString.TryStr(row["item_unitcode"]);
            saleflow.unit_no = SIString.TryStr(row["unit_no"]);
            saleflow.unit_no2 = SIString.TryStr(row["unit_no2"]);
            saleflow.is_muchunit = saleflow.unit_no2.Length > 0;
            saleflow.unit_qty = SIString.TryDec(row["unit_qty"]);
            saleflow.unit_spec = SIString.TryDec(row["unit_spec"]);
            if (saleflow.unit_spec == 0)
            {
                saleflow.unit_spec = 1;
            }
            // Same scaling rule as the online converter: prices are multiplied by unit_spec only
            // when unit_no2 was non-empty.
            if (saleflow.is_muchunit)
            {
                saleflow.source_price = saleflow.source_price * saleflow.unit_spec;
                saleflow.sale_price = saleflow.sale_price * saleflow.unit_spec;
            }
            return saleflow;
        }

        /// <summary>
        ///  增加读取退货的综合付款信息
        /// 
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        public List<t_rm_payflow> GetPayflowList(string branchNo, string sheetNo)
        {
            DataTable tempData = new DataTable();

            if (GConn.IsConnectServer && !AppInfo.EnableWCF)
            {
                tempData = GConn.ServerDal.GetPayFlowInfo(branchNo, sheetNo);
            }
            else
            {
                tempData = GConn.LocalDal.GetPayFlowInfo(branchNo, sheetNo);
                string payWay;
                foreach (DataRow dr in tempData.Rows)
                {
                    payWay = dr["pay_way"].ToString();
                    dr["pay_way"] = GConn.LocalDal.GetPayWayName(payWay);
                }
            }

            List<t_rm_payflow> list = new List<t_rm_payflow>();

            t_rm_payflow iPayflow;

            // A row missing any column read by DataRowToIEntityForPay throws and stops the whole
            // list.
            foreach (DataRow dr in tempData.Rows)
            {
                iPayflow = DataRowToIEntityForPay(dr);
                list.Add(iPayflow);
            }

            return list;
        }

        /// <summary>
        /// 将DataRow的值转换为t_rm_payflow实体类
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public t_rm_payflow DataRowToIEntityForPay(DataRow row)
        {
            t_rm_payflow payflow = new t_rm_payflow();

            payflow.vip_no = SIString.TryStr(row["vip_no"]);
            payflow.coin_no = SIString.TryStr(row["coin_no"]);
            payflow.coin_rate = SIString.TryDec(row["coin_rate"]);
            payflow.pay_amount = SIString.TryDec(row["pay_amount"]);
            payflow.oper_date = SIString.TryDateTime(row["oper_date"], DateTime.Now);
            payflow.oper_id = SIString.TryStr(row["oper_id"]);
            payflow.counter_no = SIString.TryStr(row["counter_no"]);
            payflow.sale_man = SIString.TryStr(row["sale_man"]);
            payflow.cashier_no = SIString.TryStr(row["cashier_no"]);
            payflow.memo = SIString.TryStr(row["memo"]);
            payflow.flow_id = SIString.TryDec(row["flow_id"]);
            payflow.voucher_no = SIString.TryStr(row["voucher_no"]);
            payflow.shift_no = SIString.TryStr(row["shift_no"]);
            payflow.com_flag = SIString.TryStr(row["com_flag"]);
            payflow.flow_no = SIString.TryStr(row["flow_no"]);
            payflow.sale_amount = SIString.TryDec(row["sale_amount"]);
            payflow.branch_no = SIString.TryStr(row["branch_no"]);
            payflow.pay_way = SIString.TryStr(row["pay_way"]);
            payflow.sell_way = SIString.TryStr(row["sell_way"]);
            payflow.card_no = SIString.TryStr(row["card_no"]);
            payflow.card_id = SIString.TryStr(row["card_id"]);
            payflow.remark = SIString.TryStr(row["remark"]);
            return payflow;
        }

        /// <summary>
        /// 获取退货原始单据单号。当先退货，后更新数据时不能超过同一张小票。导致的重复退货。
        /// </summary>
        /// <param name="rdmNo">退货单号</param>
        /// <param name="isServer">是否是从服务器取数据</param>
        /// <returns></returns>
        public string GetRetFlowNo(string rdmNo, bool isServer)
        {
            try
            {
                string orgflow = string.Empty;
                if (isServer)
                {
                    orgflow = GConn.ServerDal.GetRetFlowNo(rdmNo);
                }

                return orgflow;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 查询销售单合计金额和数量
        /// </summary>
        /// <param name="FlowNo"></param>
        /// <returns></returns>
        public DataTable GetSaleFlowGather(string branchNo, string FlowNo)
        {
            if (GConn.IsConnectServer)
            {
                return GConn.ServerDal.GetSaleFlowGather(branchNo, FlowNo);
            }
            else
            {
                return GConn.LocalDal.GetSaleFlowGather(branchNo, FlowNo);
            }
        }
    }
}
