/*
 * A report query form for the recharge records of card items. The user filters by date range, card
 * ID, sales clerk and mobile number, and the results appear in a grid. It overrides three
 * FrmRptQuery members: one defines the grid columns, one sets the default date range from a system
 * parameter, and one packs the filter values into a SheetQueryParamsEntity.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Util ;
using EVMETOR.Renbenor.Model ;
using EVMETOR.Renbenor.Client.UControls;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.BLL;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public class FrmVipTendCardRechargeRecord : FrmRptQuery
    {
        #region 设计器变量
        private UCDateTime ucdtEnd;
        private UCDateTime ucdtStart;
        private UCTextView ucCardId;
        private TextBox txtMobile;
        private Label label1;
        private UCSearchCode ucSaleMan;
        private System.ComponentModel.IContainer components;
        #endregion 设计器变量
        #region 构造函数
        public FrmVipTendCardRechargeRecord()
        {
            InitializeComponent();
        }
        #endregion

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing">boolean</param>
        protected override void Dispose(bool disposing)
        {
            // components is only created in InitializeComponent, so the null check covers disposal
            // of a form whose designer setup never ran.
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }
        #region 设计器生成的代码

        /// <summary>
        /// 设计器生成的代码
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ucCardId = new EVMETOR.Renbenor.Client.UControls.UCTextView();
            this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucSaleMan = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            label1 = new System.Windows.Forms.Label();
            txtMobile = new System.Windows.Forms.TextBox();
            #region SuspendLayout
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            #endregion
            #region pnlCondition
            this.pnlCondition.Controls.Add(this.txtMobile);
            this.pnlCondition.Controls.Add(this.label1);
            this.pnlCondition.Controls.Add(this.ucSaleMan);
            this.pnlCondition.Controls.Add(this.ucCardId);
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Size = new System.Drawing.Size(1019, 81);
            this.pnlCondition.Controls.SetChildIndex(this.btnExtQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucCardId, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucSaleMan, 0);
            this.pnlCondition.Controls.SetChildIndex(this.label1, 0);
            this.pnlCondition.Controls.SetChildIndex(this.txtMobile, 0);
            #endregion
            #region pnlQuerry
            this.pnlQuerry.Size = new System.Drawing.Size(1019, 451);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            #endregion
            #region lblListTitle
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            #endregion
            #region btnSearch
            this.btnSearch.Location = new System.Drawing.Point(389, 51);
            #endregion
            #region btnExtQuery
            this.btnExtQuery.Location = new System.Drawing.Point(744, 52);
            #endregion
            #region ucCardId
            this.ucCardId.ByteCount = 20000;
            this.ucCardId.CtlWidth = 134;
            this.ucCardId.isReadOnly = false;
            this.ucCardId.Location = new System.Drawing.Point(183, 26);
            this.ucCardId.MaxLength = 32767;
            this.ucCardId.Name = "ucCardId";
            this.ucCardId.PasswordChar = '\0';
            this.ucCardId.Size = new System.Drawing.Size(208, 22);
            this.ucCardId.TabIndex = 101;
            this.ucCardId.TextType = 5;
            this.ucCardId.Title = "卡    ID:";
            this.ucCardId.txtEnabled = true;
            this.ucCardId.Value = "";
            #endregion
            #region ucdtEnd
            this.ucdtEnd.CtlWidth = 100;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
            this.ucdtEnd.DateValue = new System.DateTime(2011, 12, 5, 23, 59, 59, 0);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(10, 52);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(200, 22);
            this.ucdtEnd.TabIndex = 100;
            this.ucdtEnd.Title = "结束日期:";
            #endregion
            #region ucdtStart
            this.ucdtStart.CtlWidth = 100;
            this.ucdtStart.CustomFormat = "yyyy-MM-dd";
            this.ucdtStart.DateValue = new System.DateTime(2011, 10, 9, 0, 0, 0, 0);
            this.ucdtStart.EndDate = false;
            this.ucdtStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtStart.IsEnable = true;
            this.ucdtStart.Location = new System.Drawing.Point(10, 26);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(180, 21);
            this.ucdtStart.TabIndex = 99;
            this.ucdtStart.Title = "开始日期:";
            #endregion
            #region ucSaleMan
            this.ucSaleMan.BackValue = null;
            this.ucSaleMan.CodeName = null;
            this.ucSaleMan.CtlWidth = 100;
            this.ucSaleMan.isButtonEnable = true;
            this.ucSaleMan.isEnable = true;
            this.ucSaleMan.Location = new System.Drawing.Point(183, 51);
            this.ucSaleMan.MuteChoose = false;
            this.ucSaleMan.Name = "ucSaleMan";
            this.ucSaleMan.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.SaleMan;
            this.ucSaleMan.ShowName = false;
            this.ucSaleMan.Size = new System.Drawing.Size(200, 23);
            this.ucSaleMan.TabIndex = 102;
            this.ucSaleMan.Title = "营 业 员:";
            this.ucSaleMan.TitleIsVisble = true;
            this.ucSaleMan.Value = "";
            #endregion
            #region label1
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(387, 29);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(65, 12);
            label1.TabIndex = 103;
            label1.Text = "手 机 号：";
            #endregion
            #region txtMobile
            txtMobile.Location = new System.Drawing.Point(458, 26);
            txtMobile.Name = "txtMobile";
            txtMobile.Size = new System.Drawing.Size(133, 21);
            txtMobile.TabIndex = 104;
            #endregion
            #region FrmVipTendCardRechargeRecord
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmVipTendCardRechargeRecord";
            this.Text = "充值卡项目充值记录";
            this.pnlCondition.ResumeLayout(false);
            this.pnlCondition.PerformLayout();
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);
            #endregion
        }
        #endregion
        /// <summary>
        /// 初始化DataGridView表头信息
        /// </summary>
        protected override void InitGridViewColumns()
        {
            // Clearing first keeps a repeat call from adding every column a second time.
            dgvSearch.ListColumn.Clear();

            dgvSearch.Add("oper_date", "日期", 150);
            dgvSearch.Add("branch_no", "分店编号", 100);
            dgvSearch.Add("branch_name", "分店名称", 100);
            dgvSearch.Add("card_id", "会员ID", 100);
            dgvSearch.Add("card_no", "卡号", 100);
            dgvSearch.Add("vip_name", "会员姓名", 120);
            dgvSearch.Add("mobile", "手机号", 100);
            dgvSearch.Add("item_no", "充值项目", 100);
            dgvSearch.Add("item_name", "项目名称", 150);
            // The three quantity columns are right-aligned and use the Qty format, unlike the text
            // columns above that use the short overload.
            dgvSearch.Add("old_qty", "原有次数", 100, AlignmentMethod.RightAlign, true, GlobalFormatType.Qty, PriceGrantType.NoGrant);
            dgvSearch.Add("real_qty", "充值数量", 100, AlignmentMethod.RightAlign, true, GlobalFormatType.Qty, PriceGrantType.NoGrant);
            dgvSearch.Add("remain_qty", "充后数量", 100, AlignmentMethod.RightAlign, true, GlobalFormatType.Qty, PriceGrantType.NoGrant);
            dgvSearch.Add("oper_name", "收银员", 100);
            dgvSearch.Add("sale_man", "营业员", 100);
            dgvSearch.Add("sale_name", "营业员名称", 120);

            dgvSearch.FooterVisible = false;
            // The column setup is keyed by this.Name, so renaming the form changes which saved
            // layout it picks up.
            this.SetDataGridViewColumns(dgvSearch, this.Name, 1);        
        }
        protected override void InitControls()
        {
            // The default span comes from the Report_Query_day parameter, falling back to the text
            // "30"; with 30, the start date becomes today minus 30 days.
            int defaultData = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-defaultData);
            ucdtEnd.DateValue = DateTime.Today;
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Dates go out through DateTime.ToString, so their text follows the current culture.
            // Text values are trimmed, and BranchNo comes from the global GVar rather than from
            // any control on this form.
            return new SheetQueryParamsEntity()
            {
                BeginDate = ucdtStart.DateValue.ToString(),
                EndDate = ucdtEnd.DateValue.ToString(),
                CardID = ucCardId.Value.Trim(),
                SaleMan = ucSaleMan.Value.Trim(),
                BranchNo = GVar.BranchNo,
                Mobile = txtMobile.Text.Trim()
            };
        }
    }
}
