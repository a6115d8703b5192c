/*
 * Handles t_im_check_init sheets as a BaseSheetBll that also implements IBaseBll. The constructor
 * stores its own IMCheckInitDal in the inherited CommDal. The methods declared here use the
 * separate _dal instance instead, so the object holds two DAL instances of the same type. The
 * sheet-number lookups and CheckInitAfterSave pass their arguments straight to the DAL. Insert,
 * Update and Delete return true only when the DAL's count is above zero. DataRowToIEntity maps a
 * result row onto t_im_check_init.
 */
using System.Data;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
 

namespace EVMETOR.Renbenor.BLL
{
    public class IMCheckInitBll : BaseSheetBll, IBaseBll 
    {
        /// <summary>
        /// This instance serves the methods declared in this class. It is a different object from
        /// the one assigned to CommDal.
        /// </summary>
        private IMCheckInitDal _dal = new IMCheckInitDal();
        
        #region 构造函数
        public IMCheckInitBll()
        {
            // CommDal is inherited from BaseSheetBll. It gets a new IMCheckInitDal here so that it
            // matches the sheet type this class handles.
            CommDal = new IMCheckInitDal(); 
        }
        #endregion

        public DataTable GetInitSheetNo(string branchNo)
        {
            return _dal.GetInitSheetNo(branchNo);
        }
        public DataTable GetInitCheckNo(string sheet_no)
        {
            return _dal.GetInitCheckNo(sheet_no);
        }
        /// <summary>
        /// All five strings go to the DAL unchanged and in the same order. Nothing is returned to
        /// the caller.
        /// </summary>
        public void CheckInitAfterSave(string checkNo, string range, string branchNo, string clsBrand, string tempStr)
        {
            _dal.CheckInitAfterSave(checkNo, range, branchNo, clsBrand, tempStr);
        }

        #region 基础方法
        #region 数据实体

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
        /// All sixteen named columns must be present in the row, or the DataRow indexer throws. The
        /// four date fields are converted with the one-argument TryDateTime. sheet_amt is read as a
        /// decimal, and print_num as an integer.
        /// </summary>
        public IEntity DataRowToIEntity(DataRow row)
        {
            t_im_check_init entity = new t_im_check_init();
            entity.sheet_no = SIString.TryStr(row["sheet_no"]);
            entity.oper_date = SIString.TryDateTime(row["oper_date"]);
            entity.oper_range = SIString.TryStr(row["oper_range"]);
            entity.branch_no = SIString.TryStr(row["branch_no"]);
            entity.check_cls = SIString.TryStr(row["check_cls"]);
            entity.oper_id = SIString.TryStr(row["oper_id"]);
            entity.confirm_man = SIString.TryStr(row["confirm_man"]);
            entity.work_date = SIString.TryDateTime(row["work_date"]);
            entity.approve_flag = SIString.TryStr(row["approve_flag"]);
            entity.start_time = SIString.TryDateTime(row["start_time"]);
            entity.end_time = SIString.TryDateTime(row["end_time"]);
            entity.memo = SIString.TryStr(row["memo"]);
            entity.sheet_amt = SIString.TryDec(row["sheet_amt"]);
            entity.branch_flag = SIString.TryStr(row["branch_flag"]); 
            entity.com_flag = SIString.TryStr(row["com_flag"]); 
            entity.print_num = SIString.TryInt(row["print_num"]);  

            return entity;
        }
        #endregion  
 
        #endregion

    }
}
