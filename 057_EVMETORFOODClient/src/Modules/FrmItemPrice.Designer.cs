namespace EVMETOR.FOOD.Client.Modules
{
    partial class FrmItemPrice
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ucSearchCls = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
          
           
            this.ucSearchNo = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucSearchBrand = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.ucSearchBrand);
            this.pnlCondition.Controls.Add(this.ucSearchCls);
           
            this.pnlCondition.Controls.Add(this.ucSearchNo);
            this.pnlCondition.Size = new System.Drawing.Size(1019, 64);
            this.pnlCondition.Controls.SetChildIndex(this.btnExtQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucSearchNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucSearchCls, 0);
            
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucSearchBrand, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Size = new System.Drawing.Size(1019, 468);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            // 
            // lblListTitle
            // 
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(560, 29);
            this.btnSearch.Size = new System.Drawing.Size(62, 23);
            // 
            // btnExtQuery
            // 
            this.btnExtQuery.Location = new System.Drawing.Point(744, 29);
            // 
            // ucSearchCls
            // 
            this.ucSearchCls.BackValue = null;
            this.ucSearchCls.CtlWidth = 80;
            this.ucSearchCls.isButtonEnable = true;
            this.ucSearchCls.isEnable = true;
            this.ucSearchCls.Location = new System.Drawing.Point(11, 29);
            this.ucSearchCls.MuteChoose = false;
            this.ucSearchCls.Name = "ucSearchCls";
            this.ucSearchCls.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.Cls;
            this.ucSearchCls.Size = new System.Drawing.Size(177, 23);
            this.ucSearchCls.TabIndex = 98;
            this.ucSearchCls.Title = "类    别:";
            this.ucSearchCls.TitleIsVisble = true;
            this.ucSearchCls.Value = "";
            // 
            // ucSearchNo
            // 
            this.ucSearchNo.BackValue = null;
            this.ucSearchNo.CtlWidth = 80;
            this.ucSearchNo.isButtonEnable = true;
            this.ucSearchNo.isEnable = true;
            this.ucSearchNo.Location = new System.Drawing.Point(375, 29);
            this.ucSearchNo.MuteChoose = false;
            this.ucSearchNo.Name = "ucSearchNo";
            this.ucSearchNo.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.ItemNo;
            this.ucSearchNo.Size = new System.Drawing.Size(178, 23);
            this.ucSearchNo.TabIndex = 97;
            this.ucSearchNo.Title = "货    号:";
            this.ucSearchNo.TitleIsVisble = true;
            this.ucSearchNo.Value = "";
            // 
            // ucSearchBrand
            // 
            this.ucSearchBrand.BackValue = null;
            this.ucSearchBrand.CtlWidth = 80;
            this.ucSearchBrand.isButtonEnable = false;
            this.ucSearchBrand.isEnable = true;
            this.ucSearchBrand.Location = new System.Drawing.Point(188, 29);
            this.ucSearchBrand.MuteChoose = false;
            this.ucSearchBrand.Name = "ucSearchBrand";
            this.ucSearchBrand.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.ItemNo;
            this.ucSearchBrand.Size = new System.Drawing.Size(180, 25);
            this.ucSearchBrand.TabIndex = 99;
            this.ucSearchBrand.Title = "品    牌:";
            this.ucSearchBrand.TitleIsVisble = true;
            this.ucSearchBrand.Value = "";
            // 
            // FrmItemPrice
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmItemPrice";
            this.Text = "客户销售汇总";
            this.pnlCondition.ResumeLayout(false);
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
