namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    partial class FrmStmIODetail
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ucscClsNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucscitemNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucscPPNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucscSupcustNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucscItemSubno = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucscTransNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.labelEx1 = new EVMETOR.Renbenor.ExControls.LabelEx(this.components);
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.labelEx1);
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Controls.Add(this.ucscTransNo);
            this.pnlCondition.Controls.Add(this.ucscItemSubno);
            this.pnlCondition.Controls.Add(this.ucscSupcustNo);
            this.pnlCondition.Controls.Add(this.ucscPPNo);
            this.pnlCondition.Controls.Add(this.ucscitemNo);
            this.pnlCondition.Controls.Add(this.ucscClsNo);
            this.pnlCondition.Size = new System.Drawing.Size(1019, 109);
            this.pnlCondition.Controls.SetChildIndex(this.btnExtQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscClsNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscitemNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscPPNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscSupcustNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscItemSubno, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscTransNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.labelEx1, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Size = new System.Drawing.Size(1019, 423);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(654, 79);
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
            this.ucscClsNo.Location = new System.Drawing.Point(359, 26);
            this.ucscClsNo.MuteChoose = false;
            this.ucscClsNo.Name = "ucscClsNo";
            this.ucscClsNo.SearchFlag = ((EVMETOR.Renbenor.Model.SearchCodeFlag)((EVMETOR.Renbenor.Model.SearchCodeFlag.ItemCls | EVMETOR.Renbenor.Model.SearchCodeFlag.ItemSupply)));
            this.ucscClsNo.ShowName = false;
            this.ucscClsNo.Size = new System.Drawing.Size(178, 23);
            this.ucscClsNo.TabIndex = 91;
            this.ucscClsNo.Title = "类    别:";
            this.ucscClsNo.TitleIsVisble = true;
            this.ucscClsNo.Value = "";
            // 
            // ucscitemNo
            // 
            this.ucscitemNo.BackValue = null;
            this.ucscitemNo.CodeName = null;
            this.ucscitemNo.CtlWidth = 80;
            this.ucscitemNo.isButtonEnable = true;
            this.ucscitemNo.isEnable = true;
            this.ucscitemNo.Location = new System.Drawing.Point(178, 54);
            this.ucscitemNo.MuteChoose = false;
            this.ucscitemNo.Name = "ucscitemNo";
            this.ucscitemNo.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.Item;
            this.ucscitemNo.ShowName = false;
            this.ucscitemNo.Size = new System.Drawing.Size(178, 23);
            this.ucscitemNo.TabIndex = 97;
            this.ucscitemNo.Title = "货    号:";
            this.ucscitemNo.TitleIsVisble = true;
            this.ucscitemNo.Value = "";
            // 
            // ucscPPNo
            // 
            this.ucscPPNo.BackValue = null;
            this.ucscPPNo.CodeName = null;
            this.ucscPPNo.CtlWidth = 80;
            this.ucscPPNo.isButtonEnable = true;
            this.ucscPPNo.isEnable = true;
            this.ucscPPNo.Location = new System.Drawing.Point(178, 26);
            this.ucscPPNo.MuteChoose = false;
            this.ucscPPNo.Name = "ucscPPNo";
            this.ucscPPNo.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.ItemBrand;
            this.ucscPPNo.ShowName = false;
            this.ucscPPNo.Size = new System.Drawing.Size(178, 23);
            this.ucscPPNo.TabIndex = 98;
            this.ucscPPNo.Title = "品    牌:";
            this.ucscPPNo.TitleIsVisble = true;
            this.ucscPPNo.Value = "";
            // 
            // ucscSupcustNo
            // 
            this.ucscSupcustNo.BackValue = null;
            this.ucscSupcustNo.CodeName = null;
            this.ucscSupcustNo.CtlWidth = 80;
            this.ucscSupcustNo.isButtonEnable = true;
            this.ucscSupcustNo.isEnable = true;
            this.ucscSupcustNo.Location = new System.Drawing.Point(539, 26);
            this.ucscSupcustNo.MuteChoose = false;
            this.ucscSupcustNo.Name = "ucscSupcustNo";
            this.ucscSupcustNo.SearchFlag = ((EVMETOR.Renbenor.Model.SearchCodeFlag)((EVMETOR.Renbenor.Model.SearchCodeFlag.Supplier | EVMETOR.Renbenor.Model.SearchCodeFlag.Customer)));
            this.ucscSupcustNo.ShowName = false;
            this.ucscSupcustNo.Size = new System.Drawing.Size(178, 23);
            this.ucscSupcustNo.TabIndex = 99;
            this.ucscSupcustNo.Title = "主供应商:";
            this.ucscSupcustNo.TitleIsVisble = true;
            this.ucscSupcustNo.Value = "";
            // 
            // ucscItemSubno
            // 
            this.ucscItemSubno.BackValue = null;
            this.ucscItemSubno.CodeName = null;
            this.ucscItemSubno.CtlWidth = 80;
            this.ucscItemSubno.isButtonEnable = true;
            this.ucscItemSubno.isEnable = true;
            this.ucscItemSubno.Location = new System.Drawing.Point(359, 54);
            this.ucscItemSubno.MuteChoose = false;
            this.ucscItemSubno.Name = "ucscItemSubno";
            this.ucscItemSubno.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.ItemSubno;
            this.ucscItemSubno.ShowName = false;
            this.ucscItemSubno.Size = new System.Drawing.Size(178, 23);
            this.ucscItemSubno.TabIndex = 109;
            this.ucscItemSubno.Title = "自 编 码:";
            this.ucscItemSubno.TitleIsVisble = true;
            this.ucscItemSubno.Value = "";
            // 
            // ucscTransNo
            // 
            this.ucscTransNo.BackValue = null;
            this.ucscTransNo.CodeName = null;
            this.ucscTransNo.CtlWidth = 80;
            this.ucscTransNo.isButtonEnable = true;
            this.ucscTransNo.isEnable = true;
            this.ucscTransNo.Location = new System.Drawing.Point(539, 55);
            this.ucscTransNo.MuteChoose = false;
            this.ucscTransNo.Name = "ucscTransNo";
            this.ucscTransNo.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.TransNo;
            this.ucscTransNo.ShowName = false;
            this.ucscTransNo.Size = new System.Drawing.Size(178, 23);
            this.ucscTransNo.TabIndex = 110;
            this.ucscTransNo.Title = "单据类型:";
            this.ucscTransNo.TitleIsVisble = true;
            this.ucscTransNo.Value = "";
            // 
            // ucdtStart
            // 
            this.ucdtStart.CtlWidth = 100;
            this.ucdtStart.CustomFormat = "yyyy-MM-dd";
            this.ucdtStart.DateValue = new System.DateTime(2012, 12, 10, 11, 47, 28, 356);
            this.ucdtStart.EndDate = false;
            this.ucdtStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtStart.IsEnable = true;
            this.ucdtStart.Location = new System.Drawing.Point(11, 27);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(170, 22);
            this.ucdtStart.TabIndex = 111;
            this.ucdtStart.Title = "开始时间:";
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 100;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
            this.ucdtEnd.DateValue = new System.DateTime(2012, 12, 12, 23, 59, 59, 0);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(11, 55);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(170, 22);
            this.ucdtEnd.TabIndex = 112;
            this.ucdtEnd.Title = "结束时间:";
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.ForeColor = System.Drawing.Color.Blue;
            this.labelEx1.Location = new System.Drawing.Point(17, 84);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(293, 12);
            this.labelEx1.TabIndex = 113;
            this.labelEx1.Text = "注意: 品牌、类别和主供应商至少需要输入其中一个。";
            this.labelEx1.UserProperty = "";
            // 
            // FrmStmIODetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmStmIODetail";
            this.Text = "商品销售流水";
            this.evtDouble += new EVMETOR.Renbenor.Client.FormBase.FrmRptQuery.DelDoubleClick(this.FrmStmIODetail_evtDouble);
            this.pnlCondition.ResumeLayout(false);
            this.pnlCondition.PerformLayout();
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private UControls.UCSearchCode ucscClsNo;
        private UControls.UCSearchCode ucscitemNo;
        private UControls.UCSearchCode ucscPPNo;
        private UControls.UCSearchCode ucscSupcustNo;
        private UControls.UCSearchCode ucscItemSubno;
        private UControls.UCSearchCode ucscTransNo;
        private UControls.UCDateTime ucdtEnd;
        private UControls.UCDateTime ucdtStart;
        private ExControls.LabelEx labelEx1;

    }
}
