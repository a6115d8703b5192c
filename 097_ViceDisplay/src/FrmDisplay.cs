using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ViceController;

namespace ViceDisplay
{
    /// <summary>
    /// 顾客看到的副屏：欢迎语与会员信息、商品清单（或当前商品）、合计与付款
    /// </summary>
    public class FrmDisplay : FrmDisplayBase
    {
        private readonly SettingParam _setting;
        private readonly PlStyle _style;
        private readonly Label lblWelcome = new Label();
        private readonly Label lblVip = new Label();
        private readonly DataGridView dgvItems = new DataGridView();
        private readonly PictureBox picItem = new PictureBox();
        private readonly Label lblTotal = new Label();
        private readonly Label lblPay = new Label();

        public FrmDisplay(SettingParam setting, PlStyle style)
        {
            _setting = setting;
            _style = style;
            this.Text = "副屏";
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.BackColor = Color.White;

            lblWelcome.Dock = DockStyle.Top;
            lblWelcome.Height = style.PlPay_plHeader_Height + 10;
            lblWelcome.Font = style.PlTotal_Amt_Style.TextFont;
            lblWelcome.TextAlign = ContentAlignment.MiddleCenter;
            lblWelcome.Text = string.IsNullOrEmpty(setting.WelcomeMsg) ? "欢迎光临" : setting.WelcomeMsg;

            lblVip.Dock = DockStyle.Top;
            lblVip.Height = style.PlPay_plHeader_Height;
            lblVip.Font = style.PlHeader_ItemName_Style.TextFont;

            picItem.Dock = DockStyle.Left;
            picItem.Width = style.PlLeftWidth;
            picItem.SizeMode = PictureBoxSizeMode.Zoom;
            picItem.Visible = setting.IsUseItemPic;

            dgvItems.Dock = DockStyle.Fill;
            dgvItems.ReadOnly = true;
            dgvItems.AllowUserToAddRows = false;
            dgvItems.RowHeadersVisible = false;
            dgvItems.BackgroundColor = Color.White;
            dgvItems.BorderStyle = BorderStyle.None;
            dgvItems.GridColor = style.RowSeparatorLineColor;
            dgvItems.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvItems.RowTemplate.Height = style.PlPay_dgvItems_Row_Height;
            dgvItems.DefaultCellStyle.Font = style.DgvItems_ItemName_Style.TextFont;
            dgvItems.ColumnHeadersDefaultCellStyle.Font = style.PlHeader_ItemName_Style.TextFont;
            dgvItems.Columns.Add("ItemIndex", "序号");
            dgvItems.Columns.Add("ItemNo", "编码");
            dgvItems.Columns.Add("ItemName", "品名");
            dgvItems.Columns.Add("ItemQty", "数量");
            dgvItems.Columns.Add("ItemPrice", "单价");
            dgvItems.Columns.Add("ItemAmt", "金额");

            lblTotal.Dock = DockStyle.Bottom;
            lblTotal.Height = style.PlPay_plTotal_Height;
            lblTotal.Font = style.PlTotal_Amt_Style.TextFont;
            lblTotal.TextAlign = ContentAlignment.MiddleRight;

            lblPay.Dock = DockStyle.Bottom;
            lblPay.Height = style.PlPay_plTotal_Height;
            lblPay.Font = style.PlTotal_Qty_Style.TextFont;
            lblPay.TextAlign = ContentAlignment.MiddleRight;

            this.Controls.Add(dgvItems);
            this.Controls.Add(picItem);
            this.Controls.Add(lblPay);
            this.Controls.Add(lblTotal);
            this.Controls.Add(lblVip);
            this.Controls.Add(lblWelcome);
            this.Load += (s, e) => { lock (_isLoadedLock) { _isLoaded = true; } };
            this.FormClosed += (s, e) => { lock (_isLoadedLock) { _isLoaded = false; } };
        }

        /// <summary>
        /// 执行显示命令；从命令线程调用时转到界面线程
        /// </summary>
        internal override void Execut(ViceCmd cmd)
        {
            if (cmd == null)
                return;
            if (InvokeRequired)
            {
                Invoke(new Action<ViceCmd>(Execut), cmd);
                return;
            }
            foreach (var kv in cmd.Cmds)
            {
                try
                {
                    switch (kv.Key)
                    {
                        case "sell_list":
                            ShowSellList(kv.Value as SellListPack);
                            break;
                        case "sell":
                            ShowSell(kv.Value as SellData);
                            break;
                        case "end_sell":
                            dgvItems.Rows.Clear();
                            lblTotal.Text = string.Empty;
                            lblVip.Text = string.Empty;
                            lblPay.Text = string.Empty;
                            ShowPicture(null);
                            break;
                        case "vip":
                            VipData vip = kv.Value as VipData;
                            lblVip.Text = vip == null || string.IsNullOrEmpty(vip.VipId) ? string.Empty
                                : string.Format("会员：{0} {1}  积分：{2}", vip.VipId, vip.VipName, vip.VipRalvibex);
                            break;
                        case "pay":
                            PayData pay = kv.Value as PayData;
                            if (pay != null)
                                lblPay.Text = string.Format("应收：{0}  优惠：{1}  实收：{2}  找零：{3}", pay.RecAmt, pay.PreAmt, pay.RealAmt, pay.OddAmt);
                            break;
                        case "end_pay":
                            lblPay.Text = string.Empty;
                            break;
                    }
                }
                catch (Exception ex)
                {
                    LogWriter.WriteErrLog(ex);
                }
            }
        }

        private void ShowSellList(SellListPack pack)
        {
            if (pack == null)
                return;
            dgvItems.Rows.Clear();
            int index = 1;
            if (pack.Items != null)
            {
                foreach (SellListData item in pack.Items)
                {
                    string name = string.IsNullOrEmpty(item.ItemNameAffix) ? item.ItemName : item.ItemName + "(" + item.ItemNameAffix + ")";
                    dgvItems.Rows.Add(index++, item.ItemNo, name, item.ItemQty, item.ItemPrice, item.ItemAmt);
                }
            }
            if (pack.Position >= 0 && pack.Position < dgvItems.Rows.Count)
            {
                dgvItems.ClearSelection();
                dgvItems.Rows[pack.Position].Selected = true;
                dgvItems.FirstDisplayedScrollingRowIndex = pack.Position;
            }
            lblTotal.Text = string.Format("数量：{0}    合计：{1}", pack.TotalQty, pack.TotalAmt);
            ShowPicture(pack.ItemPicPath);
        }

        private void ShowSell(SellData data)
        {
            if (data == null)
                return;
            dgvItems.Rows.Clear();
            dgvItems.Rows.Add(1, string.Empty, data.ItemName, data.ItemQty, data.ItemPrice, data.ItemAmt);
            lblTotal.Text = string.Format("合计：{0}", data.TotalAmt);
            ShowPicture(data.ItemPicPath);
        }

        private void ShowPicture(string path)
        {
            Image old = picItem.Image;
            picItem.Image = _setting.IsUseItemPic && !string.IsNullOrEmpty(path) && File.Exists(path) ? Image.FromFile(path) : null;
            if (old != null)
                old.Dispose();
        }

        /// <summary>
        /// 当前显示的商品行（序号、编码、品名、数量、单价、金额）
        /// </summary>
        public string[][] ShownRows()
        {
            string[][] rows = new string[dgvItems.Rows.Count][];
            for (int i = 0; i < rows.Length; i++)
            {
                rows[i] = new string[dgvItems.Columns.Count];
                for (int j = 0; j < dgvItems.Columns.Count; j++)
                    rows[i][j] = Convert.ToString(dgvItems.Rows[i].Cells[j].Value);
            }
            return rows;
        }

        /// <summary>
        /// 当前显示的合计
        /// </summary>
        public string TotalText { get { return lblTotal.Text; } }
    }
}
