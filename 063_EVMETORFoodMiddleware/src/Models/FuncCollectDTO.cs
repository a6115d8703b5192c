using Dapper.Contrib.Extensions;

namespace EVMETOR.Food.Middleware.Models
{
    #region --鉴源服务器使用的dto
    /// <summary>
    /// 用户功能访问信息
    /// </summary>
    public class FuncCollectDTO
    {
        /// <summary>
        /// 产品编码
        /// </summary>
        public string ProductId { get; set; }

        /// <summary>
        /// 产品名称
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        /// 产品版本
        /// </summary>
        public string ProductVersion { get; set; }

        /// <summary>
        /// 菜单编码
        /// </summary>
        public string MenuId { get; set; }

        /// <summary>
        /// 菜单名称
        /// </summary>
        public string MenuName { get; set; }

        /// <summary>
        /// 操作编码
        /// </summary>
        public string OperCode { get; set; }

        /// <summary>
        /// 操作名称
        /// </summary>
        public string OperDesc { get; set; }

        /// <summary>
        /// 访问路径
        /// </summary>
        public string RequestPath { get; set; }

        /// <summary>
        /// 门店授权锁
        /// </summary>
        public string LockNo { get; set; }

        /// <summary>
        /// 门店名称
        /// </summary>
        public string MerchantName { get; set; }

        /// <summary>
        /// 是否手机端
        /// </summary>
        public bool IsMobile { get; set; }

        /// <summary>
        /// 操作日期，格式为yyyyMMdd
        /// </summary>

        public string OperDate { get; set; }

        /// <summary>
        /// web端点击数
        /// </summary>
        public long WEBHitCount { get; set; }

        /// <summary>
        /// APP点击数
        /// </summary>
        public long APPHitCount { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Memo { get; set; }


        /// <summary>
        /// 时间戳，记录创建记录的
        /// </summary>
        public long TimeStamp { get; set; }
    }
    #endregion
}
