using System.Drawing;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SysBase.ComDialogs;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Index.Common
{
    /// <summary>
    /// 时价菜品：点菜时输入本次售价（写入菜品的零售价）。价格须为不小于 0 的数字，否则提示并留在窗体上。
    /// </summary>
    public class FrmCurrentPrice : FrmConfirmDialog
    {
        public TextBox txtPrice = new TextBox();
        private ItemData m_itemData;

        public FrmCurrentPrice()
        {
            lblPrompt.Dock = DockStyle.Top;
            lblPrompt.Height = 50;
            txtPrice.Dock = DockStyle.Top;
            txtPrice.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.Controls.Add(txtPrice);
            txtPrice.BringToFront();
            lblNote.ForeColor = Color.Red;
            Note = "";
            this.Height = 260;
            btnConfirm.DialogResult = DialogResult.None;
            btnConfirm.Click += btnConfirm_click;
        }

        /// <summary>时价菜品；确认后其零售价为输入的价格</summary>
        public ItemData ItemData
        {
            get { return m_itemData; }
            set
            {
                m_itemData = value;
                if (m_itemData.PriceData == null) { m_itemData.PriceData = new ItemPriceData(); }
                Prompt = string.Format("请输入[{0}]的时价", m_itemData.ItemName);
                txtPrice.Text = m_itemData.PriceData.RetailPrice.ToString("0.##");
            }
        }

        private void btnConfirm_click(object sender, System.EventArgs e)
        {
            decimal price;
            if (!decimal.TryParse(txtPrice.Text.Trim(), out price) || price < 0)
            {
                Note = "请输入正确的价格";
                txtPrice.Focus();
                return;
            }
            m_itemData.PriceData.RetailPrice = price;
            this.DialogResult = DialogResult.OK;
        }
    }
}
