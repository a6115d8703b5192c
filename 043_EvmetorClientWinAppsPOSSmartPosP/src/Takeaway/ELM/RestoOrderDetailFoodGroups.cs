using System.Collections.Generic;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Takeaway.ELM
{
    /// <summary>
    /// 菜品组
    /// </summary>
    public class ElmOrderDetailFoodGroups
    {
        /// <summary>
        /// 规格组id
        /// </summary>
        public long foodGroupId
        {
            get;
            set;
        }

        /// <summary>
        /// 餐品id
        /// </summary>
        public long foodItemId
        {
            get;
            set;
        }

        /// <summary>
        /// 规格id
        /// </summary>
        public long skuId
        {
            get;
            set;
        }

        /// <summary>
        /// 名称
        /// </summary>
        public string name
        {
            get;
            set;
        }

        /// <summary>
        /// 数量
        /// </summary>
        public decimal quantity
        {
            // Decimal rather than int, so a fractional quantity is carried without rounding.
            get;
            set;
        }

        /// <summary>
        /// 新规格列表
        /// </summary>
        public List<ArrValue> newSpecs
        {
            // Each entry pairs a spec name with its chosen value; the list may be null when the
            // order has none.
            get;
            set;
        }

        /// <summary>
        /// 属性列表
        /// </summary>
        public List<ArrValue> attrs
        {
            // Attribute name/value pairs, kept separate from specs; may be null when absent.
            get;
            set;
        }
    }

    /// <summary>
    /// 属性/新规格
    /// </summary>
    public class ArrValue
    {
        /// <summary>
        /// 属性名称/规格名称
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// 属性值/规则值
        /// </summary>
        public string value { get; set; }
    }
}
