using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Models.OperatingManagement
{
    /// <summary>
    /// 反序列化POI列表查询API响应
    /// </summary>
    public class DYBranchResponesModel
    {
        /// <summary>
        /// 响应码
        /// </summary>
        public int error_code { get; set; }
        /// <summary>
        /// 错误描述
        /// </summary>
        public string description { get; set; }
        /// <summary>
        /// 门店总数
        /// </summary>
        public int total { get; set; }
        /// <summary>
        /// 挂靠在该抖音集团账户下的所有小店列表
        /// </summary>
        public List<DYPoisModel> pois { get; set; }
    }
    /// <summary>
    /// API响应小店列表
    /// </summary>
    public class DYPoisModel
    {
        /// <summary>
        /// 门店
        /// </summary>
        public DYAccountModel root_account { get; set; }
        /// <summary>
        /// poi点抖音列表
        /// </summary>
        public DYPoiInfoModel poi { get; set; }
    }
    /// <summary>
    /// 响应小店
    /// </summary>
    public class DYAccountModel
    {
        /// <summary>
        /// 门店ID
        /// </summary>
        public string account_id { get; set; }
        /// <summary>
        /// 门店名称
        /// </summary>
        public string account_name { get; set; }
    }
    /// <summary>
    /// 响应poi点信息
    /// </summary>
    public class DYPoiInfoModel
    {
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
        /// 纬度
        /// </summary>
        public string latitude { get; set; }
        /// <summary>
        /// 经度
        /// </summary>
        public string longitude { get; set; }
    }
}
