using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client.FormCommon
{
    /// <summary>
    /// 查询帮助窗：按查询类别（SearchCodeFlag）列出档案，输入编码或名称过滤，双击或回车选中。
    /// 数据、列与返回的键名称对都来自 UCSearchCodeHelper。
    /// </summary>
    public class FrmSearchCode : Form
    {
        private readonly SearchCodeFlag _searchFlag;
        private readonly TextBox txtFilter = new TextBox();
        private readonly Label lbTitle = new Label();
        protected readonly DataGridView dgvData = new DataGridView();
        private readonly Button btnOK = new Button();
        private readonly Button btnCancel = new Button();

        public FrmSearchCode(SearchCodeFlag searchFlag)
            : this(searchFlag, string.Empty)
        {
        }

        public FrmSearchCode(SearchCodeFlag searchFlag, string title)
        {
            _searchFlag = searchFlag;
            Value = string.Empty;
            ObjName = string.Empty;
            ItemStock = string.Empty;
            InitializeComponent();
            lbTitle.Text = title;
        }

        /// <summary>
        /// muteChoose 为 true 时可多选，选中的编码以逗号隔开放在 Value；tag 记在窗体的 Tag 上
        /// </summary>
        public FrmSearchCode(SearchCodeFlag searchFlag, string title, bool muteChoose, string tag)
            : this(searchFlag, title)
        {
            MuteChoose = muteChoose;
            Tag = tag;
        }

        /// <summary>
        /// 选中的编码，未选为空串
        /// </summary>
        public string Value { get; private set; }

        /// <summary>
        /// 选中的名称
        /// </summary>
        public string ObjName { get; private set; }

        /// <summary>
        /// 选中商品的价格（查询商品时）
        /// </summary>
        public decimal Price { get; private set; }

        /// <summary>
        /// 选中商品的“管理库存”标志（item_stock）
        /// </summary>
        public string ItemStock { get; private set; }

        /// <summary>
        /// 是否可多选
        /// </summary>
        public bool MuteChoose
        {
            get { return dgvData.MultiSelect; }
            set { dgvData.MultiSelect = value; }
        }

        private void InitializeComponent()
        {
            Text = "查询";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(640, 420);
            KeyPreview = true;

            lbTitle.SetBounds(12, 15, 90, 20);
            txtFilter.SetBounds(105, 12, 240, 23);
            txtFilter.TextChanged += (s, e) => LoadData();
            txtFilter.KeyDown += txtFilter_KeyDown;

            dgvData.SetBounds(12, 44, 616, 330);
            dgvData.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgvData.ReadOnly = true;
            dgvData.AllowUserToAddRows = false;
            dgvData.AllowUserToDeleteRows = false;
            dgvData.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvData.MultiSelect = false;
            dgvData.AutoGenerateColumns = false;
            dgvData.RowHeadersVisible = false;
            dgvData.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) Choose(); };

            btnOK.Text = "确定";
            btnOK.SetBounds(452, 384, 80, 28);
            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOK.Click += (s, e) => Choose();
            btnCancel.Text = "取消";
            btnCancel.SetBounds(548, 384, 80, 28);
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.Click += (s, e) => Close();

            Controls.AddRange(new Control[] { lbTitle, txtFilter, dgvData, btnOK, btnCancel });
            Load += (s, e) => { BuildColumns(); LoadData(); };
            KeyDown += (s, e) => { if (e.KeyCode == Keys.Escape) Close(); };
        }

        private void BuildColumns()
        {
            foreach (object o in UCSearchCodeHelper.GetColumnsList(_searchFlag))
            {
                DataColumnParm parm = o as DataColumnParm;
                if (parm == null)
                {
                    continue;
                }
                DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
                col.Name = parm.ColumnName;
                col.DataPropertyName = parm.ColumnName;
                col.HeaderText = parm.HeadText;
                col.Visible = parm.IsVisiable && parm.Width != 0;
                if (parm.Width > 0)
                {
                    col.Width = parm.Width;
                }
                dgvData.Columns.Add(col);
            }
        }

        private void LoadData()
        {
            DataTable dt = UCSearchCodeHelper.GetData(_searchFlag, txtFilter.Text.Trim(), GVar.BranchNo);
            if (dgvData.Columns.Count == 0 && dt != null)
            {
                dgvData.AutoGenerateColumns = true;
            }
            dgvData.DataSource = dt;
        }

        private void txtFilter_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                Choose();
            }
            else if (e.KeyCode == Keys.Down && dgvData.Rows.Count > 0)
            {
                dgvData.Focus();
            }
        }

        /// <summary>
        /// 取选中行（多选时取全部选中行）的编码与名称，然后关闭
        /// </summary>
        private void Choose()
        {
            ListItem key = UCSearchCodeHelper.GetKey(_searchFlag);
            List<DataGridViewRow> rows = new List<DataGridViewRow>();
            foreach (DataGridViewRow row in dgvData.SelectedRows)
            {
                rows.Insert(0, row);
            }
            if (rows.Count == 0 && dgvData.CurrentRow != null)
            {
                rows.Add(dgvData.CurrentRow);
            }
            if (rows.Count == 0 || key == null || string.IsNullOrEmpty(key.ID))
            {
                return;
            }
            List<string> values = new List<string>();
            List<string> names = new List<string>();
            foreach (DataGridViewRow row in rows)
            {
                DataRowView view = row.DataBoundItem as DataRowView;
                if (view == null)
                {
                    continue;
                }
                values.Add(SIString.TryStr(view.Row[key.ID]).Trim());
                if (!string.IsNullOrEmpty(key.Name) && view.Row.Table.Columns.Contains(key.Name))
                {
                    names.Add(SIString.TryStr(view.Row[key.Name]).Trim());
                }
                if (view.Row.Table.Columns.Contains("price"))
                {
                    Price = SIString.TryDec(view.Row["price"]);
                }
                if (view.Row.Table.Columns.Contains("item_stock"))
                {
                    ItemStock = SIString.TryStr(view.Row["item_stock"]).Trim();
                }
            }
            Value = string.Join(",", values.ToArray());
            ObjName = string.Join(",", names.ToArray());
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
