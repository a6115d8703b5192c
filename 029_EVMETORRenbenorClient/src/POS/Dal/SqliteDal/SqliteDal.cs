/*
 * Data access for the point-of-sale client over two SQLite helpers: one for reference data
 * (members, member types, branches, item classes, items, prices) and one for sales records. Read
 * methods build parameterised SQL, run it through the reference-data helper and return a DataTable
 * or a single value. Some paged readers load every match and copy one window of rows, while
 * GetItemClsPage pages inside the SQL with limit and offset. The save methods write each sale or
 * payment row through the sales helper inside a transaction the caller opens with BeginSaleTrans
 * and then commits or rolls back.
 */
using EVMETOR.Renbenor.DAL;
using SqlLiteTranParm = EVMETOR.FOOD.DalHelper.SqlLiteTranParm;
using SqliteHelper = EVMETOR.FOOD.DalHelper.SqliteHelper;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Text;
namespace EVMETOR.Renbenor.Client.POS.Dal.SqliteDal
{
    /// <summary>
    /// 提供对前台数据库的访问，此类中方法的实现也只能访问前台
    /// </summary>
    public partial class SqliteDal
    {
        /// <summary>
        /// Set only by the constructor; every member, member-type, branch, item-class and item
        /// query in this file runs through this helper.
        /// </summary>
        private SqliteHelper _posItemHelper;//前台基础资料数据库访问
        /// <summary>
        /// Set only by the constructor; the flow inserts and BeginSaleTrans use this helper, so a
        /// transaction passed to SaveSaleFlow or SavePayFlow should come from BeginSaleTrans.
        /// </summary>
        private SqliteHelper _posSaleHelper;//前台销售数据库访问

        #region 会员及货品
        /// <summary>
        /// 根据券账号，手机号码等取会员资料
        /// </summary>
        public System.Data.DataTable GetVipInfo(string cardId)
        {
            // The member row is joined to its type with both codes trimmed, so padded codes still
            // match. Only members whose validity window contains the current local time are
            // returned. One exact value is checked against six identifier columns at once, so the
            // result can hold several members, up to 100 rows.
            string sql = " select  b.type_name,consum_amt, b.sale_way, b.saving_flag, b.discount,b.price_type,\r\n" +
                               "                               a.card_type, a.ralvibex_num, a.dec_num, a.use_num, a.pass,a.card_id, a.card_no,a.sav_start_date,\r\n " +
                               "                               a.residual_amt,a.live_place,a.mobile,a.vip_tel,a.sav_end_date,b.ralvibex_amt,b.sale_amt,\r\n" +
                               "                               a.now_ralvibex_num,a.memo, a.vip_add,b.item_flag,b.ralvibex_flag,a.father_card,a.vip_email,\r\n" +
                               "                               a.vip_name, a.card_status, a.bth_flag, a.birthday,a.vip_start_date,a.vip_end_date\r\n" +
                               "                               from t_rm_vip_info a,t_rm_vip_type b \r\n" +
                               "                               where trim(b.type_id) = trim(a.card_type) and datetime('now','localtime') between vip_start_date and vip_end_date and (a.card_id = @card_id\r\n" +
                               "                               or card_no = @card_id " +
                               "or mobile=@card_id or vip_tel=@card_id or vip_name = @card_id  or ifnull(vip_rem,'')=@card_id) limit 100";
            // The single @card_id parameter is bound to every comparison in the SQL, so the same
            // input is tried as card id, card number, mobile, phone, name and remark.
            SQLiteParameter[] parameters = new SQLiteParameter[] { new SQLiteParameter("@card_id", cardId) };
            return _posItemHelper.GetData(sql, parameters);
        }

        /// <summary>
        /// 按照like参数查询会员
        /// </summary>
        public System.Data.DataTable GetVipInfoLike(string cardId)
        {
            // Same columns and validity filter as GetVipInfo, but each of the six columns is
            // matched with like, so a partial value such as part of a phone number is enough.
            string sql = " select  b.type_name,consum_amt, b.sale_way, b.saving_flag, b.discount,b.price_type,\r\n" +
                               "                               a.card_type, a.ralvibex_num, a.dec_num, a.use_num, a.pass,a.card_id, a.card_no,a.sav_start_date,\r\n " +
                               "                               a.residual_amt,a.live_place,a.mobile,a.vip_tel,a.sav_end_date,b.ralvibex_amt,b.sale_amt,\r\n" +
                               "                               a.now_ralvibex_num,a.memo, a.vip_add,b.item_flag,b.ralvibex_flag,a.father_card,a.vip_email,\r\n" +
                               "                               a.vip_name, a.card_status, a.bth_flag, a.birthday,a.vip_start_date,a.vip_end_date\r\n" +
                               "                               from t_rm_vip_info a,t_rm_vip_type b \r\n" +
                               "                               where trim(b.type_id) = trim(a.card_type) and datetime('now','localtime') between vip_start_date and vip_end_date and (a.card_id like @card_id\r\n" +
                               "                               or card_no like @card_id or mobile like @card_id or vip_tel like @card_id or vip_name like @card_id or ifnull(vip_rem,'') like @card_id) limit 100";
            // The input is wrapped in % on both sides for a contains-match. For example, "138"
            // becomes "%138%". Any % or _ the user types also acts as a wildcard.
            SQLiteParameter[] parameters = new SQLiteParameter[] { new SQLiteParameter("@card_id", "%" + cardId + "%") };
            return _posItemHelper.GetData(sql, parameters);
        }

        /// <summary>
        /// 根据券账号取会员资料
        /// </summary>
        public System.Data.DataTable GetVipInfoID(string cardId)
        {
            // Returns the full profile for one card. Unlike GetVipInfo, there is no validity-date
            // filter, so expired members are still found. The stored card_id is trimmed before an
            // exact comparison, and limit 1 keeps at most one row.
            string sql = " select  b.type_name, consum_amt,b.sale_way, b.saving_flag, b.discount,b.price_type,\r\n" +
                               "                               a.card_type, a.ralvibex_num, a.dec_num, a.use_num, a.pass,a.card_id, a.card_no,a.sav_start_date,\r\n " +
                               "                               a.residual_amt,a.live_place,a.mobile,a.vip_tel,a.sav_end_date,b.ralvibex_amt,b.sale_amt,\r\n" +
                               "                               a.now_ralvibex_num,a.memo, a.vip_add,b.item_flag,b.ralvibex_flag,a.father_card,a.vip_email,\r\n" +
                               "                               a.vip_name, a.card_status, a.bth_flag, a.birthday,a.vip_start_date,a.vip_end_date,\r\n" +
                               "                               a.vip_sex,a.consum_count,a.branch_no as branch_no ,a.vip_credentials,a.vip_work,a.vip_intent,a.degree,a.vip_zip,a.marriage,\r\n" +
                               "                               a.social_id,a.nation,a.live_place,a.vip_add,a.homeplace,a.reg_place,a.salary_level,\r\n" +
                               "                               a.weight,a.height,a.salary_level,a.blood_type,a.favor,a.annex_property1,a.annex_property2,\r\n" +
                               "                                a.annex_property3,a.annex_property4,a.annex_property5,a.annex_property6,a.annex_property7,\r\n" +
                               "                                a.annex_property8,a.annex_property9,a.annex_property10,vip_spec_date1,vip_spec_date2,vip_spec_date3\r\n" +
                               "                               from t_rm_vip_info a,t_rm_vip_type b \r\n" +
                               "                               where trim(b.type_id) = trim(a.card_type) and trim(a.card_id) = @card_id limit 1 ";

            // The parameter value is not trimmed, so a caller passing padded input will not match
            // the trimmed column.
            SQLiteParameter[] parameters = new SQLiteParameter[] { new SQLiteParameter("@card_id", cardId) };
            return _posItemHelper.GetData(sql, parameters);

        }

        /// <summary>
        /// 根据其它信息获取会员列表
        /// </summary>
        /// <param name="strInput">查询内容</param>
        /// <returns></returns>
        public System.Data.DataTable GetVipListByOther(string strInput)
        {
            // Short member list for a search screen. It matches a contains-pattern against card
            // id, card number, name, phone, social id, mobile, email and remark. There is no date
            // filter, and the type join compares the codes without trimming.
            string sql = " select  b.type_name,  a.card_type, a.card_id, a.pass, a.card_no,\r\n" +
                               "                               a.live_place,a.mobile,a.vip_tel,a.vip_name, a.card_status,a.vip_email, \r\n" +
                               "                               a.birthday,a.vip_start_date,a.vip_end_date\r\n" +
                               "                               from t_rm_vip_info a,t_rm_vip_type b \r\n" +
                               "                               where b.type_id = a.card_type and \r\n" +
                               "                               (a.card_id like @strInput or a.card_no like @strInput or a.vip_name like @strInput or a.vip_tel like @strInput or a.social_id like @strInput or a.mobile like @strInput or a.vip_email like @strInput or ifnull(vip_rem,'') like @strInput) limit 100  ";

            // Wrapping in % makes every listed column a substring match, and limit 100 caps the
            // list.
            SQLiteParameter[] parameters = new SQLiteParameter[] { new SQLiteParameter("@strInput", "%" + strInput + "%") };
            return _posItemHelper.GetData(sql, parameters);
        }


        /// <summary>
        ///  会员是否存在
        /// </summary>
        /// <param name="strInput">卡号</param>
        /// <returns></returns>
        public Boolean VipExist(string strInput)
        {
            // Exact card_id lookup that also needs a matching member type row; a member whose type
            // code has no row in t_rm_vip_type counts as absent.
            string sql = " select 1\r\n" +
                               "                               from t_rm_vip_info a,t_rm_vip_type b \r\n" +
                               "                               where b.type_id = a.card_type and \r\n" +
                               "                               (a.card_id = @strInput ) limit 1";
            // A match makes the query return the constant 1.
            object obj = _posItemHelper.GetSingle(sql, new SQLiteParameter("@strInput", strInput));

            // The method reports true only when TryInt turns the returned value into a positive
            // number, which the constant 1 from a found row gives.
            return obj.TryInt() > 0;
        }


        /// <summary>
        ///  其他查询条件会员是否存在
        /// </summary>
        /// <param name="strInput">查询内容</param>
        /// <returns></returns>
        public Boolean VipOtherExist(string strInput)
        {
            // Same columns as GetVipListByOther except the remark, matched by contains-pattern, so
            // a true result means at least one member would appear for that search text.
            string sql = " select 1\r\n" +
                               "                               from t_rm_vip_info a,t_rm_vip_type b \r\n" +
                               "                               where b.type_id = a.card_type and \r\n" +
                               "                                (a.card_id like @strInput or a.card_no like @strInput or a.vip_name like @strInput or a.vip_tel like @strInput or a.social_id like @strInput or a.mobile like @strInput or a.vip_email like @strInput )  limit 1";
            // The % wrapping matches the list query, so this check and GetVipListByOther agree on
            // what counts as a hit, apart from the remark column.
            object obj = _posItemHelper.GetSingle(sql, new SQLiteParameter("@strInput", "%" + strInput + "%"));

            return obj.TryInt() > 0;
        }



        /// <summary>
        /// 根据会员类型,从会员类型表里去类型信息
        /// </summary>
        /// <param name="card_type">类型编号</param>
        public DataTable GetVipTypeInfo(string card_type)
        {

            // Returns every column of the type rows whose type_id equals the code exactly, with no
            // trimming, unlike the trimmed joins in the member queries.
            string sql = " select  * from t_rm_vip_type\r\n" +
                               "                               where type_id = @card_type ";
            SQLiteParameter[] parameters = new SQLiteParameter[] { new SQLiteParameter("@card_type", card_type) };
            return _posItemHelper.GetData(sql, parameters);

        }

        /// <summary>
        /// 卡类型列表
        /// </summary>
        public DataTable GetListVipType()
        {
            // Builds a display label by putting the trimmed code in brackets before the name. For
            // example, code " 01 " with name "Gold" becomes "[01]Gold". The trimmed code is
            // returned beside it as the value.
            string sql = " select trim(type_id) as type_id,'[' || trim(type_id) || ']' || type_name as type_name  from t_rm_vip_type";
            return _posItemHelper.GetData(sql);
        }

        public string GetTradeTypeBranch(string branchNo)
        {
            // Reads the trade_type of one branch; SIString.TryStr turns whatever GetSingle returns
            // into the string the caller gets.
            return SIString.TryStr(_posItemHelper.GetSingle("select trade_type from t_bd_branch_info where branch_no = @branchNo limit 1", new SQLiteParameter("@branchNo", branchNo)));
        }

        public string GetVipBranchClsNo(string cardId)
        {
            // The inner select finds the member's branch, and the outer one reads that branch's
            // class. In SQLite a scalar subquery yields its first row, so only one branch is used
            // even if card_id repeats.
            return SIString.TryStr(_posItemHelper.GetSingle("select branch_clsno from t_bd_branch_info where branch_no = (select branch_no from t_rm_vip_info where card_id = @cardId)", new SQLiteParameter("@cardId", cardId)));
        }
        #endregion
        #region 商品分页处理
        /// <summary>
        /// 获取指定显示类别下的分页商品信息(商品名称排序)
        /// </summary>
        /// <param name="itemclsno">指定的商品分类</param>
        /// <param name="iStartPosition">起始位置</param>
        /// <param name="pageSize">一频显示的个数</param>
        /// <param name="count">返回总共个数</param>
        /// <param name="isDisplayPrice">是否显示价格</param>
        /// <param name="isOrderByName">是否按照商品名称排序</param>
        /// <returns>DataTable</returns>
        public System.Data.DataTable GetItemPage(string branchNo, string itemclsNo, int iStartPosition, int pageSize, out int count, bool isDisplayPrice, bool isOrderByName)
        {
            // Two query shapes share the same filter. The price form adds the unit name (falling
            // back to the raw unit code) and the branch price (falling back to the item's own sale
            // price).
            string strSql = "";
            if (isDisplayPrice == true)
            {
                // The unit join only looks at base codes of type 'UN'. The sale_flag test sits in
                // the where clause on the left-joined price table, so items with no branch price
                // row still pass because the flag is null.
                strSql = " select t_bd_item_info.item_no,t_bd_item_info.item_name,ifnull(t_bd_base_code.code_name ,t_bd_item_info.unit_no) as unit_no,\r\n" +
                               "                               ifnull(t_pc_branch_price.sale_price,t_bd_item_info.sale_price)as sale_price from t_bd_item_info \r\n" +
                               "                               left join t_pc_branch_price on (t_bd_item_info.item_no = t_pc_branch_price.item_no and t_pc_branch_price.branch_no = @branch_no)\r\n" +
                               "                               left join t_bd_base_code on(t_bd_base_code.type_no='UN' and t_bd_base_code.code_id = t_bd_item_info.unit_no)\r\n" +
                               "                               where t_bd_item_info.item_clsno like @item_clsno and (t_pc_branch_price.sale_flag = '0' or t_pc_branch_price.sale_flag = '' or t_pc_branch_price.sale_flag is null)  ";
            }
            else
            {
                strSql = " select t_bd_item_info.item_no,t_bd_item_info.item_name from t_bd_item_info \r\n" +
                               "                               left join t_pc_branch_price on (t_bd_item_info.item_no = t_pc_branch_price.item_no and t_pc_branch_price.branch_no = @branch_no)\r\n" +
                               "                               where t_bd_item_info.item_clsno like @item_clsno and (t_pc_branch_price.sale_flag = '0' or t_pc_branch_price.sale_flag = '' or t_pc_branch_price.sale_flag is null)  ";
            }

            //排序
            if (isOrderByName == true)//通过商品名称排序
            {
                // Both select strings end in spaces, so appending the order clause needs no
                // separator. Without this clause the window taken below would be in no fixed
                // order.
                strSql = strSql + "order by t_bd_item_info.item_name ";
            }
            else//通过商品代码排序
            {
                strSql += " order by t_bd_item_info.item_no ";
            }
            //得到每页要显示的数据

            SQLiteParameter[] parameters = new SQLiteParameter[]{
                new SQLiteParameter("@item_clsno",itemclsNo+"%"),                
                new SQLiteParameter("@branch_no",branchNo)
            };
            // The whole matching set is loaded; paging happens in memory below rather than in SQL.
            DataTable dt = _posItemHelper.GetData(strSql, parameters);

            // Clone copies only the schema, giving an empty table with the same columns to receive
            // the page.
            DataTable result = dt.Clone();

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // iStartPosition is a zero-based row offset, not a page number. For example, start
                // 20 with pageSize 10 copies rows 20 to 29. A start beyond the end yields an empty
                // page.
                if (i >= iStartPosition && i < (iStartPosition + pageSize))
                {
                    result.ImportRow(dt.Rows[i]);
                }
            }
            // count is the total number of matches before paging, so the caller can work out how
            // many pages there are.
            count = dt.Rows.Count;
            return result;
        }
        #region 货品分类14.3Client新加 最高.次高.末级
        /// <summary>
        /// 获得指定商品的门类结构下的货品分类
        /// </summary>
        /// <param name="itemclsNo">指定的商品分类代码</param>
        /// <param name="pageIndex">当前分页的面数</param>
        /// <param name="pageSize">一页显示的个数</param>
        /// <param name="count">返回总共个数</param>
        /// <returns>DataTable</returns>
        public DataTable GetClsPage(string itemclsNo, int pageIndex, int pageSize, out int count)
        {
            // The prefix match includes the class itself as well as every class nested under it,
            // ordered by code.
            string strSql = " select item_clsno,item_clsname from t_bd_item_cls where item_clsno like @item_clsno order by item_clsno asc";
            SQLiteParameter[] parameters = new SQLiteParameter[]{
                new SQLiteParameter("@item_clsno",itemclsNo+"%")
            };
            DataTable dt = _posItemHelper.GetData(strSql, parameters);

            DataTable result = dt.Clone();

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Unlike GetItemPage, this takes a zero-based page number. For example, pageIndex
                // 2 with pageSize 8 copies rows 16 to 23.
                if (i >= pageIndex * pageSize && i < (pageIndex * pageSize + pageSize))
                {
                    result.ImportRow(dt.Rows[i]);
                }
            }
            count = dt.Rows.Count;
            return result;
        }

        /// <summary>
        /// 获得商品的门类结构下的所有最高分类
        /// </summary>
        /// <param name="pageIndex">当前分页的面数</param>
        /// <param name="pageSize">一页显示的个数</param>
        /// <param name="count">返回总共个数</param>
        /// <returns>DataTable</returns>
        public DataTable GetBigClsPage(int pageIndex, int pageSize, out int count)
        {
            // Top-level classes are those whose trimmed code is exactly two characters long.
            string strSql = "  select item_clsno,item_clsname from t_bd_item_cls where  length(ltrim(rtrim(item_clsno))) =2  order by item_clsno asc ";
            DataTable dt = _posItemHelper.GetData(strSql);

            DataTable result = dt.Clone();

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Same in-memory window as GetClsPage; count below is the total number of
                // top-level classes.
                if (i >= pageIndex * pageSize && i < (pageIndex * pageSize + pageSize))
                {
                    result.ImportRow(dt.Rows[i]);
                }
            }
            count = dt.Rows.Count;
            return result;
        }


        #endregion
        #endregion

        #region PosSys5.0新加 二级分类 三级分类 货品3类 分别拿数据
        /// <summary>
        /// 获取指定显示类别下的分页商品信息(商品名称排序)
        /// </summary>
        /// <param name="itemclsNo">指定的商品分类，0表示大类,1表示子类 2表示具体</param>
        /// <param name="pageSize">一频显示的个数</param>
        /// <param name="totalCount">返回总共个数</param>
        /// <param name="isOrderByName">是否按照商品名称排序</param>
        /// <returns>DataTable</returns>
        public DataTable GetItemClsPage(string branchNo, string itemclsNo, int pageIndex, int pageSize, bool isOrderByName, string tableType, ref object totalCount)
        {
            // tableType picks one of four queries: "ClsBig", "ClsSmall", "Item" or "Hot". Any
            // other value leaves dt null and does not assign totalCount, so the caller's value
            // stays. Each branch runs a count first and then one page.
            try
            {
                System.Text.StringBuilder strSql = new System.Text.StringBuilder();
                string strWhere = "";
                string strOrder = "";
                DataTable dt = null;
                if (tableType.Equals("ClsBig"))
                {
                    // Top-level classes are the two-character codes, further limited to classes
                    // flagged for display.
                    strWhere = " and length(trim(item_clsno))=2 and display_flag='1' ";
                    strOrder = " order by item_clsno ";
                    SqlLiteTranParm parm = new SqlLiteTranParm();
                    // Count and page share the same where text, so totalCount always describes the
                    // same set that is being paged.
                    parm.CommandText = string.Format("select count(1) from t_bd_item_cls where 1=1 {0} ", strWhere);
                    totalCount = _posItemHelper.GetSingle(parm);
                    // Format slots: {0} is the filter, {3} the ordering, {1} the limit and {2} the
                    // offset. For example, pageIndex 3 with pageSize 12 gives limit 12 offset 36.
                    // The order clause must come before limit for SQLite to accept it.
                    strSql.AppendFormat("select item_clsno,item_clsname from t_bd_item_cls where 1=1 {0} {3} limit {1} offset {2} ", strWhere, pageSize, pageIndex * pageSize, strOrder);
                    parm.CommandText = strSql.ToString();
                    dt = _posItemHelper.GetData(parm);
                }
                else if (tableType.Equals("ClsSmall"))
                {
                    strWhere = " and trim(item_clsno) like @item_clsno and display_flag='1'";
                    strOrder = " order by item_clsno ";
                    SqlLiteTranParm parm = new SqlLiteTranParm();
                    parm.CommandText = string.Format("select count(1) from t_bd_item_cls where 1=1 {0} ", strWhere);
                    // The same parameter object is reused for the page query, so the @item_clsno
                    // value added here also serves the second statement.
                    parm.SqlParam = new List<SQLiteParameter>();
                    // Prefix match on the trimmed class code, so subclasses at any depth under
                    // itemclsNo are included.
                    parm.SqlParam.Add(new SQLiteParameter("@item_clsno", string.Format("{0}%", itemclsNo)));
                    totalCount = _posItemHelper.GetSingle(parm);
                    strSql.AppendFormat("select item_clsno,item_clsname from t_bd_item_cls where 1=1 {0} {3} limit {1} offset {2} ", strWhere, pageSize, pageIndex * pageSize, strOrder);
                    parm.CommandText = strSql.ToString();
                    dt = _posItemHelper.GetData(parm);
                }
                //货品查询
                else if (tableType.Equals("Item"))
                {
                    // Items must be in the class prefix, be flagged for display and not be stopped
                    // for sale at this branch, where a missing price row counts as '0'. Items
                    // whose combine_sta is '4' or '6' are left out.
                    strWhere = " and trim(A.item_clsno) like @item_clsno and (ifnull(B.sale_flag,'0')='0') and A.display_flag='1' and A.combine_sta <>'4' and A.combine_sta <>'6' ";
                    if (EVMETOR.Renbenor.Common.Global.GParam.ItemDisplayPrice
                        && EVMETOR.Renbenor.Common.Global.GParam.ItemSortByPrice)
                    {
                        // Price ordering applies only when the global settings both display and
                        // sort by price. The branch price is used when present, and item_no breaks
                        // ties so the pages stay stable.
                        strOrder = " order by ifnull(B.sale_price,A.sale_price ), A.item_no";
                    }
                    else
                    {
                        strOrder = " order by A.item_no ";
                    }
                    SqlLiteTranParm parm = new SqlLiteTranParm();
                    // The count query carries the same join as the page query because the where
                    // clause refers to B.sale_flag, so both statements need @branch_no.
                    parm.CommandText = string.Format("select count(1) from t_bd_item_info A left join t_pc_branch_price B on (A.item_no = B.item_no and B.branch_no=@branch_no) where 1=1 {0} ", strWhere);
                    parm.SqlParam = new List<SQLiteParameter>();
                    parm.SqlParam.Add(new SQLiteParameter("@item_clsno", string.Format("{0}%", itemclsNo)));
                    parm.SqlParam.Add(new SQLiteParameter("@branch_no", branchNo));
                    totalCount = _posItemHelper.GetSingle(parm);
                    // Multiplying by 1.00 makes SQLite return the chosen price as a real number,
                    // so the column reads as a decimal value.
                    strSql.Append("select A.item_rem,A.item_no as item_no,A.item_name as item_name,A.unit_no as unit_no,ifnull(B.sale_price,A.sale_price )*1.00 as sale_price ");
                    strSql.Append(" from t_bd_item_info A left join t_pc_branch_price B on (A.item_no = B.item_no and B.branch_no=@branch_no) ");
                    strSql.AppendFormat(" where 1=1 {0} {3} limit {1} offset {2} ", strWhere, pageSize, pageIndex * pageSize, strOrder);
                    parm.CommandText = strSql.ToString();
                    dt = _posItemHelper.GetData(parm);
                }
                else if (tableType.Equals("Hot"))
                {
                    SqlLiteTranParm parm = new SqlLiteTranParm();
                    // totalCount is the number of rows in t_sys_plukey, whether or not each one
                    // matches an item.
                    parm.CommandText = string.Format("select count(1) from t_sys_plukey "
                        );
                    totalCount = _posItemHelper.GetSingle(parm);
                    strSql.Append("select A.item_no as item_no,A.item_name as item_name,A.unit_no as unit_no,ifnull(B.sale_price,A.sale_price) as sale_price ");
                    strSql.Append(" from t_bd_item_info A left join t_pc_branch_price B on (A.item_no = B.item_no and B.branch_no=@branch_no) ");
                    // Paging is applied to t_sys_plukey inside the subquery, and items are then
                    // picked by trimmed item_no. A page can therefore hold fewer rows than
                    // pageSize when an entry has no item, and the outer query has no order of its
                    // own.
                    strSql.AppendFormat(" where trim(A.item_no) in (select item_no from t_sys_plukey "
                        + "{0}"
                        + "limit {1} offset {2}) ",
                        "",
                        pageSize,
                        pageIndex * pageSize
                        );
                    parm.CommandText = strSql.ToString();
                    parm.SqlParam = new List<SQLiteParameter>();
                    parm.SqlParam.Add(new SQLiteParameter("@branch_no", branchNo));
                    dt = _posItemHelper.GetData(parm);
                }
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion


        /// <summary>
        /// 构造方法：提供 前台端基础资料数据库访问类及前台端交易数据库访问类
        /// </summary>
        /// <param name="itemHelper">前台端基础资料数据库访问类</param>
        /// <param name="saleHelper">前台端交易数据库访问类</param>
        public SqliteDal(SqliteHelper itemHelper, SqliteHelper saleHelper)
        {
            // Both helpers are kept as given; this class does not open or dispose them.
            _posItemHelper = itemHelper;
            _posSaleHelper = saleHelper;
        }


        /// <summary>
        /// 提供 前台端基础资料数据库访问类
        /// </summary>
        public SqliteHelper GetItemHelper()
        {
            // Exposes the reference-data helper so callers can run queries this class does not
            // provide.
            return _posItemHelper;
        }

        /// <summary>
        /// 前台端交易数据库访问类
        /// </summary>
        public SqliteHelper GetSaleHelper()
        {
            // Exposes the sales helper so callers can run their own sales-side statements.
            return _posSaleHelper;
        }

        #region 事务开启
        /// <summary>
        /// 开启前台端基础资料事务
        /// </summary>
        public IDbTransaction BeginItemTrans()
        {
            // Opens a transaction on the reference-data helper; it cannot cover the flow inserts,
            // which run on the sales helper.
            return _posItemHelper.BeginSQLTrans();
        }

        /// <summary>
        /// 开启前台端交易事务
        /// </summary>
        public IDbTransaction BeginSaleTrans()
        {
            // Callers pass the transaction returned here to SaveSaleFlow and SavePayFlow, then
            // commit or roll back themselves; this class never does either.
            return _posSaleHelper.BeginSQLTrans();

        }
        #endregion

        #region 保存销售、付款流水
        /// <summary>
        /// 保存销售流水
        /// </summary>
        public int SaveSaleFlow(List<t_rm_saleflow> listSaleflow, IDbTransaction iTrans)
        {
            // The insert text is built once, while a fresh parameter array is built for each row.
            string sql = GetSaleInsertSql();
            int iCnt = 0;
            foreach (t_rm_saleflow model in listSaleflow)
            {
                // Adds up the row counts ExecuteSql returns, so an empty list gives 0. A
                // transaction that is not a SQLiteTransaction becomes null through the as cast.
                iCnt = iCnt + _posSaleHelper.ExecuteSql(sql, GetSaleInsertParamete(model), iTrans as SQLiteTransaction);
            }
            return iCnt;

        }

        /// <summary>
        /// 保存付款流水
        /// </summary>
        public int SavePayFlow(List<t_rm_payflow> listPayflow, IDbTransaction iTrans)
        {
            // Pairs GetPayInsertSql with GetPayInsertParamete for each row, in the same shape as
            // SaveSaleFlow; the sum of affected rows is returned.
            string sql = GetPayInsertSql();
            int iCnt = 0;
            foreach (t_rm_payflow model in listPayflow)
            {
                iCnt = iCnt + _posSaleHelper.ExecuteSql(sql, GetPayInsertParamete(model), iTrans as SQLiteTransaction);
            }
            return iCnt;

        }
        /// <summary>
        /// 保存销售流水的实际插入语句
        /// </summary>
        public string GetSaleInsertSql()
        {

            // Lists 34 columns. Every @name in the values list must match a parameter built in
            // GetSaleInsertParamete, because binding is by name, not by position.
            StringBuilder sb_sql = new StringBuilder();
            sb_sql.Append("insert into t_rm_saleflow(");
            sb_sql.Append("sale_money,sell_way,oper_id,sale_man,oper_date,shift_no,com_flag,spec_flag,pref_amt,in_price,flow_id,ralvibex_num,dec_rate,card_id,card_no,certificateno,pro_id,clss_rate,Brand_rate,sale_rate,sale_duty_rate,plan_no,flow_no,branch_no,item_no,source_price,sale_price,cost_price,sale_qnty,serials_no,gift_msg,maf_price_memo,maf_add_price,ranking_no");
            sb_sql.Append(") values (");
            sb_sql.Append("@sale_money,@sell_way,@oper_id,@sale_man,@oper_date,@shift_no,@com_flag,@spec_flag,@pref_amt,@in_price,@flow_id,@ralvibex_num,@dec_rate,@card_id,@card_no,@certificateno,@pro_id,@clss_rate,@Brand_rate,@sale_rate,@sale_duty_rate,@plan_no,@flow_no,@branch_no,@item_no,@source_price,@sale_price,@cost_price,@sale_qnty,@serials_no,@gift_msg,@maf_price_memo,@maf_add_price,@ranking_no");
            sb_sql.Append(") ");
            return sb_sql.ToString();
        }

        /// <summary>
        /// 获取销售流水的插入参数
        /// </summary>
        /// <param name="model">销售流水实体</param>
        public SQLiteParameter[] GetSaleInsertParamete(t_rm_saleflow model)
        {
            // The array order differs from the column order in the SQL, which is fine for named
            // binding. The index assignments below, however, depend on this exact order: 30
            // (certificateno) and 33 (ranking_no) are set inline here, and every other index is
            // filled below.
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@sale_money", DbType.Decimal,9),
					new SQLiteParameter("@sell_way", DbType.String,1),
					new SQLiteParameter("@oper_id", DbType.String,6),
					new SQLiteParameter("@sale_man", DbType.String,6),
					new SQLiteParameter("@oper_date", DbType.DateTime,8),
					new SQLiteParameter("@shift_no", DbType.String,9),
					new SQLiteParameter("@com_flag", DbType.String,1),
					new SQLiteParameter("@spec_flag", DbType.String,10),
					new SQLiteParameter("@pref_amt", DbType.Decimal,9),
					new SQLiteParameter("@in_price", DbType.Decimal,9),
					new SQLiteParameter("@flow_id", DbType.Decimal,5),
					new SQLiteParameter("@ralvibex_num", DbType.Decimal,9),
					new SQLiteParameter("@dec_rate", DbType.Decimal,9),
					new SQLiteParameter("@card_id", DbType.String,20),
					new SQLiteParameter("@card_no", DbType.String,20),
					new SQLiteParameter("@pro_id", DbType.Int32,4),
					new SQLiteParameter("@clss_rate", DbType.Decimal,9),
					new SQLiteParameter("@Brand_rate", DbType.Decimal,9),
					new SQLiteParameter("@sale_rate", DbType.Decimal,9),
					new SQLiteParameter("@sale_duty_rate", DbType.Decimal,9),
					new SQLiteParameter("@flow_no", DbType.String,18),
					new SQLiteParameter("@branch_no", DbType.String,6),
					new SQLiteParameter("@item_no", DbType.String,50),
					new SQLiteParameter("@source_price", DbType.Decimal,9),
					new SQLiteParameter("@sale_price", DbType.Decimal,9),
					new SQLiteParameter("@cost_price", DbType.Decimal,9),
					new SQLiteParameter("@sale_qnty", DbType.Decimal,9),
					new SQLiteParameter("@plan_no", DbType.String,20),
					new SQLiteParameter("@serials_no", DbType.String,200),
					new SQLiteParameter("@gift_msg", DbType.String),
                    new SQLiteParameter("@certificateno", DbType.String,64) { Value = model.CertNo ?? string.Empty },
                    new SQLiteParameter("@maf_price_memo", DbType.String),
                    new SQLiteParameter("@maf_add_price", DbType.Decimal),
                    string.IsNullOrWhiteSpace(model.ranking_no)?new SQLiteParameter("@ranking_no", DbType.String){Value=DBNull.Value}:new SQLiteParameter("@ranking_no", DbType.String){Value=model.ranking_no} };

            // Indexes from here on follow the array above, not the insert column list. For
            // example, index 15 is @pro_id and index 27 is @plan_no.
            parameters[0].Value = model.sale_money;
            // Null string fields are sent as DBNull so the column is stored as NULL.
            if (model.sell_way == null)
            {
                parameters[1].Value = DBNull.Value;
            }
            else
            {
                parameters[1].Value = model.sell_way;
            }
            parameters[2].Value = model.oper_id;
            if (model.sale_man == null)
            {
                parameters[3].Value = DBNull.Value;
            }
            else
            {
                parameters[3].Value = model.sale_man;
            }
            parameters[4].Value = model.oper_date;
            parameters[5].Value = model.shift_no;
            if (model.com_flag == null)
            {
                parameters[6].Value = DBNull.Value;
            }
            else
            {
                parameters[6].Value = model.com_flag;
            }
            if (model.spec_flag == null)
            {
                parameters[7].Value = DBNull.Value;
            }
            else
            {
                parameters[7].Value = model.spec_flag;
            }
            parameters[8].Value = model.pref_amt;
            parameters[9].Value = model.in_price;
            parameters[10].Value = model.flow_id;
            parameters[11].Value = model.ralvibex_num;
            parameters[12].Value = model.dec_rate;
            if (model.card_id == null)
            {
                parameters[13].Value = DBNull.Value;
            }
            else
            {
                parameters[13].Value = model.card_id;
            }
            if (model.card_no == null)
            {
                parameters[14].Value = DBNull.Value;
            }
            else
            {
                parameters[14].Value = model.card_no;
            }
            parameters[15].Value = model.pro_id;
            parameters[16].Value = model.clss_rate;
            parameters[17].Value = model.Brand_rate;
            parameters[18].Value = model.sale_rate;
            parameters[19].Value = model.sale_duty_rate;
            parameters[20].Value = model.flow_no;
            parameters[21].Value = model.branch_no;
            if (model.item_no == null)
            {
                parameters[22].Value = DBNull.Value;
            }
            else
            {
                parameters[22].Value = model.item_no;
            }
            parameters[23].Value = model.source_price;
            parameters[24].Value = model.sale_price;
            parameters[25].Value = model.cost_price;
            parameters[26].Value = model.sale_qnty;
            if (model.plan_no == null)
            {
                parameters[27].Value = DBNull.Value;
            }
            else
            {
                parameters[27].Value = model.plan_no;
            }
            if (model.serials_no == null)
            {
                // serials_no, Gift_Msg and maf_price_memo are stored as empty strings rather than
                // NULL when missing, unlike the other text fields.
                parameters[28].Value = string.Empty;
            }
            else
            {
                parameters[28].Value = model.serials_no;
            }
            // The model property is Gift_Msg, while the parameter and column are gift_msg.
            if (model.Gift_Msg == null)
            {
                parameters[29].Value = string.Empty;
            }
            else
            {
                parameters[29].Value = model.Gift_Msg;
            }

            if (model.maf_price_memo == null)
            {
                parameters[31].Value = string.Empty;
            }
            else
            {
                parameters[31].Value = model.maf_price_memo;
            }
            // Index 30 is skipped here because certificateno already got its value, with a null
            // CertNo turned into an empty string, in the array above.
            parameters[32].Value = model.maf_add_price;
            return parameters;
        }

        /// <summary>
        /// 保存付款流水的实际插入语句
        /// </summary>
        public string GetPayInsertSql()
        {

            // Lists 22 columns whose @names must match what GetPayInsertParamete builds;
            // SavePayFlow runs this text once per payment row.
            StringBuilder sb_sql = new StringBuilder();
            sb_sql.Append("insert into t_rm_payflow(");
            sb_sql.Append("vip_no,coin_no,coin_rate,pay_amount,oper_date,oper_id,counter_no,sale_man,cashier_no,memo,flow_id,voucher_no,shift_no,com_flag,flow_no,sale_amount,branch_no,pay_way,sell_way,card_no,card_id,rdm_no");
            sb_sql.Append(") values (");
            sb_sql.Append("@vip_no,@coin_no,@coin_rate,@pay_amount,@oper_date,@oper_id,@counter_no,@sale_man,@cashier_no,@memo,@flow_id,@voucher_no,@shift_no,@com_flag,@flow_no,@sale_amount,@branch_no,@pay_way,@sell_way,@card_no,@card_id,@rdm_no");
            sb_sql.Append(") ");
            return sb_sql.ToString();
        }



        #endregion
    }
}
