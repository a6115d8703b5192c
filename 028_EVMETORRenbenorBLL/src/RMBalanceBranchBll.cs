/*
 * Business layer for t_rm_balance_branch weighing records kept per branch, delegating to
 * RMBalanceBranchDal. It maps rows to entities for the IBaseBll contract. It also offers a save of
 * a whole list of records for one branch, a branch listing and a price lookup for one item at a
 * branch. It does not derive from BaseSheetBll, so there is no CommDal.
 */
using System.Collections.Generic;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.DAL;
using System.Data;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.BLL
{
    public class RMBalanceBranchBll:IBaseBll
    {
        private RMBalanceBranchDal _dal = new RMBalanceBranchDal();

        #region IBaseBll 成员

        public bool Exists(IEntity entity)
        {
            return _dal.Exists(entity);
        }

        public bool Insert(IEntity entity)
        {
            // Positive DAL results become true; zero or negative results become false.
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
            // Twenty-two columns are read by name, and a row lacking one throws ArgumentException.
            // usedate is read as a string with TryStr, unlike the date columns in the sheet BLLs,
            // so no date conversion happens here.
            t_rm_balance_branch model = new t_rm_balance_branch();
            model.flow = row["flow"].TryStr();
            model.tare = row["tare"].TryDec();
            model.packtype = row["packtype"].TryStr();
            model.packweight = row["packweight"].TryDec();
            model.packerror = row["packerror"].TryStr();
            model.account = row["account"].TryStr();
            model.other1 = row["other1"].TryStr();
            model.other2 = row["other2"].TryStr();
            model.other3 = row["other3"].TryStr();
            model.other4 = row["other4"].TryStr();
            model.other5 = row["other5"].TryStr();
            model.branch_no = row["branch_no"].TryStr();
            model.other6 = row["other6"].TryStr();
            model.other7 = row["other7"].TryStr();
            model.other8 = row["other8"].TryStr();
            model.partno = row["partno"].TryStr();
            model.id = row["id"].TryStr();
            model.item_no = row["item_no"].TryStr();
            model.weighing = row["weighing"].TryStr();
            model.usedate = row["usedate"].TryStr();
            model.bartype = row["bartype"].TryStr();
            model.unit = row["unit"].TryStr();
            return model;
        }

        #endregion

        /// <summary>
        /// 保存称重数据
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="listfunc"></param>
        /// <returns></returns>
        public bool SaveData(string branchNo,List<t_rm_balance_branch> listfunc)
        {
            // The whole list goes to the DAL in one call together with the branch number, and the
            // boolean comes back unchanged.
            return _dal.SaveData(branchNo, listfunc);
        }

        public DataTable GetList(string branchNo)
        {
            return _dal.GetList(branchNo);
        }

        public decimal GetPSPrice(string branchNo,string itemNo)
        {
            // Returns the DAL's decimal for the branch and item as it is, with no rounding or
            // default applied at this layer.
            return _dal.GetPSPrice(branchNo, itemNo);
        }
    }
}
