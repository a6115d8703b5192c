/*
 * Query form for stock totals per warehouse and item class, derived from FrmRptQuery.
 * InitGridViewColumns lays out quantity and amount columns, InitControls shows the base form's
 * extra query button, and GetSqlWhereCondtions turns the class and warehouse pickers into prefix
 * patterns. No date filter is built, so this form supplies no date range to the report.
 */
using System.Windows.Forms;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public class FrmStmBigClsSumary : Client.FormBase.FrmRptQuery
    {
        private System.ComponentModel.IContainer components;
        private UControls.UCSearchCode ucscClsNo;
        private UControls.UCSearchCode ucBranchNo;

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent here never assigns components, so it stays null and only the
            // base Dispose runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 窗体设计部分
        private void InitializeComponent()
        {
            this.ucscClsNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucBranchNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.ucBranchNo);
            this.pnlCondition.Controls.Add(this.ucscClsNo);
            this.pnlCondition.Size = new System.Drawing.Size(1019, 58);
            this.pnlCondition.Controls.SetChildIndex(this.btnExtQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscClsNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucBranchNo, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Size = new System.Drawing.Size(1019, 474);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            // 
            // pnlContent
            // 
            // 
            // dgvSearch
            // 
            // 
            // lblListTitle
            // 
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(379, 29);
            this.btnSearch.Size = new System.Drawing.Size(62, 23);
            // 
            // btnExtQuery
            // 
            this.btnExtQuery.Location = new System.Drawing.Point(744, 52);
            // 
            // ucscClsNo
            // 
            this.ucscClsNo.BackValue = null;
            this.ucscClsNo.CodeName = null;
            this.ucscClsNo.CtlWidth = 80;
            this.ucscClsNo.isButtonEnable = true;
            this.ucscClsNo.isEnable = true;
            this.ucscClsNo.Location = new System.Drawing.Point(11, 29);
            this.ucscClsNo.MuteChoose = false;
            this.ucscClsNo.Name = "ucscClsNo";
            this.ucscClsNo.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.Item_Cls4;
            this.ucscClsNo.ShowName = false;
            this.ucscClsNo.Size = new System.Drawing.Size(178, 23);
            this.ucscClsNo.TabIndex = 91;
            this.ucscClsNo.Title = "类    别:";
            this.ucscClsNo.TitleIsVisble = true;
            this.ucscClsNo.Value = "";
            // 
            // ucBranchNo
            // 
            this.ucBranchNo.BackValue = null;
            this.ucBranchNo.CodeName = null;
            this.ucBranchNo.CtlWidth = 80;
            this.ucBranchNo.isButtonEnable = true;
            this.ucBranchNo.isEnable = true;
            this.ucBranchNo.Location = new System.Drawing.Point(195, 29);
            this.ucBranchNo.MuteChoose = false;
            this.ucBranchNo.Name = "ucBranchNo";
            this.ucBranchNo.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.Branch_HandleNoChain;
            this.ucBranchNo.ShowName = false;
            this.ucBranchNo.Size = new System.Drawing.Size(178, 23);
            this.ucBranchNo.TabIndex = 103;
            this.ucBranchNo.Title = "仓    库:";
            this.ucBranchNo.TitleIsVisble = true;
            this.ucBranchNo.Value = "";
            // 
            // FrmStmBigClsSumary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmStmBigClsSumary";
            this.Text = "商品销售流水";
            this.pnlCondition.ResumeLayout(false);
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        public FrmStmBigClsSumary()
        {
            InitializeComponent();
            // This runs after InitializeComponent and replaces the caption set there.
            this.Text = "大类库存汇总";
        }


        #region 调用基础方法
        protected override void InitGridViewColumns()
        {
            this.dgvSearch.ListColumn.Clear();
            dgvSearch.Add("branch_clsno", "区域", 60);
            dgvSearch.Add("branch_no", "仓库编码", 100);
            dgvSearch.Add("branch_name", "仓库名称", 100);
            dgvSearch.Add("item_clsno", "类别编号", 100);
            dgvSearch.Add("item_clsname", "类别名称", 100);
            dgvSearch.Add("stock_qty", "库存数量", 100, EVMETOR.ExControls.AlignmentMethod.MiddleRight, true, EVMETOR.ExControls.GlobalFormatType.Custom_0, EVMETOR.ExControls.PriceGrantType.Property_qty_1);
            dgvSearch.Add("stock_amt", "成本金额", 100, EVMETOR.ExControls.AlignmentMethod.MiddleRight, true, EVMETOR.ExControls.GlobalFormatType.Custom_2, EVMETOR.ExControls.PriceGrantType.Property_amt_2);
            dgvSearch.Add("notax_amt", "不含税成本金额", 100, EVMETOR.ExControls.AlignmentMethod.MiddleRight, true, EVMETOR.ExControls.GlobalFormatType.Custom_2, EVMETOR.ExControls.PriceGrantType.Property_amt_2);
            dgvSearch.Add("stock_diff", "进销差价金额", 100, EVMETOR.ExControls.AlignmentMethod.MiddleRight, true, EVMETOR.ExControls.GlobalFormatType.Custom_2, EVMETOR.ExControls.PriceGrantType.Property_amt_1);
            dgvSearch.Add("stock_sale", "库存售价金额", 100, EVMETOR.ExControls.AlignmentMethod.MiddleRight, true, EVMETOR.ExControls.GlobalFormatType.Custom_2, EVMETOR.ExControls.PriceGrantType.Property_amt_3);

            this.SetDataGridViewColumns(this.dgvSearch, this.Name, 1);
        }

        protected override void InitControls()
        {
            // btnExtQuery comes from the base form, and this form turns it on here after the
            // designer has placed it.
            this.btnExtQuery.Visible = true;
        }

        protected override Model.SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // A trailing % is added to each trimmed code, so a blank picker yields "%" and a
            // chosen class such as "01" yields "01%", a prefix-style pattern.
            return new Model.SheetQueryParamsEntity()
            {
                ItemClsNo = ucscClsNo.Value.Trim() + "%",
                BranchNo = ucBranchNo.Value.Trim() + "%",
            };
        }
        #endregion

    }
}
