/*
 * Looks up product data for the point of sale and builds a sale-line object from it, choosing for
 * each query whether the server or the local data layer answers. Most methods read locally in
 * transfer-sale mode, from the server when connected and the instance is not pinned to local data,
 * and locally otherwise. Some skip the pinning check, and a few are server-only, returning null or
 * zero when offline. The main builder resolves a code to an item row, maps its columns, applies
 * branch pricing and the class rate on the local path, then fills in the amounts and the display
 * name. The connection and mode flags are read again on every call, so routing can change between
 * two calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Model.Pos;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.Client.POS.Bll.Base
{
    /// <summary>
    /// Carries only two per-instance switches, which steer routing and the server item procedure.
    /// </summary>
    public class ItemBll
    {
        /// <summary>
        /// When true, it forces local reads even while connected, but only in methods whose
        /// condition tests it. ItemGift, ItemCombine, GetItemClsInfo, GetItemInfoByOne,
        /// GetItemSalerData, GetAllClsInfo, GetAllItemInfo, GetOneItemNo and the server-only
        /// queries ignore it.
        /// </summary>
        public bool _isItemQLocal;
        /// <summary>
        /// Only GetItemInfoByProc reads this, turning it into the "1" or "0" string flag sent to
        /// the server.
        /// </summary>
        public bool _isShowColorSize;
        /// <summary>
        /// This form leaves _isShowColorSize at its default of false.
        /// </summary>
        public ItemBll(bool bQLocal)
        {
            this._isItemQLocal = bQLocal;
        }
        /// <summary>
        /// Nothing is pinned to local data, so connected calls go to the server, and the
        /// colour/size flag stays false.
        /// </summary>
        public ItemBll()
        {
            this._isItemQLocal = false;
        }

        public ItemBll(bool bQLocal, bool bShowColorSize)
        {
            this._isItemQLocal = bQLocal;
            this._isShowColorSize = bShowColorSize;
        }

        /// <summary>
        /// 取商品信息，返放销售流水信息，大概
        /// </summary>
        public t_rm_saleflow GetItemInfo(string branchNo, string itemNo, decimal saleQty, bool isFullName)
        {
            // Returns null when the code resolves to no item. On the server path a single
            // procedure call supplies the item row. On the local path the code is tried first as
            // an item number and then as a barcode whose lookup yields the item number. Every
            // helper called on that path uses the same routing test as the condition below, so
            // they all reach the local data layer.
            t_rm_saleflow saleWater = new t_rm_saleflow();
            branchNo = SIString.TryStr(branchNo).Trim();
            itemNo = SIString.TryStr(itemNo).Trim();

            DataTable dtInfo = null;
            // This test, its copy below and its negation further down must stay identical.
            // Together they decide where the row comes from, which item number is kept and whether
            // branch pricing is applied afterwards.
            if (GConn.IsConnectServer && !_isItemQLocal && !AppInfo.IsTranferSale)
            {
                dtInfo = this.GetItemInfoByProc(branchNo, itemNo); //价格策略部分单独从服务器取
            }
            else
            {
                // A null or empty result from the barcode lookup ends the call with null before
                // any item row is read.
                if (!this.ItemExists(itemNo))
                {
                    itemNo = this.ItemBarcodeExist(itemNo);
                    if (string.IsNullOrEmpty(itemNo))
                    {
                        return null;
                    }
                }
                dtInfo = this.GetItemInfo(branchNo, itemNo);
            }

            // A null or empty table means the item is unknown, and the whole call returns null.
            if (dtInfo != null && dtInfo.Rows.Count > 0)
            {
                DataRow dr = dtInfo.Rows[0];
                if (GConn.IsConnectServer && !_isItemQLocal && !AppInfo.IsTranferSale)        //正式环境
                {
                    saleWater.item_no = SIString.TryStr(dr["item_no"]).Trim();     //解决类似"1012301"型扫描的问题  
                }
                else
                {
                    // On the local path, itemNo already holds the number resolved from a barcode
                    // if the scanned code was not an item number.
                    saleWater.item_no = itemNo;
                }
                // Every column read here without a Contains check must exist in the table, because
                // the DataRow indexer throws for an unknown column name.
                saleWater.item_subno = SIString.TryStr(dr["item_subno"]).Trim();
                saleWater.item_name = SIString.TryStr(dr["item_name"]).Trim();
                saleWater.item_subname = SIString.TryStr(dr["item_subname"]).Trim();
                saleWater.item_clsno = SIString.TryStr(dr["item_clsno"]).Trim();
                saleWater.price = SIString.TryDec(dr["price"]);
                saleWater.sale_price = SIString.TryDec(dr["sale_price"]);
                // A zero member price falls back to the retail price. For example, sale_price 9.90
                // with vip_price 0 gives vip_price 9.90, and the same rule applies to each of the
                // five member tiers.
                saleWater.vip_price = SIString.TryDec(dr["vip_price"]) == 0 ? SIString.TryDec(dr["sale_price"]) : SIString.TryDec(dr["vip_price"]);
                saleWater.vip_price2 = SIString.TryDec(dr["vip_price2"]) == 0 ? SIString.TryDec(dr["sale_price"]) : SIString.TryDec(dr["vip_price2"]);
                saleWater.vip_price3 = SIString.TryDec(dr["vip_price3"]) == 0 ? SIString.TryDec(dr["sale_price"]) : SIString.TryDec(dr["vip_price3"]);
                saleWater.vip_price4 = SIString.TryDec(dr["vip_price4"]) == 0 ? SIString.TryDec(dr["sale_price"]) : SIString.TryDec(dr["vip_price4"]);
                saleWater.vip_price5 = SIString.TryDec(dr["vip_price5"]) == 0 ? SIString.TryDec(dr["sale_price"]) : SIString.TryDec(dr["vip_price5"]);
                saleWater.item_brand = SIString.TryStr(dr["item_brand"]).Trim();
                saleWater.sale_flag = SIString.TryInt(dr["status"]);
                saleWater.combine_sta = SIString.TryInt(dr["combine_sta"]);
                saleWater.item_stock = SIString.TryStr(dr["item_stock"]).Trim();
                saleWater.en_dis = SIString.TryStr(dr["en_dis"]).Trim();
                saleWater.change_price = SIString.TryStr(dr["change_price"]).Trim();
                saleWater.measure_flag = SIString.TryInt(dr["measure_flag"]);
                saleWater.dpfm_type = SIString.TryStr(dr["dpfm_type"]).Trim();
                saleWater.promote_flag = SIString.TryStr(dr["promote_flag"]).Trim();
                saleWater.vip_ralvibex_flag = SIString.TryStr(dr["vip_ralvibex_flag"]).Trim();
                saleWater.vip_ralvibex_num = SIString.TryDec(dr["vip_ralvibex_num"]);
                // Joins four kitchen-printer flags into one four-character code, passing "0" as
                // the fallback for each. For example, print_1 "1" with the other three falling
                // back gives "1000".
                saleWater.KitchenPrintSetting = SIString.TryStr(dr["print_1"], "0") + SIString.TryStr(dr["print_2"], "0") + SIString.TryStr(dr["print_3"], "0") + SIString.TryStr(dr["print_4"], "0");
                // When dpfm_type is "1", return_rate is stored in shift_no and ralvibex_num is zeroed.
                // Any other type stores return_rate in ralvibex_num. Exactly one of the two fields is
                // ever non-zero.
                if (saleWater.dpfm_type == "1")
                {
                    saleWater.ralvibex_num = 0;
                    saleWater.shift_no = SIString.TryDec(dr["return_rate"]);
                }
                else
                {
                    saleWater.ralvibex_num = SIString.TryDec(dr["return_rate"]);
                    saleWater.shift_no = 0;
                }
                // On the local path this value is replaced further down by the rate read from the
                // local class table.
                saleWater.clss_rate = SIString.TryDec(dr["clss_rate"]);
                saleWater.cost_price = SIString.TryDec(dr["cost_price"]);
                saleWater.dec_rate = SIString.TryDec(dr["sup_rate"]);
                // These optional columns are read only when the table carries them, so tables
                // without them still map and the fields keep their defaults.
                if (dtInfo.Columns.Contains("pro_code1"))
                {
                    saleWater.Procode1 = SIString.TryStr(dr["pro_code1"]);
                }
                if (dtInfo.Columns.Contains("pro_code2"))
                {
                    saleWater.Procode2 = SIString.TryStr(dr["pro_code2"]);
                }
                saleWater.sale_min_price = SIString.TryDec(dr["sale_min_price"]); //增加最低售价
                saleWater.unit_no = SIString.TryStr(dr["unit_no"]); //增加单位编码
                saleWater.item_size = SIString.TryStr(dr["item_size"]).Trim();
                saleWater.item_rem = SIString.TryStr(dr["item_rem"]).Trim();
                saleWater.en_gift = SIString.TryStr(dr["en_gift"]).Trim();
                if (dtInfo.Columns.Contains("milk_flag"))
                {
                    saleWater.milk_flag = SIString.TryStr(dr["milk_flag"]).Trim();
                }
                //图片
                if (dtInfo.Columns.Contains("item_picture"))
                {
                    saleWater.item_picture = SIString.TryStr(dr["item_picture"]).Trim();
                }
            }
            else
            {
                return null;
            }

            // Runs on the local path only. When the branch price row exists, it overwrites all
            // seven prices and the sale flag; its member tiers get no zero-to-retail fallback,
            // apart from vip_price just below. The class rate is then always re-read from the
            // local data layer.
            if (!GConn.IsConnectServer || _isItemQLocal || AppInfo.IsTranferSale)
            {
                DataTable dtPrice = GetBranchPrice(branchNo, itemNo);      //取价格策略
                if (dtPrice != null && dtPrice.Rows.Count > 0)
                {
                    DataRow r = dtPrice.Rows[0];
                    saleWater.price = SIString.TryDec(r["price"]);
                    saleWater.sale_price = SIString.TryDec(r["sale_price"]);
                    saleWater.vip_price = SIString.TryDec(r["vip_price"]);
                    saleWater.vip_price2 = SIString.TryDec(r["vip_price2"]);
                    saleWater.vip_price3 = SIString.TryDec(r["vip_price3"]);
                    saleWater.vip_price4 = SIString.TryDec(r["vip_price4"]);
                    saleWater.vip_price5 = SIString.TryDec(r["vip_price5"]);
                    saleWater.sale_flag = SIString.TryInt(r["sale_flag"]); //是否停售
                }
                //取商品的分类折扣
                saleWater.clss_rate = GConn.LocalDal.GetClsReturnRate(saleWater.item_clsno);
            }

            // Applies on both paths, and mainly catches a zero or negative vip_price left by the
            // branch price row.
            if (saleWater.vip_price <= 0)
            {
                saleWater.vip_price = saleWater.sale_price;
            }

            // Copies the retail price into source_price before the amount is derived. sale_money
            // is price times quantity, so 12.50 × 2 gives 25.00, and the sell way is set to "A".
            saleWater.source_price = saleWater.sale_price;
            saleWater.sale_qnty = saleQty;
            saleWater.sale_money = saleWater.sale_price * saleWater.sale_qnty;
            saleWater.sell_way = "A";

            // Sets last_item_name from the full or short name, with a placeholder when both are
            // empty.
            SetItemLastName(saleWater, isFullName);

            return saleWater;
        }

        /// <summary>
        /// 是否存在该编号
        /// </summary>
        public bool ItemExists(string itemNo)
        {
            // Uses the common three-way routing: local in transfer-sale mode, the server when
            // connected and not pinned to local data, and local otherwise.
            if(AppInfo.IsTranferSale)
            {
                return GConn.LocalDal.ItemExists(itemNo);
            }
            else if (GConn.IsConnectServer && !_isItemQLocal)
            {
                return GConn.ServerDal.ItemExists(itemNo);
            }
            else
            {
                return GConn.LocalDal.ItemExists(itemNo);
            }
        }

        /// <summary>
        /// 是否存在该编号--条码
        /// </summary>
        public string ItemBarcodeExist(string itemNo)
        {
            // Returns the item number a barcode maps to; the sale-line builder treats a null or
            // empty result as not found.
            if(AppInfo.IsTranferSale)
            {
                return GConn.LocalDal.ItemBarcodeExist(itemNo);
            }
            else if (GConn.IsConnectServer && !_isItemQLocal)
            {
                return GConn.ServerDal.ItemBarcodeExist(itemNo);
            }
            else
            {
                return GConn.LocalDal.ItemBarcodeExist(itemNo);
            }
        }

        #region 取本地商品信息

        public DataTable GetItemInfo(string branchNo, string itemNo)
        {
            // On the local path the sale-line builder pairs this row with GetBranchPrice, whose
            // row then overrides the prices.
            if(AppInfo.IsTranferSale)
            {
                return GConn.LocalDal.GetItemInfo(branchNo, itemNo);
            }
            else if (GConn.IsConnectServer && !_isItemQLocal)
            {
                return GConn.ServerDal.GetItemInfo(branchNo, itemNo);
            }
            else
            {
                return GConn.LocalDal.GetItemInfo(branchNo, itemNo);
            }
        }

        public DataTable GetItemInfoByProc(string branchNo, string itemNo)
        {
            // Server-only: it ignores transfer-sale mode and local pinning, and returns null when
            // offline. The sale-line builder calls it only after checking those conditions itself.
            if (GConn.IsConnectServer)        //正式环境
            {
                string tmpIsShowColorSize = "0";
                // The flag travels as the string "1" or "0", not as a bool.
                if (_isShowColorSize)
                    tmpIsShowColorSize = "1";
                return GConn.ServerDal.GetItemInfoByProc(branchNo, itemNo, tmpIsShowColorSize);      //从服务器取
            }
            else
                return null;
        }

        public DataTable GetBranchPrice(string branchNo, string itemNo)
        {
            // Only the sale-line builder's local path consumes this, and it uses the first row
            // alone.
            if(AppInfo.IsTranferSale)
            {
                return GConn.LocalDal.GetBranchPrice(branchNo, itemNo);
            }
            else if (GConn.IsConnectServer && !_isItemQLocal)
            {
                return GConn.ServerDal.GetBranchPrice(branchNo, itemNo);
            }
            else
            {
                return GConn.LocalDal.GetBranchPrice(branchNo, itemNo);
            }
        }
        #endregion

        #region 商品是否拆组
        /// <summary>
        /// 商品是否拆组
        /// </summary>
        public string GetItemCombineSta(string item_no)
        {
            // Returns the data layer's string as is; unlike ItemCombine, this method honours local
            // pinning.
            if(AppInfo.IsTranferSale)
            {
                return GConn.LocalDal.GetItemCombineSta(item_no);
            }
            else if (GConn.IsConnectServer && !_isItemQLocal)
            {
                return GConn.ServerDal.GetItemCombineSta(item_no);
            }
            else
            {
                return GConn.LocalDal.GetItemCombineSta(item_no);
            }
        }
        #endregion

        #region 取商品最终描述
        /// <summary>
        /// 取商品最终描述
        /// </summary>
        public static bool SetItemLastName(t_rm_saleflow saleflow, bool isFullName)
        {
            // A null sale line is left untouched and reported as false; every other call returns
            // true.
            if (saleflow == null)
                return false;

            // Example: with isFullName true, an empty item_name and an item_subname of "Cola", the
            // fallback below yields "Cola".
            saleflow.last_item_name = isFullName ? saleflow.item_name : saleflow.item_subname;
            if (saleflow.last_item_name == string.Empty)
            {
                // This block runs only when the chosen name is empty, so at most one of these two
                // tests succeeds and the other name is copied.
                if (saleflow.item_name != string.Empty)
                    saleflow.last_item_name = saleflow.item_name;

                if (saleflow.item_subname != string.Empty)
                    saleflow.last_item_name = saleflow.item_subname;
            }
            // This placeholder is used when the item has neither a full nor a short name.
            if (saleflow.last_item_name == string.Empty)
                saleflow.last_item_name = "商品名称未设置";

            return true;
        }
        #endregion

        #region 特殊区商品(对作业参数：不允许赠品销售进行控制)
        public string ItemGift(string itemNo)
        {
            // Ignores local pinning: whenever the client is connected and not in transfer-sale
            // mode, the server answers.
            if(AppInfo.IsTranferSale)
            {
                return GConn.LocalDal.ItemGift(itemNo);
            }
            else if(GConn.IsConnectServer)        //正式环境
            {
                return GConn.ServerDal.ItemGift(itemNo);      //从服务器取
            }
            else
            {
                return GConn.LocalDal.ItemGift(itemNo);
            }
        }
        #endregion

        #region 商品是否拆组
        /// <summary>
        /// 商品是否拆组
        /// </summary>
        public bool ItemCombine(string itemNo)
        {
            // Routes like ItemGift, without the pinning check that GetItemCombineSta applies.
            if(AppInfo.IsTranferSale)
            {
                return GConn.LocalDal.ItemCombine(itemNo);
            }
            else if (GConn.IsConnectServer)        //正式环境
            {
                return GConn.ServerDal.ItemCombine(itemNo);      //从服务器取
            }
            else
            {
                return GConn.LocalDal.ItemCombine(itemNo);
            }
        }
        #endregion

        #region 取商品最低售价
        public decimal GetItemMinPrice(string itemNo)
        {
            // The minimum price comes straight from the chosen data layer with no fallback applied
            // here.
            if(AppInfo.IsTranferSale)
            {
                return GConn.LocalDal.GetItemMinPrice(itemNo);
            }
            else if (GConn.IsConnectServer && !_isItemQLocal)        //正式环境
            {
                return GConn.ServerDal.GetItemMinPrice(itemNo);      //从服务器取
            }
            else
            {
                return GConn.LocalDal.GetItemMinPrice(itemNo);
            }
        }
        #endregion

        #region 取商品分类名称

        public string GetItemClsName(string clsNo)
        {
            // The class number passes through unchanged to whichever layer is chosen.
            if(AppInfo.IsTranferSale)
            {
                return GConn.LocalDal.GetItemClsName(clsNo);
            }
            else if (GConn.IsConnectServer && !_isItemQLocal)        //正式环境
            {
                return GConn.ServerDal.GetItemClsName(clsNo);      //从服务器取
            }
            else
            {
                return GConn.LocalDal.GetItemClsName(clsNo);
            }
        }

        #endregion

        #region 取商品分类信息

        public List<t_bd_item_cls> GetItemClsInfo()
        {
            // Like the other class and catalogue list queries here, this routes without the
            // local-pinning check.
            if(AppInfo.IsTranferSale)
            {
                return GConn.LocalDal.GetItemClsInfo();
            }
            else if (GConn.IsConnectServer)        //正式环境
            {
                return GConn.ServerDal.GetItemClsInfo();      //从服务器取
            }
            else
            {
                return GConn.LocalDal.GetItemClsInfo();
            }
        }

        #endregion

        #region 取商品相关信息
        public List<t_bd_item_info> GetItemInfoByOne(string itemNo)
        {
            // Returns a typed list rather than a table; routing skips local pinning.
            if(AppInfo.IsTranferSale)
            {
                return GConn.LocalDal.GetItemInfoByOne(itemNo);
            }
            else if (GConn.IsConnectServer)        //正式环境
            {
                return GConn.ServerDal.GetItemInfoByOne(itemNo);      //从服务器取
            }
            else
            {
                return GConn.LocalDal.GetItemInfoByOne(itemNo);
            }
        }

        public DataTable GetItemSalerData(string clsNo)
        {
            // The class number is passed through to select the rows; pinning is not checked.
            if(AppInfo.IsTranferSale)
            {
                return GConn.LocalDal.GetItemSalerData(clsNo);
            }
            else if (GConn.IsConnectServer)        //正式环境
            {
                return GConn.ServerDal.GetItemSalerData(clsNo);      //从服务器取
            }
            else
            {
                return GConn.LocalDal.GetItemSalerData(clsNo);
            }
        }
        #endregion

        #region 获取商品品牌名称
        public string GetItemBrandName(string brandNo)
        {
            // Brand number in, brand name out, using the common three-way routing.
            if(AppInfo.IsTranferSale)
            {
                return GConn.LocalDal.GetItemBrandName(brandNo);
            }
            else if (GConn.IsConnectServer && !_isItemQLocal)        //正式环境
            {
                return GConn.ServerDal.GetItemBrandName(brandNo);      //从服务器取
            }
            else
            {
                return GConn.LocalDal.GetItemBrandName(brandNo);
            }
        }
        #endregion

        #region 添加其他必要的函数
        public string GetItemName(string itemNo)
        {
            // The item name returned here comes straight from the data layer, without the
            // placeholder logic of SetItemLastName.
            if(AppInfo.IsTranferSale)
            {
                return GConn.LocalDal.GetItemName(itemNo);
            }
            else if (GConn.IsConnectServer && !_isItemQLocal)        //正式环境
            {
                return GConn.ServerDal.GetItemName(itemNo);      //从服务器取
            }
            else
            {
                return GConn.LocalDal.GetItemName(itemNo);
            }
        }
        #endregion

        #region
        public DataTable GetItemQureyData(string branchNo, string strfilter, bool isLimit)
        {
            // The filter string and the limit flag reach the chosen data layer unchanged; this
            // class does not build or check the filter.
            if(AppInfo.IsTranferSale)
            {
                return GConn.LocalDal.GetItemQureyData(branchNo, strfilter, isLimit);
            }
            else if (GConn.IsConnectServer && !_isItemQLocal)        //正式环境
            {
                return GConn.ServerDal.GetItemQureyData(branchNo, strfilter, isLimit);      //从服务器取
            }
            else
            {
                return GConn.LocalDal.GetItemQureyData(branchNo, strfilter, isLimit);
            }
        }

        /// <summary>
        /// 查询商品数据
        /// </summary>
        /// <param name="branchNo">所在门店编号</param>
        /// <param name="itemRem">商品助记符</param>
        /// <param name="IsZjmSaleEqualFirst">是否开启零时字母查询功能</param>
        /// <param name="isZjmSaleLike">零时字母查询模式-是否模糊查询([true]-模糊查询,[false]-精确查询)</param>
        /// <param name="isLimit">是强制否则查询列表返回多条时提示</param>
        public DataTable GetItemQureyDataByRem(string branchNo, string itemRem,bool IsZjmSaleEqualFirst, bool isZjmSaleLike, bool isLimit)
        {
            // All four search options are passed through as they are; the fuzzy or exact choice
            // and the limit are applied by the data layer.
            if(AppInfo.IsTranferSale)
            {
                return GConn.LocalDal.GetItemQureyDataByRem(branchNo, itemRem, IsZjmSaleEqualFirst, isZjmSaleLike, isLimit);
            }
            else if (GConn.IsConnectServer && !_isItemQLocal)        //正式环境
            {
                return GConn.ServerDal.GetItemQureyDataByRem(branchNo, itemRem, IsZjmSaleEqualFirst,isZjmSaleLike,isLimit);      //从服务器取
            }
            else
            {
                return GConn.LocalDal.GetItemQureyDataByRem(branchNo, itemRem, IsZjmSaleEqualFirst, isZjmSaleLike, isLimit);
            }
        }

        public DataTable GetQtyQureyData(string branchNo, string strfilter, bool isLimit)
        {
            // Server-only: offline it returns null rather than an empty table, so callers must
            // check for null before reading rows.
            if (GConn.IsConnectServer)        //正式环境
            {
                return GConn.ServerDal.GetQtyQureyData(branchNo, strfilter, isLimit);      //从服务器取
            }
            else
                return null;
        }


        public decimal GetItemStockQty(string stockNo, string itemNo)
        {
            try
            {
                // When offline the result is 0, the same value as an empty stock. The catch block
                // only rethrows, so server errors still reach the caller.
                if (GConn.IsConnectServer)        //正式环境
                {
                    return GConn.ServerDal.GetItemStockQty(stockNo, itemNo);      //从服务器取
                }
                else
                    return 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region 新增商品档案、商品分类档案操作
        public DataTable GetItem(List<string> lstItemNo)
        {
            // Looks up several items at once from a list of item numbers, with the common routing.
            if(AppInfo.IsTranferSale)
            {
                return GConn.LocalDal.GetItem(lstItemNo);
            }
            else if (GConn.IsConnectServer && !_isItemQLocal)        //正式环境
            {
                return GConn.ServerDal.GetItem(lstItemNo);      //从服务器取
            }
            else
            {
                return GConn.LocalDal.GetItem(lstItemNo);
            }
        }

        /// <summary>
        /// 查询商品
        /// </summary>
        /// <param name="itemSubNo">商品编码</param>
        public DataTable GetItemByItemSubNo(string itemSubNo)
        {
            // Matches by sub number instead of item number, using the common three-way routing.
            if(AppInfo.IsTranferSale)
            {
                return GConn.LocalDal.GetItemByItemSubNo(itemSubNo);
            }
            else if (GConn.IsConnectServer && !_isItemQLocal)        //正式环境
            {
                return GConn.ServerDal.GetItemByItemSubNo(itemSubNo);      //从服务器取
            }
            else
            {
                return GConn.LocalDal.GetItemByItemSubNo(itemSubNo);
            }
        }

        #region 询价-查询商品根据商品助记符
        /// <summary>
        /// 查询商品
        /// </summary>
        /// <param name="itemRem">商品助记符</param>
        public DataTable GetItemByItemRem(string itemRem, bool isItemRemEqualFirst, bool isItemRemLike)
        {
            // The two search flags are passed through; this class does not decide between exact
            // and fuzzy matching.
            if(AppInfo.IsTranferSale)
            {
                return GConn.LocalDal.GetItemByItemRem(itemRem, isItemRemEqualFirst, isItemRemLike);
            }
            else if (GConn.IsConnectServer && !_isItemQLocal)        //正式环境
            {
                return GConn.ServerDal.GetItemByItemRem(itemRem, isItemRemEqualFirst, isItemRemLike);      //从服务器取
            }
            else
            {
                return GConn.LocalDal.GetItemByItemRem(itemRem, isItemRemEqualFirst, isItemRemLike);
            }
        }
        #endregion

        /// <summary>
        /// 是否存在该编号
        /// </summary>
        public bool ItemLikeExists(string itemNo)
        {
            // Despite sharing ItemExists' summary, this calls the data layer's ItemLikeExists, and
            // how loose the match is gets decided there.
            if(AppInfo.IsTranferSale)
            {
                return GConn.LocalDal.ItemLikeExists(itemNo);
            }
            else if (GConn.IsConnectServer && !_isItemQLocal)
            {
                return GConn.ServerDal.ItemLikeExists(itemNo);
            }
            else
            {
                return GConn.LocalDal.ItemLikeExists(itemNo);
            }
        }
        #endregion

        #region 获取商品库存
        public DataTable GetChildItemStockQty(string stockNo, string itemNo)
        {
            try
            {
                // Like GetItemStockQty, but it returns a table of child-item stock, and null when
                // offline.
                if (GConn.IsConnectServer)        //正式环境
                {
                    return GConn.ServerDal.GetChildItemStockQty(stockNo, itemNo);      //从服务器取
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion


        /// <summary>
        /// 取参数允许商品编码登记开关
        /// </summary>
        public string GetOneItemNo(string branch_no)
        {
            // branch_no reaches only the server call; the local query takes no branch argument.
            if(AppInfo.IsTranferSale)
            {
                return GConn.LocalDal.GetOneItemNo();
            }
            else if (GConn.IsConnectServer)
            {
                return GConn.ServerDal.GetOneItemNo(branch_no);
            }
            else
            {
                return GConn.LocalDal.GetOneItemNo();
            }
        }

        /// <summary>
        /// 判断该商品组是否支持刷卡，满足其中一个商品就支持
        /// </summary>
        public bool IsCardPay(List<string> lstItemNo)
        {
            // Always calls the server data layer, with no connection check and no local fallback.
            return GConn.ServerDal.IsCardPay(lstItemNo);
        }

        public List<t_bd_item_cls> GetAllClsInfo()
        {
            // Routes without the local-pinning check, like GetItemClsInfo.
            if(AppInfo.IsTranferSale)
            {
                return GConn.LocalDal.GetAllClsInfo();
            }
            else if (GConn.IsConnectServer)        //正式环境
            {
                return GConn.ServerDal.GetAllClsInfo();      //从服务器取
            }
            else
            {
                return GConn.LocalDal.GetAllClsInfo();
            }
        }

        public DataTable GetAllItemInfo(string filter)
        {
            // The filter is handed unchanged to the chosen layer; pinning is not checked.
            if(AppInfo.IsTranferSale)
            {
                return GConn.LocalDal.GetAllItemInfo(filter);
            }
            else if (GConn.IsConnectServer)        //正式环境
            {
                return GConn.ServerDal.GetAllItemInfo(filter);      //从服务器取
            }
            else
            {
                return GConn.LocalDal.GetAllItemInfo(filter);
            }
        }
    }
}
