/*
 * Shows a report query form that sums sales by customer, with the same sales, return, gift,
 * subtotal and tax columns as the brand summary. The user filters by date range, warehouse,
 * customer, document type and customer area. FrmRptQuery calls into three overrides: one for the
 * grid columns, one for the default dates and document type, and one that builds a
 * SheetQueryParamsEntity. In that entity, a blank field becomes '%' and the document type becomes
 * '%', "SO" or "RI". InitControls also shrinks the filter panel on narrow screens.
 */
namespace EVMETOR.FOOD.Client.Modules
{
    using EVMETOR.FOOD.BLL;
    using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
    using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
    using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
    using LabelEx = EVMETOR.Win.Controls.LabelEx;
    using EVMETOR.FOOD.Client.FormBase;
    using EVMETOR.FOOD.Client.UControls;
    using EVMETOR.FOOD.Common;
    using EVMETOR.Renbenor.ExControls;
    using EVMETOR.FOOD.Model;
    using EVMETOR.Renbenor.Util;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class FrmWsmCusSaleSumary : FrmRptQuery
    {
        /// <summary>
        /// Owns the label and combo box, which are built with it, so Dispose releases them.
        /// </summary>
        private IContainer components;
        private UCSearchCode ucscCustomerArea;
        private UCSearchCode ucscSupcustNo;
        private UCDateTime ucdtStart;
        private UCSearchCode ucscbranch;
        private ComboBoxEx cbbTransNo;
        private LabelEx lbtrans;
        private UCDateTime ucdtEnd;

        public FrmWsmCusSaleSumary()
        {
            this.InitializeComponent();
        }

        protected override void InitGridViewColumns()
        {
            // Clears existing columns first so that repeated calls do not duplicate them. The
            // first two columns identify the customer, and the rest are quantity and amount
            // totals.
            this.dgvSearch.ListColumn.Clear();
            this.dgvSearch.Add("supcust_no", "客户编码", 80);
            this.dgvSearch.Add("sup_name", "客户名称", 100);
            this.dgvSearch.Add("real_qty", "销售数量", 100, AlignmentMethod.centerAlignment, true, GlobalFormatType.数量显示, PriceGrantType.None);
            this.dgvSearch.Add("real_amt", "销售金额", 100, AlignmentMethod.centerAlignment, true, GlobalFormatType.金额显示, PriceGrantType.None);
            this.dgvSearch.Add("return_qty", "退货数量", 100, AlignmentMethod.centerAlignment, true, GlobalFormatType.数量显示, PriceGrantType.None);
            this.dgvSearch.Add("return_amt", "退货金额", 100, AlignmentMethod.centerAlignment, true, GlobalFormatType.金额显示, PriceGrantType.None);
            this.dgvSearch.Add("send_qty", "赠送数量", 100, AlignmentMethod.centerAlignment, true, GlobalFormatType.数量显示, PriceGrantType.None);
            this.dgvSearch.Add("send_amt", "赠送金额", 100, AlignmentMethod.centerAlignment, true, GlobalFormatType.金额显示, PriceGrantType.None);
            this.dgvSearch.Add("sub_qty", "小计数量", 100, AlignmentMethod.centerAlignment, true, GlobalFormatType.数量显示, PriceGrantType.None);
            this.dgvSearch.Add("sub_amt", "小计金额", 100, AlignmentMethod.centerAlignment, true, GlobalFormatType.金额显示, PriceGrantType.None);
            this.dgvSearch.Add("tax_amt", "税额", 100, AlignmentMethod.centerAlignment, true, GlobalFormatType.金额显示, PriceGrantType.None);
            this.dgvSearch.Add("notax_amt", "不含税销售金额", 100, AlignmentMethod.centerAlignment, true, GlobalFormatType.金额显示, PriceGrantType.None);
            base.SetDataGridViewColumns(this.dgvSearch, base.Name, 1);
        }

        protected override void InitControls()
        {
            // Sets the start date to Report_Query_day days before today, with "30" as the
            // fallback, so 30 gives a 30-day window that ends today.
            int num = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            this.ucdtStart.DateValue = DateTime.Today.AddDays((double) -num);
            this.ucdtEnd.DateValue = DateTime.Today;
            this.cbbTransNo.SelectedIndex = 0;
            // If the primary screen's working area is 0x320 pixels wide or less, the panel height
            // drops from 0x71, the value set in InitializeComponent, to 0x5b. The search button
            // also moves up. Wider screens keep the original layout.
            if (Screen.PrimaryScreen.WorkingArea.Width <= 0x320)
            {
                this.pnlCondition.Size = new Size(0x3fb, 0x5b);
                this.btnSearch.Location = new Point(0x210, 0x35);
            }
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity entity = new SheetQueryParamsEntity();
            // DateTime.ToString() uses the current culture's format for both dates.
            entity.BeginDate = this.ucdtStart.DateValue.ToString();
            entity.EndDate = this.ucdtEnd.DateValue.ToString();
            // A blank filter, checked after trimming, becomes '%', the SQL LIKE match-anything
            // pattern. Any other value is sent trimmed.
            if (this.ucscbranch.Value.Trim() == "")
            {
                entity.BranchNo = "%";
            }
            else
            {
                entity.BranchNo = this.ucscbranch.Value.Trim();
            }
            if (this.ucscSupcustNo.Value.Trim() == string.Empty)
            {
                entity.CustomerNo = "%";
            }
            else
            {
                entity.CustomerNo = this.ucscSupcustNo.Value.Trim();
            }
            // The mapping depends on the item text. The first item gives '%' and the second gives
            // "SO". Anything else, including empty text, gives "RI".
            if (this.cbbTransNo.Text.Trim() == "全部")
            {
                entity.TransNo = "%";
            }
            else if (this.cbbTransNo.Text.Trim() == "销售")
            {
                entity.TransNo = "SO";
            }
            else
            {
                entity.TransNo = "RI";
            }
            // When no area is chosen, the filter is '%', so customers from every area are
            // included.
            if (this.ucscCustomerArea.Value.Trim() == string.Empty)
            {
                entity.CustomerArea = "%";
            }
            else
            {
                entity.CustomerArea = this.ucscCustomerArea.Value.Trim();
            }
            return entity;
        }

        /// <summary>
        /// Disposes the container only on an explicit Dispose (disposing true), then calls the base
        /// form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and positions the filter controls inside pnlCondition, with layout suspended
        /// until the end. The SetChildIndex(…, 0) calls run in order, so ucscCustomerArea ends up
        /// frontmost.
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
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            base.SuspendLayout();
            this.pnlCondition.Controls.Add(this.ucscCustomerArea);
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.cbbTransNo);
            this.pnlCondition.Controls.Add(this.lbtrans);
            this.pnlCondition.Controls.Add(this.ucscbranch);
            this.pnlCondition.Controls.Add(this.ucscSupcustNo);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Size = new Size(0x3fb, 0x71);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscSupcustNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscbranch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lbtrans, 0);
            this.pnlCondition.Controls.SetChildIndex(this.cbbTransNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscCustomerArea, 0);
            this.pnlQuerry.Size = new Size(0x3fb, 0x1a3);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            this.lblListTitle.Location = new Point(1, 0x1a);
            this.btnSearch.Location = new Point(0x20b, 0x37);
            this.btnSearch.Size = new Size(60, 0x17);
            this.ucscCustomerArea.BackValue = null;
            this.ucscCustomerArea.CtlWidth = 90;
            this.ucscCustomerArea.isButtonEnable = true;
            this.ucscCustomerArea.isEnable = true;
            this.ucscCustomerArea.Location = new Point(0xb8, 0x36);
            this.ucscCustomerArea.MuteChoose = false;
            this.ucscCustomerArea.Name = "ucscCustomerArea";
            this.ucscCustomerArea.SearchFlag = SearchCodeFlag.客户区域;
            this.ucscCustomerArea.Size = new Size(0xbb, 0x17);
            this.ucscCustomerArea.TabIndex = 90;
            this.ucscCustomerArea.Title = "区    域:";
            this.ucscCustomerArea.TitleIsVisble = true;
            this.ucscCustomerArea.Value = "";
            this.ucscSupcustNo.BackValue = null;
            this.ucscSupcustNo.CtlWidth = 90;
            this.ucscSupcustNo.isButtonEnable = true;
            this.ucscSupcustNo.isEnable = true;
            this.ucscSupcustNo.Location = new Point(0xb8, 0x1d);
            this.ucscSupcustNo.MuteChoose = false;
            this.ucscSupcustNo.Name = "ucscSupcustNo";
            this.ucscSupcustNo.SearchFlag = SearchCodeFlag.客户;
            this.ucscSupcustNo.Size = new Size(0xbb, 0x17);
            this.ucscSupcustNo.TabIndex = 0x59;
            this.ucscSupcustNo.Title = "客    户:";
            this.ucscSupcustNo.TitleIsVisble = true;
            this.ucscSupcustNo.Value = "";
            this.ucdtStart.CtlWidth = 90;
            this.ucdtStart.CustomFormat = "yyyy-MM-dd";
            this.ucdtStart.DateValue = new DateTime(0x7db, 10, 9, 0, 0, 0, 0);
            this.ucdtStart.EndDate = false;
            this.ucdtStart.Format = DateTimePickerFormat.Custom;
            this.ucdtStart.IsEnable = true;
            this.ucdtStart.Location = new Point(0x10, 0x1d);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new Size(180, 0x15);
            this.ucdtStart.TabIndex = 0x56;
            this.ucdtStart.Title = "开始日期:";
            this.ucscbranch.BackValue = null;
            this.ucscbranch.CtlWidth = 80;
            this.ucscbranch.isButtonEnable = true;
            this.ucscbranch.isEnable = true;
            this.ucscbranch.Location = new Point(0x175, 30);
            this.ucscbranch.MuteChoose = false;
            this.ucscbranch.Name = "ucscbranch";
            this.ucscbranch.SearchFlag = SearchCodeFlag.库房档案;
            this.ucscbranch.Size = new Size(0xb2, 0x17);
            this.ucscbranch.TabIndex = 0x5b;
            this.ucscbranch.Title = "仓    库:";
            this.ucscbranch.TitleIsVisble = true;
            this.ucscbranch.Value = "";
            this.lbtrans.AutoSize = true;
            this.lbtrans.BackColor = Color.Transparent;
            this.lbtrans.Location = new Point(0x17a, 0x3b);
            this.lbtrans.Name = "lbtrans";
            this.lbtrans.Size = new Size(0x3b, 12);
            this.lbtrans.TabIndex = 0x5c;
            this.lbtrans.Text = "单据类型:";
            this.lbtrans.UserProperty = "";
            this.cbbTransNo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbbTransNo.FormattingEnabled = true;
            this.cbbTransNo.Items.AddRange(new object[] { "全部", "销售", "退货" });
            this.cbbTransNo.Location = new Point(0x1b6, 0x39);
            this.cbbTransNo.Name = "cbbTransNo";
            this.cbbTransNo.Size = new Size(80, 20);
            this.cbbTransNo.TabIndex = 0x5d;
            this.ucdtEnd.CtlWidth = 90;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
            this.ucdtEnd.DateValue = new DateTime(0x7db, 11, 0x19, 0x17, 0x3b, 0x3b, 0);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = DateTimePickerFormat.Custom;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new Point(0x10, 0x37);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new Size(200, 0x16);
            this.ucdtEnd.TabIndex = 0x5e;
            this.ucdtEnd.Title = "结束日期:";
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x3fd, 0x219);
            base.Name = "FrmWsmCusSaleSumary";
            this.Text = "客户销售汇总";
            this.pnlCondition.ResumeLayout(false);
            this.pnlCondition.PerformLayout();
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
