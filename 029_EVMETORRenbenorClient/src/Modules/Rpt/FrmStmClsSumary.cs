/*
 * Lists stock per warehouse and item category as a report query form built on FrmRptQuery. A
 * category picker and a warehouse picker sit on the inherited condition panel. InitGridViewColumns
 * defines the code and name columns, a quantity column and four amount columns, each amount column
 * tagged with its own PriceGrantType, and it sets grouping and merging by warehouse.
 * GetSqlWhereCondtions turns both picker values into prefix patterns, and InitControls shows the
 * extended-query button.
 */
#region Using Directives

using System;

using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;

using PriceGrantType = EVMETOR.ExControls.PriceGrantType;

using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Client.UControls;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Common;

#endregion

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    /// <summary>
    /// FrmStmClsSumary 的摘要说明。
    /// </summary>
    /// <remarks>
    /// </remarks>
    public class FrmStmClsSumary : FrmRptQuery
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private UCSearchCode ucscClsNo;
        private UCSearchCode ucBranchNo;

        public FrmStmClsSumary()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
            // This overrides the caption assigned in InitializeComponent.
            Text = "库存类别汇总";
        }


        /// <summary>
        /// 初始化GridView 数据列
        /// </summary>
        protected override void InitGridViewColumns()
        {
            dgvSearch.ListColumn.Clear();

            dgvSearch.Add("branch_clsno", "区域", 60);
            dgvSearch.Add("branch_no", "仓库编码", 100);
            dgvSearch.Add("branch_name", "仓库名称", 100);
            dgvSearch.Add("item_clsno", "类别编号", 100);
            dgvSearch.Add("item_clsname", "类别名称", 100);
            // Quantity uses the Quantity format, while the amount columns use Money. The tags
            // differ: Cost for both cost columns, Sale for the price difference and Whole for sale
            // value.
            dgvSearch.Add("stock_qty", "库存数量", 100,
                         AlignmentMethod.Right, true, GlobalFormatType.Quantity, PriceGrantType.None);
            dgvSearch.Add("stock_amt", "成本金额", 100,
                         AlignmentMethod.Right, true, GlobalFormatType.Money, PriceGrantType.Cost);
            dgvSearch.Add("notax_amt", "不含税成本金额", 100,
                         AlignmentMethod.Right, true, GlobalFormatType.Money, PriceGrantType.Cost);
            dgvSearch.Add("stock_diff", "进销差价金额", 100,
                         AlignmentMethod.Right, true, GlobalFormatType.Money, PriceGrantType.Sale);
            dgvSearch.Add("stock_sale", "库存售价金额", 100,
                         AlignmentMethod.Right, true, GlobalFormatType.Money, PriceGrantType.Whole);
            // These use the same field names given to Add above, and they are assigned before
            // SetDataGridViewColumns runs.
            GroupColumns = new[] {"branch_no" };
            MergeColumns = new[] {"branch_no", "branch_name" };

            SetDataGridViewColumns(dgvSearch, Name, 1);
        }

        protected override void InitControls()
        {
           
            // InitializeComponent positions the inherited extended-query button but never sets its
            // visibility; that is done only here.
            btnExtQuery.Visible = true;
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Appending '%' makes each value a prefix pattern. Category "01" gives "01%", and an
            // empty picker gives just "%", the pattern matching any code.
            return new SheetQueryParamsEntity
                        {
                            ItemClsNo = ucscClsNo.Value.Trim() + '%',
                            BranchNo = ucBranchNo.Value.Trim() + '%'
                        };
        }
        #region 组件设计器生成的代码
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // This form never assigns components, so the null check keeps disposal limited to the
            // base class.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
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
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            this.btnSearch.Location = new System.Drawing.Point(388, 28);
            this.btnSearch.Size = new System.Drawing.Size(62, 23);
            this.btnExtQuery.Location = new System.Drawing.Point(744, 52);
            // 
            // ucscClsNo
            // 
            this.ucscClsNo.BackValue = null;
            this.ucscClsNo.CodeName = null;
            this.ucscClsNo.CtlWidth = 80;
            this.ucscClsNo.isButtonEnable = true;
            this.ucscClsNo.isEnable = true;
            this.ucscClsNo.Location = new System.Drawing.Point(20, 28);
            this.ucscClsNo.MuteChoose = false;
            this.ucscClsNo.Name = "ucscClsNo";
            this.ucscClsNo.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.Category;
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
            this.ucBranchNo.Location = new System.Drawing.Point(204, 28);
            this.ucBranchNo.MuteChoose = false;
            this.ucBranchNo.Name = "ucBranchNo";
            this.ucBranchNo.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.Branch;
            this.ucBranchNo.ShowName = false;
            this.ucBranchNo.Size = new System.Drawing.Size(178, 23);
            this.ucBranchNo.TabIndex = 103;
            this.ucBranchNo.Title = "仓    库:";
            this.ucBranchNo.TitleIsVisble = true;
            this.ucBranchNo.Value = "";
            // 
            // FrmStmClsSumary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmStmClsSumary";
            this.Text = "商品销售流水";
            this.pnlCondition.ResumeLayout(false);
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion 
    }
}
