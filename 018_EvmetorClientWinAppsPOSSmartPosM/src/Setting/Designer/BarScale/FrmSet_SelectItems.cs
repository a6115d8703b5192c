using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.BarScale;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Item;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.BarScale
{
    /// <summary>
    /// 条码秤添加商品：列出本店商品（已在秤上的 Item_no 不列出），按编码或名称查找，勾选后确认（OK），
    /// 选中的商品在 ItemDatas 里
    /// </summary>
    public class FrmSet_SelectItems : Form
    {
        private readonly TextBox txtSearch = new TextBox();
        private readonly CheckedListBox lstItems = new CheckedListBox();
        private readonly Button btnConfirm = new Button();
        private readonly Button btnCancel = new Button();
        private List<ItemData> m_items = new List<ItemData>();
        private readonly HashSet<ItemData> m_checked = new HashSet<ItemData>();
        private bool m_filling;

        public FrmSet_SelectItems()
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ShowInTaskbar = false;
            this.BackColor = Color.White;
            this.Size = new Size(520, 560);
            this.Font = new Font("微软雅黑", 11F);

            txtSearch.Dock = DockStyle.Top;
            txtSearch.TextChanged += (s, e) => FillList();
            lstItems.Dock = DockStyle.Fill;
            lstItems.CheckOnClick = true;
            lstItems.ItemCheck += lstItems_ItemCheck;
            FlowLayoutPanel pnlButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 66, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(8) };
            btnConfirm.Text = "确认";
            btnCancel.Text = "取消";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnConfirm.Click += btnConfirm_Click;
            foreach (Button b in new[] { btnConfirm, btnCancel })
            {
                b.Size = new Size(120, 46);
                b.FlatStyle = FlatStyle.Flat;
                pnlButtons.Controls.Add(b);
            }
            this.Controls.Add(lstItems);
            this.Controls.Add(txtSearch);
            this.Controls.Add(pnlButtons);
            this.CancelButton = btnCancel;
        }

        /// <summary>秤上已有的商品编码</summary>
        public List<string> Item_no { get; set; } = new List<string>();

        /// <summary>秤上已有的行</summary>
        public List<BarScaleData> barScaleData { get; set; } = new List<BarScaleData>();

        /// <summary>勾选的商品</summary>
        public List<ItemData> ItemDatas { get; private set; } = new List<ItemData>();

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            List<ItemData> all = new ItemProxy().Select(new ItemQuery()).Data ?? new List<ItemData>();
            HashSet<string> onScale = new HashSet<string>((Item_no ?? new List<string>()).Concat((barScaleData ?? new List<BarScaleData>()).Select(f => (f.item_no ?? "").Trim())));
            m_items = all.Where(f => !onScale.Contains((f.ItemCode ?? "").Trim())).ToList();
            FillList();
        }

        private void FillList()
        {
            string key = txtSearch.Text.Trim();
            m_filling = true;
            lstItems.Items.Clear();
            foreach (ItemData item in m_items.Where(f => key == "" || (f.ItemCode ?? "").Contains(key) || (f.ItemName ?? "").Contains(key)))
            {
                lstItems.Items.Add(new ListEntry(item), m_checked.Contains(item));
            }
            m_filling = false;
        }

        private void lstItems_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (m_filling) return;
            ItemData item = ((ListEntry)lstItems.Items[e.Index]).Item;
            if (e.NewValue == CheckState.Checked) m_checked.Add(item); else m_checked.Remove(item);
        }

        private void btnConfirm_Click(object sender, EventArgs e)
        {
            ItemDatas = m_items.Where(m_checked.Contains).ToList();
            if (ItemDatas.Count == 0) return;
            this.DialogResult = DialogResult.OK;
        }

        private class ListEntry
        {
            public ListEntry(ItemData _item) { Item = _item; }
            public ItemData Item { get; }
            public override string ToString() { return Item.ItemCode + "  " + Item.ItemName; }
        }
    }
}
