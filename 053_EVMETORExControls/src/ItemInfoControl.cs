/*
 * Shows one item's name, code, sale price and member price in four labels. The properties only
 * hold values; the labels pick them up when RefreshInfo runs, once automatically on Load and again
 * whenever a caller invokes it after changing a property.
 */
using System;
using System.Windows.Forms;
using EVMETOR.Win.Controls;

namespace EVMETOR.ExControls
{
    public partial class ItemInfoControl : UserControl
    {
        static readonly string ImgDefaultPath = Application.StartupPath + "\\Uploads";

        public ItemInfoControl()
        {
            InitializeComponent();
            CurrencySymbol = "￥";
            FormatMoney = "f2";
            //商品编码
            ItemCode = "20154235786987128";
            //商品名称
            ItemName = "可口可乐无糖型限量版500ML";
            //商品会员价格
            VipPrice = 99999.00M;
            //商品售价
            SalePrice = 99999.00M;
        }

        public long ItemId { get; set; }
        
        public string ItemCode { get; set; }

        public string ItemName { get; set; }

        public decimal SalePrice { get; set; }

        public decimal VipPrice { get; set; }

        public string ImagePath { get; set; }

        public string CurrencySymbol { get; set; }

        public string FormatMoney { get; set; }

        void ItemInfoControl_Load(object sender, EventArgs e)
        {
            RefreshInfo();
        }

        public void RefreshInfo()
        {
            #region 商品信息
            lblItemName.Text = ItemName;
            lblItemCode.Text = ItemCode;
            // Example: with "￥", "f2" and 12.5M the label reads "会员价:￥12.50". FormatMoney sets the
            // number of decimals, and the prefix and symbol are joined in front of it.
            lblDiscountPrice.Text = "会员价:" + CurrencySymbol + VipPrice.ToString(FormatMoney);
            lblItemPrice.Text = "单价:" + CurrencySymbol + SalePrice.ToString(FormatMoney);
            #endregion
        }
    }
}
