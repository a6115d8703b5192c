/*
 * Reads item, class, brand, salesperson, special-price and promotion plan data from the local
 * SQLite database, running every query through the shared _posItemHelper and returning a
 * DataTable, a scalar, a list of entities or an int. Lookups by code trim the argument and usually
 * compare it against trim() of the stored column, so padding on either side does not prevent a
 * match. Several searches run an exact query first and fall back to a LIKE pattern only when the
 * exact query yields no rows. The promotion and special-price queries let SQLite filter plans at
 * query time by approval, a weekday bit in the week string, the local date or time window and the
 * member type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using EVMETOR.Renbenor.Model;
using System.Data;
using System.Data.SQLite;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Common.Global;

using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.POS.Dal.SqliteDal
{
    /// <summary>
    /// 本地数据库SQLite-Data层
    /// 已处理可为空字段为空导致转换报错,使用SIConvert类转换
    /// </summary>
    public partial class SqliteDal
    {
        /// <summary>
        /// 获取备注码查询的商品弹出([item_rem]若全等则为第一优先级,取匹配到的第一条记录;若无全等情况则模糊匹配)
        /// </summary>
        /// <param name="itemRem">参数</param>
        /// <param name="isItemRemEqualFirst">优先进行全匹配</param>
        /// <param name="isItemRemLike">根据(%)是否放在起来区分是内容还是左匹配</param>
        /// <returns></returns>
        public DataTable GetItemByItemRem(string itemRem, bool isItemRemEqualFirst, bool isItemRemLike)
        {
            // With isItemRemEqualFirst set, an exact match on the trimmed remark code is tried
            // first and returned at once when it has rows; a null or empty result falls through to
            // the pattern search.
            if (isItemRemEqualFirst)
            {
                string sql = @" select item_no from t_bd_item_info where  trim(item_rem) = @item_rem ";
                SQLiteParameter[] parameters = {
                    new SQLiteParameter("@item_rem",itemRem.Trim())     
                };
                DataTable dtData = _posItemHelper.GetData(sql, parameters);
                if (dtData != null && dtData.Rows.Count > 0)
                {
                    return dtData;
                }
            }

            // The default pattern is a prefix match: "ab" becomes "ab%", which matches "abc" but
            // not "xab". Unlike the exact path, itemRem is not trimmed here.
            string strsql = @" select item_no from t_bd_item_info where  item_rem LIKE @item_rem ";
            SQLiteParameter[] paras = {
                    new SQLiteParameter("@item_rem",itemRem + "%")     
            };
            //根据(%)是否放在起来区分是内容还是左匹配
            if (isItemRemLike)
            {
                // The bound value is replaced before the query runs, turning the search into a
                // contains match: "ab" becomes "%ab%", so "xab" also matches.
                paras[0].Value = "%" + itemRem + "%";
            }
            // No further fallback follows, so this result goes back to the caller even when it has
            // no rows.
            DataTable data = _posItemHelper.GetData(strsql, paras);
            return data;
        }

        /// <summary>
        /// 根据编号查询该条记录是否在本地数据库里面
        /// </summary>
        /// <param name="itemNo">编码</param>
        /// <returns></returns>
        public bool ItemLikeExists(string itemNo)
        {
            // A single pattern, the trimmed code plus "%", is tested as a prefix against both the
            // trimmed item number and the raw remark code. For example, "690" finds an item
            // numbered "6901234" or one whose remark starts with "690"; limit 1 stops at the first
            // hit.
            string strsql = @"select 1 from t_bd_item_info where trim(item_no) like @itemNo or item_rem like @itemNo limit 1";
            object value = this._posItemHelper.GetSingle(strsql, new SQLiteParameter("@itemNo", itemNo.Trim() + "%"));
            // The method returns true only when the scalar converts to a positive integer, which
            // the constant 1 supplies on a hit.
            return (SIString.TryInt(value) > 0);
        }

        /// <summary>
        /// 获取本地数据库商品是否为赠品
        /// </summary>
        /// <param name="itemNo"></param>
        /// <returns></returns>
        public string ItemGift(string itemNo)
        {
            // The stored number is upper-cased and trimmed on both sides before it is compared
            // with the trimmed argument.
            string strsql = @"select en_gift from t_bd_item_info where  upper(ltrim(rtrim(item_no))) = @itemNo";
            object result = this._posItemHelper.GetSingle(strsql, new SQLiteParameter("@itemNo", itemNo.Trim()));
            // The en_gift value is returned as trimmed text, and the caller decides what it means.
            return SIString.TryStr(result).Trim();
        }

        /// <summary>
        /// 获取商品最低售价(本地) 
        /// </summary>
        /// <param name="itemNo">商品编码</param>
        /// <returns></returns>
        public decimal GetItemMinPrice(string itemNo)
        {
            // The query has no limit clause; the price is read for the row whose trimmed number
            // equals the trimmed argument.
            string strsql = "select sale_min_price from t_bd_item_info where trim(item_no) = @itemNo ";

            object result = _posItemHelper.GetSingle(strsql, new SQLiteParameter[] { new SQLiteParameter("@itemNo", itemNo.Trim()) });
            // The scalar is converted through SIString.TryDec rather than cast directly.
            return SIString.TryDec(result);
        }

        /// <summary>
        /// 获取商品名称(会员完善信息)
        /// </summary>
        /// <param name="itemNo">商品编号</param>
        /// <returns>商品名称</returns>
        public string GetItemName(string itemNo)
        {
            // limit 1 keeps the result to a single row even when the same trimmed number occurs
            // more than once.
            string sql = 
                    " select item_name from t_bd_item_info where trim(item_no) =@itemNo limit 1 ";
            object itemName = null;
            // The catch only rethrows, so any database error still reaches the caller.
            try
            {
                itemName = _posItemHelper.GetSingle(sql, new SQLiteParameter[] { new SQLiteParameter("@itemNo", itemNo.Trim()) });
            }
            catch (Exception e)
            {
                throw e;
            }
            return SIString.TryStr(itemName);
        }

        /// <summary>
        /// 根据小类编号查找小类名称
        /// </summary>
        /// <param name="clsNo"></param>
        /// <returns></returns>
        public string GetItemClsName(string clsNo)
        {
            // This lookup has the same shape as GetItemName, run against the class table by
            // trimmed class number.
            string strSql =
                 " SELECT  item_clsname FROM t_bd_item_cls WHERE trim(item_clsno) =@item_clsno limit 1 ";
            object obj = null;
            try
            {
                obj = _posItemHelper.GetSingle(strSql,new SQLiteParameter("@item_clsno",clsNo.Trim()));
            }
            catch (Exception e)
            {
                throw e;
            }
            return SIString.TryStr(obj);
        }

        /// <summary>
        /// 查询商品信息(POS销售商品弹出列表)
        /// </summary>
        /// <param name="strfilter">查询条件</param>
        /// <param name="isLimit">是否附加返回100条</param>
        public DataTable GetItemQureyData(string branchNo,string strfilter, bool isLimit)
        {
            // Each item is left-joined to its price row for the bound branch, so items without a
            // price row still appear, with null sale_price and vip_price. The brand name comes
            // from base codes of type 'PP' and the class name from the class table, both through
            // correlated subqueries. One filter string is matched several ways: contains on item
            // number and name, prefix on sub-number, class number, remark and sub-name, and exact
            // on brand.
            string order = "  select  t_bd_item_info.item_no,t_bd_item_info.item_name,t_bd_item_info.item_subno,t_bd_item_info.item_rem,\r\n                                      t_bd_item_info.unit_no,t_bd_item_info.item_size,\r\n                                       rtrim(t_bd_item_info.item_brand) as item_brand,\r\n                                       ( select code_name from t_bd_base_code\r\n                                          where  trim(t_bd_item_info.item_brand) =trim(t_bd_base_code.code_id) and t_bd_base_code.type_no='PP' ) as item_brandname ,\r\n                                       ( select item_clsname from t_bd_item_cls\r\n                                          where  t_bd_item_info.item_clsno =t_bd_item_cls.item_clsno ) as item_clsname ,\r\n                                      t_bd_item_info.item_clsno,\r\n                                      t_pc_branch_price.sale_price, t_pc_branch_price.vip_price\r\n         from t_bd_item_info \r\n         left join t_pc_branch_price on t_bd_item_info.item_no=t_pc_branch_price.item_no and t_pc_branch_price.branch_no=@branch_no\r\n            where (t_bd_item_info.item_no like @item_no or  item_subno like @item_subno or item_brand = @item_brand\r\n                                      or item_clsno like @item_subno or  item_name like @item_no\r\n                                      or  item_rem like @item_subno or  item_subname  like @item_subno)"; 

            // The extra text follows the closing parenthesis of the OR group, so the combine_sta
            // condition applies to every match rather than to one alternative. Without isLimit,
            // neither a row cap nor the combine_sta condition is added.
            if (isLimit)
            { //处理 limit子句
                if (GParam.IsPosSaleFilter)
                {
                    order += " and t_bd_item_info.combine_sta not in ('4','6') limit 100 ";
                }
                else
                {
                    order += " limit 100";
                }
                
            }
            // The filter is trimmed after the SQL is built. For "12", the bound values are "%12%",
            // "12%" and "12".
            strfilter = SIString.TryStr(strfilter).Trim();
            // Only the first three characters of branchNo are bound, so "001A" binds "001". A
            // branchNo shorter than three characters makes Substring throw.
            return _posItemHelper.GetData(order, new SQLiteParameter[] {
                new SQLiteParameter("@item_no",  "%"+strfilter+"%"),
                new SQLiteParameter("@item_subno",  strfilter+"%"),
                 new SQLiteParameter("@item_brand",  strfilter),//品牌精确到
                new SQLiteParameter("@branch_no",  branchNo.Substring(0,3))
            });
        }
        /// <summary>
        /// 查询商品信息(POS销售商品弹出列表)
        /// </summary>
        /// <param name="itemRem">助记码</param>
        /// <param name="isLimit">是否附加返回100条</param>
        public DataTable GetItemQureyDataByRem(string branchNo, string itemRem, bool IsZjmSaleEqualFirst, bool isZjmSaleLike, bool isLimit)
        {
            // With IsZjmSaleEqualFirst set, items whose trimmed remark equals the trimmed argument
            // are returned first when any exist. Both queries here leave out rows with sale_flag
            // '2'.
            if (IsZjmSaleEqualFirst)
            {
                string sql = "  select  t_bd_item_info.item_no,t_bd_item_info.item_name,t_bd_item_info.item_subno,t_bd_item_info.item_rem,\r\n                                      t_bd_item_info.unit_no,t_bd_item_info.item_size,\r\n                                      rtrim(t_bd_item_info.item_brand) as item_brand,\r\n                                      ( select item_brandname from t_bd_item_brand\r\n                                          where  t_bd_item_info.item_brand =t_bd_item_brand.item_brandno )  as item_brandname,\r\n                                       ( select item_clsname from t_bd_item_cls\r\n                                          where  t_bd_item_info.item_clsno =t_bd_item_cls.item_clsno ) as item_clsname ,\r\n                                      t_bd_item_info.item_clsno,\r\n                                      sale_price, vip_price\r\n                                from t_bd_item_info \r\n                               where sale_flag<>'2' AND (trim(item_rem) = @item_rem)";
                DataTable dtZjmData = _posItemHelper.GetData(sql, new SQLiteParameter[] {
                    new SQLiteParameter("@item_rem",itemRem.Trim())     
                });
                if (dtZjmData != null && dtZjmData.Rows.Count > 0)
                {
                    return dtZjmData;
                }
            }

            // In this fallback query, the brand name comes from the brand table, and sale_price
            // and vip_price come from the item table itself. GetItemQureyData instead takes brand
            // names from base codes and prices from branch price rows.
            string order = "  select  t_bd_item_info.item_no,t_bd_item_info.item_name,t_bd_item_info.item_subno,t_bd_item_info.item_rem,\r\n                                      t_bd_item_info.unit_no,t_bd_item_info.item_size,\r\n                                      rtrim(t_bd_item_info.item_brand) as item_brand,\r\n                                      ( select item_brandname from t_bd_item_brand\r\n                                          where  t_bd_item_info.item_brand =t_bd_item_brand.item_brandno )  as item_brandname,\r\n                                       ( select item_clsname from t_bd_item_cls\r\n                                          where  t_bd_item_info.item_clsno =t_bd_item_cls.item_clsno ) as item_clsname ,\r\n                                      t_bd_item_info.item_clsno,\r\n                                      sale_price, vip_price\r\n                                from t_bd_item_info \r\n                               where sale_flag<>'2' AND (item_rem like @item_rem)";
            // The pattern is a prefix by default and a contains match with isZjmSaleLike set: " ab
            // " becomes "ab%", or "%ab%".
            itemRem = SIString.TryStr(itemRem).Trim() + "%";
            if (isZjmSaleLike)
            {
                itemRem = "%" + itemRem;
            }
            return _posItemHelper.GetData(order, new SQLiteParameter[] {
                new SQLiteParameter("@item_rem",  itemRem)     
            });
        }

        /// <summary>
        /// 获取所有使用(是否记重类 = '1'或'2')小类编码和名称
        /// </summary>
        /// <returns></returns>
        public List<t_bd_item_cls> GetItemClsInfo()
        {
            // Only classes with at least one item whose measure_flag is '1' or '2' are returned.
            // The IN subquery filters class rows without multiplying them, however many items a
            // class has.
            string strSql = @"  SELECT  item_clsno,item_clsname FROM t_bd_item_cls
                                 where item_clsno in (SELECT  item_clsno FROM t_bd_item_info where ( measure_flag = '1' or measure_flag = '2' )  )";
            DataTable dt = _posItemHelper.GetData(strSql);
            List<t_bd_item_cls> list = new List<t_bd_item_cls>();
            t_bd_item_cls entity;
            // Each row becomes a t_bd_item_cls with only the number and name filled.
            foreach (DataRow dr in dt.Rows)
            {
                entity = new t_bd_item_cls();
                entity.item_clsno = SIString.TryStr(dr["item_clsno"]);
                entity.item_clsname = SIString.TryStr(dr["item_clsname"]);
                list.Add(entity);
            }
            return list;
        }

        /// <summary>
        /// 根据使用(是否记重类 = '1'或'2')小类编码查找小类下的全部商品
        /// </summary>
        /// <returns></returns>
        public DataTable GetItemSalerData(string ClsNo)
        {
            // The class number is used as a prefix, so "01" returns qualifying items of class "01"
            // and of classes such as "0101". An empty ClsNo gives "%" and returns every item with
            // measure_flag '1' or '2'.
            string strSql = @" SELECT  * FROM t_bd_item_info where ( measure_flag = '1' or measure_flag = '2' )  
                                 and (item_clsno like @ClsNo)";
            return _posItemHelper.GetData(strSql, new SQLiteParameter[]  {
                new SQLiteParameter("@ClsNo",  ClsNo+"%")     
            });
        }

        /// <summary>
        /// 获取商品信息
        /// </summary>
        /// <returns></returns>
        public List<t_bd_item_info> GetItemInfoByOne(string itemNo)
        {
            List<t_bd_item_info> list = new List<t_bd_item_info>();

            string strSql = String.Empty;
            // An empty code returns an empty list without querying. A null code passes this check
            // and throws on Trim below.
            if (itemNo == String.Empty)
            {
                return list;
            }

            // spec_price is the constant 0.00, so base_price on every entity comes from that
            // constant, not from stored data.
            strSql = @" select item_no, item_subno ,item_rem ,item_name , sale_price ,0.00 as spec_price, vip_price ,
                            item_subname ,item_clsno , item_size , main_supcust ,unit_no,measure_flag from t_bd_item_info
                            where trim(item_no) = @itemNo";
            DataTable dt = _posItemHelper.GetData(strSql, new SQLiteParameter[]  {
                new SQLiteParameter("itemNo",  itemNo.Trim())     
            });
            t_bd_item_info entity;
            // The query matches on trimmed number with no limit, so the list holds more than one
            // entity if several stored numbers trim to the same code.
            foreach (DataRow dr in dt.Rows)
            {
                entity = new t_bd_item_info();
                entity.item_no = SIString.TryStr(dr["item_no"]);
                entity.item_subno = SIString.TryStr(dr["item_subno"]);
                entity.item_name = SIString.TryStr(dr["item_name"]);
                entity.item_rem = SIString.TryStr(dr["item_rem"]);
                entity.item_subname = SIString.TryStr(dr["item_subname"]);
                entity.item_clsno = SIString.TryStr(dr["item_clsno"]);
                entity.item_size = SIString.TryStr(dr["item_size"]);
                entity.main_supcust = SIString.TryStr(dr["main_supcust"]);
                entity.unit_no = SIString.TryStr(dr["unit_no"]);
                entity.sale_price = SIString.TryDec(dr["sale_price"]);
                entity.vip_price = SIString.TryDec(dr["vip_price"]);
                entity.base_price = SIString.TryDec(dr["spec_price"]);
                entity.measure_flag = SIString.TryStr(dr["measure_flag"]);
                list.Add(entity);
            }
            return list;
        }

        /// <summary>
        /// 根据编号获取商品品牌
        /// </summary>
        /// <returns></returns>
        public string GetItemBrandName(string brandNo)
        {

            // This lookup has the same shape as GetItemName, run against the brand table by
            // trimmed brand number.
            string strsql = "select item_brandname from t_bd_item_brand where trim(item_brandno) =@brandNo limit 1 ";

            object itemName = null;
            try
            {
                itemName = _posItemHelper.GetSingle(strsql, new SQLiteParameter[] { new SQLiteParameter("@brandNo", brandNo.Trim()) });
            }
            catch (Exception e)
            {
                throw e;
            }
            return SIString.TryStr(itemName);
        }

        /// <summary>
        /// 根据编号判断商品是否组合商品
        /// </summary>
        /// <returns></returns>
        public bool ItemCombine(string itemNo)
        {
            // The check is true when the trimmed number appears at least once as comb_item_no in
            // t_bd_item_combsplit; the constant 1 marks a hit.
            string strsql = @"select 1 from t_bd_item_combsplit where Trim(comb_item_no) = @itemNo";
            object value = _posItemHelper.GetSingle(strsql, new SQLiteParameter("@itemNo", itemNo.Trim()));
            return SIString.TryInt(value) > 0;
        }

        /// <summary>
        /// 根据商品编号列表查询商品基本信息表
        /// </summary>
        /// <param name="lstItemNo">商品编号</param>
        /// <returns>基本信息表</returns>
        public DataTable GetItem(List<string> lstItemNo)
        {
            DataTable dtResult = null;

            try
            {
                // A null or empty list skips the query, and the method returns null rather than an
                // empty table.
                if (lstItemNo != null && lstItemNo.Count > 0)
                {
                    string itemNoParam = String.Empty;
                    List<SQLiteParameter> paras = new List<SQLiteParameter>();
                    // Each code gets its own parameter, named from the current list size as
                    // @item_no0, @item_no1 and so on. Item numbers are therefore bound rather than
                    // written into the SQL text; two codes give "in (@item_no0,@item_no1)". The
                    // codes are not trimmed.
                    foreach (string itemNo in lstItemNo)
                    {
                        string paraName = "@item_no" + paras.Count;
                        itemNoParam += paraName + ",";
                        paras.Add(new SQLiteParameter(paraName, itemNo));
                    }
                    // This drops the trailing comma. The list is non-empty here, so the string has
                    // at least one character to remove.
                    itemNoParam = itemNoParam.Substring(0, itemNoParam.Length - 1);

                    string sql = String.Format(" select * from t_bd_item_info where item_no in ({0}) ", itemNoParam);

                    dtResult = this._posItemHelper.GetData(sql, paras.ToArray());
                }
            }
            catch (Exception e)
            {
                throw e;
            }

            return dtResult;
        }

        /// <summary>
        /// 获取一个可销售商品编码(非称重商品,非赠品)
        /// </summary>
        /// <returns></returns>
        public string GetOneItemNo()
        {
            // The query takes any item with sale_flag '0', measure_flag '0' and a nonzero sale
            // price. With no order by, SQLite decides which qualifying item comes back.
            String strSql =
                 "select item_no from t_bd_item_info where sale_flag='0'and measure_flag = '0' and sale_price <> 0 limit 1 ";
            DataTable dt = _posItemHelper.GetData(strSql, null);
            // When no item qualifies, the method returns null.
            if (dt.Rows.Count < 1)
            {
                return null;
            }
            return dt.Rows[0]["item_no"].ToString();
        }

        /// <summary>
        /// 获取所有小类编码和名称
        /// </summary>
        /// <returns></returns>
        public List<t_bd_item_cls> GetAllClsInfo()
        {
            // Every class row is mapped the same way as in GetItemClsInfo, without the
            // measure_flag restriction.
            string strSql = @"  SELECT  item_clsno,item_clsname FROM t_bd_item_cls  ";
            DataTable dt = _posItemHelper.GetData(strSql);
            List<t_bd_item_cls> list = new List<t_bd_item_cls>();
            t_bd_item_cls entity;
            foreach (DataRow dr in dt.Rows)
            {
                entity = new t_bd_item_cls();
                entity.item_clsno = SIString.TryStr(dr["item_clsno"]);
                entity.item_clsname = SIString.TryStr(dr["item_clsname"]);
                list.Add(entity);
            }
            return list;
        }

        /// <summary>
        /// 根据条件查询全部商品信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetAllItemInfo(string filter)
        {
            // filter is SQL text placed after Where exactly as given, so the caller supplies a
            // complete condition; an empty string returns the whole table.
            string strSql = @"Select * from t_bd_item_info ";
            if (filter != "")
            {
                strSql = strSql + " Where " + filter;
            }
            DataTable dt = _posItemHelper.GetData(strSql);
            return dt;
        }

        /// <summary>
        /// 根据工号和门店号查询营业员信息
        /// </summary>
        /// <param name="saleMan">工号</param>
        /// <param name="branchNo">门店</param>
        /// <returns>null或者记录行</returns>
        public DataTable GetSaleManInfo(string saleMan, string branchNo)
        {
            // A salesperson row matches when its trimmed branch equals branchNo or is 'ALL', so
            // more than one row can come back. The arguments are not trimmed here, although the
            // columns are.
            string strSql =
                @" select * from t_rm_saleman where trim(sale_id) = @sale_id and (trim(branch_no) =@branch_no or trim(branch_no) = 'ALL')";
            return _posItemHelper.GetData(strSql, new SQLiteParameter[] {
                new SQLiteParameter("@sale_id",saleMan),
                new SQLiteParameter("@branch_no",branchNo)});
        }

        /// <summary>
        /// 按工号查询营业员信息
        /// </summary>
        /// <param name="saleMan">工号</param>
        /// <returns>null或者记录行</returns>
        public DataTable GetSaleManInfo(string saleMan)
        {
            // Without a branch condition, limit 1 returns at most one row for the trimmed sale_id.
            string strSql =
                @" select * from t_rm_saleman where trim(sale_id) = @sale_id limit 1 ";
            return _posItemHelper.GetData(strSql, new SQLiteParameter[] {
                new SQLiteParameter("@sale_id",saleMan)});
        }
       
        /// <summary>
        /// 清空本地数据库断点表
        /// </summary>
        /// <returns></returns>
        public int DelSysCmBreakpoint()
        {
            // Every row of the breakpoint table is deleted, and the value from ExecuteSql is
            // passed back unchanged.
            string strSql = @" delete from t_sys_cm_breakpoint ";
            return _posItemHelper.ExecuteSql(strSql);
        }

        /// <summary>
        /// 检索一个商品的促销
        /// </summary>
        /// <param name="item_no"></param>
        /// <returns></returns>
        public DataTable GetPromoteMaster(string item_no, string cls_no, string brand_no, string branchNo,
                                            string vipType, string pluFlag, int select_flag)
        {
            // The first part joins each plan master to its rule on both rule_no and range_flag,
            // and to detail rows C that belong to groups concerning this item.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select t_rm_plan_master.plan_no as plan_no,t_rm_plan_master.confirm_date as confirm_date,t_rm_plan_master.plan_name as plan_name,ifnull(t_rm_plan_master.multiple_flag,'0') as multiple_flag,t_rm_plan_master.amt as amt,t_rm_plan_master.ex_amt as ex_amt,");
            strSql.Append("t_rm_plan_rule.rule_no as rule_no,t_rm_plan_rule.range_flag as range_flag,t_rm_plan_rule.rule_describe as rule_describe,C.row_id as row_id,C.rule_para as rule_para,C.rule_val as rule_val ");
            strSql.Append(" from t_rm_plan_master inner join t_rm_plan_rule on (t_rm_plan_master.rule_no = t_rm_plan_rule.rule_no and t_rm_plan_master.range_flag = t_rm_plan_rule.range_flag) ");
            strSql.Append(" inner join ");
            strSql.Append(" (select A.* from t_rm_plan_detail A inner join ");
            // Subquery B finds each (plan_no, row_id) group with a row that hits the item: ITEM1
            // equal to the item number, or a CLS or BRAND value that is a prefix of the class or
            // brand number. substr(@cls_no,1,length(rule_val)) cuts the class number to the stored
            // length, so a rule value "01" matches class "0102". Joining back to A returns every
            // row of the group, not just the matching one.
            strSql.Append(" (select distinct plan_no,row_id from t_rm_plan_detail where (rule_para='ITEM1' and rule_val=@item_no) or (rule_para like 'CLS%' and rule_val=substr(@cls_no,1,length(rule_val))) or (rule_para like 'BRAND%' and rule_val=substr(@brand_no,1,length(rule_val)))) B on A.plan_no=B.plan_no and A.row_id=B.row_id) C on t_rm_plan_master.plan_no=C.plan_no ");
            // Only approved plans qualify. Rule numbers PG and DM are left out here; GetPlanOfPG
            // and GetPlanOfDM read those.
            strSql.Append(" where (t_rm_plan_master.approve_flag = '1') and t_rm_plan_master.rule_no!='PG' and t_rm_plan_master.rule_no!='DM' ");
            strSql.Append(" and (t_rm_plan_rule.plu_flag = @plug_flag) ");
            // Plans with range_flag 'A' are excluded from this part and can only come from the
            // union part below.
            strSql.Append(" and t_rm_plan_master.range_flag!='A' ");
            // strftime('%w') gives 0 for Sunday through 6 for Saturday, and adding 1 picks that
            // character of week. On a Wednesday (3), the fourth character must be '1'.
            strSql.Append(" and (substr(t_rm_plan_master.week, strftime('%w', datetime('now','localtime')) + 1, 1) = '1') ");
            // Both ends are inclusive and compared by date only, so a plan ending today still
            // applies all day.
            strSql.Append(" and (date('now','localtime') between date(begin_date) and date(end_date)) ");
            // A plan passes when vip_type is 'ALL' or '无', when vip_type (null read as empty)
            // equals the given member type, or when it equals the Y/N flag set from vipType below.
            strSql.Append(" and (t_rm_plan_master.vip_type ='ALL' or t_rm_plan_master.vip_type = '无' or ifnull(t_rm_plan_master.vip_type,'')= @vip_type or t_rm_plan_master.vip_type = @vip_type1)");
            // With select_flag 1, range_flag 'A' plans are appended with all their detail rows and
            // no item, class or brand filter. The column list must stay in the same order as the
            // first part for the union to line up.
            if (select_flag == 1)
            {
                strSql.Append(" union all ");
                strSql.Append("select t_rm_plan_master.plan_no,t_rm_plan_master.confirm_date,t_rm_plan_master.plan_name,ifnull(t_rm_plan_master.multiple_flag,'0') as multiple_flag,t_rm_plan_master.amt as amt,t_rm_plan_master.ex_amt as ex_amt,");
                strSql.Append("t_rm_plan_rule.rule_no,t_rm_plan_rule.range_flag,t_rm_plan_rule.rule_describe,");
                strSql.Append("t_rm_plan_detail.row_id,t_rm_plan_detail.rule_para,t_rm_plan_detail.rule_val ");
                strSql.Append(" from t_rm_plan_master inner join t_rm_plan_rule on (t_rm_plan_master.rule_no = t_rm_plan_rule.rule_no and t_rm_plan_master.range_flag = t_rm_plan_rule.range_flag) ");
                strSql.Append(" inner join t_rm_plan_detail on t_rm_plan_master.plan_no=t_rm_plan_detail.plan_no ");
                strSql.Append(" where (t_rm_plan_master.approve_flag = '1' ) and t_rm_plan_master.rule_no!='PG' and t_rm_plan_master.rule_no!='DM' ");
                strSql.Append(" and (t_rm_plan_rule.plu_flag = @plug_flag) ");
                strSql.Append(" and t_rm_plan_master.range_flag='A'  ");
                strSql.Append(" and (substr(t_rm_plan_master.week, strftime('%w', datetime('now','localtime')) + 1, 1) = '1') ");
                strSql.Append(" and (date('now','localtime') between date(begin_date) and date(end_date)) ");
                strSql.Append(" and (t_rm_plan_master.vip_type ='ALL' or t_rm_plan_master.vip_type = '无' or ifnull(t_rm_plan_master.vip_type,'')= @vip_type or t_rm_plan_master.vip_type = @vip_type1) ");
            }
            // The parameters are typed as strings and filled afterwards. @plug_flag and both
            // member type parameters serve both parts of the union.
            SQLiteParameter[] parameters = { 
                    new SQLiteParameter("@item_no", DbType.String)
                    , new SQLiteParameter("@cls_no", DbType.String)
                    , new SQLiteParameter("@brand_no", DbType.String)
                    , new SQLiteParameter("@plug_flag", DbType.String)
                    , new SQLiteParameter("@vip_type", DbType.String)
                    , new SQLiteParameter("@vip_type1", DbType.String)
            };
            parameters[0].Value = item_no;
            parameters[1].Value = cls_no;
            parameters[2].Value = brand_no;
            parameters[3].Value = pluFlag;
            parameters[4].Value = vipType;
            // A null or empty vipType sets @vip_type1 to "N"; any other value sets it to "Y".
            if (string.IsNullOrEmpty(vipType))
            {
                parameters[5].Value = "N";
            }
            else
            {
                parameters[5].Value = "Y";
            }
            return _posItemHelper.GetData(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 取得用于组商品搭赠的单据
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="vipType"></param>
        /// <returns></returns>
        public DataTable GetPlanOfPG(string branchNo, string vipType)
        {
            StringBuilder strSql = new StringBuilder();
            SQLiteParameter[] parameters = null;
            // The query returns every detail row of approved PG plans that are in force for
            // today's weekday and date.
            strSql.Append("select t_rm_plan_master.plan_no,t_rm_plan_detail.row_id,t_rm_plan_detail.rule_para,t_rm_plan_detail.rule_val ");
            strSql.Append(" from t_rm_plan_master inner join t_rm_plan_detail on t_rm_plan_master.plan_no=t_rm_plan_detail.plan_no ");
            strSql.Append(" where (t_rm_plan_master.approve_flag = '1') and t_rm_plan_master.rule_no='PG' ");
            strSql.Append(" and (substr(t_rm_plan_master.week, strftime('%w', datetime('now','localtime')) + 1, 1) = '1') ");
            strSql.Append(" and (date('now','localtime') between date(begin_date) and date(end_date)) ");
            // Without a member type, plans with empty, null, 'ALL', 'N' or '无' vip_type qualify,
            // and parameters stays null. With one, plans for that type, 'ALL', 'Y' or '无' qualify,
            // so plans with a null vip_type are left out.
            if (string.IsNullOrEmpty(vipType))
            {
                strSql.AppendFormat(" and (t_rm_plan_master.vip_type = '' or t_rm_plan_master.vip_type ='ALL' or t_rm_plan_master.vip_type is null  or t_rm_plan_master.vip_type = 'N' or t_rm_plan_master.vip_type = '无' ) ");
            }
            else
            {
                strSql.Append(" and (t_rm_plan_master.vip_type = @vip_type or t_rm_plan_master.vip_type ='ALL'  or t_rm_plan_master.vip_type = 'Y' or t_rm_plan_master.vip_type = '无') ");
                parameters = new SQLiteParameter[] { new SQLiteParameter("@vip_type", vipType) };
            }
            return _posItemHelper.GetData(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 取得用于组商品搭赠单据的赠送的商品明细(如果有增量)
        /// </summary>
        /// <param name="plan_no"></param>
        /// <param name="rowid"></param>
        /// <returns></returns>
        public DataTable GetSendDetail(string plan_no, int rowid)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // The query returns the BARCODE and R rows of one detail group, left-joined to
                // items by trimmed code, so rows without a matching item keep null item columns.
                // para_id removes "BARCODE" and then every "R" from rule_para, so both "BARCODE2"
                // and "R2" give "2" and rows sharing a number can be paired.
                strSql.Append("select A.plan_no,A.rule_para,A.rule_val,B.item_no,B.item_name,B.unit_no,B.sale_price,REPLACE(REPLACE(A.rule_para,'BARCODE',''),'R','') as para_id from t_rm_plan_detail A left join t_bd_item_info B on trim(A.rule_val)=trim(B.item_no) ");
                // rowid is an int written into the SQL text, while plan_no is bound as a
                // parameter.
                strSql.AppendFormat(" where A.plan_no=@plan_no and A.row_id={0} and (A.rule_para like 'BARCODE%' or A.rule_para like 'R%') ", rowid);
                SQLiteParameter[] parameters = { 
                    new SQLiteParameter("@plan_no", plan_no)
                        };
                DataTable dtStatus = _posItemHelper.GetData(strSql.ToString(), parameters);
                return dtStatus;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 取得用于固定赠送的赠送的商品明细,不分组(如果有增量)
        /// </summary>
        /// <param name="plan_no"></param>
        /// <returns></returns>
        public DataTable GetSendDetail(string plan_no)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // Each BARCODE row of the plan becomes one output row. Its real_qty is read from
                // the row in the same group whose rule_para is 'R' followed by the row_id, and
                // stays null when no such row exists.
                strSql.Append("select plan1.item_no as item_no,plan1.real_qty as real_qty,B.item_name as item_name,B.unit_no as unit_no,B.sale_price as sale_price from ");
                strSql.Append("(select A.rule_val as item_no,");
                // || binds tighter than =, so the comparison is against 'R' joined with row_id;
                // for row_id 3 that is 'R3'.
                strSql.Append("(select rule_val from t_rm_plan_detail temp where temp.plan_no=A.plan_no and temp.row_id=A.row_id and temp.rule_para='R' || A.row_id) as real_qty ");
                strSql.Append(" from t_rm_plan_detail A ");
                // The left join by trimmed code keeps BARCODE rows whose item is missing, with
                // null name, unit and price.
                strSql.Append(" where A.plan_no=@plan_no and A.rule_para like 'BARCODE%') plan1 left join t_bd_item_info B on trim(plan1.item_no)=trim(B.item_no) ");
                SQLiteParameter[] parameters = { 
                    new SQLiteParameter("@plan_no", plan_no)
                        };
                DataTable dtStatus = _posItemHelper.GetData(strSql.ToString(), parameters);
                return dtStatus;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 取得赠送的商品明细(如果有增量)
        /// </summary>
        /// <param name="plan_no">单据号</param>
        /// <param name="range_flag">范围标志</param>
        /// <returns></returns>
        public DataTable GetMClsBrand(string plan_no, string range_flag)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // A range_flag of "C" reads classes from CLS rows, and any other value reads
                // brands from BRAND rows. A null range_flag throws on Equals.
                if (range_flag.Equals("C"))
                {
                    strSql.Append("select item_clsno as clsBrandNo,item_clsname as clsBrandName ");
                    // The inner join drops detail values with no matching class by trimmed number.
                    // Both branches use the aliases clsBrandNo and clsBrandName, so callers read
                    // either result the same way.
                    strSql.Append(" from t_rm_plan_detail detail inner join t_bd_item_cls cls on trim(detail.rule_val)=trim(cls.item_clsno) ");
                    strSql.Append(" where detail.plan_no=@plan_no and detail.rule_para like 'CLS%' ");
                }
                else
                {
                    strSql.Append("select brand.item_brandno as clsBrandNo,brand.item_brandname as clsBrandName ");
                    strSql.Append(" from t_rm_plan_detail detail inner join t_bd_item_brand brand on trim(detail.rule_val)=trim(brand.item_brandno) ");
                    strSql.Append(" where detail.plan_no=@plan_no and detail.rule_para like 'BRAND%' ");
                }
                SQLiteParameter[] parameters = { 
                    new SQLiteParameter("@plan_no", plan_no)
                        };
                DataTable dtStatus = _posItemHelper.GetData(strSql.ToString(), parameters);
                return dtStatus;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 取得用于整单对应固定赠送的单据
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="vipType"></param>
        /// <returns></returns>
        public DataTable GetPlanOfDM(string branchNo, string vipType)
        {
            StringBuilder strSql = new StringBuilder();
            SQLiteParameter[] parameters = null;
            // The filters are the same as in GetPlanOfPG, applied to DM plans, and each row also
            // carries the plan's range_flag.
            strSql.Append("select t_rm_plan_master.plan_no,t_rm_plan_master.range_flag,t_rm_plan_detail.row_id,t_rm_plan_detail.rule_para,t_rm_plan_detail.rule_val ");
            strSql.Append(" from t_rm_plan_master inner join t_rm_plan_detail on t_rm_plan_master.plan_no=t_rm_plan_detail.plan_no ");
            strSql.Append(" where (t_rm_plan_master.approve_flag = '1') and t_rm_plan_master.rule_no='DM' ");
            strSql.Append(" and (substr(t_rm_plan_master.week, strftime('%w', datetime('now','localtime')) + 1, 1) = '1') ");
            strSql.Append(" and (date('now','localtime') between date(begin_date) and date(end_date)) ");
            // The member type rules match GetPlanOfPG: no type means no parameter and the empty,
            // null, 'ALL', 'N' or '无' set; a type means that type, 'ALL', 'Y' or '无'.
            if (string.IsNullOrEmpty(vipType))
            {
                strSql.AppendFormat(" and (t_rm_plan_master.vip_type = '' or t_rm_plan_master.vip_type ='ALL' or t_rm_plan_master.vip_type is null  or t_rm_plan_master.vip_type = 'N' or t_rm_plan_master.vip_type = '无' ) ");
            }
            else
            {
                strSql.Append(" and (t_rm_plan_master.vip_type = @vip_type or t_rm_plan_master.vip_type ='ALL'  or t_rm_plan_master.vip_type = 'Y' or t_rm_plan_master.vip_type = '无') ");
                parameters = new SQLiteParameter[] { new SQLiteParameter("@vip_type", vipType) };
            }
            string strSqlText = strSql.ToString();
            return _posItemHelper.GetData(strSqlText, parameters);
        }

        /// <summary>
        /// 取得用于特价的单据
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="where">取得某些特价形式</param>
        public DataTable GetSpecPriceOfSpecialType(string branchNo, string where)
        {
            // The plan window is compared with the full local date and time rather than the date
            // only. Rows with a null or blank begin_time apply all day; otherwise the current
            // HH:MM:SS must fall between begin_time and end_time as text. The inner join drops
            // special-price rows whose item is missing.
            string strSql = @"select t_rm_spec_price.*,t_bd_item_info.item_name from t_rm_spec_price 
                           join t_bd_item_info on  t_rm_spec_price.item_no =t_bd_item_info.item_no 
                           where trim(branch_no) = @branch_no  AND datetime('now', 'localtime')
                            BETWEEN start_date AND end_date                                                                          
                            AND ( substr(week,strftime('%w','now','localtime')+1,1)='1')
                            AND trim(special_type) in ({0}) and (begin_time is null or trim(begin_time) ='' or (begin_time is not null and 
trim(begin_time) !='' and 
strftime('%H:%M:%S','now','localtime') between begin_time and end_time
)) ";
           // where is written into the IN list by string.Format, so the caller passes the codes
           // already quoted, as in "'1','2'".
           return _posItemHelper.GetData(string.Format(strSql, where), new SQLiteParameter[] { new SQLiteParameter("@branch_no", branchNo) });
        }


        /// <summary>
        /// 取得用于商品买赠的单据
        /// </summary>
        /// <param name="branchNo"></param>
        public DataTable GetSpecPriceOfPG(string branchNo)
        {
            // For special_type 'D', the left join keeps special-price rows whose item is missing,
            // with a null item_name. The time window rule is the same as in
            // GetSpecPriceOfSpecialType.
            string strSql = @"SELECT  item.item_name,spec.*
                            FROM    t_rm_spec_price spec left join t_bd_item_info item on spec.item_no=item.item_no
                            WHERE  trim(branch_no) = @branch_no  AND datetime('now', 'localtime')
                            BETWEEN start_date AND end_date                                                                          
                            AND ( substr(week,strftime('%w','now','localtime')+1,1)='1')
                            AND trim(special_type)='D' and (begin_time is null or trim(begin_time) ='' or (begin_time is not null and 
trim(begin_time) !='' and 
strftime('%H:%M:%S','now','localtime') between begin_time and end_time
)) ";
            return _posItemHelper.GetData(strSql, new SQLiteParameter[] { new SQLiteParameter("@branch_no", branchNo) });
        }

        /// <summary>
        /// 获取满价赠特价单 
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public DataTable GetSpecPriceOfPF(string branchNo)
        {
            // The item table is joined twice: once for the priced item and once, as zsitem, for
            // gift_item matched against the trimmed item number. Both joins are inner, so a row
            // whose item or gift item is missing is dropped.
            string strSql = @"select t_rm_spec_price.*,item.item_name,zsitem.item_name as gift_itemName from t_rm_spec_price 
                                    join t_bd_item_info item on  t_rm_spec_price.item_no =item.item_no 
                                    JOIN t_bd_item_info zsitem ON trim(zsitem.item_no)= t_rm_spec_price.gift_item 
                                    where trim(branch_no) = @branch_no  AND datetime('now', 'localtime')
                            BETWEEN start_date AND end_date                                                                          
                            AND (substr(week,strftime('%w','now','localtime')+1,1)='1')
                            AND trim(special_type) ='3' and (begin_time is null or trim(begin_time) ='' or (begin_time is not null and 
trim(begin_time) !='' and 
strftime('%H:%M:%S','now','localtime') between begin_time and end_time
)) ";
            return _posItemHelper.GetData(strSql, new SQLiteParameter[] { new SQLiteParameter("@branch_no", branchNo) });
        }

        /// <summary>
        /// 获取交易额特价 
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="totSaleAmt"></param>
        /// <returns></returns>
        public DataTable GetSpecPriceOfPH(string branchNo, decimal totSaleAmt)
        {
            // Only special_type '9' rows whose reach_val is at or below the given total are
            // returned. For a total of 150, thresholds 100 and 150 qualify but 200 does not.
            string strSql = @"select t_rm_spec_price.*,t_bd_item_info.item_name from t_rm_spec_price 
                                    join t_bd_item_info on  t_rm_spec_price.item_no =t_bd_item_info.item_no 
                                    where trim(branch_no) = @branch_no  AND datetime('now', 'localtime')
                            BETWEEN start_date AND end_date                                                                          
                            AND ( substr(week,strftime('%w','now','localtime')+1,1)='1')
                            AND trim(special_type) ='9' AND reach_val<={0} and (begin_time is null or trim(begin_time) ='' or (begin_time is not null and 
trim(begin_time) !='' and 
strftime('%H:%M:%S','now','localtime') between begin_time and end_time
)) ";
            // totSaleAmt is written into the SQL text by string.Format, while branchNo is bound as
            // a parameter.
            return _posItemHelper.GetData(string.Format(strSql, totSaleAmt), new SQLiteParameter[] { new SQLiteParameter("@branch_no", branchNo) });
        }
    }
}
