namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.WebService
{
    /// <summary>
    /// 交班查询条件（门店、操作员、交班起止时间），返回给移动端
    /// </summary>
    public class HandoverModel
    {
        public string BranchNoAndName { get; set; }
        public string OperIdAndName { get; set; }
        public string HandBeginDate { get; set; }
        public string HandEndDate { get; set; }
    }
}
