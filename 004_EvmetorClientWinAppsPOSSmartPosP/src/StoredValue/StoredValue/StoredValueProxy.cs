/*
 * Thin proxy over StoredValueDao for stored-value card records. Apart from SelectInit, each method
 * creates a fresh StoredValueDao, forwards its arguments unchanged, and returns the DAO's
 * SQLResult or PaginationResult as is. The class keeps no state, so its methods can be called in
 * any order on any instance.
 */
using Evmetor.Client.WinApps.POS.SmartPos.LocalDAL.StoredValue.StoredValue;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Member.StoredValue;
using Microsoft.Common;
using System.Collections.Generic;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.StoredValue.StoredValue
{
    /// <summary>
    /// <remarks>
    ///  功 能： 储值卡 
    ///  类 名： StoredValueProxy  
    /// </remarks>
    /// </summary>
    public class StoredValueProxy
    {
        #region SELECT


        public SQLResult<Dictionary<string, object>> SelectInit(StoredValueQuery _storedValueQuery)
        {
            SQLResult<Dictionary<string, object>> result = new SQLResult<Dictionary<string, object>>();
            Dictionary<string, object> datas=new Dictionary<string, object>();
            
            result.Data = datas;
            return result;
        }
        /// <summary>
        /// 按主键获取一个实体
        /// </summary>
        /// <param name="_storedValueQuery"></param>
        /// <returns></returns>
        public SQLResult<StoredValueData> SelectById(StoredValueQuery _storedValueQuery)
        {
            // A new DAO per call means no connection or cache is held between calls at this level.
            StoredValueDao dao = new StoredValueDao();
            return dao.SelectById(_storedValueQuery);
        }
        /// <summary>
        /// 查询多条数据
        /// </summary>
        /// <param name="_storedValueQuery">查询条件</param>
        /// <returns></returns>
        public SQLResult<List<StoredValueData>> Select(StoredValueQuery _storedValueQuery)
        {
            StoredValueDao dao = new StoredValueDao();
            return dao.Select(_storedValueQuery);
        }
        /// <summary>
        /// 查询多条数据（分页）
        /// </summary>
        /// <param name="_storedValueQuery">查询条件</param>
        /// <param name="_pageIndex">页码</param>
        /// <param name="_pageSize">条数</param>
        /// <param name="_isGetRecCount">是否获取总记录数量</param>
        /// <returns></returns>
        public PaginationResult<List<StoredValueData>> SelectPage(StoredValueQuery _storedValueQuery, int _pageIndex, int _pageSize, bool _isGetRecCount)
        {
            StoredValueDao dao = new StoredValueDao();
            // Page index, page size and the record-count flag pass through unchecked, so their
            // ranges are whatever the DAO accepts.
            return dao.SelectPage(_storedValueQuery, _pageIndex, _pageSize, _isGetRecCount);
        }

        #endregion

        #region INSERT 新增
        /// <summary>
        /// The record is not validated here; whatever the DAO returns, including any error message,
        /// reaches the caller unchanged.
        /// </summary>
        public SQLResult<StoredValueData> Insert(StoredValueData _storedValueData)
        {
            StoredValueDao dao = new StoredValueDao();
            return dao.Insert(_storedValueData);
        }


        #endregion

        #region UPDATE 更新
        public SQLResult<StoredValueData> Update(StoredValueData _storedValueData)
        {
            StoredValueDao dao = new StoredValueDao();
            // Like Insert, this passes the record straight to the DAO and returns its result
            // without inspecting it.
            return dao.Update(_storedValueData);
        }
        #endregion

        #region DELETE 删除

        public SQLResult<StoredValueData> Delete(StoredValueData _storedValueData)
        {
            StoredValueDao dao = new StoredValueDao();
            // Passes the whole record rather than a key, so what identifies the row to delete is
            // decided by the DAO.
            return dao.Delete(_storedValueData);
        }
        #endregion
    }
}
