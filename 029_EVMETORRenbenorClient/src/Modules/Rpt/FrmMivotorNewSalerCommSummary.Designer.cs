using System;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.UControls;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    /// <summary>
    /// 描述 ： 营业员提成汇总
    /// </summary>
    partial class FrmMivotorNewSalerCommSummary
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucscSaleMan = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucscBrand = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucscCls = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucscItem = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.ucscItem);
            this.pnlCondition.Controls.Add(this.ucscCls);
            this.pnlCondition.Controls.Add(this.ucscBrand);
            this.pnlCondition.Controls.Add(this.ucscSaleMan);
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Size = new System.Drawing.Size(1019, 89);
            this.pnlCondition.Controls.SetChildIndex(this.btnExtQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscSaleMan, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscBrand, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscCls, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscItem, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Size = new System.Drawing.Size(1019, 443);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            // 
            // lblListTitle
            // 
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(584, 26);
            this.btnSearch.Size = new System.Drawing.Size(62, 23);

            // 
            // btnExtQuery
            // 
            this.btnExtQuery.Location = new System.Drawing.Point(744, 52);
            // 
            // ucdtStart
            // 
            this.ucdtStart.CtlWidth = 100;
            this.ucdtStart.CustomFormat = "yyyy-MM-dd";
            this.ucdtStart.DateValue = new System.DateTime(2012, 12, 4, 0, 0, 0, 0);
            this.ucdtStart.EndDate = false;
            this.ucdtStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtStart.IsEnable = true;
            this.ucdtStart.Location = new System.Drawing.Point(11, 26);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(178, 21);
            this.ucdtStart.TabIndex = 86;
            this.ucdtStart.Title = "开始日期:";
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 100;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
            this.ucdtEnd.DateValue = new System.DateTime(2012, 12, 13, 14, 51, 8, 124);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(194, 26);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(178, 22);
            this.ucdtEnd.TabIndex = 108;
            this.ucdtEnd.Title = "结束时间:";
            // 
            // ucscSaleMan
            // 
            this.ucscSaleMan.BackValue = null;
            this.ucscSaleMan.CtlWidth = 80;
            this.ucscSaleMan.isButtonEnable = true;
            this.ucscSaleMan.isEnable = true;
            this.ucscSaleMan.Location = new System.Drawing.Point(381, 26);
            this.ucscSaleMan.MuteChoose = false;
            this.ucscSaleMan.Name = "ucscSaleMan";
            this.ucscSaleMan.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.SaleMan;
            this.ucscSaleMan.Size = new System.Drawing.Size(178, 23);
            this.ucscSaleMan.TabIndex = 109;
            this.ucscSaleMan.Title = "营 业 员:";
            this.ucscSaleMan.TitleIsVisble = true;
            this.ucscSaleMan.Value = "";
            // 
            // ucscBrand
            // 
            this.ucscBrand.BackValue = null;
            this.ucscBrand.CtlWidth = 80;
            this.ucscBrand.isButtonEnable = true;
            this.ucscBrand.isEnable = true;
            this.ucscBrand.Location = new System.Drawing.Point(11, 54);
            this.ucscBrand.MuteChoose = false;
            this.ucscBrand.Name = "ucscBrand";
            this.ucscBrand.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.Brand;
            this.ucscBrand.Size = new System.Drawing.Size(178, 23);
            this.ucscBrand.TabIndex = 110;
            this.ucscBrand.Title = "品    牌:";
            this.ucscBrand.TitleIsVisble = true;
            this.ucscBrand.Value = "";
            // 
            // ucscCls
            // 
            this.ucscCls.BackValue = null;
            this.ucscCls.CtlWidth = 80;
            this.ucscCls.isButtonEnable = true;
            this.ucscCls.isEnable = true;
            this.ucscCls.Location = new System.Drawing.Point(194, 55);
            this.ucscCls.MuteChoose = false;
            this.ucscCls.Name = "ucscCls";
            this.ucscCls.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.Cls;
            this.ucscCls.Size = new System.Drawing.Size(178, 23);
            this.ucscCls.TabIndex = 111;
            this.ucscCls.Title = "类    别:";
            this.ucscCls.TitleIsVisble = true;
            this.ucscCls.Value = "";
            // 
            // ucscItem
            // 
            this.ucscItem.BackValue = null;
            this.ucscItem.CtlWidth = 80;
            this.ucscItem.isButtonEnable = true;
            this.ucscItem.isEnable = true;
            this.ucscItem.Location = new System.Drawing.Point(381, 56);
            this.ucscItem.MuteChoose = false;
            this.ucscItem.Name = "ucscItem";
            this.ucscItem.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.ItemInfo;
            this.ucscItem.Size = new System.Drawing.Size(178, 23);
            this.ucscItem.TabIndex = 112;
            this.ucscItem.Title = "货    号:";
            this.ucscItem.TitleIsVisble = true;
            this.ucscItem.Value = "";
            // 
            // FrmMivotorNewSalerCommSummary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmMivotorNewSalerCommSummary";
            this.Text = "营业员提成汇总";
            this.pnlCondition.ResumeLayout(false);
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private UControls.UCDateTime ucdtStart;
        private UControls.UCDateTime ucdtEnd;
        private UControls.UCSearchCode ucscSaleMan;
        private UControls.UCSearchCode ucscBrand;
        private UControls.UCSearchCode ucscCls;
        private UControls.UCSearchCode ucscItem;

    }
}
