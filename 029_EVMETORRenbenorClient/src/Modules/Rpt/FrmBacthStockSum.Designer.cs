using EVMETOR.Renbenor.ExControls;
using LabelEx = EVMETOR.Win.Controls.LabelEx;
using EVMETOR.Renbenor.Client.UControls;
using System.ComponentModel;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    partial class FrmBacthStockSum
    {
        #region 'Windows Form 设计器生成的代码'
        private UCSearchCode ucSearchNo;
        private LabelEx labelEx1;
        private TextBoxEx txtBatchNo;
        private UCSearchCode ucBranchNo;
        private UCSearchCode ucscBrand;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

     
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            this.ucSearchNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.labelEx1 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtBatchNo = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.ucBranchNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucscBrand = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.ucscBrand);
            this.pnlCondition.Controls.Add(this.ucBranchNo);
            this.pnlCondition.Controls.Add(this.txtBatchNo);
            this.pnlCondition.Controls.Add(this.labelEx1);
            this.pnlCondition.Controls.Add(this.ucSearchNo);
            this.pnlCondition.Size = new System.Drawing.Size(1019, 80);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnExtQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucSearchNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.labelEx1, 0);
            this.pnlCondition.Controls.SetChildIndex(this.txtBatchNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucBranchNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscBrand, 0);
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
            this.btnSearch.Location = new System.Drawing.Point(818, 35);
            // 
            // btnExtQuery
            //
            this.btnExtQuery.Location = new System.Drawing.Point(919, 29);
            // 
            // ucSearchNo
            // 
            this.ucSearchNo.BackValue = null;
            this.ucSearchNo.CodeName = null;
            this.ucSearchNo.CtlWidth = 100;
            this.ucSearchNo.isButtonEnable = true;
            this.ucSearchNo.isEnable = true;
            this.ucSearchNo.Location = new System.Drawing.Point(11, 35);
            this.ucSearchNo.MuteChoose = false;
            this.ucSearchNo.Name = "ucSearchNo";
            this.ucSearchNo.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.Item;
            this.ucSearchNo.ShowName = false;
            this.ucSearchNo.Size = new System.Drawing.Size(200, 23);
            this.ucSearchNo.TabIndex = 92;
            this.ucSearchNo.Title = "货  号:";
            this.ucSearchNo.TitleIsVisble = true;
            this.ucSearchNo.Value = "";
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Location = new System.Drawing.Point(217, 40);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(47, 12);
            this.labelEx1.TabIndex = 93;
            this.labelEx1.Text = "批次号:";
            this.labelEx1.UserProperty = "";
            // 
            // txtBatchNo
            // 
            this.txtBatchNo.Location = new System.Drawing.Point(270, 35);
            this.txtBatchNo.Name = "txtBatchNo";
            this.txtBatchNo.Size = new System.Drawing.Size(130, 21);
            this.txtBatchNo.TabIndex = 94;
            // 
            // ucBranchNo
            // 
            this.ucBranchNo.BackValue = null;
            this.ucBranchNo.CodeName = null;
            this.ucBranchNo.CtlWidth = 100;
            this.ucBranchNo.isButtonEnable = false;
            this.ucBranchNo.isEnable = false;
            this.ucBranchNo.Location = new System.Drawing.Point(406, 35);
            this.ucBranchNo.MuteChoose = false;
            this.ucBranchNo.Name = "ucBranchNo";
            this.ucBranchNo.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.SlsmanBranch;
            this.ucBranchNo.ShowName = false;
            this.ucBranchNo.Size = new System.Drawing.Size(200, 23);
            this.ucBranchNo.TabIndex = 95;
            this.ucBranchNo.Title = "仓  库:";
            this.ucBranchNo.TitleIsVisble = true;
            this.ucBranchNo.Value = "";
            // 
            // ucscBrand
            // 
            this.ucscBrand.BackValue = null;
            this.ucscBrand.CodeName = null;
            this.ucscBrand.CtlWidth = 100;
            this.ucscBrand.isButtonEnable = true;
            this.ucscBrand.isEnable = true;
            this.ucscBrand.Location = new System.Drawing.Point(612, 35);
            this.ucscBrand.MuteChoose = false;
            this.ucscBrand.Name = "ucscBrand";
            this.ucscBrand.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.ItemBrand;
            this.ucscBrand.ShowName = false;
            this.ucscBrand.Size = new System.Drawing.Size(200, 23);
            this.ucscBrand.TabIndex = 96;
            this.ucscBrand.Title = "品   牌:";
            this.ucscBrand.TitleIsVisble = true;
            this.ucscBrand.Value = "";
            // 
            // FrmBacthStockSum
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmBacthStockSum";
            this.Text = "FrmBacthStockSum";
            this.pnlCondition.ResumeLayout(false);
            this.pnlCondition.PerformLayout();
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
