using System;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.FOOD.Base;

namespace EVMETOR.FOOD.Client.Pos
{
    /// <summary>
    /// 库存查询 (the till's 本店库存 / 跨店库存 keys): an item's stock on the server, in this
    /// branch, or (not local) in the branch the cashier types.
    /// </summary>
    public class FrmQueryStock : Form
    {
        private readonly bool _isLocal;
        private readonly ItemBll _itemBll = new ItemBll();
        private TextBox txtItemNo;
        private TextBox txtBranchNo;
        private Button btnQuery;
        private Label lbResult;

        public FrmQueryStock(bool isLocal)
        {
            _isLocal = isLocal;
            Text = isLocal ? "本店库存" : "跨店库存";
            ClientSize = new Size(360, 150);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            KeyPreview = true;

            Controls.Add(new Label { Text = "商品编码：", Location = new Point(12, 15), AutoSize = true });
            txtItemNo = new TextBox { Location = new Point(90, 12), Width = 150 };
            Controls.Add(txtItemNo);
            Controls.Add(new Label { Text = "门店编码：", Location = new Point(12, 45), AutoSize = true });
            txtBranchNo = new TextBox { Location = new Point(90, 42), Width = 150, Text = GSale.BranchNo, Enabled = !isLocal };
            Controls.Add(txtBranchNo);
            btnQuery = new Button { Text = "查询", Location = new Point(255, 11), Width = 80 };
            btnQuery.Click += btnQuery_Click;
            Controls.Add(btnQuery);
            lbResult = new Label { Location = new Point(12, 80), Size = new Size(330, 50) };
            Controls.Add(lbResult);
            AcceptButton = btnQuery;
            KeyDown += (s, e) => { if (e.KeyCode == Keys.Escape) Close(); };
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            string itemNo = txtItemNo.Text.Trim();
            string branchNo = _isLocal ? GSale.BranchNo : txtBranchNo.Text.Trim();
            if (itemNo.Length == 0 || string.IsNullOrEmpty(branchNo))
            {
                lbResult.Text = "请输入商品编码和门店编码！";
                return;
            }
            try
            {
                decimal qty = _itemBll.GetItemStockQty(branchNo, itemNo);
                lbResult.Text = string.Format("门店[{0}] 商品[{1}] 库存：{2}", branchNo, itemNo, qty.ToString("0.00"));
            }
            catch (Exception ex)
            {
                lbResult.Text = ex.Message;
            }
        }
    }
}
