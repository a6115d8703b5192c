using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.Client.FormCommon
{
    /// <summary>
    /// 类别/品牌多选：列出商品类别（item_clsno, item_clsname）或品牌（item_brandno, item_brandname），
    /// 确定时把选中的行交给 SelectClsCallback。
    /// </summary>
    public class FrmSearchCodeNew : Form
    {
        public delegate void SelectClsCallbackHandler(object sender, SelectClsPpEventArgs e);

        public event SelectClsCallbackHandler SelectClsCallback;

        private readonly SearchCodeFlag _flag;
        private readonly DataGridView dgv = new DataGridView();

        public FrmSearchCodeNew(SearchCodeFlag flag, string title)
        {
            _flag = flag;
            Text = title;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(480, 400);
            dgv.Dock = DockStyle.Fill;
            dgv.ReadOnly = true;
            dgv.AllowUserToAddRows = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgv.MultiSelect = true;
            dgv.RowHeadersVisible = false;
            dgv.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) Choose(); };
            Panel bottom = new Panel { Dock = DockStyle.Bottom, Height = 40 };
            Button btnOk = new Button { Text = "确定(&O)", Location = new Point(300, 8) };
            btnOk.Click += (s, e) => Choose();
            Button btnCancel = new Button { Text = "取消(&C)", Location = new Point(385, 8) };
            btnCancel.Click += (s, e) => Close();
            bottom.Controls.Add(btnOk);
            bottom.Controls.Add(btnCancel);
            CancelButton = btnCancel;
            Controls.Add(dgv);
            Controls.Add(bottom);
            Load += (s, e) => dgv.DataSource = _flag == SearchCodeFlag.PpCode ? GCommonBll.GetBrand() : UCSearchCodeHelper.GetData(_flag, string.Empty);
        }

        private void Choose()
        {
            if (dgv.SelectedRows.Count == 0)
                return;
            if (SelectClsCallback != null)
                SelectClsCallback(this, new SelectClsPpEventArgs(string.Empty, ((DataTable)dgv.DataSource).DefaultView, dgv.SelectedRows));
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
