/*
 * Loads promotion data through the server data layer when connected with EnableWCF off, otherwise
 * through the local one, and turns flat rule rows into promotion objects. GetPromoteMaster returns
 * the raw rows, and GetPlanMaster folds them into t_rm_plan_master entries, one per plan or one
 * per plan and row. GetPromotionOfPG builds grouped gift combinations, and the GetSendDetail
 * overloads produce gift tables scaled by a multiple. The public _isItemQLocal field is the only
 * instance state, and it sends two of the gift lookups to the local data layer. Offline price
 * changes and ended-plan cleanup always use the local data layer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using EVMETOR.Renbenor.Util;


namespace EVMETOR.FOOD.Base
{
    /// <summary>
    /// The _isItemQLocal field declared below is false by default. When it is true, the
    /// GetSendDetail overload taking planNo and multiCount and the overload taking brand and class
    /// lists read locally even while connected; no other method reads it.
    /// </summary>
    public class PromoteBll
    {
        /// <summary>
        /// 商品是否查询本地
        /// </summary>
        public bool _isItemQLocal = false;


        /// <summary>
        /// 获取活动主档
        /// </summary>
        public DataTable GetPromoteMaster(string branchNo, string vipType, string pluFlag, bool isPre)
        {
            // This is the routing most methods here follow: the server only when connected and
            // EnableWCF is off. Any other combination, including connected with WCF on, goes
            // local.
            if (GConn.IsConnectServer && !Common.AppInfo.EnableWCF)
            {
                return GConn.ServerDal.GetPromoteMaster(branchNo, vipType,pluFlag,isPre);
            }
            else
            {
                return GConn.LocalDal.GetPromoteMaster(branchNo, vipType,pluFlag,isPre);
            }
        }

        /// <summary>
        /// 按单组装活动规则
        /// </summary>
        public List<t_rm_plan_master> GetPlanMaster(DataTable dt, string pluFlag, string branchNo)
        {
            // Missing or empty input yields null, not an empty list, so callers must check for
            // null.
            if (dt == null || dt.Rows.Count == 0)
                return null;

            string plan_no = string.Empty;
            int rowId = 0;
            string rule_No = string.Empty;
            string rule_para = string.Empty;
            string rule_val = string.Empty;
            List<t_rm_plan_master> lst = new List<t_rm_plan_master>();
            t_rm_plan_master master = null;
            foreach (DataRow dr in dt.Rows)
            {
                plan_no = SIString.TryStr(dr["plan_no"]);
                rowId = SIString.TryInt(dr["row_id"]);
                rule_No = SIString.TryStr(dr["rule_no"]);
                rule_para = SIString.TryStr(dr["rule_para"]);
                rule_val = SIString.TryStr(dr["rule_val"]);

                master = null;
                // Rules MG, MI, ML, MR, MS, MP, MQ and MA collect all rows of a plan into one
                // master keyed by plan_no alone. Every other rule gets one master per plan_no and
                // row_id pair.
                if (rule_No == "MG" || rule_No == "MI" || rule_No == "ML" || rule_No == "MR" || rule_No == "MS" || rule_No == "MP" || rule_No == "MQ" || rule_No == "MA")
                    master = lst.Find(a => a.plan_no == plan_no);
                else
                    master = lst.Find(a => a.plan_no == plan_no && a.row_id == rowId);
                // The first row seen for a key fills the master's header fields; later rows with
                // the same key only add rule parameters below.
                if (master == null)
                {
                    master = new t_rm_plan_master();
                    master.cross_flag = SIString.TryStr(dr["cross_flag"]);
                    master.plan_no = plan_no;
                    master.plan_name = SIString.TryStr(dr["plan_name"]);
                    // A blank confirm_date becomes the current time, which makes that plan count
                    // as the newest in the overlap removal at the end.
                    if (SIString.TryStr(dr["confirm_date"]) == "")
                    {
                        master.confirm_date = DateTime.Now;
                    }
                    else
                    {
                        master.confirm_date = SIString.TryDateTime(dr["confirm_date"]).Value;
                    }
                    master.rule_no = SIString.TryStr(dr["rule_no"]);
                    master.range_flag = SIString.TryStr(dr["range_flag"]);
                    master.row_id = rowId;
                    master.rule_describe = SIString.TryStr(dr["rule_describe"]);
                    master.PromoteFlag = true;
                    master.branch_no = branchNo;
                    master.Multiple_Flag = SIString.TryStr(dr["multiple_flag"]);

                    // For the eight plan-level rules the amounts come from the first row's
                    // columns. For MS, MR, ML, MP, MQ and MA, ex_amt is the result price and
                    // sale_price is also read. For MI, ex_amt is the added quantity or money. For
                    // all eight, amt is the buy threshold.
                    if (master.rule_no == "MG" || master.rule_no == "MI" || master.rule_no == "ML" || master.rule_no == "MR" || master.rule_no == "MS" || rule_No == "MP" || rule_No == "MQ" || rule_No == "MA")
                    {
                        switch (rule_No)
                        {
                            case "MS":
                            case "MR":
                            case "ML":
                            case "MP":
                            case "MQ":
                            case "MA":
                                master.Result_Price = SIString.TryDec(dr["ex_amt"]);
                                master.SalePrice = SIString.TryDec(dr["sale_price"]);
                                break;
                            case "MI":
                                master.Add_Qty_Money = SIString.TryDec(dr["ex_amt"]);
                                break;
                        }
                        master.Buy_Qty_Money = SIString.TryDec(dr["amt"]);
                    }

                    master.vip_type = SIString.TryStr(dr["vip_type"]);
                    lst.Add(master);
                }

                if (master.rule_no == "MG" || master.rule_no == "MI" || master.rule_no == "ML" || master.rule_no == "MR" || master.rule_no == "MS" || rule_No == "MP" || rule_No == "MQ" || rule_No == "MA")
                {
                    // Matching uses the current row's row_id, not the master's. For example, a row
                    // whose rule_para is cls2 counts only if its own row_id is 2.
                    string cls = string.Format("CLS{0}", rowId);
                    string brand = string.Format("BRAND{0}", rowId);

                    if (rule_para.ToUpper().Equals(cls) || rule_para.ToUpper().Equals(brand))
                    {
                        if (string.IsNullOrEmpty(master.Buy_Item))
                        {
                            master.Buy_Item = SIString.TryStr(rule_val);
                        }
                        else
                        {
                            // Values are joined with a pipe in row order: rows CLS1 = 01 then
                            // BRAND1 = B2 give Buy_Item 01|B2.
                            master.Buy_Item = string.Format("{0}|{1}", master.Buy_Item, SIString.TryStr(rule_val));
                        }

                        // With range_flag M, each value is also kept in DtMixRange, tagged C for a
                        // class parameter or B for a brand parameter.
                        if (master.range_flag.ToUpper() == "M")
                        {
                            if (rule_para.ToUpper().StartsWith("CLS"))
                            {
                                master.DtMixRange.Rows.Add("C", rule_val);
                            }
                            else if (rule_para.ToUpper().StartsWith("BRAND"))
                            {
                                master.DtMixRange.Rows.Add("B", rule_val);
                            }
                        }
                    }
                }
                else
                {
                    // PG rows set only the header fields here and add no parameters.
                    if (rule_No != "PG")
                    {
                        // Only parameter names ending in 1 are recognised; any other name leaves
                        // the master unchanged apart from the upper-casing of Buy_Item below. R1
                        // sets the result price except for FG and FI.
                        switch (rule_para.ToUpper())
                        {
                            case "R1":
                                if (rule_No != "FG" && rule_No != "FI")
                                {
                                    master.Result_Price = SIString.TryDec(rule_val);
                                }
                                break;
                            case "BRAND1":
                            case "CLS1":
                            case "ITEM1":
                                master.Buy_Item = SIString.TryStr(rule_val);
                                break;
                            // T1 is a start time for PT and DT (blank means 00:00:00), an added
                            // quantity or money for FI and PS, and the buy threshold for every
                            // other rule. T2 is the end time for PT and DT and the threshold
                            // otherwise.
                            case "T1":
                                if (rule_No.Equals("PT") || rule_No.Equals("DT"))
                                {
                                    master.Buy_Start_Time = SIString.TryStr(rule_val) == string.Empty ? SIString.TryDateTime("00:00:00") : SIString.TryDateTime(rule_val);
                                }
                                else if (rule_No.Equals("FI") || rule_No.Equals("PS"))
                                {
                                    master.Add_Qty_Money = SIString.TryDec(rule_val);
                                }
                                else
                                {
                                    master.Buy_Qty_Money = SIString.TryDec(rule_val);
                                }
                                break;
                            case "T2":
                                if (rule_No.Equals("PT") || rule_No.Equals("DT"))
                                {
                                    master.Buy_End_Time = SIString.TryStr(rule_val) == string.Empty ? SIString.TryDateTime("00:00:00") : SIString.TryDateTime(rule_val);
                                }
                                else if (rule_No.Equals("FI"))
                                {
                                    master.Buy_Qty_Money = SIString.TryDec(rule_val);
                                }
                                else
                                {
                                    master.Buy_Qty_Money = SIString.TryDec(rule_val);
                                }
                                break;
                        }
                    }
                    // Buy_Item is upper-cased after each row of these rules, so the exact Buy_Item
                    // comparison in the overlap check below ignores case in effect.
                    master.Buy_Item = master.Buy_Item.ToUpper();
                }
            }

            //剔除重叠的单品促销（此类促销在单据上有其他促销类型的商品
            if (pluFlag == "0")
            {
                // When pluFlag is 0, plans with rule DD, PE or PS that share rule_no, Buy_Item and
                // range_flag are cut down to the ones with the latest confirm_date. Example: take
                // two PS plans on the same item, confirmed on day 1 and day 3. While the day-3
                // plan is visited, the day-1 plan is flagged false and is then removed. Plans with
                // equal confirm_date all survive, since only strictly earlier ones are flagged.
                foreach (t_rm_plan_master plan in lst)
                {
                    if (plan.rule_no == "DD" || plan.rule_no == "PE" || plan.rule_no == "PS")
                    {
                        List<t_rm_plan_master> lstTemp = lst.FindAll(a => a.rule_no == plan.rule_no && a.Buy_Item == plan.Buy_Item && a.range_flag == plan.range_flag && ((a.confirm_date - plan.confirm_date).TotalDays < 0 ? a.PromoteFlag : false));
                        if (lstTemp != null && lstTemp.Count > 0)
                        {
                            foreach (t_rm_plan_master plan1 in lstTemp)
                            {
                                plan1.PromoteFlag = false;
                            }
                        }
                    }
                }
                // Removal happens only under pluFlag 0; with any other flag every master keeps the
                // PromoteFlag of true set when it was created.
                lst.RemoveAll(a => a.PromoteFlag == false);
            }

            return lst;
        }

        /// <summary>
        /// 获取PG的赠送[主打赠送[分组模式]]
        /// </summary>
        public List<t_rm_promotion_gp> GetPromotionOfPG(string branchNo, string vipType, List<string> lstPlanNo)
        {
            DataTable dt = null;
            if (GConn.IsConnectServer && !Common.AppInfo.EnableWCF)
            {
                dt = GConn.ServerDal.GetPlanOfPG(branchNo, vipType);
            }
            else
            {
                dt = GConn.LocalDal.GetPlanOfPG(branchNo, vipType);
            }
            if (dt == null || dt.Rows.Count == 0)
                return null;

            string plan_no = string.Empty;
            int rowId = 0;
            string rule_para = string.Empty;
            string rule_val = string.Empty;
            List<t_rm_plan_master> lst = new List<t_rm_plan_master>();
            t_rm_plan_master master = null;
            foreach (DataRow dr in dt.Rows)
            {
                plan_no = SIString.TryStr(dr["plan_no"]);
                rowId = SIString.TryInt(dr["row_id"]);
                rule_para = SIString.TryStr(dr["rule_para"]);
                rule_val = SIString.TryStr(dr["rule_val"]);

                // lstPlanNo is changed in place: each plan_no found is appended once, so the
                // caller sees every PG plan. Plan numbers already in the list are also iterated
                // below, and they yield no groups if they have no rows.
                if (!lstPlanNo.Contains(plan_no))
                {
                    lstPlanNo.Add(plan_no);
                }

                // There is one master per plan_no and row_id. Its parameters carry that row_id as
                // a suffix, such as G2, ITEM2, R2 and T2 for row 2; parameters with any other
                // suffix are ignored.
                master = lst.Find(a => a.plan_no == plan_no && a.row_id == rowId);
                if (master == null)
                {
                    master = new t_rm_plan_master();
                    master.plan_no = plan_no;
                    master.row_id = rowId;
                    master.PromoteFlag = true;
                    master.branch_no = branchNo;
                    lst.Add(master);
                }

                if (rule_para.ToUpper() == string.Format("G{0}", master.row_id))
                {
                    master.Group_NO = SIString.TryInt(rule_val);
                }
                else if (rule_para.ToUpper() == string.Format("ITEM{0}", master.row_id))
                {
                    master.Buy_Item = rule_val;
                }
                else if (rule_para.ToUpper() == string.Format("R{0}", master.row_id))
                {
                    master.Result_Price = SIString.TryDec(rule_val);
                }
                else if (rule_para.ToUpper() == string.Format("T{0}", master.row_id))
                {
                    master.Buy_Qty_Money = SIString.TryDec(rule_val);
                }
            }

            List<t_rm_promotion_gp> lstGP = new List<t_rm_promotion_gp>();
            List<int> lstGroup = new List<int>();
            // Group numbers of a plan are collected in order of first appearance. lstGroup is
            // reused for each plan and handed to ReBind_Group, which reads it as the group order.
            foreach (string planNo in lstPlanNo)
            {
                List<t_rm_plan_master> lstTempPlan = lst.FindAll(a => a.plan_no == planNo);
                lstGroup.Clear();
                foreach (t_rm_plan_master master1 in lstTempPlan)
                {
                    if (!lstGroup.Contains(master1.Group_NO))
                    {
                        lstGroup.Add(master1.Group_NO);
                    }
                }
                if (lstGroup.Count > 0)
                {
                    // Each master of the first group starts a new combination. ReBind_Group
                    // extends it with one master from each later group and branches into extra
                    // combinations where a group has several masters.
                    List<t_rm_plan_master> lstTemp = lstTempPlan.FindAll(a => a.Group_NO == lstGroup[0]);
                    foreach (t_rm_plan_master master2 in lstTemp)
                    {
                        t_rm_promotion_gp gp = new t_rm_promotion_gp();
                        // Ex_Group_No comes from the running count across all plans, so the names
                        // run g1, g2 and onward over the whole result rather than restarting per
                        // plan.
                        gp.Ex_Group_No = string.Format("g{0}",lstGP.Count + 1);
                        gp.Plan_No = master2.plan_no;
                        gp.LstPromoteItem.Add(master2);
                        lstGP.Add(gp);
                        ReBind_Group(lstTempPlan, gp, lstGP, master2, lstGroup);
                    }
                }
            }
            return lstGP;
        }

        /// <summary>
        /// Recursively adds to gp one master from the group that follows master's group. A
        /// candidate goes into gp itself when gp holds no member of its group yet. Otherwise a copy
        /// of gp without that group's members, plus the candidate, is added to lstGP as a new
        /// combination and extended in turn. Example with groups 1 = {A} and 2 = {C, D}: g1 becomes
        /// A, C, then g2 is created as A, D.
        /// </summary>
        private void ReBind_Group(List<t_rm_plan_master> lstTempPlan, t_rm_promotion_gp gp, List<t_rm_promotion_gp> lstGP, t_rm_plan_master master, List<int> lstGroup)
        {
            int index = lstGroup.FindIndex(a => a.Equals(master.Group_NO));
            // Recursion ends once master's group is the last one in lstGroup.
            if (index + 1 >= lstGroup.Count)
            {
                return;
            }
            List<t_rm_plan_master> lstTemp = lstTempPlan.FindAll(a => a.Group_NO == lstGroup[index + 1]);
            foreach (t_rm_plan_master master1 in lstTemp)
            {
                if (gp.LstPromoteItem.Exists(a => a.Group_NO == master1.Group_NO))
                {
                    t_rm_promotion_gp gp1 = new t_rm_promotion_gp();
                    gp1.Ex_Group_No = string.Format("g{0}", lstGP.Count + 1);
                    gp1.Plan_No = master1.plan_no;
                    foreach (t_rm_plan_master master2 in gp.LstPromoteItem)
                    {
                        if (master2.Group_NO != master1.Group_NO)
                        {
                            gp1.LstPromoteItem.Add(master2);
                        }
                    }
                    gp1.LstPromoteItem.Add(master1);
                    lstGP.Add(gp1);
                    ReBind_Group(lstTempPlan, gp1, lstGP, master1, lstGroup);
                }
                else
                {
                    gp.LstPromoteItem.Add(master1);
                    ReBind_Group(lstTempPlan, gp, lstGP, master1, lstGroup);
                }
            }
        }

        /// <summary>
        /// 获取赠送明细
        /// </summary>
        public DataTable GetSendDetail(string planNo, int rowId, int multiCount, bool _FImultipleFlag)
        {
            try
            {
                //获取赠品信息
                List<PromoteGift> lstGift = new List<PromoteGift>();
                DataTable giftParaDt = null;
                if (GConn.IsConnectServer && !Common.AppInfo.EnableWCF)
                {
                    giftParaDt = GConn.ServerDal.GetSendDetail(planNo, rowId);
                }
                else
                {
                    giftParaDt = GConn.LocalDal.GetSendDetail(planNo, rowId);
                }
                foreach (DataRow dr in giftParaDt.Rows)
                {
                    string plan_no = SIString.TryStr(dr["plan_no"]);
                    int row_id = SIString.TryInt(dr["para_id"]);
                    string rule_para = SIString.TryStr(dr["rule_para"]);
                    // Parameter rows are grouped into one PromoteGift per plan_no and para_id. A
                    // rule_para starting with BARCODE supplies the item details; any other
                    // rule_para supplies the gift quantity from rule_val.
                    bool isBarCodeRule = rule_para.ToUpper().StartsWith("BARCODE");

                    PromoteGift gift = lstGift.Find(a => a.Plan_No == plan_no && a.Row_Id == row_id);
                    if (gift == null)
                    {
                        gift = new PromoteGift();
                        gift.Plan_No = plan_no;
                        gift.Row_Id = row_id;
                        lstGift.Add(gift);
                    }

                    if (isBarCodeRule)
                    {
                        gift.Item_No = SIString.TryStr(dr["item_no"]);
                        gift.Item_Name = SIString.TryStr(dr["item_name"]);
                        gift.Sale_Price = SIString.TryDec(dr["sale_price"]);
                        gift.Unit_No = SIString.TryStr(dr["unit_no"]);
                        // Item_Stock is true when the item_stock column reads 0, and it is written
                        // back to the result as 0 or 1.
                        gift.Item_Stock = SIString.TryStr(dr["item_stock"], "0") == "0";
                    }
                    else
                    {
                        gift.Gift_Qty = SIString.TryDec(dr["rule_val"]);
                    }
                }

                DataTable dtResult = new DataTable();
                dtResult.Columns.Add("item_no", typeof(string));
                dtResult.Columns.Add("item_name", typeof(string));
                dtResult.Columns.Add("unit_no", typeof(string));
                dtResult.Columns.Add("sale_price", typeof(decimal));
                dtResult.Columns.Add("real_qty", typeof(decimal));
                dtResult.Columns.Add("item_stock", typeof(string));

                // base_real_qty exists only when _FImultipleFlag is set, and it keeps the
                // per-multiple quantity beside the scaled real_qty.
                if (_FImultipleFlag)
                {
                    dtResult.Columns.Add("base_real_qty", typeof(decimal));
                }

                foreach (PromoteGift gift in lstGift)
                {
                    DataRow dr = dtResult.NewRow();
                    dr["item_no"] = gift.Item_No;
                    dr["item_name"] = gift.Item_Name;
                    dr["unit_no"] = gift.Unit_No;
                    dr["sale_price"] = gift.Sale_Price;
                    // Example: Gift_Qty 2 with multiCount 3 gives real_qty 6, and with the flag
                    // set, base_real_qty 2.
                    dr["real_qty"] = gift.Gift_Qty * multiCount;
                    dr["item_stock"] = (gift.Item_Stock ? "0" : "1");

                    if (_FImultipleFlag)
                    {
                        dr["base_real_qty"] = gift.Gift_Qty;
                    }
                    dtResult.Rows.Add(dr);
                }
                return dtResult;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }



        /// <summary>
        /// 重写赠送产品[主要是倍数活动时,将真实赠送的产品获取实际数量]
        /// </summary>
        public DataTable GetSendDetail(string planNo, int multiCount, bool _FImultipleFlag)
        {
            try
            {
                DataTable dt = null;
                // Unlike the overload above, this one also honours _isItemQLocal and passes
                // _FImultipleFlag to the data layer.
                if (GConn.IsConnectServer && !_isItemQLocal && !Common.AppInfo.EnableWCF)
                {
                    dt = GConn.ServerDal.GetSendDetail(planNo, _FImultipleFlag);
                }
                else
                {
                    dt = GConn.LocalDal.GetSendDetail(planNo, _FImultipleFlag);
                }

                // real_qty is scaled in place in the returned table: 1.5 with multiCount 2 becomes
                // 3, and a multiCount of 0 zeroes every quantity.
                foreach (DataRow dr in dt.Rows)
                {
                    decimal realQty = SIString.TryDec(dr["real_qty"]);
                    dr["real_qty"] = realQty * multiCount;
                }
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Passes the branch, the brand and class lists, the item number and maxPrice to the data
        /// layer unchanged, with the same _isItemQLocal routing as the overload above.
        /// </summary>
        public DataTable GetSendDetail(string branch_no, List<string> brand,List<string> cls ,string item_no, decimal maxPrice)
        {
            if (GConn.IsConnectServer && !_isItemQLocal && !Common.AppInfo.EnableWCF)
            {
                return GConn.ServerDal.GetSendDetail(branch_no, brand, cls, item_no, maxPrice);
            }
            else
            {
                return GConn.LocalDal.GetSendDetail(branch_no, brand, cls, item_no, maxPrice);
            }
        }

        /// <summary>
        /// 获取MX品类[品牌]
        /// </summary>
        public DataTable GetMClsBrand(string plan_no, string range_flag)
        {
            try
            {
                DataTable dtCls = null;
                if (GConn.IsConnectServer && !Common.AppInfo.EnableWCF)
                {
                    dtCls = GConn.ServerDal.GetMClsBrand(plan_no, range_flag);
                }
                else
                {
                    dtCls = GConn.LocalDal.GetMClsBrand(plan_no, range_flag);
                }
                return dtCls;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Takes only plan_no, with no range_flag, and follows the same routing as GetMClsBrand.
        /// </summary>
        public DataTable GetMClsBrandByPlan_no(string plan_no)
        {
            if (GConn.IsConnectServer && !Common.AppInfo.EnableWCF)
            {
                return GConn.ServerDal.GetMClsBrandByPlan_no(plan_no);
            }
            else
            {
                return GConn.LocalDal.GetMClsBrandByPlan_no(plan_no);
            }
        }

        public decimal GetSoldQty(string plan_no, string item_no, string card_id)
        {
            // The sold quantity is read from the server whenever connected, even with EnableWCF
            // on; offline it is 0.
            if (GConn.IsConnectServer)
            {
                return GConn.ServerDal.GetSoldQty(plan_no, item_no, card_id);
            }
            return 0;
        }

        #region 线下改价
        /// <summary>
        /// Reads a price for a branch and item through the same server-or-local routing as
        /// GetPromoteMaster.
        /// </summary>
        public decimal GetPrice(string branch_no, string itemNO)
        {
            if (GConn.IsConnectServer && !Common.AppInfo.EnableWCF)
            {
                return GConn.ServerDal.GetPrice(branch_no, itemNO);
            }
            else
            {
                return GConn.LocalDal.GetPrice(branch_no, itemNO);
            }
        }

        /// <summary>
        /// 获取促销的最新更新时间,用于比较本地与后台的最新更新时间
        /// </summary>
        public bool IsPromoteMasterChanged(DateTime timeToCheck, ref DateTime serverUptime)
        {
            // Returns true when timeToCheck is strictly earlier than the server's update time, for
            // example a local stamp of 10:00 against 10:05. serverUptime is written only when
            // connected; offline the method returns false and leaves it as passed in.
            if (GConn.IsConnectServer)
            {
                serverUptime = GConn.ServerDal.GetPromoteMasterUptime();
                return DateTime.Compare(timeToCheck, serverUptime) < 0;
            }
            return false;
        }

        /// <summary>
        /// 保存线下改价的信息
        /// </summary>
        public bool ChangeSalePrice(string posID, string itemNo, string branchNo, string operID, decimal oldSalePrice, decimal newSalePrice, DateTime endTime, ref string errorMsg)
        {
            bool b = false;
            try
            {
                // Always writes to the local data layer. Any exception becomes false with its
                // message in errorMsg, and errorMsg is left untouched on success.
                GConn.LocalDal.ChangeSalePrice(posID, itemNo, branchNo, operID, oldSalePrice, newSalePrice, endTime);
                b = true;
            }
            catch (Exception ex)
            {
                errorMsg = ex.Message;
            }
            return b;
        }

        /// <summary>
        /// The ended-plan check and delete both work on the local data layer only.
        /// </summary>
        public bool IfExistEndedPlan()
        {
            return GConn.LocalDal.IfExistEndedPlan();
        }

        public void DeleteEndedPlan()
        {
            GConn.LocalDal.DeleteEndedPlan();
        }

        #endregion
    }
}
