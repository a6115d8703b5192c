using System.Data;
using System.Data.SqlClient;
using System.Linq;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL
{
    /// <summary>
    /// 数据访问类:WMSheetMasterDal (sheet master t_wm_sheet_master, detail t_wm_sheet_detail)
    /// </summary>
    public class WMSheetMasterDal : BaseSheetDal, IBaseDal
    {
        private readonly TableDal _master = new TableDal(typeof(t_wm_sheet_master), "sheet_no");
        private readonly TableDal _detail = new TableDal(typeof(t_wm_sheet_master).Assembly.GetType("EVMETOR.Renbenor.Model.t_wm_sheet_detail") ?? typeof(t_wm_sheet_master), "sheet_no");

        public override DataTable GetData(SheetQueryParamsEntity objWhere)
        {
            string sql = "select * from t_wm_sheet_master where 1=1 " + GetSqlWhereConditions("t_wm_sheet_master", objWhere) + " order by t_wm_sheet_master.sheet_no desc";
            return DBHelper.GetData(sql, SetSheetWhereParams(objWhere));
        }

        /// <summary>
        /// The sheet's detail lines with the item's name, sub-number, unit and size.
        /// </summary>
        public override DataTable GetDetailsBySheetNo(string strSheetNo)
        {
            string sql = @"select d.*, i.item_subno, i.item_name, i.unit_no, i.item_size
                           from t_wm_sheet_detail d left join t_bd_item_info i on d.item_no = i.item_no
                           where d.sheet_no = @sheet_no";
            return DBHelper.GetData(sql, GetSheetParamete(strSheetNo));
        }

        public override string GetInsertSql(int index)
        {
            string[] cols = _detail.Columns;
            return "insert into t_wm_sheet_detail (" + string.Join(",", cols) + ") values (" + string.Join(",", cols.Select(c => "@" + c + "_" + index)) + ")";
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
        /// 单据主表的一行
        /// </summary>
        public DataTable GetMasterSheetDataBySheetNo(string sheetNo)
        {
            return DBHelper.GetData("select * from t_wm_sheet_master where sheet_no = @sheet_no", GetSheetParamete(sheetNo));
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
