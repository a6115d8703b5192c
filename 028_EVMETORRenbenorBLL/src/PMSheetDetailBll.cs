/*
 * Business-layer wrapper for one detail table: each IBaseBll member forwards to a single
 * PMSheetDetailDal created with the object, and DataRowToIEntity turns a DataRow into a
 * t_pm_sheet_detail model. The write methods turn the data layer's integer result into a bool, so
 * callers see only success or failure.
 */
using System.Data;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.BLL
{
	public	class  PMSheetDetailBll : IBaseBll
	{
		private PMSheetDetailDal _dal = new PMSheetDetailDal();

        #region 待定IBaseBll 接口函数
        public bool Exists(IEntity entity)
        {
            return _dal.Exists(entity);
        }

        public bool Insert(IEntity entity)
        {
            // Any result of zero or less, such as no affected row, becomes false.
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


        public DataTable Select()
        {
            return _dal.Select();
        }


        public IEntity DataRowToIEntity(DataRow row)
        {
            // Reads six columns by name, so the row's table must contain each of them; DataRow's
            // string indexer throws for an unknown column.
            t_pm_sheet_detail model = new t_pm_sheet_detail();
            model.flow_id = row["flow_id"].TryDec();
            model.item_no = row["item_no"].TryStr();
            model.tax = row["tax"].TryDec();
            model.come_num = row["come_num"].TryDec();
            model.memo = row["memo"].TryStr();
            model.produce_date = row["produce_date"].TryDateTime();
            return model;
        }

        #endregion
	}
}
