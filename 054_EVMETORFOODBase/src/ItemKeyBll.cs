/*
 * Reads and saves function-key records through the local data layer. Paging loads the branch's
 * whole filtered list, copies one window of rows into a table with the same columns, and reports
 * the total row count through the ref parameter.
 */
using System.Collections.Generic;
using System.Data;

namespace EVMETOR.FOOD.Base
{
    public class ItemKeyBll
    {
        /// <summary>
        /// 获取所有功能钱
        /// </summary>
        /// <returns></returns>
        public DataTable GetItemKey()
        {
            return GConn.LocalDal.GetItemKey();
        }

        /// <summary>
        /// 获取门店的功能钱
        /// </summary>
        /// <param name="branch_no"></param>
        /// <param name="orderBy"></param>
        /// <param name="isNoComponent"></param>
        /// <returns></returns>
        public DataTable GetItemKey(string branch_no, string orderBy, bool isNoComponent)
        {
            return GConn.LocalDal.GetItemKey(branch_no, orderBy, isNoComponent);
        }

        /// <summary>
        /// 保存功能键
        /// </summary>
        /// <param name="listKey"></param>
        /// <returns></returns>
        public bool SetItemKey(List<t_sys_plukey> listKey)
        {
            // True only when the data layer reports at least one affected record.
            return GConn.LocalDal.SetItemKey(listKey) > 0;
        }

        /// <summary>
        /// 获取分页的快捷方式
        /// </summary>
        /// <param name="branch_no"></param>
        /// <param name="iStart"></param>
        /// <param name="pageSize"></param>
        /// <param name="count"></param>
        /// <param name="isNoComponent"></param>
        /// <returns></returns>
        public DataTable GetItemPage(string branch_no, int iStart, int pageSize, ref int count, string orderBy, bool isNoComponent)
        {
            // Paging happens in memory and copies rows iStart to iStart + pageSize - 1; iStart 20
            // with pageSize 10 gives rows 20 to 29. A start past the end, or a pageSize of 0 or
            // less, yields an empty table.
            DataTable dtNoPaging = GetItemKey(branch_no,orderBy, isNoComponent);
            DataTable dt = dtNoPaging.Clone();
            for (int i = 0; i < dtNoPaging.Rows.Count; i++)
            {
                if (i >= iStart && i < iStart + pageSize)
                {
                    dt.ImportRow(dtNoPaging.Rows[i]);
                }
            }

            count = dtNoPaging.Rows.Count;

            return dt;
        }
    }
}
