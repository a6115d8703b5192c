using System.Data;
using System.Data.SqlClient;
using System.Linq;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL
{
    /// <summary>
    /// 数据访问类:JKSheetMasterDal (sheet master t_rm_payin_master, detail t_rm_payin_detail)
    /// </summary>
    public class JKSheetMasterDal : BaseSheetDal, IBaseDal
    {
        private readonly TableDal _master = new TableDal(typeof(t_rm_payin_master), "sheet_no");
        private readonly TableDal _detail = new TableDal(typeof(t_rm_payin_master).Assembly.GetType("EVMETOR.Renbenor.Model.t_rm_payin_detail") ?? typeof(t_rm_payin_master), "sheet_no");

        public override DataTable GetData(SheetQueryParamsEntity objWhere)
        {
            string sql = "select * from t_rm_payin_master where 1=1 " + GetSqlWhereConditions("t_rm_payin_master", objWhere) + " order by t_rm_payin_master.sheet_no desc";
            return DBHelper.GetData(sql, SetSheetWhereParams(objWhere));
        }

        /// <summary>
        /// The sheet's detail lines with the item's name, sub-number, unit and size.
        /// </summary>
        public override DataTable GetDetailsBySheetNo(string strSheetNo)
        {
            string sql = @"select d.*, i.item_subno, i.item_name, i.unit_no, i.item_size
                           from t_rm_payin_detail d left join t_bd_item_info i on d.item_no = i.item_no
                           where d.sheet_no = @sheet_no";
            return DBHelper.GetData(sql, GetSheetParamete(strSheetNo));
        }

        public override string GetInsertSql(int index)
        {
            string[] cols = _detail.Columns;
            return "insert into t_rm_payin_detail (" + string.Join(",", cols) + ") values (" + string.Join(",", cols.Select(c => "@" + c + "_" + index)) + ")";
        }

        public override SqlParameter[] GetInsertParamete(IEntity entity, int index)
        {
            return _detail.Columns.Select(c => new SqlParameter("@" + c + "_" + index, TableDal.ValueOf(entity, c))).ToArray();
        }

        public bool Exists(IEntity entity) { return _master.Exists(entity); }

        public int Insert(IEntity entity) { return _master.Insert(entity); }

        public int Update(IEntity entity) { return _master.Update(entity); }

        public int Delete(IEntity entity) { return _master.Delete(entity); }

        public DataTable Select(ListParams listParms) { return _master.Select(listParms); }

        public DataTable Select() { return _master.Select(); }

        public string GetInsertSql() { return _master.GetInsertSql(); }

        public string GetUpdateSql() { return _master.GetUpdateSql(); }

        public SqlParameter[] GetModelParamete(IEntity entity) { return _master.GetModelParamete(entity); }

        public DataTable GetMasterBySheetNo(string sheetNo)
        {
            return DBHelper.GetData("select * from t_rm_payin_master where sheet_no = @sheet_no", GetSheetParamete(sheetNo));
        }

        /// <summary>
        /// 收银员当天该付款方式的销售收款合计（前台付款流水）
        /// </summary>
        public decimal GetCashierDaySum(System.DateTime dtiOperDate, string cashierNo, string branchNo, string payWay)
        {
            object v = DBHelper.GetSingle(@"select sum(pay_amount) from t_rm_payflow
                                            where oper_id = @cashier and branch_no = @branch_no and pay_way = @pay_way
                                              and oper_date >= @day and oper_date < @next",
                new SqlParameter("@cashier", cashierNo ?? string.Empty), new SqlParameter("@branch_no", branchNo ?? string.Empty),
                new SqlParameter("@pay_way", payWay ?? string.Empty), new SqlParameter("@day", dtiOperDate.Date), new SqlParameter("@next", dtiOperDate.Date.AddDays(1)));
            return v == null || v == System.DBNull.Value ? 0m : System.Convert.ToDecimal(v);
        }

        /// <summary>
        /// 收银员当天该付款方式已缴款合计（已审核的缴款单）
        /// </summary>
        public decimal GetPayInSum(System.DateTime dtiOperDate, string cashierNo, string branchNo, string payWay)
        {
            object v = DBHelper.GetSingle(@"select sum(d.amount) from t_rm_payin_master m inner join t_rm_payin_detail d on d.sheet_no = m.sheet_no
                                            where m.casher_id = @cashier and m.branch_no = @branch_no and d.pay_way = @pay_way and m.approve_flag = '1'
                                              and m.selldate >= @day and m.selldate < @next",
                new SqlParameter("@cashier", cashierNo ?? string.Empty), new SqlParameter("@branch_no", branchNo ?? string.Empty),
                new SqlParameter("@pay_way", payWay ?? string.Empty), new SqlParameter("@day", dtiOperDate.Date), new SqlParameter("@next", dtiOperDate.Date.AddDays(1)));
            return v == null || v == System.DBNull.Value ? 0m : System.Convert.ToDecimal(v);
        }

        /// <summary>
        /// 单据主表的一行
        /// </summary>
        public DataTable GetMasterSheetDataBySheetNo(string sheetNo)
        {
            return DBHelper.GetData("select * from t_rm_payin_master where sheet_no = @sheet_no", GetSheetParamete(sheetNo));
        }

        /// <summary>
        /// 引用的原单（订单等，单号 voucherNo）的明细
        /// </summary>
        public DataTable GetDetailsBySheetNoByOrder(string voucherNo)
        {
            return GetDetailsBySheetNo(voucherNo);
        }
    }
}
