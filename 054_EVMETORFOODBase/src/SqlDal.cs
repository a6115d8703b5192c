/*
 * Reads point-of-sale tickets, their payments and returns, item master data, prices, stock and
 * set-item links from SQL Server. Each method builds SQL text and a SqlParameter array, then
 * passes both to DBHelper.GetData for a DataTable or to DBHelper.GetSingle for one value. Scalar
 * results pass through SIString.TryInt, TryDec or TryStr before they are returned. None of the
 * methods reads or writes instance state, so they need no call order. Return handling links
 * t_rm_saleflow to t_rm_payflow, where a pay row whose voucher_no matches a ticket number counts
 * against that ticket. Item searches match exactly, by prefix or by substring depending on the
 * method and its flags, and the query-screen methods can cap results at 100 rows by filling a {0}
 * slot in the SQL.
 */
using EVMETOR.FOOD.DalHelper;
using t_bd_item_info = EVMETOR.Renbenor.Model.t_bd_item_info;
using DBHelper = EVMETOR.Renbenor.DAL.DBHelper;
using EVMETOR.Renbenor.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;


namespace EVMETOR.FOOD.Base
{
    public partial class SqlDal
    {
        /// <summary>
        /// 获取小票的商品信息
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="flowNo"></param>
        /// <returns>返回小票的商品信息</returns>
        public DataTable GetReteSaleFlowData(string branchNo, string flowNo)
        {
            // Subquery c totals the ticket's sale lines per item, price and line attributes. It
            // picks the ticket by the last 16 characters of the trimmed flow_no, so a caller may
            // pass just that tail. Subquery b sums the quantities and amounts of sale rows whose
            // pay rows carry a voucher_no ending in the same 16 characters. These are added to c's
            // totals by item, branch and sale price. Returned rows at a different price do not
            // offset the sale. Example: 3 sold and matching b rows summing to -1 give sale_qnty 2,
            // while a total of 0 drops the line. A null or zero unit_spec is reported as 1.
            string strSql = @"select c.*, CASE WHEN ISNULL(d.unit_spec, 0) = 0 THEN 1 ELSE d.unit_spec END AS unit_spec,a.unit_no,item_name,item_subname,item_size,sale_qnty=(c.sale_qty+isnull(b.ret_qty,0)),sale_money = (c.sale_amt+isnull(ret_money,0))
                                from (
                                select flow_no,t_rm_saleflow.branch_no,rtrim(t_rm_saleflow.item_no) as item_no,t_rm_saleflow.source_price,t_rm_saleflow.sale_price,cost_price,
                                     sale_qty =sum(sale_qnty),sale_amt=sum(sale_money),sell_way =(case when sell_way ='C' then '赠送' when sell_way ='B' then '退货'  when sell_way ='A' then '销售' else '其他' end  ),t_rm_saleflow.oper_id,
                                     sale_man,   
                                     t_rm_saleflow.oper_date,shift_no,spec_flag,pref_amt,t_rm_saleflow.in_price,
                                     ralvibex_num,dec_rate,card_id,card_no,pro_id,clss_rate,Brand_rate,sale_rate,sale_duty_rate,plan_no,item_unitcode,unit_no2,unit_qty
                                from t_rm_saleflow where RIGHT(RTRIM(flow_no),16) =upper(@FlowNo) and branch_no =@branchNo
                                group by flow_no,t_rm_saleflow.branch_no,rtrim(t_rm_saleflow.item_no),t_rm_saleflow.source_price,t_rm_saleflow.sale_price,cost_price,sell_way,oper_id,sale_man,
                                t_rm_saleflow.oper_date,shift_no,spec_flag,pref_amt,t_rm_saleflow.in_price,
                                     ralvibex_num,dec_rate,card_id,card_no,pro_id,clss_rate,Brand_rate,sale_rate,sale_duty_rate,plan_no,item_unitcode,unit_no2,unit_qty ) c
                                inner join t_bd_item_info a on c.item_no = a.item_no
                               left join  (select branch_no,item_no,isnull(sum(sale_qnty),0) ret_qty,isnull(sum(sale_money),0) ret_money,sale_price 
                                             from t_rm_saleflow
                                             where t_rm_saleflow.flow_no in  
                                             (select flow_no from t_rm_payflow where RIGHT(RTRIM(voucher_no),16) = @FlowNo)
                                                  group by branch_no ,item_no,sale_price) b
                                on          c.item_no = b.item_no 
                                            and c.branch_no = b.branch_no
                                            and c.sale_price = b.sale_price
                                LEFT JOIN t_bd_item_much_unit d ON c.item_no = d.item_no AND c.unit_no2 = d.unit_no
                                  where (c.sale_qty+isnull(b.ret_qty,0)) > 0 ";

            // flowNo is uppercased here because b compares @FlowNo without upper(). A null flowNo
            // throws NullReferenceException before any query runs.
            SqlParameter[] arrSqlPara = new SqlParameter[] {
                new SqlParameter("@FlowNo",flowNo.ToUpper()),   
                new SqlParameter("@branchNo",branchNo)
            };
            DataTable dt = DBHelper.GetData(strSql, arrSqlPara);

            return dt;
        }
        /// <summary>
        /// 获取小票信息
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="flowNo"></param>
        /// <returns>返回小票信息</returns>
        public DataTable GetSaleFlowInfo(string branchNo, string flowNo)
        {
            // Matches flow_no exactly, unlike GetReteSaleFlowData's 16-character tail match. Both
            // joins are left joins, so a line whose item is missing from t_bd_item_info still
            // appears, with null names. unit_spec stays null when there is no multi-unit row; no
            // default of 1 is applied.
            string strSql = @"select t_rm_saleflow.*,t_bd_item_info.item_name ,t_bd_item_info.item_subname,t_bd_item_info.item_size,t_bd_item_info.unit_no,
                                     t_bd_item_info.item_subno,t_bd_item_much_unit.unit_spec
                                from t_rm_saleflow left outer join t_bd_item_info on t_rm_saleflow.item_no = t_bd_item_info.item_no
                                     left join t_bd_item_much_unit on t_rm_saleflow.item_no = t_bd_item_much_unit.item_no AND t_rm_saleflow.unit_no2 = t_bd_item_much_unit.unit_no
                              where  t_rm_saleflow.flow_no = @FlowNo and t_rm_saleflow.branch_no =@branchNo ";
            
            SqlParameter[] arrSqlPara = new SqlParameter[] {
                new SqlParameter("@FlowNo",flowNo),   
                new SqlParameter("@branchNo",branchNo)
            };
            DataTable dt = DBHelper.GetData(strSql, arrSqlPara);
            return dt;
        }
        /// <summary>
        /// 获取小票支付信息
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="flowNo"></param>
        /// <returns>返回小票的支付信息</returns>
        public DataTable GetPayFlowInfo(string branchNo, string flowNo)
        {
            // pay_way is replaced by the payment name from t_bd_payment_info rows with pay_flag
            // '0', so the raw code is not in this result. sale_man becomes the salesperson's name
            // for the same branch, or a fixed default-salesperson text when no row matches.
            string strSql = @"select flow_id,flow_no,sale_amount,branch_no,sell_way,card_no,card_id,vip_no,coin_no,coin_rate,pay_amount,oper_date,oper_id,counter_no,
                                     pay_way = (select pay_name from t_bd_payment_info where pay_flag ='0' and pay_way =t_rm_payflow.pay_way),
                                     sale_man = isnull((select sale_name From t_rm_saleman where sale_id = t_rm_payflow.sale_man and branch_no=t_rm_payflow.branch_no),'默认营业员'),   
                                     cashier_no,memo,voucher_no,shift_no,com_flag,remark 
                              from t_rm_payflow  where  flow_no = @FlowNo and branch_no =@branchNo ";

            // Values are passed unchanged, so flowNo must be the full stored flow number with the
            // stored case.
            SqlParameter[] arrSqlPara = new SqlParameter[] {
                new SqlParameter("@FlowNo",flowNo),   
                new SqlParameter("@branchNo",branchNo)
            };
            DataTable dt = DBHelper.GetData(strSql, arrSqlPara);
            return dt;

        }
        /// <summary>
        /// 获取其支付信息
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="flowNo"></param>
        /// <returns>返回支付信息DataTable</returns>
        public DataTable GetPayDataTable(string branchNo, string flowNo)
        {
            // Returns the raw pay_way code, whereas GetPayFlowInfo returns the payment name in
            // that column.
            string strSql = @"select pay_way,card_no,memo,pay_amount from t_rm_payflow  where  flow_no = @FlowNo and branch_no =@branchNo ";

            SqlParameter[] arrSqlPara = new SqlParameter[] {
                new SqlParameter("@FlowNo",flowNo),   
                new SqlParameter("@branchNo",branchNo)
            };
            DataTable dt = DBHelper.GetData(strSql, arrSqlPara);
            return dt;
        }
        /// <summary>
        /// Counts every pay row whose voucher_no equals flowNo exactly, across all branches. A
        /// result above 0 means the ticket is already referenced by another pay flow. This exact
        /// match differs from the tail match used in GetReteSaleFlowData.
        /// </summary>
        public int CheckSaleBillHadRet(string flowNo)
        {
            string strSql = @"select count(1) from t_rm_payflow  where  voucher_no = @voucher_no  ";

            SqlParameter[] arrSqlPara = new SqlParameter[] {
                new SqlParameter("@voucher_no",flowNo)
            };
            object retObj = DBHelper.GetSingle(strSql, arrSqlPara);
            // GetSingle's count object is converted by SIString.TryInt, and the count itself is
            // returned rather than a bool.
            return SIString.TryInt(retObj);
        }
        /// <summary>
        /// 获取退货的销售信息
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="flowNo"></param>
        /// <returns></returns>
        public DataTable GetRetSaleFlowData(string branchNo, string flowNo)
        {
            // Both voucher_no and flow_no are tested with LIKE against the same pattern. The
            // parameter below turns flowNo into an uppercase prefix, so "ab12" becomes "AB12%".
            // Quantities are summed per branch and item over every matching flow.
            string strSql = @"select branch_no ,item_no,sale_qnty =sum(sale_qnty) 
                              from t_rm_saleflow
                              where t_rm_saleflow.flow_no in  (select flow_no from t_rm_payflow where voucher_no like upper(@FlowNo))
                                    and flow_no like upper(@FlowNo)
                                and branch_no =@branchNo
                                group by branch_no ,item_no ";
            // The trailing "%" makes both LIKE tests prefix matches. ToUpper throws on a null
            // flowNo.
            SqlParameter[] arrSqlPara = new SqlParameter[] {
                new SqlParameter("@FlowNo",flowNo.ToUpper()+"%"),   
                new SqlParameter("@branchNo",branchNo)
            };
            DataTable dt = DBHelper.GetData(strSql, arrSqlPara);
            return dt;
        }
        /// <summary>
        /// 根据退货单号获取售出小票的流水号
        /// </summary>
        /// <param name="rdmNo">退单号</param>
        /// <returns>返回售出小票的流水号</returns>
        public string GetRetFlowNo(string rdmNo)
        {
            try
            {
                // Finds the flow_no of the pay row carrying this rdm_no. When several rows match,
                // top 1 without ORDER BY returns whichever row the server reads first.
                string strSql = @"select top 1 flow_no from t_rm_payflow where rdm_no=@rdmNo and rdm_no is not null ";
                SqlParameter[] arrSqlPara = new SqlParameter[]{
                    new SqlParameter("@rdmNo",rdmNo)
                };
                object flowNoObj = DBHelper.GetSingle(strSql, arrSqlPara);
                // The result is converted with SIString.TryStr and then trimmed, so padding stored
                // in flow_no does not reach the caller.
                return SIString.TryStr(flowNoObj).Trim();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public DataTable GetPayFlowInfoOrg(string branchNo, string flowNo)
        {
            // Returns every t_rm_payflow column with raw codes, with no name lookups as in
            // GetPayFlowInfo.
            string strSql = @"select * 
                              from t_rm_payflow  where  flow_no = @FlowNo and branch_no =@branchNo ";

            SqlParameter[] arrSqlPara = new SqlParameter[] {
                new SqlParameter("@FlowNo",flowNo),   
                new SqlParameter("@branchNo",branchNo)
            };
            DataTable dt = DBHelper.GetData(strSql, arrSqlPara);
            return dt;

        }
        /// <summary>
        /// 获取销售票流水的汇总信息
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="flowNo"></param>
        /// <returns></returns>
        public DataTable GetSaleFlowGather(string branchNo, string flowNo)
        {
            // Gives one row per item with the summed quantity and amount of an exactly matched
            // ticket in one branch. It ignores price and other line attributes, which
            // GetReteSaleFlowData keeps apart.
            string strSql = @"select item_no,SUM(sale_qnty) sale_qnty,SUM(sale_money) sale_money  
                              from t_rm_saleflow where flow_no=@FlowNo and branch_no =@branchNo
                              group by item_no";

            SqlParameter[] arrSqlPara = new SqlParameter[] {
                new SqlParameter("@FlowNo",flowNo),   
                new SqlParameter("@branchNo",branchNo)
            };
            DataTable dt = DBHelper.GetData(strSql, arrSqlPara);
            return dt;

        }
        /// <summary>
        /// 商品是否已经存在
        /// </summary>
        /// <param name="itemNo">商品编码</param>
        /// <returns></returns>
        public bool ItemLikeExists(string itemNo)
        {
            // True when any item's trimmed, uppercased item_no or item_rem starts with itemNo.
            // Only the column side is uppercased; itemNo is trimmed but keeps its case. Example:
            // "6901" matches an item_no "690123".
            string strSql = @"select count(1) from t_bd_item_info where upper(ltrim(rtrim(item_no))) like @itemNo OR upper(ltrim(rtrim(item_rem))) like @itemNo";
            // Trim throws on a null itemNo. The "%" turns the LIKE tests into prefix matches.
            SqlParameter[] arrSqlPara = new SqlParameter[] {
               new SqlParameter("@itemNo",itemNo.Trim()+"%") 
            };

            object ret = DBHelper.GetSingle(strSql, arrSqlPara);
            return SIString.TryInt(ret) > 0;

        }

        /// <summary>
        /// 商品是否已经存在
        /// </summary>
        /// <param name="itemNo">商品编码</param>
        /// <returns></returns>
        public bool ItemExists(string itemNo)
        {
            // The same test as ItemLikeExists, with equality instead of a prefix, and only on
            // item_no.
            string strSql = @"select count(1) from t_bd_item_info where upper(ltrim(rtrim(item_no))) = @itemNo";
            SqlParameter[] arrSqlPara = new SqlParameter[] {
               new SqlParameter("@itemNo",itemNo.Trim())
            };

            object ret = DBHelper.GetSingle(strSql, arrSqlPara);
            return SIString.TryInt(ret) > 0;

        }

        /// <summary>
        /// 商品条码是否已经存在
        /// </summary>
        /// <param name="itemNo">商品条码</param>
        /// <returns></returns>
        public string ItemBarcodeExist(string itemNo)
        {
            // Returns the item_no that owns the barcode rather than a flag. Callers test the
            // string to see whether the barcode is known.
            string strSql = @"select item_no from t_bd_item_barcode where upper(ltrim(rtrim(item_barcode))) = @itemNo";
            SqlParameter[] arrSqlPara = new SqlParameter[] {
               new SqlParameter("@itemNo",itemNo.Trim())
            };

            object ret = DBHelper.GetSingle(strSql, arrSqlPara);
            // Trimmed because item codes may be stored with padding.
            return SIString.TryStr(ret).Trim();

        }


        /// <summary>
        /// 查询商品是否促销赠品
        /// </summary>
        /// <param name="itemNo"></param>
        /// <returns></returns>
        public string ItemGift(string itemNo)
        {
            // Returns the item's en_gift value as a trimmed string. The caller interprets that
            // flag value.
            string strSql = @"select en_gift from t_bd_item_info where  upper(ltrim(rtrim(item_no))) = @itemNo";
            SqlParameter[] arrSqlPara = new SqlParameter[] {
               new SqlParameter("@itemNo",itemNo.Trim())
            };

            object ret = DBHelper.GetSingle(strSql, arrSqlPara);
            return SIString.TryStr(ret).Trim();

        }

        /// <summary>
        /// 获取门店的商品数据
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="itemNo"></param>
        /// <returns></returns>
        public DataTable GetItemInfo(string branchNo, string itemNo)
        {
            // Delegates unchanged, so both methods give the same result.
            DataTable dt = GetItemInfoByProc(branchNo, itemNo);
            return dt;
        }
        /// <summary>
        /// 获取门店的商品数据
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="itemNo"></param>
        /// <returns></returns>
        public DataTable GetItemInfoByProc(string branchNo, string itemNo)
        {
            // Unlike the other methods, this runs a stored procedure; the true argument to GetData
            // goes with a procedure name instead of SQL text.
            string strProcName = @"pr_get_item_info";
            SqlParameter[] arrSqlPara = new SqlParameter[]{
               new SqlParameter("@item_no",itemNo),
               new SqlParameter("@branch_no",branchNo)
            };

            DataTable dt = DBHelper.GetData(strProcName, arrSqlPara,true);
            return dt;
        }
        /// <summary>
        /// 获取门店的商品价格
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="itemNo"></param>
        /// <returns></returns>
        public DataTable GetBranchPrice(string branchNo, string itemNo)
        {
            // The column is trimmed and uppercased but itemNo is passed as given, so only a
            // trimmed uppercase code matches. A missing branch price yields an empty table, not an
            // error.
            string strGetPriceSql = @"select price,sale_price,base_price,vip_price,vip_price2,vip_price3,vip_price4,vip_price5,sale_flag from t_pc_branch_price where branch_no = @branchNo and upper(ltrim(rtrim(item_no))) = @itemNo";

            DataTable dt = DBHelper.GetData(strGetPriceSql, new SqlParameter[]{
            new SqlParameter("@branchNo",branchNo),
            new SqlParameter("@itemNo",itemNo)
            });
            return dt;
        }
        /// <summary>
        /// 获取商品最低售价
        /// </summary>
        /// <param name="itemNo"></param>
        /// <returns></returns>
        public decimal GetItemMinPrice(string itemNo)
        {
            // Matches item_no exactly after trimming only the argument, so stored padding is not
            // ignored here.
            string strSql = @"select sale_min_price from t_bd_item_info where item_no = @itemNo";
            SqlParameter[] arrSqlPara = new SqlParameter[] {
               new SqlParameter("@itemNo",itemNo.Trim())
            };

            object ret = DBHelper.GetSingle(strSql, arrSqlPara);
            return SIString.TryDec(ret);

        }
        /// <summary>
        /// 或取门店商品成本价
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="itemNo"></param>
        /// <returns></returns>
        public decimal GetItemInPrice(string branchNo, string itemNo)
        {

            // Prefers the branch's own price and falls back to the item master price through
            // ISNULL. Example: branch price null and master price 5.20 give 5.20; with no branch
            // row the first subquery is also null and the fallback applies. Each subquery may
            // return at most one row.
            string strSql = @"SELECT ISNULL(( SELECT   price
                                FROM     t_pc_branch_price
                                WHERE    branch_no = @branchNo
                                        AND item_no = @itemNo
                                ), ( SELECT    price
                                    FROM      t_bd_item_info
                                    WHERE     item_no = @itemNo
                                ))";


            SqlParameter[] arrSqlPara = new SqlParameter[] {
               new SqlParameter("@branchNo",branchNo),
               new SqlParameter("@itemNo",itemNo.Trim())
            };

            // When neither source has a value the scalar is NULL, and SIString.TryDec decides what
            // decimal the caller gets.
            object ret = DBHelper.GetSingle(strSql, arrSqlPara);
            return SIString.TryDec(ret);


        }


        /// <summary>
        /// 获取商品名称
        /// </summary>
        /// <param name="itemNo">商品编码</param>
        /// <returns>返回商品的名称</returns>
        public string GetItemName(string itemNo)
        {
            string strSql = " select item_name from t_bd_item_info where item_no = @item_no  ";
            object retItemName = null;
            try
            {
                // The parameter is named without "@". SqlClient binds it to @item_no in the text.
                retItemName = DBHelper.GetSingle(strSql, new SqlParameter[] { new SqlParameter("item_no", itemNo) });
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return SIString.TryStr(retItemName);
        }

        /// <summary>
        /// 获取商品类别信息
        /// </summary>
        /// <returns></returns>
        public List<t_bd_item_cls> GetItemClsInfo()
        {
            // Selects classes that hold weighed items (measure_flag 1 or 2), plus the classes
            // named by the first two or four characters of those items' class codes.
            string strSql = @" SELECT  item_clsno,item_clsname FROM t_bd_item_cls
                                 where item_clsno in (SELECT  item_clsno FROM t_bd_item_info where ( measure_flag = '1' or measure_flag = '2' )  )
                                or item_clsno  in (SELECT  left(item_clsno,2) FROM t_bd_item_info where ( measure_flag = '1' or measure_flag = '2' ))
                                or item_clsno  in (SELECT  left((item_clsno+'****'),4) FROM t_bd_item_info where ( measure_flag = '1' or measure_flag = '2' ))
                                ";
            // The query takes no parameters, so the result depends only on table contents. The
            // left(item_clsno+'****',4) pads short codes before cutting, so "01" becomes "01**",
            // and only a class stored under that padded code would match.
            DataTable dt = DBHelper.GetData(strSql);
            List<t_bd_item_cls> lsItemCls = new List<t_bd_item_cls>();
            t_bd_item_cls itemCls;
            // Only the code and name are copied into each t_bd_item_cls, in row order.
            foreach (DataRow row in dt.Rows)
            {
                itemCls = new t_bd_item_cls();
                itemCls.item_clsno = SIString.TryStr(row["item_clsno"]);
                itemCls.item_clsname = SIString.TryStr(row["item_clsname"]);
                lsItemCls.Add(itemCls);
            }

            return lsItemCls;

        }
        /// <summary>
        /// 获取商品信息
        /// </summary>
        /// <param name="ClsNo">类别编号</param>
        /// <returns></returns>
        public DataTable GetItemSalerData(string ClsNo)
        {
            // The query keeps items with measure_flag '1' or '2' whose class code starts with
            // ClsNo.
            string strSql=" SELECT  * FROM t_bd_item_info where ( measure_flag = '1' or measure_flag = '2' )  \r\n                                 and ( item_clsno like @ClsNo)";
            SqlParameter[] paraClsno = new SqlParameter[] { new SqlParameter("@ClsNo", SqlDbType.VarChar) };
            // Appending "%" makes a prefix match. A null ClsNo concatenates to "%" in C#, which
            // matches every class.
            paraClsno[0].Value = ClsNo+"%";
            return DBHelper.GetData(strSql, paraClsno);
        }
        /// <summary>
        /// 根据条码或者商品编码来获取商品信息
        /// </summary>
        /// <param name="itemNo">商品的编码或条码</param>
        /// <returns> 返回 List《t_bd_item_info》</returns>
        public List<t_bd_item_info> GetItemInfoByOne(string itemNo)
        {
            List<t_bd_item_info> lsItem = new List<t_bd_item_info>();
            string strSql = string.Empty;
            // Only the empty string short-circuits to an empty list. A null itemNo still reaches
            // the query.
            if (itemNo == string.Empty)
            {
               return lsItem;
            }
            // spec_price is the constant 0.00, so base_price in the returned objects is always
            // zero.
            strSql = @" select item_no, item_subno ,item_rem ,item_name , sale_price ,0.00 as spec_price, vip_price ,
                            item_subname ,item_clsno , item_size , main_supcust ,unit_no,measure_flag from t_bd_item_info
                            where item_no = @itemNo";
            // item_no is matched exactly, so at most as many objects come back as rows share that
            // code.
            DataTable dt = DBHelper.GetData(strSql, new SqlParameter[] { new SqlParameter("itemNo", itemNo) });
            t_bd_item_info item;
            foreach(DataRow row in dt.Rows)
            {
                item = new t_bd_item_info();
                item.item_no = SIString.TryStr(row["item_no"]);
                item.item_subno = SIString.TryStr(row["item_subno"]);
                item.item_name = SIString.TryStr(row["item_name"]);
                item.item_rem = SIString.TryStr(row["item_rem"]);
                item.item_subname = SIString.TryStr(row["item_subname"]);
                item.item_clsno = SIString.TryStr(row["item_clsno"]);
                item.item_size = SIString.TryStr(row["item_size"]);
                item.main_supcust = SIString.TryStr(row["main_supcust"]);
                item.unit_no = SIString.TryStr(row["unit_no"]);
                item.sale_price = SIString.TryDec(row["sale_price"]);
                item.vip_price = SIString.TryDec(row["vip_price"]);
                item.base_price = SIString.TryDec(row["spec_price"]);
                item.measure_flag = SIString.TryStr(row["measure_flag"]);
                lsItem.Add(item);
            }
            return lsItem;
        }
        /// <summary>
        /// 获取商品类别名称
        /// </summary>
        /// <param name="clsNo">商品类别编码</param>
        /// <returns>返回商品类别名称</returns>
        public string GetItemClsName(string clsNo)
        {
            string strSql = " SELECT  item_clsname FROM t_bd_item_cls WHERE item_clsno = @item_clsno ";
            object retItemName = null;
            try
            {
                retItemName = DBHelper.GetSingle(strSql, new SqlParameter[] { new SqlParameter("item_clsno", clsNo) });
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return SIString.TryStr(retItemName);
        }
        /// <summary>
        /// 获取品牌名称
        /// </summary>
        /// <param name="brandNo">品牌编码</param>
        /// <returns>返回品牌名称</returns>
        public string GetItemBrandName(string brandNo)
        {
            string strSql = " select item_brandname from t_bd_item_brand where item_brandno = @item_brandno  ";
            object retItemName = null;
            try
            {
                retItemName = DBHelper.GetSingle(strSql, new SqlParameter[] { new SqlParameter("item_brandno", brandNo) });
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return SIString.TryStr(retItemName);
        }
        /// <summary>
        /// 获取商品信息
        /// </summary>
        /// <param name="branchNo">门店编号</param>
        /// <param name="strfilter">条码|编号|助记码</param>
        /// <returns></returns>
        public DataTable GetItemQureyData(string branchNo,string strfilter,bool isLimit)
        {
            // The {0} slot receives " top 100 " or nothing before the parameters are bound. Items
            // with sale_flag '2' are excluded. Prices are looked up per row for @branch_no through
            // dbo.fn_get_branch_price.
            string strSql = @"  select {0} t_bd_item_info.item_no,t_bd_item_info.item_name,t_bd_item_info.item_subno,t_bd_item_info.item_rem,
                                      t_bd_item_info.unit_no,t_bd_item_info.item_size,
                                      item_brand =rtrim(t_bd_item_info.item_brand),t_bd_item_info.item_clsno,
                                      dbo.fn_get_brand_name(t_bd_item_info.item_brand) as item_brandname,
                                      dbo.fn_get_cls_name(t_bd_item_info.item_clsno) as item_clsname,
                                      dbo.fn_get_branch_price(t_bd_item_info.item_no,'sale_price',@branch_no) as sale_price,
                                      dbo.fn_get_branch_price(t_bd_item_info.item_no,'vip_price',@branch_no) as vip_price,
                                      dbo.fn_get_item_color(t_bd_item_info.pro_code1,'1') as pro_code1,
                                      dbo.fn_get_item_color(t_bd_item_info.pro_code2,'0') as pro_code2
                                from t_bd_item_info 
                                where sale_flag<>'2' 
                                    and ( item_no like @item_no or  item_subno like @item_subno or item_brand = @item_brand
                                      or item_clsno like @item_subno or  item_name like @item_clsno
                                      or  item_rem like @item_clsno or  item_subname  like @item_clsno) ";
            // string.Format is safe on this text only while the SQL holds no other braces.
            if (isLimit)
            {
                strSql = string.Format(strSql, " top 100 ");
            }
            else {
                strSql = string.Format(strSql, "");
            }
            // SIString.TryStr lets a null filter through before trimming; the result is then used
            // in every pattern.
            strfilter = SIString.TryStr(strfilter).Trim();

            
            SqlParameter[] paraItem = new SqlParameter[]{new SqlParameter("@branch_no",SqlDbType.VarChar),
                                                         new SqlParameter("@item_no",SqlDbType.VarChar),
                                                         new SqlParameter("@item_subno",SqlDbType.VarChar),
                                                         new SqlParameter("@item_brand",SqlDbType.VarChar),
                                                         new SqlParameter("@item_clsno",SqlDbType.VarChar)};
            paraItem[0].Value = branchNo;
            // Example: filter " 69 " becomes "%69%" for the LIKE tests, while @item_brand gets
            // "69" for an exact brand match.
            paraItem[1].Value = "%" + strfilter + "%";
            paraItem[2].Value = "%" + strfilter + "%";
            paraItem[3].Value = strfilter;
            paraItem[4].Value = "%" + strfilter + "%";
            DataTable dt = DBHelper.GetData(strSql, paraItem);
            return dt;
        }
        /// <summary>
        /// 根据备注Rem查商品
        /// </summary>
        /// <param name="branchNo">门店编号</param>
        /// <param name="itemRem">零售助记码</param>
        /// <returns></returns>
        public DataTable GetItemQureyDataByRem(string branchNo, string itemRem, bool isZjmSaleLike, bool isLimit)
        {
            // The same columns as GetItemQureyData plus the branch's stock. The left join keeps
            // items without a stock row and ISNULL reports 0.0 for them. Only item_rem is
            // searched, and the parameter named @item_clsno carries that pattern.
            string strSql = @"  select {0} t_bd_item_info.item_no,t_bd_item_info.item_name,t_bd_item_info.item_subno,t_bd_item_info.item_rem,
                                      t_bd_item_info.unit_no,t_bd_item_info.item_size,
                                      item_brand =rtrim(t_bd_item_info.item_brand),t_bd_item_info.item_clsno,
                                      dbo.fn_get_brand_name(t_bd_item_info.item_brand) as item_brandname,
                                      dbo.fn_get_cls_name(t_bd_item_info.item_clsno) as item_clsname,
                                      dbo.fn_get_branch_price(t_bd_item_info.item_no,'sale_price',@branch_no) as sale_price,
                                      dbo.fn_get_branch_price(t_bd_item_info.item_no,'vip_price',@branch_no) as vip_price,
                                      dbo.fn_get_item_color(t_bd_item_info.pro_code1,'1') as pro_code1,
                                      dbo.fn_get_item_color(t_bd_item_info.pro_code2,'0') as pro_code2,
                                        isnull(t_im_branch_stock.stock_qty,0.0) as stock_qty
                                from t_bd_item_info 
                                    left join t_im_branch_stock on( t_bd_item_info.item_no = t_im_branch_stock.item_no and t_im_branch_stock.branch_no = @branch_no)
                                where sale_flag<>'2' 
                                    and (item_rem like @item_clsno) ";
            if (isLimit)
            {
                strSql = string.Format(strSql, " top 100 ");
            }
            else
            {
                strSql = string.Format(strSql, "");
            }
            itemRem = SIString.TryStr(itemRem).Trim();

            SqlParameter[] paraItem = new SqlParameter[]{new SqlParameter("@branch_no",SqlDbType.VarChar),
                                                         new SqlParameter("@item_clsno",SqlDbType.VarChar)};
            paraItem[0].Value = branchNo;
            // isZjmSaleLike chooses a substring match ("%ab%") over a prefix match ("ab%") on
            // item_rem.
            if (isZjmSaleLike)
            {
                paraItem[1].Value = "%" + itemRem + "%";
            }
            else
            {
                paraItem[1].Value = itemRem + "%";
            }
            DataTable dt = DBHelper.GetData(strSql, paraItem);
            return dt;
        }
        /// <summary>
        /// 获取库存信息
        /// </summary>
        /// <param name="branchNo">门店编号</param>
        /// <param name="strfilter">条码|编号|助记码</param>
        /// <returns></returns>
        public DataTable GetQtyQureyData(string branchNo, string strfilter,bool isLimit)
        {
            // Returns one row per matching item and stock branch. Branches must have property '2'
            // or '3'. The inner joins drop items with no stock row. The filter matches item_no,
            // set codes, barcodes, subno, rem or set-split parents. item_barcode shows only one
            // matching barcode per item.
            string strSql = @" select {0} t_bd_item_info.item_no,
                                    t_bd_item_info.item_name,
                                    t_bd_item_info.item_subno,
                                    t_bd_branch_info.branch_no,
                                    t_bd_branch_info.branch_name,
                                    (select top 1 item_barcode from t_bd_item_barcode  where item_no = t_bd_item_info.item_no and (item_barcode like @item_no or item_no like @item_no)) AS item_barcode,
                                    isnull(t_im_branch_stock.stock_qty,0) as stock_qty
                               from t_bd_item_info
                                join t_im_branch_stock on t_im_branch_stock.item_no = t_bd_item_info.item_no
                                join t_bd_branch_info on  t_bd_branch_info.branch_no = t_im_branch_stock.branch_no
                                left join t_bd_item_element on t_bd_item_element.item_no = t_im_branch_stock.item_no and t_bd_item_element.branch_no = t_im_branch_stock.branch_no
                              where  t_bd_branch_info.branch_no LIKE @branch_no 
                                    and t_bd_branch_info.branch_no = t_im_branch_stock.branch_no
                                    and t_im_branch_stock.item_no = t_bd_item_info.item_no
                                and  (t_bd_item_info.item_no like @item_no or t_bd_item_element.comb_item_no like @item_no or t_bd_item_info.item_no in (select item_no from t_bd_item_barcode where item_barcode like @item_no)  or  (t_bd_item_info.item_subno like @item_no)
                                     or  (t_bd_item_info.item_rem like @item_no)
                                    or (t_bd_item_info.item_no in (select distinct item_no from t_bd_item_combsplit where comb_item_no like @item_no))
                                    )
                                and  (t_bd_branch_info.property = '2' or  t_bd_branch_info.property = '3' ) ";
            if (isLimit)
            {
                strSql = string.Format(strSql, " top 100 ");
            }
            else {
                strSql = string.Format(strSql, "");
            }

            strfilter = SIString.TryStr(strfilter).Trim();

            SqlParameter[] paraItem = new SqlParameter[]{new SqlParameter("@branch_no",SqlDbType.VarChar),
                                                         new SqlParameter("@item_no",SqlDbType.VarChar)};
            // Wrapping branchNo in "%" makes it a substring match, so an empty branchNo covers
            // every qualifying branch.
            paraItem[0].Value = "%" + branchNo + "%";
            paraItem[1].Value = "%" + strfilter + "%";
            return DBHelper.GetData(strSql, paraItem);
        }
        /// <summary>
        /// 获取商品库存信息
        /// </summary>
        /// <param name="stockNo">门店编号</param>
        /// <param name="itemNo">商品编号</param>
        /// <returns></returns>
        public decimal GetItemStockQty(string stockNo, string itemNo)
        {
            // stockNo is compared with branch_no. With no stock row the scalar is missing and
            // SIString.TryDec decides the returned value.
            string strSql = @" select stock_qty from t_im_branch_stock where branch_no = @branch_no and item_no = @item_no ";

            SqlParameter[] paraItem = new SqlParameter[]{new SqlParameter("@branch_no",SqlDbType.VarChar),
                                                         new SqlParameter("@item_no",SqlDbType.VarChar)};
            paraItem[0].Value = stockNo;
            paraItem[1].Value = itemNo;
            object stockQty = DBHelper.GetSingle(strSql, paraItem);
            return SIString.TryDec(stockQty);
        }

        /// <summary>
        /// 根据助记码获取商品编号
        /// </summary>
        /// <param name="itemRem">商品助记码</param>
        /// <returns></returns>
        public DataTable GetItemByItemRem(string itemRem, bool isItemRemLike)
        {
            string strSql = @" select item_no from t_bd_item_info where  item_rem LIKE @item_rem ";

            SqlParameter[] paraItem = new SqlParameter[]{
                                                         new SqlParameter("@item_rem",SqlDbType.VarChar)};
            // isItemRemLike selects a substring match over a prefix match. Example: "ab" becomes
            // "%ab%" or "ab%".
            if (isItemRemLike)
            {
                paraItem[0].Value = "%" + itemRem + "%";
            }
            else { 
                paraItem[0].Value = itemRem + "%";
            }
            DataTable dt=DBHelper.GetData(strSql, paraItem);
            return dt;
        }

        /// <summary>
        /// 根据国际条码获取商品编号
        /// </summary>
        /// <param name="itemSubNo">商品国际条码</param>
        /// <returns></returns>
        public DataTable GetItemByItemSubNo(string itemSubNo)
        {
            // An exact match on item_subno; several items sharing the code all come back.
            string strSql = @" select item_no from t_bd_item_info where item_subno = @item_subno ";
            SqlParameter[] paraItem = new SqlParameter[]{new SqlParameter("@item_subno",SqlDbType.VarChar)};
            paraItem[0].Value = itemSubNo;
            return DBHelper.GetData(strSql, paraItem);
        }
        
        /// <summary>
        ///  根据是套装的子商品，查询套装的套装编号
        /// </summary>
        /// <param name="itemNo">子商品编号</param>
        /// <returns>套装默认主商品编号</returns>
        public string GetMainItem(string itemNo)
        {
            // Follows a split row from the child item to its set item, and keeps only sets with
            // combine_sta '6' and item_stock '0'. GetSingle returns only the first matching set.
            string strSql = "select B.item_no from t_bd_item_combsplit A,t_bd_item_info B where A.item_no=@ItemNo and A.comb_item_no=B.item_no and B.combine_sta='6' and B.item_stock='0' ";
            SqlParameter[] arrParam = new SqlParameter[]{new SqlParameter("@ItemNo",SqlDbType.VarChar)};
            // A null itemNo is sent as DBNull.Value instead of an unset value. Under SQL's
            // comparison rules, A.item_no = NULL matches no row.
            arrParam[0].Value = (object)itemNo ?? DBNull.Value;
            object ret = DBHelper.GetSingle(strSql, arrParam);
            return SIString.TryStr(ret);
        }
        /// <summary>
        /// 判断条码直接出现在套装内
        /// </summary>
        /// <param name="itemNo">商品总编号</param>
        /// <returns></returns>
        public bool ItemCombine(string itemNo)
        {
            // A found row yields the constant 1, so the result is true only when the item is named
            // as a set in t_bd_item_combsplit.
            string strSql = @"select 1 from t_bd_item_combsplit where comb_item_no = @itemNo";
            SqlParameter[] arrSqlPara = new SqlParameter[] {
               new SqlParameter("@itemNo",itemNo.Trim()) 
            };

            object ret = DBHelper.GetSingle(strSql, arrSqlPara);
            return SIString.TryInt(ret) > 0;


        }
        /// <summary>
        /// 获取套装内子商品设置的数量
        /// </summary>
        /// <param name="itemNo">套装子商品编号</param>
        /// <param name="branch_no">门店编号</param>
        /// <returns>返回获取套装内子商品设置的数量</returns>
        public DataTable GetItemElementQty(string itemNo, string branch_no)
        {
            // Returns the configured quantities for the set in one branch, one row per element
            // row. Trim throws when either argument is null.
            string strSql = @"select item_qty from t_bd_item_element where comb_item_no = @itemNo and branch_no = @branch_no";
            SqlParameter[] arrSqlPara = new SqlParameter[] {
               new SqlParameter("@itemNo",itemNo.Trim()),
               new SqlParameter("@branch_no",branch_no.Trim())  
            };
            return DBHelper.GetData(strSql, arrSqlPara);
        }

        /// <summary>
        /// 获取子商品的商品的多单位
        /// </summary>
        /// <param name="itemNo">商品编号</param>
        /// <returns>返回获取子商品的商品的多单位</returns>
        public DataTable GetItemMuchUnit(string itemNo)
        {
            // unit_no is returned twice, as unit_no2 and unit_no1, and rows follow code_order.
            string strSql = @"SELECT unit_no AS unit_no2, unit_no AS unit_no1, unit_spec, item_unitcode FROM t_bd_item_much_unit WHERE item_no = @itemNo ORDER BY code_order";
            SqlParameter[] arrSqlPara = new SqlParameter[] {
               new SqlParameter("@itemNo",itemNo) 
            };
            DataTable dt = DBHelper.GetData(strSql, arrSqlPara);
            // With no multi-unit rows, a single default row is added. Its unit is the box unit for
            // both unit columns, its unit_spec is the item's purchase_spec and its item_unitcode
            // is empty. Rows.Add fills columns by position, so the query's column order must stay
            // as it is.
            if (dt.Rows.Count == 0)
            {
                dt.Rows.Add("箱", "箱", DBHelper.GetSingle("SELECT purchase_spec FROM t_bd_item_info WHERE item_no = @itemNo", new SqlParameter[] { new SqlParameter("@itemNo", itemNo) }), "");
            }
            return dt;
        }

    }
}
