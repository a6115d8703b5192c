/*
 * Forwards IBaseBll calls for t_sys_menu_branch_desktop records to a SYSMenuBranchDesktopDal and
 * maps a DataRow to that entity. Save hands a branch number and a whole list of entities to the
 * DAL in one call.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data;
using EVMETOR.FOOD.DAL;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.BLL
{
    public class SYSMenuBranchDesktopBll : IBaseBll
    {
        private SYSMenuBranchDesktopDal _dal = new SYSMenuBranchDesktopDal();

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
        /// Only four columns are read: sort_no becomes an int via TryInt, and the other three stay
        /// strings. A row lacking any of them makes the indexer throw.
        /// </summary>
        public IEntity DataRowToIEntity(DataRow row)
        {
            t_sys_menu_branch_desktop model = new t_sys_menu_branch_desktop();
            model.branch_no = SIString.TryStr(row["branch_no"]);
            model.menu_id = SIString.TryStr(row["menu_id"]);
            model.sort_no = SIString.TryInt(row["sort_no"]);
            model.memo = SIString.TryStr(row["memo"]);
            return model;
        }
        /// <summary>
        /// Unlike Insert, Update and Delete, the result here is the DAL's own bool, with no count
        /// comparison applied.
        /// </summary>
        public bool Save(string branchNo, List<t_sys_menu_branch_desktop> listSaleflow)
        {
            return _dal.Save(branchNo,listSaleflow);
        }

    }
}
