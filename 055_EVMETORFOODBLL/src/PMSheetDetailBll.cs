/*
 * Gives the business layer access to purchase receiving detail rows by forwarding existence
 * checks, inserts, updates, deletes and selects to one PMSheetDetailDal instance. The write
 * methods turn the DAL's numeric result into a success flag, and DataRowToIEntity maps a queried
 * DataRow into a t_pm_sheet_detail entity.
 */
using System.Linq;
using EVMETOR.FOOD.DAL;
using EVMETOR.FOOD.Model;
using System.Data;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.DAL.Common;

namespace EVMETOR.FOOD.BLL
{
    /// <summary>
    /// 采购收货单明细
    /// </summary>
    public class PMSheetDetailBll : IBaseBll
    {
        /// <summary>
        /// Each PMSheetDetailBll creates its own DAL when it is constructed and uses it for every
        /// call.
        /// </summary>
        PMSheetDetailDal _dal=new PMSheetDetailDal();

        /// <summary>
        /// 判断数据是否存在
        /// </summary>
        /// <param name="entity">条件</param>
        /// <returns>bool</returns>
        public bool Exists(IEntity entity)
        {
            return _dal.Exists(entity);
        }

        /// <summary>
        /// 实现增加对象数据逻辑
        /// </summary>
        /// <param name="entity">对象实体</param>
        /// <returns>增加数据是否成功</returns>
        public bool Insert(IEntity entity)
        {
            // A result greater than zero counts as success, and zero or below becomes false;
            // Update and Delete below follow the same rule.
            return _dal.Insert(entity) > 0;
        }

        /// <summary>
        /// 实现修改对象数据逻辑
        /// </summary>
        /// <param name="entity">对象实体</param>
        /// <returns>修改数据是否成功</returns>
        public bool Update(IEntity entity)
        {
            return _dal.Update(entity) > 0;
        }

        /// <summary>
        ///  实现删除对象数据逻辑
        /// </summary>
        /// <param name="entity">对象实体</param>
        /// <returns>删除数据是否成功</returns>
        public bool Delete(IEntity entity)
        {
            return _dal.Delete(entity) > 0;
        }

        /// <summary>
        /// 实现查询一组对象实体逻辑
        /// </summary>
        /// <param name="listParms">查询条件</param>
        /// <returns>一组对象实体 </returns>
        public DataTable Select(ListParams listParms)
        {
            return _dal.Select(listParms);
        }

        /// <summary>
        /// 实现查询一组对象实体逻辑
        /// </summary>
        /// <returns>一组对象实体 </returns>
        public DataTable Select()
        {
            return _dal.Select();
        }

        /// <summary>
        /// 把一行数据库记录转换成一个实体
        /// </summary>
        /// <param name="row">数据库中的一行记录</param>
        /// <returns>实体</returns>
        public IEntity DataRowToIEntity(DataRow row)
        {
            // Only flow_id, item_no, tax, come_num, memo, product_date and ph are copied, and the
            // row must contain every one of these columns or the indexer throws ArgumentException.
            // Conversion of null or unparsable cells is left to the SIString helpers.
            t_pm_sheet_detail entity = new t_pm_sheet_detail();
            entity.flow_id = SIString.TryDec(row["flow_id"]);
            entity.item_no = SIString.TryStr(row["item_no"]);
            entity.tax = SIString.TryDec(row["tax"]);
            entity.come_num = SIString.TryDec(row["come_num"]);
            entity.memo = SIString.TryStr(row["memo"]);
            entity.product_date = SIString.TryDateTime(row["product_date"]);
            entity.ph = SIString.TryStr(row["ph"]);
            return entity;
        }
    }
}
