/*
 * Runs parameterized SQL against the local SQL Server database through DBHelper to look up POS
 * terminals, write operator logs and look up products. Reads either return a DataTable directly,
 * copy rows into model objects, or reduce a single scalar to a bool, string or decimal with
 * SIString conversions. Operator logs are written in two ways: WritePosOperLog builds its own
 * fifteen-column insert, while both SaveOperatorLog overloads pass SqlServerParam commands built
 * by GetLogParam to DBHelper.ExecuteSql. Product searches build LIKE patterns from the caller's
 * text, and GetItemQureyData also fills placeholders in its SQL text, using the global
 * GParam.IsPosSaleFilter flag, before it binds parameters.
 */
using System;
using SqlServerParam = EVMETOR.ElectronicScale.SqlServerParam;
using System.Collections.Generic;
using System.Text;
using System.Data;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.DAL;
using System.Data.SqlClient;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Common.Global;
namespace EVMETOR.Renbenor.Client.POS.Dal.SqlDal
{

    /// <summary>
    /// 此类为程序与Sql Server交互的应用程序接口（这此方法为不联网后操作）。
    /// </summary>
    public partial class SqlDal
    {
        /// <summary>
        /// Finds the t_sys_pos_status row whose hostname column equals the argument and copies
        /// posid, status and hostip from the first returned row, each trimmed. When no row matches,
        /// the method returns null, so callers must check for null before reading the result. If
        /// several rows match, only the first is used.
        /// </summary>
        public t_sys_pos_status GetMachinePosId(string machineIp)
        {
            t_sys_pos_status posStatus = null;
            string strSql = "SELECT posid,status,hostip FROM t_sys_pos_status WHERE hostname = @hostname";
            SqlParameter[] param = {new SqlParameter("@hostname",machineIp)};
            DataTable dtTemp=DBHelper.GetData(strSql, param);
            if (dtTemp.Rows.Count > 0)
            {
                posStatus = new t_sys_pos_status();
                posStatus.posid = SIString.TryStr(dtTemp.Rows[0]["posid"]).Trim();
                posStatus.status = SIString.TryStr(dtTemp.Rows[0]["status"]).Trim();
                posStatus.hostip = SIString.TryStr(dtTemp.Rows[0]["hostip"]).Trim();
            }
            return posStatus;
        }

        /// <summary>
        /// 更新机器状态
        /// </summary>
        /// <param name="posId"></param>
        /// <returns></returns>
        public bool UpdatePosStatus(string posId)
        {
            // Does no database work and returns true for any posId, including null.
            return true;
        }

        /// <summary>
        /// 写操作日志
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int WritePosOperLog(t_rm_operator_log model)
        {
            // Inserts one t_rm_operator_log row with fifteen columns, including process and
            // com_flag, which the GetLogParam insert does not write. It returns whatever
            // DBHelper.ExecuteSql returns. Only card_no and cash_no pass through SIString.TryStr.
            // The other thirteen model values go to SqlParameter unchanged, so SqlClient infers
            // their database types from the values.
            StringBuilder strSql=new StringBuilder();
            strSql.Append("insert into t_rm_operator_log(card_no,cash_no,price,process,com_flag,memo,award_grant,oper_date,sheet_no,item_no,cashier_no,oper_type,money,shift,vip_id");
            strSql.Append(") values (");         
            // Values bind by parameter name, so each placeholder here must match a name in prams
            // below. The placeholder order must also follow the column list above, or values land
            // in the wrong columns.
            strSql.Append("@card_no,@cash_no,@price,@process,@com_flag,@memo,@award_grant,@oper_date,@sheet_no,@item_no,@cashier_no,@oper_type,@money,@shift,@vip_id");
            strSql.Append(") ");
 
            // Any exception from building the parameters or running the insert reaches the caller.
            // The catch block adds no handling of its own.
            try
            {
                SqlParameter[] prams = {								 					
                         new SqlParameter("@card_no",SIString.TryStr(model.card_no)),
                         new SqlParameter("@cash_no",SIString.TryStr(model.cash_no)),
                         new SqlParameter("@price",model.price),
                         new SqlParameter("@process",model.process),
					     new SqlParameter("@com_flag",model.com_flag),
					     new SqlParameter("@memo",model.memo),
                         new SqlParameter("@award_grant",model.award_grant),
                         new SqlParameter("@oper_date",model.oper_date),
                         new SqlParameter("@sheet_no",model.sheet_no),
                         new SqlParameter("@item_no",model.item_no),
                         new SqlParameter("@cashier_no",model.cashier_no),
                         new SqlParameter("@oper_type",model.oper_type),
                         new SqlParameter("@money",model.money),
                         new SqlParameter("@shift",model.shift),
                         new SqlParameter("@vip_id",model.vip_id) };
                return DBHelper.ExecuteSql(strSql.ToString(), prams);             
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }



        /// <summary>
        /// 保存日志
        /// </summary>
        /// <param name="dtLog"></param>
        /// <returns></returns>
        public int SaveOperatorLog(DataTable dtLog)
        {
            // Builds one insert command per row of dtLog and sends the whole list to
            // DBHelper.ExecuteSql in one call. A null dtLog leaves the list empty, and the empty
            // list is still passed to ExecuteSql.
            List<SqlServerParam> lstSqlServerParam = new List<SqlServerParam>();
            if (dtLog != null)
            {
                SqlServerParam param;
                foreach (DataRow dr in dtLog.Rows)
                {
                    // With isDr true, GetLogParam reads only the DataRow, so passing null for the
                    // model is fine here. Every row must still contain all thirteen columns that
                    // GetLogParam reads by name.
                    param = GetLogParam(dr, null,true);
                    lstSqlServerParam.Add(param);
                }
            }
            try
            {
                object retMsg = string.Empty;

                // retMsg is passed by ref, but nothing reads its value after the call.
                DBHelper.ExecuteSql(lstSqlServerParam,ref retMsg);


            }
            catch (Exception ex)
            {
                throw ex;
            }

            // Returns 1 whenever ExecuteSql does not throw, whatever the number of rows inserted.
            // Callers can only learn of a failure through an exception.
            return 1;
        }

        /// <summary>
        /// 保存日志
        /// </summary>
        /// <param name="operLog"></param>
        /// <returns></returns>
        public int SaveOperatorLog(t_rm_operator_log operLog)
        {
            // With isDr false, GetLogParam reads only operLog, so the null DataRow is never
            // touched. A null operLog would throw NullReferenceException on its first field
            // access.
            SqlServerParam  param = GetLogParam(null, operLog, false);
                    
            try
            {
                object retMsg = string.Empty;

                // Uses the ExecuteSql overload that takes a single SqlServerParam rather than a
                // list.
                DBHelper.ExecuteSql(param, ref retMsg);

              
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return 1;
        }

        /// <summary>
        /// 获取日志参数
        /// </summary>
        private SqlServerParam GetLogParam(DataRow dr, t_rm_operator_log operLog, bool isDr)
        {
            // Builds a plain-text command (IsStore false) that inserts thirteen columns of
            // t_rm_operator_log. When isDr is true, each value comes from the DataRow by column
            // name; otherwise it comes from the operLog model. Each parameter is added and then
            // set through its list index, so the indexes 0 to 12 must stay in step with the Add
            // order. Inserting a new parameter in the middle would shift every later index and put
            // values under the wrong names.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into t_rm_operator_log(oper_date,sheet_no,item_no,cashier_no,oper_type,money,shift,vip_id,card_no,cash_no,price,memo,award_grant) ");
            strSql.Append(" values(@oper_date,@sheet_no,@item_no,@cashier_no,@oper_type,@money,@shift,@vip_id,@card_no,@cash_no,@price,@memo,@award_grant) ");
            SqlServerParam param = new SqlServerParam();
            param.CommandText = strSql.ToString();
            param.IsStore = false;
            param.SqlParam = new List<SqlParameter>();
            // In row mode, a value that SIString.TryDateTime cannot convert falls back to the
            // DateTime.Now passed as its second argument, so that row is stamped with the current
            // time.
            param.SqlParam.Add(new SqlParameter("@oper_date", SqlDbType.DateTime));
            param.SqlParam[0].SqlValue = isDr ? SIString.TryDateTime(dr["oper_date"], DateTime.Now) : operLog.oper_date;
            // The sizes set on the VarChar parameters cap how much of each string is sent. For
            // example, a five-character cashier_no is sent as its first four characters.
            param.SqlParam.Add(new SqlParameter("@sheet_no", SqlDbType.VarChar,18));
            param.SqlParam[1].SqlValue = isDr ? SIString.TryStr(dr["sheet_no"]) : operLog.sheet_no;
            param.SqlParam.Add(new SqlParameter("@item_no", SqlDbType.VarChar,20));
            param.SqlParam[2].SqlValue = isDr ? SIString.TryStr(dr["item_no"]) : operLog.item_no;
            param.SqlParam.Add(new SqlParameter("@cashier_no", SqlDbType.VarChar,4));
            param.SqlParam[3].SqlValue = isDr ? SIString.TryStr(dr["cashier_no"]) : operLog.cashier_no;
            param.SqlParam.Add(new SqlParameter("@oper_type", SqlDbType.VarChar,3));
            param.SqlParam[4].SqlValue = isDr ? SIString.TryStr(dr["oper_type"]) : operLog.oper_type;
            param.SqlParam.Add(new SqlParameter("@money", SqlDbType.Decimal));
            // Row-mode money and price go through SIString.TryDec, while model mode passes the
            // model's values directly.
            param.SqlParam[5].SqlValue = isDr ? SIString.TryDec(dr["money"]) : operLog.money;
            param.SqlParam.Add(new SqlParameter("@shift", SqlDbType.VarChar,9));
            param.SqlParam[6].SqlValue = isDr ? SIString.TryStr(dr["shift"]) : operLog.shift;
            param.SqlParam.Add(new SqlParameter("@vip_id", SqlDbType.VarChar,20));
            param.SqlParam[7].SqlValue = isDr ? SIString.TryStr(dr["vip_id"]) : operLog.vip_id;
            param.SqlParam.Add(new SqlParameter("@card_no", SqlDbType.VarChar,20));
            param.SqlParam[8].SqlValue = isDr ? SIString.TryStr(dr["card_no"]) : operLog.card_no;
            param.SqlParam.Add(new SqlParameter("@cash_no", SqlDbType.VarChar,6));
            param.SqlParam[9].SqlValue = isDr ? SIString.TryStr(dr["cash_no"]) : operLog.cash_no;
            param.SqlParam.Add(new SqlParameter("@price", SqlDbType.Decimal));
            param.SqlParam[10].SqlValue = isDr ? SIString.TryDec(dr["price"]) : operLog.price;
            param.SqlParam.Add(new SqlParameter("@memo", SqlDbType.VarChar, 200));
            param.SqlParam[11].SqlValue = isDr ? SIString.TryStr(dr["memo"]) : operLog.memo;
            param.SqlParam.Add(new SqlParameter("@award_grant", SqlDbType.VarChar, 4));
            param.SqlParam[12].SqlValue = isDr ? SIString.TryStr(dr["award_grant"]) : operLog.award_grant;
            return param;
        }

       



        /// <summary>
        /// 判断商品是否存在
        /// </summary>
        /// <param name="itemNo"></param>
        /// <returns></returns>
        public bool ItemExists(string itemNo)
        {

            // The query selects the constant 1 for a matching item_no, so any match makes the
            // scalar convert to 1 and the method return true. The input is trimmed before
            // comparison, but stored values are compared as they are. A null itemNo throws at Trim
            // before any query runs.
            string strSql = "select 1 from t_bd_item_info where item_no = @itemNo";
            object exRows = DBHelper.GetSingle(strSql,
                new SqlParameter("@itemNo", itemNo.Trim()));

            if (SIString.TryInt(exRows) > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 判断条码是否存在
        /// </summary>
        /// <param name="itemNo"></param>
        /// <returns></returns>
        public string ItemBarcodeExist(string itemNo)
        {

            // Maps a barcode to its item number: the first item_no whose item_barcode equals the
            // trimmed argument, itself trimmed. Although the parameter is called itemNo, it is
            // compared against item_barcode, not item_no.
            string strSql = "select item_no from t_bd_item_barcode where item_barcode = @itemNo ";
            object exRows = DBHelper.GetSingle(strSql,
                new SqlParameter("@itemNo", itemNo.Trim()));

            return SIString.TryStr(exRows).Trim();
        }

     
        /// <summary>
        /// 检查组合商品是否存在
        /// </summary>
        /// <param name="itemNo"></param>
        /// <returns></returns>
        public bool ItemCombine(string itemNo)
        {

            // Returns true when the item appears at least once as comb_item_no in
            // t_bd_item_combsplit. It uses the same select-1 scalar test as ItemExists.
            string strSql = "select 1 from t_bd_item_combsplit where comb_item_no = @itemNo";
            object exRows = DBHelper.GetSingle(strSql,
                new SqlParameter("@itemNo", itemNo.Trim()));

            if (SIString.TryInt(exRows) > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 获得商品信息
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="itemNo"></param>
        /// <returns></returns>
        public DataTable GetItemInfo(string branchNo, string itemNo)
        {
            // A single query returns the item's own columns plus branch-level prices from
            // dbo.fn_get_branch_price for sale_price, the five vip tiers and sale_flag. It also
            // returns class and brand rates and the branch's average cost. promote_flag is 'Y'
            // only when sale_type is '1'; a null sale_type falls to ELSE and gives 'N'. pro_code1
            // and pro_code2 are replaced by code_name from t_bd_base_code types S1 and S2 when a
            // matching code exists, and otherwise keep the raw code. The left joins keep the item
            // row even when class, brand or code rows are missing.
            string strSql = @" select t_bd_item_info.item_subno,t_bd_item_info.item_name,t_bd_item_info.item_subname,t_bd_item_info.item_clsno,t_bd_item_info.sale_min_price,
                               t_bd_item_info.allow_flag,t_bd_item_info.price,dbo.fn_get_branch_price(t_bd_item_info.item_no,'sale_price',@branch_no) as sale_price,t_bd_item_info.item_rem,
                               t_bd_item_info.en_gift,
                               dbo.fn_get_branch_price(t_bd_item_info.item_no,'vip_price',@branch_no) as vip_price,
                               dbo.fn_get_branch_price(t_bd_item_info.item_no,'vip_price2',@branch_no) as vip_price2,
                               dbo.fn_get_branch_price(t_bd_item_info.item_no,'vip_price3',@branch_no) as vip_price3,
                               dbo.fn_get_branch_price(t_bd_item_info.item_no,'vip_price4',@branch_no) as vip_price4,
                               dbo.fn_get_branch_price(t_bd_item_info.item_no,'vip_price5',@branch_no) as vip_price5,
                               dbo.fn_get_branch_price(t_bd_item_info.item_no,'sale_flag',@branch_no) as sale_flag,
                               t_bd_item_info.measure_flag,t_bd_item_info.item_brand,t_bd_item_info.combine_sta,t_bd_item_info.status,t_bd_item_info.sale_flag,
                               t_bd_item_info.item_stock,t_bd_item_info.en_dis,t_bd_item_info.change_price,(CASE WHEN t_bd_item_info.sale_type ='1' THEN 'Y'ELSE 'N' END) AS promote_flag ,t_bd_item_info.dpfm_type,t_bd_item_info.return_rate,
                               dbo.fn_get_cls_rate(t_bd_item_info.item_clsno) as clss_rate,dbo.fn_get_brand_rate(t_bd_item_info.item_brand) as Brand_rate,t_bd_item_info.vip_ralvibex_flag,
                               isnull(t_bd_item_info.vip_ralvibex_num,0) vip_ralvibex_num,t_bd_item_info.sup_rate,
                               dbo.fn_get_avg_cost(@branch_no,@itemNo) as cost_price,t_bd_item_info.unit_no,isnull(t_bd_item_info.item_size,'') as item_size,
                                ISNULL(colorcode.code_name,pro_code1) AS pro_code1,ISNULL(sizecode.code_name,pro_code2) AS pro_code2
                               from t_bd_item_info left outer join t_bd_item_cls on (t_bd_item_cls.item_clsno = t_bd_item_info.item_clsno)
                                    left outer join t_bd_item_brand on (t_bd_item_brand.item_brandno = t_bd_item_info.item_brand)
                                    left outer join t_bd_base_code colorcode on t_bd_item_info.pro_code1=colorcode.code_id and colorcode.type_no='S1'
                                    left outer join t_bd_base_code sizecode on t_bd_item_info.pro_code2=sizecode.code_id and sizecode.type_no='S2'
                               where t_bd_item_info.item_no = @itemNo ";
            // branchNo is passed untrimmed, while itemNo is trimmed. The single @branch_no value
            // feeds every pricing and cost function call in the query.
            return DBHelper.GetData(strSql,
                new SqlParameter("@branch_no", branchNo),
                new SqlParameter("@itemNo", itemNo.Trim()));
        }

        /// <summary>
        /// 获得商品组合属性
        /// </summary>
        /// <param name="item_no"></param>
        /// <returns></returns>
        public string GetItemCombineSta(string item_no)
        {
            // Unlike ItemGift and ItemBarcodeExist, the returned combine_sta is not trimmed.
            string strSql = "select combine_sta from t_bd_item_info where item_no = @itemNo ";
            object exRows = DBHelper.GetSingle(strSql,
                new SqlParameter("@itemNo", item_no.Trim()));

            return SIString.TryStr(exRows);
        }

        /// <summary>
        /// 通过存过获得商品综合信息
        /// </summary>
        /// <param name="itemNo"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public DataTable GetItemInfoByProc(string branchNo, string itemNo,string strShowColorSize)
        {
            // strSql holds the procedure name pr_get_item_info rather than SQL text, and GetData
            // is called with an extra true argument. Neither the item number nor the branch number
            // is trimmed here.
            string strSql = "pr_get_item_info";
            SqlParameter[] param = { new SqlParameter("@item_no", itemNo),
                                     new SqlParameter("@branch_no", branchNo),    
                                     new SqlParameter("ShowColorSize",strShowColorSize)
                                   };
            return DBHelper.GetData(strSql, param, true);
        }

        /// <summary>
        /// Reads the branch's own price row from t_pc_branch_price by exact, untrimmed branch and
        /// item keys. An item with no branch-specific row yields no rows.
        /// </summary>
        public DataTable GetBranchPrice(string branchNo, string itemNo)
        {
            string strSql = @"select price,sale_price,base_price,vip_price,vip_price2,vip_price3,vip_price4,vip_price5,sale_flag from t_pc_branch_price where branch_no = @branchNo and item_no = @itemNo";
            return DBHelper.GetData(strSql, new SqlParameter("@branchNo",branchNo), new SqlParameter("@itemNo",itemNo));
        }

        /// <summary>
        /// 用商品货号查询商品编码
        /// </summary>
        /// <param name="itemSubNo"></param>
        /// <returns></returns>
        public DataTable GetItemByItemSubNo(string itemSubNo)
        {
            // Exact match on item_subno. The result can hold several item_no rows if more than one
            // item shares the sub number. The VarChar parameter has no declared size, so the size
            // follows the value.
            string strSql = " select item_no from t_bd_item_info where item_subno = @item_subno ";
            SqlParameter[] param = { new SqlParameter("@item_subno", SqlDbType.VarChar) };
            param[0].Value = itemSubNo;
            return DBHelper.GetData(strSql, param);
        }

        /// <summary>
        /// 商品编码模糊查询
        /// </summary>
        /// <param name="itemRem"></param>
        /// <returns></returns>
        public DataTable GetItemByItemRem(string itemRem, bool isItemRemEqualFirst, bool isItemRemLike)
        {
            // Two-stage search. With isItemRemEqualFirst set, the method first matches the trimmed
            // input exactly against item_rem with its stored spaces stripped, and returns at once
            // if that finds anything. Otherwise, and also when the exact stage finds nothing, it
            // runs the LIKE search below.
            if (isItemRemEqualFirst)
            {
                string strSql1 = " select item_no from t_bd_item_info where  ltrim(rtrim(item_rem)) = @item_rem ";
                SqlParameter[] param1 = { new SqlParameter("@item_rem", SqlDbType.VarChar) };
                param1[0].Value = itemRem.Trim();
                DataTable dt = DBHelper.GetData(strSql1, param1);

                // A null or empty exact-match result falls through to the LIKE search, so the
                // exact stage only narrows results when it actually finds rows.
                if (dt != null && dt.Rows.Count > 0)
                {
                    return dt;
                }
            }

            // This stage uses the untrimmed itemRem, unlike the exact stage. Any % or _ typed by
            // the user is not escaped and acts as a wildcard.
            string strSql = " select item_no from t_bd_item_info where  item_rem LIKE @item_rem ";
            SqlParameter[] param = { new SqlParameter("@item_rem", SqlDbType.VarChar) };
            // Contains versus prefix matching: with "ab", isItemRemLike gives "%ab%", which
            // matches "xaby". Without it the pattern is "ab%", which matches "abc" but not "xab".
            if (isItemRemLike)
            {
                param[0].Value = "%" + itemRem + "%";
            }
            else
            {
                param[0].Value = itemRem + "%";
            }

            DataTable dt1 = DBHelper.GetData(strSql, param);

            return dt1;
        }

        /// <summary>
        /// 检查商品是否存在
        /// </summary>
        /// <param name="itemNo"></param>
        /// <returns></returns>
        public bool ItemLikeExists(string itemNo)
        {

            // Prefix match on either item_no or item_rem. For example, input "12" becomes "12%"
            // and matches an item_no of "123". Any single match makes the scalar 1 and the result
            // true.
            string strSql = "select 1 from t_bd_item_info where item_no like @itemNo or item_rem like @itemNo ";
            object exRows = DBHelper.GetSingle(strSql,
                new SqlParameter("@itemNo",itemNo.Trim()+"%"));

            if (SIString.TryInt(exRows) > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 判断商品是否赠品
        /// </summary>
        /// <param name="itemNo"></param>
        /// <returns></returns>
        public string ItemGift(string itemNo)
        {

            // The stored item_no is trimmed and upper-cased before comparison, but the input is
            // only trimmed. Whether a lowercase argument matches therefore depends on the column's
            // collation.
            string strSql = "select en_gift from t_bd_item_info where  upper(ltrim(rtrim(item_no))) = @itemNo";
            object exRows = DBHelper.GetSingle(strSql,
                new SqlParameter("@itemNo", itemNo.Trim()));

            return SIString.TryStr(exRows).Trim();
        }

        /// <summary>
        /// 获得价格下限
        /// </summary>
        /// <param name="itemNo"></param>
        /// <returns></returns>
        public decimal GetItemMinPrice(string itemNo)
        {
            // Returns sale_min_price for an exact, trimmed item_no match, converted with
            // SIString.TryDec.
            string strSql = "select sale_min_price from t_bd_item_info where item_no = @itemNo";
            object exRows = DBHelper.GetSingle(strSql,
                new SqlParameter("@itemNo", itemNo.Trim()));

            return SIString.TryDec(exRows);
        }

        /// <summary>
        /// 用商品编码查询商品名称
        /// </summary>
        /// <param name="itemNo"></param>
        /// <returns></returns>
        public string GetItemName(string itemNo)
        {
            // Looks up item_name for an exact, untrimmed item_no and converts the scalar with
            // SIString.TryStr. Query exceptions reach the caller.
            string strSql = " select item_name from t_bd_item_info where item_no = @item_no  ";
            object retObj = null;
            try
            {
                retObj = DBHelper.GetSingle(strSql,
                     new SqlParameter("item_no", itemNo));
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return SIString.TryStr(retObj);
        }

        /// <summary>
        /// 查询称重商品的品类信息
        /// </summary>
        /// <returns></returns>
        public List<t_bd_item_cls> GetItemClsInfo()
        {
            // A class is returned if any weighed item (measure_flag 1 or 2) sits in it directly or
            // under its two- or four-character prefix. Appending four '*' and taking the left four
            // characters gives a code such as "01**" when item_clsno is "01". A clsno with four or
            // more characters yields just its first four characters.
            string itemQurySTR = @" SELECT  item_clsno,item_clsname FROM t_bd_item_cls
                                 where item_clsno in (SELECT  item_clsno FROM t_bd_item_info where ( measure_flag = '1' or measure_flag = '2' )  )
                                or item_clsno  in (SELECT  left(item_clsno,2) FROM t_bd_item_info where ( measure_flag = '1' or measure_flag = '2' ))
                                or item_clsno  in (SELECT  left((item_clsno+'****'),4) FROM t_bd_item_info where ( measure_flag = '1' or measure_flag = '2' ))
                                ";
            // The outer query reads t_bd_item_cls once and filters it with IN, so a class that
            // matches several prefixes or many weighed items still appears once per t_bd_item_cls
            // row.
            DataTable currentDataTable = DBHelper.GetData(itemQurySTR);
            List<t_bd_item_cls> itemCls = new List<t_bd_item_cls>();

            // Only the class code and name are copied. The list follows the row order the server
            // returns, since the query has no ORDER BY.
            foreach (DataRow dr in currentDataTable.Rows)
            {
                //数据集赋值
                t_bd_item_cls itemClsInfo = new t_bd_item_cls();
                itemClsInfo.item_clsno = SIString.TryStr(dr["item_clsno"]);
                itemClsInfo.item_clsname = SIString.TryStr(dr["item_clsname"]);
                itemCls.Add(itemClsInfo);
            }
            return itemCls;

        }

        /// <summary>
        /// 获取物料信息（专柜收银）
        /// </summary>
        /// <returns></returns>
        public DataTable GetItemSalerData(string ClsNo)
        {
            // Selects weighed items (measure_flag '1' or '2') whose class code starts with ClsNo.
            // For example, "01" becomes "01%" and matches "0102". An empty ClsNo gives "%", which
            // matches every weighed item with a non-null class code.
            string sqlstr = " SELECT  * FROM t_bd_item_info where ( measure_flag = '1' or measure_flag = '2' )  \r\n                                 and ( item_clsno like @ClsNo)";
            SqlParameter[] paras = { new SqlParameter("@ClsNo", SqlDbType.VarChar) };
            paras[0].Value = ClsNo + "%";
            return DBHelper.GetData(sqlstr, paras);

        }

        /// <summary>
        /// 根据商品编码查询商品信息
        /// </summary>
        /// <returns></returns>
        public List<t_bd_item_info> GetItemInfoByOne(string itemNo)
        {
            List<t_bd_item_info> memList = new List<t_bd_item_info>();
            string sqlStr = string.Empty;
            // Only the empty string skips the query and returns an empty list. A null itemNo is
            // not equal to string.Empty and goes on to the query.
            if (itemNo == string.Empty)
            {
                return memList;
            }

            sqlStr = @" select item_no, item_subno ,item_rem ,item_name , sale_price ,0.00 as spec_price, vip_price ,
                            item_subname ,item_clsno , item_size , main_supcust ,unit_no,measure_flag from t_bd_item_info
                            where item_no = @itemNo";


            // Exact, untrimmed item_no match. The list gets one entry per returned row, so it is
            // empty when nothing matches.
            DataTable currentDataTable = DBHelper.GetData(sqlStr, new SqlParameter("itemNo", itemNo));
            foreach (DataRow dr in currentDataTable.Rows)
            {
                //数据集赋值
                t_bd_item_info memInfo = new t_bd_item_info();

                memInfo.item_no = SIString.TryStr(dr["item_no"]);
                memInfo.item_subno = SIString.TryStr(dr["item_subno"]);
                memInfo.item_name = SIString.TryStr(dr["item_name"]);
                memInfo.item_rem = SIString.TryStr(dr["item_rem"]);
                memInfo.item_subname = SIString.TryStr(dr["item_subname"]);
                memInfo.item_clsno = SIString.TryStr(dr["item_clsno"]);
                memInfo.item_size = SIString.TryStr(dr["item_size"]);
                memInfo.main_supcust = SIString.TryStr(dr["main_supcust"]);
                memInfo.unit_no = SIString.TryStr(dr["unit_no"]);
                memInfo.sale_price = SIString.TryDec(dr["sale_price"]);
                memInfo.vip_price = SIString.TryDec(dr["vip_price"]);
                // base_price is filled from the query's constant spec_price column, 0.00, not from
                // a stored price.
                memInfo.base_price = SIString.TryDec(dr["spec_price"]);
                memInfo.measure_flag = SIString.TryStr(dr["measure_flag"]);

                memList.Add(memInfo);
            }


            return memList;
        }

        /// <summary>
        /// 商品品类名称
        /// </summary> 
        /// <returns></returns>
        public string GetItemClsName(string clsNo)
        {
            // Returns item_clsname for an exact, untrimmed class code match. Query exceptions
            // reach the caller.
            string strSql = " SELECT  item_clsname FROM t_bd_item_cls WHERE item_clsno = @item_clsno ";
            object retObj = null;
            try
            {
                retObj = DBHelper.GetSingle(strSql,
                     new SqlParameter("item_clsno", clsNo));
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return SIString.TryStr(retObj);
        }


        /// <summary>
        /// 商品品牌名称
        /// </summary>
        /// <returns></returns>
        public string GetItemBrandName(string brandNo)
        {
            // Reads the brand name from t_bd_item_brand. GetItemQureyData instead takes brand
            // names from t_bd_base_code entries of type PP, so the two can differ.
            string strSql = " select item_brandname from t_bd_item_brand where item_brandno = @item_brandno  ";
            object retObj = null;
            try
            {
                retObj = DBHelper.GetSingle(strSql,
                     new SqlParameter("item_brandno", brandNo));
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return SIString.TryStr(retObj);
        }

        /// <summary>
        /// 通过物料信息
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="strfilter"></param>
        /// <param name="isLimit"></param>
        /// <returns></returns>
        public DataTable GetItemQureyData(string branchNo, string strfilter,bool isLimit)
        {
            // Searches items, excluding those with status '2' or '3'. The filter is matched as a
            // substring against item_no, item_subno, item_clsno, item_name, item_rem, item_subname
            // and barcode, and exactly against item_brand. stock_qty sums stock over branches
            // whose branch_no starts with branchNo, so "01" covers both "01" and "0101". Grouping
            // includes item_barcode, so an item with two barcodes returns two rows, each with the
            // full stock sum. An item without a barcode can still match on its other columns.
            string strSql = @"  select {0} t_bd_item_info.item_no,t_bd_item_info.item_name,t_bd_item_info.item_subno,t_bd_item_info.item_rem,
                                      t_bd_item_info.unit_no,t_bd_item_info.item_size,
                                      item_brand =rtrim(t_bd_item_info.item_brand),t_bd_item_info.item_clsno,
                                       t_bd_base_code.code_name AS item_brandname ,
                                       t_bd_item_cls.item_clsname AS item_clsname ,
                                      dbo.fn_get_branch_price(t_bd_item_info.item_no,'sale_price',@branch_no) as sale_price,
                                      dbo.fn_get_branch_price(t_bd_item_info.item_no,'vip_price',@branch_no) as vip_price,
                                       t_bd_item_info.pro_code1,
                                       t_bd_item_info.pro_code2,
                                        SUM(isnull(t_im_branch_stock.stock_qty,0.0)) as stock_qty,
                                        t_bd_item_barcode.item_barcode
                                from t_bd_item_info 
                                    left join t_im_branch_stock on( t_bd_item_info.item_no = t_im_branch_stock.item_no and t_im_branch_stock.branch_no LIKE @branch_nost)
                                    LEFT JOIN t_bd_item_barcode ON ( t_bd_item_info.item_no = t_bd_item_barcode.item_no )
                                    LEFT JOIN t_bd_item_cls ON t_bd_item_cls.item_clsno = t_bd_item_info.item_clsno
                                    LEFT JOIN t_bd_base_code ON t_bd_item_info.item_brand = t_bd_base_code.code_id  AND t_bd_base_code.type_no='PP'
                                where t_bd_item_info.status<>'2' and  t_bd_item_info.status <> '3' {1}
                                      and ( t_bd_item_info.item_no like @item_no or  item_subno like @item_subno or item_brand = @item_brand
                                      or t_bd_item_info.item_clsno like @item_subno or  item_name like @item_clsno
                                      or  item_rem like @item_clsno or  item_subname  like @item_clsno or t_bd_item_barcode.item_barcode like @item_barcode) 
                                     
         GROUP BY t_bd_item_info.item_no,t_bd_item_info.item_name,t_bd_item_info.item_subno
         ,t_bd_item_info.item_rem,t_bd_item_info.unit_no,t_bd_item_info.item_size,
         t_bd_item_info.item_brand,t_bd_item_info.item_clsno,t_bd_base_code.code_name
         ,t_bd_item_cls.item_clsname,t_bd_item_info.pro_code1,t_bd_item_info.pro_code2
         ,t_bd_item_barcode.item_barcode";

            // {0} receives " top 100 " when isLimit is set; there is no ORDER BY, so the server
            // decides which 100 rows come back. {1} adds the combine_sta filter excluding '4' and
            // '6' when GParam.IsPosSaleFilter is on. Because the text goes through string.Format,
            // any literal brace added to this SQL would make Format throw.
            if (isLimit)
            {
                if (EVMETOR.Renbenor.Common.Global.GParam.IsPosSaleFilter)
                {
                    strSql = string.Format(strSql, " top 100 ", " and t_bd_item_info.combine_sta not in ('4','6')");
                }
                else
                {
                    strSql = string.Format(strSql, " top 100 ", "");
                }
            }
            else
            {
                if(EVMETOR.Renbenor.Common.Global.GParam.IsPosSaleFilter)
                {
                strSql = string.Format(strSql, "", " and t_bd_item_info.combine_sta not in ('4','6')");
                }
                else
                {
                    strSql = string.Format(strSql, "","");
                }
               
            }

            // Seven parameters are bound, and @branch_nost is NVarChar while the rest are VarChar.
            SqlParameter[] param = {new SqlParameter("@branch_no", SqlDbType.VarChar),
                                    new SqlParameter("@item_no", SqlDbType.VarChar),
                                    new SqlParameter("@item_subno", SqlDbType.VarChar),
                                    new SqlParameter("@item_brand", SqlDbType.VarChar),
                                    new SqlParameter("@item_clsno", SqlDbType.VarChar),
                                    new SqlParameter("@item_barcode", SqlDbType.VarChar),
                                    new SqlParameter("@branch_nost", SqlDbType.NVarChar)};
            //物料信息
            param[0].Value = branchNo;
            // With strfilter "ab", every LIKE pattern becomes "%ab%" and item_brand must equal
            // "ab" exactly. Wildcard characters in strfilter are not escaped.
            param[1].Value = "%" + strfilter + "%";
            param[2].Value = "%" + strfilter + "%";
            param[3].Value = strfilter;
            param[4].Value = "%" + strfilter + "%";
            param[5].Value = "%" + strfilter + "%";
            // The branch prefix pattern: branchNo "01" becomes "01%" for the stock join.
            param[6].Value = branchNo + "%"; 
            return DBHelper.GetData(strSql, param);

        }

 
    }

}
