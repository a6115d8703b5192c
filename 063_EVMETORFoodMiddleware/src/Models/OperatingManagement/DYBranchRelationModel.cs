namespace EVMETOR.Food.Middleware.Models.OperatingManagement
{
    /// <summary>
    /// 分店抖音POI与siss门店对应关系
    /// </summary>
    public class DYBranchRelationModel
    {
        /// <summary>
        /// 门店编号
        /// </summary>
        public string branchno { get; set; }
        /// <summary>
        /// 门店名称
        /// </summary>
        public string branchname { get; set; }
        /// <summary>
        /// POI ID
        /// </summary>
        public string poi_id { get; set; }
        /// <summary>
        /// POI名称
        /// </summary>
        public string poi_name { get; set; }
        /// <summary>
        /// POI地址
        /// </summary>
        public string address { get; set; }
        /// <summary>
        /// 抖音门店ID
        /// </summary>
        public string account_id { get; set; }
        /// <summary>
        /// 抖音门店名称
        /// </summary>
        public string account_name { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string memo { get; set; }
    }
}
