/*
 * A report window for per-salesperson sales commission detail, built on FrmRptQuery by overriding
 * three of its hooks. InitControls fills default filters, with the start date taken from a system
 * parameter. InitGridViewColumns defines the result grid, including two hidden commission columns.
 * GetSqlWhereCondtions turns the condition panel into a SheetQueryParamsEntity: the selected date
 * range, salesperson, the current branch, a transaction code and a commission rate.
 */
using System;
using Global = EVMETOR.Renbenor.Common.Global;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using LabelEx = EVMETOR.Win.Controls.LabelEx;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Client.UControls;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public class FrmWsmOperCommDetail : FrmRptQuery
    {
        private IContainer components;
        private UCDateTime ucdtStart;
        private UCDateTime ucdtEnd;
        private ComboBoxEx cbbTransNo;
        private LabelEx lbtrans;
        private UCSearchCode ucscOperId;
        private LabelEx labelEx2;
        private TextBoxEx txtRate;
        private LabelEx labelEx1;

        /// <summary>
        /// Disposing the container also releases the labels, combo box and text box, which were
        /// created with this.components as their owner.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended on the inherited panels while the condition controls are added, then
        /// resumed at the end so the panel is laid out once.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.cbbTransNo = new EVMETOR.Renbenor.ExControls.ComboBoxEx(this.components);
            this.lbtrans = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.ucscOperId = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.labelEx2 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtRate = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx1 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.labelEx2);
            this.pnlCondition.Controls.Add(this.txtRate);
            this.pnlCondition.Controls.Add(this.labelEx1);
            this.pnlCondition.Controls.Add(this.ucscOperId);
            this.pnlCondition.Controls.Add(this.cbbTransNo);
            this.pnlCondition.Controls.Add(this.lbtrans);
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Size = new System.Drawing.Size(1019, 80);
            this.pnlCondition.Controls.SetChildIndex(this.btnExtQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lbtrans, 0);
            this.pnlCondition.Controls.SetChildIndex(this.cbbTransNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscOperId, 0);
            this.pnlCondition.Controls.SetChildIndex(this.labelEx1, 0);
            this.pnlCondition.Controls.SetChildIndex(this.txtRate, 0);
            this.pnlCondition.Controls.SetChildIndex(this.labelEx2, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Size = new System.Drawing.Size(1019, 452);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            // 
            // lblListTitle
            // 
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(838, 35);
            // 
            // btnExtQuery
            // 
            this.btnExtQuery.Location = new System.Drawing.Point(924, 35);
            this.btnExtQuery.Size = new System.Drawing.Size(84, 23);
            // 
            // ucdtStart
            // 
            this.ucdtStart.CtlWidth = 100;
            this.ucdtStart.CustomFormat = "yyyy-MM-dd";
            this.ucdtStart.DateValue = new System.DateTime(2011, 10, 9, 0, 0, 0, 0);
            this.ucdtStart.EndDate = false;
            this.ucdtStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtStart.IsEnable = true;
            this.ucdtStart.Location = new System.Drawing.Point(4, 34);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(180, 21);
            this.ucdtStart.TabIndex = 91;
            this.ucdtStart.Title = "开始日期:";
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 100;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
            this.ucdtEnd.DateValue = new System.DateTime(2011, 12, 2, 23, 59, 59, 0);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(181, 33);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(200, 22);
            this.ucdtEnd.TabIndex = 95;
            this.ucdtEnd.Title = "结束日期:";
            // 
            // cbbTransNo
            // 
            this.cbbTransNo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbTransNo.FormattingEnabled = true;
            this.cbbTransNo.Items.AddRange(new object[] {
            "全部",
            "销售",
            "退货"});
            this.cbbTransNo.Location = new System.Drawing.Point(598, 36);
            this.cbbTransNo.Name = "cbbTransNo";
            this.cbbTransNo.Size = new System.Drawing.Size(84, 20);
            this.cbbTransNo.TabIndex = 97;
            // 
            // lbtrans
            // 
            this.lbtrans.AutoSize = true;
            this.lbtrans.BackColor = System.Drawing.Color.Transparent;
            this.lbtrans.Location = new System.Drawing.Point(536, 40);
            this.lbtrans.Name = "lbtrans";
            this.lbtrans.Size = new System.Drawing.Size(59, 12);
            this.lbtrans.TabIndex = 96;
            this.lbtrans.Text = "单据类型:";
            this.lbtrans.UserProperty = "";
            // 
            // ucscOperId
            // 
            this.ucscOperId.BackValue = null;
            this.ucscOperId.CodeName = null;
            this.ucscOperId.CtlWidth = 80;
            this.ucscOperId.isButtonEnable = true;
            this.ucscOperId.isEnable = true;
            this.ucscOperId.Location = new System.Drawing.Point(349, 34);
            this.ucscOperId.MuteChoose = false;
            this.ucscOperId.Name = "ucscOperId";
            this.ucscOperId.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.Employee;
            this.ucscOperId.ShowName = false;
            this.ucscOperId.Size = new System.Drawing.Size(180, 23);
            this.ucscOperId.TabIndex = 98;
            this.ucscOperId.Title = "业务员:";
            this.ucscOperId.TitleIsVisble = true;
            this.ucscOperId.Value = "";
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.Location = new System.Drawing.Point(690, 63);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(131, 12);
            this.labelEx2.TabIndex = 118;
            this.labelEx2.Text = "为0时取商品或类别比率";
            this.labelEx2.UserProperty = "";
            // 
            // txtRate
            // 
            this.txtRate.Location = new System.Drawing.Point(751, 35);
            this.txtRate.Name = "txtRate";
            this.txtRate.Size = new System.Drawing.Size(70, 21);
            this.txtRate.TabIndex = 117;
            this.txtRate.Text = "0.00";
            this.txtRate.TextType = EVMETOR.Renbenor.ExControls.InputType.DecimalNumber;
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Location = new System.Drawing.Point(688, 40);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(59, 12);
            this.labelEx1.TabIndex = 116;
            this.labelEx1.Text = "提成比率:";
            this.labelEx1.UserProperty = "";
            // 
            // FrmWsmOperCommDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmWsmOperCommDetail";
            this.Text = "FrmWsmOperCommDetail";
            this.pnlCondition.ResumeLayout(false);
            this.pnlCondition.PerformLayout();
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        public FrmWsmOperCommDetail()
        {
            InitializeComponent();
            // Replaces the class-name caption that InitializeComponent sets.
            this.Text = "业务员销售提成明细";
        }

        protected override void InitControls()
        {
            // The look-back window comes from the "Report_Query_day" parameter, with "30" as the
            // fallback text; with 30, the start date becomes today minus 30 days.
            int day = EVMETOR.Renbenor.Util.SIString.TryInt(BLL.GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = System.DateTime.Today.AddDays(-day);
            ucdtEnd.DateValue = System.DateTime.Today;
            // Index 0 is "全部", so the first query covers all transaction types.
            cbbTransNo.SelectedIndex = 0;
        }

        protected override void InitGridViewColumns()
        {
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("order_man", "业务员编码", 80);
            dgvSearch.Add("oper_name", "业务员姓名", 100);
            dgvSearch.Add("supcust_no", "客户编码", 100);
            dgvSearch.Add("sup_name", "客户名称", 100);
            dgvSearch.Add("voucher_no", "原单号", 100);
            dgvSearch.Add("trans_no", "交易代码", 100);
            dgvSearch.Add("branch_no", "仓库编码", 100);
            dgvSearch.Add("branch_name", "仓库名称", 100);
            dgvSearch.Add("item_no", "货号", 100);
            dgvSearch.Add("item_name", "品名", 100);
            dgvSearch.Add("item_size", "规格", 100);
            dgvSearch.Add("real_qty", "销售数量", 100, EVMETOR.ExControls.AlignmentMethod.Right, true, EVMETOR.ExControls.GlobalFormatType.GTypeQty, PriceGrantType.cbNo);
            dgvSearch.Add("sum_money", "销售金额", 100, EVMETOR.ExControls.AlignmentMethod.Right, true, EVMETOR.ExControls.GlobalFormatType.GTypeMoney,PriceGrantType.cbHandPrice);
            dgvSearch.Add("price", "售价", 100, EVMETOR.ExControls.AlignmentMethod.Right, true, EVMETOR.ExControls.GlobalFormatType.GTypePrice, PriceGrantType.cbHandPrice);
            dgvSearch.Add("sale_price", "原售价", 100, EVMETOR.ExControls.AlignmentMethod.Right, true, EVMETOR.ExControls.GlobalFormatType.GTypePrice, PriceGrantType.cbHandPrice);
            dgvSearch.Add("oper_date", "日期", 120, EVMETOR.ExControls.AlignmentMethod.Center, false, EVMETOR.ExControls.GlobalFormatType.GTypeDateTime,PriceGrantType.cbNo);
            dgvSearch.Add("item_clsno", "类别编码", 100);
            dgvSearch.Add("item_clsname", "类别名称", 100);
            // This column and the next are added directly as DataColumnParm entries with
            // IsVisiable false, so they stay hidden from the user.
            dgvSearch.ListColumn.Add(new EVMETOR.ExControls.DataColumnParm()
            {
                ColumnName = "dpfm_je",
                HeadText = "单品提成额",
                IsVisiable = false,
                Width = 100,
                Direction = EVMETOR.ExControls.AlignmentMethod.Right,
                IsNewColumn = false
            });
            dgvSearch.ListColumn.Add(new EVMETOR.ExControls.DataColumnParm()
            {
                ColumnName = "dpfm_bl",
                HeadText = "单品提成率",
                IsVisiable = false,
                Width = 100,
                Direction = EVMETOR.ExControls.AlignmentMethod.Right,
                IsNewColumn = false
            });
            dgvSearch.Add("dpfm_amt", "提成金额", 100, EVMETOR.ExControls.AlignmentMethod.Right, true, EVMETOR.ExControls.GlobalFormatType.GTypeMoney, PriceGrantType.cbHandPrice);
            SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }

        protected override Model.SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            Model.SheetQueryParamsEntity p = new Model.SheetQueryParamsEntity();
            p.BeginDate = ucdtStart.DateValue.ToString();//选择的开始日期
            p.EndDate = ucdtEnd.DateValue.ToString();//选择的结束日期
            // The designer starts Value as "", so an untouched picker sends an empty salesperson
            // code.
            p.OperID = ucscOperId.Value.ToString();//业务员编码
            // The branch comes from the global session, not from a control on this form.
            p.BranchNo = Global.GVar.BranchNo;
            // The mapping matches the displayed item text, so renaming the combo items changes the
            // result. Any text other than the first two items falls through to "RI".
            if (cbbTransNo.Text.Trim() == "全部")
            {
                p.TransNo = "%";
            }
            else if (cbbTransNo.Text.Trim() == "销售")
            {
                p.TransNo = "SO";
            }
            else
            {
                p.TransNo = "RI";
            }
            // The label beside txtRate says a zero rate means the item or category rate is used
            // instead; "0.00" is the designer default.
            p.Rate = EVMETOR.Renbenor.Util.SIString.TryDec(txtRate.Text.Trim());
            return p;
        }
    }
}
