using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL
{
    /// <summary>
    /// 单据数据访问的公共部分:主表(实体类名即表名)与明细表,按单号(sheet_no)存取
    /// </summary>
    public abstract class TableSheetDal : BaseSheetDal, IBaseDal
    {
        protected readonly TableDal _master;
        protected readonly TableDal _detail;
        private readonly string _masterTable;
        private readonly string _detailTable;

        protected TableSheetDal(Type masterType, string detailTable)
        {
            _masterTable = masterType.Name;
            _detailTable = detailTable;
            _master = new TableDal(masterType, "sheet_no");
            // 029 writes the card projects' lines (t_rm_tend_vip_conver_detail) with 064's model: the table's own columns
            _detail = new TableDal(detailTable, masterType.Assembly.GetType("EVMETOR.Renbenor.Model." + detailTable), "sheet_no");
        }

        public override DataTable GetData(SheetQueryParamsEntity objWhere)
        {
            string sql = "select * from " + _masterTable + " where 1=1 " + GetSqlWhereConditions(_masterTable, objWhere) + " order by " + _masterTable + ".sheet_no desc";
            return DBHelper.GetData(sql, SetSheetWhereParams(objWhere));
        }

        /// <summary>
        /// The sheet's detail lines with the item's file columns the sheets fill in when an item
        /// is entered (name, sub-number, mnemonic, unit, size, class name, purchase spec, shelf
        /// days, stock and bundle flags, main supplier and its name).
        /// </summary>
        public override DataTable GetDetailsBySheetNo(string strSheetNo)
        {
            // Detail lines of payments, fees or settlements name no item.
            if (!_detail.Columns.Contains("item_no"))
                return DBHelper.GetData("select d.* from " + _detailTable + " d where d.sheet_no = @sheet_no", GetSheetParamete(strSheetNo));
            string sql = @"select d.*, i.item_subno, i.item_name, i.item_rem, i.unit_no, i.item_size, c.item_clsname, i.purchase_spec, i.valid_days, i.item_stock, i.combine_sta,
                           i.main_supcust, s.sup_name
                           from " + _detailTable + @" d left join t_bd_item_info i on d.item_no = i.item_no
                           left join t_bd_item_cls c on i.item_clsno = c.item_clsno
                           left join t_bd_supcust_info s on s.supcust_no = i.main_supcust and s.supcust_flag = 'S'
                           where d.sheet_no = @sheet_no";
            return DBHelper.GetData(sql, GetSheetParamete(strSheetNo));
        }

        public override string GetInsertSql(int index)
        {
            string[] cols = _detail.Columns;
            return "insert into " + _detailTable + " (" + string.Join(",", cols) + ") values (" + string.Join(",", cols.Select(c => "@" + c + "_" + index)) + ")";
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
        public virtual DataTable GetMasterSheetDataBySheetNo(string sheetNo)
        {
            return DBHelper.GetData("select * from " + _masterTable + " where sheet_no = @sheet_no", GetSheetParamete(sheetNo));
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
