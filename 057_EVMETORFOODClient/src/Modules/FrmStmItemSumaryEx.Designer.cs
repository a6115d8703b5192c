using EVMETOR.FOOD.Client.UControls;
using EVMETOR.FOOD.Common;

namespace EVMETOR.FOOD.Client.Modules
{
    partial class FrmStmItemSumaryEx
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.components = new System.ComponentModel.Container();
            this.ucscClsNo = new UCSearchCode();
            this.ucscitemNo = new UCSearchCode();
            this.ucscPPNo = new UCSearchCode();
            this.ucscSupcustNo = new UCSearchCode();
            this.ucBranchNo = new UCSearchCode();
            this.ucscItemSubno = new UCSearchCode();
            this.ucscPlaceNo = new UCSearchCode();
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.ucscPlaceNo);
            this.pnlCondition.Controls.Add(this.ucscItemSubno);
            this.pnlCondition.Controls.Add(this.ucBranchNo);
            this.pnlCondition.Controls.Add(this.ucscSupcustNo);
            this.pnlCondition.Controls.Add(this.ucscPPNo);
            this.pnlCondition.Controls.Add(this.ucscitemNo);
            this.pnlCondition.Controls.Add(this.ucscClsNo);
            this.pnlCondition.Size = new System.Drawing.Size(1019, 128);
            this.pnlCondition.Controls.SetChildIndex(this.btnExtQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscClsNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscitemNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscPPNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscSupcustNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucBranchNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscItemSubno, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscPlaceNo, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Size = new System.Drawing.Size(1019, 404);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            // 
            // lblListTitle
            // 
            this.lblListTitle.Location = new System.Drawing.Point(1, 42);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(525, 93);
            this.btnSearch.Size = new System.Drawing.Size(62, 23);
            // 
            // btnExtQuery
            // 
            this.btnExtQuery.Location = new System.Drawing.Point(744, 52);
            // 
            // ucscClsNo
            // 
            this.ucscClsNo.BackValue = null;
            this.ucscClsNo.CtlWidth = 80;
            this.ucscClsNo.isButtonEnable = true;
            this.ucscClsNo.isEnable = true;
            this.ucscClsNo.Location = new System.Drawing.Point(215, 35);
            this.ucscClsNo.MuteChoose = false;
            this.ucscClsNo.Name = "ucscClsNo";
            this.ucscClsNo.SearchFlag = SearchCodeFlag.ItemCls;
            this.ucscClsNo.Size = new System.Drawing.Size(178, 23);
            this.ucscClsNo.TabIndex = 91;
            this.ucscClsNo.Title = "类    别:";
            this.ucscClsNo.TitleIsVisble = true;
            this.ucscClsNo.Value = "";
            // 
            // ucscitemNo
            // 
            this.ucscitemNo.BackValue = null;
            this.ucscitemNo.CtlWidth = 90;
            this.ucscitemNo.isButtonEnable = true;
            this.ucscitemNo.isEnable = true;
            this.ucscitemNo.Location = new System.Drawing.Point(19, 35);
            this.ucscitemNo.MuteChoose = false;
            this.ucscitemNo.Name = "ucscitemNo";
            this.ucscitemNo.SearchFlag = SearchCodeFlag.Item;
            this.ucscitemNo.Size = new System.Drawing.Size(187, 23);
            this.ucscitemNo.TabIndex = 97;
            this.ucscitemNo.Title = "货    号:";
            this.ucscitemNo.TitleIsVisble = true;
            this.ucscitemNo.Value = "";
            // 
            // ucscPPNo
            // 
            this.ucscPPNo.BackValue = null;
            this.ucscPPNo.CtlWidth = 80;
            this.ucscPPNo.isButtonEnable = true;
            this.ucscPPNo.isEnable = true;
            this.ucscPPNo.Location = new System.Drawing.Point(215, 64);
            this.ucscPPNo.MuteChoose = false;
            this.ucscPPNo.Name = "ucscPPNo";
            this.ucscPPNo.SearchFlag = SearchCodeFlag.Brand;
            this.ucscPPNo.Size = new System.Drawing.Size(178, 23);
            this.ucscPPNo.TabIndex = 98;
            this.ucscPPNo.Title = "品    牌:";
            this.ucscPPNo.TitleIsVisble = true;
            this.ucscPPNo.Value = "";
            // 
            // ucscSupcustNo
            // 
            this.ucscSupcustNo.BackValue = null;
            this.ucscSupcustNo.CtlWidth = 80;
            this.ucscSupcustNo.isButtonEnable = true;
            this.ucscSupcustNo.isEnable = true;
            this.ucscSupcustNo.Location = new System.Drawing.Point(409, 36);
            this.ucscSupcustNo.MuteChoose = false;
            this.ucscSupcustNo.Name = "ucscSupcustNo";
            this.ucscSupcustNo.SearchFlag = SearchCodeFlag.Supcust;
            this.ucscSupcustNo.Size = new System.Drawing.Size(178, 23);
            this.ucscSupcustNo.TabIndex = 99;
            this.ucscSupcustNo.Title = "主供应商:";
            this.ucscSupcustNo.TitleIsVisble = true;
            this.ucscSupcustNo.Value = "";
            // 
            // ucBranchNo
            // 
            this.ucBranchNo.BackValue = null;
            this.ucBranchNo.CtlWidth = 80;
            this.ucBranchNo.isButtonEnable = false;
            this.ucBranchNo.isEnable = false;
            this.ucBranchNo.Location = new System.Drawing.Point(18, 93);
            this.ucBranchNo.MuteChoose = false;
            this.ucBranchNo.Name = "ucBranchNo";
            this.ucBranchNo.SearchFlag = SearchCodeFlag.Branch;
            this.ucBranchNo.Size = new System.Drawing.Size(178, 23);
            this.ucBranchNo.TabIndex = 103;
            this.ucBranchNo.Title = "仓    库:";
            this.ucBranchNo.TitleIsVisble = true;
            this.ucBranchNo.Value = "000";
            // 
            // ucscItemSubno
            // 
            this.ucscItemSubno.BackValue = null;
            this.ucscItemSubno.CtlWidth = 90;
            this.ucscItemSubno.isButtonEnable = true;
            this.ucscItemSubno.isEnable = true;
            this.ucscItemSubno.Location = new System.Drawing.Point(19, 64);
            this.ucscItemSubno.MuteChoose = false;
            this.ucscItemSubno.Name = "ucscItemSubno";
            this.ucscItemSubno.SearchFlag = SearchCodeFlag.ItemSubno;
            this.ucscItemSubno.Size = new System.Drawing.Size(187, 23);
            this.ucscItemSubno.TabIndex = 109;
            this.ucscItemSubno.Title = "自 编 码:";
            this.ucscItemSubno.TitleIsVisble = true;
            this.ucscItemSubno.Value = "";
            // 
            // ucscPlaceNo
            // 
            this.ucscPlaceNo.BackValue = null;
            this.ucscPlaceNo.CtlWidth = 80;
            this.ucscPlaceNo.isButtonEnable = true;
            this.ucscPlaceNo.isEnable = true;
            this.ucscPlaceNo.Location = new System.Drawing.Point(409, 64);
            this.ucscPlaceNo.MuteChoose = false;
            this.ucscPlaceNo.Name = "ucscPlaceNo";
            this.ucscPlaceNo.SearchFlag = SearchCodeFlag.Place;
            this.ucscPlaceNo.Size = new System.Drawing.Size(178, 23);
            this.ucscPlaceNo.TabIndex = 110;
            this.ucscPlaceNo.Title = "货 架 位:";
            this.ucscPlaceNo.TitleIsVisble = true;
            this.ucscPlaceNo.Value = "";
            // 
            // FrmStmItemSumaryEx
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmStmItemSumaryEx";
            this.Text = "商品销售流水";
            this.pnlCondition.ResumeLayout(false);
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private UCSearchCode ucscClsNo;
        private UCSearchCode ucscitemNo;
        private UCSearchCode ucscPPNo;
        private UCSearchCode ucscSupcustNo;
        private UCSearchCode ucBranchNo;
        private UCSearchCode ucscItemSubno;
        private UCSearchCode ucscPlaceNo;
    }
}
