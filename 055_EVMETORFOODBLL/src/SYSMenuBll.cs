/*
 * Manages t_sys_menu records through one SYSMenuDal, forwarding existence checks, writes and
 * queries unchanged, except that writes become true only for a positive data-layer result. Besides
 * the IBaseBll Select, an overload takes a branch number in addition to the query parameters and
 * hands both to the data layer. DataRowToIEntity converts a row into a menu entity.
 */
using System;
using System.Linq;

using EVMETOR.FOOD.DAL;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.Common;
using System.Data;

namespace EVMETOR.FOOD.BLL
{
    /// <summary>
    /// SYSMenuBll
    /// </summary>
    public class SYSMenuBll : IBaseBll
    {
        private SYSMenuDal _dal = new SYSMenuDal();

        public bool Exists(IEntity entity)
        {
            return _dal.Exists(entity);
        }

        public bool Insert(IEntity entity)
        {
            // A data-layer result of 0 maps to false, any value above 0 to true.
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
        /// <summary>
        /// 根据支部查询菜单
        /// </summary>
        /// <param name="listParms"></param>
        /// <param name="branch_no"></param>
        /// <returns></returns>
        public DataTable Select(ListParams listParms,string branch_no)
        {
            // branch_no is passed alongside listParms rather than added to it, so filtering by
            // branch is left to the data layer.
            return _dal.Select(listParms, branch_no);
        }

        public DataTable Select()
        {
            return _dal.Select();
        }

        public IEntity DataRowToIEntity(DataRow row)
        {
            // Every field is read with SIString.TryStr, so all fifteen columns become strings;
            // each one must exist in the row's table or the indexer throws.
            t_sys_menu entity = new t_sys_menu();

            //Menu ID
            entity.menu_id = SIString.TryStr(row["menu_id"]);
            //Menu Name
            entity.menu_name = SIString.TryStr(row["menu_name"]);
            //Menu Code
            entity.menu_code = SIString.TryStr(row["menu_code"]);
            //Menu Type
            entity.menu_type = SIString.TryStr(row["menu_type"]);
            //Open Type
            entity.open_type = SIString.TryStr(row["open_type"]);
            //Open Parameter
            entity.open_parameter = SIString.TryStr(row["open_parameter"]);
            //BranchFlag
            entity.branch_flag = SIString.TryStr(row["branch_flag"]);
            //NormalFlag
            entity.normal_flag = SIString.TryStr(row["normal_flag"]);
            //Flag1
            entity.flag1 = SIString.TryStr(row["flag1"]);
            //Flag2
            entity.flag2 = SIString.TryStr(row["flag2"]);
            //Flag3
            entity.flag3 = SIString.TryStr(row["flag3"]);
            //Net Flag
            entity.net_flag = SIString.TryStr(row["net_flag"]);
            //Net Menu Code
            entity.net_menu_code = SIString.TryStr(row["net_menu_code"]);
            //Net Open Parameter
            entity.net_open_parameter = SIString.TryStr(row["net_open_parameter"]);
            //net_parent_mode
            entity.net_parent_mode = SIString.TryStr(row["net_parent_mode"]);

            // Returned as IEntity, so code needing the menu fields must cast it to t_sys_menu.
            return entity;
        }
        
    }
}
