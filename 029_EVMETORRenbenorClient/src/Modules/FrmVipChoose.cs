/*
 * Shows the rows of a DataTable passed to the constructor as a read-only card list and lets the
 * user pick one. Confirming with the OK button, a double-click or Enter stores the current grid
 * row's position in SelectedIndex and closes the form. Escape or the close button sets IsCancel
 * instead. The caller reads both public fields after the form has closed.
 */
using System;
using FrmPopup = EVMETOR.Renbenor.Client.FormBase.FrmPopup;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Util;
using System.Drawing.Imaging;

namespace EVMETOR.Renbenor.Client.Modules
{
    public partial class FrmVipChoose : FrmPopup
    {
        /// <summary>
        /// Only builds the layout: this constructor attaches no columns, no data and no OK, Enter
        /// or double-click handlers.
        /// </summary>
        public FrmVipChoose()
        {
            InitializeComponent();
           
        }
        public bool IsCancel;
        /// <summary>
        /// Stays at -1 until a row is confirmed, so after a cancel it is still -1.
        /// </summary>
        public int SelectedIndex = -1;
       

        public FrmVipChoose(DataTable dt)
        {
            InitializeComponent();
            dgvList.ListColumn = GetColumnsList();
            SetDataGridViewColumns(dgvList, this.Name, 1);
            dgvList.DtSource = dt;
            dgvList.DataBind();
            // With a single selection, CurrentRow is the one row that can be confirmed.
            dgvList.MultiSelect = false;
            dgvList.MouseDoubleClick += dgvList_MouseDoubleClick;

            btnOK.Click += new EventHandler(btnOK_Click);
            dgvList.KeyDown+=new KeyEventHandler(dgvList_KeyDown);
        }

        void dgvList_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyData carries the modifier keys as well, so Shift+Escape or Ctrl+Enter matches
            // neither branch.
            if (e.KeyData == Keys.Escape)
            {
                IsCancel = true;
                Close();
            }
            if (e.KeyData == Keys.Return)
            {
                // With no current row the message is shown and the form stays open.
                if (dgvList.CurrentRow == null)
                {
                    MsgBox.Show("请选择储值卡！");
                    return;
                }
                // Y is the row's position in the grid as displayed: confirming the third displayed
                // row gives 2. It matches the DataTable row only while the grid shows the rows in
                // the table's order.
                SelectedIndex = dgvList.CurrentCellAddress.Y;
                Close();
            }
        }

        void btnOK_Click(object sender, EventArgs e)
        {
            if (dgvList.CurrentRow == null)
            {
                MsgBox.Show("请选择储值卡！");
                return;
            }
            SelectedIndex = dgvList.CurrentCellAddress.Y;
            Close();
        }

        void dgvList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (dgvList.CurrentRow == null)
            {
                MsgBox.Show("请选择储值卡！");
                return;
            }
            SelectedIndex = dgvList.CurrentCellAddress.Y;
            Close();
        }

        protected override void btnClose_Click(object sender, EventArgs e)
        {
            IsCancel = true;
            Close();
        }

        /// <summary>
        /// Each entry pairs a DataTable field name with its header text, so the table passed in
        /// needs fields with these names.
        /// </summary>
        private List<DataColumnParm> GetColumnsList()
        {
            return new List<DataColumnParm>
                       {   
                      new DataColumnParm("card_id", "卡ID"),
                      new DataColumnParm("card_no", "卡号"),
                      new DataColumnParm("vip_name", "姓名"),
                      new DataColumnParm("mobile", "联系电话"),
                      new DataColumnParm("VIPCREDENTIALS", "证件类型"),
                      new DataColumnParm("social_id", "证件号码")
                    };
        }
    }
}
