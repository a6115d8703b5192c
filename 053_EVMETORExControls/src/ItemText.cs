using System.Drawing;

namespace EVMETOR.ExControls
{
    /// <summary>
    /// 单项文本（展示该项的代码，名称，价格）
    /// </summary>
    public class ItemText
    {
        /// <summary>
        /// 是否显示代码
        /// </summary>
        public bool DisplayCode { get; set; }
        /// <summary>
        /// 代码(例如项目名称)
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        /// 代码字体
        /// </summary>
        public Font CodeFont { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 名称字体
        /// </summary>
        public Font NameFont { get; set; }
        /// <summary>
        /// 是否展示价格
        /// </summary>
        public bool DisplayPrice { get; set; }
        /// <summary>
        /// 币种
        /// </summary>
        public string CurrencyType { get; set; }
        /// <summary>
        /// 价格
        /// </summary>
        public string Price { get; set; }
        /// <summary>
        /// 价格字体
        /// </summary>
        public Font PriceFont { get; set; }

        /// <summary>
        /// 是否显示底色，默认不显示
        /// </summary>
        public bool DisplayBottomColor { get; set; }
    }
}
