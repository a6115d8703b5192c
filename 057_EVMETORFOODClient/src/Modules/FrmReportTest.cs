/*
 * Defines a paged item lookup screen that filters on a single item number typed into a text box.
 * Its FrmRptQuery overrides set the grid columns and page size, place the search button, and turn
 * the text box value into the query filter entity.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EVMETOR.FOOD.Client.Modules
{
    public class FrmReportTest : FormBase.FrmRptQuery
    {
        private System.ComponentModel.IContainer components;

        public FrmReportTest()
        {
            InitializeComponent();
        }
        private EVMETOR.FOOD.Client.UControls.UCTextView ucItemNo;

        protected override void InitControls()
        {
            // This position differs from the (426, 36) that InitializeComponent assigns, so
            // whichever of the two runs later decides where the button sits.
            btnSearch.Location = new Point(593, 53);
        }

        protected override void InitGridViewColumns()
        {
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("item_no", "货号", 80);
            dgvSearch.Add("item_name", "品名", 200);
            dgvSearch.Add("main_supcust", "供应商", 200);
            dgvSearch.Add("item_subno", "简码", 100);
            dgvSearch.Add("item_subname", "简码名称", 200);
            // The extra arguments right-align the value and format it as an amount; the price
            // column below repeats the same settings.
            dgvSearch.Add("base_price", "批发价", 100, EVMETOR.ExControls.AlignmentMethod.Right, true, EVMETOR.ExControls.GlobalFormatType.Amount, EVMETOR.ExControls.PriceGrantType.BasePriceNoGrant);
            dgvSearch.Add("item_clsno", "类别编码", 100);
            dgvSearch.Add("item_brand", "品牌编码", 100);
            dgvSearch.Add("unit_no", "单位", 100);
            dgvSearch.Add("price", "价格", 100, EVMETOR.ExControls.AlignmentMethod.Right, true, EVMETOR.ExControls.GlobalFormatType.Amount, EVMETOR.ExControls.PriceGrantType.BasePriceNoGrant);
            // With paging on, a result of 120 rows shows as three pages of 50, 50 and 20.
            dgvSearch.PageSize = 50;//控制每页显示的条数
            dgvSearch.AllowPaging = true;
            SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Only ItemNo is set, so every other filter field keeps the entity's default.
            return new SheetQueryParamsEntity()
            {
                ItemNo = ucItemNo.Value.Trim()
            };
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ucItemNo = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.ucItemNo);
            this.pnlCondition.Controls.SetChildIndex(this.btnExtQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucItemNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(426, 36);
            // 
            // btnExtQuery
            // 
            this.btnExtQuery.Location = new System.Drawing.Point(744, 52);
            // 
            // ucItemNo
            // 
            this.ucItemNo.ByteCount = 20000;
            this.ucItemNo.CtlWidth = 124;
            this.ucItemNo.isReadOnly = false;
            this.ucItemNo.Location = new System.Drawing.Point(23, 36);
            this.ucItemNo.Name = "ucItemNo";
            this.ucItemNo.PasswordChar = '\0';
            this.ucItemNo.Size = new System.Drawing.Size(194, 22);
            this.ucItemNo.TabIndex = 90;
            this.ucItemNo.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
            this.ucItemNo.Title = "货  号:";
            this.ucItemNo.txtEnabled = true;
            this.ucItemNo.Value = "";
            // 
            // FrmReportTest
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmReportTest";
            this.Text = "FrmReportTest";
            this.pnlCondition.ResumeLayout(false);
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
