namespace Evmetor.Client.WinApps.POS.ServiceMode.Sysparms
{
    /// <summary>
    /// Filter and paging request for listing stored backups.
    /// </summary>
    public class QuerySysparmsModel
    {
        /// <summary>
        /// 门店ID
        /// </summary>
        public long branchId { get; set; }

        /// <summary>
        /// 检索词
        /// </summary>
        public string keyword { get; set; }

        /// <summary>
        /// 第几行
        /// </summary>
        public int startRow { get; set; }

        /// <summary>
        /// 租户ID
        /// </summary>
        public long tenantId { get; set; }
        /// <summary>
        /// 页码
        /// </summary>
        public int PageIndex { get; set; }
        /// <summary>
        /// 分页大小
        /// </summary>
        public int PageSize { get; set; }

        /// <summary>
        /// 堂食机机号
        /// </summary>
        public string posId { get; set; }

        /// <summary>
        /// 备份名称
        /// </summary>
        public string backupName{ get; set; }

    }

    /// <summary>
    /// Identifies one backup by POS number and backup name.
    /// </summary>
    public class QuerySysparmsInfo
    {
        /// <summary>
        /// 堂食机机号
        /// </summary>
        public string posId { get; set; }

        /// <summary>
        /// 备份名称
        /// </summary>
        public string backupName { get; set; }

    }
}
