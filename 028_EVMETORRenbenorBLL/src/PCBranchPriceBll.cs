/*
 * Business layer for branch price records that passes each call to one PCBranchPriceDal and adds
 * no checks of its own. Besides the IBaseBll members it offers SelectBranchPrice, a query for one
 * item. DataRowToIEntity turns a result row into a t_pc_branch_price carrying eight base prices.
 */
using System.Data;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.BLL
{
	/// <summary>
	/// t_pc_branch_price
	/// </summary>
	public class PCBranchPriceBll:IBaseBll
	{
        private readonly PCBranchPriceDal _dal=new PCBranchPriceDal();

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
            // An affected-row count above zero becomes true; zero or a negative count becomes
            // false.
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
        /// Passes item_no to the DAL unchanged; this layer does no validation, so an empty or null
        /// item number reaches the DAL as is.
        /// </summary>
        public DataTable SelectBranchPrice(string item_no)
        {
            return _dal.SelectBranchPrice(item_no);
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
            // Every listed column must be present in the row, or the DataRow indexer throws.
            // item_no, price_list and sale_flag go through TryStr, and base_price1 to base_price8
            // go through TryDec.
            t_pc_branch_price entity = new t_pc_branch_price();
            entity.item_no = SIString.TryStr(row["item_no"]);
            entity.price_list = SIString.TryStr(row["price_list"]);
            entity.sale_flag = SIString.TryStr(row["sale_flag"]);
            entity.base_price1 = SIString.TryDec(row["base_price1"]);
            entity.base_price2 = SIString.TryDec(row["base_price2"]);
            entity.base_price3 = SIString.TryDec(row["base_price3"]);
            entity.base_price4 = SIString.TryDec(row["base_price4"]);
            entity.base_price5 = SIString.TryDec(row["base_price5"]);
            entity.base_price6 = SIString.TryDec(row["base_price6"]);
            entity.base_price7 = SIString.TryDec(row["base_price7"]);
            entity.base_price8 = SIString.TryDec(row["base_price8"]);
            return entity;
        }
        #endregion
	}
}
