using System.Data;
using System.Linq;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.DAL;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.BLL
{
    /// <summary>
    /// 类别表业务处理
    /// </summary>
    public class BDItemClsBll : IBaseBll
    {
        /// <summary>
        /// 得到类别数据
        /// </summary>
        /// <param name="filterValue"></param>
        /// <returns></returns>
        public DataTable GetClsData(string filterValue)
        {
            // The filter value goes to the data layer unchanged.
            return _dal.GetClsData(filterValue);
        }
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
            // Insert, Update and Delete return true only when more than zero rows are affected,
            // and a no-op update counts as false.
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
            // The entity carries the category number together with the descriptive and flag
            // fields listed below.
            t_bd_item_cls entity = new t_bd_item_cls();
            entity.item_clsno = SIString.TryStr(row["item_clsno"]);
            entity.item_clsname = SIString.TryStr(row["item_clsname"]);
            entity.item_flag = SIString.TryStr(row["item_flag"]);
            entity.cls_parent = SIString.TryStr(row["cls_parent"]);
            entity.display_flag = SIString.TryStr(row["display_flag"]);
            // The rates are converted as decimals. Every other column is read as a string.
            entity.return_rate = SIString.TryDec(row["return_rate"]);
            entity.comp_rate = SIString.TryDec(row["comp_rate"]);
            entity.trans_flag = SIString.TryStr(row["trans_flag"]);

            return entity;
        }
        #endregion
        /// <summary>
        /// Looks up a category name by its number through the data layer.
        /// </summary>
        public string GetClsNameByNo(string no)
        {
            return _dal.GetClsNameByNo(no);
        }

        private BDItemClsDal _dal = new BDItemClsDal();
     }

}
