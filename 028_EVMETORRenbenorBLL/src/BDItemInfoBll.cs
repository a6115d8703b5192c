/*
 * Business-layer facade for item master data: almost every method hands its arguments to one
 * shared BDItemInfoDal and returns the result unchanged. The methods that take a
 * t_bd_item_info_select come mostly in pairs. The GetItemInfoByXxx form sets IsSelectSingle to
 * false and, except for the PDBas one, passes an empty item number. The GetSingleInfoByXxx form
 * sets the flag to true and passes the caller's item number to the same DAL method.
 * GetSupcustYhInfo is the only method that chooses between DAL calls, and the IBaseBll members at
 * the end give plain CRUD and a DataRow-to-t_bd_item_info mapping.
 */
using System.Collections.Generic;
using System.Linq;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Model;
using System.Data;
using EVMETOR.Renbenor.Util;


namespace EVMETOR.Renbenor.BLL
{
    ///<summary>
    ///从Model-BD-ItemInfo 生成
    ///</summary>
    public class BDItemInfoBll : IBaseBll
    {
        /// <summary>
        /// Created with the object; every data call in this class, including both branches of
        /// GetSupcustYhInfo, goes through this one instance.
        /// </summary>
        private BDItemInfoDal _dal = new BDItemInfoDal();

        /// <summary>
        /// Branch number and item number are passed on as given; how the partial match is built is
        /// left entirely to the DAL.
        /// </summary>
        public DataTable GetItemInfoLikeItemNo(string branchNo, string itemNo)
        {
            return _dal.GetItemInfoLikeItemNo(branchNo, itemNo);
        }

        public decimal GetAvgPrice(string branchNo, string itemNo)
        {
            return _dal.GetAvgPrice(branchNo, itemNo);
        }

        public decimal GetItemStock(string branchNo, string itemNo)
        {
            return _dal.GetItemStock(branchNo, itemNo);
        }

        public decimal GetItemInPrice(string branchNo, string itemNo)
        {
            return _dal.GetItemInPrice(branchNo, itemNo);
        }

        /// <summary>
        /// Unlike the neighbouring average-price, stock and in-price lookups, this one takes no
        /// branch number, so the DAL receives only the item number.
        /// </summary>
        public decimal GetItemISaleMinPrice(string itemNo)
        {
            return _dal.GetItemISaleMinPrice(itemNo);
        }

        /// <summary>
        /// The DAL's string answer is returned as is; no conversion to bool happens here, so
        /// callers must interpret the returned text themselves.
        /// </summary>
        public string IsItemNomal(string branchNo, string itemNo)
        {
            return _dal.IsItemNomal(branchNo, itemNo);
        }
        /// <summary>
        /// 基础资料中使用 不选择条码信息
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="selectModel"></param>
        /// <returns></returns>
        public DataTable GetItemInfoByBas(string branchNo, t_bd_item_info_select selectModel)
        {
            // The flag is written on the caller's own object, so it stays false after this call; a
            // select model reused later depends on the next method setting the flag again, which
            // every GetSingleInfoByXxx method here does.
            selectModel.IsSelectSingle = false;
            // The empty string takes the item-number position that GetSingleInfoByBas fills with a
            // real item number when calling the same DAL method.
            return _dal.GetItemInfoByBas(branchNo, string.Empty, selectModel);
        }
        /// <summary>
        /// 组装单商品
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="selectModel"></param>
        /// <returns></returns>
        public DataTable GetItemInfoByOO(string branchNo, string stockNo, t_bd_item_info_select selectModel)
        {
            // The stock number goes through ahead of the empty item number; GetSingleInfoByOO uses
            // the same argument order with a real item number.
            selectModel.IsSelectSingle = false;
            return _dal.GetItemInfoByOO(branchNo, stockNo, string.Empty, selectModel);
        }
        /// <summary>
        /// 配送
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="selectModel"></param>
        /// <returns></returns>
        public DataTable GetItemInfoByPX(string branchNo, t_bd_item_info_select selectModel)
        {
            // This class has no single-item counterpart for this list lookup, so only the list
            // form of GetItemInfoByPX is reachable from here.
            selectModel.IsSelectSingle = false;
            return _dal.GetItemInfoByPX(branchNo, string.Empty, selectModel);

        }
        /// <summary>
        /// 盘点基础设置界面
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="selectModel"></param>
        /// <returns></returns>
        public DataTable GetItemInfoByPDBasFuck(string pdSheetNo, string branchNo, t_bd_item_info_select selectModel)
        {
            // Unlike the other list lookups, no empty item-number argument is added; the DAL
            // method receives the sheet number first, then the branch, then the select model.
            selectModel.IsSelectSingle = false;
            return _dal.GetItemInfoByPDBas(pdSheetNo, branchNo, selectModel);
        }
        public DataTable GetItemInfoByPur(string branchNo, string stockNo, string supcustNo, t_bd_item_info_select selectModel)
        {
            selectModel.IsSelectSingle = false;
            // Branch, stock and supplier numbers keep the caller's order, and the empty item
            // number is inserted just before the select model.
            return _dal.GetItemInfoByPur(branchNo, stockNo, supcustNo, string.Empty, selectModel);
        }
        public DataTable GetItemInfoByWsm(string branchNo, string supcustNo, string wmPrice, t_bd_item_info_select selectModel)
        {
            selectModel.IsSelectSingle = false;
            // The DAL expects the item number before the price argument, so the empty string is
            // placed between supcustNo and wmPrice rather than at the end of the caller's order.
            return _dal.GetItemInfoByWsm(branchNo, supcustNo, string.Empty, wmPrice, selectModel);
        }
        public DataTable GetItemInfoByDcm(string tobranchNo, string frombranchNo, string loginbranchNo, t_bd_item_info_select selectModel, string transNo)
        {
            selectModel.IsSelectSingle = false;
            // The three branch numbers go through unchanged, the empty item number goes just
            // before the select model, and transNo stays last as in this method's own signature.
            return _dal.GetItemInfoByDcm(tobranchNo, frombranchNo, loginbranchNo, string.Empty, selectModel, transNo);
        }
        public DataTable GetItemInfoByCR(string branchNo, string stockNo, string sheetNo, t_bd_item_info_select selectModel)
        {
            selectModel.IsSelectSingle = false;
            return _dal.GetItemInfoByCR(branchNo, stockNo, sheetNo, string.Empty, selectModel);
        }
        public DataTable GetSingleInfoByBas(string branchNo, string itemNo, t_bd_item_info_select selectModel)
        {
            // Same DAL method as GetItemInfoByBas, but with the flag set to true and the caller's
            // item number in place of the empty string.
            selectModel.IsSelectSingle = true;
            return _dal.GetItemInfoByBas(branchNo, itemNo, selectModel);
        }
        public DataTable GetSingleInfoByOO(string branchNo, string stockNo, string itemNo, t_bd_item_info_select selectModel)
        {
            selectModel.IsSelectSingle = true;
            return _dal.GetItemInfoByOO(branchNo, stockNo, itemNo, selectModel);
        }
        public DataTable GetSingleInfoByPur(string branchNo, string stockNo, string supcustNo, string itemNo, t_bd_item_info_select selectModel)
        {
            selectModel.IsSelectSingle = true;
            return _dal.GetItemInfoByPur(branchNo, stockNo, supcustNo, itemNo, selectModel);
        }

        public DataTable GetSingleInfoByPurLike(string branchNo, string supcustNo, string itemNo, t_bd_item_info_select selectModel)
        {
            selectModel.IsSelectSingle = true;
            // Unlike the other single lookups, this one calls its own DAL method,
            // GetSingleInfoByPurLike, and passes no stock number.
            return _dal.GetSingleInfoByPurLike(branchNo, supcustNo, itemNo, selectModel);
        }
        public DataTable GetSingleInfoByCR(string branchNo, string stockNo, string sheetNo, string itemNo, t_bd_item_info_select selectModel)
        {
            selectModel.IsSelectSingle = true;
            return _dal.GetItemInfoByCR(branchNo, stockNo, sheetNo, itemNo, selectModel);
        }
        public DataTable GetSingleInfoByWsm(string branchNo, string supcustNo, string itemNo, string wmPrice, t_bd_item_info_select selectModel)
        {
            selectModel.IsSelectSingle = true;
            // The item number precedes wmPrice here as well, matching the DAL order used by
            // GetItemInfoByWsm.
            return _dal.GetItemInfoByWsm(branchNo, supcustNo, itemNo, wmPrice, selectModel);
        }
        public DataTable GetSingleInfoByDcm(string tobranchNo, string frombranchNo, string loginbranchNo, string itemNo, t_bd_item_info_select selectModel, string transNo)
        {
            selectModel.IsSelectSingle = true;
            return _dal.GetItemInfoByDcm(tobranchNo, frombranchNo, loginbranchNo, itemNo, selectModel, transNo);
        }

        /// <summary>
        /// The refresh lookups hand the caller's list of condition strings to the DAL as given and,
        /// unlike the lookups above, leave no select model to modify.
        /// </summary>
        public DataTable GetRefreshInfoByWsm(string branchNo, string supcustNo, string wmPrice,List<string> strWhere)
        {
            return _dal.GetRefreshInfoByWsm(branchNo, supcustNo, wmPrice, strWhere);
        }
        public DataTable GetRefreshInfoByPur(string branchNo, string supcustNo, List<string> strWhere)
        {
            return _dal.GetRefreshInfoByPur(branchNo, supcustNo, strWhere);
        }
        
        public string GetSheetNoByItem(string branchNo, string transNo, string itemNo)
        {
            return _dal.GetSheetNoByItem(branchNo, transNo, itemNo);
        }

        /// <summary>
        /// 获取购销明细价格折扣
        /// </summary>
        /// <param name="supcustNo"></param>
        /// <returns></returns>
        public DataTable GetSupcustItemInfo(string supcustNo)
        {
            return _dal.GetSupcustItemInfo(supcustNo);
        }

        /// <summary>
        /// 获取当前供应商 类别及品牌的折扣信息
        /// </summary>
        /// <param name="supcustNo"></param>
        /// <returns></returns>
        public DataTable GetSupcustYhInfo(string supcustNo, int useWay)
        {
            // useWay picks the DAL query: 0 calls GetSupcustYhInfoCls, 1 calls GetSupcustYhInfoPp.
            if (useWay == 0)
            {
                return _dal.GetSupcustYhInfoCls(supcustNo);
            }
            else if (useWay == 1)
            {
                return _dal.GetSupcustYhInfoPp(supcustNo);
            }

            // Any other useWay value, for example 2 or -1, gives null rather than an empty table,
            // so callers must check for null before reading rows.
            return null;
        }

        public int GetItemNumByLike(string query_data, string trans_no, out string item_no)
        {
            // The out parameter is filled only by the DAL; this method neither reads nor changes
            // it, and it returns the DAL's integer result unchanged.
            return _dal.GetItemNumByLike(query_data, trans_no, out item_no);
        }

        public DataTable GetItemListByLike(string query_data, string trans_no, string branch_no)
        {
            return _dal.GetItemListByLike(query_data, trans_no, branch_no);
        }

        public string GetItemNo(string itemNo)
        {
            return _dal.GetItemNo(itemNo);
        }

        public int GetItemNoAccurate(string itemNo)
        {
            return _dal.GetItemNoAccurate(itemNo);
        }

        public DataTable GetItemNoAndOthNo()
        {
            // The parameterless overload and the whereIn overload call matching DAL overloads; the
            // filter string is passed on without any checking here.
            return _dal.GetItemNoAndOthNo();
        }
        public DataTable GetItemNoAndOthNo(string whereIn)
        {
            return _dal.GetItemNoAndOthNo(whereIn);
        }

        /// <summary>
        /// 基础资料档案=> 获取商品一天的销售量
        /// </summary>
        public DataTable GetItemInfoByAllWeight(string branchNo)
        {
            return _dal.GetItemInfoByAllWeight(branchNo);
        }
        public DataTable GetItemInfoByAutoStock(string branchNo, string cls, string brand)
        {
            return _dal.GetItemInfoByAutoStock(branchNo, cls, brand);
        }
        public DataTable GetItemInfoBySafeStock(string branchNo, string cls, string brand)
        {
            return _dal.GetItemInfoBySafeStock(branchNo, cls, brand);
        }
        /// <summary>
        /// 获取证劵码
        /// </summary>
        /// <returns></returns>
        public DataTable GetTransItem()
        {
            return _dal.GetTransItem();
        }

        /// <summary>
        /// 组合
        /// </summary>
        /// <returns></returns>
        public DataTable GetCombItem()
        {
            return _dal.GetCombItem();
        }

        /// <summary>
        /// 设置商品资料页面中是否显示“商品压缩码”
        /// </summary>
        /// <returns></returns>
        public bool GetSelectItemSubNo()
        {
            // The DAL's bool is returned unchanged, so the setting is looked up again on every
            // call from this class.
            return _dal.GetSelectItemSubNo();
        }
        public DataTable GetItemNoByItemSubNo(string itemSubNo)
        {
            return _dal.GetItemNoByItemSubNo(itemSubNo);
        }


        /// <summary>
        /// 获取主供应商
        /// </summary>
        /// <param name="itemNo"></param>
        /// <returns></returns>
        public DataTable GetMainItem(string itemNo, string branchNo)
        {
            // Parameters come as item number then branch number, the reverse of most methods in
            // this class, and the DAL call keeps that order.
            return _dal.GetMainItem(itemNo, branchNo);
        }

        #region Interface 接口实现

        public bool Exists(IEntity entity)
        {
            return _dal.Exists(entity);
        }

        /// <summary>
        /// Insert, Update and Delete report success when the DAL returns a number above zero; zero
        /// comes back as false.
        /// </summary>
        public bool Insert(IEntity entity)
        {
            return _dal.Insert(entity) > 0;
        }

        public bool Update(IEntity entity)
        {            
            return _dal.Update(entity) > 0;
        }
      
        public bool Delete(IEntity entity)
        {
            return _dal.Delete(entity) > 0;
        }

        public DataTable Select(ListParams listParms)
        {
            return _dal.Select(listParms);
        }

        public DataTable Select()
        {
            return _dal.Select();
        }

        public string CheckItemStatus(string item_no)
        {
            // Returns the DAL's status string for one item as is, with no interpretation here.
            return _dal.CheckItemStatus(item_no);
        }

        public IEntity DataRowToIEntity(DataRow row)
        {
            // The row must hold every column read below; a column name missing from the row's
            // table makes the DataRow indexer throw ArgumentException, so a query returning fewer
            // columns cannot be mapped here.
            t_bd_item_info Model = new t_bd_item_info();
            Model.item_no = SIString.TryStr(row["item_no"]);

            Model.item_subno = SIString.TryStr(row["item_subno"]);
            Model.item_name = SIString.TryStr(row["item_name"]);
            Model.item_subname = SIString.TryStr(row["item_subname"]);
            Model.unit_no = SIString.TryStr(row["unit_no"]);
            Model.item_size = SIString.TryStr(row["item_size"]);
            Model.combine_sta = SIString.TryStr(row["combine_sta"]);
            Model.status = SIString.TryStr(row["status"]);
            Model.display_flag = SIString.TryStr(row["display_flag"]);
            // Cycle counts go through TryInt and the tax, spec, rate, price and valid_days columns
            // through TryDec, while update_date is read with TryStr like the text columns.
            Model.po_cycle = SIString.TryInt(row["po_cycle"]);
            Model.so_cycle = SIString.TryInt(row["so_cycle"]);
            Model.automin_flag = SIString.TryStr(row["automin_flag"]);
            Model.en_dis = SIString.TryStr(row["en_dis"]);
            Model.change_price = SIString.TryStr(row["change_price"]);
            Model.purchase_tax = SIString.TryDec(row["purchase_tax"]);
            Model.sale_tax = SIString.TryDec(row["sale_tax"]);
            Model.purchase_spec = SIString.TryDec(row["purchase_spec"]);
            Model.shipment_spec = SIString.TryDec(row["shipment_spec"]);
            Model.item_supcust = SIString.TryStr(row["item_supcust"]);
            Model.main_supcust = SIString.TryStr(row["main_supcust"]);
            Model.item_stock = SIString.TryStr(row["item_stock"]);
            Model.abc = SIString.TryStr(row["abc"]);
            Model.branch_price = SIString.TryStr(row["branch_price"]);
            Model.item_rem = SIString.TryStr(row["item_rem"]);
            Model.vip_ralvibex_flag = SIString.TryStr(row["vip_ralvibex_flag"]);
            Model.vip_ralvibex_num = SIString.TryDec(row["vip_ralvibex_num"]);
            Model.dpfm_type = SIString.TryStr(row["dpfm_type"]);
            Model.return_rate = SIString.TryDec(row["return_rate"]);
            Model.update_date = SIString.TryStr(row["update_date"]);
            Model.pro_code1 = SIString.TryStr(row["pro_code1"]);
            Model.pro_code2 = SIString.TryStr(row["pro_code2"]);
            Model.pro_code3 = SIString.TryStr(row["pro_code3"]);
            Model.pro_code4 = SIString.TryStr(row["pro_code4"]);
            Model.pro_code5 = SIString.TryStr(row["pro_code5"]);
            Model.pro_code6 = SIString.TryStr(row["pro_code6"]);
            Model.item_picture = SIString.TryStr(row["item_picture"]);
            Model.sale_flag = SIString.TryStr(row["sale_flag"]);
            Model.valid_days = SIString.TryDec(row["valid_days"]);
            Model.memo = SIString.TryStr(row["memo"]);
            Model.item_com = SIString.TryStr(row["item_com"]);
            Model.product_area = SIString.TryStr(row["product_area"]);
            Model.measure_flag = SIString.TryStr(row["measure_flag"]);
            Model.item_sup_flag = SIString.TryStr(row["item_sup_flag"]);
            Model.sup_rate = SIString.TryDec(row["sup_rate"]);
            Model.picture_type = SIString.TryStr(row["picture_type"]);
            Model.base_price1 = SIString.TryDec(row["base_price1"]);
            Model.base_price2 = SIString.TryDec(row["base_price2"]);
            Model.base_price3 = SIString.TryDec(row["base_price3"]);
            Model.base_price4 = SIString.TryDec(row["base_price4"]);
            Model.base_price5 = SIString.TryDec(row["base_price5"]);
            Model.base_price6 = SIString.TryDec(row["base_price6"]);
            Model.base_price7 = SIString.TryDec(row["base_price7"]);
            Model.base_price8 = SIString.TryDec(row["base_price8"]);
            Model.new_oper_id = SIString.TryStr(row["new_oper_id"]);
            Model.modify_oper_id = SIString.TryStr(row["modify_oper_id"]);
            Model.en_gift = SIString.TryStr(row["en_gift"]);
            Model.promote_flag = SIString.TryStr(row["promote_flag"]);

            return Model;
        }

        #endregion




       
    }
}
