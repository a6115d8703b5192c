/*
 * Business layer for menu records, delegating each call to one SYSMenuDal. The IBaseBll members
 * pass entities and list parameters through unchanged and turn affected-row counts into booleans.
 * DataRowToIEntity maps a row into a t_sys_menu, including a second group of net_ columns.
 * CheckPosLoginStart forwards a machine IP to a DAL check and returns its answer.
 */
using System.Data;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;



namespace EVMETOR.Renbenor.BLL
{
	/// <summary>
	/// t_sys_menu
	/// </summary>
	public class SYSMenuBll:IBaseBll
	{
         private readonly SYSMenuDal _dal=new SYSMenuDal();

        #region 实现的接口方法

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(IEntity entity)
        {
            return _dal.Exists(entity);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Insert(IEntity entity)
        {
            // True only for a positive affected-row count from the DAL.
            return _dal.Insert(entity) > 0;
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(IEntity entity)
        {
            return _dal.Update(entity) > 0;
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(IEntity entity)
        {
            return _dal.Delete(entity) > 0;
        }
        /// <summary>
        /// 查询一批数据
        /// </summary>
        public DataTable Select(ListParams listParms)
        {
            return _dal.Select(listParms);
        }
        /// <summary>
        /// 查询所有数据
        /// </summary>
        public DataTable Select()
        {
            return _dal.Select();
        }
        /// <summary>
        /// 把DataRow转换为具体实体
        /// </summary>
        public IEntity DataRowToIEntity(DataRow row)
        {
            // Every column read here, eleven base ones and four net_ ones, must be present in the
            // row or the indexer throws, so a query that omits the net_ columns cannot be mapped
            // by this method.
            t_sys_menu entity = new t_sys_menu();
            entity.menu_id = SIString.TryStr(row["menu_id"]);
            entity.menu_name = SIString.TryStr(row["menu_name"]);
            entity.menu_code = SIString.TryStr(row["menu_code"]);
            entity.menu_type = SIString.TryStr(row["menu_type"]);
            entity.open_type = SIString.TryStr(row["open_type"]);
            entity.open_parameter = SIString.TryStr(row["open_parameter"]);
            entity.branch_flag = SIString.TryStr(row["branch_flag"]);
            entity.normal_flag = SIString.TryStr(row["normal_flag"]);
            entity.flag1 = SIString.TryStr(row["flag1"]);
            entity.flag2 = SIString.TryStr(row["flag2"]);
            entity.flag3 = SIString.TryStr(row["flag3"]);
            //net
            entity.net_flag = SIString.TryStr(row["net_flag"]);
            entity.net_menu_code = SIString.TryStr(row["net_menu_code"]);
            entity.net_open_parameter = SIString.TryStr(row["net_open_parameter"]);
            entity.net_parent_mode = SIString.TryStr(row["net_parent_mode"]);
            return entity;
        }
        #endregion

        #region MyRegion

        /// <summary>
        /// The IP string is not checked here; the boolean comes directly from the DAL.
        /// </summary>
        public bool CheckPosLoginStart(string machineIp)
        {
            return _dal.CheckPosLoginStart(machineIp);
        }
        #endregion
	}
}
