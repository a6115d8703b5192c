/*
 * Handles t_im_checkrecord_master sheets as a BaseSheetBll. The constructor assigns a fresh
 * IMCheckRecordMasterDal to the inherited CommDal, while the CRUD methods and
 * GetDetailsBySheetNoByCR use the separate _dal instance. Insert, Update and Delete return true
 * only for counts above zero. DataRowToIEntity maps ten columns onto t_im_checkrecord_master.
 */
using System.Data;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.BLL
{
    public class IMCheckRecordMasterBll : BaseSheetBll, IBaseBll
    {
        private IMCheckRecordMasterDal _dal = new IMCheckRecordMasterDal();

        #region 构造函数
        public IMCheckRecordMasterBll()
        {
            // This is a second DAL object, kept in the inherited CommDal. It is distinct from
            // _dal.
            CommDal = new IMCheckRecordMasterDal();
        }
        #endregion

        #region 基础方法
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

        public DataTable Select()
        {
            return _dal.Select();
        }

        /// <summary>
        /// The row must carry all ten named columns, or the DataRow indexer throws. num2 is read as
        /// a decimal, and print_num as an integer.
        /// </summary>
        public IEntity DataRowToIEntity(DataRow row)
        {
            t_im_checkrecord_master entity = new t_im_checkrecord_master();
            entity.sheet_no = SIString.TryStr(row["sheet_no"]);
            entity.branch_no = SIString.TryStr(row["branch_no"]);
            entity.shelf_no = SIString.TryStr(row["shelf_no"]);
            entity.check_id = SIString.TryStr(row["check_id"]);
            entity.oper_id = SIString.TryStr(row["oper_id"]);
            entity.oper_date = SIString.TryDateTime(row["oper_date"]);
            entity.approve_flag = SIString.TryStr(row["approve_flag"]);
            entity.memo = SIString.TryStr(row["memo"]);
            entity.num2 = SIString.TryDec(row["num2"]);
            entity.print_num = SIString.TryInt(row["print_num"]);

            return entity;
        }
        #endregion
 

        // 自定义方法
        public DataTable GetDetailsBySheetNoByCR(string sheet_no)
        {
            // The sheet number is passed through to the DAL unchanged, and the DAL's table is
            // returned as is.
            return _dal.GetDetailsBySheetNoByCR(sheet_no);
        }
    }
}
