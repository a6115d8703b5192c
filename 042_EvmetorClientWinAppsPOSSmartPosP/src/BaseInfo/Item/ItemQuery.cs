using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item
{
    /// <summary>
    /// 商品查询条件；IsAttach*为"1"时一并读出对应的附加信息
    /// </summary>
    [System.Serializable()]
    public class ItemQuery : BaseQuery
    {
        /// <summary>
        /// 商品ID
        /// </summary>
        public long ItemId { get; set; }

        /// <summary>
        /// 商品ID列表（逗号分隔）
        /// </summary>
        public string ItemIds { get; set; }

        /// <summary>
        /// 商品编码（前缀匹配）
        /// </summary>
        public string ItemCode { get; set; }

        /// <summary>
        /// 商品名称（前缀匹配）
        /// </summary>
        public string ItemName { get; set; }

        /// <summary>
        /// 类别ID
        /// </summary>
        public long CategoryId { get; set; }

        /// <summary>
        /// 营业日期
        /// </summary>
        public string WorkDate { get; set; }

        /// <summary>
        /// 读出套餐子菜
        /// </summary>
        public string IsAttachChildItem { get; set; }

        /// <summary>
        /// 读出选项
        /// </summary>
        public string IsAttachOption { get; set; }

        /// <summary>
        /// 读出图片
        /// </summary>
        public string IsAttachPicture { get; set; }

        /// <summary>
        /// 读出做法口味
        /// </summary>
        public string IsAttachProperty { get; set; }
    }
}
