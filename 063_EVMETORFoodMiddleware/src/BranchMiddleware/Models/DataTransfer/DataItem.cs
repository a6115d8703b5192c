/*
 * Defines transfer and result shapes. DataItem packages one table's rows for a branch, together
 * with its download type, flow ids, error text, affected row count and elapsed time. PUploadModel
 * and PReturnModel carry a usage-statistics upload and its code-and-message reply.
 * ReturnCheckoutModel carries a bill's flow id, numbers, state and time back from a server-side
 * day-end checkout.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.DataTransfer
{
    [Serializable]
    public class DataItem
    {
        public string TableName { get; set; }

        public string DispalyName { get; set; }

        public string ShowName { get; set; }

        public string BranchNo { get; set; }

        public DownloadType DownloadType { get; set; }

        public int ClientFlowId { get; set; }

        public int ClientFlowId2 { get; set; }

        /// <summary>
        /// Rows of the table named by TableName travel here as a DataTable, and PrimaryKeyNames
        /// lists the columns that identify a row within it.
        /// </summary>
        public DataTable Data { get; set; }

        public string Error { get; set; }

        public int EffectsRecordCount { get; set; }

        public long ElapsedTime { get; set; }

        public IList<string> PrimaryKeyNames { get; set; }

        public string EffectDate { get; set; }

        /// <summary>
        /// Every new item defaults to a full download, and EffectDate is stamped with the local
        /// creation time as text in 24-hour yyyy-MM-dd HH:mm:ss form.
        /// </summary>
        public DataItem()
        {
            DownloadType = DownloadType.All;
            EffectDate=DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }
        public int dishCount { get; set; }
    }

    /// <summary>
    /// 统计上传
    /// </summary>
    public class PUploadModel
    {
        public string Dog_id { get; set; }

        public string Product_id { get; set; }
        /// <summary>
        /// 功能id
        /// </summary>
        public string Func_id { get; set; }

        public string Func_name { get; set; }

        public int Hit_count { get; set; }
    }
    /// <summary>
    /// 统计上传返回
    /// </summary>
    public class PReturnModel
    {
        public string code { get; set; }
        public string msg { get; set; }
    }
    /// <summary>
    /// 服务端日结回到客户端的实体
    /// </summary>
    [Serializable]
    public class ReturnCheckoutModel
    {
        public int int_flowid { get; set; }
        public string ch_billno { get; set; }
        public string ch_payno { get; set; }
        public string ch_state { get; set; }
        public DateTime dt_operdate { get; set; }
    }
}
