/*
 * Business layer for check master sheets. The constructor gives the base sheet class its own
 * IMCheckMasterDal through CommDal. GetCheckRenbenorStock and the IBaseBll members use the
 * separate _dal instance of the same type. DataRowToIEntity maps one result row onto a
 * t_im_check_master.
 */
using System.Linq;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Model;
using System.Data;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.BLL
{
    ///<summary>
    ///从Model-IM-CheckMaster 生成
    ///</summary>
    public class IMCheckMasterBll : BaseSheetBll,IBaseBll
    {

        /// <summary>
        /// Used by every method declared in this class; it is a different object from the one the
        /// constructor stores in CommDal.
        /// </summary>
        private IMCheckMasterDal _dal = new IMCheckMasterDal();


        public IMCheckMasterBll()
        {
            // Assigned during construction, so the base class has its data access set before any
            // caller can reach the object.
            base.CommDal = new IMCheckMasterDal();
        }
     

        /// <summary>
        /// 调出备份单 ：获取商品报表是否和单品实时库存信息一致
        /// </summary>
        /// <param name="sheet_no"></param>
        /// <param name="branch_no"></param>
        /// <param name="item_no"></param>
        /// <returns></returns>
        public decimal GetCheckRenbenorStock(string sheet_no, string branch_no, string item_no)
        {
            // Returns the DAL's decimal result for one sheet, branch and item without adjusting
            // it.
            return _dal.GetCheckRenbenorStock(sheet_no, branch_no, item_no);
        }


        #region Interface 接口实现

        public bool Exists(IEntity entity)
        {
            return _dal.Exists(entity);
        }

        /// <summary>
        /// Insert, Update and Delete map the DAL's returned number to a bool: above zero is
        /// success, and zero is false.
        /// </summary>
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

        public IEntity DataRowToIEntity(DataRow row)
        {
            // The row must contain every column read below; oper_date and work_date go through
            // TryDateTime, sheet_amt through TryDec and print_num through TryInt, and the rest are
            // read as strings.
            t_im_check_master Model = new t_im_check_master();

            Model.sheet_no = SIString.TryStr(row["sheet_no"]);
            Model.check_no = SIString.TryStr(row["check_no"]);
            Model.trans_no = SIString.TryStr(row["trans_no"]);
            Model.branch_no = SIString.TryStr(row["branch_no"]);
            Model.oper_range = SIString.TryStr(row["oper_range"]);
            Model.dup_process = SIString.TryStr(row["dup_process"]);
            Model.oper_id = SIString.TryStr(row["oper_id"]);
            Model.oper_date = SIString.TryDateTime(row["oper_date"]);
            Model.confirm_man = SIString.TryStr(row["confirm_man"]);
            Model.work_date = SIString.TryDateTime(row["work_date"]);
            Model.approve_flag = SIString.TryStr(row["approve_flag"]);
            Model.check_cls = SIString.TryStr(row["check_cls"]);
            Model.meno = SIString.TryStr(row["meno"]);
            Model.sheet_amt = SIString.TryDec(row["sheet_amt"]);
            Model.branch_flag = SIString.TryStr(row["branch_flag"]);
            Model.com_flag = SIString.TryStr(row["com_flag"]);
            Model.print_num = SIString.TryInt(row["print_num"]);

            return Model;
        }

        #endregion
    }
}
