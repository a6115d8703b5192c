/*
 * Lets the user pick a payment method other than the default ones on a touch till. On load it
 * fetches the method list from PayBll and shows each method twice: as a button in a five-column
 * grid and as a row in a side grid. A button click, Enter on a row, or a double-click on a row
 * stores the method code and clears the cancel flag. Each of these then calls the private Close,
 * which in study mode can refuse three codes. The caller reads RetPayWay and IsCancel once the
 * dialog has closed.
 */
using EVMETOR.FOOD.Base;
using DataGridViewEx = EVMETOR.ExControls.DataGridViewEx;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Util;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EVMETOR.FOOD.Client.Pos
{
    using RoundStyle = EVMETOR.Win.Controls.RoundStyle;
    using DisplayStyle = EVMETOR.Win.Controls.DisplayStyle;
    using t_bd_payment_info = EVMETOR.FOOD.Base.t_bd_payment_info;
    public class FrmPayOtherForTouch : Form
    {
        private IContainer components;
        private PanelEx pnlPayOther;
        private PanelEx panelEx1;
        private DataGridViewEx dgvPayWay;

        private Size _myPayWaySize = new System.Drawing.Size(80, 80);//付款按钮的大小
        private PayBll _payBll = new PayBll();
        private String _retPayWay = "";
        /// <summary>
        /// Starts true, so closing with the window's close box, which never touches these fields,
        /// reports a cancel.
        /// </summary>
        private bool _isCancel = true;

        public FrmPayOtherForTouch()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            pnlPayOther = new PanelEx(components);
            panelEx1 = new PanelEx(components);
            dgvPayWay = new DataGridViewEx();
            panelEx1.SuspendLayout();
            ((ISupportInitialize)dgvPayWay).BeginInit();
            SuspendLayout();
            // 
            // pnlPayOther
            // 
            pnlPayOther.BorderColor = Color.FromArgb(165, 172, 181);
            pnlPayOther.BorderType = DockStyle.None;
            pnlPayOther.Dock = DockStyle.Left;
            pnlPayOther.Location = new Point(0, 0);
            pnlPayOther.Margin = new Padding(0);
            pnlPayOther.Name = "pnlPayOther";
            pnlPayOther.Size = new Size(476, 272);
            pnlPayOther.TabIndex = 0;
            // 
            // panelEx1
            // 
            panelEx1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            panelEx1.BorderColor = Color.FromArgb(165, 172, 181);
            panelEx1.BorderType = DockStyle.None;
            panelEx1.Controls.Add(dgvPayWay);
            panelEx1.Location = new Point(479, 2);
            panelEx1.Margin = new Padding(0);
            panelEx1.Name = "panelEx1";
            panelEx1.Size = new Size(172, 269);
            panelEx1.TabIndex = 1;
            // 
            // dgvPayWay
            // 
            dgvPayWay.AllowUserToAddRows = false;
            dgvPayWay.AllowUserToDeleteRows = false;
            dgvPayWay.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = Color.FromArgb(245, 245, 245);
            dgvPayWay.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            dgvPayWay.BackgroundColor = Color.White;
            dgvPayWay.BorderStyle = BorderStyle.None;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = Color.FromArgb(231, 234, 237);
            dataGridViewCellStyle2.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
            dataGridViewCellStyle2.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            dgvPayWay.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            dgvPayWay.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvPayWay.Dock = DockStyle.Fill;
            dgvPayWay.EnableHeadersVisualStyles = false;
            dgvPayWay.FooterVisible = false;
            dgvPayWay.IsDataLoading = false;
            dgvPayWay.Location = new Point(0, 0);
            dgvPayWay.Margin = new Padding(0);
            dgvPayWay.MultiSelect = false;
            dgvPayWay.Name = "dgvPayWay";
            dgvPayWay.RowHeadersVisible = false;
            dgvPayWay.RowNoVisible = false;
            dgvPayWay.RowTemplate.Height = 30;
            dgvPayWay.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvPayWay.Size = new Size(172, 269);
            dgvPayWay.SortName = null;
            dgvPayWay.TabIndex = 1;
            dgvPayWay.CellDoubleClick += new DataGridViewCellEventHandler(dgvPayWay_CellDoubleClick);
            dgvPayWay.KeyDown += new KeyEventHandler(dgvPayWay_KeyDown);
            // 
            // FrmPayOtherForTouch
            // 
            AutoScaleDimensions = new SizeF(6f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(653, 272);
            Controls.Add(panelEx1);
            Controls.Add(pnlPayOther);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmPayOtherForTouch";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "其它付款";
            Load += new EventHandler(FrmPayOtherForTouch_Load);
            panelEx1.ResumeLayout(false);
            ((ISupportInitialize)dgvPayWay).EndInit();
            ResumeLayout(false);
        }

        private void FrmPayOtherForTouch_Load(object sender, EventArgs e)
        {
            TableLayoutPanelEx tableLayoutPanel = new TableLayoutPanelEx();
            tableLayoutPanel.Size = new Size(pnlPayOther.Width, pnlPayOther.Height);
            tableLayoutPanel.Margin = new Padding(0);
            tableLayoutPanel.ColumnCount = 5;
            pnlPayOther.Controls.Add(tableLayoutPanel);

            //获取付款的方式
            var lstPayWay = _payBll.GetOtherPayWay();
            //加载付款方式
            int columnWidth = pnlPayOther.Width / 5 - 4;
            // Buttons shrink as the list grows: 25 methods give 40 pixels, 60 give 25. Width is
            // pnlPayOther.Width / 5 - 4, so 476 gives 91, leaving room for the 2-pixel margin on
            // each side in a 95-pixel cell.
            int rowHeight = 60;
            int payCount = lstPayWay == null ? 0 : lstPayWay.Count;
            if (payCount > 20) rowHeight = 40;
            if (payCount > 30) rowHeight = 30;
            if (payCount > 50) rowHeight = 25;
            // A null or empty list leaves both the button panel and the grid empty, so Escape or
            // the window's close box is the only way out.
            if (lstPayWay != null && lstPayWay.Count > 0)
            {
                ButtonForPos button;
                foreach (t_bd_payment_info payWay in lstPayWay)
                {
                    button = new ButtonForPos();
                    button.Size = new Size(columnWidth, rowHeight);
                    button.BackColor = Color.Transparent;
                    button.IsDrawBorder = false;
                    button.IsGrass = false;
                    button.RoundStyle = RoundStyle.All;
                    button.BaseColor = Color.FromArgb(232, 133, 64);
                    button.BeginColor = Color.FromArgb(232, 133, 64);
                    button.DisplayStyle = DisplayStyle.OnlyText;
                    button.IsDirection = false;
                    button.Margin = new Padding(2, 2, 2, 2);
                    button.MyFont = new Font("微软雅黑", 13f, FontStyle.Regular);
                    button.MyForeColor = Color.White;
                    // The tag holds the method code returned through RetPayWay; the button face
                    // shows only the name.
                    button.Tag = payWay.pay_way;
                    button.MyText = payWay.pay_name;
                    button.Click += new EventHandler(payButton_Click);
                    tableLayoutPanel.Controls.Add(button);
                }

                //将付款方式添加到dgv中
                dgvPayWay.ListColumn.Clear();
                // The column name "pay_way" is the key the Enter and double-click handlers use to
                // read the code back from the current row.
                dgvPayWay.Add("pay_way", "付款方式", false, true, 120, AlignmentMethod.MiddleCenter);
                dgvPayWay.Add("pay_name", "付款名称", true, true, 135, AlignmentMethod.MiddleCenter);
                dgvPayWay.SetDataGridViewColumns();
                dgvPayWay.DataSource = lstPayWay;
            }
        }

        private void payButton_Click(object sender, EventArgs e)
        {
            ButtonForPos button = sender as ButtonForPos;
            // A button without a usable code shows a prompt and leaves the dialog open, with the
            // choice still counted as cancelled.
            if (button != null && button.Tag != null && !string.IsNullOrEmpty(SIString.TryStr(button.Tag)))
            {
                _retPayWay = SIString.TryStr(button.Tag);
                _isCancel = false;
            }
            else
            {
                MsgBox.Show("请选择付款方式!");
                _isCancel = true;
                return;
            }
            Close();
        }

        /// <summary>
        /// 输入的快捷键事件处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvPayWay_KeyDown(object sender, KeyEventArgs e)
        {
            //取消按钮
            if (e.KeyCode == Keys.Escape || e.KeyCode == Keys.Cancel)
            {
                // Escape closes through the private Close with _isCancel true, so the study-mode
                // check is skipped.
                _isCancel = true;
                Close();
            }
            //选择单行的处理
            if ((e.KeyCode == Keys.Return) && (dgvPayWay.DataSource != null) && (dgvPayWay.CurrentCell != null))
            {
                // Uses the current row, not the cell under the cursor, so the code comes from
                // whichever row is selected.
                _retPayWay = SIString.TryStr(dgvPayWay.CurrentRow.Cells["pay_way"].Value);
                _isCancel = false;
                Close();
            }
        }

        private void dgvPayWay_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvPayWay.DataSource != null && dgvPayWay.CurrentCell != null)
            {
                //调试结果：在双击dgv的空白出点击时，e的RowIndex为-1，而这个时候dgvPayWay.CurrentRow已经不为null了
                //调试结果：在双击表头，e.RowIndex=-1，而并没有选择动作
                if (e.RowIndex < 0)
                {
                    // A header or blank-area double-click makes no selection, so nothing is
                    // stored.
                    return;
                }
                _retPayWay = SIString.TryStr(dgvPayWay.CurrentRow.Cells["pay_way"].Value);
                _isCancel = false;
                Close();
            }
        }

        /// <summary>
        /// 当前选择的支付方式
        /// </summary>
        public string RetPayWay
        {
            get { return _retPayWay; }
        }

        /// <summary>
        /// 是否取消
        /// </summary>
        public bool IsCancel
        {
            get { return _isCancel; }
        }

        /// <summary>
        /// Inside this class every Close() call resolves here rather than to Form.Close, so each
        /// selection path passes this check.
        /// </summary>
        private void Close()
        {

            //支付方式判断
            if (_isCancel == false && GParam.IsStudyFlag)
            {
                //练习模式
                if (_retPayWay == "GZH" || _retPayWay == "WXZ" || _retPayWay == "KZ")
                {
                    // The dialog stays open so another method can be picked. Resetting the flag
                    // means that closing it now reports a cancel, although _retPayWay still holds
                    // the refused code.
                    _isCancel = true;
                    EVMETOR.Renbenor.Common.MsgBox.Show("练习模式下该功能不能使用！");
                    return;
                }
            }

            // Closing through Form.Close ends the dialog; the caller then reads the two
            // properties.
            base.Close();

        }
    }
}
