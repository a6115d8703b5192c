/*
 * Business-layer object for item key assignments per branch. Alongside the IBaseBll members, it
 * reads and saves the key assignments for a whole branch. Every call goes through one SYSPlukeyDal
 * instance created with the object.
 */
using System.Collections.Generic;
using System.Data;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.BLL
{
	public	class  SYSPlukeyBll : IBaseBll
	{
		private SYSPlukeyDal _dal = new SYSPlukeyDal();

        #region 待定IBaseBll 接口函数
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


        public IEntity DataRowToIEntity(DataRow row)
        {
            // Five columns, all read as strings: branch, item number, item name, key and memo.
            t_sys_plukey model = new t_sys_plukey();
            model.branch_no = row["branch_no"].TryStr();
            model.item_no = row["item_no"].TryStr();
            model.item_name = row["item_name"].TryStr();
            model.plu_key = row["plu_key"].TryStr();
            model.memo = row["memo"].TryStr();
            return model;
        }

        #endregion

        public DataTable GetItemKey(string branchNo)
        {
            return _dal.GetItemKey(branchNo);
        }

        /// <summary>
        /// Passes the branch and the full list in one call; the bool is the data layer's answer,
        /// not a row count.
        /// </summary>
        public bool SaveData(string branchNo, List<t_sys_plukey> listKey)
        {
            return _dal.SaveData(branchNo, listKey);
        }
	}
}
