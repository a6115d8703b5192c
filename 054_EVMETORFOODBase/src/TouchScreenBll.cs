/*
 * Supplies product and product-category data for a store. Each database read picks its source the
 * same way: the server data layer when GConn reports a server connection and WCF is off, otherwise
 * the local data layer. The in-memory helpers instead take a table already loaded by
 * GetItemAllData and filter it by substring match on item_rem, optionally also on item_no,
 * returning the matches, a page of them, or only whether any match exists. Paged reads report a
 * total through count, but their guard clauses return null early without touching it.
 */
using System;
using System.Data;

using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Device;
using EVMETOR.FOOD.DalHelper;
using EVMETOR.FOOD.Common;

namespace EVMETOR.FOOD.Base
{
    /// <summary>
    /// 触摸屏业务逻辑类
    /// </summary>
    public class TouchScreenBll
    {
        /// <summary>
        /// 获取门店所有的商品
        /// </summary>
        /// <param name="branchNo">门店编码</param>
        /// <param name="orderBy">排序字符</param>
        /// <returns></returns>
        public DataTable GetItemAllData(string branchNo, string orderBy, bool isNoComponent, bool isSetSaleCls)
        {
            DataTable dt = null;
            // The two flags are read on every call, not cached here; with WCF enabled the local
            // data layer is used even while connected to the server.
            if (GConn.IsConnectServer && !AppInfo.EnableWCF)
            {

                dt = GConn.ServerDal.GetItemAllData(branchNo, orderBy, isNoComponent, isSetSaleCls);
            }
            else
            {
                dt = GConn.LocalDal.GetItemAllData(branchNo, orderBy, isNoComponent, isSetSaleCls);
            }
            return dt;
        }
        /// <summary>
        /// 获取符合条件的商品(从所有商品中过滤)
        /// </summary>
        /// <param name="dtAll"></param>
        /// <param name="rem"></param>
        /// <returns></returns>
        public DataTable GetItemAllByRemOrItemNO(DataTable dtAll, string rem)
        {
            // Clone copies only the columns, so matches go into an empty table with the same
            // schema and dtAll itself is never changed.
            DataTable dt = dtAll.Clone();
            foreach (DataRow dr in dtAll.Rows)
            {
                // IndexOf is a case-sensitive, culture-sensitive substring test: rem "12" matches
                // item_no "A120". An empty rem matches every row, a null rem throws, and because
                // || short-circuits item_no is read only when item_rem does not match.
                if (SIString.TryStr(dr["item_rem"]).IndexOf(rem) != -1 
                    || SIString.TryStr(dr["item_no"]).IndexOf(rem) != -1)
                {
                    dt.ImportRow(dr);
                }
            }
            // No match gives null rather than an empty table, so callers must test for null before
            // using the result.
            if (dt.Rows.Count > 0)
            {
                return dt;
            }
            return null;
        }
        /// <summary>
        /// 获取符合条件的商品(从所有商品中过滤)
        /// </summary>
        /// <param name="dtAll"></param>
        /// <param name="rem"></param>
        /// <returns></returns>
        public DataTable GetItemAllByRem(DataTable dtAll, string rem)
        {
            DataTable dt = dtAll.Clone();
            foreach (DataRow dr in dtAll.Rows)
            {
                // Only item_rem is searched here, so a code that appears only in item_no finds
                // nothing.
                if (SIString.TryStr(dr["item_rem"]).IndexOf(rem) != -1)
                {
                    dt.ImportRow(dr);
                }
            }
            if (dt.Rows.Count > 0)
            {
                return dt;
            }
            return null;
        }
        /// <summary>
        /// 判断符合条件的记录(从所有商品中过滤)
        /// </summary>
        /// <param name="dtAll"></param>
        /// <param name="rem"></param>
        /// <returns></returns>
        public bool IsExistItemByRem(DataTable dtAll, string rem)
        {
            bool isExist = false;
            foreach (DataRow dr in dtAll.Rows)
            {
                if (SIString.TryStr(dr["item_rem"]).IndexOf(rem) != -1)
                {
                    isExist = true;
                    // break stops at the first match, so at most one pass is made; an empty dtAll
                    // returns false.
                    break;
                }
            }
            return isExist;
        }
        /// <summary>
        /// 判断符合条件的记录(从所有商品中过滤)
        /// </summary>
        /// <param name="dtAll"></param>
        /// <param name="rem"></param>
        /// <returns></returns>
        public bool IsExistItemByRemOrItemNo(DataTable dtAll, string rem)
        {
            bool isExist = false;
            foreach (DataRow dr in dtAll.Rows)
            {
                // Same test as GetItemAllByRemOrItemNO, so an empty rem makes this true for any
                // table with at least one row.
                if (SIString.TryStr(dr["item_rem"]).IndexOf(rem) != -1
                    || SIString.TryStr(dr["item_no"]).IndexOf(rem) != -1)
                {
                    isExist = true;
                    break;
                }
            }
            return isExist;
        }
        /// <summary>
        /// 分页获取商品(从所有商品中过滤)
        /// </summary>
        /// <param name="dtAll"></param>
        /// <param name="rem"></param>
        /// <param name="iStart">起始位置</param>
        /// <param name="pageSize">每页显示的数量</param>
        /// <param name="count">总数量</param>
        /// <returns></returns>
        public DataTable GetItemAllByRemOrItemNO(DataTable dtAll, string rem, int iStart, int pageSize, ref int count)
        {
            DataTable dt = dtAll.Clone();
            foreach (DataRow dr in dtAll.Rows)
            {
                if (SIString.TryStr(dr["item_rem"]).IndexOf(rem) != -1
                    || SIString.TryStr(dr["item_no"]).IndexOf(rem) != -1)
                {
                    dt.ImportRow(dr);
                }
            }
            // Returning here leaves count as the caller passed it, so it must not be read as zero
            // matches.
            if (dt.Rows.Count == 0)
            {
                return null;
            }
            DataTable dtPage = dt.Clone();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // iStart is a zero-based offset into the matched rows: with 25 matches, iStart 20
                // and pageSize 10 the page holds rows 20 to 24. An iStart past the end, or a
                // pageSize of zero or less, gives an empty page, and every matched row is still
                // scanned.
                if (i >= iStart && i < iStart + pageSize)
                {
                    dtPage.ImportRow(dt.Rows[i]);
                }
            }
            // count is the number of matched rows, not the page length, so with 25 matches and
            // pageSize 10 the caller can work out three pages.
            count = dt.Rows.Count;
            return dtPage;
        }
        /// <summary>
        /// 分页获取商品(从所有商品中过滤)
        /// </summary>
        /// <param name="dtAll"></param>
        /// <param name="rem"></param>
        /// <param name="iStart">起始位置</param>
        /// <param name="pageSize">每页显示的数量</param>
        /// <param name="count">总数量</param>
        /// <returns></returns>
        public DataTable GetItemAllByRem(DataTable dtAll, string rem, int iStart, int pageSize, ref int count)
        {
            // Same filtering and paging as the overload above, but only item_rem is matched; no
            // match returns null with count untouched.
            DataTable dt = dtAll.Clone();
            foreach (DataRow dr in dtAll.Rows)
            {
                if (SIString.TryStr(dr["item_rem"]).IndexOf(rem) != -1)
                {
                    dt.ImportRow(dr);
                }
            }
            if (dt.Rows.Count == 0)
            {
                return null;
            }
            DataTable dtPage = dt.Clone();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (i >= iStart && i < iStart + pageSize)
                {
                    dtPage.ImportRow(dt.Rows[i]);
                }
            }
            count = dt.Rows.Count;
            return dtPage;
        }
        /// <summary>
        /// 分页获取商品
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="itemclsNo"></param>
        /// <param name="iStartPosition">起始位置</param>
        /// <param name="pageSize">每页大小</param>
        /// <param name="count">总记录数</param>
        /// <returns></returns>
        public DataTable GetItemPage(string branchNo, string itemclsNo, int iStartPosition, int pageSize, ref int count, string orderBy, bool isNoComponent)
        {
            DataTable dt = null;
            // A class code that is empty after SIString.TryStr and Trim returns null before any
            // data access, leaving count unchanged; this also rejects codes made only of spaces.
            if (SIString.TryStr(itemclsNo).Trim() == string.Empty)
            {
                return dt;
            }
            if (GConn.IsConnectServer && !AppInfo.EnableWCF)
            {
                // The ref count is handed on as out, so whichever data layer runs must set it.
                dt = GConn.ServerDal.GetItemPage(branchNo, itemclsNo, iStartPosition, pageSize,
                    out count, orderBy, isNoComponent);
            }
            else
            {
                dt = GConn.LocalDal.GetItemPage(branchNo, itemclsNo, iStartPosition, pageSize,
                    out count, orderBy, isNoComponent);
            }
            return dt;
        }
          /// <summary>
        /// 分页获取商品
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="iStartPosition">起始位置</param>
        /// <param name="pageSize">每页大小</param>
        /// <param name="count">总记录数</param>
        /// <returns></returns>
        public DataTable GetItemPage(string branchNo, int iStartPosition, int pageSize, ref int count, string orderBy, bool isNoComponent)
        {
            DataTable dt = null;
            
            if (GConn.IsConnectServer && !AppInfo.EnableWCF)
            {
                // This overload sends an empty class code, which the overload above rejects, plus
                // a trailing true argument that the overload above does not pass.
                dt = GConn.ServerDal.GetItemPage(branchNo, string.Empty, iStartPosition, pageSize,
                    out count, orderBy, isNoComponent,true);
            }
            else
            {
                dt = GConn.LocalDal.GetItemPage(branchNo, string.Empty, iStartPosition, pageSize,
                    out count, orderBy, isNoComponent,true);
            }
            return dt;
        }
        /// <summary>
        /// 分页获取中类数据
        /// </summary>
        /// <param name="clsBigNo"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public DataTable GetClsPage(string clsBigNo, int pageIndex,
            int pageSize, ref int count)
        {
            DataTable dt = null;
            // A blank big-class code returns null with count untouched, as in GetItemPage.
            if (SIString.TryStr(clsBigNo).Trim() == string.Empty)
            {
                return dt;
            }
            if (GConn.IsConnectServer && !AppInfo.EnableWCF)
            {
                // pageIndex is passed on unchanged, so whether it counts pages or rows is settled
                // by the data layer, not by the in-memory iStart rule above.
                dt = GConn.ServerDal.GetClsPage(clsBigNo, pageIndex, pageSize, out count);
            }
            else
            {
                dt = GConn.LocalDal.GetClsPage(clsBigNo, pageIndex, pageSize, out count);
            }
            return dt;
        }
        /// <summary>
        /// 分页获取大类
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public DataTable GetBigClsPage(int pageIndex, int pageSize, out int count)
        {
            // There is no guard here, so count is assigned by whichever data-layer call runs.
            DataTable dt = null;
            if (GConn.IsConnectServer && !AppInfo.EnableWCF)
            {
                dt = GConn.ServerDal.GetBigClsPage(pageIndex, pageSize, out count);
            }
            else
            {
                dt = GConn.LocalDal.GetBigClsPage(pageIndex, pageSize, out count);
            }
            return dt;
        }
        /// <summary>
        /// 获取收银POS机的商品分类数据
        /// </summary>
        /// <param name="pos_id"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public DataTable GetSaleClsPage(string pos_id, int pageIndex,
            int pageSize, out int count)
        {
            DataTable dt = null;
            if (GConn.IsConnectServer && !AppInfo.EnableWCF)
            {
                dt = GConn.ServerDal.GetSaleClsPage(pos_id,pageIndex,pageSize, out count);
            }
            else
            {
                dt = GConn.LocalDal.GetSaleClsPage(pos_id, pageIndex, pageSize, out count);
            }
            return dt;        
        }
        /// <summary>
        /// 收银POS机是否设置了商品分类
        /// </summary>
        /// <param name="pos_id"></param>
        /// <returns></returns>
        public bool ExistSaleCls(string pos_id)
        {
            int countRow = 0;
            if (GConn.IsConnectServer && !AppInfo.EnableWCF)
            {
                countRow = GConn.ServerDal.GetSaleClsCount(pos_id);
            }
            else
            {
                countRow = GConn.LocalDal.GetSaleClsCount(pos_id);
            }
            // Any positive count means sale categories are set for this POS; zero or a negative
            // value gives false.
            return countRow > 0;    
        }
    }
}
