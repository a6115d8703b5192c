using System;

namespace JalviNo.Dinner.MobileShop.NetworkMiddleware.Model
{
    /// <summary>
    /// 点菜明细模型
    /// </summary>
    public class CartOrderDishModel
    {
        /// <summary>
        /// 单据号
        /// </summary>
        public string billno { get; set; }

        /// <summary>
        /// 菜品行唯一码
        /// </summary>
        public string disInitId { get; set; }

        /// <summary>
        /// 菜品编码
        /// </summary>
        public string dishno { get; set; }

        /// <summary>
        /// 规格
        /// </summary>
        public string spec { get; set; }

        /// <summary>
        /// 菜品名称
        /// </summary>
        public string dishname { get; set; }

        /// <summary>
        /// 菜品数量
        /// </summary>
        public String count { get; set; }

        /// <summary>
        /// 菜品单价
        /// </summary>
        public String price { get; set; }

        /// <summary>
        /// 菜品金额调整
        /// </summary>
        public String num_price_add { get; set; }

        /// <summary>
        /// 菜品金额
        /// </summary>
        public String dishAmt { get; set; }

        /// <summary>
        /// 赠菜标志
        /// </summary>
        public String presentFlag { get; set; }

        /// <summary>
        /// 起菜标志
        /// </summary>
        public String hungflag { get; set; }

        /// <summary>
        /// 外卖标志
        /// </summary>
        public String outflag { get; set; }

        /// <summary>
        /// 非称重标志
        /// </summary>
        public String weighingflag { get; set; }

        /// <summary>
        /// 是否称重标志
        /// </summary>
        public String isweighing { get; set; }	

        /// <summary>
        /// 菜品行为
        /// </summary>
        public string behavior { get; set; }
    }
}
