/*
 * Builds a sales summary per salesperson and customer, with sale, return, gift and subtotal
 * quantities and amounts, plus tax and tax-free sales. It derives from FrmRptQuery and fills its
 * hooks. InitGridViewColumns defines the grid, and InitControls sets a look-back date range from a
 * system parameter and selects the first document type. GetSqlWhereCondtions reads the date
 * pickers, the five lookup boxes and the type combo into a SheetQueryParamsEntity. Every blank
 * text filter is sent as "%" instead of an empty string, and the type combo's display text is
 * turned into a document code.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using LabelEx = EVMETOR.Win.Controls.LabelEx;
using System.Collections.Generic;
using System.Windows.Forms;
using EVMETOR.FOOD.Client.FormBase;
using System.Drawing;
using EVMETOR.FOOD.Client.Properties;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Model;

namespace EVMETOR.FOOD.Client.Modules
{
    /// <summary>
    /// 客户销售汇总
    /// </summary>
    public class FrmWsmCusSalerSumary : FrmRptQuery
    {
        private System.ComponentModel.IContainer components = null;

        #region 重载由Windows窗体设计器生成的代码

        /// <summary> 
        /// 清理所有正在使用的资源。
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ucscCustomerArea = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucscSupcustNo = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucscbranch = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.lbtrans = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.cbbTransNo = new EVMETOR.Renbenor.ExControls.ComboBoxEx(this.components);
            this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucscitemNo = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucscclsNo = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.ucscclsNo);
            this.pnlCondition.Controls.Add(this.ucscitemNo);
            this.pnlCondition.Controls.Add(this.ucscCustomerArea);
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.cbbTransNo);
            this.pnlCondition.Controls.Add(this.lbtrans);
            this.pnlCondition.Controls.Add(this.ucscbranch);
            this.pnlCondition.Controls.Add(this.ucscSupcustNo);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Size = new System.Drawing.Size(1019, 113);
            this.pnlCondition.Controls.SetChildIndex(this.btnExtQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscSupcustNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscbranch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lbtrans, 0);
            this.pnlCondition.Controls.SetChildIndex(this.cbbTransNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscCustomerArea, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscitemNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscclsNo, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Size = new System.Drawing.Size(1019, 419);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(483, 82);
            this.btnSearch.Size = new System.Drawing.Size(61, 24);
            // 
            // btnExtQuery
            // 
            this.btnExtQuery.Location = new System.Drawing.Point(744, 52);
            // 
            // ucscCustomerArea
            // 
            this.ucscCustomerArea.BackValue = null;
            this.ucscCustomerArea.CtlWidth = 80;
            this.ucscCustomerArea.isButtonEnable = true;
            this.ucscCustomerArea.isEnable = true;
            this.ucscCustomerArea.Location = new System.Drawing.Point(184, 55);
            this.ucscCustomerArea.MuteChoose = false;
            this.ucscCustomerArea.Name = "ucscCustomerArea";
            this.ucscCustomerArea.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.frmExArea;
            this.ucscCustomerArea.Size = new System.Drawing.Size(179, 23);
            this.ucscCustomerArea.TabIndex = 90;
            this.ucscCustomerArea.Title = "区    域:";
            this.ucscCustomerArea.TitleIsVisble = true;
            this.ucscCustomerArea.Value = "";
            // 
            // ucscSupcustNo
            // 
            this.ucscSupcustNo.BackValue = null;
            this.ucscSupcustNo.CtlWidth = 80;
            this.ucscSupcustNo.isButtonEnable = true;
            this.ucscSupcustNo.isEnable = true;
            this.ucscSupcustNo.Location = new System.Drawing.Point(184, 29);
            this.ucscSupcustNo.MuteChoose = false;
            this.ucscSupcustNo.Name = "ucscSupcustNo";
            this.ucscSupcustNo.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.Customer;
            this.ucscSupcustNo.Size = new System.Drawing.Size(179, 23);
            this.ucscSupcustNo.TabIndex = 89;
            this.ucscSupcustNo.Title = "客    户:";
            this.ucscSupcustNo.TitleIsVisble = true;
            this.ucscSupcustNo.Value = "";
            // 
            // ucdtStart
            // 
            this.ucdtStart.CtlWidth = 100;
            this.ucdtStart.CustomFormat = "yyyy-MM-dd";
            this.ucdtStart.DateValue = new System.DateTime(2011, 10, 9, 0, 0, 0, 0);
            this.ucdtStart.EndDate = false;
            this.ucdtStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtStart.IsEnable = true;
            this.ucdtStart.Location = new System.Drawing.Point(16, 29);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(180, 21);
            this.ucdtStart.TabIndex = 86;
            this.ucdtStart.Title = "开始日期:";
            // 
            // ucscbranch
            // 
            this.ucscbranch.BackValue = null;
            this.ucscbranch.CtlWidth = 80;
            this.ucscbranch.isButtonEnable = true;
            this.ucscbranch.isEnable = true;
            this.ucscbranch.Location = new System.Drawing.Point(365, 30);
            this.ucscbranch.MuteChoose = false;
            this.ucscbranch.Name = "ucscbranch";
            this.ucscbranch.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.frmExBranch;
            this.ucscbranch.Size = new System.Drawing.Size(179, 23);
            this.ucscbranch.TabIndex = 91;
            this.ucscbranch.Title = "仓    库:";
            this.ucscbranch.TitleIsVisble = true;
            this.ucscbranch.Value = "";
            // 
            // lbtrans
            // 
            this.lbtrans.AutoSize = true;
            this.lbtrans.BackColor = System.Drawing.Color.Transparent;
            this.lbtrans.Location = new System.Drawing.Point(371, 59);
            this.lbtrans.Name = "lbtrans";
            this.lbtrans.Size = new System.Drawing.Size(59, 12);
            this.lbtrans.TabIndex = 92;
            this.lbtrans.Text = "单据类型:";
            this.lbtrans.UserProperty = "";
            // 
            // cbbTransNo
            // 
            this.cbbTransNo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbTransNo.FormattingEnabled = true;
            this.cbbTransNo.Items.AddRange(new object[] {
            "全部",
            "销售",
            "退货"});
            this.cbbTransNo.Location = new System.Drawing.Point(430, 56);
            this.cbbTransNo.Name = "cbbTransNo";
            this.cbbTransNo.Size = new System.Drawing.Size(114, 20);
            this.cbbTransNo.TabIndex = 93;
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 100;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
            this.ucdtEnd.DateValue = new System.DateTime(2011, 11, 27, 23, 59, 43, 0);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(16, 55);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(200, 22);
            this.ucdtEnd.TabIndex = 94;
            this.ucdtEnd.Title = "结束日期:";
            // 
            // ucscitemNo
            // 
            this.ucscitemNo.BackValue = null;
            this.ucscitemNo.CtlWidth = 80;
            this.ucscitemNo.isButtonEnable = true;
            this.ucscitemNo.isEnable = true;
            this.ucscitemNo.Location = new System.Drawing.Point(17, 83);
            this.ucscitemNo.MuteChoose = false;
            this.ucscitemNo.Name = "ucscitemNo";
            this.ucscitemNo.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.frmExItem;
            this.ucscitemNo.Size = new System.Drawing.Size(179, 23);
            this.ucscitemNo.TabIndex = 97;
            this.ucscitemNo.Title = "货    号:";
            this.ucscitemNo.TitleIsVisble = true;
            this.ucscitemNo.Value = "";
            // 
            // ucscclsNo
            // 
            this.ucscclsNo.BackValue = null;
            this.ucscclsNo.CtlWidth = 80;
            this.ucscclsNo.isButtonEnable = true;
            this.ucscclsNo.isEnable = true;
            this.ucscclsNo.Location = new System.Drawing.Point(226, 83);
            this.ucscclsNo.MuteChoose = false;
            this.ucscclsNo.Name = "ucscclsNo";
            this.ucscclsNo.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.frmExItemCls;
            this.ucscclsNo.Size = new System.Drawing.Size(178, 23);
            this.ucscclsNo.TabIndex = 98;
            this.ucscclsNo.Title = "类    别:";
            this.ucscclsNo.TitleIsVisble = true;
            this.ucscclsNo.Value = "";
            // 
            // FrmWsmCusSalerSumary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmWsmCusSalerSumary";
            this.Text = "客户销售汇总";
            this.pnlCondition.ResumeLayout(false);
            this.pnlCondition.PerformLayout();
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private UControls.UCSearchCode ucscCustomerArea;
        private UControls.UCSearchCode ucscSupcustNo;
        private UCDateTime ucdtStart;
        private UControls.UCSearchCode ucscbranch;
        private ComboBoxEx cbbTransNo;
        private LabelEx lbtrans;
        private UCDateTime ucdtEnd;
        private UControls.UCSearchCode ucscitemNo;
        private UControls.UCSearchCode ucscclsNo; 
        #endregion

        public FrmWsmCusSalerSumary()
        {
            InitializeComponent();
        }

        protected override void InitGridViewColumns()
        {
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("order_man", "业务员编码", 80);
            dgvSearch.Add("oper_name", "业务员", 80);
            dgvSearch.Add("supcust_no", "客户编码", 80);
            dgvSearch.Add("sup_name", "客户名称", 100);
            // The numeric columns from here on are right-aligned and use quantity or
            // detailed-currency formatting, by kind.
            dgvSearch.Add("real_qty", "销售数量", 100, AlignmentMethod.Right, true, GlobalFormatType.Quantity);
            dgvSearch.Add("real_amt", "销售金额", 100, AlignmentMethod.Right, true, GlobalFormatType.CurrencyDetail);
            dgvSearch.Add("return_qty", "退货数量", 100, AlignmentMethod.Right, true, GlobalFormatType.Quantity);
            dgvSearch.Add("return_amt", "退货金额", 100, AlignmentMethod.Right, true, GlobalFormatType.CurrencyDetail);
            dgvSearch.Add("send_qty", "赠送数量", 100, AlignmentMethod.Right, true, GlobalFormatType.Quantity);
            dgvSearch.Add("send_amt", "赠送金额", 100, AlignmentMethod.Right, true, GlobalFormatType.CurrencyDetail);
            dgvSearch.Add("sub_qty", "小计数量", 100, AlignmentMethod.Right, true, GlobalFormatType.Quantity);
            dgvSearch.Add("sub_amt", "小计金额", 100, AlignmentMethod.Right, true, GlobalFormatType.CurrencyDetail);
            dgvSearch.Add("tax_amt", "税额", 100, AlignmentMethod.Right, true, GlobalFormatType.CurrencyDetail);
            dgvSearch.Add("notax_amt", "不含税销售金额", 100, AlignmentMethod.Right, true, GlobalFormatType.CurrencyDetail);
            SetDataGridViewColumns(dgvSearch, this.Name);
        }

        protected override void InitControls()
        {
            // The look-back length comes from the Report_Query_day system parameter, which
            // defaults to "30". With 30, a run on the 31st of a month puts the start on the 1st,
            // at midnight.
            int qDay = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-qDay);
            // DateTime.Today has no time part, so the end value is midnight as well.
            ucdtEnd.DateValue = DateTime.Today;
            // Index 0 is "全部" in the designer's item order, so a fresh form queries all document
            // types.
            cbbTransNo.SelectedIndex = 0;
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity qpEntity = new SheetQueryParamsEntity();
            // Dates are passed as DateTime.ToString() text, whose format depends on the current
            // culture.
            qpEntity.BeginDate = ucdtStart.DateValue.ToString();
            qpEntity.EndDate = ucdtEnd.DateValue.ToString();
            // A blank or all-space branch becomes "%"; otherwise the trimmed code is used. The
            // customer, area, item and class filters below follow the same rule.
            if (ucscbranch.Value.Trim() == "")
            {
                qpEntity.BranchNo = "%";
            }
            else
            {
                qpEntity.BranchNo = ucscbranch.Value.Trim(); ;
            }
            if (ucscSupcustNo.Value.Trim() == string.Empty)
            {
                qpEntity.CustomerNo = "%";
            }
            else
            {
                qpEntity.CustomerNo = ucscSupcustNo.Value.Trim();
            }
            // The combo is a drop-down list, so once InitControls has selected an item its text is
            // one of its three items. "全部" maps to "%", "销售" maps to "SO", and anything else,
            // which is "退货", maps to "RI".
            if (cbbTransNo.Text.Trim() == "全部")
            {
                qpEntity.TransNo = "%";
            }
            else if (cbbTransNo.Text.Trim() == "销售")
            {
                qpEntity.TransNo = "SO";
            }
            else
            {
                qpEntity.TransNo = "RI";
            }
            if (ucscCustomerArea.Value.Trim() == string.Empty)
            {
                qpEntity.CustomerArea = "%";
            }
            else
            {
                qpEntity.CustomerArea = ucscCustomerArea.Value.Trim();
            }
            if (ucscitemNo.Value.Trim() == string.Empty)
            {
                qpEntity.ItemNo = "%";
            }
            else
            {
                qpEntity.ItemNo = ucscitemNo.Value.Trim();
            }
            if (ucscclsNo.Value.Trim() == string.Empty)
            {
                qpEntity.ItemClsNo = "%";
            }
            else
            {
                qpEntity.ItemClsNo = ucscclsNo.Value.Trim();
            }
            return qpEntity;
        }

    }
}
