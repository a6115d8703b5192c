using System;
using System.Collections.Generic;
using System.Data;

namespace EVMETOR.Middleware.Models.DataTransfer
{
    [Serializable]
    public class DataItem
    {
        /// <summary>
        /// Defaults to a full download, with EffectDate stamped at construction time in local time.
        /// </summary>
        public DataItem()
        {
            DownloadType = DownloadType.All;
            EffectDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }
        /// <summary>
        /// 表名
        /// </summary>
        public string TableName { get; set; }

        /// <summary>
        /// 显示名
        /// </summary>
        public string DispalyName { get; set; }

        /// <summary>
        /// 显示名
        /// </summary>
        public string ShowName { get; set; }

        /// <summary>
        /// 门店编码
        /// </summary>
        public string BranchNo { get; set; }

        /// <summary>
        /// 下载类型
        /// </summary>
        public DownloadType DownloadType { get; set; }

        /// <summary>
        /// 客户端流水
        /// </summary>
        public int ClientFlowId { get; set; }

        /// <summary>
        /// 客户端流水2
        /// </summary>
        public int ClientFlowId2 { get; set; }

        /// <summary>
        /// 下载数据
        /// </summary>
        public DataTable Data { get; set; }

        /// <summary>
        /// 错误信息
        /// </summary>
        public string Error { get; set; }

        /// <summary>
        /// 影响记录数
        /// </summary>
        public int EffectsRecordCount { get; set; }

        /// <summary>
        /// 耗时
        /// </summary>
        public long ElapsedTime { get; set; }

        /// <summary>
        /// 获取对应表的Primary Colummn,用于跨库传输时做比较
        /// </summary>
        public IList<string> PrimaryKeyNames { get; set; }

        /// <summary>
        /// EffectDate is a formatted string ("yyyy-MM-dd HH:mm:ss"), not a DateTime, so compare it
        /// only in that format.
        /// </summary>
        public string EffectDate { get; set; }

        // 手机商场独立菜品 
        public int dishCount { get; set; }
    }
}
