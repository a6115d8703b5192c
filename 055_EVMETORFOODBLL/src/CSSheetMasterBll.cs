/*
 * Business-layer access to t_im_comb_split_master sheets. CRUD and list queries forward to the
 * _dal instance. GetEntity, which overrides a BaseSheetBll member, first checks existence through
 * _dal and then loads the row through the inherited CommDal, which the constructor sets to a
 * second CSSheetMasterDal. DataRowToIEntity then turns that row into the entity.
 */
using System.Data;
using System.Data.SqlClient;
using EVMETOR.FOOD.DAL;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Util;
namespace EVMETOR.FOOD.BLL
{
    public class CSSheetMasterBll : BaseSheetBll, IBaseBll
    {
        private EVMETOR.FOOD.DAL.CSSheetMasterDal _dal = new EVMETOR.FOOD.DAL.CSSheetMasterDal();
        public CSSheetMasterBll()
        {
            // Assigns the inherited CommDal that GetEntity reads through, so it must be set before
            // GetEntity runs; it is a separate instance from _dal.
            this.CommDal = new EVMETOR.FOOD.DAL.CSSheetMasterDal();
        }

        public override IEntity GetEntity(string sheetNo)
        {
            t_im_comb_split_master m = new t_im_comb_split_master();
            m.sheet_no = sheetNo;
            // A key-only entity carrying just sheet_no is enough for the existence check, and the
            // query is skipped when the sheet is unknown. A missing sheet and an empty result both
            // yield null.
            if (Exists(m))
            {
                SheetQueryParamsEntity qpe = new SheetQueryParamsEntity();
                qpe.SheetNo = sheetNo;
                DataTable dt = base.CommDal.GetData(qpe);
                if (dt.Rows.Count > 0)
                {
                    return DataRowToIEntity(dt.Rows[0]);
                }
            }
            return null;
        }

        public IEntity DataRowToIEntity(DataRow row)
        {
            t_im_comb_split_master result = new t_im_comb_split_master();

            // Columns are read by name, so the table from GetData must contain all seventeen
            // columns, including branch_name and item_name; a missing one makes the DataRow
            // indexer throw ArgumentException.
            result.sheet_no = SIString.TryStr(row["sheet_no"]);
            result.branch_no = SIString.TryStr(row["branch_no"]);
            result.branch_name = SIString.TryStr(row["branch_name"]);
            result.memo = SIString.TryStr(row["memo"]);
            result.oper_id = SIString.TryStr(row["oper_id"]);
            result.oper_date = SIString.TryDateTime(row["oper_date"]);
            result.confirm_man = SIString.TryStr(row["confirm_man"]);
            result.work_date = SIString.TryDateTime(row["work_date"]);
            result.db_no = SIString.TryStr(row["db_no"]);
            result.trans_no = SIString.TryStr(row["trans_no"]);
            result.approve_flag = SIString.TryStr(row["approve_flag"]);
            result.item_no = SIString.TryStr(row["item_no"]);
            result.qty = SIString.TryDec(row["qty"]);
            result.price = SIString.TryDec(row["price"]);
            result.item_name = SIString.TryStr(row["item_name"]);
            result.valid_date = SIString.TryDateTime(row["valid_date"]);
            result.sheet_amt = SIString.TryDec(row["sheet_amt"]);
            return result;
        }

        /// <summary>
        /// 检查该记录是否存在
        /// </summary>
        public bool Exists(IEntity entity)
        {
            return _dal.Exists(entity);
        }

        public bool Insert(IEntity entity)
        {
            return _dal.Insert(entity) > 0;
        }

        public bool Update(IEntity entity)
        {
            return _dal.Update(entity) > 0;
        }

        public bool Delete(IEntity entity)
        {
            return _dal.Delete(entity) > 0;
        }

        public DataTable Select(ListParams listParms)
        {
            return _dal.Select(listParms);
        }
    }
}
