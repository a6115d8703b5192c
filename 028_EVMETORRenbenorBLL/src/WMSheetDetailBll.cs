/*
 * Business layer for sheet detail rows that forwards every IBaseBll call to one WMSheetDetailDal.
 * Insert, update and delete count as successful when the DAL returns a positive row count.
 * DataRowToIEntity maps a row into a t_wm_sheet_detail.
 */
using System.Data;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.BLL
{
	/// <summary>
	/// t_wm_sheet_detail
	/// </summary>
	public class WMSheetDetailBll:IBaseBll
	{
        private readonly WMSheetDetailDal _dal=new WMSheetDetailDal();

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
            // A count of zero or a negative count reads as false.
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
            t_wm_sheet_detail entity = new t_wm_sheet_detail();
            // Only four columns are mapped: flow_id, send_qty and sale_price as decimals through
            // TryDec, and memo as text. The entity's other properties keep whatever values its
            // constructor gives them.
            entity.flow_id = SIString.TryDec(row["flow_id"]);
            entity.send_qty = SIString.TryDec(row["send_qty"]);
            entity.sale_price = SIString.TryDec(row["sale_price"]);
            entity.memo = SIString.TryStr(row["memo"]);
            return entity;
        }
        #endregion
	}
}
