using System;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.DAL.Common;

namespace EVMETOR.FOOD.DAL
{
    public partial class RptQueryDal
    {
        /// <summary>
        /// 获取会员商品销售明细表
        /// </summary>
        /// <param name="dataModel">PagingDataModel entity</param>
        /// <returns>DataTable</returns>
        public DataTable GetVipItemSaleDetail(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // This builds the union that feeds the member item sales detail. The first branch
            // reads till sales, the second reads wholesale sheets of type SO or RI, and the third
            // reads member sheets. All three must return the same number of columns, in the same
            // order, with compatible types, because the branches are combined positionally.
            string stSql = "   SELECT t_rm_saleflow.flow_id,   "
                        + " 	     t_rm_saleflow.flow_no,   "
                        + "          t_rm_saleflow.branch_no as branch_no,"
                        + " 	     t_bd_branch_info.branch_name,   "
                        + " 	     t_rm_saleflow.item_no,   "
                        + " 	     t_bd_item_info.item_name,"
                        + " 	     t_bd_item_info.item_clsno,"
                        + " 	     t_rm_saleflow.source_price,   "
                        + " 	     t_rm_saleflow.sale_price,"
                        + " 	     t_rm_saleflow.sale_qnty as sale_qnty ,"
                        + "		     t_rm_saleflow.cost_price,"
                        + "          isnull(t_rm_saleflow.cost_price,0) * isnull(t_rm_saleflow.sale_qnty,0) as cost_amt,"          
                        + " 	    (case t_rm_saleflow.sell_way when 'C' then 0 else t_rm_saleflow.sale_money end )as sale_money,   "
                        + " 	     t_rm_saleflow.sell_way,   "
                        + " 	     t_rm_saleflow.oper_id,   "
                        + " 	     t_rm_saleflow.sale_man,"
                        + "         sale_name=(case t_rm_saleflow.sale_man when '9999' then '默认营业员' else (select top 1 sale_name from t_rm_saleman where ((branch_no=t_rm_saleflow.branch_no and t_bd_branch_info.trade_type <> 5) or (branch_no = left(t_rm_saleflow.branch_no,3) and t_bd_branch_info.trade_type = 5) or (branch_no = 'ALL'))  and sale_id=t_rm_saleflow.sale_man) end ),         "
                        + " 	     t_rm_saleflow.oper_date,   "
                        + " 	     t_rm_saleflow.shift_no,"
                        + "         t_bd_item_info.pro_code1,"
                        + "         t_bd_item_info.pro_code2,"
                        + "         t_bd_item_info.pro_code3,"
                        + "         t_bd_item_info.pro_code4,"
                        + "         t_bd_item_info.pro_code5,"
                        + "         t_bd_item_info.pro_code6,"
                        + " 	     code_name = t_bd_item_brand.item_brandname,"
                        + "			S.card_id,"
                        + "			t_rm_vip_info.vip_name,"
                        + "			t_rm_vip_info.birthday,"
                        + "			t_rm_vip_info.vip_add,"
                        + "			t_rm_vip_info.vip_tel,"
                        + "         t_rm_vip_info.mobile,"
                        + "t_rm_vip_info.card_type as type_id,"
                        + "type_name=(select type_name from t_rm_vip_type where t_rm_vip_type.type_id=t_rm_vip_info.card_type),"
                        + "		t_rm_vip_info.annex_property1,"
                        + "		t_rm_vip_info.annex_property2,"
                        + "		t_rm_vip_info.annex_property3,"
                        + "		t_rm_vip_info.annex_property4,"
                        + "		t_rm_vip_info.annex_property5,"
                        + "		t_rm_vip_info.annex_property6,"
                        + "		t_rm_vip_info.annex_property7,"
                        + "		t_rm_vip_info.annex_property8,"
                        + "		t_rm_vip_info.annex_property9,"
                        + "		t_rm_vip_info.annex_property10,"
                        + "        ralvibex_num=(select top 1 isnull(t_rm_vip_acclist.ralvibex_num,0) from t_rm_vip_acclist where t_rm_vip_acclist.flow_no =t_rm_saleflow.flow_no )"
                        + "    FROM t_rm_saleflow,   "
                        + "         t_bd_item_info left join t_bd_item_brand on ( t_bd_item_brand.item_brandno = t_bd_item_info.item_brand),"
                        + "         t_bd_branch_info,         "
                        + "			t_rm_vip_acclist,"
                        + "			(select distinct flow_no,card_id from t_rm_payflow where card_id is not null or card_id <>'' and  t_rm_payflow.oper_date BETWEEN @beginDate and @endDate) S left join t_rm_vip_info on"
                        + "			s.card_id = t_rm_vip_info.card_id"
                        + "			"
                        + "   WHERE ( t_rm_saleflow.item_no = t_bd_item_info.item_no ) and"
                        + "         "
                        + "         ( t_rm_saleflow.branch_no = t_bd_branch_info.branch_no ) and "
                        + "			( t_rm_vip_acclist.flow_no = t_rm_saleflow.flow_no )and "
                        + "			( t_rm_vip_acclist.card_id = t_rm_saleflow.card_id ) and "
                        + "			( t_rm_vip_acclist.flow_no = S.flow_no )and "
                        + "			( t_rm_vip_acclist.card_id = S.card_id ) and  "
                        + "			( t_rm_vip_info.card_id = t_rm_vip_acclist.card_id ) and  "
                        + "         ( t_rm_saleflow.oper_date BETWEEN @beginDate and @endDate) AND  "
                        + "         t_rm_saleflow.card_id like @card_id and         "
                        + "         t_rm_saleflow.branch_no like @branch_no and"
                        + "         t_bd_item_info.item_clsno like @item_clsno and "
                        + "         t_rm_saleflow.oper_id like @oper_id and"
                        + "          isnull(t_rm_saleflow.sale_man,'') like @saleman and"
                        + "			t_rm_saleflow.item_no like @item_no and"
                        + "			t_bd_item_info.item_brand like @item_brand and "
                        + "         t_rm_saleflow.flow_no = s.flow_no "
                        ;
            // This appends the item permission filter to the till-sales branch only. The text it
            // adds must continue this WHERE clause, so it is placed before the "union" keyword.
            stSql += GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model);
            // The wholesale branch uses plain "union", which removes rows that are identical
            // across the first two branches. The member-sheet branch after it uses "union all",
            // which keeps duplicates.
            stSql += " "
                        + "\r\n"
                        + "union\r\n"
                        + "\r\n"
                        + "select t_rm_vip_acclist.flow_id,t_rm_vip_acclist.flow_no,t_rm_vip_acclist.branch_no,\r\n"
                        + "		branch_name = (select branch_name from t_bd_branch_info where branch_no = t_rm_vip_acclist.branch_no),\r\n"
                        + "	t_wm_sheet_detail.item_no,\r\n"
                        + "         t_bd_item_info.item_name,\r\n"
                        + "         t_bd_item_info.item_clsno,\r\n"
                        + "	t_wm_sheet_detail.orgi_price,\r\n"
                        + "	t_wm_sheet_detail.sale_price,\r\n"
                        + "	sale_qty = (case when t_wm_sheet_master.trans_no = 'SO' then isnull(t_wm_sheet_detail.real_qty,0)\r\n"
                        + "								  when t_wm_sheet_master.trans_no = 'RI' then (isnull(t_wm_sheet_detail.real_qty,0) * -1 )else 0 end ),\r\n"
                        + "	t_wm_sheet_detail.cost_price,  \r\n"
                        + "	cost_amt = (case	when t_wm_sheet_master.trans_no = 'RI' then (isnull(t_wm_sheet_detail.cost_price,0) * isnull(t_wm_sheet_detail.real_qty,0) * -1)\r\n"
                        + "							when t_wm_sheet_master.trans_no = 'SO' then isnull(t_wm_sheet_detail.cost_price,0) * isnull(t_wm_sheet_detail.real_qty,0) else 0 end )  ,\r\n"
                        + "   sale_money= (case when t_wm_sheet_master.trans_no = 'SO' then isnull(t_wm_sheet_detail.valid_price,0) * isnull(t_wm_sheet_detail.real_qty,0)\r\n"
                        + "							when t_wm_sheet_master.trans_no = 'RI' then (isnull(t_wm_sheet_detail.valid_price,0) * isnull(t_wm_sheet_detail.real_qty,0) * -1 )else 0 end ) , \r\n"
                        + " 	 sell_way ='',   \r\n"
                        + "         t_rm_vip_acclist.oper_id,   \r\n"
                        + "          sale_man = '',  \r\n"
                        + "          sale_name = '',  \r\n"
                        + "         t_rm_vip_acclist.ope_date,   \r\n"
                        + "         shift_no = null, \r\n"
                        + "         t_bd_item_info.pro_code1,\r\n"
                        + "         t_bd_item_info.pro_code2,\r\n"
                        + "         t_bd_item_info.pro_code3,\r\n"
                        + "         t_bd_item_info.pro_code4,\r\n"
                        + "         t_bd_item_info.pro_code5,\r\n"
                        + "         t_bd_item_info.pro_code6,\r\n"
                        + "         code_name = t_bd_item_brand.item_brandname,\r\n"
                        + "	t_rm_vip_acclist.card_id,\r\n"
                        + "			t_rm_vip_info.vip_name,\r\n"
                        + "			t_rm_vip_info.birthday,\r\n"
                        + "			t_rm_vip_info.vip_add,\r\n"
                        + "			t_rm_vip_info.vip_tel,\r\n"
                        + "         t_rm_vip_info.mobile,\r\n"
                        + "t_rm_vip_info.card_type as type_id,\r\n"
                        + "type_name=(select type_name from t_rm_vip_type where t_rm_vip_type.type_id=t_rm_vip_info.card_type),\r\n"
                        + "		t_rm_vip_info.annex_property1,\r\n"
                        + "		t_rm_vip_info.annex_property2,\r\n"
                        + "		t_rm_vip_info.annex_property3,\r\n"
                        + "		t_rm_vip_info.annex_property4,\r\n"
                        + "		t_rm_vip_info.annex_property5,\r\n"
                        + "		t_rm_vip_info.annex_property6,\r\n"
                        + "		t_rm_vip_info.annex_property7,\r\n"
                        + "		t_rm_vip_info.annex_property8,\r\n"
                        + "		t_rm_vip_info.annex_property9,\r\n"
                        + "		t_rm_vip_info.annex_property10,\r\n"
                        + "		t_rm_vip_acclist.ralvibex_num\r\n"
                        + "From  t_rm_vip_acclist left join t_rm_vip_info on t_rm_vip_acclist.card_id = t_rm_vip_info.card_id ,\r\n"
                        + "		t_wm_sheet_detail ,\r\n"
                        + "		t_wm_sheet_master,\r\n"
                        + "        t_bd_item_info left join  t_bd_item_brand on t_bd_item_brand.item_brandno = t_bd_item_info.item_brand\r\n"
                        + "        \r\n"
                        + "where t_rm_vip_acclist.flow_no = t_wm_sheet_detail.sheet_no and \r\n"
                        + "		t_wm_sheet_master.sheet_no = t_wm_sheet_detail.sheet_no and\r\n"
                        + "		t_wm_sheet_master.sheet_no = t_rm_vip_acclist.flow_no and\r\n"
                        + "		(t_wm_sheet_master.trans_no = 'SO' or t_wm_sheet_master.trans_no = 'RI') AND\r\n"
                        + "	 \r\n"
                        + "	t_bd_item_info.item_no = t_wm_sheet_detail.item_no and\r\n"
                        + "	\r\n"
                        + "   ( t_rm_vip_acclist.ope_date BETWEEN @beginDate and @endDate) AND  \r\n"
                        + "         t_rm_vip_acclist.card_id like @card_id and         \r\n"
                        + "         t_rm_vip_acclist.branch_no like @branch_no and\r\n"
                        + "         t_bd_item_info.item_clsno like @item_clsno and \r\n"
                        + "			t_bd_item_info.item_brand like @item_brand and \r\n"
                        + "         t_rm_vip_acclist.oper_id like @oper_id and\r\n"
                        + "			t_wm_sheet_detail.item_no like @item_no  and\r\n"
                        + " ( t_rm_vip_acclist.oper_type = '0' or t_rm_vip_acclist.oper_type = 'F' )    and \r\n"
                        + "t_rm_vip_acclist.flow_id = (select top 1 a.flow_id from t_rm_vip_acclist a where a.flow_no = t_rm_vip_acclist.flow_no order by a.flow_id)";
            // The permission filter has to be appended after each branch, not once at the end,
            // because each select in the union has its own WHERE clause and its own reference to
            // t_bd_item_info.
            stSql += GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model);
            // The third branch signs quantity and money by db_no. A '-' sheet counts as a sale, a
            // '+' sheet counts negatively, and any other value gives quantity 0 and a NULL
            // sale_money, because its case has no else. For example, real_qty 3 at valid_price 10
            // on a '+' sheet gives sale_money -30.
            stSql += " "
                        + "\r\n"
                        + "union all\r\n"
                        + "\r\n"
                        + "select t_rm_vip_acclist.flow_id,t_rm_vip_acclist.flow_no,t_rm_vip_acclist.branch_no,\r\n"
                        + "	branch_name = (select branch_name from t_bd_branch_info where branch_no = t_rm_vip_acclist.branch_no),\r\n"
                        + "	t_vip_sheet_detail.item_no,\r\n"
                        + "         t_bd_item_info.item_name,\r\n"
                        + "         t_bd_item_info.item_clsno,\r\n"
                        + "	t_vip_sheet_detail.orgi_price,\r\n"
                        + "	t_vip_sheet_detail.sale_price,\r\n"
                        + "	(case when t_vip_sheet_master.db_no = '-' then t_vip_sheet_detail.real_qty\r\n"
                        + "		when t_vip_sheet_master.db_no = '+' then t_vip_sheet_detail.real_qty * -1 else 0 end) ,\r\n"
                        + "	t_vip_sheet_detail.cost_price,  \r\n"
                        + "	isnull(t_vip_sheet_detail.cost_price,0) * (case when t_vip_sheet_master.db_no = '-' then t_vip_sheet_detail.real_qty\r\n"
                        + "		when t_vip_sheet_master.db_no = '+' then t_vip_sheet_detail.real_qty * -1 else 0 end) as cost_amt,\r\n"
                        + "        ( case when t_vip_sheet_master.db_no = '-' then isnull(t_vip_sheet_detail.valid_price,0) * isnull(t_vip_sheet_detail.real_qty,0)\r\n"
                        + "		when t_vip_sheet_master.db_no = '+' then isnull(t_vip_sheet_detail.valid_price,0) * isnull(t_vip_sheet_detail.real_qty,0)* -1   end )as sale_money, \r\n"
                        + " 	 sell_way ='',   \r\n"
                        + "         t_rm_vip_acclist.oper_id,   \r\n"
                        + "          sale_man = '',  \r\n"
                        + "          sale_name = '', \r\n"
                        + "         t_rm_vip_acclist.ope_date,   \r\n"
                        + "         shift_no = null, \r\n"
                        + "         t_bd_item_info.pro_code1,\r\n"
                        + "         t_bd_item_info.pro_code2,\r\n"
                        + "         t_bd_item_info.pro_code3,\r\n"
                        + "         t_bd_item_info.pro_code4,\r\n"
                        + "         t_bd_item_info.pro_code5,\r\n"
                        + "         t_bd_item_info.pro_code6,\r\n"
                        + "         code_name = t_bd_item_brand.item_brandname,\r\n"
                        + "	t_rm_vip_acclist.card_id,\r\n"
                        + "			t_rm_vip_info.vip_name,\r\n"
                        + "			t_rm_vip_info.birthday,\r\n"
                        + "			t_rm_vip_info.vip_add,\r\n"
                        + "			t_rm_vip_info.vip_tel,\r\n"
                        + "         t_rm_vip_info.mobile,\r\n"
                        + "        t_rm_vip_info.card_type as type_id,\r\n"
                        + "        type_name=(select type_name from t_rm_vip_type where t_rm_vip_type.type_id=t_rm_vip_info.card_type),\r\n"
                        + "		t_rm_vip_info.annex_property1,\r\n"
                        + "		t_rm_vip_info.annex_property2,\r\n"
                        + "		t_rm_vip_info.annex_property3,\r\n"
                        + "		t_rm_vip_info.annex_property4,\r\n"
                        + "		t_rm_vip_info.annex_property5,\r\n"
                        + "		t_rm_vip_info.annex_property6,\r\n"
                        + "		t_rm_vip_info.annex_property7,\r\n"
                        + "		t_rm_vip_info.annex_property8,\r\n"
                        + "		t_rm_vip_info.annex_property9,\r\n"
                        + "		t_rm_vip_info.annex_property10,\r\n"
                        + "		t_rm_vip_acclist.ralvibex_num\r\n"
                        + "From  t_rm_vip_acclist left join t_rm_vip_info on t_rm_vip_acclist.card_id = t_rm_vip_info.card_id ,\r\n"
                        + "        t_vip_sheet_detail ,\r\n"
                        + "         \r\n"
                        + "        t_bd_item_info left join t_bd_item_brand on t_bd_item_brand.item_brandno = t_bd_item_info.item_brand,\r\n"
                        + "         \r\n"
                        + "        t_vip_sheet_master\r\n"
                        + "where t_rm_vip_acclist.flow_no = t_vip_sheet_detail.sheet_no and t_vip_sheet_master.sheet_no = t_vip_sheet_detail.sheet_no and t_rm_vip_acclist.flow_no = t_vip_sheet_master.sheet_no and\r\n"
                        + "	 \r\n"
                        + "	t_bd_item_info.item_no = t_vip_sheet_detail.item_no and\r\n"
                        + "	\r\n"
                        + " ( t_rm_vip_acclist.ope_date BETWEEN @beginDate and @endDate) AND  \r\n"
                        + "         t_rm_vip_acclist.card_id like @card_id and         \r\n"
                        + "         t_rm_vip_acclist.branch_no like @branch_no and\r\n"
                        + "         t_bd_item_info.item_clsno like @item_clsno and \r\n"
                        + "         t_rm_vip_acclist.oper_id like @oper_id and  \r\n"
                        + "				t_bd_item_info.item_brand like @item_brand and \r\n"
                        + "		t_rm_vip_acclist.flow_id = (select top 1 a.flow_id from t_rm_vip_acclist a where a.flow_no = t_rm_vip_acclist.flow_no order by a.flow_id) and\r\n"
                        + "			t_vip_sheet_detail.item_no like @item_no  and  ( t_rm_vip_acclist.oper_type = '0' or t_rm_vip_acclist.oper_type = 'F' )    \r\n"
                        + "			                ";
            // This filter applies only to the member-sheet branch. It is the last piece of text in
            // the statement, so the paging wrapper receives the union with this branch's filter at
            // its tail.
            stSql +=    GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model);
            
            // The dates are sent as "yyyy-MM-dd HH:mm:ss" strings, which SQL Server converts for
            // the BETWEEN comparison. Convert.ToDateTime throws on an unparseable BeginDate or
            // EndDate. Every text filter is wrapped as %value%, so an empty or null value becomes
            // "%%" and matches any non-null column.
            SqlParameter[] parms = new[]
                {
                    new SqlParameter("@beginDate",Convert.ToDateTime(model.BeginDate).ToString("yyyy-MM-dd HH:mm:ss")),
                    new SqlParameter("@endDate", Convert.ToDateTime(model.EndDate).ToString("yyyy-MM-dd HH:mm:ss")),
                    new SqlParameter("@card_id", string.Format("%{0}%", model.CardID)),
                    new SqlParameter("@branch_no", string.Format("%{0}%", model.BranchNo)),
                    new SqlParameter("@oper_id", string.Format("%{0}%", model.OperID)),
                    new SqlParameter("@item_clsno", string.Format("%{0}%", model.ItemClsNo)),
                    new SqlParameter("@item_no", string.Format("%{0}%", model.ItemNo)),
                    new SqlParameter("@saleman", string.Format("%{0}%", model.SaleMan)),
                    new SqlParameter("@item_brand", string.Format("%{0}%", model.BrandNo)),
                };

            // Paging and ordering are delegated to GCommonDal.GetPagingData, which receives the
            // full union text as its inner query.
            DataTable dt;
            try
            {
                // The default order sorts on columns that every branch of the union exposes under
                // these names: card_id and flow_no exist in all three, and oper_date takes its
                // name from the first branch, because a union keeps the first select's column
                // names. Renaming a first-branch column would break this sort.
                dataModel.DefaultOrder = "card_id asc,flow_no asc,oper_date asc ";
                dt = GCommonDal.GetPagingData(dataModel, stSql, parms);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <summary>
        /// 营业员商品销售汇总
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetVipSalerItemSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // This sums the daily salesperson item totals for each item, branch and
                // salesperson. isnull around each sum turns an all-NULL group into 0.
                StringBuilder stSql = new StringBuilder();
                stSql.Append("select A.item_no,(select item_name from t_bd_item_info T where A.item_no=T.item_no) as item_name,");
                stSql.Append("A.branch_no,dbo.fn_get_branch_name(A.branch_no) as branch_name,");
                // The name lookup is a scalar subquery. It fails at run time if t_rm_saleman holds
                // more than one row for the same sale_id.
                stSql.Append("A.sale_id,(select sale_name from t_rm_saleman T where A.sale_id=T.sale_id) as sale_name,");
                stSql.Append("isnull(sum(A.real_qty),0) as real_qty,isnull(sum(A.real_amt),0) as real_amt,isnull(sum(A.sale_rate_amt),0) as sale_rate_amt from t_saleman_item_daysum A ");
                stSql.Append(" where A.sale_id like @saleman and A.oper_date between @beginDate and @endDate and A.branch_no like @branchNo ");
                stSql.Append(" group by A.item_no,A.branch_no,A.sale_id ");

                // GetParam supplies @saleman, @branchNo, @beginDate and @endDate. The parameter
                // names here must match what it builds.
                SqlParameter[] pLst = GetParam(model);
                dataModel.DefaultOrder = " sale_id asc ";

                return GCommonDal.GetPagingData(dataModel, stSql.ToString(), pLst);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 营业员品牌销售汇总
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetVipSalerBrandSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // The inner join drops day-sum rows whose item_no has no t_bd_item_info row, so
                // totals can be lower than in the item summary.
                StringBuilder stSql = new StringBuilder();
                // Brand rows group on B.item_brand, so every item with a NULL brand falls into a
                // single NULL group.
                stSql.Append("select B.item_brand,dbo.fn_get_brand_name(B.item_brand) as brand_name,");
                stSql.Append("A.branch_no,dbo.fn_get_branch_name(A.branch_no) as branch_name,");
                stSql.Append("A.sale_id,(select sale_name from t_rm_saleman T where A.sale_id=T.sale_id) as sale_name,");
                stSql.Append("isnull(sum(A.real_qty),0) as real_qty,isnull(sum(A.real_amt),0) as real_amt,isnull(sum(A.brand_rate_amt),0) as brand_rate_amt ");
                stSql.Append(" from t_saleman_item_daysum A inner join t_bd_item_info B on A.item_no=B.item_no ");
                stSql.Append(" where A.sale_id like @saleman and A.oper_date between @beginDate and @endDate and A.branch_no like @branchNo ");
                stSql.Append(" group by B.item_brand,A.branch_no,A.sale_id ");

                SqlParameter[] pLst = GetParam(model);
                dataModel.DefaultOrder = " sale_id asc ";

                return GCommonDal.GetPagingData(dataModel, stSql.ToString(), pLst);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 营业员柜组销售汇总
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetVipSalerClsSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // This report has the same shape as the brand summary but groups by item category,
                // and sums clss_rate_amt instead.
                StringBuilder stSql = new StringBuilder();
                stSql.Append("select B.item_clsno,dbo.fn_get_cls_name(B.item_clsno) as item_clsname,");
                stSql.Append("A.branch_no,dbo.fn_get_branch_name(A.branch_no) as branch_name,");
                stSql.Append("A.sale_id,(select sale_name from t_rm_saleman T where A.sale_id=T.sale_id) as sale_name,");
                stSql.Append("isnull(sum(A.real_qty),0) as real_qty,isnull(sum(A.real_amt),0) as real_amt,isnull(sum(A.clss_rate_amt),0) as clss_rate_amt ");
                stSql.Append(" from t_saleman_item_daysum A inner join t_bd_item_info B on A.item_no=B.item_no ");
                stSql.Append(" where A.sale_id like @saleman and A.oper_date between @beginDate and @endDate and A.branch_no like @branchNo ");
                stSql.Append(" group by B.item_clsno,A.branch_no,A.sale_id ");

                SqlParameter[] pLst = GetParam(model);
                dataModel.DefaultOrder = " sale_id asc ";

                return GCommonDal.GetPagingData(dataModel, stSql.ToString(), pLst);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 营业员退货汇总
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetVipSalerSavSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // There is no item or category dimension here, so each row totals one salesperson
                // at one branch. return_rate_amt is summed the same way as the other rate columns.
                StringBuilder stSql = new StringBuilder();
                stSql.Append("select A.branch_no,dbo.fn_get_branch_name(A.branch_no) as branch_name,");
                stSql.Append("A.sale_id,(select sale_name from t_rm_saleman T where A.sale_id=T.sale_id) as sale_name,");
                stSql.Append("isnull(sum(A.real_qty),0) as real_qty,isnull(sum(A.real_amt),0) as real_amt,isnull(sum(A.return_rate_amt),0) as return_rate_amt ");
                stSql.Append(" from t_saleman_item_daysum A ");
                stSql.Append(" where A.sale_id like @saleman and A.oper_date between @beginDate and @endDate and A.branch_no like @branchNo ");
                stSql.Append(" group by A.branch_no,A.sale_id ");

                SqlParameter[] pLst = GetParam(model);
                dataModel.DefaultOrder = " sale_id asc ";

                return GCommonDal.GetPagingData(dataModel, stSql.ToString(), pLst);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 营业员提成汇总
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetVipSalerDutySummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                StringBuilder stSql = new StringBuilder();
                // Commission is computed per subordinate link. Each saleman A is joined through
                // t_rm_saleman_detail (nibs_id) to an up_sale_id, and the day sums of that
                // up_sale_id are multiplied by A's sale_duty_rate. For example, a real_amt of 1000
                // at a rate of 0.02 gives duty_rate_amt 20.
                stSql.Append("select A.sale_id,A.sale_name,(select T.code_name from t_bd_base_code T where T.type_no='ZW' and T.code_id=A.sale_duty) as duty_name,A.sale_duty_rate as return_duty_rate,");
                stSql.Append("isnull(sum(S.real_qty),0) as real_qty,isnull(sum(S.real_amt),0) as real_amt,isnull(sum(S.real_amt*A.sale_duty_rate),0) as duty_rate_amt,S.branch_no,dbo.fn_get_branch_name(S.branch_no) as branch_name ");
                stSql.Append(" from (select A.sale_id,A.sale_name,A.sale_duty,T.sale_id as up_sale_id,A.sale_duty_rate from t_rm_saleman A inner join t_rm_saleman_detail T on A.sale_id=T.nibs_id where A.sale_id like @saleman) A,");
                stSql.Append("t_saleman_item_daysum S ");
                // @saleman is applied both inside the derived table and again here. Both
                // predicates compare the same A.sale_id, so together they match the same rows as
                // one.
                stSql.Append(" where S.sale_id=A.up_sale_id and S.branch_no like @branchNo and A.sale_id like @saleman and S.oper_date between @beginDate and @endDate ");
                // The group by lists every non-aggregated column in the select, including
                // sale_duty and sale_duty_rate, so each saleman and branch pair produces one row
                // for each distinct rate.
                stSql.Append("group by A.sale_id,A.sale_name,A.sale_duty,A.sale_duty_rate,S.branch_no ");

                SqlParameter[] pLst = GetParam(model);
                dataModel.DefaultOrder = " sale_id asc ";

                return GCommonDal.GetPagingData(dataModel, stSql.ToString(), pLst);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 会员积分查询
        /// </summary>
        /// <param name="dataModel">PagingDataModel entity</param>
        /// <returns>DataTable</returns>
        public DataTable GetVipBonusPointsQuery(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // Branch visibility depends on the operator. When area_manager is '1', only
                // branches whose branch_clsno equals the operator's group_id are included. When it
                // is '0', every branch is included. Because the condition tests
                // t_bd_branch_info.branch_no, rows whose branch has no t_bd_branch_info match are
                // excluded, even though branch_name has an 'ALL' and area fallback for them.
                var stSql = string.Format(@"
    SELECT t_rm_vip_acclist.flow_id,   
		t_rm_vip_acclist.card_id,   
		t_rm_vip_acclist.card_no,   
		t_rm_vip_acclist.card_type,
        t_rm_vip_type.type_name,   
		t_rm_vip_acclist.branch_no,
		(case when t_bd_branch_info.branch_name is null then 
		case when t_rm_vip_acclist.branch_no='ALL' then '所有门店' else (select branch_clsname from dbo.t_bd_branch_area where branch_clsno=t_rm_vip_acclist.branch_no) end   
		else t_bd_branch_info.branch_name end)as branch_name,  
		t_rm_vip_acclist.oper_type,   
		t_rm_vip_acclist.oper_id,   
		t_rm_vip_acclist.ope_date,   
		t_rm_vip_acclist.flow_no,   
		t_rm_vip_acclist.consum_amt,   
		t_rm_vip_acclist.ralvibex_num,   
		t_rm_vip_acclist.new_cardno,   
		t_rm_vip_acclist.oper_des,   
		t_rm_vip_acclist.memo,   
		t_rm_vip_acclist.com_flag,
        t_rm_vip_info.vip_name  
 FROM t_rm_vip_acclist left join 
		t_bd_branch_info  on t_rm_vip_acclist.branch_no = t_bd_branch_info.branch_no
        left join t_rm_vip_type on t_rm_vip_type.type_id=t_rm_vip_acclist.card_type 
        left join t_rm_vip_info  on t_rm_vip_acclist.card_id = t_rm_vip_info.card_id 
WHERE ( t_rm_vip_acclist.ope_date between @beginDate and @endDate  ) AND

		( t_bd_branch_info.branch_no in(
						select branch_no from t_bd_branch_info where branch_clsno = (select group_id from t_sys_operator where oper_id=@oper_id and area_manager = '1')
						union  select branch_no from t_bd_branch_info  where (select area_manager from t_sys_operator where oper_id=@oper_id) = '0')) and 
		( t_rm_vip_acclist.card_id like @card_id ) AND  
		( t_rm_vip_acclist.oper_type = '2' )  and
		( t_rm_vip_acclist.branch_no LIKE @branch_no)
");
                // Unlike the detail query, the branch filter here is a prefix match (value + "%"),
                // and oper_id is matched exactly, not with LIKE. The dates are passed as given,
                // without reformatting.
                SqlParameter[] parms =
                    {
                     new SqlParameter ( "@beginDate", model.BeginDate ),
                     new SqlParameter ( "@endDate", model.EndDate), 
                     new SqlParameter ( "@card_id", string.Format ( "%{0}%", model.CardID) ),
                     new SqlParameter ( "@branch_no", model.BranchNo+"%"),
                     new SqlParameter("@oper_id", model.OperID) 
                     };

                // No DefaultOrder is set here, so the ordering comes from whatever dataModel
                // already carries.
                return GCommonDal.GetPagingData(dataModel, stSql, parms);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
