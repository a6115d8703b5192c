/*
 * Manages hung bills kept in the local store through GConn.LocalDal: checking and counting them,
 * getting the next number, saving a bill with its sale lines, reading them back and deleting them.
 * GetHungFlow is the restore path. It reads the saved lines for a flow number and rebuilds each as
 * a t_rm_saleflow. It then fills item details from the local item record and member price levels
 * from the branch price record before returning the list. Every method here uses only the local
 * store. CheckHungBill and InsertHungBill turn a row count into a bool, and the other methods pass
 * results through.
 */
using System;
using System.Collections.Generic;
using System.Data;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.Util;
namespace EVMETOR.Renbenor.Client.POS.Bll.Base
{
    public class HungBillBll
    {

        /// <summary>
        /// 检查是否相同机器号 存在挂单
        /// </summary>
        /// <param name="operId"></param>
        /// <returns></returns>
        public int CheckOperIdHungFlow(string operId)
        {
            // Passes the local layer's integer through unchanged, without the conversion to bool
            // that CheckHungBill applies.
            return GConn.LocalDal.CheckOperIdHungFlow(operId);
        }

        /// <summary>
        /// 取挂单单号
        /// </summary>
        /// <returns></returns>
        public string GetMaxHungBillFlow()
        {
            return GConn.LocalDal.GetMaxHungBillFlow();
        }

        /// <summary>
        /// 根据小票号检验是否挂单
        /// </summary>
        /// <param name="flowNo"></param>
        /// <returns></returns>
        public bool CheckHungBill(string flowNo)
        {
            // Any positive count means the flow number is hung. Zero or a negative value gives
            // false.
            return GConn.LocalDal.CheckHungBill(flowNo) > 0;
        }

        /// <summary>
        /// 得到挂单数量
        /// </summary>
        /// <returns></returns>
        public int GetHungBillCount()
        {
            return GConn.LocalDal.GetHungBillCount();
        }

        /// <summary>
        /// 挂单
        /// </summary>
        /// <param name="saleFlow"></param>
        /// <param name="hungbillInfo"></param>
        /// <returns></returns>
        public bool InsertHungBill(List<t_rm_saleflow> saleFlow, t_rm_hungbill hungbillInfo)
        {
            try
            {
                // True only if the local insert reports at least one affected row. The sale lines
                // and the bill header are handed over together in one call, and any exception goes
                // back to the caller.
                return GConn.LocalDal.InsertHungBill(saleFlow, hungbillInfo) > 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 得到挂单表
        /// </summary>
        /// <returns></returns>
        public DataTable GetHungBill()
        {
            return GConn.LocalDal.GetHungBill();
        }

        /// <summary>
        /// 得到挂单表信息
        /// </summary>
        /// <returns></returns>
        public t_rm_hungbill GetHungBill(string sheetNo)
        {
            try
            {
                DataTable dtBill = GConn.LocalDal.GetHungBillBySheetNo(sheetNo);
                // Stays null when the sheet number is not found, so callers must null-check the
                // result rather than expect an empty object.
                t_rm_hungbill hungBill = null;
                if (dtBill != null && dtBill.Rows.Count > 0)
                {
                    // Only the first matching row is read, and only four header fields are filled.
                    // Other fields of t_rm_hungbill keep their defaults.
                    DataRow dr = dtBill.Rows[0];
                    hungBill = new t_rm_hungbill();
                    hungBill.flow_no = SIString.TryStr(dr["flow_no"]);
                    hungBill.sale_man = SIString.TryStr(dr["sale_man"]);
                    hungBill.vip_cardid = SIString.TryStr(dr["vip_cardid"]);
                    hungBill.kz_vip_no = SIString.TryStr(dr["kz_vip_no"]);
                }
                return hungBill;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 得到挂单商品明细
        /// </summary>
        /// <returns></returns>
        public DataTable GetHungBillSaleRow(string strFlowNo)
        {
            return GConn.LocalDal.GetHungBillSaleRow(strFlowNo);
        }

        /// <summary>
        /// 得到挂单信息
        /// </summary>
        /// <param name="strFlowNo"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public List<t_rm_saleflow> GetHungFlow(string strFlowNo, string branchNo)
        {
            try
            {
                int flowId = 0;
                List<t_rm_saleflow> model = new List<t_rm_saleflow>();
                t_rm_saleflow modelsale;
                DataTable dt = GConn.LocalDal.GetHungBillSaleRow(strFlowNo);
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        modelsale = new t_rm_saleflow();
                        // String columns are trimmed, except maf_price_memo, which is kept exactly
                        // as stored.
                        modelsale.item_no = SIString.TryStr(dr["item_no"]).Trim();
                        modelsale.branch_no = SIString.TryStr(dr["branch_no"]).Trim();
                        modelsale.source_price = SIString.TryDec(dr["source_price"]);
                        modelsale.sale_price = SIString.TryDec(dr["sale_price"]);
                        modelsale.cost_price = SIString.TryDec(dr["cost_price"]);
                        modelsale.vip_price = SIString.TryDec(dr["vip_price"]);
                        modelsale.sale_qnty = SIString.TryDec(dr["sale_qnty"]);
                        modelsale.sale_money = SIString.TryDec(dr["sale_money"]);
                        modelsale.sell_way = SIString.TryStr(dr["sell_way"]).Trim();
                        modelsale.sale_man = SIString.TryStr(dr["sale_man"]).Trim();
                        modelsale.spec_flag = SIString.TryStr(dr["spec_flag"]).Trim();
                        modelsale.in_price = SIString.TryDec(dr["in_price"]);
                        modelsale.clss_rate = SIString.TryDec(dr["clss_rate"]);
                        modelsale.Brand_rate = SIString.TryDec(dr["Brand_rate"]);
                        modelsale.sale_rate = SIString.TryDec(dr["sale_rate"]);
                        modelsale.sale_duty_rate = SIString.TryDec(dr["sale_duty_rate"]);
                        modelsale.dpfm_type = SIString.TryStr(dr["dpfm_type"]).Trim();
                        modelsale.memo = SIString.TryStr(dr["memo"]).Trim();
                        modelsale.maf_price_memo = SIString.TryStr(dr["maf_price_memo"]);
                        // One stored shift_no column holds two meanings: the shift number when
                        // dpfm_type is "1", otherwise ralvibex_num.
                        if (modelsale.dpfm_type.Equals("1"))
                        {
                            modelsale.shift_no = SIString.TryDec(dr["shift_no"]);
                            modelsale.ralvibex_num = 0;
                        }
                        else
                        {
                            modelsale.shift_no = 0;
                            modelsale.ralvibex_num = SIString.TryDec(dr["shift_no"]);
                        }
                        // oper_date becomes the time of restoring, not the time the bill was hung.
                        modelsale.oper_date = DateTime.Now;
                        // Recomputes the discount from the stored prices. For example, source
                        // 10.00, sale 8.00 and qty 3 give pref_amt 6.00. sale_money is kept as
                        // stored.
                        modelsale.pref_amt = (modelsale.source_price - modelsale.sale_price) * modelsale.sale_qnty;
                        modelsale.stock_num = SIString.TryDec(dr["stock_num"]);
                        modelsale.flow_id = ++flowId;

                        // If no item row comes back, the item fields below keep their defaults and
                        // the line is still added.
                        DataTable dtItemInfo = GConn.LocalDal.GetItemInfo("", modelsale.item_no.Trim());
                        if (dtItemInfo != null && dtItemInfo.Rows.Count > 0)
                        {
                            DataRow drItem = dtItemInfo.Rows[0];

                            modelsale.item_name = SIString.TryStr(drItem["item_name"]).Trim();
                            modelsale.last_item_name = modelsale.item_name;
                            modelsale.item_clsno = SIString.TryStr(drItem["item_clsno"]).Trim();
                            modelsale.item_brand = SIString.TryStr(drItem["item_brand"]).Trim();
                            modelsale.item_subname = SIString.TryStr(drItem["item_subname"]).Trim();
                            modelsale.item_subno = SIString.TryStr(drItem["item_subno"]).Trim();
                            modelsale.item_stock = SIString.TryStr(drItem["item_stock"]).Trim();
                            modelsale.measure_flag = SIString.TryInt(drItem["measure_flag"]);
                            modelsale.unit_no = SIString.TryStr(drItem["unit_no"]).Trim();
                            modelsale.item_size = SIString.TryStr(drItem["item_size"]).Trim();
                            modelsale.combine_sta = SIString.TryInt(drItem["combine_sta"]);
                            modelsale.en_dis = SIString.TryStr(drItem["en_dis"]).Trim();
                            modelsale.change_price = SIString.TryStr(drItem["change_price"]).Trim();
                            modelsale.promote_flag = SIString.TryStr(drItem["promote_flag"]).Trim();
                            modelsale.vip_ralvibex_flag = SIString.TryStr(drItem["vip_ralvibex_flag"]).Trim();
                            modelsale.allow_flag = SIString.TryStr(drItem["allow_flag"]);
                            modelsale.unit_no = SIString.TryStr(drItem["unit_no"]);
                            modelsale.item_size = SIString.TryStr(drItem["item_size"]);
                            modelsale.sale_min_price = SIString.TryDec(drItem["sale_min_price"]);
                            modelsale.item_rem = SIString.TryStr(drItem["item_rem"]).Trim();
                            modelsale.en_gift = SIString.TryStr(drItem["en_gift"]).Trim();
                            modelsale.vip_ralvibex_num = SIString.TryDec(drItem["vip_ralvibex_num"]);
                            // Joins print_1 to print_4 into one flag string, with "0" passed as
                            // the fallback for each. For example, single-character values 1, 0, 1,
                            // 0 give "1010".
                            modelsale.KitchenPrintSetting = SIString.TryStr(drItem["print_1"], "0") + SIString.TryStr(drItem["print_2"], "0") + SIString.TryStr(drItem["print_3"], "0") + SIString.TryStr(drItem["print_4"], "0");
                        }

                        // Uses the branchNo argument, not the line's stored branch_no. A found row
                        // overwrites the vip_price read from the hung line.
                        DataTable dtBranch = GConn.LocalDal.GetBranchPrice(branchNo, modelsale.item_no.Trim());
                        if (dtBranch != null && dtBranch.Rows.Count > 0)
                        {
                            DataRow drBranch = dtBranch.Rows[0];
                            // Each of the five member price levels falls back to the branch
                            // sale_price when its own value is zero. For example, vip_price3 of 0
                            // with sale_price 12.50 gives 12.50. With no branch row, vip_price
                            // keeps the stored value and vip_price2 to vip_price5 keep their
                            // defaults.
                            modelsale.vip_price =
                                SIString.TryDec(drBranch["vip_price"]) == 0 ?
                                SIString.TryDec(drBranch["sale_price"]) :
                                SIString.TryDec(drBranch["vip_price"]);

                            modelsale.vip_price2 =
                                SIString.TryDec(drBranch["vip_price2"]) == 0 ?
                                SIString.TryDec(drBranch["sale_price"]) :
                                SIString.TryDec(drBranch["vip_price2"]);

                            modelsale.vip_price3 =
                                SIString.TryDec(drBranch["vip_price3"]) == 0 ?
                                SIString.TryDec(drBranch["sale_price"]) :
                                SIString.TryDec(drBranch["vip_price3"]);

                            modelsale.vip_price4 =
                                SIString.TryDec(drBranch["vip_price4"]) == 0 ?
                                SIString.TryDec(drBranch["sale_price"]) :
                                SIString.TryDec(drBranch["vip_price4"]);

                            modelsale.vip_price5 =
                                SIString.TryDec(drBranch["vip_price5"]) == 0 ?
                                SIString.TryDec(drBranch["sale_price"]) :
                                SIString.TryDec(drBranch["vip_price5"]);
                        }

                        // Every stored line is added, even when the item or branch lookups found
                        // nothing.
                        model.Add(modelsale);
                    }
                }
                // A null or empty table gives an empty list, never null.
                return model;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 删除挂单
        /// </summary>
        /// <param name="strFlowNo"></param>
        /// <returns></returns>
        public int DelHungBill(string strFlowNo)
        {
            // Deletes by flow number only and returns the local layer's integer unchanged.
            return GConn.LocalDal.DelHungBill(strFlowNo);
        }
    }
}
