/*
 * Reads and saves the POS item-key table through GConn.LocalDal, and pages the key list in memory.
 */
using System.Collections.Generic;
using System.Data;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.Client.POS.Bll.Base
{
    public class ItemKeyBll
    {
        public DataTable GetItemKey(string branch_no, bool isDisplayPrice)
        {
            return GConn.LocalDal.GetItemKey(branch_no, isDisplayPrice);
        }

        public bool SetItemKey(List<t_sys_plukey> listKey)
        {
            // Returns true only when the data layer reports more than zero affected rows.
            return GConn.LocalDal.SetItemKey(listKey) > 0;
        }

        /// <summary>
        /// pageIndex is zero-based; pageIndex 2 with pageSize 10 returns rows 20–29. The full table
        /// is loaded on each call, Clone copies only the schema, and count receives the total row
        /// count.
        /// </summary>
        public DataTable GetItemPage(string branch_no, int pageIndex, int pageSize, ref int count, bool isDisplayPrice)
        {
            DataTable alldtb = GetItemKey(branch_no, isDisplayPrice);
            DataTable retdtb = alldtb.Clone();

            for (int i = 0; i < alldtb.Rows.Count; i++)
            {
                if (i >= pageIndex * pageSize && i < (pageIndex * pageSize) + pageSize)
                {
                    retdtb.ImportRow(alldtb.Rows[i]);
                }
            }
            count = alldtb.Rows.Count;
            return retdtb;
        }
    }
}
