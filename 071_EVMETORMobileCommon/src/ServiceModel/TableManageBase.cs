/*
 * Defines the table request models. TableManageTable holds the table number and operator id, and
 * the open-table and modify-table models extend it. The merge, change and type requests declare
 * their own OperId instead of inheriting it, so code expecting a TableManageTable cannot take
 * them.
 */
using System;

namespace EVMETOR.Mobile.Common.ServiceModel
{
    [Serializable]
    public class TableManageTable
    {
        public string TableNo { get; set; }

        public string OperId { get; set; }
    }

    [Serializable]
    public class TableManageOpenTable : TableManageTable
    {
        /// <summary>
        /// Held as a string here, while the modify model stores the person count as an int.
        /// </summary>
        public string PersonCount { get; set; }
        public string Memo { get; set; }
        public string BookNo { get; set; }
        public string IsRealtimeCheckout { get; set; }
        public string Waiter { get; set; }
    }

    [Serializable]
    public class TableManageModifyOpenedTable : TableManageTable
    {
        public int PersonCount { get; set; }
        /// <summary>
        /// One field holds either a waiter or a work number, as its name states.
        /// </summary>
        public string WaiterOrWorkNo { get; set; }
        public string Memo { get; set; }
    }

    [Serializable]
    public class TableManageMergeTable
    {
        public string MainTableNo { get; set; }
        public string SubTableNo { get; set; }

        public string OperId { get; set; }
    }

    [Serializable]
    public class TableManageChangeTable
    {
        public string OriginalTableNo { get; set; }
        public string NewTableNo { get; set; }

        public string OperId { get; set; }
    }

    [Serializable]
    public class TableManageType
    {
        public string TableTypeNo { get; set; }

        public string OperId { get; set; }
    }
}
