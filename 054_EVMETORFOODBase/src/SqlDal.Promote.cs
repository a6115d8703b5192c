using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using DBHelper = EVMETOR.Renbenor.DAL.DBHelper;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Base
{
    /// <summary>
    /// Promotions on the server (PromoteBll while connected): the queries of SqliteDal.Promote in T-SQL,
    /// the same tables, filters and columns. A plan's week mask holds Monday..Sunday in
    /// characters 1..7 (datepart(weekday) is 1 for Sunday).
    /// </summary>
    public partial class SqlDal
    {
        private const string PlanToday = " and substring(m.week, (datepart(weekday, getdate()) + 5) % 7 + 1, 1) = '1'"
            + " and convert(varchar(10), getdate(), 23) between convert(varchar(10), m.begin_date, 23) and convert(varchar(10), m.end_date, 23) ";

        private static string PlanVipType(string vipType, List<SqlParameter> parms)
        {
            if (string.IsNullOrEmpty(vipType))
            {
                return " and (m.vip_type = '' or m.vip_type = 'ALL' or m.vip_type is null or m.vip_type = 'N' or m.vip_type = '无') ";
            }
            parms.Add(new SqlParameter("@vip_type", vipType));
            return " and (m.vip_type = @vip_type or m.vip_type = 'ALL' or m.vip_type = 'Y' or m.vip_type = '无') ";
        }

        public DataTable GetPromoteMaster(string branchNo, string vipType, string pluFlag, bool isPre)
        {
            var parms = new List<SqlParameter>();
            var sql = new StringBuilder();
            sql.Append("select m.plan_no,m.confirm_date,m.plan_name,m.multiple_flag,m.amt,m.ex_amt,m.cross_flag,m.sale_price,");
            sql.Append("r.rule_no,r.range_flag,r.rule_describe,r.rule_condition,r.rule_result,d.row_id,d.rule_para,d.rule_val,m.vip_type ");
            sql.Append(" from t_rm_plan_master m inner join t_rm_plan_rule r on (m.rule_no = r.rule_no and m.range_flag = r.range_flag) ");
            sql.Append(" inner join t_rm_plan_detail d on m.plan_no = d.plan_no ");
            sql.Append(" where m.approve_flag = '1' and m.rule_no <> 'PG' ").Append(PlanToday);
            if (!isPre)
            {
                sql.Append(PlanVipType(vipType, parms));
            }
            sql.Append(" and r.plu_flag = @plu_flag ");
            parms.Add(new SqlParameter("@plu_flag", pluFlag ?? string.Empty));
            return DBHelper.GetData(sql.ToString(), parms.ToArray());
        }

        public DataTable GetPlanOfPG(string branchNo, string vipType)
        {
            var parms = new List<SqlParameter>();
            string sql = "select m.plan_no,d.row_id,d.rule_para,d.rule_val from t_rm_plan_master m inner join t_rm_plan_detail d on m.plan_no = d.plan_no "
                + " where m.approve_flag = '1' and m.rule_no = 'PG' " + PlanToday + PlanVipType(vipType, parms);
            return DBHelper.GetData(sql, parms.ToArray());
        }

        public DataTable GetSendDetail(string plan_no, int rowid)
        {
            const string sql = @"select A.plan_no,A.rule_para,A.rule_val,B.item_no,B.item_name,B.unit_no,B.sale_price,
                (case when B.item_no is null then substring(A.rule_para, 2, len(A.rule_para)) else substring(A.rule_para, 8, len(A.rule_para)) end) as para_id, B.item_stock
                from t_rm_plan_detail A left join t_bd_item_info B on rtrim(A.rule_val) = rtrim(B.item_no)
                where A.plan_no = @plan_no and A.row_id = @row_id and (A.rule_para like 'BARCODE%' or A.rule_para like 'R%')";
            return DBHelper.GetData(sql, new SqlParameter("@plan_no", plan_no ?? string.Empty), new SqlParameter("@row_id", rowid));
        }

        public DataTable GetSendDetail(string plan_no, bool _FImultipleFlag)
        {
            string sql = "select plan1.item_no as item_no,plan1.real_qty as real_qty,B.item_name as item_name,B.unit_no as unit_no,B.sale_price as sale_price,B.item_stock"
                + (_FImultipleFlag ? ",plan1.real_qty as base_real_qty" : string.Empty)
                + @" from (select A.rule_val as item_no,
                    (select rule_val from t_rm_plan_detail temp where temp.plan_no = A.plan_no and temp.row_id = A.row_id and temp.rule_para = 'R' + convert(varchar(10), A.row_id)) as real_qty
                    from t_rm_plan_detail A where A.plan_no = @plan_no and A.rule_para like 'BARCODE%') plan1
                  left join t_bd_item_info B on rtrim(ltrim(plan1.item_no)) = rtrim(ltrim(B.item_no))";
            return DBHelper.GetData(sql, new SqlParameter("@plan_no", plan_no ?? string.Empty));
        }

        public DataTable GetSendDetail(string branch_no, List<string> brand, List<string> cls, string item_no, decimal maxPrice)
        {
            var parms = new List<SqlParameter>();
            var sql = new StringBuilder(@"select top 50 A.item_no,A.item_name,B.sale_price
                from t_bd_item_info as A, t_pc_branch_price as B
                where B.branch_no = @branch_no and B.item_no like @item_no and B.item_no = A.item_no and ");
            var pairs = new List<string>();
            int index = 0;
            foreach (string b in brand)
            {
                foreach (string c in cls)
                {
                    pairs.Add(string.Format("(A.item_brand like @brand{0} + '%' and A.item_clsno like @cls{0} + '%')", index));
                    parms.Add(new SqlParameter("@brand" + index, b ?? string.Empty));
                    parms.Add(new SqlParameter("@cls" + index, c ?? string.Empty));
                    index++;
                }
            }
            if (pairs.Count > 0)
            {
                sql.Append("(").Append(string.Join(" or ", pairs)).Append(") and ");
            }
            sql.Append(" B.sale_price <= @sale_price");
            parms.Add(new SqlParameter("@branch_no", branch_no));
            parms.Add(new SqlParameter("@item_no", item_no));
            parms.Add(new SqlParameter("@sale_price", maxPrice));
            return DBHelper.GetData(sql.ToString(), parms.ToArray());
        }

        public DataTable GetMClsBrand(string plan_no, string range_flag)
        {
            const string clsSql = @"select item_clsno as clsBrandNo,item_clsname as clsBrandName
                from t_rm_plan_detail detail inner join t_bd_item_cls cls on rtrim(ltrim(detail.rule_val)) = rtrim(ltrim(cls.item_clsno))
                where detail.plan_no = @plan_no and detail.rule_para like 'CLS%'";
            const string brandSql = @"select brand.item_brandno as clsBrandNo,brand.item_brandname as clsBrandName
                from t_rm_plan_detail detail inner join t_bd_item_brand brand on rtrim(ltrim(detail.rule_val)) = rtrim(ltrim(brand.item_brandno))
                where detail.plan_no = @plan_no and detail.rule_para like 'BRAND%'";
            string sql = range_flag.Trim().ToUpper() == "M" ? clsSql + " union all " + brandSql
                : range_flag.Equals("C") ? clsSql : brandSql;
            return DBHelper.GetData(sql, new SqlParameter("@plan_no", plan_no));
        }

        public DataTable GetMClsBrandByPlan_no(string plan_no)
        {
            return DBHelper.GetData("select * from t_rm_plan_detail where plan_no = @plan_no", new SqlParameter("@plan_no", plan_no));
        }

        /// <summary>
        /// What the member card has bought of the item under the plan: sold less returned.
        /// </summary>
        public decimal GetSoldQty(string plan_no, string item_no, string card_id)
        {
            const string sql = @"select sum(case when sell_way = 'B' then -sale_qnty else sale_qnty end) from t_rm_saleflow
                where plan_no = @plan_no and item_no = @item_no and card_id = @card_id and sell_way in ('A','B')";
            return SIString.TryDec(DBHelper.GetSingle(sql, new SqlParameter("@plan_no", plan_no ?? string.Empty),
                new SqlParameter("@item_no", item_no ?? string.Empty), new SqlParameter("@card_id", card_id ?? string.Empty)));
        }

        /// <summary>
        /// The item's price now: the lowest single-item promotion price (PS; PT within its T1-T2 hours),
        /// else the branch price. 0 when neither stands or on error.
        /// </summary>
        public decimal GetPrice(string branch_no, string itemNO)
        {
            const string planOn = @"m.approve_flag = '1' and substring(m.week, (datepart(weekday, getdate()) + 5) % 7 + 1, 1) = '1'
                and m.begin_date < getdate() and m.end_date > getdate() and (m.vip_type = 'All' or m.vip_type is null or m.vip_type = '无')
                and m.plan_no = d.plan_no and d.rule_para like 'ITEM%' and d.rule_val = @item_no";
            const string today = "convert(varchar(10), getdate(), 23) + ' ' + ltrim(rtrim(";
            string sql = @"select isnull((select min(x.rule_val) from (
                  select cast(b.rule_val as decimal(18,4)) as rule_val from
                    (select top 1 d.plan_no, d.row_id from t_rm_plan_master m, t_rm_plan_detail d where m.rule_no = 'PS' and " + planOn + @" order by m.confirm_date desc) a
                    left join t_rm_plan_detail b on (b.plan_no = a.plan_no and a.row_id = b.row_id and b.rule_para like 'R%')
                  union all
                  select cast(e.rule_val as decimal(18,4)) as rule_val from
                    (select top 1 d.plan_no, d.row_id from t_rm_plan_master m, t_rm_plan_detail d where m.rule_no = 'PT' and " + planOn + @"
                       and exists (select 1 from t_rm_plan_detail t where t.plan_no = d.plan_no and t.row_id = d.row_id and t.rule_para = 'T1' and t.rule_val like '%:%'
                                   and cast(" + today + @"isnull(t.rule_val,'00:00:00'))) as datetime) <= getdate())
                       and exists (select 1 from t_rm_plan_detail t where t.plan_no = d.plan_no and t.row_id = d.row_id and t.rule_para = 'T2' and t.rule_val like '%:%'
                                   and cast(" + today + @"isnull(t.rule_val,'23:59:59'))) as datetime) >= getdate())
                       order by m.confirm_date desc) c
                    left join t_rm_plan_detail e on (e.plan_no = c.plan_no and c.row_id = e.row_id and e.rule_para like 'R%')
                ) x),
                (select cast(p.sale_price as decimal(18,4)) from t_bd_item_info i left join t_pc_branch_price p on (i.item_no = p.item_no and p.branch_no = @branch_no)
                  where i.status in ('1','0') and i.sale_flag <> '2' and rtrim(i.item_no) = @item_no)) as rule_val";
            try
            {
                return SIString.TryDec(DBHelper.GetSingle(sql, new SqlParameter("@branch_no", branch_no), new SqlParameter("@item_no", itemNO)));
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// The last time a promotion plan was made, approved or stopped on the server.
        /// </summary>
        public DateTime GetPromoteMasterUptime()
        {
            const string sql = @"select max(t) from (select max(oper_date) as t from t_rm_plan_master
                union all select max(confirm_date) from t_rm_plan_master union all select max(stop_date) from t_rm_plan_master) u";
            object val = DBHelper.GetSingle(sql);
            return val == null || val == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(val);
        }
    }
}
