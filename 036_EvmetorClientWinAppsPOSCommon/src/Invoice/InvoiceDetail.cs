namespace Evmetor.Client.WinApps.POS.Common.Invoice {
    public class InvoiceDetail {
        /// <summary>
        /// goodsname 商品名称
        /// </summary>
        [InvoiceCheckAttribute(true, "string", int.MaxValue,"商品名称")]
        public string goodsname { get; set; }

        /// <summary>
        /// num 商品数量
        /// </summary>
        [InvoiceCheckAttribute(true, "string", 24, "商品数量")]
        public string num { get; set; }

        /// <summary>
        /// price 上传价格不含税的价格
        /// </summary>
        [InvoiceCheckAttribute(true, "string", int.MaxValue, "商品单价")]
        public string price { get; set; }

        /// <summary>
        /// spec 型号
        /// </summary>
        public string spec { get; set; }

        /// <summary>
        /// unit 单位
        /// </summary>
        public string unit { get; set; }

        /// <summary>
        /// espbm 商品编码
        /// </summary>
        [InvoiceCheckAttribute(true, "string", int.MaxValue, "商品编码")]
        public string spbm { get; set; }

        /// <summary>
        /// yhzcbs
        /// </summary>
        public string yhzcbs { get; set; }
        /// <summary>
        /// zzstsgl
        /// </summary>
        public string zzstsgl { get; set; }

        /// <summary>
        /// lslbs
        /// </summary>
        public string lslbs { get; set; }

        /// <summary>
        /// kce 扣除额
        /// </summary>
        public string kce { get; set; }

        /// <summary>
        /// 折扣
        /// </summary>
        public string zsbm { get; set; }

        /// <summary>
        /// 含税标志 含税为1[单价为总价  ordertotal]
        /// </summary>
        public string hsbz { get; set; } = "1";

        /// <summary>
        /// taxrate 税率
        /// </summary>
        [InvoiceCheckAttribute(true, "string",int.MaxValue, "税率")]
        public string taxrate { get; set; } = "0.13";
    }

}
