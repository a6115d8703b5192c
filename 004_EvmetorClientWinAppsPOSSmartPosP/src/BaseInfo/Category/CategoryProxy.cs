/*
 * Serves product category queries from the local data layer, creating a new CategoryDao for each
 * call and returning its result object as is. It also supplies a fixed in-memory list of top-level
 * categories and an empty child list, neither of which touches a data store.
 */
using System.Collections.Generic;
using System.Linq;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.Category;
using Evmetor.Client.WinApps.POS.SmartPos.LocalDAL.BaseInfo.Category;
using Microsoft.Common;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.BaseInfo.Category
{
    public class CategoryProxy
    {
        #region 初始化

        /// <summary>
        /// 构造函数
        /// </summary>
        public CategoryProxy() { }

        #endregion

        #region 查询（Select）

        /// <summary>
        /// 返回指定Id信息
        /// </summary>
        /// <param name="_categoryQuery">查询条件</param>
        /// <returns></returns>
        public SQLResult<CategoryData> SelectById(CategoryQuery _categoryQuery)
        {
            // The DAO result, including any ErrMessage, passes straight through; nothing is cached
            // between calls.
            return new CategoryDao().SelectById(_categoryQuery);
        }

        /// <summary>
        /// 根据条件查询返回实体对象列表
        /// </summary>
        /// <param name="_categoryQuery">查询条件</param>
        /// <returns></returns>
        public SQLResult<List<CategoryData>> Select(CategoryQuery _categoryQuery)
        {
            return new CategoryDao().Select(_categoryQuery);
        }

        /// <summary>
        /// 分页查询返回分页对象
        /// </summary>
        /// <param name="_categoryQuery">查询条件</param>
        /// <param name="_pageIndex">当前页码</param>
        /// <param name="_pageSize">分页大小</param>
        /// <param name="_isGetRecCount">是否获取总记录数</param>
        /// <returns></returns>
        public PaginationResult<List<CategoryData>> SelectPage(CategoryQuery _categoryQuery, int _pageIndex, int _pageSize, bool _isGetRecCount)
        {
            // Paging arguments go to the DAO unchecked, and the DAO uses _isGetRecCount to decide
            // whether to fetch a total record count.
            return new CategoryDao().SelectPage(_categoryQuery, _pageIndex, _pageSize, _isGetRecCount);
        }

        /// <summary>
        /// 查询测试父级商品类别
        /// </summary>
        /// <returns></returns>
        public SQLResult<List<CategoryData>> GetTestData()
        {
            // Six fixed rows are built, with ids 10 to 60 in steps of ten. Each has ParentId -1
            // and an empty ParentName, marking it as a top-level entry.
            List<CategoryData> data = new List<CategoryData>();
            CategoryData cg = new CategoryData { CategoryId = 10, CategoryCode = "10", CategoryName = "炒菜", ParentId = -1, ParentName = "" }; 
            data.Add(cg);
            cg = new CategoryData { CategoryId = 20, CategoryCode = "20", CategoryName = "铁板烧", ParentId = -1, ParentName = "" };
            data.Add(cg);
            cg = new CategoryData { CategoryId = 30, CategoryCode = "30", CategoryName = "干锅", ParentId = -1, ParentName = "" };
            data.Add(cg);
            cg = new CategoryData { CategoryId = 40, CategoryCode = "30", CategoryName = "凉菜", ParentId = -1, ParentName = "" };
            data.Add(cg);
            cg = new CategoryData { CategoryId = 50, CategoryCode = "50", CategoryName = "点心", ParentId = -1, ParentName = "" };
            data.Add(cg);
            cg = new CategoryData { CategoryId = 60, CategoryCode = "60", CategoryName = "饮料", ParentId = -1, ParentName = "" };
            data.Add(cg);
            // Only Data is filled; no error text is set on the result.
            return new SQLResult<List<CategoryData>> { Data = data };
        }
        /// <summary>
        /// 查询测试子级商品类别
        /// </summary>
        /// <returns></returns>
        public SQLResult<List<CategoryData>> GetTestChildData(long _parentId)
        {
            // _parentId is not read: every call gets a new empty list wrapped in a result,
            // whatever parent is asked for.
            List<CategoryData> data = new List<CategoryData>();

            return new SQLResult<List<CategoryData>> { Data = data };
        }

        #endregion
    }
}
