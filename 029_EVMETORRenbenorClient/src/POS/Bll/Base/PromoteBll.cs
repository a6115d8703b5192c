/*
 * Fetches promotion rules for the POS, such as special prices, the PH and PZ lists, PG groups,
 * member brand discounts and SG rules, and turns the returned DataTables into model lists. Most
 * queries pick their source the same way: the local store when AppInfo.IsTranferSale is set,
 * otherwise the server when GConn.IsConnectServer is true and _isItemQLocal is false, else the
 * local store again. GetMClsBrand, GetSoldQty and GetPromotionOfSG do not consult _isItemQLocal,
 * and GetSoldQty has no local source at all. Row mapping reads a fixed set of columns by name, so
 * each mapped query must return all of them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Common;

namespace EVMETOR.Renbenor.Client.POS.Bll.Base
{
    /// <summary>
    /// 促销活动
    /// </summary>
    public class PromoteBll
    {

        /// <summary>
        /// Public and writable, so a caller can change it after construction; when true, the
        /// queries that check it read from the local store even while connected.
        /// </summary>
        public bool _isItemQLocal = false;
        public PromoteBll(bool bQLocal)
        {
            _isItemQLocal = bQLocal;
        }
        public PromoteBll()
        {
            _isItemQLocal = false;
        }

        /// <summary>
        /// Wraps a value as an SQL string literal by doubling each single quote, e.g. O'Neil
        /// becomes 'O''Neil', and treats null as empty, so the comma-joined lists built below stay
        /// well formed.
        /// </summary>
        private static string QuoteSqlString(string value)
        {
            return "'" + (value ?? string.Empty).Replace("'", "''") + "'";
        }
        /// <summary>
        /// 获取特价商品价格
        /// </summary>
        /// <param name="lstItem"></param>
        /// <param name="vipType"></param>
        /// <returns></returns>
        public DataTable GetSpecPriceDataTable(List<t_bd_item_info> lstItem, string vipType, string branchNo, string pluFlag, int select_flag)
        {
            // Builds a comma-separated list of quoted item numbers, e.g. items A and B give
            // 'A','B' once the trailing comma is cut below; an empty lstItem gives an empty
            // string, which is passed on unchanged.
            string selectedItems = string.Empty;
            foreach (t_bd_item_info item in lstItem)
            {
                selectedItems += string.Format("{0},", QuoteSqlString(item.item_no));
            }

            // Once any item was added the last character is always a comma, so this check only
            // guards the empty case.
            if (selectedItems.Length > 0 && selectedItems.Substring(selectedItems.Length - 1, 1) == ",")
            {
                selectedItems = selectedItems.Substring(0, selectedItems.Length - 1);
            }

            // Reads locally while sale data is being transferred, when there is no server
            // connection, or when local reads were requested at construction or later.
            if (AppInfo.IsTranferSale || (!GConn.IsConnectServer || _isItemQLocal))
            {
                return GConn.LocalDal.GetSpecPriceDataTable(branchNo, selectedItems);
            }

            return GConn.ServerDal.GetSpecPriceDataTable(branchNo, selectedItems);
        }

        /// <summary>
        /// 由特价DataTable转换成
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public List<t_rm_spec_price> GetSpecPriceList(DataTable dt)
        {
            // Copies each row into a new t_rm_spec_price field by field, keeping the table's row
            // order; an empty table gives an empty list.
            List<t_rm_spec_price> specPriceList = new List<t_rm_spec_price>();
            foreach (DataRow dr in dt.Rows)
            {
                t_rm_spec_price specPrice = new t_rm_spec_price();
                // The DataRow string indexer throws ArgumentException for an unknown column, so dt
                // must carry every column read here, even ones the caller does not need.
                specPrice.flow_no = dr["flow_no"].TryStr();
                specPrice.item_no = dr["item_no"].TryStr();
                specPrice.item_name = dr["item_name"].TryStr();
                specPrice.branch_no = dr["branch_no"].TryStr();
                specPrice.special_type = dr["special_type"].TryStr();
                specPrice.sheet_no = dr["sheet_no"].TryStr();
                specPrice.pro_des = dr["pro_des"].TryStr();
                specPrice.sort_no = dr["sort_no"].TryStr();
                specPrice.old_price = dr["old_price"].TryDec();
                specPrice.spe_price = dr["spe_price"].TryDec();
                specPrice.discount = dr["discount"].TryDec();
                specPrice.sale_qty = dr["sale_qty"].TryDec();
                specPrice.limited_qty = dr["limited_qty"].TryDec();
                specPrice.sold_qty = dr["sold_qty"].TryDec();
                specPrice.start_date = dr["start_date"].TryDateTime(DateTime.Now);
                specPrice.end_date = dr["end_date"].TryDateTime(DateTime.Now);
                specPrice.begin_time = dr["begin_time"].TryStr();
                specPrice.end_time = dr["end_time"].TryStr();
                specPrice.week = dr["week"].TryStr();
                specPrice.dec_rate = dr["dec_rate"].TryDec();
                specPrice.reach_val = dr["reach_val"].TryDec();
                specPrice.add_val = dr["add_val"].TryDec();
                specPrice.gift_item = dr["gift_item"].TryStr();
                // gift_qty and gift_price stay strings, unlike the other quantity and price
                // columns, which go through TryDec.
                specPrice.gift_qty = dr["gift_qty"].TryStr();
                specPrice.modify_date = dr["modify_date"].TryDateTime(DateTime.Now);
                specPrice.com_flag = dr["com_flag"].TryStr();
                specPrice.gift_price = dr["gift_price"].TryStr();
                specPrice.reach_vip = dr["reach_vip"].TryDec();
                specPrice.vip_type = dr["vip_type"].TryStr();
                specPrice.cls_list = dr["cls_list"].TryStr();
                specPrice.cls_flag = dr["cls_flag"].TryStr();

                specPriceList.Add(specPrice);
            }

            return specPriceList;
        }
        /// <summary>
        /// 根据特殊类型查询特价信息
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="specTypes"></param>
        /// <returns></returns>
        public List<t_rm_spec_price> GetSpecPriceOfSpecialType(string branchNo, string[] specTypes)
        {
            List<t_rm_spec_price> specList = new List<t_rm_spec_price>();
            string condition = "";
            // Quotes and joins the requested types like the item list, e.g. {"1","2"} gives
            // '1','2'; a null or empty array leaves condition empty and it is still passed on.
            if (specTypes != null && specTypes.Length > 0)
            {
                foreach (string type in specTypes)
                {
                    condition += string.Format("{0},", QuoteSqlString(type));
                }
            }
            // Only true after a type was added, so the removed character is always the trailing
            // comma.
            if (condition.Length > 0)
            {
                condition = condition.Substring(0, condition.Length - 1);
            }

            DataTable dt = null;
            // The transfer check comes first, so it sends the query to the local store even when
            // connected and _isItemQLocal is false.
            if (AppInfo.IsTranferSale)            //用于上传时
            {
                dt = GConn.LocalDal.GetSpecPriceOfSpecialType(branchNo, condition);
            }
            else if (GConn.IsConnectServer && !_isItemQLocal)
            {
                dt = GConn.ServerDal.GetSpecPriceOfSpecialType(branchNo, condition);
            }
            else
            {
                dt = GConn.LocalDal.GetSpecPriceOfSpecialType(branchNo, condition);
            }

            // A null or empty table returns the empty list created above rather than null, so
            // callers can iterate without a null check.
            if (dt != null && dt.Rows.Count > 0)
            {
                specList = this.GetSpecPriceList(dt);
            }

            return specList;
        }

        /// <summary>
        /// 查询买赠满减商品
        /// </summary>
        /// <param name="branchNo">branch_no</param>
        /// <returns></returns>
        public List<t_rm_spec_price_ph> GetSpecPriceOfPHAndPZ(string branchNo)
        {
            // PH and PZ rows are mapped inline into t_rm_spec_price_ph instead of through
            // GetSpecPriceList, so a column added to one mapping must also be added to
            // GetSpecPriceOfPH and GetSpecPriceOfPZ below.
            List<t_rm_spec_price_ph> specPriceList = new List<t_rm_spec_price_ph>();
            DataTable dt = null;
            if (AppInfo.IsTranferSale)            //用于上传时
            {
                dt = GConn.LocalDal.GetSpecPriceOfPHAndPZ(branchNo);
            }
            else if (GConn.IsConnectServer && !_isItemQLocal)
            {
                dt = GConn.ServerDal.GetSpecPriceOfPHAndPZ(branchNo);
            }
            else
            {
                dt = GConn.LocalDal.GetSpecPriceOfPHAndPZ(branchNo);
            }
            // Null and empty tables both fall through to the empty list, matching
            // GetSpecPriceOfSpecialType.
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    t_rm_spec_price_ph specPrice = new t_rm_spec_price_ph();
                    // Reads the same column names in the same order as GetSpecPriceList, only into
                    // the _ph model.
                    specPrice.flow_no = dr["flow_no"].TryStr();
                    specPrice.item_no = dr["item_no"].TryStr();
                    specPrice.item_name = dr["item_name"].TryStr();
                    specPrice.branch_no = dr["branch_no"].TryStr();
                    specPrice.special_type = dr["special_type"].TryStr();
                    specPrice.sheet_no = dr["sheet_no"].TryStr();
                    specPrice.pro_des = dr["pro_des"].TryStr();
                    specPrice.sort_no = dr["sort_no"].TryStr();
                    specPrice.old_price = dr["old_price"].TryDec();
                    specPrice.spe_price = dr["spe_price"].TryDec();
                    specPrice.discount = dr["discount"].TryDec();
                    specPrice.sale_qty = dr["sale_qty"].TryDec();
                    specPrice.limited_qty = dr["limited_qty"].TryDec();
                    specPrice.sold_qty = dr["sold_qty"].TryDec();
                    specPrice.start_date = dr["start_date"].TryDateTime(DateTime.Now);
                    specPrice.end_date = dr["end_date"].TryDateTime(DateTime.Now);
                    specPrice.begin_time = dr["begin_time"].TryStr();
                    specPrice.end_time = dr["end_time"].TryStr();
                    specPrice.week = dr["week"].TryStr();
                    specPrice.dec_rate = dr["dec_rate"].TryDec();
                    specPrice.reach_val = dr["reach_val"].TryDec();
                    specPrice.add_val = dr["add_val"].TryDec();
                    specPrice.gift_item = dr["gift_item"].TryStr();
                    specPrice.gift_qty = dr["gift_qty"].TryStr();
                    specPrice.modify_date = dr["modify_date"].TryDateTime(DateTime.Now);
                    specPrice.com_flag = dr["com_flag"].TryStr();
                    specPrice.gift_price = dr["gift_price"].TryStr();
                    specPrice.reach_vip = dr["reach_vip"].TryDec();
                    specPrice.vip_type = dr["vip_type"].TryStr();
                    specPrice.cls_list = dr["cls_list"].TryStr();
                    specPrice.cls_flag = dr["cls_flag"].TryStr();

                    specPriceList.Add(specPrice);
                }
            }

            return specPriceList;
        }

        /// <summary> 
        /// 查询买赠商品
        /// </summary>
        /// <param name="branchNo">branch_no</param>
        /// <returns></returns>
        public List<t_rm_spec_price_ph> GetSpecPriceOfPH(string branchNo, decimal totSaleAmt)
        {
            // totSaleAmt is handed unchanged to whichever data layer is chosen; it is not used
            // anywhere else in this method.
            List<t_rm_spec_price_ph> specPriceList = new List<t_rm_spec_price_ph>();
            DataTable dt = null;
            if (AppInfo.IsTranferSale)            //用于上传时
            {
                dt = GConn.LocalDal.GetSpecPriceOfPH(branchNo, totSaleAmt);
            }
            else if (GConn.IsConnectServer && !_isItemQLocal)
            {
                dt = GConn.ServerDal.GetSpecPriceOfPH(branchNo, totSaleAmt);
            }
            else
            {
                dt = GConn.LocalDal.GetSpecPriceOfPH(branchNo, totSaleAmt);
            }

            // Field mapping matches GetSpecPriceOfPHAndPZ column for column.
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    t_rm_spec_price_ph specPrice = new t_rm_spec_price_ph();
                    specPrice.flow_no = dr["flow_no"].TryStr();
                    specPrice.item_no = dr["item_no"].TryStr();
                    specPrice.item_name = dr["item_name"].TryStr();
                    specPrice.branch_no = dr["branch_no"].TryStr();
                    specPrice.special_type = dr["special_type"].TryStr();
                    specPrice.sheet_no = dr["sheet_no"].TryStr();
                    specPrice.pro_des = dr["pro_des"].TryStr();
                    specPrice.sort_no = dr["sort_no"].TryStr();
                    specPrice.old_price = dr["old_price"].TryDec();
                    specPrice.spe_price = dr["spe_price"].TryDec();
                    specPrice.discount = dr["discount"].TryDec();
                    specPrice.sale_qty = dr["sale_qty"].TryDec();
                    specPrice.limited_qty = dr["limited_qty"].TryDec();
                    specPrice.sold_qty = dr["sold_qty"].TryDec();
                    specPrice.start_date = dr["start_date"].TryDateTime(DateTime.Now);
                    specPrice.end_date = dr["end_date"].TryDateTime(DateTime.Now);
                    specPrice.begin_time = dr["begin_time"].TryStr();
                    specPrice.end_time = dr["end_time"].TryStr();
                    specPrice.week = dr["week"].TryStr();
                    specPrice.dec_rate = dr["dec_rate"].TryDec();
                    specPrice.reach_val = dr["reach_val"].TryDec();
                    specPrice.add_val = dr["add_val"].TryDec();
                    specPrice.gift_item = dr["gift_item"].TryStr();
                    specPrice.gift_qty = dr["gift_qty"].TryStr();
                    specPrice.modify_date = dr["modify_date"].TryDateTime(DateTime.Now);
                    specPrice.com_flag = dr["com_flag"].TryStr();
                    specPrice.gift_price = dr["gift_price"].TryStr();
                    specPrice.reach_vip = dr["reach_vip"].TryDec();
                    specPrice.vip_type = dr["vip_type"].TryStr();
                    specPrice.cls_list = dr["cls_list"].TryStr();
                    specPrice.cls_flag = dr["cls_flag"].TryStr();

                    specPriceList.Add(specPrice);
                }
            }

            return specPriceList;
        }

        /// <summary>
        /// 查询满减商品
        /// </summary>
        /// <param name="branchNo">branch_no</param>
        /// <returns></returns>
        public List<t_rm_spec_price_ph> GetSpecPriceOfPZ(string branchNo)
        {
            // Takes only branchNo; source choice and null or empty handling follow the PH query
            // above.
            List<t_rm_spec_price_ph> specPriceList = new List<t_rm_spec_price_ph>();
            DataTable dt = null;
            if (AppInfo.IsTranferSale)            //用于上传时
            {
                dt = GConn.LocalDal.GetSpecPriceOfPZ(branchNo);
            }
            else if (GConn.IsConnectServer && !_isItemQLocal)
            {
                dt = GConn.ServerDal.GetSpecPriceOfPZ(branchNo);
            }
            else
            {
                dt = GConn.LocalDal.GetSpecPriceOfPZ(branchNo);
            }
            // An empty result gives an empty list, never null.
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    t_rm_spec_price_ph specPrice = new t_rm_spec_price_ph();
                    specPrice.flow_no = dr["flow_no"].TryStr();
                    specPrice.item_no = dr["item_no"].TryStr();
                    specPrice.item_name = dr["item_name"].TryStr();
                    specPrice.branch_no = dr["branch_no"].TryStr();
                    specPrice.special_type = dr["special_type"].TryStr();
                    specPrice.sheet_no = dr["sheet_no"].TryStr();
                    specPrice.pro_des = dr["pro_des"].TryStr();
                    specPrice.sort_no = dr["sort_no"].TryStr();
                    specPrice.old_price = dr["old_price"].TryDec();
                    specPrice.spe_price = dr["spe_price"].TryDec();
                    specPrice.discount = dr["discount"].TryDec();
                    specPrice.sale_qty = dr["sale_qty"].TryDec();
                    specPrice.limited_qty = dr["limited_qty"].TryDec();
                    specPrice.sold_qty = dr["sold_qty"].TryDec();
                    specPrice.start_date = dr["start_date"].TryDateTime(DateTime.Now);
                    specPrice.end_date = dr["end_date"].TryDateTime(DateTime.Now);
                    specPrice.begin_time = dr["begin_time"].TryStr();
                    specPrice.end_time = dr["end_time"].TryStr();
                    specPrice.week = dr["week"].TryStr();
                    specPrice.dec_rate = dr["dec_rate"].TryDec();
                    specPrice.reach_val = dr["reach_val"].TryDec();
                    specPrice.add_val = dr["add_val"].TryDec();
                    specPrice.gift_item = dr["gift_item"].TryStr();
                    specPrice.gift_qty = dr["gift_qty"].TryStr();
                    specPrice.modify_date = dr["modify_date"].TryDateTime(DateTime.Now);
                    specPrice.com_flag = dr["com_flag"].TryStr();
                    specPrice.gift_price = dr["gift_price"].TryStr();
                    specPrice.reach_vip = dr["reach_vip"].TryDec();
                    specPrice.vip_type = dr["vip_type"].TryStr();
                    specPrice.cls_list = dr["cls_list"].TryStr();
                    specPrice.cls_flag = dr["cls_flag"].TryStr();

                    specPriceList.Add(specPrice);
                }
            }

            return specPriceList;
        }

        /// <summary>
        /// PG促销
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sortGroupNo"></param>
        /// <returns></returns>
        public Dictionary<string, List<t_rm_spec_price>> GetPGList(string branchNo, List<string> sortGroupNo)
        {
            // Groups PG rows by sheet number: each entry in sortGroupNo becomes a key whose list
            // holds the rows with a trimmed sheet_no equal to it.
            Dictionary<string, List<t_rm_spec_price>> dicSpecPrice = new Dictionary<string, List<t_rm_spec_price>>();
            DataTable dt = null;
            if (AppInfo.IsTranferSale)            //用于上传时
            {
                dt = GConn.LocalDal.GetSpecPriceOfPG(branchNo);
            }
            else if (GConn.IsConnectServer && !_isItemQLocal)
            {
                dt = GConn.ServerDal.GetSpecPriceOfPG(branchNo);
            }
            else
            {
                dt = GConn.LocalDal.GetSpecPriceOfPG(branchNo);
            }
            // With no rows the dictionary stays empty, with no keys even for requested groups, so
            // callers must use TryGetValue or ContainsKey.
            if (dt != null && dt.Rows.Count > 0)
            {
                List<t_rm_spec_price> list = GetSpecPriceList(dt);
                List<t_rm_spec_price> listSpecPrice = null;
                foreach (string sortNo in sortGroupNo)
                {
                    // FindAll returns an empty list rather than null when nothing matches, so
                    // every requested group gets a key, possibly with an empty list; only sheet_no
                    // is trimmed, so a sortNo with surrounding spaces never matches.
                    listSpecPrice = list.FindAll(temp => temp.sheet_no.Trim() == sortNo);
                    if (listSpecPrice != null)
                    {
                        // Dictionary.Add throws ArgumentException if sortGroupNo holds the same
                        // value twice.
                        dicSpecPrice.Add(sortNo, listSpecPrice);
                    }
                }
            }

            return dicSpecPrice;
        }

        /// <summary>
        /// 获得会员品牌折扣
        /// </summary>
        /// <param name="plan_no"></param>
        /// <param name="range_flag"></param>
        /// <returns></returns>
        public DataTable GetMClsBrand(string plan_no, string range_flag)
        {
            try
            {
                DataTable dt = null;
                // Chooses the server whenever connected and the local store otherwise, without the
                // IsTranferSale or _isItemQLocal checks used elsewhere; the table is returned
                // exactly as the data layer gives it.
                if (GConn.IsConnectServer)
                {
                    dt = GConn.ServerDal.GetMClsBrand(plan_no, range_flag);
                }
                else
                {
                    dt = GConn.LocalDal.GetMClsBrand(plan_no, range_flag);
                }
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获得会员已消费金额
        /// </summary>
        /// <param name="plan_no"></param>
        /// <param name="card_id"></param>
        /// <returns></returns>
        public decimal GetSoldQty(string plan_no, string card_id)
        {
            // Only the server is asked for the amount already spent; offline the method returns 0,
            // so the member counts as having spent nothing.
            if (GConn.IsConnectServer)
            {
                return GConn.ServerDal.GetSoldQty(plan_no, card_id);
            }

            return 0;
        }

        public List<t_rm_protion_rule> GetPromotionOfSG(string branchNo)
        {
            DataTable dt = null;
            // Transfer mode reads locally; otherwise only the connection decides, and
            // _isItemQLocal is not consulted.
            if (AppInfo.IsTranferSale)            //用于上传时
            {
                dt = GConn.LocalDal.GetPromotionOfSG(branchNo);
            }
            else if (GConn.IsConnectServer)
            {
                dt = GConn.ServerDal.GetPromotionOfSG(branchNo);
            }
            else
            {
                dt = GConn.LocalDal.GetPromotionOfSG(branchNo);
            }

            // Created after the query, so a null or empty table still returns an empty list.
            List<t_rm_protion_rule> result = new List<t_rm_protion_rule>();

            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    t_rm_protion_rule protions = new t_rm_protion_rule();
                    protions.approve_flag = dr["approve_flag"].TryStr();
                    protions.approve_id = dr["approve_id"].TryStr();
                    protions.approve_time = dr["approve_time"].TryDateTime(DateTime.Now);
                    protions.branch_no = dr["branch_no"].TryStr();
                    protions.clspp_flag = dr["clspp_flag"].TryStr();
                    protions.com_flag = dr["com_flag"].TryStr();
                    protions.dec_rate = dr["dec_rate"].TryDec();
                    protions.discount = dr["discount"].TryDec();
                    protions.end_date = dr["end_date"].TryDateTime(DateTime.Now);
                    // flow_no is read as a decimal here, while the spec price mappings read it as
                    // a string; modify_date also stays a string here.
                    protions.flow_no = dr["flow_no"].TryDec();
                    protions.give_type = dr["give_type"].TryStr();
                    protions.item_clsno = dr["item_clsno"].TryStr();
                    protions.limit_amt = dr["limit_amt"].TryDec();
                    protions.limit_qty = dr["limit_qty"].TryDec();
                    protions.modify_date = dr["modify_date"].TryStr();
                    protions.oper_date = dr["oper_date"].TryDateTime(DateTime.Now);
                    protions.oper_id = dr["oper_id"].TryStr();
                    protions.pro_des = dr["pro_des"].TryStr();
                    protions.sheet_no = dr["sheet_no"].TryStr();
                    protions.special_type = dr["special_type"].TryStr();
                    protions.start_date = dr["start_date"].TryDateTime(DateTime.Now);
                    result.Add(protions);
                }
            }
            return result;
        }
        /// <summary>
        /// 获得FP的明细 
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public DataTable GetSpecPricePFDetail(string branchNo)
        {
            // Returns the raw PF table without mapping, using the same source choice as the spec
            // price queries.
            DataTable dt = null;
            if (AppInfo.IsTranferSale)            //用于上传时
            {
                dt = GConn.LocalDal.GetSpecPriceOfPF(branchNo);
            }
            else if (GConn.IsConnectServer && !_isItemQLocal)
            {
                dt = GConn.ServerDal.GetSpecPriceOfPF(branchNo);
            }
            else
            {
                dt = GConn.LocalDal.GetSpecPriceOfPF(branchNo);
            }
            return dt;
        }
    }
}
