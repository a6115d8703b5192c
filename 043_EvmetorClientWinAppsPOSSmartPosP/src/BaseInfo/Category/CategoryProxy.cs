/*
 * Passes category lookups straight through to the local data access layer: lookup by id, filtered
 * listing and paged listing. Each method builds a new CategoryDao for the call and returns its
 * result unchanged, so the proxy keeps no state and needs no call order.
 */
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.Category;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Category;
using System.Collections.Generic;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Category
{
    public class CategoryProxy
    {
        public CategoryProxy() { }

        /// <summary>
        /// 根据id查询
        /// </summary>
        /// <param name="_categoryQuery"></param>
        /// <returns></returns>
        public SQLResult<CategoryData> SelectById(CategoryQuery _categoryQuery)
        {
            return new CategoryDao().SelectById(_categoryQuery);
        }

        /// <summary>
        /// 查询方法
        /// </summary>
        /// <param name="_categoryQuery"></param>
        /// <returns></returns>
        public SQLResult<List<CategoryData>> Select(CategoryQuery _categoryQuery)
        {
            return new CategoryDao().Select(_categoryQuery);
        }

        /// <summary>
        /// 分页查询方法查询
        /// </summary>
        /// <param name="_categoryQuery"></param>
        /// <param name="_pageIndex"></param>
        /// <param name="_pageSize"></param>
        /// <param name="_isGetRecCount"></param>
        /// <returns></returns>
        public PaginationResult<List<CategoryData>> SelectPage(CategoryQuery _categoryQuery, int _pageIndex, int _pageSize, bool _isGetRecCount)
        {
            // The paging arguments go through untouched, so the page base and the meaning of
            // _isGetRecCount are whatever CategoryDao.SelectPage uses.
            return new CategoryDao().SelectPage(_categoryQuery, _pageIndex, _pageSize, _isGetRecCount);
        }
    }
}
