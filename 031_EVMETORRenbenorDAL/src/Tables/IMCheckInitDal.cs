using System.Data;
using System.Data.SqlClient;
using System.Linq;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL
{
    /// <summary>
    /// 数据访问类:IMCheckInitDal (sheet master t_im_check_init, detail t_im_check_sum)
    /// </summary>
    public class IMCheckInitDal : BaseSheetDal, IBaseDal
    {
        private readonly TableDal _master = new TableDal(typeof(t_im_check_init), "sheet_no");
        private readonly TableDal _detail = new TableDal(typeof(t_im_check_init).Assembly.GetType("EVMETOR.Renbenor.Model.t_im_check_sum") ?? typeof(t_im_check_init), "sheet_no");

        public override DataTable GetData(SheetQueryParamsEntity objWhere)
        {
            string sql = "select * from t_im_check_init where 1=1 " + GetSqlWhereConditions("t_im_check_init", objWhere) + " order by t_im_check_init.sheet_no desc";
            return DBHelper.GetData(sql, SetSheetWhereParams(objWhere));
        }

        /// <summary>
        /// The sheet's detail lines with the item's name, sub-number, unit and size.
        /// </summary>
        public override DataTable GetDetailsBySheetNo(string strSheetNo)
        {
            string sql = @"select d.*, i.item_subno, i.item_name, i.unit_no, i.item_size
                           from t_im_check_sum d left join t_bd_item_info i on d.item_no = i.item_no
                           where d.sheet_no = @sheet_no";
            return DBHelper.GetData(sql, GetSheetParamete(strSheetNo));
        }

        public override string GetInsertSql(int index)
        {
            string[] cols = _detail.Columns;
            return "insert into t_im_check_sum (" + string.Join(",", cols) + ") values (" + string.Join(",", cols.Select(c => "@" + c + "_" + index)) + ")";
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

        /// <summary>
        /// 本店已审核、未结束的盘点批次
        /// </summary>
        public DataTable GetInitSheetNo(string branchNo)
        {
            return DBHelper.GetData("select * from t_im_check_init where branch_no like @branch_no and approve_flag = '1' order by sheet_no desc",
                new SqlParameter("@branch_no", (branchNo ?? string.Empty).Trim() + "%"));
        }

        /// <summary>
        /// 属于一个盘点批次的盘点单
        /// </summary>
        public DataTable GetInitCheckNo(string sheet_no)
        {
            return DBHelper.GetData("select * from t_im_check_master where check_no = @sheet_no order by sheet_no", new SqlParameter("@sheet_no", sheet_no ?? string.Empty));
        }

        /// <summary>
        /// 批次保存后记下盘点范围内各商品的账面库存：range 为 1 时按类别/品牌（clsBrand 前缀，tempStr 为 'cls' 或 'brand'），否则全部商品
        /// </summary>
        public void CheckInitAfterSave(string checkNo, string range, string branchNo, string clsBrand, string tempStr)
        {
            string filter = range == "1" ? (tempStr == "brand" ? " and i.item_brand like @cls " : " and i.item_clsno like @cls ") : string.Empty;
            DBHelper.ExecuteSql("delete from t_im_check_sum where sheet_no = @sheet_no; insert into t_im_check_sum (sheet_no, branch_no, item_no, stock_qty) "
                + "select @sheet_no, @branch_no, i.item_no, isnull(s.stock_qty, 0) from t_bd_item_info i left join t_im_branch_stock s on s.item_no = i.item_no and s.branch_no = @branch_no where 1 = 1 " + filter,
                new SqlParameter("@sheet_no", checkNo ?? string.Empty), new SqlParameter("@branch_no", branchNo ?? string.Empty),
                new SqlParameter("@cls", (clsBrand ?? string.Empty).Trim() + "%"));
        }

        /// <summary>
        /// 单据主表的一行
        /// </summary>
        public DataTable GetMasterSheetDataBySheetNo(string sheetNo)
        {
            return DBHelper.GetData("select * from t_im_check_init where sheet_no = @sheet_no", GetSheetParamete(sheetNo));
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
