using System;

namespace Evmetor.Client.WinApps.POS.ServiceMode.BaseInfo
{
    /// <summary>
    /// 商品存储规格
    /// </summary>
    public class ItemSpec
    {
        /// <summary>
        /// 标识ID
        /// </summary>
        public Int64 Id { get; set; }
        /// <summary>
        /// 商品Id
        /// </summary>
        public Int64 ItemId { get; set; }
        /// <summary>
        /// 规格Id
        /// </summary>
        public Int64 SpecId { get; set; }

        /// <summary>
        /// SpecName is carried alongside SpecId, so the name can be shown without looking up the
        /// spec.
        /// </summary>
        public string SpecName { get; set; }
        /// <summary>
        /// 该规格销售价格
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// 会员最终打印价格
        /// </summary>
        public decimal VipPrice { get; set; }
    }
}
