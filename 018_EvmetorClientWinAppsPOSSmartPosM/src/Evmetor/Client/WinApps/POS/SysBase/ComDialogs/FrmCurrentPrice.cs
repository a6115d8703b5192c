using System;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;

namespace Evmetor.Client.WinApps.POS.SysBase.ComDialogs
{
    /// <summary>
    /// 时价菜：点单时录入该菜品的售价，确认后写入 ItemData 的零售价
    /// </summary>
    public class FrmCurrentPrice : FrmInputNumeric
    {
        /// <summary>
        /// 时价菜品（确认后其零售价为录入的价格）
        /// </summary>
        public ItemData ItemData { get; set; }

        public FrmCurrentPrice()
        {
            // Runs after FrmInputNumeric's Save, which sets OK only for a valid price.
            btnConfirm.Click += (s, e) =>
            {
                if (DialogResult == DialogResult.OK)
                {
                    ItemData.PriceData.RetailPrice = Value;
                }
            };
        }

        protected override void OnLoad(EventArgs e)
        {
            Prompt = string.Format("请输入[{0}]的时价", ItemData.ItemName);
            Value = ItemData.PriceData.RetailPrice;
            base.OnLoad(e);
        }
    }
}
