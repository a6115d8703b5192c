/*
 * Business layer for the base code table that forwards every call to one BDBaseCodeDal held in a
 * field and adds no checks of its own. Insert, Update and Delete turn the DAL's affected-row count
 * into a bool. Exists, both Select overloads, GetData and GetDataForMuchUnit return the DAL result
 * unchanged. DataRowToIEntity maps a DataRow with six named columns onto a t_bd_base_code object.
 */
using System.Data;
using System.Linq;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.DAL;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Util;


namespace EVMETOR.FOOD.BLL
{
    /// <summary>
    /// 基础资料代码表信息
    /// </summary>
    public class BDBaseCodeBll : IBaseBll
    {
        #region IBaseBll 成员
        /// <summary>
        /// 检查是否已经存在
        /// </summary>
        /// <param name="entity">实体对象</param>
        /// <returns></returns>
        public bool Exists(IEntity entity)
        {
            return _dal.Exists(entity);

        }
        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="entity">实体对象</param>
        /// <returns></returns>
        public bool Insert(IEntity entity)
        {
            // Success means a positive count: 1 affected row gives true, while 0 or a negative
            // value gives false. Update and Delete below follow the same rule.
            return _dal.Insert(entity) > 0;
        }
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public bool Update(IEntity entity)
        {
            return _dal.Update(entity) > 0;
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public bool Delete(IEntity entity)
        {
            return _dal.Delete(entity) > 0;
        }
        /// <summary>
        /// 查询列表
        /// </summary>
        /// <param name="listParms">列表参数</param>
        /// <returns></returns>
        public DataTable Select(ListParams listParms)
        {
            return _dal.Select(listParms);
        }
        /// <summary>
        /// 查询全部列表
        /// </summary>
        /// <returns></returns>
        public DataTable Select()
        {
            return _dal.Select();
        }
        /// <summary>
        /// 数据库DataRow对象转换为c#IEntity实体对象
        /// </summary>
        /// <param name="row">DataRow对象</param>
        /// <returns></returns>
        public IEntity DataRowToIEntity(DataRow row)
        {
            // All six columns are read by name through SIString.TryStr, so the row must carry
            // type_no, code_id, code_name, english_name, code_type and memo; a missing column
            // makes the DataRow indexer throw ArgumentException.
            t_bd_base_code entity = new t_bd_base_code();
            entity.type_no=SIString.TryStr(row["type_no"]);
            entity.code_id=SIString.TryStr(row["code_id"]);
            entity.code_name=SIString.TryStr(row["code_name"]);
            entity.english_name=SIString.TryStr(row["english_name"]);
            entity.code_type=SIString.TryStr(row["code_type"]);
            entity.memo=SIString.TryStr(row["memo"]);		
           return entity;
        }
        #endregion

        /// <summary>
        /// 根据表名类型获取数据源
        /// </summary>
        /// <param name="type_no"></param>
        /// <returns></returns>
        public DataTable GetData(string type_no)
        {
            return _dal.GetData(type_no);
        }

        /// <summary>
        /// 对应表名为'At_Much_Unit'
        /// </summary>
        /// <returns></returns>
       
        public DataTable GetDataForMuchUnit()
        {
            return _dal.GetDataForMuchUnit();
        }

        /// <summary>
        /// Created once with the BLL object and shared by all its methods, so every call on one
        /// instance goes through the same DAL object.
        /// </summary>
        private BDBaseCodeDal _dal = new BDBaseCodeDal();
    }
}
