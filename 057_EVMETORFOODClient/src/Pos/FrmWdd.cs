/*
 * Lists orders in a master grid and shows the items of the entered order in a detail grid, then
 * passes the chosen order's fields to the base dialog on confirm. The constructor builds both
 * grids' columns, sets the date range and branch scope, and runs the query once. btnQuery_Click
 * fills the master grid, and entering a row with a sheet number loads its items through
 * WddBll.GetWddSaleRow. btnOK_Click copies the current master row's cells into the public
 * properties before calling the base handler. The two download buttons fetch orders through WxFunc
 * and then rerun the query.
 */
using System;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client.Pos
{
    public class FrmWdd : FrmChild
    {
        private System.ComponentModel.IContainer components;
        private EVMETOR.ExControls.DataGridViewEx dgvFlow;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnDel;
        private EVMETOR.ExControls.DataGridViewEx dgvSaleFlow;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnDownloadOrder;
        private System.Windows.Forms.GroupBox gbxBot;
        private System.Windows.Forms.TextBox txtInput;
        private System.Windows.Forms.Label label1;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnDownNew;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DateTimePicker dtpStart;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnQuery;
        private System.Windows.Forms.DateTimePicker dtpEnd;
        private System.Windows.Forms.RadioButton rbtnCurBrh;
        private System.Windows.Forms.RadioButton rbtnAllBrh;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtQuery;
        private System.Windows.Forms.PictureBox picKey;

        /// <summary>
        /// Stays empty until btnOK_Click runs. It is set before the cancelled-state check, so a
        /// cancelled order's number remains here even though the base handler is not called.
        /// </summary>
        public string SheetNo
        {
            get { return _sheetNo; }
        }

        /// <summary>
        /// These order properties are filled only in btnOK_Click. They are null before the first
        /// confirm, and they keep their old values when a later confirm stops at one of the guards
        /// before the copy.
        /// </summary>
        public string WddCusName { get; set; }
        public string WddCusTel { get; set; }
        public string WddCusAddr { get; set; }

        public string WxShopID { get; set; }
        public string WxOpenID { get; set; }
        public string ver { get; set; }
        public string pay_type { get; set; }
        public string deal_type { get; set; }
        public string card_id { get; set; }
        public string paystatus { get; set; }
        public string WddMemo { get; set; }

        /// <summary>
        /// One instance serves the listing, the item loading and the state check.
        /// </summary>
        private EVMETOR.FOOD.Base.WddBll _WddBll = new EVMETOR.FOOD.Base.WddBll();
        private string _sheetNo = string.Empty;

        public FrmWdd()
        {
            InitializeComponent();

            //销售
            this.dgvSaleFlow.ListColumn = this.GetSelectItemColums();
            this.dgvSaleFlow.SetDataGridViewColumns();
            this.dgvSaleFlow.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvFlow.ListColumn = this.GetSelectMasterColums();
            this.dgvFlow.SetDataGridViewColumns();
            this.dgvFlow.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvFlow.MultiSelect = false;

            // The download group box is shown only when GPAR2.wx_pay_appid is non-empty.
            if (!string.IsNullOrEmpty(GPAR2.wx_pay_appid))
            {
                gbxBot.Visible = true;
            }
            else
            {
                gbxBot.Visible = false;
            }
       
            // The start date is 30 days before now, and dtpEnd keeps the picker's default of the
            // current date and time.
            dtpStart.Value = System.DateTime.Now.AddDays(-30);
            // Only this exact setting string selects the all-branches radio. Any other value,
            // including null, selects the current branch.
            if (GParam.WddNumSet == "全部门店")
            {
                rbtnCurBrh.Checked = false;
                rbtnAllBrh.Checked = true;
            }
            else
            {
                rbtnCurBrh.Checked = true;
                rbtnAllBrh.Checked = false;
            }
            // The first query must run after the dates and radios are set, because btnQuery_Click
            // reads them.
            this.btnQuery_Click(null, null);
        }

        /// <summary>
        /// btnOK_Click reads sheet_no, orderman, ordertel, address, shopid, openid, ver, pay_type,
        /// deal_type, card_id, paystatus and memo by key. Renaming or removing any of these keys
        /// breaks those lookups.
        /// </summary>
        public List<object> GetSelectMasterColums()
        {
            return new List<object>(){
                new DataColumnParm("sheet_no", "微订单号", 150),
                new DataColumnParm("orderman", "客户姓名", 80),
                new DataColumnParm("ordertel", "客户电话", 100),
                new DataColumnParm("oper_date", "日期", 100),
                new DataColumnParm("shopid", "商户ID", 120,false),
                new DataColumnParm("openid", "客户微信号", 120,false),
                new DataColumnParm("ver", "微商店版本", 120,false),
                new DataColumnParm("pay_type", "支付类型", 120,false),
                new DataColumnParm("deal_type", "配送类型", 120,false),
                new DataColumnParm("card_id", "会员卡", 120,true),
                new DataColumnParm("paystatus", "是否支付", 120,false),
                new DataColumnParm("address", "地址", 200),
                new DataColumnParm("branch_name", "门店名称", 100),
                new DataColumnParm("deal_type_name", "配送类型", 120),
                 new DataColumnParm("paystatus_name", "是否支付", 120),
                new DataColumnParm("pay_type_name", "支付方式", 120),
                new DataColumnParm("memo", "备注", 200)
            };
        }

        /// <summary>
        /// Column keys for the item grid that dgvFlow_RowEnter fills.
        /// </summary>
        public List<object> GetSelectItemColums()
        {
            return new List<object>(){
                new DataColumnParm("item_name", "品名", 100),
                new DataColumnParm("real_qty", "数量", 60,AlignmentMethod.RightAlignment),
                new DataColumnParm("price", "价格", 60,AlignmentMethod.RightAlignment),
                new DataColumnParm("item_no", "货号", 100)
            };
        }

        protected override void btnOK_Click(object sender, EventArgs e)
        {
            // With no current row the method returns silently. With an empty item grid it shows a
            // message and returns. The item grid reflects the last row entered, so the base
            // handler runs only for an order that has items.
            if (this.dgvFlow.CurrentRow == null)
            {
                return;
            }
            if (this.dgvSaleFlow.Rows.Count == 0)
            {
                MsgBox.Show("无商品！");
                return;
            }

            this._sheetNo = SIString.TryStr(this.dgvFlow.CurrentRow.Cells["sheet_no"].Value).Trim();
       
            // When the state is 2, the message says the order is cancelled and the list is queried
            // again so the grid shows fresh rows.
            if (this._WddBll.GetWddDownladState(this._sheetNo) == 2)
            {
                MsgBox.Show("订单已取消！");
                this.btnQuery_Click(null, null);
                return;
            }
            //重新获取参数
            this.WddCusName = SIString.TryStr(this.dgvFlow.CurrentRow.Cells["orderman"].Value).Trim();
            this.WddCusTel = SIString.TryStr(this.dgvFlow.CurrentRow.Cells["ordertel"].Value).Trim();
            this.WddCusAddr = SIString.TryStr(this.dgvFlow.CurrentRow.Cells["address"].Value).Trim();
            WxShopID = SIString.TryStr(this.dgvFlow.CurrentRow.Cells["shopid"].Value).Trim();
            WxOpenID = SIString.TryStr(this.dgvFlow.CurrentRow.Cells["openid"].Value).Trim();
            ver= SIString.TryStr(this.dgvFlow.CurrentRow.Cells["ver"].Value).Trim();
            pay_type= SIString.TryStr(this.dgvFlow.CurrentRow.Cells["pay_type"].Value).Trim();
            deal_type = SIString.TryStr(this.dgvFlow.CurrentRow.Cells["deal_type"].Value).Trim();
            card_id = SIString.TryStr(this.dgvFlow.CurrentRow.Cells["card_id"].Value).Trim();
            paystatus = SIString.TryStr(this.dgvFlow.CurrentRow.Cells["paystatus"].Value).Trim();
            WddMemo = SIString.TryStr(this.dgvFlow.CurrentRow.Cells["memo"].Value).Trim();
            // A paystatus of "1" only adds a notice. The base handler runs in both cases.
            if (paystatus == "1")
            {
                string s = string.Format("此单{0}已付款，请进行下一步结算操作！", _sheetNo); 
                System.Windows.Forms.MessageBox.Show(s, AppInfo.AppName);
            }
            base.btnOK_Click(sender, e);
        }

        private void dgvFlow_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // A negative row index is skipped, and so is a blank sheet number. In the blank case
            // the previously loaded items stay visible.
            if (e.RowIndex < 0)
            {
                return;
            }

            string sheet_no = SIString.TryStr(this.dgvFlow["sheet_no", e.RowIndex].Value).Trim();
            if (sheet_no == string.Empty)
            {
                return;
            }

            // Items are requested with AppInfo.BranchNo and the entered row's trimmed sheet
            // number, and the detail grid is then rebound.
            this.dgvSaleFlow.DtSource = this._WddBll.GetWddSaleRow(AppInfo.BranchNo, sheet_no);
            this.dgvSaleFlow.DataBind();
        }

        private void FrmWdd_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // Escape reuses whatever btnEsc does, so closing behaves the same from the
                // keyboard.
                btnEsc.PerformClick();
            }
        }

        private void btnDownloadOrder_Click(object sender, EventArgs e)
        {
            // The download needs the connectivity check to pass. The text box accepts either an
            // order number or a phone number.
            if (!EVMETOR.FOOD.Base.GConn.CheckDbConnect2())
            {
                MessageBox.Show("只有在联网状态下才可使用订单下载功能！", AppInfo.AppName);
                return;
            }
            string wddNo = txtInput.Text.Trim();
            if (string.IsNullOrEmpty(wddNo))
            {
                MessageBox.Show("请输入订单号或手机号！", AppInfo.AppName);
                return;
            }
            try
            {
                string sheetNo = "";
                //旧版
                sheetNo = WxFunc.getOrderBillByOrderNo(wddNo);
                // When a sheet number comes back, the list is requeried and the matching row
                // becomes current, which fires RowEnter and loads its items. The match is found
                // only if the order falls within the current date range, branch and search filter;
                // otherwise no row is selected.
                if (!string.IsNullOrEmpty(sheetNo))
                {
                    btnQuery_Click(null, null);

                    for (int i = 0; i < dgvFlow.Rows.Count; i++)
                    {
                        if (dgvFlow.Rows[i].Cells["sheet_no"].Value.ToString().Trim() == sheetNo)
                        {
                            dgvFlow.CurrentCell = dgvFlow.Rows[i].Cells["sheet_no"];
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception from the download, the requery or the row search is shown here, and
                // the grids keep whatever state they had reached.
                MessageBox.Show("订单下载失败：" + ex.Message, AppInfo.AppName);
            }
        }

        private void txtInput_Enter(object sender, EventArgs e)
        {
            // Selecting all on both focus and click lets a new number replace the old one in a
            // single typing step.
            this.txtInput.SelectAll();
        }

        private void txtInput_Click(object sender, EventArgs e)
        {
            this.txtInput.SelectAll();
        }

        private void btnDel_Click(Object sender, System.EventArgs e)
        {
        }

        private void btnDownNew_Click(System.Object sender, System.EventArgs e)
        {
            // Same connectivity guard as btnDownloadOrder_Click. Failures are reported in a
            // message box rather than thrown.
            if (!EVMETOR.FOOD.Base.GConn.CheckDbConnect2())
            {
                MessageBox.Show("只有在联网状态下才可使用订单下载功能！", AppInfo.AppName);
                return;
            }
            try
            {
                //新版
                string sheetNo = WxFunc.getNewOrder();
                if (!string.IsNullOrEmpty(sheetNo) && sheetNo == "F")
                {
                    btnQuery_Click(null, null);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("订单下载失败：" + ex.Message, AppInfo.AppName);
            }
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            // Choosing all branches passes an empty branch number. The search text is trimmed, so
            // " 1001 " is sent as "1001". Both date values are passed with their time of day.
            string branch_no = AppInfo.BranchNo;
            if (rbtnAllBrh.Checked)
            {
                branch_no = "";
            }
            this.dgvFlow.DtSource =this._WddBll.GetWdd(branch_no, this.txtQuery.Text.Trim(), dtpStart.Value, dtpEnd.Value);
            this.dgvFlow.DataBind();

            // When the query returns no rows, the item grid is cleared so items from an earlier
            // order are not left showing.
            if (this.dgvFlow.Rows.Count == 0)
            {
                this.dgvSaleFlow.DataSource = null;
            }
        }

        private void txtQuery_KeyDown(object sender, KeyEventArgs e)
        {
            // Pressing Enter in the search box runs the same query as the button.
            if (e.KeyCode == Keys.Return)
            {
                this.btnQuery_Click(null, null);
            }
        } 

        private void picKey_Click(object sender, EventArgs e)
        {
            // The text dialog replaces the search text only when it is not cancelled. The query
            // does not run automatically afterward, and the dialog is disposed once it closes.
            FrmInputText frm = new FrmInputText();
            frm.ShowDialog();
            if (!frm.IsCancel)
            {
                this.txtQuery.Text = frm.InputText;
            }
            frm.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmWdd));
            this.dgvFlow = new EVMETOR.ExControls.DataGridViewEx();
            this.btnDel = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.dgvSaleFlow = new EVMETOR.ExControls.DataGridViewEx();
            this.gbxBot = new System.Windows.Forms.GroupBox();
            this.btnDownNew = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnDownloadOrder = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.txtInput = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.dtpStart = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.dtpEnd = new System.Windows.Forms.DateTimePicker();
            this.btnQuery = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.rbtnCurBrh = new System.Windows.Forms.RadioButton();
            this.rbtnAllBrh = new System.Windows.Forms.RadioButton();
            this.label4 = new System.Windows.Forms.Label();
            this.txtQuery = new System.Windows.Forms.TextBox();
            this.picKey = new System.Windows.Forms.PictureBox();
            this.plBottom.SuspendLayout();
            this.plMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFlow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSaleFlow)).BeginInit();
            this.gbxBot.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picKey)).BeginInit();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.Size = new System.Drawing.Size(794, 35);
            this.lbTitle.Text = "微订单";
            // 
            // btnEsc
            // 
            this.btnEsc.Location = new System.Drawing.Point(657, 15);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(569, 15);
            // 
            // plBottom
            // 
            this.plBottom.Controls.Add(this.gbxBot);
            this.plBottom.Controls.Add(this.btnDel);
            this.plBottom.Location = new System.Drawing.Point(0, 420);
            this.plBottom.Size = new System.Drawing.Size(794, 54);
            this.plBottom.Controls.SetChildIndex(this.btnEsc, 0);
            this.plBottom.Controls.SetChildIndex(this.btnOK, 0);
            this.plBottom.Controls.SetChildIndex(this.btnDel, 0);
            this.plBottom.Controls.SetChildIndex(this.gbxBot, 0);
            // 
            // plMain
            // 
            this.plMain.Controls.Add(this.picKey);
            this.plMain.Controls.Add(this.txtQuery);
            this.plMain.Controls.Add(this.label4);
            this.plMain.Controls.Add(this.rbtnAllBrh);
            this.plMain.Controls.Add(this.rbtnCurBrh);
            this.plMain.Controls.Add(this.btnQuery);
            this.plMain.Controls.Add(this.dtpEnd);
            this.plMain.Controls.Add(this.label3);
            this.plMain.Controls.Add(this.dtpStart);
            this.plMain.Controls.Add(this.label2);
            this.plMain.Controls.Add(this.dgvSaleFlow);
            this.plMain.Controls.Add(this.dgvFlow);
            this.plMain.Size = new System.Drawing.Size(794, 385);
            // 
            // dgvFlow
            // 
            this.dgvFlow.AllowPaging = false;
            this.dgvFlow.AllowUserToAddRows = false;
            this.dgvFlow.AllowUserToDeleteRows = false;
            this.dgvFlow.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dgvFlow.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvFlow.BackgroundColor = System.Drawing.Color.White;
            this.dgvFlow.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(231, 234, 237);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvFlow.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvFlow.ColumnHeadersHeight = 20;
            this.dgvFlow.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvFlow.Direction = null;
            this.dgvFlow.DtSource = null;
            this.dgvFlow.Editcolor = System.Drawing.Color.Snow;
            this.dgvFlow.EnableHeadersVisualStyles = false;
            this.dgvFlow.FooterVisible = false;
            this.dgvFlow.IsDataLoading = false;
            this.dgvFlow.ListColumn = null;
            this.dgvFlow.Location = new System.Drawing.Point(7, 47);
            this.dgvFlow.Name = "dgvFlow";
            this.dgvFlow.PageCount = 0;
            this.dgvFlow.PageIndex = 1;
            this.dgvFlow.PageSize = 20;
            this.dgvFlow.ReadOnly = true;
            this.dgvFlow.RowHeadersVisible = false;
            this.dgvFlow.RowNoVisible = true;
            this.dgvFlow.RowTemplate.Height = 23;
            this.dgvFlow.Size = new System.Drawing.Size(453, 331);
            this.dgvFlow.SortName = null;
            this.dgvFlow.SummaryRowSpace = 0;
            this.dgvFlow.TabIndex = 3;
            this.dgvFlow.TotalCount = 0;
            this.dgvFlow.UserKeyDowns = false;
            this.dgvFlow.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvFlow_RowEnter);
            // 
            // btnDel
            // 
            this.btnDel.ForeColor = System.Drawing.Color.Transparent;
            this.btnDel.Location = new System.Drawing.Point(481, 15);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(75, 23);
            this.btnDel.TabIndex = 2;
            this.btnDel.Text = "删除(&D)";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Visible = false;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // dgvSaleFlow
            // 
            this.dgvSaleFlow.AllowPaging = false;
            this.dgvSaleFlow.AllowUserToAddRows = false;
            this.dgvSaleFlow.AllowUserToDeleteRows = false;
            this.dgvSaleFlow.AllowUserToResizeRows = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dgvSaleFlow.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvSaleFlow.BackgroundColor = System.Drawing.Color.White;
            this.dgvSaleFlow.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(231, 234, 237);
            dataGridViewCellStyle4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvSaleFlow.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvSaleFlow.ColumnHeadersHeight = 20;
            this.dgvSaleFlow.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvSaleFlow.Direction = null;
            this.dgvSaleFlow.DtSource = null;
            this.dgvSaleFlow.Editcolor = System.Drawing.Color.Snow;
            this.dgvSaleFlow.EnableHeadersVisualStyles = false;
            this.dgvSaleFlow.FooterVisible = false;
            this.dgvSaleFlow.IsDataLoading = false;
            this.dgvSaleFlow.ListColumn = null;
            this.dgvSaleFlow.Location = new System.Drawing.Point(466, 47);
            this.dgvSaleFlow.Name = "dgvSaleFlow";
            this.dgvSaleFlow.PageCount = 0;
            this.dgvSaleFlow.PageIndex = 1;
            this.dgvSaleFlow.PageSize = 20;
            this.dgvSaleFlow.ReadOnly = true;
            this.dgvSaleFlow.RowHeadersVisible = false;
            this.dgvSaleFlow.RowNoVisible = true;
            this.dgvSaleFlow.RowTemplate.Height = 23;
            this.dgvSaleFlow.Size = new System.Drawing.Size(325, 331);
            this.dgvSaleFlow.SortName = null;
            this.dgvSaleFlow.SummaryRowSpace = 0;
            this.dgvSaleFlow.TabIndex = 3;
            this.dgvSaleFlow.TotalCount = 0;
            this.dgvSaleFlow.UserKeyDowns = false;
            // 
            // gbxBot
            // 
            this.gbxBot.Controls.Add(this.btnDownNew);
            this.gbxBot.Controls.Add(this.btnDownloadOrder);
            this.gbxBot.Controls.Add(this.txtInput);
            this.gbxBot.Controls.Add(this.label1);
            this.gbxBot.Location = new System.Drawing.Point(8, 1);
            this.gbxBot.Name = "gbxBot";
            this.gbxBot.Size = new System.Drawing.Size(467, 45);
            this.gbxBot.TabIndex = 3;
            this.gbxBot.TabStop = false;
            this.gbxBot.Text = "下载订单(旧版微商店)";
            // 
            // btnDownNew
            // 
            this.btnDownNew.ForeColor = System.Drawing.Color.Transparent;
            this.btnDownNew.Location = new System.Drawing.Point(382, 14);
            this.btnDownNew.Name = "btnDownNew";
            this.btnDownNew.Size = new System.Drawing.Size(83, 23);
            this.btnDownNew.TabIndex = 5;
            this.btnDownNew.Text = "下载最新订单";
            this.btnDownNew.UseVisualStyleBackColor = true;
            this.btnDownNew.Click += new System.EventHandler(this.btnDownNew_Click);
            // 
            // btnDownloadOrder
            // 
            this.btnDownloadOrder.ForeColor = System.Drawing.Color.Transparent;
            this.btnDownloadOrder.Location = new System.Drawing.Point(301, 14);
            this.btnDownloadOrder.Name = "btnDownloadOrder";
            this.btnDownloadOrder.Size = new System.Drawing.Size(75, 23);
            this.btnDownloadOrder.TabIndex = 4;
            this.btnDownloadOrder.Text = "下载";
            this.btnDownloadOrder.UseVisualStyleBackColor = true;
            this.btnDownloadOrder.Click += new System.EventHandler(this.btnDownloadOrder_Click);
            // 
            // txtInput
            // 
            this.txtInput.Location = new System.Drawing.Point(105, 16);
            this.txtInput.Name = "txtInput";
            this.txtInput.Size = new System.Drawing.Size(192, 21);
            this.txtInput.TabIndex = 1;
            this.txtInput.Click += new System.EventHandler(this.txtInput_Click);
            this.txtInput.Enter += new System.EventHandler(this.txtInput_Enter);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(95, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "订单号/手机号：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 4;
            this.label2.Text = "日期：";
            // 
            // dtpStart
            // 
            this.dtpStart.CustomFormat = "yyyy-MM-dd";
            this.dtpStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpStart.Location = new System.Drawing.Point(40, 10);
            this.dtpStart.Name = "dtpStart";
            this.dtpStart.Size = new System.Drawing.Size(102, 21);
            this.dtpStart.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(147, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(11, 12);
            this.label3.TabIndex = 7;
            this.label3.Text = "-";
            // 
            // dtpEnd
            // 
            this.dtpEnd.CustomFormat = "yyyy-MM-dd";
            this.dtpEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpEnd.Location = new System.Drawing.Point(164, 11);
            this.dtpEnd.Name = "dtpEnd";
            this.dtpEnd.Size = new System.Drawing.Size(102, 21);
            this.dtpEnd.TabIndex = 2;
            // 
            // btnQuery
            // 
            this.btnQuery.ForeColor = System.Drawing.Color.Transparent;
            this.btnQuery.Location = new System.Drawing.Point(716, 11);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(75, 23);
            this.btnQuery.TabIndex = 5;
            this.btnQuery.Text = "查询(&Q)";
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // rbtnCurBrh
            // 
            this.rbtnCurBrh.AutoSize = true;
            this.rbtnCurBrh.Checked = true;
            this.rbtnCurBrh.Location = new System.Drawing.Point(272, 13);
            this.rbtnCurBrh.Name = "rbtnCurBrh";
            this.rbtnCurBrh.Size = new System.Drawing.Size(71, 16);
            this.rbtnCurBrh.TabIndex = 3;
            this.rbtnCurBrh.TabStop = true;
            this.rbtnCurBrh.Text = "当前门店";
            this.rbtnCurBrh.UseVisualStyleBackColor = true;
            // 
            // rbtnAllBrh
            // 
            this.rbtnAllBrh.AutoSize = true;
            this.rbtnAllBrh.Location = new System.Drawing.Point(349, 13);
            this.rbtnAllBrh.Name = "rbtnAllBrh";
            this.rbtnAllBrh.Size = new System.Drawing.Size(71, 16);
            this.rbtnAllBrh.TabIndex = 4;
            this.rbtnAllBrh.Text = "所有门店";
            this.rbtnAllBrh.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(426, 15);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(95, 12);
            this.label4.TabIndex = 12;
            this.label4.Text = "订单号/手机号：";
            // 
            // txtQuery
            // 
            this.txtQuery.Location = new System.Drawing.Point(519, 12);
            this.txtQuery.Name = "txtQuery";
            this.txtQuery.Size = new System.Drawing.Size(141, 21);
            this.txtQuery.TabIndex = 0;
            this.txtQuery.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtQuery_KeyDown);
            // 
            // picKey
            // 
            this.picKey.BackColor = System.Drawing.Color.Black;
            this.picKey.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picKey.BackgroundImage")));
            this.picKey.Location = new System.Drawing.Point(665, 9);
            this.picKey.Name = "picKey";
            this.picKey.Size = new System.Drawing.Size(44, 23);
            this.picKey.TabIndex = 13;
            this.picKey.TabStop = false;
            this.picKey.Click += new System.EventHandler(this.picKey_Click);
            // 
            // FrmWdd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(794, 474);
            this.Name = "FrmWdd";
            this.Text = "微订单列表";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmWdd_KeyDown);
            this.plBottom.ResumeLayout(false);
            this.plMain.ResumeLayout(false);
            this.plMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFlow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSaleFlow)).EndInit();
            this.gbxBot.ResumeLayout(false);
            this.gbxBot.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picKey)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
