using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using DBHelper = EVMETOR.Renbenor.DAL.DBHelper;
using EVMETOR.Renbenor.Model.Pos;

namespace EVMETOR.FOOD.Base
{
    /// <summary>
    /// Orders paid later (点点红, DshBll) on head office: the order row of t_rm_salespe_info (one per
    /// receipt and branch; pay_flag '0' not paid yet) and the order customers of
    /// t_rm_salecust_info_temp. The statements are line A's till server ones.
    /// </summary>
    public partial class SqlDal
    {
        private const string SaleSpeInsert = "insert into t_rm_salespe_info(cust_other2,oper_id,oper_date,sale_amt,pay_flag,pay_no,pay_amt,pay_oper,pay_date,com_flag,flow_no,temp_cust_no,payed_amt,branch_no,pay_way,cust_name,cust_man,cust_addr,cust_tel,cust_other1) values (@cust_other2,@oper_id,@oper_date,@sale_amt,@pay_flag,@pay_no,@pay_amt,@pay_oper,@pay_date,@com_flag,@flow_no,@temp_cust_no,@payed_amt,@branch_no,@pay_way,@cust_name,@cust_man,@cust_addr,@cust_tel,@cust_other1)";

        private static object DbValue(object value)
        {
            return value ?? DBNull.Value;
        }

        /// <summary>
        /// The order's parameters; a missing pay date is stored as now.
        /// </summary>
        private static List<SqlParameter> SaleSpeParameters(t_rm_salespe_info m)
        {
            return new List<SqlParameter>
            {
                new SqlParameter("@cust_other2", DbValue(m.cust_other2)), new SqlParameter("@oper_id", DbValue(m.oper_id)),
                new SqlParameter("@oper_date", m.oper_date), new SqlParameter("@sale_amt", m.sale_amt),
                new SqlParameter("@pay_flag", DbValue(m.pay_flag)), new SqlParameter("@pay_no", DbValue(m.pay_no)),
                new SqlParameter("@pay_amt", DbValue(m.pay_amt)), new SqlParameter("@pay_oper", DbValue(m.pay_oper)),
                new SqlParameter("@pay_date", (object)m.pay_date ?? DateTime.Now), new SqlParameter("@com_flag", DbValue(m.com_flag)),
                new SqlParameter("@flow_no", DbValue(m.flow_no)), new SqlParameter("@temp_cust_no", DbValue(m.temp_cust_no)),
                new SqlParameter("@payed_amt", DbValue(m.payed_amt)), new SqlParameter("@branch_no", DbValue(m.branch_no)),
                new SqlParameter("@pay_way", DbValue(m.pay_way)), new SqlParameter("@cust_name", DbValue(m.cust_name)),
                new SqlParameter("@cust_man", DbValue(m.cust_man)), new SqlParameter("@cust_addr", DbValue(m.cust_addr)),
                new SqlParameter("@cust_tel", DbValue(m.cust_tel)), new SqlParameter("@cust_other1", DbValue(m.cust_other1))
            };
        }

        /// <summary>
        /// Inserts the order (the list's first row) on the caller's transaction.
        /// </summary>
        public int SaveOrderSaleSpeFlow(List<t_rm_salespe_info> listSaleflow, IDbTransaction iTrans)
        {
            return DBHelper.ExecuteSqlEx(SaleSpeInsert, SaleSpeParameters(listSaleflow[0]), iTrans);
        }

        /// <summary>
        /// Queues the order's insert (the list's first row) for SaveData.
        /// </summary>
        public int SaveOrderSaleSpeFlow(List<t_rm_salespe_info> listSaleflow, List<PosSqlClass> posSqlList)
        {
            posSqlList.Add(new PosSqlClass { Sql = SaleSpeInsert, paramDetail = SaleSpeParameters(listSaleflow[0]) });
            return 2;
        }

        /// <summary>
        /// The branch's unpaid order of the receipt in the pay way.
        /// </summary>
        public DataTable GetOrderSaleBySheetNo(string sheetNo, string branch_no, string state)
        {
            return DBHelper.GetData("SELECT * FROM t_rm_salespe_info where pay_way=@state and pay_flag='0' and flow_no =@flow_no and branch_no =@branch_no",
                new SqlParameter("@state", state ?? string.Empty), new SqlParameter("@flow_no", sheetNo ?? string.Empty),
                new SqlParameter("@branch_no", branch_no ?? string.Empty));
        }

        /// <summary>
        /// Orders of this branch whose customer name, phone, address or number holds the text.
        /// </summary>
        public DataTable GetSaleCustInfoTemp(string custNo)
        {
            return DBHelper.GetData("SELECT * FROM t_rm_salespe_info WHERE (cust_name LIKE @custNo OR cust_tel LIKE @custNo OR cust_addr LIKE @custNo OR temp_cust_no LIKE @custNo) AND branch_no like @branchNo",
                new SqlParameter("@custNo", "%" + custNo + "%"), new SqlParameter("@branchNo", EVMETOR.FOOD.Common.AppInfo.BranchNo + "%"));
        }

        /// <summary>
        /// The order customer of the number.
        /// </summary>
        public DataTable GetSaleCustInfoTempById(string custNo)
        {
            return DBHelper.GetData("select * from t_rm_salecust_info_temp where temp_cust_no = @temp_cust_no",
                new SqlParameter("@temp_cust_no", custNo ?? string.Empty));
        }

        /// <summary>
        /// Saves the order customer: its row is changed when the number stands, else added.
        /// </summary>
        public void SaveSaleCustInfoTemp(t_rm_salecust_info_temp m)
        {
            SqlParameter[] parms()
            {
                return new[]
                {
                    new SqlParameter("@temp_cust_no", DbValue(m.temp_cust_no)), new SqlParameter("@cust_name", DbValue(m.cust_name)),
                    new SqlParameter("@cust_man", DbValue(m.cust_man)), new SqlParameter("@cust_addr", DbValue(m.cust_addr)),
                    new SqlParameter("@cust_tel", DbValue(m.cust_tel)), new SqlParameter("@cust_other1", DbValue(m.cust_other1)),
                    new SqlParameter("@cust_other2", DbValue(m.cust_other2)), new SqlParameter("@cust_other3", DbValue(m.cust_other3))
                };
            }
            int n = DBHelper.ExecuteSql(@"update t_rm_salecust_info_temp set cust_name=@cust_name, cust_man=@cust_man, cust_addr=@cust_addr,
                cust_tel=@cust_tel, cust_other1=@cust_other1, cust_other2=@cust_other2, cust_other3=@cust_other3 where temp_cust_no=@temp_cust_no", parms());
            if (n <= 0)
            {
                DBHelper.ExecuteSql(@"insert into t_rm_salecust_info_temp(temp_cust_no,cust_name,cust_man,cust_addr,cust_tel,cust_other1,cust_other2,cust_other3)
                    values(@temp_cust_no,@cust_name,@cust_man,@cust_addr,@cust_tel,@cust_other1,@cust_other2,@cust_other3)", parms());
            }
        }

        /// <summary>
        /// Inserts one order on the caller's transaction.
        /// </summary>
        public int InsertForSaleSpeInfo(t_rm_salespe_info modelInterface, IDbTransaction itrans)
        {
            return DBHelper.ExecuteSqlEx(SaleSpeInsert, SaleSpeParameters(modelInterface), itrans);
        }

        /// <summary>
        /// Queues one order's insert for SaveData.
        /// </summary>
        public int InsertForSaleSpeInfo(t_rm_salespe_info modelInterface, List<PosSqlClass> posSqlList)
        {
            posSqlList.Add(new PosSqlClass { Sql = SaleSpeInsert, paramDetail = SaleSpeParameters(modelInterface) });
            return 1;
        }

        /// <summary>
        /// Runs the caller's order update (it names @sheetno and @payno) on the caller's transaction.
        /// </summary>
        public int UpdateOrderSaleSpeFlow(string sql, IDbTransaction iTrans, string sheetno, string payno)
        {
            return DBHelper.ExecuteSqlEx(sql, new List<SqlParameter> { new SqlParameter("@sheetno", sheetno), new SqlParameter("@payno", payno) }, iTrans);
        }

        /// <summary>
        /// Runs the caller's order update (@sheetno, @payno, @payamount, @operid) on the caller's
        /// transaction.
        /// </summary>
        public int UpdateOrderSaleSpeFlow(string sql, IDbTransaction iTrans, string sheetno, string payno, decimal pay_amount, string oper_id)
        {
            return DBHelper.ExecuteSqlEx(sql, PayParameters(sheetno, payno, pay_amount, oper_id), iTrans);
        }

        /// <summary>
        /// Queues the caller's order update (@sheetno, @payno, @payamount, @operid) for SaveData.
        /// </summary>
        public int UpdateOrderSaleSpeFlow(string sql, List<PosSqlClass> posSqlList, string sheetno, string payno, decimal pay_amount, string oper_id)
        {
            posSqlList.Add(new PosSqlClass { Sql = sql, paramDetail = PayParameters(sheetno, payno, pay_amount, oper_id) });
            return 1;
        }

        private static List<SqlParameter> PayParameters(string sheetno, string payno, decimal pay_amount, string oper_id)
        {
            return new List<SqlParameter>
            {
                new SqlParameter("@sheetno", sheetno), new SqlParameter("@payno", payno),
                new SqlParameter("@payamount", pay_amount), new SqlParameter("@operid", oper_id)
            };
        }

        /// <summary>
        /// The branch's orders not paid yet (pay_flag 0 or 3) in the pay way, that have payment rows
        /// and an amount, whose number, customer, contact or customer number holds the text.
        /// </summary>
        public DataTable GetOrderSaleQureyData(string branchNo, string strfilter, string state)
        {
            string sql = @"SELECT distinct '0' as select_flag, t_rm_salespe_info.flow_no, t_rm_salespe_info.cust_name, t_rm_salespe_info.cust_man,
                t_rm_salespe_info.cust_addr, t_rm_salespe_info.cust_tel, t_rm_salespe_info.cust_other1, t_rm_salespe_info.cust_other2,
                t_rm_salespe_info.oper_date, t_rm_salespe_info.sale_amt, t_rm_salespe_info.oper_id
                FROM t_rm_salespe_info INNER JOIN t_rm_payflow on t_rm_salespe_info.flow_no=t_rm_payflow.flow_no
                WHERE (t_rm_salespe_info.pay_flag = '0' or t_rm_salespe_info.pay_flag = '3') AND (t_rm_salespe_info.branch_no = @branch_no) AND
                (t_rm_salespe_info.pay_way = @state) AND (t_rm_salespe_info.sale_amt <> 0) and
                (t_rm_salespe_info.flow_no like @flow_no or t_rm_salespe_info.cust_name like @flow_no or t_rm_salespe_info.cust_man like @flow_no or
                t_rm_salespe_info.temp_cust_no like @flow_no)";
            return DBHelper.GetData(sql, new SqlParameter("@branch_no", branchNo ?? string.Empty),
                new SqlParameter("@flow_no", "%" + (strfilter ?? string.Empty).Trim() + "%"), new SqlParameter("@state", state ?? string.Empty));
        }

        /// <summary>
        /// The order's lines with item names; returns and gifts named, gift lines at amount 0.
        /// </summary>
        public DataTable GetOrderSaleDetailData(string flowNo)
        {
            string sql = @"select t_rm_saleflow.item_no, item_name=t_bd_item_info.item_name, sale_qnty, source_price, t_rm_saleflow.sale_price,
                sell_way =(case sell_way when 'A' then '销售' when 'B' then '退货' else '赠送' end),
                sale_amt = (case when sell_way = 'C' then 0 else round(sale_qnty*t_rm_saleflow.sale_price,2) end)
                from t_rm_saleflow left join t_bd_item_info on t_rm_saleflow.item_no=t_bd_item_info.item_no
                where flow_no=@as_flow_no";
            return DBHelper.GetData(sql, new SqlParameter("@as_flow_no", flowNo ?? string.Empty));
        }
    }
}
