/*
 * Builds report queries for sales-commission and stored-value card data as SQL text, binds them to
 * one shared parameter array from GetParam, and passes both to GCommonDal.GetPagingData, which
 * returns the requested page as a DataTable. GetParam always creates the same 29 parameters,
 * whatever a given query uses. Empty text filters become "%" so their LIKE tests match any
 * non-null value, and filled ones become prefix patterns. Three report methods append a data-grant
 * condition from GetGrantSQL to their WHERE clause. Three report methods also set a default sort
 * order on the paging model before the call.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.DalHelper;

namespace EVMETOR.FOOD.DAL
{
    public partial class RptQueryDal
    {
        /// <summary>
        /// 营业员分柜返现统计
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorNewSalerClsCommSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // The query groups salesperson day totals by branch, salesperson and item class,
                // then left joins summed deductions on the same three keys. deduct_rate is
                // deduction divided by sales money, and it is forced to 0 when sales money is 0 to
                // avoid dividing by zero; for example, a deduction of 30 on sales of 600 gives
                // 0.05. The inner SELECT list is left open here so that the profit column can be
                // appended before the FROM text.
                string strSql = @"  
     SELECT a.branch_no,   
         a.branch_name,   
         a.sale_id,   
         a.sale_name,   
         a.item_clsno,   
         a.item_clsname,   
         a.sale_qnty,   
         a.sale_money,   
         deduct_amt = isNull(b.deduct_amt , 0),
		CASE a.sale_money WHEN 0 THEN 0 ELSE isNull(b.deduct_amt , 0)/a.sale_money END AS deduct_rate
         ,a.profit_amt
    FROM (
			  SELECT f.branch_no,   
						f.branch_name,   
						saleman.sale_id,   
						saleman.sale_name,   
						t_bd_item_info.item_clsno,   
						t_bd_item_cls.item_clsname,   
						sale_qnty = sum(pos_qty + pos_ret_qty + pos_send_qty),   
						sale_money = sum(pos_amt + pos_ret_amt + pos_send_amt)";
            //是否扣除毛利
            if (Common.GCommonDal.GetSysParm("000", "saleman_deduct_profit", "0") == "1")
            {
                // Profit is sales money minus quantity times cost_price; for example, money 60,
                // quantity 10 and cost 4 give 20. It must be appended before the FROM text added
                // below, because it belongs to the inner SELECT list.
                strSql += ",(sum(pos_amt + pos_ret_amt + pos_send_amt) - sum((pos_qty + pos_ret_qty + pos_send_qty) * cost_price)) as profit_amt";
            }
            else
            {
                // Without the profit column in the inner query, the outer SELECT would name
                // a.profit_amt that does not exist, so that column is cut out of the outer list.
                strSql = strSql.Replace(",a.profit_amt", "");
            }
            // Branch set f is a UNION of two cases. An operator flagged as area manager '1' sees
            // only branches whose class is in the operator's group_id. An operator flagged '0' or
            // null sees every branch. The salesperson list adds a fixed '9999' entry so that day
            // totals booked to that id still join. Operator '1001' skips the item grant check,
            // while any other operator sees only items listed for them in t_sys_oper_data_grant.
            // Subquery b repeats the same date, branch, salesperson, class, brand, item and grant
            // filters, so that its deductions line up with the sales rows in a. The left join
            // keeps sales rows with no deductions, and isNull turns their deduction into 0.
            strSql += @" 
				 FROM t_da_saleman_daysum,   
						( SELECT sale_id, sale_name FROM t_rm_saleman UNION SELECT '9999', '默认营业员' ) as saleman,   
						( 
						  SELECT branch_no, branch_name 
							 FROM t_bd_branch_info 
							WHERE branch_clsno in(select group_id from t_sys_operator where oper_id = @operIdEqaul and area_manager = '1')
							UNION 
						  SELECT branch_no, branch_name 
							 FROM t_bd_branch_info 
							WHERE exists(select 1 from t_sys_operator where oper_id = @operIdEqaul and (area_manager = '0' or area_manager is null) )
						) f,   
						t_bd_item_cls,   
						t_bd_item_info  
				WHERE ( t_da_saleman_daysum.oper_date between @beginDate and @endDate ) and  
						( t_da_saleman_daysum.branch_no like @branchNo ) and  
						( t_da_saleman_daysum.sale_id like @saleman ) and  
						( t_da_saleman_daysum.branch_no = f.branch_no ) and  
						( t_bd_item_info.item_clsno like @ItemClsNo ) and  
						( t_bd_item_info.item_brand like @brandNo ) and  
						( t_bd_item_info.item_no like @itemNo ) and  
						  
						( @operIdEqaul = '1001' or t_bd_item_info.item_no in(SELECT item_no FROM t_sys_oper_data_grant WHERE oper_id=@operIdEqaul) ) and 
						( t_bd_item_cls.item_clsno = t_bd_item_info.item_clsno ) and  
						( t_bd_item_info.item_no = t_da_saleman_daysum.item_no ) and  
						( saleman.sale_id = t_da_saleman_daysum.sale_id )  
			GROUP BY f.branch_no,   
						f.branch_name,   
						saleman.sale_id,   
						saleman.sale_name,   
						t_bd_item_info.item_clsno,   
						t_bd_item_cls.item_clsname
			) a LEFT JOIN 
			( 	
			  SELECT t_da_saleman_deduct_flow.branch_no,   
						t_da_saleman_deduct_flow.sale_man,   
						t_bd_item_info.item_clsno,   
						deduct_amt = sum(t_da_saleman_deduct_flow.deduct_amt) 
				 FROM t_da_saleman_deduct_flow,   
						t_bd_item_info  
				WHERE ( t_da_saleman_deduct_flow.oper_date between @beginDate and @endDate ) and  
						( t_da_saleman_deduct_flow.branch_no like @branchNo ) and  
						( t_da_saleman_deduct_flow.sale_man like @saleman ) and
						( t_bd_item_info.item_clsno like @ItemClsNo ) and  
						( t_bd_item_info.item_brand like @brandNo ) and  
						( t_bd_item_info.item_no like @itemNo ) and  
						( @operIdEqaul = '1001' or t_bd_item_info.item_no in(SELECT item_no FROM t_sys_oper_data_grant WHERE oper_id=@operIdEqaul) ) AND 
						( t_bd_item_info.item_no = t_da_saleman_deduct_flow.item_no ) 
			GROUP BY t_da_saleman_deduct_flow.branch_no,   
						t_da_saleman_deduct_flow.sale_man,   
						t_bd_item_info.item_clsno
			) b  ON b.sale_man = a.sale_id and b.item_clsno = a.item_clsno and b.branch_no = a.branch_no
  
			                ";
                // The query uses only some of the parameters GetParam returns; the rest are sent
                // along unreferenced.
                SqlParameter[] parms = this.GetParam(model);
                // Unlike the stored-value card record reports, this method sets no DefaultOrder on
                // the paging model.
                return Common.GCommonDal.GetPagingData(dataModel, strSql, parms);
            }
            catch (System.Exception exc)
            {
                throw exc;
            }
        }
        private SqlParameter[] GetParam(SheetQueryParamsEntity model)
        {
            SqlParameter[] parm ={
                   new SqlParameter("@beginDate", SqlDbType.DateTime),
                   new SqlParameter("@endDate", SqlDbType.DateTime),
                   new SqlParameter("@itemNo", SqlDbType.VarChar, 20),
                   new SqlParameter("@supcustNo", SqlDbType.VarChar, 20),
                   new SqlParameter("@branchNo", SqlDbType.VarChar, 20),
                   new SqlParameter("@ItemClsNo", SqlDbType.VarChar, 20),
                   new SqlParameter("@brandNo", SqlDbType.VarChar, 20),
                   new SqlParameter("@transNo", SqlDbType.VarChar, 2),   
                   new SqlParameter("@payType", SqlDbType.Int),
                   new SqlParameter("@supcustFlag", SqlDbType.VarChar, 1),
                   new SqlParameter("@customerArea", SqlDbType.VarChar, 20),
                   new SqlParameter("@checkNo", SqlDbType.VarChar, 20),
                   new SqlParameter("@barcode", SqlDbType.VarChar, 20),
                   new SqlParameter("@days", SqlDbType.Decimal),
                   new SqlParameter("@countSum", SqlDbType.Decimal),
                   new SqlParameter("@operId", SqlDbType.VarChar,10),
                   new SqlParameter("@vipNo",SqlDbType.VarChar,20),
                   new SqlParameter("@vipType",SqlDbType.VarChar,2),
                   new SqlParameter("@customerNo",SqlDbType.VarChar,20),
                   new SqlParameter("@branchArea",SqlDbType.VarChar,20),
                   new SqlParameter("@approveFlag",SqlDbType.VarChar,1),
                   new SqlParameter("@cardid",SqlDbType.VarChar,20),
                   new SqlParameter("@saleman",SqlDbType.VarChar,20),
                   new SqlParameter("@flowno",SqlDbType.VarChar,30),
                   new SqlParameter("@posno",SqlDbType.VarChar,10),
                   new SqlParameter("@payway",SqlDbType.VarChar,10),
                   new SqlParameter("@item_subno",SqlDbType.VarChar,15),
                   new SqlParameter("@operIdEqaul",SqlDbType.VarChar,10),
                   new SqlParameter("@senderId",SqlDbType.VarChar,10)
                              };
            //开始日期
            if (model.BeginDate == null)
            {
                // An unset begin date becomes the string 1900-01-01, so the between range
                // effectively has no lower bound for current data.
                parm[0].Value = "1900-01-01";
            }
            else
            {
                parm[0].Value = model.BeginDate;
            }
            //结束日期
            if (model.EndDate == null)
            {
                // An unset end date becomes today's date with no time part, which as a DateTime is
                // midnight at the start of today.
                parm[1].Value = DateTime.Now.ToString("yyyy-MM-dd");
            }
            else
            {
                parm[1].Value = model.EndDate;
            }
            //货号
            if (model.ItemNo == null || model.ItemNo == string.Empty)
            {
                // An empty filter becomes "%", which matches any non-null column value. A given
                // item number becomes a prefix pattern; for example, 0101 becomes 0101% and
                // matches 010123. The same pattern applies to the filters below.
                parm[2].Value = "%";
            }
            else
            {
                parm[2].Value = model.ItemNo + "%";
            }
            //供应商编号
            if (model.SupcustNo == null || model.SupcustNo == string.Empty)
            {
                parm[3].Value = "%";
            }
            else
            {
                parm[3].Value = model.SupcustNo + "%";
            }
            //门店编号
            if (model.BranchNo == null || model.BranchNo == string.Empty)
            {
                parm[4].Value = "%";
            }
            else
            {
                parm[4].Value = model.BranchNo + "%";
            }
            //商品分类
            if (model.ItemClsNo == null || model.ItemClsNo == string.Empty)
            {
                parm[5].Value = "%";
            }
            else
            {
                parm[5].Value = model.ItemClsNo + "%";
            }
            //品牌
            if (model.BrandNo == null || model.BrandNo == string.Empty)
            {
                parm[6].Value = "%";
            }
            else
            {
                parm[6].Value = model.BrandNo + "%";
            }
            //交易号
            if (model.TransNo == null || model.TransNo == string.Empty)
            {
                parm[7].Value = "%";
            }
            else
            {
                parm[7].Value = model.TransNo + "%";
            }
            //客户区域
            if (model.CustomerArea == null || model.CustomerArea == string.Empty)
            {
                parm[10].Value = "%";
            }
            else
            {
                parm[10].Value = model.CustomerArea + "%";
            }
            //盘点单号
            if (model.CheckNo == null || model.CheckNo == string.Empty)
            {
                parm[11].Value = "%";
            }
            else
            {
                parm[11].Value = model.CheckNo + "%";
            }
            //条码
            if (model.BarCode == null || model.BarCode == string.Empty)
            {
                parm[12].Value = "%";
            }
            else
            {
                parm[12].Value = model.BarCode + "%";
            }
            //操作员
            if (model.OperID == null || model.OperID == string.Empty)
            {
                parm[15].Value = "%";
            }
            else
            {
                parm[15].Value = model.OperID + "%";
            }
            //会员
            if (model.VipNo == null || model.VipNo == string.Empty)
            {
                parm[16].Value = "%";
            }
            else
            {
                parm[16].Value = model.VipNo + "%";
            }
            //会员类别
            if (model.VipType == null || model.VipType == string.Empty)
            {
                parm[17].Value = "%";
            }
            else
            {
                parm[17].Value = model.VipType + "%";
            }
            //客户编码
            if (model.CustomerNo == null || model.CustomerNo == string.Empty)
            {
                parm[18].Value = "%";
            }
            else
            {
                parm[18].Value = model.CustomerNo + "%";
            }
            //门店区域
            if (model.BranchArea == null || model.BranchArea == string.Empty)
            {
                parm[19].Value = "%";
            }
            else
            {
                parm[19].Value = model.BranchArea + "%";
            }
            //审核标志
            if (model.ApproveFlag == null || model.ApproveFlag == string.Empty)
            {
                parm[20].Value = "%";
            }
            else
            {
                // The approval flag gets no trailing "%", so a given flag matches only that exact
                // value, while an empty one still matches anything.
                parm[20].Value = model.ApproveFlag;
            }
            //卡ID
            if (model.CardID == null || model.CardID == string.Empty)
            {
                parm[21].Value = "%";
            }
            else
            {
                parm[21].Value = model.CardID + "%";
            }
            //营业员
            if (model.SaleMan == null || model.SaleMan == string.Empty)
            {
                parm[22].Value = "%";
            }
            else
            {
                parm[22].Value = model.SaleMan + "%";
            }
            if (model.FlowNo == null || model.FlowNo == string.Empty)//流水号
            {
                parm[23].Value = "%";
            }
            else
            {
                parm[23].Value = model.FlowNo + "%";
            }
            if (model.PosNo == null || model.PosNo == string.Empty)//POS号
            {
                parm[24].Value = "%";
            }
            else
            {
                // Appending the char '%' yields the same string as appending "%".
                parm[24].Value = model.PosNo + '%';
            }
            if (model.PayWay == null || model.PayWay == string.Empty)//支付方式
            {
                parm[25].Value = "%";
            }
            else
            {
                parm[25].Value = model.PayWay + "%";
            }
            if (model.Item_subno == null || model.Item_subno == string.Empty)//辅助码
            {
                parm[26].Value = "%";
            }
            else
            {
                parm[26].Value = model.Item_subno + "%";
            }
            if (model.OperIDEqual == null || model.OperIDEqual == string.Empty)//操作员
            {
                // This value is compared with = rather than LIKE in the SQL, so an empty operator
                // id becomes "" and not "%". With "", the branch subqueries and the grant lookup
                // match only rows whose oper_id is empty.
                parm[27].Value = "";
            }
            else
            {
                // Kept exact, because the queries compare it with = and test it against '1001' to
                // lift the item restriction.
                parm[27].Value = model.OperIDEqual;
            }
            //senderid
            if (model.SenderID == null || model.SenderID == string.Empty)
            {
                parm[28].Value = "%";
            }
            else
            {
                parm[28].Value = model.SenderID + "%";
            }
            // The same array instance is returned to the caller and bound to its query, so each
            // call builds a fresh set.
            return parm;
        }
        /// <summary>
        /// 根据报表类型和权限获得数据权限的SQL
        /// </summary>
        /// <param name="branchTable">门店条件所在的柜组</param>
        /// <param name="clsTable">门类条件所在的柜组</param>
        /// <param name="brandTable">品牌条件所在的柜组</param>
        /// <param name="model">查询条件实体</param>
        /// <returns></returns>
        private string GetGrantSQL(string branchTable, string clsTable, string brandTable, SheetQueryParamsEntity model)
        {
            // Delegates to GCommonDal.GetGrantSQL with the model's branch, type, class and brand
            // grant settings. Callers append the returned text directly after their WHERE
            // conditions.
            return Common.GCommonDal.GetGrantSQL(branchTable, clsTable, brandTable, model.DataGrantBranch, model.DataGrantType, model.ItemClsDataGrant, model.ItemBrandDataGrant);
        }
        /// <summary>
        /// 获取会员储值卡消费记录
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetVipTendCardConsumeRecord(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // Lists stored-value card consumption lines, joined to item, operator and branch with
            // inner joins, so lines lacking any of these are left out. The column named sale_price
            // is real_qty times sale_price, the line amount; for example, 3 at 2.5 gives 7.5. The
            // salesperson name is looked up by id within the same branch, and the member name by
            // card id. The grant clause gets null for the branch table, with class and brand
            // checked on t_bd_item_info.
            try
            {
                //sql
                string strSql = @"  
                      SELECT t_rm_tend_consume_detail.oper_date,
                         t_rm_tend_consume_detail.branch_no,
			             t_rm_tend_consume_detail.flow_No,
                         t_bd_branch_info.branch_name,  
                         t_rm_tend_consume_detail.card_id,
                         t_rm_tend_consume_detail.card_no,
                         t_bd_item_info.item_name,   
                         t_rm_tend_consume_detail.real_qty,   
                         t_rm_tend_consume_detail.remain_amt,   
                         t_rm_tend_consume_detail.remain_qty, 
                         t_rm_tend_consume_detail.real_qty*t_rm_tend_consume_detail.sale_price as sale_price,  
                         t_sys_operator.oper_name,   
                         sale_name = (select sale_name From t_rm_saleman where sale_id = t_rm_tend_consume_detail.sale_man and branch_no=t_rm_tend_consume_detail.branch_no),   
                         t_rm_tend_consume_detail.oper_id,
                         t_rm_tend_consume_detail.sale_man,
			                (select vip_name from t_rm_vip_info where card_id=t_rm_tend_consume_detail.card_id) as Vip_Name  
                    FROM t_bd_item_info,   
                         t_sys_operator,   
                         t_rm_tend_consume_detail,
                         t_bd_branch_info  
                   WHERE ( t_bd_item_info.item_no = t_rm_tend_consume_detail.item_no ) and  
                         ( t_rm_tend_consume_detail.oper_id = t_sys_operator.oper_id ) and 
                         ( t_rm_tend_consume_detail.branch_no = t_bd_branch_info.branch_no ) and 
                         ( ( t_rm_tend_consume_detail.oper_date between @beginDate and @endDate AND  
                         ( t_rm_tend_consume_detail.card_id like @cardid ) and
                         ( t_rm_tend_consume_detail.branch_no like @branchNo )) and
                         ( t_rm_tend_consume_detail.sale_man like @saleman))                			
			                ";
                //根据不同的报表类型增加不同的权限判断
                strSql += GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model);

                //参数
                SqlParameter[] parms = this.GetParam(model);

                // Sets a default order on the paging model before GetPagingData reads it: by
                // branch, then newest operation first.
                dataModel.DefaultOrder = " branch_no asc,oper_date desc";
                return Common.GCommonDal.GetPagingData(dataModel, strSql, parms);
            }
            catch (System.Exception exc)
            {
                throw exc;
            }
        }
        /// <summary>
        /// 会员储值卡充值记录
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetVipTendCardRechargeRecord(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // Lists recharge lines. Each line must match a conversion master sheet through flow_no
            // = sheet_no, which supplies the salesperson. old_qty is the balance before the
            // recharge, remain_qty minus real_qty; for example, remain 15 after adding 5 gives 10.
            // A salesperson name not found for that branch falls back to a fixed default name. A
            // null salesperson id is compared as "", so it still passes when the salesperson
            // filter is "%".
            try
            {
                //sql
                string strSql = @"  
                        SELECT t_rm_tend_add_detail.oper_date,   
                             t_rm_tend_add_detail.card_id,   
                             t_rm_tend_add_detail.item_no,   
                             t_bd_item_info.item_name, 
                             (t_rm_tend_add_detail.remain_qty-t_rm_tend_add_detail.real_qty)  as old_qty,
                             t_rm_tend_add_detail.real_qty,    
                             t_rm_tend_add_detail.remain_qty,   
                             t_sys_operator.oper_name,   
                             t_rm_tend_add_detail.branch_no,
                             t_bd_branch_info.branch_name,   
                             t_rm_tend_add_detail.oper_id,   
                             t_rm_tend_add_detail.card_no,
                             t_rm_tend_vip_conver_master.sale_man_id as sale_man,
                             sale_name = isnull((select sale_name From t_rm_saleman where sale_id = t_rm_tend_vip_conver_master.sale_man_id and branch_no=t_rm_tend_vip_conver_master.branch_no),'默认营业员'),
			                 (select vip_name from t_rm_vip_info where card_id=t_rm_tend_add_detail.card_id) as Vip_Name 
                       FROM t_rm_tend_add_detail,   
                             t_bd_item_info,   
                             t_sys_operator,
                             t_bd_branch_info,
                             t_rm_tend_vip_conver_master
                       WHERE ( t_rm_tend_add_detail.item_no = t_bd_item_info.item_no ) and
                             ( t_rm_tend_add_detail.flow_no = t_rm_tend_vip_conver_master.sheet_no ) and
                             ( t_rm_tend_add_detail.oper_id = t_sys_operator.oper_id ) and
                             ( t_rm_tend_add_detail.branch_no = t_bd_branch_info.branch_no ) and  
                             ( ( t_rm_tend_add_detail.oper_date between @beginDate and @endDate) AND  
                             ( t_rm_tend_add_detail.card_id like @cardid) AND  
                             ( t_rm_tend_add_detail.branch_no like @branchNo))  and
                             ( isnull(t_rm_tend_vip_conver_master.sale_man_id,'') like @saleman)                			
			                ";
                //根据不同的报表类型增加不同的权限判断
                strSql += GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model);

                //参数
                SqlParameter[] parms = this.GetParam(model);

                // Same default order as the consumption report, newest first within each branch.
                dataModel.DefaultOrder = " branch_no asc,oper_date desc";
                return Common.GCommonDal.GetPagingData(dataModel, strSql, parms);
            }
            catch (System.Exception exc)
            {
                throw exc;
            }
        }
        /// <summary>
        /// 储值卡消费汇总表
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetItemRechargeSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // Summarises card entitlements per card and item. leave_qty is the summed limit minus
            // the summed used quantity; for example, 10 minus 4 gives 6. Only rows with limit_qty
            // above 0 are included, and this test runs per row before grouping. Stock is summed
            // over every branch matching the branch filter, or 0 when none match. Item 0000 shows
            // a fixed label instead of an item name. The left join keeps items missing from
            // t_bd_item_info.
            try
            {
                //sql
                string strSql = @"SELECT t_rm_tend_vip_info.card_id,   
			                 t_rm_tend_vip_info.card_no,  
                             t_rm_tend_vip_info.item_no,   
                             limit_qty=sum(t_rm_tend_vip_info.limit_qty),   
                             real_qty=sum(t_rm_tend_vip_info.real_qty),
                             sum(t_rm_tend_vip_info.limit_qty - t_rm_tend_vip_info.real_qty) as leave_qty,
                             t_rm_tend_vip_info.sale_price,   
                             t_rm_tend_vip_info.limit_amt,   
                             t_rm_tend_vip_info.comments, 
                             t_bd_item_info.unit_no,
                             t_bd_item_info.item_size,
                             (select isnull(sum(stock_qty),0) from t_im_branch_stock where item_no=t_rm_tend_vip_info.item_no and branch_no like @branchNo ) as stock_qty,
                             (case t_rm_tend_vip_info.item_no when '0000' then '储值卡' else t_bd_item_info.item_name end) as item_name
                        FROM t_rm_tend_vip_info left join t_bd_item_info on (t_rm_tend_vip_info.item_no = t_bd_item_info.item_no )
                       WHERE  
			                  t_rm_tend_vip_info.card_id like @cardid and limit_qty>0 ";
                //根据不同的报表类型增加不同的权限判断
                strSql += GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model);
                // GROUP BY is appended after the grant clause, because the grant text adds WHERE
                // conditions and must come before grouping. item_name is grouped because the
                // output CASE uses it outside an aggregate.
                strSql += @"
                        GROUP BY 
                             t_rm_tend_vip_info.card_id,   
			                 t_rm_tend_vip_info.card_no,  
                             t_rm_tend_vip_info.item_no,           
                             t_rm_tend_vip_info.sale_price,   
                             t_rm_tend_vip_info.limit_amt,   
                             t_rm_tend_vip_info.comments, 
                             t_bd_item_info.unit_no,
                             t_bd_item_info.item_size,
                             t_bd_item_info.item_name
			                ";

                //参数
                SqlParameter[] parms = this.GetParam(model);

                // No DefaultOrder is set here, so ordering is left to GetPagingData and the paging
                // model as passed in.
                return Common.GCommonDal.GetPagingData(dataModel, strSql, parms);
            }
            catch (System.Exception exc)
            {
                throw exc;
            }
        }
        /// <summary>
        /// 储值卡余额统计表
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetVipAlive(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // Lists member cards marked IsAlive 'Y' whose oper_date falls in the range, inner
            // joined to their card type, so cards with an unknown type are dropped. card_status
            // codes 0 to 4 map to text labels, and any other code shows as an empty string. No
            // grant clause is added, and of the filters only the card and date parameters are
            // used.
            try
            {
                //sql
                string strSql = @"SELECT  
                                  t_rm_vip_info.card_id,
                                  t_rm_vip_info.card_no,
                                  t_rm_vip_type.type_id,
                                  t_rm_vip_type.type_name,
                                  t_rm_vip_info.vip_name,
                                  card_status=case t_rm_vip_info.card_status when '0' then '正常' when '1' then '无效' when '2' then '挂失' when '3' then '作废' when '4' then '黑名单' else '' end,
                                  t_rm_vip_info.oper_date 
                                 FROM t_rm_vip_info inner join t_rm_vip_type on (t_rm_vip_info.card_type = t_rm_vip_type.type_id)
                                 WHERE  t_rm_vip_info.card_id like @cardid and t_rm_vip_info.oper_date between @beginDate and @endDate 
                                 and t_rm_vip_info.IsAlive is not null and t_rm_vip_info.IsAlive='Y' ";

                //参数
                SqlParameter[] parms = this.GetParam(model);

                // Returns the page of matching cards from GetPagingData with whatever order the
                // paging model already holds.
                return Common.GCommonDal.GetPagingData(dataModel, strSql, parms);
            }
            catch (System.Exception exc)
            {
                throw exc;
            }
        }
    }
}
