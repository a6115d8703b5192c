/*
 * Offers the non-default payment methods from PayBll in two ways: a five-column grid of touch
 * buttons and a two-column list. A button click, Enter in the list, or a list double-click stores
 * the chosen pay_way in RetPayWay and closes the form. Escape or Cancel in the list sets IsCancel
 * and closes it. The caller reads IsCancel and RetPayWay once the form has closed.
 */
using System;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.Renbenor.ExControls.DataGrid;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Client.POS.Bll.Base;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Common;
using DisplayStyle = EVMETOR.Win.Controls.DisplayStyle;
using RoundStyle = EVMETOR.Win.Controls.RoundStyle;
namespace EVMETOR.Renbenor.Client.POS
{
    public partial class FrmPayOtherForTouch : Form
    {
        #region 变量
        /// <summary>
        /// 取消标记
        /// </summary>
        private bool _isCancel;

        /// <summary>
        /// Defaults to false and is set to true only by Escape/Cancel in the list or by clicking a
        /// button with an empty tag.
        /// </summary>
        public bool IsCancel
        {
            get { return _isCancel; }
        }


        /// <summary>
        /// Empty string until a payment method is chosen.
        /// </summary>
        public string RetPayWay
        {
            get { return _retPayWay; }
        }
        #endregion

        private Size _myPayWaySize = new Size(80, 80); //付款方式尺寸

        private PayBll _payBll = new PayBll(); //付款方式

        private string _retPayWay="";

        public FrmPayOtherForTouch()
        {
            InitializeComponent();
        }

        private void FrmPayOtherForTouch_Load(object sender, EventArgs e)
        {
            //表布局
            TableLayoutPanelEx ctrlTableLayout = new TableLayoutPanelEx();
            //表尺寸
            ctrlTableLayout.Size = new Size(pnlPayOther.Width, pnlPayOther.Height);
            ctrlTableLayout.Margin = new Padding(0);
            //列
            ctrlTableLayout.ColumnCount = 5;

            pnlPayOther.Controls.Add(ctrlTableLayout);

            //其它付款方式
            List<t_bd_payment_info> payWayList = _payBll.GetOtherPayWay();

            // Leaves room for each button's 2-pixel margins. With the 476-pixel panel, 476/5-4=91,
            // and 91+4=95 per cell, so five buttons fit in 475 pixels.
            int buttonWidth = pnlPayOther.Width / 5 - 4;
            int buttonHeight = 60;
            // 根据付款方式个数调整收银面板按钮高度
            int bufferNum = payWayList.Count;
            // The checks run in order, so the last matching threshold decides the height. 25
            // methods give 40, 35 give 30 and 60 give 25; 20 or fewer keep 60.
            if (bufferNum > 20)
            {
                buttonHeight = 40;
            }
            if (bufferNum > 30)
            {
                buttonHeight = 30;
            }
            if (bufferNum > 50)
            {
                buttonHeight = 25;
            }
            //付款方式
            if (payWayList != null && payWayList.Count > 0)
            {
                foreach (t_bd_payment_info payWayInfo in payWayList)
                {
                    ButtonForPos payButton = new ButtonForPos();
                    payButton.Size = new Size(buttonWidth, buttonHeight); //按钮大小
                    payButton.BackColor = Color.Transparent;
                    payButton.BaseColor = Color.FromArgb(136, 62, 1);
                    payButton.BeginColor = Color.FromArgb(155, 88, 9);
                    payButton.DisplayStyle = DisplayStyle.ImageAndText;
                    payButton.IsDirection = false;
                    payButton.IsDrawBorder = false;
                    payButton.IsGrass = false;
                    payButton.RoundStyle = RoundStyle.None;
                    payButton.Margin = new Padding(2, 2, 2,2); //间隔
                    payButton.MyFont = new Font("微软雅黑", 13.0F, FontStyle.Regular);
                    payButton.MyForeColor = Color.White;
                    // The click handler reads pay_way back from the Tag.
                    payButton.Tag = payWayInfo.pay_way;
                    payButton.MyText = payWayInfo.pay_name;
                    payButton.Click += new EventHandler(payButton_Click);

                    ctrlTableLayout.Controls.Add(payButton);
                }

                // The list is filled only when at least one method exists.
                LoadDgvPayInfo();
            }
        }


        //加载DataGridViewEx的付款方式信息
        private void LoadDgvPayInfo()
        {
            // Clears the columns before redefining them, so reloading does not duplicate them.
            dgvPayWay.ListColumn.Clear();
            dgvPayWay.RowNoVisible = false;

            dgvPayWay.Add("pay_way", "付款方式", false, true, 120, AlignmentMethod.Center);
            // Enter and double-click look up the cell by the column name "pay_way", so that key
            // must stay in step with them.
            dgvPayWay.Add("pay_name", "付款名称", true, true, 135, AlignmentMethod.Center);

            dgvPayWay.SetDataGridViewColumns();


            // Pulls the list data as a DataTable through a separate PayBll call.
            DataTable retTable = _payBll.GetOtherPayWayForTable();
            dgvPayWay.DataSource = retTable;
        }

        private void payButton_Click(object sender, EventArgs e)
        {
            ButtonForPos tempButton = sender as ButtonForPos;
            // A missing or empty tag shows a message, sets IsCancel and keeps the form open.
            if (tempButton != null && tempButton.Tag != null && !string.IsNullOrEmpty(SIString.TryStr(tempButton.Tag)))
            {
                // Only this path trims the value; the list paths store the cell text as it is.
                _retPayWay = SIString.TryStr(tempButton.Tag).Trim();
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

        private void dgvPayWay_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape || e.KeyCode == Keys.Cancel)
            {
                _isCancel = true;
                Close();
            }
            else if (e.KeyCode == Keys.Return)
            {
                // Enter does nothing while the list has no data or no current cell.
                if (dgvPayWay.DataSource != null && dgvPayWay.CurrentCell != null)
                {
                    _retPayWay = SIString.TryStr(dgvPayWay.CurrentRow.Cells["pay_way"].Value);
                    Close();
                }
            }
        }

        private void dgvPayWay_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvPayWay.DataSource != null && dgvPayWay.CurrentCell != null)
            {
                // Double-clicks on the header row (RowIndex -1) are ignored.
                if (e.RowIndex < 0)
                {
                    return;
                }

                _retPayWay = SIString.TryStr(dgvPayWay.CurrentRow.Cells["pay_way"].Value);
                Close();
            }
        }
        
    }
}
