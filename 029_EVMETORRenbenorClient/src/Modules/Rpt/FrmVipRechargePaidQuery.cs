/*
 * Builds a query screen for stored-value card payment records on top of FrmRptQuery. One override
 * lays out the result grid's columns, another sets the default date range and fills the card-type
 * list, and a third turns the filter controls into a SheetQueryParamsEntity. Card-type list items
 * are stored as "id-name" text, and the filter step cuts that text back to the id before appending
 * "%". Operator and branch filters come from Global state, not from controls on the form.
 */
using System;
using Global = EVMETOR.Renbenor.Common.Global;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.UControls;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    /// <summary>
    /// 储值卡消费记录查询
    /// </summary>
    public partial class FrmVipRechargePaidQuery : Client.FormBase.FrmRptQuery
    {
        public FrmVipRechargePaidQuery()
        {
            InitializeComponent();

            this.Text = "储值卡消费记录查询";
        }
        protected override void InitGridViewColumns()
        {
            // Clearing first keeps repeated calls from adding the column set twice.
            this.dgvSearch.ListColumn.Clear();

            this.dgvSearch.Add("branch_no", "使用分店", 80);
            this.dgvSearch.Add("branch_name", "分店名称", 100);

            this.dgvSearch.Add("card_type", "卡类别", 80);
            this.dgvSearch.Add("type_name", "卡类别名称", 100);
            
            this.dgvSearch.Add("card_id", "会员ID", 100);
            this.dgvSearch.Add("card_no", "卡号", 100);
            this.dgvSearch.Add("vip_name", "会员姓名", 100);
            this.dgvSearch.Add("f_branch_no", "发卡门店", 100);
            this.dgvSearch.Add("f_branch_name", "发卡门店名称", 100);
            this.dgvSearch.Add("flow_no", "销售流水号", 120);
            // The payment amount is the only column here given right alignment and money
            // formatting.
            this.dgvSearch.Add("consum_amt", "付款金额", 100, AlignmentMethod.MiddleRight, true, GlobalFormatType.Money, PriceGrantType.None);
            this.dgvSearch.Add("oper_des", "业务说明", 100);
            this.dgvSearch.Add("oper_id", "操作员", 100);
            this.dgvSearch.Add("ope_date", "操作日期", 100);

            this.SetDataGridViewColumns(this.dgvSearch, this.Name, 1);

        }

        protected override void InitControls()
        {
            // The look-back span comes from the "Report_Query_day" system parameter, with "30"
            // passed as its default text.
            int queryDays = EVMETOR.Renbenor.Util.SIString.TryInt(EVMETOR.Renbenor.BLL.GCommonBll.GetSysParm("000", "Report_Query_day", "30"));

            // With a span of 30, the start date is today minus 30 days and the end date is today.
            this.ucdtStart.DateValue = System.DateTime.Today.AddDays(-queryDays);
            this.ucdtEnd.DateValue = System.DateTime.Today;

            //卡类别下拉列表
            combCardType.Items.Clear();
            DataTable dtType = new EVMETOR.Renbenor.DAL.RptQueryDal().GetVipType();
            if (dtType != null && dtType.Rows.Count > 0)
            {
                foreach (System.Data.DataRow item in dtType.Rows)
                {
                    // Each item reads "type_id-type_name", with an empty string on either side
                    // when type_id is DBNull. An id of 01 with name Gold gives "01-Gold".
                    combCardType.Items.Add((item["type_id"] != DBNull.Value ? Convert.ToString(item["type_id"]).Trim() : "") + "-" + (item["type_id"] != DBNull.Value ? Convert.ToString(item["type_name"]).Trim() : ""));
                }
            }
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity sqlwhere = new SheetQueryParamsEntity();
            // Both dates are sent as text that includes the time part, not as DateTime values.
            sqlwhere.BeginDate = this.ucdtStart.DateValue.ToString("yyyy-MM-dd HH:mm:ss");
            sqlwhere.EndDate = this.ucdtEnd.DateValue.ToString("yyyy-MM-dd HH:mm:ss");
            
            sqlwhere.CardID = ucCardId.Value.Trim();

            string cardType = "";
            cardType = this.combCardType.Text;
            // A null combo text becomes empty, so the IndexOf and Trim calls below always get a
            // string.
            if (string.IsNullOrEmpty(cardType))
            {
                cardType = "";
            }
            // Only a '-' after the first character cuts the text. "01-Gold" gives "01", and then
            // "01%" below. Text typed without a '-' is kept whole.
            if (cardType.IndexOf('-') > 0)
            {
                cardType = cardType.Substring(0, cardType.IndexOf('-'));
            }
            // With no card type chosen the value is just "%".
            cardType = cardType.Trim() + "%";
            sqlwhere.VipType = cardType;

            // The operator and branch are taken from the logged-in session, not from anything on
            // this form.
            sqlwhere.OperID = Global.GOper.OperId;
            sqlwhere.BranchNo = Global.GVar.BranchNo;
            return sqlwhere;
        }

        #region 代码构造生成的组件与字段

        private IContainer components = null;

        private EVMETOR.Renbenor.Client.UControls.UCDateTime ucdtEnd;
        private EVMETOR.Renbenor.Client.UControls.UCDateTime ucdtStart;
        private EVMETOR.Renbenor.Client.UControls.UCTextView ucCardId;
        private System.Windows.Forms.ComboBox combCardType;
        private System.Windows.Forms.Label label1;

        /// <summary> 
        /// 释放所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Components are disposed only on an explicit Dispose, not when called from a
            // finalizer.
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
            this.combCardType = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.label1);
            this.pnlCondition.Controls.Add(this.combCardType);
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
            this.pnlCondition.Controls.SetChildIndex(this.combCardType, 0);
            this.pnlCondition.Controls.SetChildIndex(this.label1, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Size = new System.Drawing.Size(1019, 440);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            this.btnSearch.Location = new System.Drawing.Point(466, 55);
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
            // combCardType
            // 
            this.combCardType.FormattingEnabled = true;
            this.combCardType.Location = new System.Drawing.Point(287, 57);
            this.combCardType.Name = "combCardType";
            this.combCardType.Size = new System.Drawing.Size(138, 20);
            this.combCardType.TabIndex = 94;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(228, 63);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 12);
            this.label1.TabIndex = 98;
            this.label1.Text = "卡类型:";
            // 
            // FrmVipRechargePaidQuery
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmVipRechargePaidQuery";
            this.Text = "储值卡消费记录查询";
            this.pnlCondition.ResumeLayout(false);
            this.pnlCondition.PerformLayout();
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
