/*
 * Business layer for the customer company record, delegating every call to one SYSCustomerDal.
 * GetCompanyInfo returns the DAL's company query as a DataTable. The IBaseBll members pass
 * entities straight through and report success as a positive row count. DataRowToIEntity copies
 * ten text columns into a t_sys_customer.
 */
using System.Data;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;



namespace EVMETOR.Renbenor.BLL
{
	/// <summary>
	/// t_sys_customer
	/// </summary>
	public class SYSCustomerBll:IBaseBll
	{
        #region 本类特有的方法
        /// <summary>
        /// Created with the object and shared by all methods; the empty constructor adds nothing
        /// beyond this initialiser.
        /// </summary>
        private readonly SYSCustomerDal _dal = new SYSCustomerDal();
        public SYSCustomerBll()
		{}

        public DataTable GetCompanyInfo()
        {
            return _dal.GetCompanyInfo();
        }
        #endregion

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
            // A DAL row count of zero or less is reported as false.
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
            // All ten columns go through SIString.TryStr. Each must exist in the row's table or
            // the DataRow indexer throws, so the query behind the row has to select every one of
            // them.
            t_sys_customer entity = new t_sys_customer();
            entity.name = SIString.TryStr(row["name"]);
            entity.man = SIString.TryStr(row["man"]);
            entity.address = SIString.TryStr(row["address"]);
            entity.zip = SIString.TryStr(row["zip"]);
            entity.email = SIString.TryStr(row["email"]);
            entity.tel = SIString.TryStr(row["tel"]);
            entity.fax = SIString.TryStr(row["fax"]);
            entity.acct_back = SIString.TryStr(row["acct_back"]);
            entity.acct_no = SIString.TryStr(row["acct_no"]);
            entity.tax_no = SIString.TryStr(row["tax_no"]);
            return entity;
        }
        #endregion
    }
}
