/*
 * Wraps t_pc_branch_data rows (flow_no, sheet_no, branch_no). DelData removes the data for one
 * sheet and branch, and the IBaseBll members forward to a shared PCBranchDataDal, reducing write
 * counts to bools.
 */
using System.Data;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.DAL;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.BLL
{
    public class PCBranchDataBll : IBaseBll
    {
        public void DelData(string sheetNo, string branchNo)
        {
            // Creates its own DAL on each call instead of using _dal, so it shares no object with
            // the other members.
            PCBranchDataDal dal = new PCBranchDataDal();
            dal.DelData(sheetNo, branchNo);
        }

        #region IBaseBll 成员

        PCBranchDataDal _dal = new PCBranchDataDal();

        public bool Exists(IEntity entity)
        {
            return _dal.Exists(entity);
        }

        public bool Insert(IEntity entity)
        {
            return _dal.Insert(entity) > 0 ? true : false;
        }

        public bool Update(IEntity entity)
        {
            return _dal.Update(entity) > 0 ? true : false;
        }

        public bool Delete(IEntity entity)
        {
            return _dal.Delete(entity) > 0 ? true : false;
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
            t_pc_branch_data model = new t_pc_branch_data();

            // All three columns must be present in the row; flow_no goes through the decimal
            // helper and the other two stay text.
            model.flow_no = SIString.TryDec(row["flow_no"]);
            model.sheet_no = SIString.TryStr(row["sheet_no"]);
            model.branch_no = SIString.TryStr(row["branch_no"]);
            return model;
        }

        #endregion
    }
}
