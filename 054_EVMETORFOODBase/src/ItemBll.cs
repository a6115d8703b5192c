/*
 * Builds t_rm_saleflow sale lines from item master data and routes item, barcode, class, brand,
 * price and unit lookups to a data layer. Most lookups go to GConn.ServerDal only when
 * GConn.IsConnectServer is true and AppInfo.EnableWCF is false, and to GConn.LocalDal otherwise.
 * The main path is GetItemInfo with a quantity. It confirms the item exists or resolves a barcode
 * to an item number, loads the item row, copies and defaults the prices, sets quantity and amount,
 * then calls SetItemLastName. The unit-code overload runs that path and then overrides unit,
 * quantity and price.
 */
using System;
using System.Collections.Generic;
using System.Data;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.DalHelper;

namespace EVMETOR.FOOD.Base
{
    /// <summary>
    /// 商品相关操作类
    /// </summary>
    public class ItemBll
    {
        #region 设置商品简称

        /// <summary>
        /// 设置商品简称
        /// </summary>
        /// <param name="saleflow">商品明细</param>
        /// <returns></returns>
        public static bool SetItemLastName(t_rm_saleflow saleflow, bool isFullName, bool isDispUnit)
        {
            // A null line gives false and nothing changes; any other line gives true after
            // last_item_name is set.
            if (saleflow == null)
            {
                return false;
            }

            // isFullName chooses item_name over item_subname as the starting display name.
            saleflow.last_item_name = isFullName ? saleflow.item_name : saleflow.item_subname;

            // When the unit is shown it goes in front of the name. For example, unit_no 瓶 and
            // subname 可乐 give 单位:瓶 可乐, which is 7 characters.
            if (isDispUnit && !string.IsNullOrEmpty(saleflow.unit_no))
            {
                string origin = "单位:" + saleflow.unit_no + " " + saleflow.last_item_name;
                saleflow.last_item_name = origin;
            }

            // The display name is cut to its first 17 characters, so the unit prefix counts toward
            // the limit and can push the end of the item name out.
            if(saleflow.last_item_name.Length > 17)
            {
                saleflow.last_item_name = saleflow.last_item_name.Substring(0, 17);
            }

            // When the chosen name is empty, the method falls back to the other names in turn.
            // item_subname is checked second, so it wins when both are non-empty.
            if (saleflow.last_item_name == string.Empty)
            {
                if (saleflow.item_name != string.Empty)
                {
                    saleflow.last_item_name = saleflow.item_name;
                }

                if (saleflow.item_subname != string.Empty)
                {
                    saleflow.last_item_name = saleflow.item_subname;
                }
            }

            // A fixed placeholder text is used when both fallbacks still leave the name empty.
            if (saleflow.last_item_name == string.Empty)
            {
                saleflow.last_item_name = "商品名称未设置";
            }

            return true;
        }
        #endregion


        #region 根据品号和销售数量获取商品信息

        /// <summary>
        /// 根据品号和销售数量获取商品信息
        /// </summary>
        /// <param name="itemNo"></param>
        /// <param name="saleQty"></param>
        /// <returns></returns>
        public t_rm_saleflow GetItemInfo(string branchNo, string itemNo, decimal saleQty, bool isFullName, bool isDispUnit)
        {
            // Shortcut that always allows the barcode fallback by passing isCheckBarcode as true.
            return GetItemInfo(branchNo, itemNo, saleQty, isFullName, isDispUnit, true);
        }
        #endregion

        #region 根据单位编码获取商品信息

        /// <summary>
        /// 根据单位编码获取商品信息
        /// </summary>
        /// <param name="branchNo">机构号</param>
        /// <param name="itemNo">商品编码</param>
        /// <returns></returns>
        public t_rm_saleflow GetItemInfo(string branchNo, string itemNo, bool isFullName, bool isDispUnit)
        {
            // Here itemNo is treated as a unit code, not an item number, and is looked up in the
            // multi-unit data first.
            DataTable unitDt = GetItemMuchUnitByUnitCode(itemNo);

            if (unitDt != null && unitDt.Rows.Count > 0)
            {
                // Only the first matching unit row is used; no match, or a base item that cannot
                // be loaded, gives null.
                DataRow row = unitDt.Rows[0];
                // The base item is loaded with its quantity set to unit_spec; that quantity and
                // the amount computed from it are replaced below. The barcode fallback is on, so
                // the row's item_no may also be a barcode.
                t_rm_saleflow entity = GetItemInfo(branchNo, row["item_no"].ToString(), SIString.TryDec(row["unit_spec"]), isFullName, isDispUnit);

                if (entity != null)
                {
                    entity.is_muchunit = true;
                    entity.unit_no2 = SIString.TryStr(row["unit_no"]);
                    entity.item_unitcode = SIString.TryStr(row["item_unitcode"]);
                    // A unit_spec of 0 is stored as 1, so the fallback price below is not
                    // multiplied by 0.
                    entity.unit_spec = SIString.TryDec(row["unit_spec"]) == 0 ? 1 : SIString.TryDec(row["unit_spec"]);
                    entity.sale_qnty = 1;
                    //设置简称
                    entity.last_item_name += "/" + entity.unit_no2;

                    // A non-zero price on the unit row wins; otherwise the base price is scaled by
                    // the pack size. For example, base sale_price 3.50 with unit_spec 12 gives
                    // 42.00.
                    if (SIString.TryDec(row["sale_price"]) != 0)
                    {
                        entity.sale_price = SIString.TryDec(row["sale_price"]);
                    }
                    else
                    {
                        entity.sale_price = entity.sale_price * entity.unit_spec;
                    }

                    // Source price and amount are set again from the final unit price; with
                    // sale_qnty fixed at 1, sale_money equals the price.
                    entity.source_price = entity.sale_price;
                    entity.sale_money = entity.sale_price * entity.sale_qnty;
                    return entity;
                }
                return null;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 根据品号和销售数量获取商品信息
        /// </summary>
        /// <param name="itemNo"></param>
        /// <param name="saleQty"></param>
        /// <returns></returns>
        public t_rm_saleflow GetItemInfo(string branchNo, string itemNo, decimal saleQty, bool isFullName, bool isDispUnit, bool isCheckBarcode)
        {
            // Both keys are trimmed before any lookup, so spaces around the input do not cause a
            // miss.
            branchNo = SIString.TryStr(branchNo).Trim();
            itemNo = SIString.TryStr(itemNo).Trim();

            // An unknown number is tried as a barcode only when isCheckBarcode is true.
            // ItemBarcodeExist returns the matching item number, and an empty result means no
            // match, which gives null.
            if (!ItemExists(itemNo))
            {
                if (isCheckBarcode)
                {
                    itemNo = ItemBarcodeExist(itemNo);

                    if (itemNo == string.Empty)
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }


            // The row lookup uses the resolved item number, so a barcode input loads the item it
            // belongs to.
            DataTable dt = GetItemInfo(branchNo, itemNo);

            if (dt != null && dt.Rows.Count > 0)
            {
                t_rm_saleflow info = new t_rm_saleflow();

                // Only the first returned row is read.
                DataRow dr = dt.Rows[0];

                // In direct server mode the item number comes from the returned row; in the other
                // modes the resolved input number is kept.
                if (GConn.IsConnectServer && !AppInfo.EnableWCF)
                    info.item_no = SIString.TryStr(dr["item_no"]).Trim();
                else
                    info.item_no = itemNo;


                info.item_subno = SIString.TryStr(dr["item_subno"]).Trim();
                info.item_name = SIString.TryStr(dr["item_name"]).Trim();
                info.item_subname = SIString.TryStr(dr["item_subname"]).Trim();
                info.item_clsno = SIString.TryStr(dr["item_clsno"]).Trim();
               
                info.unit_no = SIString.TryStr(dr["unit_no"]).Trim();
                info.price = SIString.TryDec(dr["price"]);
                info.sale_price = SIString.TryDec(dr["sale_price"]);
                info.vip_price = SIString.TryDec(dr["vip_price"]);
                info.vip_price2 = SIString.TryDec(dr["vip_price2"]);
                info.vip_price3 = SIString.TryDec(dr["vip_price3"]);
                info.vip_price4 = SIString.TryDec(dr["vip_price4"]);
                info.vip_price5 = SIString.TryDec(dr["vip_price5"]);
                info.item_brand = SIString.TryStr(dr["item_brand"]).Trim();
                info.sale_flag = SIString.TryInt(dr["sale_flag"]);
                info.combine_sta = SIString.TryInt(dr["combine_sta"]);
                info.combine_staStr = SIString.TryStr(dr["combine_sta"]).Trim();
                info.item_stock = SIString.TryStr(dr["item_stock"]).Trim();
                info.en_dis = SIString.TryStr(dr["en_dis"]).Trim();
                info.change_price = SIString.TryStr(dr["change_price"]).Trim();
                info.measure_flag = SIString.TryInt(dr["measure_flag"]);
                info.dpfm_type = SIString.TryStr(dr["dpfm_type"]).Trim();
                info.promote_flag = SIString.TryStr(dr["promote_flag"]).Trim();
                info.vip_ralvibex_flag = SIString.TryStr(dr["vip_ralvibex_flag"]).Trim();
                info.vip_ralvibex_num = SIString.TryDec(dr["vip_ralvibex_num"]);
                info.fresh_sque = SIString.TryStr(dr["fresh_sque"]).Trim();

                // The same return_rate column goes to shift_no when dpfm_type is "1" and to
                // ralvibex_num otherwise; the other field is set to 0.
                if (info.dpfm_type == "1")
                {
                    info.ralvibex_num = 0;
                    info.shift_no = SIString.TryDec(dr["return_rate"]);
                }
                else
                {
                    info.ralvibex_num = SIString.TryDec(dr["return_rate"]);
                    info.shift_no = 0;
                }

                info.clss_rate = SIString.TryDec(dr["clss_rate"]);
                info.Brand_rate = SIString.TryDec(dr["Brand_rate"]);
                info.allow_flag = SIString.TryStr(dr["allow_flag"]);
                info.cost_price = SIString.TryDec(dr["cost_price"]);

                info.dec_rate = SIString.TryDec(dr["sup_rate"]);

                // These three columns are read only if they are present, because indexing a column
                // that does not exist throws; every other column read here must be in the result.
                if (dt.Columns.Contains("pro_code1"))
                {
                    info.Procode1 = SIString.TryStr(dr["pro_code1"]);
                }

                if (dt.Columns.Contains("pro_code2"))
                {
                    info.Procode2 = SIString.TryStr(dr["pro_code2"]);
                }

                if (dt.Columns.Contains("item_picture"))
                {
                    info.ItemPicture = SIString.TryStr(dr["item_picture"]).Trim();
                }

                info.item_size = SIString.TryStr(dr["item_size"]);
                info.sale_min_price = SIString.TryDec(dr["sale_min_price"]);

                // Offline, the class and brand rates from the row are replaced by local lookups
                // keyed on item_clsno and item_brand, so these lines must stay after those two
                // fields are set.
                if (!GConn.IsConnectServer)
                {
                    info.clss_rate = GConn.LocalDal.GetClsReturnRate(info.item_clsno);
                    info.Brand_rate = GConn.LocalDal.GetBrandReturnRate(info.item_brand);
                }

                // Each of the five member prices that is 0 or negative falls back to sale_price.
                // For example, sale_price 10 and vip_price3 0 give vip_price3 10.
                if (info.vip_price <= 0)
                {
                    info.vip_price = info.sale_price;
                }

                if (info.vip_price2 <= 0)
                {
                    info.vip_price2 = info.sale_price;
                }

                if (info.vip_price3 <= 0)
                {
                    info.vip_price3 = info.sale_price;
                }

                if (info.vip_price4 <= 0)
                {
                    info.vip_price4 = info.sale_price;
                }

                if (info.vip_price5 <= 0)
                {
                    info.vip_price5 = info.sale_price;
                }

                info.source_price = info.sale_price;
                // Items with measure_flag 1 start at quantity 0 instead of saleQty, so their
                // amount is 0. Otherwise, for example, price 10 and saleQty 2 give sale_money 20.
                info.sale_qnty = info.measure_flag == 1 ? 0 : saleQty;
                info.sale_money = info.sale_price * info.sale_qnty;
                info.sell_way = "A";

                // The display name is set last because it reads item_name, item_subname and
                // unit_no, which are filled above.
                SetItemLastName(info, isFullName, isDispUnit);

                return info;
            }

            // No row for the resolved number gives null, the same as an unknown item.
            return null;
        }

        #endregion

        #region 判断商品是否存在

        /// <summary>
        /// 判断商品是否存在
        /// </summary>
        /// <param name="itemNo"></param>
        /// <returns></returns>
        public bool ItemExists(string itemNo)
        {
            // Routing rule used by most methods below: the server data layer answers only when
            // connected with AppInfo.EnableWCF off; when offline or with WCF enabled, the local
            // data layer answers.
            if (GConn.IsConnectServer && !AppInfo.EnableWCF)
            {
                return GConn.ServerDal.ItemExists(itemNo);

            }
            else
            {
                return GConn.LocalDal.ItemExists(itemNo);

            }
        }
        #endregion

        #region 判断商品是否包含指定条形码
        /// <summary>
        /// 判断商品是否包含指定条形码
        /// </summary>
        /// <param name="itemNo"></param>
        /// <returns></returns>
        public bool ItemLikeExists(string itemNo)
        {
            if (GConn.IsConnectServer && !AppInfo.EnableWCF)
            {
                return GConn.ServerDal.ItemLikeExists(itemNo);

            }
            else
            {
                return GConn.LocalDal.ItemLikeExists(itemNo);

            }
        }

        #endregion

        #region 根据条码获取商品编码

        /// <summary>
        /// 根据条码获取商品编码
        /// </summary>
        /// <param name="itemNo">商品条码</param>
        /// <returns></returns>
        public string ItemBarcodeExist(string itemNo)
        {
            // Returns the item number that owns the barcode; GetItemInfo treats an empty string as
            // not found.
            if (GConn.IsConnectServer && !AppInfo.EnableWCF)
            {
                return GConn.ServerDal.ItemBarcodeExist(itemNo);

            }
            else
            {
                return GConn.LocalDal.ItemBarcodeExist(itemNo);

            }
        }

        #endregion

        #region 判断该商品是否参加赠送活动
        /// <summary>
        /// 判断该商品是否参加赠送活动
        /// </summary>
        /// <param name="itemNo">商品编码</param>
        /// <returns></returns>
        public string ItemGift(string itemNo)
        {
            if (GConn.IsConnectServer && !AppInfo.EnableWCF)
            {
                return GConn.ServerDal.ItemGift(itemNo);
            }
            else
            {
                return GConn.LocalDal.ItemGift(itemNo);
            }
        }
        #endregion

        #region 获取商品最低售价

        /// <summary>
        /// 获取商品最低售价
        /// </summary>
        /// <param name="itemNo"></param>
        /// <returns></returns>
        public decimal GetItemMinPrice(string itemNo)
        {
            if (GConn.IsConnectServer && !AppInfo.EnableWCF)
            {
                return GConn.ServerDal.GetItemMinPrice(itemNo);

            }
            else
            {
                return GConn.LocalDal.GetItemMinPrice(itemNo);

            }
        }
        #endregion

        #region 获取商品进价
        /// <summary>
        /// 获取商品进价
        /// </summary>
        /// <param name="itemNo"></param>
        /// <returns></returns>
        public decimal GetItemInPrice(string branchNo, string itemNo)
        {
            if (GConn.IsConnectServer && !AppInfo.EnableWCF)
            {
                return GConn.ServerDal.GetItemInPrice(branchNo, itemNo);

            }
            else
            {
                return GConn.LocalDal.GetItemInPrice(branchNo, itemNo);

            }
        }

        #endregion

        #region 根据编码获取商品信息

        /// <summary>
        /// 根据编码获取商品信息
        /// </summary>
        /// <param name="branchNo">机构号</param>
        /// <param name="itemNo">码单</param>
        /// <returns></returns>
        public DataTable GetItemInfo(string branchNo, string itemNo)
        {
            // Returns the raw item table that the sale-line overloads map into t_rm_saleflow.
            if (GConn.IsConnectServer && !AppInfo.EnableWCF)
            {
                return GConn.ServerDal.GetItemInfo(branchNo, itemNo);

            }
            else
            {
                return GConn.LocalDal.GetItemInfo(branchNo, itemNo);

            }
        }
        #endregion

        #region 获取机构特有价格
        /// <summary>
        /// 获取机构特有价格
        /// </summary>
        /// <param name="branchNo">机构编码</param>
        /// <param name="itemNo">商品编码</param>
        /// <returns></returns>
        public DataTable GetBranchPrice(string branchNo, string itemNo)
        {
            if (GConn.IsConnectServer && !AppInfo.EnableWCF)
            {
                return GConn.ServerDal.GetBranchPrice(branchNo, itemNo);

            }
            else
            {
                return GConn.LocalDal.GetBranchPrice(branchNo, itemNo);
            }
        }
        #endregion

        #region 根据分类编码获取速贴分类名称
        /// <summary>
        /// 根据分类编码获取速贴分类名称
        /// </summary>
        /// <param name="clsNo"></param>
        /// <returns></returns>
        public string GetItemClsName(string clsNo)
        {
            if (GConn.IsConnectServer && !AppInfo.EnableWCF)
            {
                return GConn.ServerDal.GetItemClsName(clsNo);

            }
            else
            {
                return GConn.LocalDal.GetItemClsName(clsNo);

            }
        }
        #endregion

        #region 获取速贴分类
        /// <summary>
        /// 获取速贴分类
        /// </summary>
        /// <returns></returns>
        public List<t_bd_item_cls> GetItemClsInfo()
        {
            if (GConn.IsConnectServer && !AppInfo.EnableWCF)
            {
                return GConn.ServerDal.GetItemClsInfo();

            }
            else
            {
                return GConn.LocalDal.GetItemClsInfo();

            }
        }
        #endregion

        #region 获取速贴分类绑定商品数据
        /// <summary>
        /// 获取速贴分类绑定商品数据
        /// </summary>
        /// <param name="clsNo"></param>
        /// <returns></returns>
        public DataTable GetItemSalerData(string clsNo)
        {
            if (GConn.IsConnectServer && !AppInfo.EnableWCF)
            {
                return GConn.ServerDal.GetItemSalerData(clsNo);
            }
            else
            {
                return GConn.LocalDal.GetItemSalerData(clsNo);
            }
        }
        #endregion

        #region 根据品牌编码获取品牌名称
        /// <summary>
        /// 根据品牌编码获取品牌名称
        /// </summary>
        /// <param name="brandNo"></param>
        /// <returns></returns>
        public string GetItemBrandName(string brandNo)
        {
            if (GConn.IsConnectServer && !AppInfo.EnableWCF)
            {
                return GConn.ServerDal.GetItemBrandName(brandNo);

            }
            else
            {
                return GConn.LocalDal.GetItemBrandName(brandNo);

            }
        }
        #endregion

        #region 根据商品编码获取商品名称
        /// <summary>
        /// 根据商品编码获取商品名称
        /// </summary>
        /// <param name="itemNo"></param>
        /// <returns></returns>
        public string GetItemName(string itemNo)
        {
            if (GConn.IsConnectServer && AppInfo.EnableWCF)
            {
                return GConn.ServerDal.GetItemName(itemNo);

            }
            else
            {
                return GConn.LocalDal.GetItemName(itemNo);
            }
        }
        #endregion

        #region 获取综合查询数据
        /// <summary>
        /// 获取综合查询数据
        /// </summary>
        /// <param name="branchNo">机构号</param>
        /// <param name="strfilter">过滤条件</param>
        /// <returns></returns> 
        public DataTable GetItemQureyData(string branchNo, string strfilter, bool isLimit)
        {
            if (GConn.IsConnectServer && !AppInfo.EnableWCF)
            {
                // The branch, filter text and isLimit flag are forwarded unchanged; building and
                // limiting the query is left to the data layer.
                return GConn.ServerDal.GetItemQureyData(branchNo, strfilter, isLimit);
            }
            else
            {
                return GConn.LocalDal.GetItemQureyData(branchNo, strfilter, isLimit);
            }
        }
        /// <summary>
        /// 根据简拼查询商品数据
        /// </summary>
        /// <param name="itemRem">简拼</param>
        /// <param name="isZjmSaleLike">是否模糊查询</param>
        /// <returns></returns>
        public DataTable GetItemQureyDataByRem(string branchNo, string itemRem, bool isZjmSaleLike, bool isLimit)
        {
            if (GConn.IsConnectServer && !AppInfo.EnableWCF)
            {
                return GConn.ServerDal.GetItemQureyDataByRem(branchNo, itemRem, isZjmSaleLike, isLimit);
            }
            else
            {
                return GConn.LocalDal.GetItemQureyDataByRem(branchNo, itemRem, isZjmSaleLike, isLimit);
            }
        }
        #endregion

        #region 获取综合查询数据--库存信息
        /// <summary>
        /// 获取综合查询数据
        /// </summary>
        /// <param name="branchNo">机构号</param>
        /// <param name="strfilter">过滤条件</param>
        /// <returns></returns> 
        public DataTable GetQtyQureyData(string branchNo, string strfilter, bool isLimit)
        {
            // Only the server data layer is asked here, whatever AppInfo.EnableWCF says; offline
            // the method returns null, so callers must handle null.
            if (GConn.IsConnectServer )
            {
                return GConn.ServerDal.GetQtyQureyData(branchNo, strfilter, isLimit);
            }
            else
            {
                return null;
            }
        }
        #endregion

        #region 获取商品在指定仓库的库存
        /// <summary>
        /// 获取商品在指定仓库的库存
        /// </summary>
        /// <param name="stockNo">仓库号</param>
        /// <param name="itemNo">品号</param>
        /// <returns></returns>
        public decimal GetItemStockQty(string stockNo, string itemNo)
        {
            // Always asks the server data layer, with no check of GConn.IsConnectServer.
            return GConn.ServerDal.GetItemStockQty(stockNo, itemNo);            
        }
        #endregion

        #region 根据货号获取商品数据
        /// <summary>
        /// 根据货号获取商品数据
        /// </summary>
        /// <param name="itemSubNo"></param>
        /// <returns></returns>
        public DataTable GetItemByItemSubNo(string itemSubNo)
        {
            if (GConn.IsConnectServer && !AppInfo.EnableWCF)
            {
                return GConn.ServerDal.GetItemByItemSubNo(itemSubNo);

            }
            else
            {
                return GConn.LocalDal.GetItemByItemSubNo(itemSubNo);
            }

        }
        #endregion

        #region 根据商品简拼码获取商品数据
        /// <summary>
        /// 根据商品简拼码获取商品数据
        /// </summary>
        /// <param name="itemRem"></param>
        /// <returns></returns>
        public DataTable GetItemByItemRem(string itemRem, bool isItemRemLike)
        {
            if (GConn.IsConnectServer && AppInfo.EnableWCF)
            {
                return GConn.ServerDal.GetItemByItemRem(itemRem, isItemRemLike);

            }
            else
            {
                return GConn.LocalDal.GetItemByItemRem(itemRem, isItemRemLike);
            }
        }
        #endregion

        #region 生成商品货号
        /// <summary>
        /// 生成商品货号
        /// </summary>
        /// <returns></returns>
        public string GetOneItemNo()
        {
            // New item numbers always come from the local data layer.
            return GConn.LocalDal.GetOneItemNo();
        }
        #endregion

        #region 判断是否联合商品
        /// <summary>
        /// 判断是否联合商品
        /// </summary>
        /// <param name="itemNo"></param>
        /// <returns></returns>
        public bool ItemCombine(string itemNo)
        {
            if (GConn.IsConnectServer && !AppInfo.EnableWCF)
            {
                return GConn.ServerDal.ItemCombine(itemNo);
            }
            else
            {
                return GConn.LocalDal.ItemCombine(itemNo);
            }
        }

        #endregion

        #region 获取商品换算数量
        /// <summary>
        /// 获取商品换算数量
        /// </summary>
        /// <param name="itemNo"></param>
        /// <param name="branch_no"></param>
        /// <returns></returns>
        public DataTable GetItemElementQty(string itemNo, string branch_no)
        {
            if (GConn.IsConnectServer && !AppInfo.EnableWCF)
            {
                return GConn.ServerDal.GetItemElementQty(itemNo, branch_no);
            }
            else
            {
                return GConn.LocalDal.GetItemElementQty(itemNo, branch_no);
            }
        }
        #endregion

        #region 获取商品多单位数据
        /// <summary>
        /// 获取商品多单位数据
        /// </summary>
        /// <param name="itemNo"></param>
        /// <returns></returns>
        public DataTable GetItemMuchUnit(string itemNo)
        {
            // Both multi-unit overloads always go to the server data layer, unlike
            // GetItemMuchUnitByUnitCode below, which follows the usual routing.
            return GConn.ServerDal.GetItemMuchUnit(itemNo);
        }

        /// <summary>
        /// 获取商品多单位数据
        /// </summary>
        /// <param name="itemNo"></param>
        /// <returns></returns>
        public DataTable GetItemMuchUnit(string itemNo,string unitNo)
        {
            return GConn.ServerDal.GetItemMuchUnit(itemNo, unitNo);
        }


        /// <summary>
        /// 根据单位编码获取多单位商品
        /// </summary>
        /// <param name="itemUnitcode"></param>
        /// <returns></returns>
        public DataTable GetItemMuchUnitByUnitCode(string itemUnitcode)
        {
            // Used by the unit-code GetItemInfo overload to find the unit row, item number,
            // unit_spec and unit price.
            if (GConn.IsConnectServer && !AppInfo.EnableWCF)
            {
                return GConn.ServerDal.GetItemMuchUnitByUnitCode(itemUnitcode);
            }
            else
            {
                return GConn.LocalDal.GetItemMuchUnitByUnitCode(itemUnitcode);
            }
        }

        #endregion

        #region 修改当前票券的商品零售价

        /// <summary>
        /// 修改当前票券的商品零售价
        /// </summary>
        /// <param name="salePrice"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public void ChangeSalePrice(string operId, string itemNo, decimal salePrice, string branchNo)
        {
            try
            {
                // Any exception from the local update is caught and dropped, so the method returns
                // normally whether or not the price changed.
                GConn.LocalDal.ChangeSalePrice(operId, itemNo, salePrice, branchNo);
            }
            catch
            {
            }
        }

        #endregion
    }
}
