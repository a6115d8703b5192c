/*
 * Queries membership-card recharge records by overriding three FrmRptQuery hooks.
 * InitGridViewColumns defines the result grid columns. InitControls sets the default date range
 * and branch scope from system parameters. GetSqlWhereCondtions packs the filter controls into a
 * SheetQueryParamsEntity. Those hooks read controls that InitializeComponent creates in the
 * constructor.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using EVMETOR.FOOD.Client.FormBase;
using System.Windows.Forms;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.ExControls;

//充值记录查询
namespace EVMETOR.FOOD.Client.Modules
{
    public class FrmVipRechargeRecordsQuery : FrmRptQuery
    {
        private System.ComponentModel.IContainer components;
        private UCDateTime ucdtEnd;
        private UCDateTime ucdtStart;
        private UControls.UCTextView ucCardId; 
        private UControls.UCSearchCode ucBranchNo;
        /// <summary>
        /// The four button and text box pairs below are all added to ucBranchNo at the same
        /// positions and are created disabled.
        /// </summary>
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnShow;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtValue;
        private Microsoft.WinControls.Default.Buttons.ButtonEx buttonEx1;
        private EVMETOR.Renbenor.ExControls.TextBoxEx textBoxEx1;
        private Microsoft.WinControls.Default.Buttons.ButtonEx buttonEx2;
        private EVMETOR.Renbenor.ExControls.TextBoxEx textBoxEx2;
        private Microsoft.WinControls.Default.Buttons.ButtonEx buttonEx3;
        private EVMETOR.Renbenor.ExControls.TextBoxEx textBoxEx3;

        public FrmVipRechargeRecordsQuery() {
            InitializeComponent();
            // InitializeComponent assigns a different caption to Text, so this line must stay
            // after that call for this title to show.
            this.Text = "充值记录查询"; 
        }

        /// <summary>
        /// 初始化表格
        /// </summary>
        protected override void InitGridViewColumns() {
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("f_branch_no", "发卡门店", 100);
            dgvSearch.Add("f_branch_name", "发卡门店名称", 100);
            dgvSearch.Add("type_name", "卡类别", 100);
            dgvSearch.Add("card_id", "会员ID", 100);
            dgvSearch.Add("card_no", "卡号", 100);
            dgvSearch.Add("vip_name", "会员姓名", 100);
            dgvSearch.Add("branch_no", "使用分店", 100);
            dgvSearch.Add("branch_name", "分店名称", 100);
            // Among these columns, only consum_amt passes true as the fifth argument.
            dgvSearch.Add("consum_amt", "充值金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Price_Format_4, PriceGrantType.XiaoShuDianQuanJu);
            dgvSearch.Add("pay_way", "收款方式", 100);
            dgvSearch.Add("rate", "汇率", 100, AlignmentMethod.Right, false, GlobalFormatType.Price_Format_4, PriceGrantType.XiaoShuDianQuanJu);
            dgvSearch.Add("real_amt", "实付现金", 100, AlignmentMethod.Right, false, GlobalFormatType.Price_Format_4, PriceGrantType.XiaoShuDianQuanJu);
            dgvSearch.Add("yh_amt", "充值优惠", 100, AlignmentMethod.Right, false, GlobalFormatType.Price_Format_4, PriceGrantType.XiaoShuDianQuanJu);
            dgvSearch.Add("ralvibex_num", "积分", 100, AlignmentMethod.Right, false, GlobalFormatType.Price_Format_4, PriceGrantType.XiaoShuDianQuanJu);
            dgvSearch.Add("oper_des", "业务说明", 100);
            dgvSearch.Add("oper_id", "操作员", 100);
            dgvSearch.Add("ope_date", "操作日期", 100);
            dgvSearch.Add("memo", "备注", 100);
            
            SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }
        /// <summary>
        /// 初始化控件数据
        /// </summary>
        protected override void InitControls()
        {
            // The start date goes back by the Report_Query_day parameter, which defaults to "30";
            // with a value of 7, the range starts seven days before today and ends today.
            int days = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            this.ucdtStart.DateValue = DateTime.Today.AddDays(-days);
            this.ucdtEnd.DateValue = DateTime.Today;
            // The designer creates ucBranchNo disabled, so this default is fixed unless
            // flow_qry_oth_branch is "1".
            this.ucBranchNo.Value = GVar.BranchNo;
            var value = "0";
            value = GCommonBll.GetSysParm("000", "flow_qry_oth_branch", "0");
            if (value == "1")
            {
                ucBranchNo.isButtonEnable = true;
                ucBranchNo.isEnable = true;
            }
            else
            {
                // This second parameter is read only when the first is not "1"; it replaces the
                // branch with "000" and leaves the control disabled.
                value = GCommonBll.GetSysParm("000", "vip_consume_qry_oth_branch", "0");
                if (value == "1")
                {
                    ucBranchNo.Value = "000";
                }
            }
        }

        /// <summary>
        /// 获取过滤条件
        /// </summary>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions() {
            // Both dates keep their time part in the string; CardID and BranchNo are trimmed, so a
            // value made only of spaces becomes empty.
            var entity = new SheetQueryParamsEntity
            {
                BeginDate = ucdtStart.DateValue.ToString("yyyy-MM-dd HH:mm:ss"),
                EndDate = ucdtEnd.DateValue.ToString("yyyy-MM-dd HH:mm:ss"),
                CardID = ucCardId.Value.Trim(),
                OperID = GOper.OperId,
                BranchNo = ucBranchNo.Value.Trim()
            };
            return entity;
        }

        /// <summary>
        /// The components container owns the buttons and text boxes built with it in
        /// InitializeComponent, so disposing it releases them before the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucCardId = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.ucBranchNo = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.btnShow = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.txtValue = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.buttonEx1 = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.textBoxEx1 = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.buttonEx2 = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.textBoxEx2 = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.buttonEx3 = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.textBoxEx3 = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.ucBranchNo.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.ucBranchNo);
            this.pnlCondition.Controls.Add(this.ucCardId);
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Size = new System.Drawing.Size(1019, 92);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucCardId, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucBranchNo, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Size = new System.Drawing.Size(1019, 440);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            // 
            // lblListTitle
            // 
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(431, 56);
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 100;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
            this.ucdtEnd.DateValue = new System.DateTime(2011, 12, 3, 23, 59, 59, 0);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(24, 56);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(180, 22);
            this.ucdtEnd.TabIndex = 96;
            this.ucdtEnd.Title = "结束日期:";
            // 
            // ucdtStart
            // 
            this.ucdtStart.CtlWidth = 100;
            this.ucdtStart.CustomFormat = "yyyy-MM-dd";
            this.ucdtStart.DateValue = new System.DateTime(2011, 10, 9, 0, 0, 0, 0);
            this.ucdtStart.EndDate = false;
            this.ucdtStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtStart.IsEnable = true;
            this.ucdtStart.Location = new System.Drawing.Point(24, 30);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(180, 21);
            this.ucdtStart.TabIndex = 95;
            this.ucdtStart.Title = "开始日期:";
            // 
            // ucCardId
            // 
            this.ucCardId.ByteCount = 20000;
            this.ucCardId.CtlWidth = 133;
            this.ucCardId.isReadOnly = false;
            this.ucCardId.Location = new System.Drawing.Point(223, 30);
            this.ucCardId.Name = "ucCardId";
            this.ucCardId.PasswordChar = '\0';
            this.ucCardId.Size = new System.Drawing.Size(202, 22);
            this.ucCardId.TabIndex = 97;
            this.ucCardId.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
            this.ucCardId.Title = "卡   ID:";
            this.ucCardId.txtEnabled = true;
            this.ucCardId.Value = "";
            // 
            // ucBranchNo
            // 
            this.ucBranchNo.BackValue = null;
            this.ucBranchNo.Controls.Add(this.btnShow);
            this.ucBranchNo.Controls.Add(this.txtValue);
            this.ucBranchNo.Controls.Add(this.buttonEx1);
            this.ucBranchNo.Controls.Add(this.textBoxEx1);
            this.ucBranchNo.Controls.Add(this.buttonEx2);
            this.ucBranchNo.Controls.Add(this.textBoxEx2);
            this.ucBranchNo.Controls.Add(this.buttonEx3);
            this.ucBranchNo.Controls.Add(this.textBoxEx3);
            this.ucBranchNo.CtlWidth = 100;
            this.ucBranchNo.isButtonEnable = false;
            this.ucBranchNo.isEnable = false;
            this.ucBranchNo.Location = new System.Drawing.Point(225, 55);
            this.ucBranchNo.MuteChoose = false;
            this.ucBranchNo.Name = "ucBranchNo";
            this.ucBranchNo.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.BRANCH;
            this.ucBranchNo.Size = new System.Drawing.Size(200, 23);
            this.ucBranchNo.TabIndex = 104;
            this.ucBranchNo.Title = "分店仓库:";
            this.ucBranchNo.TitleIsVisble = true;
            this.ucBranchNo.Value = "";
            // 
            // btnShow
            // 
            this.btnShow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnShow.Enabled = false;
            this.btnShow.ForeColor = System.Drawing.Color.Transparent;
            this.btnShow.Location = new System.Drawing.Point(169, 0);
            this.btnShow.Name = "btnShow";
            this.btnShow.Size = new System.Drawing.Size(30, 22);
            this.btnShow.TabIndex = 9;
            this.btnShow.Text = "…";
            this.btnShow.UseVisualStyleBackColor = true;
            // 
            // txtValue
            // 
            this.txtValue.Enabled = false;
            this.txtValue.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtValue.Location = new System.Drawing.Point(65, 0);
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new System.Drawing.Size(100, 21);
            this.txtValue.TabIndex = 4;
            this.txtValue.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
            // 
            // buttonEx1
            // 
            this.buttonEx1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonEx1.Enabled = false;
            this.buttonEx1.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx1.Location = new System.Drawing.Point(169, 0);
            this.buttonEx1.Name = "buttonEx1";
            this.buttonEx1.Size = new System.Drawing.Size(30, 22);
            this.buttonEx1.TabIndex = 9;
            this.buttonEx1.Text = "…";
            this.buttonEx1.UseVisualStyleBackColor = true;
            // 
            // textBoxEx1
            // 
            this.textBoxEx1.Enabled = false;
            this.textBoxEx1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.textBoxEx1.Location = new System.Drawing.Point(65, 0);
            this.textBoxEx1.Name = "textBoxEx1";
            this.textBoxEx1.Size = new System.Drawing.Size(100, 21);
            this.textBoxEx1.TabIndex = 4;
            this.textBoxEx1.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
            // 
            // buttonEx2
            // 
            this.buttonEx2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonEx2.Enabled = false;
            this.buttonEx2.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx2.Location = new System.Drawing.Point(169, 0);
            this.buttonEx2.Name = "buttonEx2";
            this.buttonEx2.Size = new System.Drawing.Size(30, 22);
            this.buttonEx2.TabIndex = 9;
            this.buttonEx2.Text = "…";
            this.buttonEx2.UseVisualStyleBackColor = true;
            // 
            // textBoxEx2
            // 
            this.textBoxEx2.Enabled = false;
            this.textBoxEx2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.textBoxEx2.Location = new System.Drawing.Point(65, 0);
            this.textBoxEx2.Name = "textBoxEx2";
            this.textBoxEx2.Size = new System.Drawing.Size(100, 21);
            this.textBoxEx2.TabIndex = 4;
            this.textBoxEx2.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
            // 
            // buttonEx3
            // 
            this.buttonEx3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonEx3.Enabled = false;
            this.buttonEx3.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx3.Location = new System.Drawing.Point(169, 0);
            this.buttonEx3.Name = "buttonEx3";
            this.buttonEx3.Size = new System.Drawing.Size(30, 22);
            this.buttonEx3.TabIndex = 9;
            this.buttonEx3.Text = "…";
            this.buttonEx3.UseVisualStyleBackColor = true;
            // 
            // textBoxEx3
            // 
            this.textBoxEx3.Enabled = false;
            this.textBoxEx3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.textBoxEx3.Location = new System.Drawing.Point(65, 0);
            this.textBoxEx3.Name = "textBoxEx3";
            this.textBoxEx3.Size = new System.Drawing.Size(100, 21);
            this.textBoxEx3.TabIndex = 4;
            this.textBoxEx3.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
            // 
            // FrmVipRechargeRecordsQuery
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmVipRechargeRecordsQuery";
            this.Text = "充值卡项目消费记录";
            this.pnlCondition.ResumeLayout(false);
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ucBranchNo.ResumeLayout(false);
            this.ucBranchNo.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
