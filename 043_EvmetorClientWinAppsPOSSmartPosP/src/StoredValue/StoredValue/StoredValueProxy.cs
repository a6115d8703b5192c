/*
 * Gives query and entry access to stored-value bills by building a new StoredValueDao for each
 * call and returning its SQLResult or PaginationResult unchanged. Errors surface in the fields of
 * the returned result rather than being handled here, and no state is kept between calls.
 */
using System.Collections.Generic;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.StoredValue.StoredValue;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.StoredValue;
using Microsoft.Common;
using System.Data;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.StoredValue.StoredValue
{
    /// <summary>
    /// 储值单查询和录入
    /// </summary>
    public class StoredValueProxy
    {
        public StoredValueProxy()
        {
        }

        /// <summary>
        /// Ignores the query and returns a result whose Data is a new, empty dictionary; nothing is
        /// loaded from the store.
        /// </summary>
        public SQLResult<Dictionary<string, object>> SelectInit(StoredValueQuery _storedValueQuery)
        {
            SQLResult<Dictionary<string, object>> result = new SQLResult<Dictionary<string, object>>();
            result.Data = new Dictionary<string, object>();
            return result;
        }

        public SQLResult<StoredValueData> SelectById(StoredValueQuery _storedValueQuery)
        {
            return new StoredValueDao().SelectById(_storedValueQuery);
        }

        /// <summary>
        /// The bill number is scoped by tenant and branch, in the same way as
        /// MemberVerificationProxy.SelectByNo, but this reads the stored-value store instead of the
        /// verification store.
        /// </summary>
        public SQLResult<StoredValueData> SelectByNo(string billNo, long tenantId, long branchId)
        {
            return new StoredValueDao().SelectByNo(billNo, tenantId, branchId);
        }

        public SQLResult<List<StoredValueData>> Select(StoredValueQuery _storedValueQuery)
        {
            return new StoredValueDao().Select(_storedValueQuery);
        }

        public PaginationResult<List<StoredValueData>> SelectPage(StoredValueQuery _storedValueQuery, int _pageIndex, int _pageSize, bool _isGetRecCount)
        {
            return new StoredValueDao().SelectPage(_storedValueQuery, _pageIndex, _pageSize, _isGetRecCount);
        }

        public SQLResult<StoredValueData> Insert(StoredValueData _storedValueData)
        {
            return new StoredValueDao().Insert(_storedValueData);
        }

        /// <summary>
        /// Unlike the other writes, Save takes a whole list of flows in one call and returns a
        /// DataTable rather than a single record.
        /// </summary>
        public SQLResult<DataTable> Save(List<StoredValueData> _flows)
        {
            return new StoredValueDao().Save(_flows);
        }

        public SQLResult<StoredValueData> Update(StoredValueData _storedValueData)
        {
            return new StoredValueDao().Update(_storedValueData);
        }

        public SQLResult<StoredValueData> Delete(StoredValueData _storedValueData)
        {
            return new StoredValueDao().Delete(_storedValueData);
        }
    }
}
