using System.Data;
using System.Linq;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.DAL;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Util;


namespace EVMETOR.FOOD.BLL
{
    /// <summary>
    /// 品牌表信息
    /// </summary>
    public class BDItemBrandBll : IBaseBll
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
            // Insert, Update and Delete succeed only when more than zero rows are affected.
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
            // The brand number is read as the key. The mapping mirrors the category mapping field for
            // field.
            t_bd_item_brand entity = new t_bd_item_brand();
            entity.item_brandno = SIString.TryStr(row["item_brandno"]);
            entity.item_brandname = SIString.TryStr(row["item_brandname"]);
            entity.item_flag = SIString.TryStr(row["item_flag"]);
            entity.brand_parent = SIString.TryStr(row["brand_parent"]);
            entity.display_flag = SIString.TryStr(row["display_flag"]);
            entity.return_rate = SIString.TryDec(row["return_rate"]);
            entity.comp_rate = SIString.TryDec(row["comp_rate"]);
            entity.trans_flag = SIString.TryStr(row["trans_flag"]);

            return entity;
        }

        /// <summary>
        /// Looks up a brand name by its number through the data layer.
        /// </summary>
        public string GetBrandNameByNo(string no)
        {
            return _dal.GetBrandNameByNo(no);
        }
        #endregion

        private BDItemBrandDal _dal = new BDItemBrandDal();
    }
}
