using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Model;
using System.Data;

namespace EVMETOR.FOOD.BLL
{
    /// <summary>
    /// Shared contract for the table-backed Bll classes. The bool write methods come from row
    /// counts greater than zero in the implementations shown.
    /// </summary>
    public interface IBaseBll
    {
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        /// <param name="entity">实现IEntity的对象</param>
        /// <returns></returns>
        bool Exists(IEntity entity);

        /// <summary>
        /// 获得数据列表
        /// </summary>
        /// <param name="listParms">查询参数</param>
        /// <returns></returns>
        DataTable Select(ListParams listParms);

        /// <summary>
        /// 增加一条数据记录
        /// </summary>
        /// <param name="entity">实现IEntity的对象</param>
        /// <returns></returns>
        bool Insert(IEntity entity);

        /// <summary>
        /// 更新一条数据记录
        /// </summary>
        /// <param name="entity">实现IEntity的对象</param>
        /// <returns></returns>
        bool Update(IEntity entity);

        /// <summary>
        /// 删除一条数据记录
        /// </summary>
        /// <param name="entity">实现IEntity的对象</param>
        /// <returns></returns>
        bool Delete(IEntity entity);

        /// <summary>
        /// 将DataRow 转换为Entity
        /// </summary>
        /// <param name="row">DataRow</param>
        /// <returns></returns>
        IEntity DataRowToIEntity(DataRow row);

    }
}
