using System;
using System.Windows.Forms;
using EVMETOR.Renbenor.ExControls;

using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.Client.FormBase;

namespace EVMETOR.FOOD.Client.Modules
{
    partial class FrmDcmInItemAnalyse
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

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
        

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.components = new System.ComponentModel.Container();
            this.ucBrandNO = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucClsNO = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucItemNO = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucDBranchNO = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucBranchNO = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.AutoScroll = true;
            this.pnlCondition.Controls.Add(this.ucBrandNO);
            this.pnlCondition.Controls.Add(this.ucClsNO);
            this.pnlCondition.Controls.Add(this.ucItemNO);
            this.pnlCondition.Controls.Add(this.ucDBranchNO);
            this.pnlCondition.Controls.Add(this.ucBranchNO);
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.ShowBorder = false;
            this.pnlCondition.Size = new System.Drawing.Size(810, 127);
            this.pnlCondition.Controls.SetChildIndex(this.btnExtQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucBranchNO, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucDBranchNO, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucItemNO, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucClsNO, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucBrandNO, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Size = new System.Drawing.Size(810, 405);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            // 
            // lblConditionTitle
            // 
            this.lblConditionTitle.Size = new System.Drawing.Size(808, 20);
            // 
            // lblListTitle
            // 
            this.lblListTitle.Location = new System.Drawing.Point(1, 42);
            this.lblListTitle.Size = new System.Drawing.Size(808, 20);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(533, 93);
            this.btnSearch.Size = new System.Drawing.Size(69, 23);
            // 
            // btnExtQuery
            // 
            this.btnExtQuery.Location = new System.Drawing.Point(641, 50);
            // 
            // pnlContent
            // 
            this.pnlContent.Size = new System.Drawing.Size(812, 537);
            // 
            // ucBrandNO
            // 
            this.ucBrandNO.BackValue = null;
            this.ucBrandNO.CtlWidth = 100;
            this.ucBrandNO.isButtonEnable = true;
            this.ucBrandNO.isEnable = true;
            this.ucBrandNO.Location = new System.Drawing.Point(17, 93);
            this.ucBrandNO.MuteChoose = false;
            this.ucBrandNO.Name = "ucBrandNO";
            this.ucBrandNO.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.Brand;
            this.ucBrandNO.Size = new System.Drawing.Size(200, 23);
            this.ucBrandNO.TabIndex = 139;
            this.ucBrandNO.Title = "品    牌:";
            this.ucBrandNO.TitleIsVisble = true;
            this.ucBrandNO.Value = "";
            // 
            // ucClsNO
            // 
            this.ucClsNO.BackValue = null;
            this.ucClsNO.CtlWidth = 100;
            this.ucClsNO.isButtonEnable = true;
            this.ucClsNO.isEnable = true;
            this.ucClsNO.Location = new System.Drawing.Point(402, 64);
            this.ucClsNO.MuteChoose = false;
            this.ucClsNO.Name = "ucClsNO";
            this.ucClsNO.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.ItemCls;
            this.ucClsNO.Size = new System.Drawing.Size(200, 23);
            this.ucClsNO.TabIndex = 138;
            this.ucClsNO.Title = "类    别:";
            this.ucClsNO.TitleIsVisble = true;
            this.ucClsNO.Value = "";
            // 
            // ucItemNO
            // 
            this.ucItemNO.BackValue = null;
            this.ucItemNO.CtlWidth = 100;
            this.ucItemNO.isButtonEnable = true;
            this.ucItemNO.isEnable = true;
            this.ucItemNO.Location = new System.Drawing.Point(402, 34);
            this.ucItemNO.MuteChoose = false;
            this.ucItemNO.Name = "ucItemNO";
            this.ucItemNO.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.Item;
            this.ucItemNO.Size = new System.Drawing.Size(200, 23);
            this.ucItemNO.TabIndex = 137;
            this.ucItemNO.Title = "货    号:";
            this.ucItemNO.TitleIsVisble = true;
            this.ucItemNO.Value = "";
            // 
            // ucDBranchNO
            // 
            this.ucDBranchNO.BackValue = null;
            this.ucDBranchNO.CtlWidth = 100;
            this.ucDBranchNO.isButtonEnable = true;
            this.ucDBranchNO.isEnable = true;
            this.ucDBranchNO.Location = new System.Drawing.Point(193, 64);
            this.ucDBranchNO.MuteChoose = false;
            this.ucDBranchNO.Name = "ucDBranchNO";
            this.ucDBranchNO.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.DBranchNO;
            this.ucDBranchNO.Size = new System.Drawing.Size(200, 23);
            this.ucDBranchNO.TabIndex = 136;
            this.ucDBranchNO.Title = "要货分店:";
            this.ucDBranchNO.TitleIsVisble = true;
            this.ucDBranchNO.Value = "";
            // 
            // ucBranchNO
            // 
            this.ucBranchNO.BackValue = null;
            this.ucBranchNO.CtlWidth = 100;
            this.ucBranchNO.isButtonEnable = true;
            this.ucBranchNO.isEnable = true;
            this.ucBranchNO.Location = new System.Drawing.Point(193, 34);
            this.ucBranchNO.MuteChoose = false;
            this.ucBranchNO.Name = "ucBranchNO";
            this.ucBranchNO.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.BranchDBranch;
            this.ucBranchNO.Size = new System.Drawing.Size(200, 23);
            this.ucBranchNO.TabIndex = 135;
            this.ucBranchNO.Title = "发货分店:";
            this.ucBranchNO.TitleIsVisble = true;
            this.ucBranchNO.Value = "";
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 100;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
            this.ucdtEnd.DateValue = new System.DateTime(2012, 12, 31, 23, 59, 59, 0);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(18, 64);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(171, 22);
            this.ucdtEnd.TabIndex = 134;
            this.ucdtEnd.Title = "结束时间:";
            // 
            // ucdtStart
            // 
            this.ucdtStart.CtlWidth = 100;
            this.ucdtStart.CustomFormat = "yyyy-MM-dd";
            this.ucdtStart.DateValue = new System.DateTime(2012, 12, 4, 0, 0, 0, 0);
            this.ucdtStart.EndDate = false;
            this.ucdtStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtStart.IsEnable = true;
            this.ucdtStart.Location = new System.Drawing.Point(19, 37);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(170, 21);
            this.ucdtStart.TabIndex = 133;
            this.ucdtStart.Title = "开始日期:";
            // 
            // FrmDcmInItemAnalyse
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(812, 537);
            this.Name = "FrmDcmInItemAnalyse";
            this.Text = "到货率分析";
            this.pnlCondition.ResumeLayout(false);
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private Client.UControls.UCSearchCode ucBrandNO;
        private Client.UControls.UCSearchCode ucClsNO;
        private Client.UControls.UCSearchCode ucItemNO;
        private Client.UControls.UCSearchCode ucDBranchNO;
        private Client.UControls.UCSearchCode ucBranchNO;
        private EVMETOR.Renbenor.Client.UControls.UCDateTime ucdtEnd;
        private EVMETOR.Renbenor.Client.UControls.UCDateTime ucdtStart;
    }
}
