/*
 * Business-layer wrapper for item records: each public method forwards to the one BDItemInfoDal
 * held in _dal, and at most it adjusts an argument or converts the result. The write calls turn
 * the DAL's affected-row count into a bool. DataRowToIEntity copies a row's columns into a
 * t_bd_item_info. Most item lookups come in pairs that call the same DAL method: the list form
 * sets selectModel.IsSelectSingle to false and passes string.Empty as the item number, while the
 * GetSingle form sets it to true and passes the real itemNo. The flag is written onto the caller's
 * selectModel, so that object keeps the last value after the call.
 */
using System.Collections.Generic;
using System.Data;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.DAL;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.BLL
{
    public class BDItemInfoBll : IBaseBll
    {
        #region Public Method

        /// <summary>
        /// Created along with the instance, so each BDItemInfoBll has its own DAL object; no method
        /// replaces it later.
        /// </summary>
        private BDItemInfoDal _dal = new BDItemInfoDal();

        public bool Exists(IEntity entity)
        {
            return _dal.Exists(entity);
        }

        public bool Insert(IEntity entity)
        {
            // Any positive affected-row count counts as success and 0 gives false; exceptions from
            // the DAL pass straight through, since nothing here catches them.
            return (_dal.Insert(entity) > 0);
        }

        public bool Update(IEntity entity)
        {
            // Same rule as Insert: true only when the DAL reports at least one changed row.
            return (_dal.Update(entity) > 0);
        }

        public bool Delete(IEntity entity)
        {
            return (_dal.Delete(entity) > 0);
        }

        public DataTable Select(ListParams listParms)
        {
            return _dal.Select(listParms);
        }

        public DataTable Select()
        {
            return _dal.Select();
        }

        public IEntity DataRowToIEntity(DataRow row)
        {
            // Every column read below must exist in row.Table, because DataRow's string indexer
            // throws ArgumentException for an unknown column name; a query that feeds this method
            // has to select all of them. Text fields go through SIString.TryStr, cycles through
            // TryInt, and prices, rates, specs and valid_days through TryDec.
            t_bd_item_info item = new t_bd_item_info();

            //**********项目信息**********
            item.item_no = SIString.TryStr(row["item_no"]);
            item.item_subno = SIString.TryStr(row["item_subno"]);
            item.item_name = SIString.TryStr(row["item_name"]);
            item.item_subname = SIString.TryStr(row["item_subname"]);
            item.unit_no = SIString.TryStr(row["unit_no"]);
            item.item_size = SIString.TryStr(row["item_size"]);

            //combine_sta
            item.combine_sta = SIString.TryStr(row["combine_sta"]);

            //status
            item.status = SIString.TryStr(row["status"]);

            //display_flag
            item.display_flag = SIString.TryStr(row["display_flag"]);

            //po_cycle
            item.po_cycle = SIString.TryInt(row["po_cycle"]);

            //so_cycle
            item.so_cycle = SIString.TryInt(row["so_cycle"]);

            //automin_flag
            item.automin_flag = SIString.TryStr(row["automin_flag"]);

            //en_dis
            item.en_dis = SIString.TryStr(row["en_dis"]);

            //change_price
            item.change_price = SIString.TryStr(row["change_price"]);

            //purchase_tax
            item.purchase_tax = SIString.TryDec(row["purchase_tax"]);

            //sale_tax
            item.sale_tax = SIString.TryDec(row["sale_tax"]);

            //purchase_spec
            item.purchase_spec = SIString.TryDec(row["purchase_spec"]);

            //shipment_spec
            item.shipment_spec = SIString.TryDec(row["shipment_spec"]);

            //item_supcust
            item.item_supcust = SIString.TryStr(row["item_supcust"]);

            //main_supcust
            item.main_supcust = SIString.TryStr(row["main_supcust"]);

            //item_stock
            item.item_stock = SIString.TryStr(row["item_stock"]);

            //abc
            item.abc = SIString.TryStr(row["abc"]);

            //branch_price
            item.branch_price = SIString.TryStr(row["branch_price"]);

            //item_rem
            item.item_rem = SIString.TryStr(row["item_rem"]);

            //vip_ralvibex_flag
            item.vip_ralvibex_flag = SIString.TryStr(row["vip_ralvibex_flag"]);

            //vip_ralvibex_num
            item.vip_ralvibex_num = SIString.TryDec(row["vip_ralvibex_num"]);

            //dpfm_type
            item.dpfm_type = SIString.TryStr(row["dpfm_type"]);

            //return_rate
            item.return_rate = SIString.TryDec(row["return_rate"]);

            //update_date
            item.update_date = SIString.TryStr(row["update_date"]);

            //pro_code1
            item.pro_code1 = SIString.TryStr(row["pro_code1"]);

            //pro_code2
            item.pro_code2 = SIString.TryStr(row["pro_code2"]);

            //pro_code3
            item.pro_code3 = SIString.TryStr(row["pro_code3"]);

            //pro_code4
            item.pro_code4 = SIString.TryStr(row["pro_code4"]);

            //pro_code5
            item.pro_code5 = SIString.TryStr(row["pro_code5"]);

            //pro_code6
            item.pro_code6 = SIString.TryStr(row["pro_code6"]);

            //item_picture
            item.item_picture = SIString.TryStr(row["item_picture"]);

            //sale_flag
            item.sale_flag = SIString.TryStr(row["sale_flag"]);

            //valid_days
            item.valid_days = SIString.TryDec(row["valid_days"]);

            //memo
            item.memo = SIString.TryStr(row["memo"]);

            //item_com
            item.item_com = SIString.TryStr(row["item_com"]);

            //product_area
            item.product_area = SIString.TryStr(row["product_area"]);

            //measure_flag
            item.measure_flag = SIString.TryStr(row["measure_flag"]);

            //item_sup_flag
            item.item_sup_flag = SIString.TryStr(row["item_sup_flag"]);

            //sup_rate
            item.sup_rate = SIString.TryDec(row["sup_rate"]);

            //picture_type
            item.picture_type = SIString.TryStr(row["picture_type"]);

            //base_price1
            item.base_price1 = SIString.TryDec(row["base_price1"]);

            //base_price2
            item.base_price2 = SIString.TryDec(row["base_price2"]);

            //base_price3
            item.base_price3 = SIString.TryDec(row["base_price3"]);

            //base_price4
            item.base_price4 = SIString.TryDec(row["base_price4"]);

            //base_price5
            item.base_price5 = SIString.TryDec(row["base_price5"]);

            //base_price6
            item.base_price6 = SIString.TryDec(row["base_price6"]);

            //base_price7
            item.base_price7 = SIString.TryDec(row["base_price7"]);

            //base_price8
            item.base_price8 = SIString.TryDec(row["base_price8"]);

            //new_oper_id
            item.new_oper_id = SIString.TryStr(row["new_oper_id"]);

            //modify_oper_id
            item.modify_oper_id = SIString.TryStr(row["modify_oper_id"]);

            // These two fields are mapped the same way as the others; a property added to
            // t_bd_item_info stays at its default unless a line for it is added here.
            item.en_gift = SIString.TryStr(row["en_gift"]);
            item.promote_flag = SIString.TryStr(row["promote_flag"]);
            //**********项目信息**********

            return item;
        }

        //***************条码录入调用开始***************
        public DataTable GetItemInfoLikeItemNo(string branchNo, string itemNo)
        {
            return _dal.GetItemInfoLikeItemNo(branchNo, itemNo);
        }
        /// <summary>
        /// 取进项的平均进价
        /// </summary>
        /// <returns></returns>
        public decimal GetAvgPrice(string branchNo, string itemNo)
        {
            // The DAL's decimal is returned directly, with no rounding or fallback applied in this
            // layer.
            return _dal.GetAvgPrice(branchNo, itemNo);
        }
        /// <summary>
        /// 取分店的最新进价
        /// </summary>
        /// <returns></returns>
        public DataTable GetBranchPrice(string branchNo, string itemNo)
        {
            return _dal.GetBranchPrice(branchNo, itemNo);
        }
        /// <summary>
        /// 取项目的库存
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="itemNo"></param>
        /// <returns></returns>
        public decimal GetItemStock(string branchNo, string itemNo)
        {
            return _dal.GetItemStock(branchNo, itemNo);
        }
        /// <summary>
        /// 取商品的最新进价
        /// </summary>
        /// <returns></returns>
        public decimal GetItemInPrice(string itemNo)
        {
            return _dal.GetItemInPrice(itemNo);
        }
        /// <summary>
        /// 取商品门店最低售价
        /// </summary>
        /// <returns></returns>
        public decimal GetItemISaleMinPrice(string itemNo)
        {
            return _dal.GetItemISaleMinPrice(itemNo);
        }
        /// <summary>
        /// 判断物品状态是否正常
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="itemNo"></param>
        /// <returns></returns>
        public string IsItemNomal(string branchNo, string itemNo)
        {
            // The result is the DAL's string, not a bool, so callers read and judge its value
            // themselves.
            return _dal.IsItemNomal(branchNo, itemNo);
        }
        //***************条码录入调用结束***************

        //***********************************商品基础资料调用开始***************************************
        /// <summary>
        /// 刷新_商品信息表
        /// </summary>
        /// <param name="selectModel"></param>
        /// <returns></returns>
        public DataTable GetItemInfoByBas(string branchNo, t_bd_item_info_select selectModel)
        {
            // A selectModel of null would throw a NullReferenceException here, before the DAL is
            // reached. string.Empty takes the place of the itemNo that GetSingleInfoByBas passes
            // to the same DAL method.
            selectModel.IsSelectSingle = false;

            return _dal.GetItemInfoByBas(branchNo, string.Empty, selectModel);
        }

        public DataTable GetItemInfoByPDBasFuck(string pdSheetNo, string branchNo, t_bd_item_info_select selectModel)
        {
            // This DAL method takes no item-number argument, so only pdSheetNo, branchNo and the
            // false flag shape the query.
            selectModel.IsSelectSingle = false;
            return _dal.GetItemInfoByPDBas(pdSheetNo, branchNo, selectModel);
        }


        /// <summary>
        /// 刷新_进项
        /// </summary>   
        /// <returns></returns>
        public DataTable GetItemInfoByPur(string branchNo, string supcustNo, t_bd_item_info_select selectModel)
        {
            selectModel.IsSelectSingle = false;

            // GetSingleInfoByPur calls this same DAL method, and the two differ only in the flag
            // and in string.Empty versus itemNo.
            return _dal.GetItemInfoByPur(branchNo, supcustNo, string.Empty, selectModel);
        }
        /// <summary>
        /// 刷新_进项退货
        /// </summary>       
        /// <returns></returns>
        public DataTable GetItemInfoByPurRO(string branchNo, string supcustNo, t_bd_item_info_select selectModel)
        {
            selectModel.IsSelectSingle = false;

            // Return-purchase counterpart of GetItemInfoByPur; GetSingleInfoByPurRO pairs with it
            // in the same way.
            return _dal.GetItemInfoByPurRO(branchNo, supcustNo, string.Empty, selectModel);
        }
        /// <summary>
        /// 刷新_批发出库时查询的项目
        /// </summary>
        public DataTable GetItemInfoByWsm(string branchNo, string supcustNo, t_bd_item_info_select selectModel)
        {
            selectModel.IsSelectSingle = false;

            // Same list pattern as the purchase forms. GetSingleInfoByWsm is the single-item
            // partner.
            return _dal.GetItemInfoByWsm(branchNo, supcustNo, string.Empty, selectModel);
        }

        /// <summary>
        /// 刷新_批发出退时查询的项目
        /// </summary>
        public DataTable GetItemInfoByWsmRI(string branchNo, string supcustNo, t_bd_item_info_select selectModel)
        {
            selectModel.IsSelectSingle = false;

            // List form of GetItemInfoByWsmRI. GetSingleInfoByWsmRI passes the real itemNo
            // instead.
            return _dal.GetItemInfoByWsmRI(branchNo, supcustNo, string.Empty, selectModel);
        }

        /// <summary>
        /// 刷新_调拨出查询的项目
        /// </summary>
        public DataTable GetItemInfoByDcm(string tobranchNo, string frombranchNo, string loginbranchNo, t_bd_item_info_select selectModel)
        {
            selectModel.IsSelectSingle = false;

            // The three branch codes are passed in the order to, from, login; swapping two of them
            // changes which branches the DAL query uses.
            return _dal.GetItemInfoByDcm(tobranchNo, frombranchNo, loginbranchNo, string.Empty, selectModel);
        }
        /// <summary>
        /// 刷新_要货时查询的项目branchNo指的调拨单的转入分店         
        /// </summary>       
        /// <returns></returns>
        public DataTable GetItemInfoByCR(string branchNo, string sheetNo, t_bd_item_info_select selectModel)
        {
            selectModel.IsSelectSingle = false;

            // sheetNo is forwarded with string.Empty as the item number. GetSingleInfoByCR calls
            // the same DAL method with itemNo and the flag set to true.
            return _dal.GetItemInfoByCR(branchNo, sheetNo, string.Empty, selectModel);
        }

        /// <summary>
        /// 刷新_费用录入时查询的项目
        /// </summary>
        /// <param name="isItemInput">True为费用收入项目，False为费用支出项目</param>
        public DataTable GetItemInfoByPX(string branchNo, string itemNo, t_bd_item_info_select selectModel, bool isItemInput)
        {
            // Here IsSelectSingle carries isItemInput instead of a fixed single-or-list choice,
            // and itemNo is forwarded in both cases.
            selectModel.IsSelectSingle = isItemInput;

            return _dal.GetItemInfoByPX(branchNo, itemNo, selectModel);
        }

        /// <summary>
        /// 根据项目编码查询当前项目的基本信息_商品信息表
        /// </summary>
        public DataTable GetSingleInfoByBas(string branchNo, string itemNo, t_bd_item_info_select selectModel)
        {
            // Same DAL method as GetItemInfoByBas; only the true flag and the real itemNo differ.
            selectModel.IsSelectSingle = true;

            return _dal.GetItemInfoByBas(branchNo, itemNo, selectModel);
        }

        /// <summary>
        /// 刷新_进项    根据存放在branchNo中的业务类型传到费用支出的基础资料还是商品的
        /// </summary>      
        /// <returns></returns>
        public DataTable GetSingleInfoByPur(string branchNo, string supcustNo, string itemNo, t_bd_item_info_select selectModel)
        {
            selectModel.IsSelectSingle = true;

            // Single-item form of GetItemInfoByPur, keeping the same branchNo and supcustNo order.
            return _dal.GetItemInfoByPur(branchNo, supcustNo, itemNo, selectModel);
        }

        /// <summary>
        /// 刷新_进项
        /// </summary>  
        /// <param name="itemNo">项目编码or项目名称or助记符</param>  
        /// <returns></returns>
        public DataTable GetSingleInfoByPurRO(string branchNo, string supcustNo, string itemNo, t_bd_item_info_select selectModel)
        {
            selectModel.IsSelectSingle = true;

            return _dal.GetItemInfoByPurRO(branchNo, supcustNo, itemNo, selectModel);
        }

        /// <summary>
        /// 刷新_进项
        /// </summary>  
        /// <param name="itemNo">项目编码or项目名称or助记符</param>  
        /// <returns></returns>
        public DataTable GetSingleInfoByPurLike(string branchNo, string supcustNo, string itemNo, t_bd_item_info_select selectModel)
        {
            selectModel.IsSelectSingle = true;

            // Unlike the other GetSingle methods, this one calls a DAL method of its own,
            // GetSingleInfoByPurLike, rather than sharing one with a list form. It still sets the
            // flag to true.
            return _dal.GetSingleInfoByPurLike(branchNo, supcustNo, itemNo, selectModel);
        }
        /// <summary>
        /// 刷新_采购申请根据存放在branchNo中的业务类型传到要货单或者商品的
        /// </summary>       
        /// <returns></returns>
        public DataTable GetSingleInfoByCR(string branchNo, string sheetNo, string itemNo, t_bd_item_info_select selectModel)
        {
            selectModel.IsSelectSingle = true;

            return _dal.GetItemInfoByCR(branchNo, sheetNo, itemNo, selectModel);
        }

        /// <summary>
        /// 刷新_批发出库    根据项目编码查询当前项目单位信息_进销项表
        /// </summary>       
        /// <returns></returns>
        public string GetSingleMeasureByWsm(string branchNo, string itemNo)
        {
            // Returns a plain string and touches no selectModel, so no flag is set here.
            return _dal.GetSingleMeasureByWsm(branchNo, itemNo);
        }

        /// <summary>
        /// 刷新_批发出库    根据项目编码查询当前项目的基本信息
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="supcustNo"></param>
        /// <param name="itemNo"></param>
        /// <returns></returns>
        public DataTable GetSingleInfoByWsm(string branchNo, string supcustNo, string itemNo, t_bd_item_info_select selectModel)
        {
            selectModel.IsSelectSingle = true;

            // Shares GetItemInfoByWsm with the list form GetItemInfoByWsm above.
            return _dal.GetItemInfoByWsm(branchNo, supcustNo, itemNo, selectModel);
        }

        /// <summary>
        /// 刷新_根据项目编码查询当前项目的基本信息
        /// </summary>
        public DataTable GetSingleInfoByWsmRI(string branchNo, string supcustNo, string itemNo, t_bd_item_info_select selectModel)
        {
            selectModel.IsSelectSingle = true;

            return _dal.GetItemInfoByWsmRI(branchNo, supcustNo, itemNo, selectModel);
        }

        /// <summary>
        /// 刷新_根据项目编码查询当前项目的基本信息
        /// </summary>
        public DataTable GetSingleInfoByDcm(string tobranchNo, string frombranchNo, string loginbranchNo, string itemNo, t_bd_item_info_select selectModel)
        {
            selectModel.IsSelectSingle = true;

            // The branch codes follow the same to, from, login order as GetItemInfoByDcm.
            return _dal.GetItemInfoByDcm(tobranchNo, frombranchNo, loginbranchNo, itemNo, selectModel);
        }

        public DataTable GetRefreshInfoByWsm(string branchNo, string supcustNo, List<string> strWhere)
        {
            // strWhere is passed to the DAL unchanged; this layer neither inspects nor combines
            // the entries.
            return _dal.GetRefreshInfoByWsm(branchNo, supcustNo, strWhere);
        }

        public DataTable GetRefreshInfoByPur(string branchNo, string supcustNo, List<string> strWhere)
        {
            // Purchase counterpart of GetRefreshInfoByWsm, with the same pass-through of strWhere.
            return _dal.GetRefreshInfoByPur(branchNo, supcustNo, strWhere);
        }

        public string GetSheetNoByItem(string branchNo, string transNo, string itemNo)
        {
            return _dal.GetSheetNoByItem(branchNo, transNo, itemNo);
        }

        //***********************************商品基础资料调用结束***************************************

        /// <summary>
        /// 供应商物品
        /// </summary>
        /// <param name="supcustNo"></param>
        /// <returns></returns>
        public DataTable GetSupcustItemInfo(string supcustNo)
        {
            return _dal.GetSupcustItemInfo(supcustNo);
        }

        /// <summary>
        /// 取供应商优惠率信息
        /// </summary>
        /// <param name="supcustNo"></param>
        /// <returns></returns>
        public DataTable GetSupcustYhInfo(string supcustNo, int useWay)
        {
            // Only 0 and 1 are recognised. Any other useWay returns null, so callers must check
            // the result before reading its rows.
            if (useWay == 0)
            {
                return _dal.GetSupcustYhInfoCls(supcustNo);
            }
            else if(useWay == 1)
            {
                return _dal.GetSupcustYhInfoPp(supcustNo);
            }

            return null;         
        }

        //根据like查询商品　
        public int GetItemNumByLike(string query_data, string trans_no, out string item_no)
        {
            item_no = "";
            // As an out argument of the DAL call, item_no is reassigned there; the caller gets
            // that value together with the returned count.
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

        public DataTable GetItemNoAndOthNo()
        {
            return _dal.GetItemNoAndOthNo();
        }

        public DataTable GetItemNoAndOthNo(string whereIn)
        {
            // whereIn is forwarded unchanged. The parameterless overload above passes no filter at
            // all.
            return _dal.GetItemNoAndOthNo(whereIn);
        }

        #region 取批量修改的物品信息

        /// <summary>
        /// 取物流物品信息
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public DataTable GetItemInfoByAllWeight(string branchNo)
        {
            // branchNo is the only input; the DAL builds the whole table from it.
            return _dal.GetItemInfoByAllWeight(branchNo);
        }
        #endregion
        #region 切割拼装
        public DataTable GetTransItem()
        {
            return _dal.GetTransItem();
        }
        public DataTable GetCombItem()
        {
            // Paired with GetTransItem in the same region; neither takes any argument.
            return _dal.GetCombItem();
        }
        #endregion

        #region   显示子商品码流变换
        /// <summary>
        /// 是否显示子商品号列
        /// </summary>
        /// <returns></returns>
        public bool GetSelectItemSubNo()
        {
            // The DAL's bool is returned as is, with no default applied in this layer.
            return _dal.GetSelectItemSubNo();
        }


        /// <summary>
        /// 根据子商品号列获取物品编号
        /// </summary>
        /// <param name="itemSubNo"></param>
        /// <returns></returns>
        public DataTable GetItemNoByItemSubNo(string itemSubNo)
        {
            return _dal.GetItemNoByItemSubNo(itemSubNo);
        }

        #endregion
        /// <summary>
        /// 获取其主商品信息
        /// </summary>
        /// <param name="itemNo"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public DataTable GetMainItem(string itemNo, string branchNo)
        {
            // Note the argument order: itemNo comes before branchNo here, the reverse of most
            // lookups in this class.
            return _dal.GetMainItem(itemNo, branchNo);
        }
        /// <summary>
        /// //根据itemno取物品分割组合信息
        /// </summary>
        /// <param name="itemNo"></param>
        /// <returns></returns>
        public DataTable GetCombineSplit(string itemNo)
        {
            // Only itemNo is forwarded, so no branch takes part in this lookup.
            return _dal.GetCombineSplit(itemNo);
        }
        #endregion
    }

}
