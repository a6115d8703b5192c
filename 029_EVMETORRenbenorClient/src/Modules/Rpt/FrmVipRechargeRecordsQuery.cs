using System;
using Global = EVMETOR.Renbenor.Common.Global;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.ComponentModel;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    /// <summary>
    /// 充值记录查询
    /// </summary>
    public partial class FrmVipRechargeRecordsQuery : Client.FormBase.FrmRptQuery
    {
        public FrmVipRechargeRecordsQuery()
        {
            InitializeComponent();

            this.Text = "充值记录查询";
        }
        protected override void InitGridViewColumns()
        {
            this.dgvSearch.ListColumn.Clear();
            this.dgvSearch.Add("f_branch_no", "发卡门店", 100);
            this.dgvSearch.Add("f_branch_name", "发卡门店名称", 100);
            this.dgvSearch.Add("type_name", "卡类别", 100);
            this.dgvSearch.Add("card_id", "会员ID", 100);
            this.dgvSearch.Add("card_no", "卡号", 100);
            this.dgvSearch.Add("vip_name", "会员姓名", 100);
            this.dgvSearch.Add("branch_no", "使用分店", 100);
            this.dgvSearch.Add("branch_name", "分店名称", 100);
            this.dgvSearch.Add("consum_amt", "充值金额", 100, AlignmentMethod.MiddleRight, true, GlobalFormatType.Money, PriceGrantType.None);
            this.dgvSearch.Add("pay_way", "收款方式", 100);
            this.dgvSearch.Add("rate", "汇率", 100, AlignmentMethod.MiddleRight, false, GlobalFormatType.Rate, PriceGrantType.None);
            this.dgvSearch.Add("real_amt", "实付现金", 100, AlignmentMethod.MiddleRight, false, GlobalFormatType.Money, PriceGrantType.None);
            this.dgvSearch.Add("yh_amt", "充值优惠", 100, AlignmentMethod.MiddleRight, false, GlobalFormatType.Money, PriceGrantType.None);
            this.dgvSearch.Add("ralvibex_num", "积分", 100, AlignmentMethod.MiddleRight, false, GlobalFormatType.Money, PriceGrantType.None);
            this.dgvSearch.Add("oper_des", "业务说明", 100);
            this.dgvSearch.Add("oper_id", "操作员", 100);
            this.dgvSearch.Add("ope_date", "操作日期", 100);
            this.dgvSearch.Add("memo", "备注", 100);
            this.SetDataGridViewColumns(this.dgvSearch, this.Name, 1);
        }

        protected override void InitControls()
        {
            int queryDays = EVMETOR.Renbenor.Util.SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            this.ucdtStart.DateValue = System.DateTime.Today.AddDays(-queryDays);
            this.ucdtEnd.DateValue = System.DateTime.Today;
            // The login branch; flow_qry_oth_branch "1" lets the user pick another, and
            // vip_consume_qry_oth_branch "1" otherwise sets head office's "000".
            this.ucBranchNo.Value = Global.GVar.BranchNo;
            if (GCommonBll.GetSysParm("000", "flow_qry_oth_branch", "0") == "1")
            {
                this.ucBranchNo.isButtonEnable = true;
                this.ucBranchNo.isEnable = true;
            }
            else if (GCommonBll.GetSysParm("000", "vip_consume_qry_oth_branch", "0") == "1")
            {
                this.ucBranchNo.Value = "000";
            }
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity sqlwhere = new SheetQueryParamsEntity();
            sqlwhere.BeginDate = this.ucdtStart.DateValue.ToString("yyyy-MM-dd HH:mm:ss");
            sqlwhere.EndDate = this.ucdtEnd.DateValue.ToString("yyyy-MM-dd HH:mm:ss");
            sqlwhere.CardID = ucCardId.Value.Trim();
            sqlwhere.OperID = Global.GOper.OperId;
            sqlwhere.BranchNo = ucBranchNo.Value.Trim();
            return sqlwhere;
        }

        #region 代码构造生成的组件与字段

        private IContainer components = null;

        private EVMETOR.Renbenor.Client.UControls.UCDateTime ucdtEnd;
        private EVMETOR.Renbenor.Client.UControls.UCDateTime ucdtStart;
        private EVMETOR.Renbenor.Client.UControls.UCTextView ucCardId;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCode ucBranchNo;

        /// <summary> 
        /// 释放所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucCardId = new EVMETOR.Renbenor.Client.UControls.UCTextView();
            this.ucBranchNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.ucBranchNo);
            this.pnlCondition.Controls.Add(this.ucCardId);
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Size = new System.Drawing.Size(1019, 92);
            this.pnlCondition.Controls.SetChildIndex(this.btnExtQuery, 0);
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
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            this.btnSearch.Location = new System.Drawing.Point(431, 56);
            this.btnExtQuery.Location = new System.Drawing.Point(744, 52);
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
            this.ucCardId.MaxLength = 32767;
            this.ucCardId.Name = "ucCardId";
            this.ucCardId.PasswordChar = '\0';
            this.ucCardId.Size = new System.Drawing.Size(202, 22);
            this.ucCardId.TabIndex = 97;
            this.ucCardId.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
            this.ucCardId.Title = "卡  ID:";
            this.ucCardId.txtEnabled = true;
            this.ucCardId.Value = "";
            // 
            // ucBranchNo
            // 
            this.ucBranchNo.CtlWidth = 100;
            this.ucBranchNo.isButtonEnable = false;
            this.ucBranchNo.isEnable = false;
            this.ucBranchNo.Location = new System.Drawing.Point(225, 55);
            this.ucBranchNo.Name = "ucBranchNo";
            this.ucBranchNo.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.ShopBranch;
            this.ucBranchNo.Size = new System.Drawing.Size(200, 23);
            this.ucBranchNo.TabIndex = 104;
            this.ucBranchNo.Title = "分店仓库:";
            this.ucBranchNo.TitleIsVisble = true;
            this.ucBranchNo.Value = "";
            // 
            // FrmVipRechargeRecordsQuery
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmVipRechargeRecordsQuery";
            this.Text = "充值记录查询";
            this.pnlCondition.ResumeLayout(false);
            this.pnlCondition.PerformLayout();
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
