/*
 * Reads and updates product data in the SQLite store of a point-of-sale, and saves held
 * (suspended) bills. Product lookups for prices, names, classes, brands, rebate rates, combination
 * items and multi-unit codes all run through _posItemHelper; the held-bill methods use
 * _posSaleHelper. Results come back as a DataTable, as a scalar converted by SIString, or as a
 * list of models filled row by row. The two rebate-rate methods walk up a parent chain until a
 * positive rate or a root is found. InsertHungBill writes the bill header and then every line
 * inside one transaction, so a failure leaves neither behind.
 */
using System;
using t_bd_item_info = EVMETOR.Renbenor.Model.t_bd_item_info;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using EVMETOR.FOOD.DalHelper;
using System.Data.SQLite;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Base
{
    /// <summary>
    /// 数据库(Sqlite)连接类
    /// </summary>
    public partial class SqliteDal
    { 
        /// <summary>
        /// 根据门店编号，和商品编号取出零售价
        /// </summary>
        /// <param name="itemNo">商品编号</param>
        /// <returns>零售价</returns>
        public DataTable GetBranchPrice(string branchNo, string itemNo)
        {
            // The stored item_no is trimmed and upper-cased in SQL, but itemNo is bound unchanged,
            // so the caller must pass it already upper-cased and trimmed: a stored " ab12 "
            // matches only "AB12". branch_no is compared exactly.
            string sql = "select price,sale_price,base_price,vip_price,vip_price2,vip_price3,vip_price4,vip_price5,sale_flag from t_pc_branch_price "
                        + "where branch_no = @branchNo and upper(ltrim(rtrim(item_no))) = @itemNo";
            // Returns every matching price row, or an empty table when the branch has no price row
            // for the item.
            return _posItemHelper.GetData(sql, new SQLiteParameter("@branchNo", branchNo), new SQLiteParameter("@itemNo", itemNo));
        }

        /// <summary>
        /// 取得指定商品的某种类型的价格
        /// </summary>
        /// <param name="itemNo">商品代码</param>
        /// <returns></returns>
        public decimal GetItemMinPrice(string itemNo)
        {
            // Reads the minimum sale price from the item master, not from the branch price table;
            // both the stored item_no and the argument are trimmed.
            string sql = "select sale_min_price from t_bd_item_info where trim(item_no) = @itemNo ";
            // itemNo.Trim() throws NullReferenceException for a null itemNo, so callers must pass
            // a non-null code.
            object objResult = _posItemHelper.GetSingle(sql, new SQLiteParameter("@itemNo", itemNo.Trim()));
            return SIString.TryDec(objResult);
        }

        /// <summary>
        /// 取得指定商品的某种类型的价格
        /// </summary>
        /// <param name="branchNo">门店编号</param>
        /// <param name="itemNo">商品代码</param>
        /// <returns></returns>
        public decimal GetItemInPrice(string branchNo, string itemNo)
        {
            // IFNULL prefers the branch price and falls back to the master price. Example: a
            // branch row with price 3.50 gives 3.50; with no branch row (or a NULL branch price)
            // the first subquery yields NULL and the master price, say 4.00, is used; if neither
            // exists the result is NULL.
            string sql = @"SELECT IFNULL(( SELECT   price
                                                FROM     t_pc_branch_price
                                                WHERE    branch_no = @branchNo
                                                        AND trim(item_no) = @itemNo
                                                ), ( SELECT    price
                                                    FROM      t_bd_item_info
                                                    WHERE     trim(item_no) = @itemNo
                                                ))";
            // @itemNo appears twice in the SQL but is bound once, so both subqueries compare
            // against the same trimmed value.
            object objResult = _posItemHelper.GetSingle(sql, new SQLiteParameter("@branchNo", branchNo),
                                                             new SQLiteParameter("@itemNo", itemNo.Trim()));
            return SIString.TryDec(objResult);
        }

        /// <summary>
        /// 取得商品的名称
        /// </summary>
        /// <param name="itemNo">商品代码</param>
        /// <returns></returns>
        public string GetItemName(string itemNo)
        {
            // limit 1 makes duplicate item numbers return a single name instead of failing; which
            // duplicate wins is not ordered.
            string sql = " select item_name from t_bd_item_info where trim(item_no) = @itemNo limit 1 ";
            object objResult = null;
            try
            {
                objResult = _posItemHelper.GetSingle(sql, new SQLiteParameter("@itemNo", itemNo.Trim()));
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return SIString.TryStr(objResult);
        }

        /// <summary>
        /// 取得商品类别名称
        /// </summary>
        /// <param name="clsNo">商品类别编号</param>
        /// <returns></returns>
        public string GetItemClsName(string clsNo)
        {
            // Same trimmed, single-row lookup pattern as GetItemName, applied to the item class
            // table.
            string sql = " SELECT  item_clsname FROM t_bd_item_cls WHERE trim(item_clsno) = @item_clsno limit 1 ";
            object objResult = null;
            try
            {
                objResult = _posItemHelper.GetSingle(sql, new SQLiteParameter("@item_clsno", clsNo.Trim()));
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return SIString.TryStr(objResult);
        }

        /// <summary>
        /// 查询商品的数据
        /// </summary>
        /// <param name="strfilter">过滤条件</param>
        /// <param name="isLimit">是否是限制查询</param>
        /// <returns></returns>
        public DataTable GetItemQureyData(string branchNo, string strfilter, bool isLimit)
        {
            // Joins the item master with this branch's price rows and skips rows whose branch
            // sale_flag is '2'. The one filter text is tried several ways: contains for item_no
            // and item_name, prefix for item_subno, item_clsno, item_rem and item_subname, and
            // exact for item_brand. Brand and class names come from correlated subqueries, so a
            // missing brand or class gives NULL instead of dropping the item.
            string sql = @"  select  t_bd_item_info.item_no,t_bd_item_info.item_name,t_bd_item_info.item_subno,t_bd_item_info.item_rem,
                                      t_bd_item_info.unit_no,t_bd_item_info.item_size,
                                      rtrim(t_bd_item_info.item_brand) as item_brand,
                                      ( select item_brandname from t_bd_item_brand
                                          where  t_bd_item_info.item_brand =t_bd_item_brand.item_brandno )  as item_brandname,
                                       ( select item_clsname from t_bd_item_cls
                                          where  t_bd_item_info.item_clsno =t_bd_item_cls.item_clsno ) as item_clsname ,
                                      t_bd_item_info.item_clsno,
                                      t_pc_branch_price.sale_price, t_pc_branch_price.vip_price
                                from t_bd_item_info ,t_pc_branch_price
                               where t_bd_item_info.item_no = t_pc_branch_price.item_no and t_pc_branch_price.branch_no = @branchNo
                                    and t_pc_branch_price.sale_flag<>'2' 
                                    AND (t_bd_item_info.item_no like @item_no or  t_bd_item_info.item_subno like @item_subno or t_bd_item_info.item_brand = @item_brand
                                      or t_bd_item_info.item_clsno like @item_subno or  t_bd_item_info.item_name like @item_no
                                      or  item_rem like @item_subno or  item_subname  like @item_subno)";
            // Example: strfilter " 690 " becomes "690", giving "%690%" for @item_no, "690%" for
            // @item_subno and "690" for @item_brand.
            strfilter = SIString.TryStr(strfilter).Trim();
            return _posItemHelper.GetData(sql, new SQLiteParameter("@item_no", @"%" + strfilter + "%"),
                                         new SQLiteParameter("@item_subno", strfilter + "%"),
                                         new SQLiteParameter("@item_brand", strfilter),
                                         new SQLiteParameter("@branchNo", branchNo));
        }

        /// <summary>
        /// 查询商品的数据
        /// </summary>
        /// <param name="itemRem">远程辅助码</param>
        /// <param name="isLimit">是否是限制查询</param>
        /// <returns></returns>
        public DataTable GetItemQureyDataByRem(string branchNo, string itemRem, bool isZjmSaleLike, bool isLimit)
        {
            // Unlike GetItemQureyData, prices and sale_flag here come from the item master alone,
            // with no branch price join.
            string sql = @"  select  t_bd_item_info.item_no,t_bd_item_info.item_name,t_bd_item_info.item_subno,t_bd_item_info.item_rem,
                                      t_bd_item_info.unit_no,t_bd_item_info.item_size,
                                      rtrim(t_bd_item_info.item_brand) as item_brand,
                                      ( select item_brandname from t_bd_item_brand
                                          where  t_bd_item_info.item_brand =t_bd_item_brand.item_brandno )  as item_brandname,
                                       ( select item_clsname from t_bd_item_cls
                                          where  t_bd_item_info.item_clsno =t_bd_item_cls.item_clsno ) as item_clsname ,
                                      t_bd_item_info.item_clsno,
                                      sale_price, vip_price
                                from t_bd_item_info 
                               where sale_flag<>'2' AND (item_rem like @item_rem)";
            // Prefix match by default: "abc" becomes "abc%", matching item_rem values starting
            // with "abc".
            itemRem = SIString.TryStr(itemRem).Trim() + "%";
            if (isZjmSaleLike)
            {
                // With isZjmSaleLike the pattern becomes "%abc%", so "abc" anywhere in item_rem
                // matches.
                itemRem = "%" + itemRem;
            }          
            return _posItemHelper.GetData(sql, new SQLiteParameter("@item_rem", itemRem));
        }

        /// <summary>
        /// 查询商品类别相关数据
        /// </summary>
        /// <returns></returns>
        public List<t_bd_item_cls> GetItemClsInfo()
        {
            // Keeps only classes that have at least one item with measure_flag '1' or '2'; the IN
            // subquery means each class row appears once no matter how many such items it has.
            string sql = @"  SELECT  item_clsno,item_clsname FROM t_bd_item_cls
                                 where item_clsno in (SELECT  item_clsno FROM t_bd_item_info where ( measure_flag = '1' or measure_flag = '2' )  )";
            DataTable dtRowCount = _posItemHelper.GetData(sql);

            List<t_bd_item_cls> clsList = new List<t_bd_item_cls>();
            // Each row becomes a t_bd_item_cls model holding just the class number and name; an
            // empty table gives an empty list.
            foreach (DataRow dr in dtRowCount.Rows)
            {
                t_bd_item_cls model = new t_bd_item_cls();
                model.item_clsno = SIString.TryStr(dr["item_clsno"]);
                model.item_clsname = SIString.TryStr(dr["item_clsname"]);
                clsList.Add(model);
            }
            return clsList;
        }

        /// <summary>
        /// 查询商品类别相关数据
        /// </summary>
        /// <returns></returns>
        public DataTable GetItemSalerData(string ClsNo)
        {
            // Prefix match on the class number, so a parent code also picks up child codes built
            // on it: "01" matches "01" and "0102". Only items with measure_flag '1' or '2' are
            // returned.
            string sql = @" SELECT  * FROM t_bd_item_info where ( measure_flag = '1' or measure_flag = '2' )  
                                 and (item_clsno like @ClsNo)";
            return _posItemHelper.GetData(sql, new SQLiteParameter("@ClsNo", ClsNo + "%"));
        }

        /// <summary>
        /// 查询商品类别相关数据
        /// </summary>
        /// <returns></returns>
        public List<t_bd_item_info> GetItemInfoByOne(string itemNo)
        {
            List<t_bd_item_info> m_ItemInfo = new List<t_bd_item_info>();
            string sql = string.Empty;
            // An empty code returns an empty list without querying; a null code passes this check
            // and then throws at itemNo.Trim().
            if (itemNo == string.Empty)
            {
                return m_ItemInfo;
            }
            // spec_price is the constant 0.00, not a stored column.
            sql = @" select item_no, item_subno ,item_rem ,item_name , sale_price ,0.00 as spec_price, vip_price ,
                            item_subname ,item_clsno , item_size , main_supcust ,unit_no,measure_flag from t_bd_item_info
                            where trim(item_no) = @itemNo";
            DataTable m_Item = _posItemHelper.GetData(sql, new SQLiteParameter("itemNo", itemNo.Trim()));

            foreach (DataRow dr in m_Item.Rows)
            {
                t_bd_item_info model = new t_bd_item_info();
                model.item_no = SIString.TryStr(dr["item_no"]);
                model.item_subno = SIString.TryStr(dr["item_subno"]);
                model.item_name = SIString.TryStr(dr["item_name"]);
                model.item_rem = SIString.TryStr(dr["item_rem"]);
                model.item_subname = SIString.TryStr(dr["item_subname"]);
                model.item_clsno = SIString.TryStr(dr["item_clsno"]);
                model.item_size = SIString.TryStr(dr["item_size"]);
                model.main_supcust = SIString.TryStr(dr["main_supcust"]);
                model.unit_no = SIString.TryStr(dr["unit_no"]);
                model.sale_price = SIString.TryDec(dr["sale_price"]);
                model.vip_price = SIString.TryDec(dr["vip_price"]);
                // base_price is filled from the constant spec_price column, so every model
                // returned here has base_price 0.
                model.base_price = SIString.TryDec(dr["spec_price"]);
                model.measure_flag = SIString.TryStr(dr["measure_flag"]);
                m_ItemInfo.Add(model);
            }
            return m_ItemInfo;
        }

        /// <summary>
        /// 查询商品品牌名称
        /// </summary>
        /// <param name="brandNo">商品品牌编号</param>
        /// <returns></returns>
        public string GetItemBrandName(string brandNo)
        {
            string sql = "select item_brandname from t_bd_item_brand where trim(item_brandno) = @item_brandno limit 1 ";
            object objResult = null;
            try
            {
                objResult = _posItemHelper.GetSingle(sql, new SQLiteParameter("@item_brandno", brandNo.Trim()));
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return SIString.TryStr(objResult);
        }

        /// <summary>
        /// 获取商品类别返场扣率
        /// </summary>
        /// <param name="itemClsno"></param>
        /// <returns></returns>
        public decimal GetClsReturnRate(string itemClsno)
        {
            string sql = string.Empty;
            // The walk starts at the given class and moves to its parent on each pass.
            string m_Clsno = SIString.TryStr(itemClsno);
            decimal m_ClsReturnRate = 0;
            // Example: class "0102" has rate 0 and parent "01" with rate 5, so the first pass
            // reads 0, moves to "01", reads 5 and returns 5. An empty starting code skips the loop
            // and returns 0.
            while (m_Clsno != string.Empty)
            {
                sql = @" select cls_parent,return_rate from t_bd_item_cls where TRIM(item_clsno) = @item_clsno limit 1 ";
                // The stored code is trimmed but the bound value is not, so a code carrying spaces
                // finds no row and the method returns 0.
                DataTable m_ClsInfo = _posItemHelper.GetData(sql, new SQLiteParameter("item_clsno", m_Clsno));
                if (m_ClsInfo.Rows.Count == 0)
                {
                    // An unknown class returns 0 at once; any class visited before it already had
                    // a rate of 0 or less.
                    return 0;
                }
                m_ClsReturnRate = SIString.TryDec(m_ClsInfo.Rows[0]["return_rate"]);
                // Stops at the first positive rate, or at a root class whose parent is itself; a
                // root with no positive rate returns its own rate as read.
                if (m_ClsReturnRate > 0 || m_ClsInfo.Rows[0]["cls_parent"].ToString().Trim().Equals(m_Clsno.Trim()))
                { 
                    break; 
                }                
                // An empty parent code ends the loop, returning the last rate read.
                m_Clsno = SIString.TryStr(m_ClsInfo.Rows[0]["cls_parent"]);
            }
            return m_ClsReturnRate;
        }

        /// <summary>
        /// 获取商品品牌返场扣率
        /// </summary>
        /// <param name="itemBrandno"></param>
        /// <returns></returns>
        public decimal GetBrandReturnRate(string itemBrandno)
        {
            string sql = string.Empty;
            // Same parent walk as GetClsReturnRate, over brands and their brand_parent column.
            string m_Brandno = SIString.TryStr(itemBrandno);
            decimal m_BrandReturnRate = 0;
            while (m_Brandno != string.Empty)
            {
                sql = @" select brand_parent,return_rate from t_bd_item_brand where TRIM(item_brandno) = @item_brandno limit 1 ";
                DataTable m_ClsInfo = _posItemHelper.GetData(sql, new SQLiteParameter("item_brandno", m_Brandno));
                if (m_ClsInfo.Rows.Count == 0)
                {
                    // An unknown brand returns 0 at once.
                    return 0;
                }
                m_BrandReturnRate = SIString.TryDec(m_ClsInfo.Rows[0]["return_rate"]);
                // Stops at the first positive rate or at a root brand whose parent is itself.
                if (m_BrandReturnRate > 0 || m_ClsInfo.Rows[0]["brand_parent"].ToString().Trim().Equals(m_Brandno.Trim()))
                {
                    break;
                }
                // An empty parent code ends the loop and returns the last rate read.
                m_Brandno = SIString.TryStr(m_ClsInfo.Rows[0]["brand_parent"]);
            }
            return m_BrandReturnRate;
        }

        /// <summary>
        /// 通过商品的辅助编码查询商品
        /// </summary>
        /// <param name="itemRem">辅助编码</param>
        /// <returns></returns>
        public DataTable GetItemByItemRem(string itemRem, bool isItemRemLike)
        {
            // Returns only item_no values; by default item_rem must start with itemRem ("abc"
            // becomes "abc%").
            string sql =  " select item_no from t_bd_item_info where  item_rem LIKE @item_rem ";
            SQLiteParameter[] param = new SQLiteParameter[]
            { 
               new SQLiteParameter("@item_rem", itemRem + "%")
            };
            if (isItemRemLike)
            {
                // Replaces the value of the parameter already built, turning the prefix match into
                // a contains match ("%abc%").
                param[0].Value = "%" + itemRem + "%";
            }
            DataTable dt = _posItemHelper.GetData(sql, param);
            return dt;
        }

        /// <summary>
        /// 通过商品的货号查询商品
        /// </summary>
        /// <param name="itemSubNo">货号</param>
        /// <returns></returns>
        public DataTable GetItemByItemSubNo(string itemSubNo)
        {
            // Exact match with no trimming, so stored spaces in item_subno prevent a match.
            string sql = @" select item_no from t_bd_item_info where item_subno = @item_subno ";
            SQLiteParameter[] param = new SQLiteParameter[]
            { 
               new SQLiteParameter("@item_subno", itemSubNo)
            };
            return _posItemHelper.GetData(sql, param);
        }

        /// <summary>
        /// 通过商品组合获取大码
        /// </summary>
        /// <param name="itemNo">组合商品</param>
        /// <returns></returns>
        public string GetMainItem(string itemNo)
        {
            // Looks up combination rows where the argument is A.item_no and returns the linked
            // comb_item_no, but only when that master item has combine_sta '6' and item_stock '0'.
            // With no such row the scalar is null before conversion by SIString.TryStr.
            string sql = @"select B.item_no from t_bd_item_combsplit A,t_bd_item_info B where A.item_no = @itemNo and A.comb_item_no=B.item_no 
                                         and B.combine_sta='6' and B.item_stock='0' ";
            object objResult = _posItemHelper.GetSingle(sql, new SQLiteParameter("@itemNo", itemNo));
            return SIString.TryStr(objResult);
        }

        public string GetOneItemNo()
        {
            // Picks any item with sale_flag '0', measure_flag '0' and a non-zero sale price; with
            // no ORDER BY, which item comes back is not fixed.
            string sql = @"select item_no from t_bd_item_info where sale_flag='0'and measure_flag = '0' and sale_price <> 0 limit 1 ";
            DataTable dt = _posItemHelper.GetData(sql);
            if (dt.Rows.Count < 1)
            {
                // null, not an empty string, tells the caller that no such item exists.
                return null;
            }
            else
            {
                return dt.Rows[0]["item_no"].ToString();
            }
        } 

        /// <summary>
        /// 判断商品是否为组合大码
        /// </summary>
        /// <param name="itemNo"></param>
        /// <returns></returns>
        public bool ItemCombine(string itemNo)
        {
            // select 1 yields 1 when the code appears as comb_item_no in at least one combination
            // row, so the method returns true for that case.
            string sql = @"select 1 from t_bd_item_combsplit where Trim(comb_item_no) = @itemNo";
            object objResult = _posItemHelper.GetSingle(sql, new SQLiteParameter("@itemNo", itemNo.Trim()));
            return SIString.TryInt(objResult) > 0;
        }

        public DataTable GetItemElementQty(string itemNo, string branch_no)
        {
            // Returns the component quantity rows of a combination item for one branch, with both
            // codes trimmed on each side.
            string sql = @"select item_qty from t_bd_item_element where Trim(comb_item_no) = @itemNo and Trim(branch_no) = @branch_no";
            return _posItemHelper.GetData(sql, new SQLiteParameter("@itemNo", itemNo.Trim()), 
                                               new SQLiteParameter("@branch_no", branch_no.Trim())); 
        }

        /// <summary>
        /// 该表目前只用来计算商品的零售价
        /// </summary>
        /// <param name="itemUnitcode"></param>
        /// <returns></returns>
        public DataTable GetItemMuchUnitByUnitCode(string itemUnitcode)
        {
            // The stored unit code is trimmed and upper-cased but the argument is bound unchanged,
            // so the caller must pass it upper-cased and trimmed.
            string sql = @"SELECT item_no, unit_no, item_unitcode, unit_spec, sale_price, base_price, base_price1, base_price2, base_price3, base_price4, base_price5, base_price6, base_price7, base_price8
                            FROM t_bd_item_much_unit WHERE upper(ltrim(rtrim(item_unitcode))) = @item_unitcode";
            return _posItemHelper.GetData(sql, new SQLiteParameter("@item_unitcode", itemUnitcode));
        }


        /// <summary>
        /// 修改改商品的价格
        /// </summary>
        /// <param name="itemNo">商品代码</param>
        /// <param name="salePrice">零售价格</param>
        /// <param name="branchNo">门店编号</param>
        /// <param name="operId">操作员编号</param>
        public void ChangeSalePrice(string operId, string itemNo, decimal salePrice, string branchNo)
        {
            // REPLACE removes every space from the stored item_no, not just those at the ends, so
            // a stored "AB 12" matches "AB12"; the argument itself is not altered. Every matching
            // row for the branch is updated, and a missing row changes nothing.
            string sql = @"UPDATE t_pc_branch_price SET sale_price = @sale_price
                           WHERE REPLACE(item_no, ' ', '') = @item_no AND branch_no = @branch_no";
            _posItemHelper.ExecuteSql(sql, new SQLiteParameter("@sale_price", salePrice),
                                                         new SQLiteParameter("@item_no", itemNo),
                                                         new SQLiteParameter("@branch_no", branchNo));
        }

        /// <summary>
        /// 取得最大的挂单挂单号
        /// </summary>
        /// <returns></returns>
        public string GetMaxHungBillFlow()
        {
            // On an empty table MAX yields NULL; the result is returned as a trimmed string.
            string sql = " SELECT MAX(flow_no) FROM t_rm_hungbill ";
            object objResult = _posSaleHelper.GetSingle(sql);
            return SIString.TryStr(objResult).Trim();
        }

        /// <summary>
        /// 检查挂单主表是否存在某条挂单号信息
        /// </summary>
        /// <param name="flowNo"></param>
        /// <returns></returns>
        public int CheckHungBill(string flowNo)
        {            
            // Returns how many header rows already use this flow number; 0 means the number is
            // free.
            string sql = "SELECT count(flow_no) FROM t_rm_hungbill WHERE flow_no = @flow_no";
            object objResult = _posSaleHelper.GetSingle(sql, new SQLiteParameter("@flow_no", flowNo));
            return SIString.TryInt(objResult);
        }

        /// <summary>
        /// 检查挂单表是否存在某个操作员的挂单
        /// </summary>
        /// <param name="operId"></param>
        /// <returns></returns>
        public int CheckOperIdHungFlow(string operId)
        {
            // Counts distinct held bills, not lines, that have lines recorded for this operator.
            string sql = "SELECT count(distinct(flow_no)) FROM t_rm_hungflow WHERE oper_id = @operId";
            object objResult = _posSaleHelper.GetSingle(sql, new SQLiteParameter("@operId", operId));
            return SIString.TryInt(objResult);
        }

        /// <summary>
        /// 插入挂单数据
        /// </summary>
        /// <param name="saleFlow"></param>
        /// <param name="hungbillInfo"></param>
        public int InsertHungBill(List<t_rm_saleflow> saleFlow, t_rm_hungbill hungbillInfo)
        {
            // Sums the values returned by ExecuteSql for the header and each line.
            int iReturn = 0;
            string sqlBillNew = @" INSERT INTO t_rm_hungbill( flow_no, counter_no, sale_man, vip_mode, vip_cardid, vip_saleway, vip_discount, vip_sex, vip_level, vip_levelCode, vip_birthday, vip_discountflag, vip_mobile, vip_name, vip_point) 
                               VALUES(@flow_no, @counter_no, @sale_man, @vip_mode, @vip_cardid, @vip_saleway, @vip_discount, @vip_sex, @vip_level, @vip_levelCode, @vip_birthday, @vip_discountflag, @vip_mobile, @vip_name, @vip_point) ";

            string sqlFlowNew = @"insert into t_rm_hungflow(sale_money,sell_way,oper_id,sale_man,counter_no,oper_date,remote_flag,shift_no,
                    com_flag,spec_flag,flow_id,flow_no,branch_no,item_no,item_barcode,source_price,sale_price,sale_qnty,
                    vip_price,vip_price2,vip_price3,vip_price4,vip_price5,item_name,item_subno,in_price,ralvibex_num,item_brand,item_clsno,combine_sta,item_status,
                    item_stock,allowDiscount,allowChgPrice,size_code,color_code,size_name,color_name,
                    vip_ralvibex_flag,vip_ralvibex_num,cost_price,dpfm_type,clss_rate,Brand_rate,sale_rate,sale_duty_rate,allow_flag,is_muchunit,unit_no2,item_unitcode,unit_spec) 
                    values (@sale_money,@sell_way,@oper_id,@sale_man,@counter_no,@oper_date,@remote_flag,@shift_no,
                    @com_flag,@spec_flag,@flow_id,@flow_no,@branch_no,@item_no,@item_barcode,@source_price,@sale_price,@sale_qnty,
                    @vip_price,@vip_price2,@vip_price3,@vip_price4,@vip_price5,@item_name,@item_subno,@in_price,@ralvibex_num,@item_brand,@item_clsno,@combine_sta,@item_status,
                    @item_stock,@allowDiscount,@allowChgPrice,@size_code,@color_code,@size_name,@color_name,
                    @vip_ralvibex_flag,@vip_ralvibex_num,@cost_price,@dpfm_type,@clss_rate,@Brand_rate,@sale_rate,@sale_duty_rate,@allow_flag,@is_muchunit,@unit_no2,@item_unitcode,@unit_spec);";           
            // Starts as null so the catch block can tell whether a transaction was ever opened.
            SQLiteTransaction trans = null;
            try
            {
                trans = _posSaleHelper.BeginSQLTrans();
                // The header is written first and every insert passes trans, so the header and all
                // lines commit or roll back together.
                iReturn += _posSaleHelper.ExecuteSql(sqlBillNew, new SQLiteParameter[] {
                                                                new SQLiteParameter("@flow_no", hungbillInfo.flow_no),
                                                                new SQLiteParameter("@counter_no", hungbillInfo.counter_no),
                                                                new SQLiteParameter("@sale_man", hungbillInfo.sale_man),
                                                                new SQLiteParameter("@vip_mode", hungbillInfo.vip_mode),
                                                                new SQLiteParameter("@vip_cardid", hungbillInfo.vip_cardid),
                                                                new SQLiteParameter("@vip_saleway", hungbillInfo.vip_saleway),
                                                                new SQLiteParameter("@vip_discount", hungbillInfo.vip_discount),
                                                                new SQLiteParameter("@vip_sex", hungbillInfo.vip_sex),
                                                                new SQLiteParameter("@vip_level", hungbillInfo.vip_level),
                                                                new SQLiteParameter("@vip_levelCode", hungbillInfo.vip_levelCode),
                                                                new SQLiteParameter("@vip_birthday", hungbillInfo.vip_birthday),
                                                                new SQLiteParameter("@vip_discountflag", hungbillInfo.vip_discountflag),
                                                                new SQLiteParameter("@vip_mobile", hungbillInfo.vip_mobile),
                                                                new SQLiteParameter("@vip_name", hungbillInfo.vip_name),
                                                                new SQLiteParameter("@vip_point", hungbillInfo.vip_point) }, trans);
                // An empty saleFlow list still saves the header alone.
                foreach (t_rm_saleflow saleInfo in saleFlow)
                {
                    // Stamps each line with the header's flow number; this changes the caller's
                    // objects, which keep the new flow_no afterwards.
                    saleInfo.flow_no = hungbillInfo.flow_no;
                    iReturn += _posSaleHelper.ExecuteSql(sqlFlowNew, GetHungBillParam(saleInfo), trans);
                }
                // Commits only after the header and every line have been inserted.
                trans.Commit();
            }
            catch (Exception ex)
            {
                // Rolls back only when a transaction was opened, then rethrows so the caller sees
                // the failure and receives no count.
                if (trans != null)
                    trans.Rollback();
                throw ex;                
            }
            return iReturn;
        }
    }
}
