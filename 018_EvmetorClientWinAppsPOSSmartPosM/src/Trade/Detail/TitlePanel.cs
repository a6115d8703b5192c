/*
 * Header row of column titles for a trade detail form; ResetFace asks the owning FrmDetail whether
 * it is in refund mode and relabels the quantity and price columns to match, hiding the amount
 * column in refund mode.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Printing;

//引入公共类
using Evmetor.Client.WinApps.POS.Common;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Trade.Detail
{
    public partial class TitlePanel : UserControl
    {
        /// <summary>
        /// Read on every ResetFace call, so it must be non-null by then.
        /// </summary>
        private FrmDetail mainForm;

        public TitlePanel(FrmDetail _mainForm)
        {
            InitializeComponent();

            mainForm = _mainForm;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            InitFace();
        }

        /// <summary>数据赋值
        /// </summary>
        public void ResetFace()
        {
            if (!mainForm.IsRefundMode)
            {
                // Trailing spaces push the right-aligned title left, away from the label's edge.
                this.lblQuantity.Text = "数量" + "".PadRight(7);
                this.lblSaleAmount.Visible = true;
                this.lbSalePrice.Text = "售价";
            }
            else
            {
                this.lblQuantity.Text = "退菜数量" + "".PadRight(18);
                this.lblSaleAmount.Visible = false;
                this.lbSalePrice.Text = "退菜售价"; 
            }

        }

        private void InitFace()
        {
        }
    }
}
