// Stand-in for the Alipay open-platform SDK (Aop.Api.Domain), an outside SDK not served on NuGet:
// the Koubei dish and order models that 017's services fill from their queries (the column
// aliases name the properties) and read from the orders pushed to them as JSON. Only the members
// 017 uses.
using System.Collections.Generic;

namespace Aop.Api.Domain
{
    public class KbdishDictionary
    {
        public string DictionaryId { get; set; }

        public string Name { get; set; }

        public string ExtInfo { get; set; }
    }

    public class KbdishInfo
    {
        public string DishId { get; set; }

        public string DishName { get; set; }

        public string OutDishId { get; set; }

        public string EnRememberCode { get; set; }

        public string CatetoryBigId { get; set; }

        public string TypeBig { get; set; }

        public string TypeSmall { get; set; }

        public string CurPriceFlag { get; set; }

        public string MinServing { get; set; }

        public string Status { get; set; }

        public List<KbdishSkuInfo> DishSkuList { get; set; }

        public List<KbdishPracticeInfo> DishPracticeList { get; set; }
    }

    public class KbdishSkuInfo
    {
        public string SkuId { get; set; }

        public string DishId { get; set; }

        public string SpecCode01 { get; set; }

        public string SellPrice { get; set; }

        public string MemberPrice { get; set; }

        public string BoxPrice { get; set; }

        public string Status { get; set; }

        public string SkuSort { get; set; }

        public List<KbdishPackagesDetailInfo> DishPackagesDetailList { get; set; }
    }

    public class KbdishPracticeInfo
    {
        public string DishId { get; set; }

        public string IncreaseMode { get; set; }

        public string PracticeName { get; set; }

        public string IncreasePrice { get; set; }
    }

    public class KbdishPackagesDetailInfo
    {
        public string PackagesSkuId { get; set; }

        public string DetailSkuId { get; set; }

        public string DetailCount { get; set; }

        public string DetailIsSelect { get; set; }

        public string DetailType { get; set; }

        public string DetailMemberPrice { get; set; }

        public string DetailSellPrice { get; set; }

        public string DetailSort { get; set; }
    }

    public class KbdishCookDetailInfo
    {
        public string CookId { get; set; }

        public string DishId { get; set; }

        public string DishName { get; set; }

        public string OutDishId { get; set; }

        public string EnRememberCode { get; set; }

        public string CatetoryBigId { get; set; }

        public string TypeBig { get; set; }

        public string Status { get; set; }

        public string Flag { get; set; }

        public string Sort { get; set; }

        public List<KbdishCookPriceInfo> KbCookSkuPriceList { get; set; }
    }

    public class KbdishCookPriceInfo
    {
        public string CookId { get; set; }

        public string DishId { get; set; }

        public string SkuId { get; set; }

        public string SellPrice { get; set; }

        public string MemberPrice { get; set; }
    }

    public class KbdishEstimatedInfo
    {
        public string DsId { get; set; }

        public string DsType { get; set; }

        public string Status { get; set; }

        public string Inventory { get; set; }

        public string ShopId { get; set; }

        public string UpdateUser { get; set; }
    }

    public class KbOrderDishDetail
    {
        public string OutDetailNo { get; set; }

        public string MainOutDetailNo { get; set; }

        public string SellPrice { get; set; }

        public string DishNum { get; set; }

        public string SpecName { get; set; }

        public string Operator { get; set; }

        public string Memo { get; set; }

        public string PracticeInfo { get; set; }

        public string SalesProperties { get; set; }

        public string ExtInfo { get; set; }
    }

    public class KbOrderPayChannel
    {
        public List<KbOrderDiscountDetail> DiscountDetails { get; set; }
    }

    public class KbOrderDiscountDetail
    {
        public string MrtDiscount { get; set; }

        public string RtDiscount { get; set; }
    }
}
