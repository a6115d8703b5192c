/*
 * Query form for promotion plans, built on a report-query base form whose hooks it overrides.
 * InitGridViewColumns defines the result grid, InitControls fills the status, range and rule
 * lists, and GetSqlWhereCondtions turns the filter controls into a SheetQueryParamsEntity. The
 * date window comes only from the day count in txtDays: it runs from today to today plus that
 * count, and the two date pickers stay hidden. txtDays accepts only digits and backspace from the
 * keyboard.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    /// <summary>
    /// 说 明:促销单相关查询
    /// 修改记录：
    /// 1、根据规则进行查询（结合入口参数）
    /// </summary>
    public class FrmMivotorSpecQuery : Client.FormBase.FrmRptQuery
    {
        #region 成员变量
        private System.ComponentModel.IContainer components;
        private ComboBoxEx cbbRange;
        private ComboBoxEx cbbStatus;
        private Label label1;
        private TextBoxEx txtPlanNo;
        private Label label2;
        private Label label3;
        private Label label4;
        private ComboBoxEx cbbRule;
        private Label label5;
        /// <summary>
        /// Day count that sets the query's date window; its designer default is "10".
        /// </summary>
        private TextBox txtDays;
        private UControls.UCDateTime ucdtStart;
        private UControls.UCDateTime ucdtEnd;
        #endregion

        #region 构造函数
        /// <summary>
        /// 无参构造函数
        /// </summary>
        public FrmMivotorSpecQuery()
        {
            Text = "促销方案查询";
            InitializeComponent();
        }
        #endregion

        #region 属性

        #endregion

        #region 公开方法

        #endregion

        #region 重载方法
        /// <summary>
        /// 初始特殊 控件
        /// </summary>
        protected override void InitGridViewColumns()
        {
            // Clearing first stops the columns from being added twice if this hook runs again.
            dgvSearch.ListColumn.Clear();

            dgvSearch.Add("plan_no","促销单号", 150);
            dgvSearch.Add("plan_name","促销名称", 120);
            dgvSearch.Add("plan_memo","促销描述", 120);
            dgvSearch.Add("begin_date","开始时间", 100, AlignmentMethod.Center,false, GlobalFormatType.DateTime);
            dgvSearch.Add("end_date", "结束时间", 100, AlignmentMethod.Center, false, GlobalFormatType.DateTime);
            dgvSearch.Add("oper_date", "操作时间", 100, AlignmentMethod.Center, false, GlobalFormatType.DateTime);
            dgvSearch.Add("oper_man", "操作人", 80);
            dgvSearch.Add("oper_name", "操作人名称", 80);
            dgvSearch.Add("confirm_date", "审核时间", 100, AlignmentMethod.Center, false, GlobalFormatType.DateTime);
            dgvSearch.Add("confirm_man", "审核人", 80);
            dgvSearch.Add("confirm_name", "审核人名称", 80);
            dgvSearch.Add("stop_man", "终止人", 80);
            dgvSearch.Add("stop_name", "终止人名称", 80);
            dgvSearch.Add("approve_name", "审核状态", 80);
            dgvSearch.Add("rule_name", "规则名称", 150);
            dgvSearch.Add("range_name", "范围名称", 80);
            SetDataGridViewColumns(dgvSearch, Name, 1);
        }

        /// <summary>
        /// 初始化控件
        /// </summary>
        protected override void InitControls()
        {
            // int.Parse depends on txtDays still holding the designer's digits, so with "10" the
            // end date starts out as today plus 10 days.
            int iDays = int.Parse(txtDays.Text.Trim());
            
            ucdtStart.DateValue = DateTime.Now;
            ucdtEnd.DateValue = DateTime.Now.AddDays(iDays);
            
            cbbStatus.Items.Clear();
            // Each list's first item has the ID "%", the same character wrapped around the plan
            // number in GetSqlWhereCondtions, and index 0 makes it the default.
            cbbStatus.Items.Add(new ListItem("%", "全部"));
            cbbStatus.Items.Add(new ListItem("0", "未审核"));
            cbbStatus.Items.Add(new ListItem("1", "已审核"));
            cbbStatus.Items.Add(new ListItem("2", "已终止"));
            cbbStatus.SelectedIndex = 0;

            cbbRange.Items.Clear();
            cbbRange.Items.Add(new ListItem("%", "全部"));
            cbbRange.Items.Add(new ListItem("A", "全场"));
            cbbRange.Items.Add(new ListItem("B", "品牌"));
            cbbRange.Items.Add(new ListItem("C", "类别"));
            cbbRange.Items.Add(new ListItem("I", "商品"));
            cbbRange.SelectedIndex = 0;

            //促销规则:
            cbbRule.Items.Clear();
            cbbRule.Items.Add(new ListItem("%", "全部"));
            cbbRule.Items.Add(new ListItem("DA", "买满多少金额打折"));
            cbbRule.Items.Add(new ListItem("DD", "直接折扣"));
            cbbRule.Items.Add(new ListItem("DQ", "件数折"));
            cbbRule.Items.Add(new ListItem("FG", "买满N个数量商品送赠品"));
            cbbRule.Items.Add(new ListItem("FI", "买满N元加M元送商品"));
            cbbRule.Items.Add(new ListItem("FR", "买满N元减M元"));
            cbbRule.Items.Add(new ListItem("FS", "买满N元送M元"));
            cbbRule.Items.Add(new ListItem("PE", "偶数特价"));
            cbbRule.Items.Add(new ListItem("PG", "条件组合"));
            cbbRule.Items.Add(new ListItem("PQ", "买满多少个执行特价"));
            cbbRule.Items.Add(new ListItem("PS", "直接特价"));
            cbbRule.Items.Add(new ListItem("PT", "时段特价"));
            cbbRule.SelectedIndex = 0;

            // When the form should query on open, the count is set to 0 and status index 2 (ID
            // "1", 已审核) is chosen before the search runs at once. The dates set here are
            // recomputed by GetSqlWhereCondtions, which turns "0" into a window of today only.
            if (IsQueryAfterOpen)
            {
                txtDays.Text = "0";
                cbbStatus.SelectedIndex = 2;
                ucdtStart.DateValue = DateTime.Now;
                ucdtEnd.DateValue = DateTime.Now;
                btnSearch_Click(null, null);
            }

        }


        /// <summary>
        /// 界面要的特殊条件
        /// </summary>
        /// <returns>特殊查询条件</returns>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            int iDays = 0;
            // Falls back to 10 days when the text is empty or too long to fit an int, so a cleared
            // box still gives a window.
            if (!int.TryParse(txtDays.Text.Trim(), out iDays))
            {
                iDays = 10;
            }

            // Dates are rebuilt from today on every query, so nothing kept in the pickers reaches
            // the query.
            ucdtStart.DateValue = DateTime.Now;
            ucdtEnd.DateValue = DateTime.Now.AddDays(iDays);

            // With 10 days on the 4th, BeginDate is "yyyy-MM-04 00:00:00" and EndDate is
            // "yyyy-MM-14 23:59:59.997", which covers the whole last day. The entity's fields
            // carry this form's filters: TransNo holds the rule code, VipType the range code and
            // FlowNo the plan-number pattern. ApproveFlag holds the status ID.
            return new SheetQueryParamsEntity
            {
                BeginDate = ucdtStart.DateValue.ToString("yyyy-MM-dd 00:00:00"),
                EndDate = ucdtEnd.DateValue.ToString("yyyy-MM-dd 23:59:59.997"),
                //-审核标志
                //-促销规则
                //-促销范围
                //-单号
                ApproveFlag = (cbbStatus.SelectedItem as ListItem).ID,
                TransNo = (cbbRule.SelectedItem as ListItem).ID,
                VipType = (cbbRange.SelectedItem as ListItem).ID,
                FlowNo = "%" + txtPlanNo.Text.Trim() + "%",
                BranchNo = GVar.BranchNo
            };
        }

        #endregion

        #region 事件
        private void txtDays_Enter(object sender, EventArgs e)
        {
            // Selecting all on focus means the first digit typed replaces the old count.
            txtDays.SelectAll();   //全选
        }

        private void txtDays_Click(object sender, EventArgs e)
        {
            txtDays.SelectAll();   //全选
        }

        private void txtDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            string vs = e.KeyChar.ToString();
            int i = 0;
            // Key char 8 is backspace. A one-character string parses as an int only for 0–9, so
            // every other key is swallowed.
            if (e.KeyChar != 8 && !int.TryParse(vs, out i))
            {
                e.Handled = true;
                return;
            }

            e.Handled = false;
        }
        #endregion

        #region 消息

        #endregion

        #region 设计器

        protected override void Dispose(bool disposing)
        {
            // The container owns the TextBoxEx and ComboBoxEx controls created with it in
            // InitializeComponent.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the condition panel. The two date pickers are created hidden, and txtDays
        /// starts at "10", the value InitControls parses.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.label1 = new System.Windows.Forms.Label();
            this.txtPlanNo = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.cbbStatus = new EVMETOR.Renbenor.ExControls.ComboBoxEx(this.components);
            this.cbbRange = new EVMETOR.Renbenor.ExControls.ComboBoxEx(this.components);
            this.cbbRule = new EVMETOR.Renbenor.ExControls.ComboBoxEx(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txtDays = new System.Windows.Forms.TextBox();
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.txtDays);
            this.pnlCondition.Controls.Add(this.label5);
            this.pnlCondition.Controls.Add(this.label4);
            this.pnlCondition.Controls.Add(this.label3);
            this.pnlCondition.Controls.Add(this.label2);
            this.pnlCondition.Controls.Add(this.cbbRule);
            this.pnlCondition.Controls.Add(this.cbbRange);
            this.pnlCondition.Controls.Add(this.cbbStatus);
            this.pnlCondition.Controls.Add(this.txtPlanNo);
            this.pnlCondition.Controls.Add(this.label1);
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Size = new System.Drawing.Size(1019, 98);
            this.pnlCondition.Controls.SetChildIndex(this.btnExtQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.label1, 0);
            this.pnlCondition.Controls.SetChildIndex(this.txtPlanNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.cbbStatus, 0);
            this.pnlCondition.Controls.SetChildIndex(this.cbbRange, 0);
            this.pnlCondition.Controls.SetChildIndex(this.cbbRule, 0);
            this.pnlCondition.Controls.SetChildIndex(this.label2, 0);
            this.pnlCondition.Controls.SetChildIndex(this.label3, 0);
            this.pnlCondition.Controls.SetChildIndex(this.label4, 0);
            this.pnlCondition.Controls.SetChildIndex(this.label5, 0);
            this.pnlCondition.Controls.SetChildIndex(this.txtDays, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Size = new System.Drawing.Size(1019, 434);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(625, 51);
            this.btnSearch.Size = new System.Drawing.Size(62, 23);
            // 
            // btnExtQuery
            // 
            this.btnExtQuery.Location = new System.Drawing.Point(744, 52);
            // 
            // ucdtStart
            // 
            this.ucdtStart.CtlWidth = 100;
            this.ucdtStart.CustomFormat = "yyyy-MM-dd";
            this.ucdtStart.DateValue = new System.DateTime(2012, 12, 4, 0, 0, 0, 0);
            this.ucdtStart.EndDate = false;
            this.ucdtStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtStart.IsEnable = true;
            this.ucdtStart.Location = new System.Drawing.Point(653, 24);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(205, 21);
            this.ucdtStart.TabIndex = 86;
            this.ucdtStart.Title = "促销开始:";
            this.ucdtStart.Visible = false;
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 100;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
            this.ucdtEnd.DateValue = new System.DateTime(2012, 12, 22, 23, 59, 59, 0);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(824, 23);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(172, 22);
            this.ucdtEnd.TabIndex = 108;
            this.ucdtEnd.Title = "结束时间:";
            this.ucdtEnd.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(216, 41);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 12);
            this.label1.TabIndex = 109;
            this.label1.Text = "促销单号:";
            // 
            // txtPlanNo
            // 
            this.txtPlanNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtPlanNo.Location = new System.Drawing.Point(279, 36);
            this.txtPlanNo.Name = "txtPlanNo";
            this.txtPlanNo.Size = new System.Drawing.Size(121, 21);
            this.txtPlanNo.TabIndex = 110;
            // 
            // cbbStatus
            // 
            this.cbbStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbStatus.FormattingEnabled = true;
            this.cbbStatus.Location = new System.Drawing.Point(471, 36);
            this.cbbStatus.Name = "cbbStatus";
            this.cbbStatus.Size = new System.Drawing.Size(121, 20);
            this.cbbStatus.TabIndex = 111;
            // 
            // cbbRange
            // 
            this.cbbRange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbRange.FormattingEnabled = true;
            this.cbbRange.Location = new System.Drawing.Point(76, 63);
            this.cbbRange.Name = "cbbRange";
            this.cbbRange.Size = new System.Drawing.Size(126, 20);
            this.cbbRange.TabIndex = 112;
            // 
            // cbbRule
            // 
            this.cbbRule.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbRule.FormattingEnabled = true;
            this.cbbRule.Location = new System.Drawing.Point(279, 63);
            this.cbbRule.Name = "cbbRule";
            this.cbbRule.Size = new System.Drawing.Size(121, 20);
            this.cbbRule.TabIndex = 113;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(11, 68);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 12);
            this.label2.TabIndex = 114;
            this.label2.Text = "促销范围:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(406, 39);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(59, 12);
            this.label3.TabIndex = 115;
            this.label3.Text = "方案状态:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(216, 68);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(59, 12);
            this.label4.TabIndex = 116;
            this.label4.Text = "促销规则:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(35, 41);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(167, 12);
            this.label5.TabIndex = 117;
            this.label5.Text = "查询:          天内到期方案";
            // 
            // txtDays
            // 
            this.txtDays.Location = new System.Drawing.Point(76, 37);
            this.txtDays.Name = "txtDays";
            this.txtDays.Size = new System.Drawing.Size(37, 21);
            this.txtDays.TabIndex = 118;
            this.txtDays.Text = "10";
            this.txtDays.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtDays.Click += new System.EventHandler(this.txtDays_Click);
            this.txtDays.Enter += new System.EventHandler(this.txtDays_Enter);
            this.txtDays.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDays_KeyPress);
            // 
            // FrmMivotorSpecQuery
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmMivotorSpecQuery";
            this.Text = "促销方案查询";
            this.pnlCondition.ResumeLayout(false);
            this.pnlCondition.PerformLayout();
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

    }
}
