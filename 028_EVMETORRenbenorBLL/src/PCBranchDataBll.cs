/*
 * Business-layer wrapper for t_pc_branch_data rows. The IBaseBll members go through the _dal
 * field, DataRowToIEntity maps a row, and DelData forwards a sheet number and branch number to the
 * DAL's DelData.
 */
using System.Data;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Util;
namespace EVMETOR.Renbenor.BLL
{
    public class PCBranchDataBll:IBaseBll
    {
        //数据访问
        private PCBranchDataDal _dal = new PCBranchDataDal();


        #region IBaseBll Member

        public bool Exists(IEntity entity)
        {
            return _dal.Exists(entity);
        }

        public bool Insert(IEntity entity)
        {
            return (_dal.Insert(entity) > 0);
        }

        public bool Update(IEntity entity)
        {
            return (_dal.Update(entity) > 0);
        }

        public bool Delete(IEntity entity)
        {
            return (_dal.Delete(entity) > 0);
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
            t_pc_branch_data entity = new t_pc_branch_data();

            // flow_no is read as a decimal, and sheet_no and branch_no as strings.
            entity.flow_no = SIString.TryDec(row["flow_no"]);
            entity.sheet_no = SIString.TryStr(row["sheet_no"]);
            entity.branch_no = SIString.TryStr(row["branch_no"]);

            return entity;
        }

        #endregion

        public void DelData(string sheetNo, string branchNo)
        {
            // DelData builds a new PCBranchDataDal on each call instead of reusing _dal, so it
            // shares no instance state with the other members.
            PCBranchDataDal dal = new PCBranchDataDal();
            dal.DelData(sheetNo, branchNo);
        }

    }
}
