namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BackUp
{
    /// <summary>
    /// 数据备份业务模型类
    /// </summary>
    public class BackUpData
    {
        /// <summary>
        /// 新增加日期：2010-12-18 
        /// 新增内容：备份文件的唯一标识
        /// </summary>
        public string PosId { get; set; }
        /// <summary>
        /// 新增加日期：2010-12-18 
        /// 新增内容：备份文件名称
        /// </summary>
        public string BackUpName { get; set; }
        /// <summary>
        /// 新增加日期：2010-12-18 
        /// 新增内容：备份文件的创建时间
        /// </summary>
        public string CreatTime { get; set; }
        /// <summary>
        /// 门店名称
        /// </summary>
        public string BranchName { get; set; }
    }
}
