namespace EVMETOR.Renbenor.Client.UControl.FlowDiagram
{
    partial class UCFlowForSys
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.funcB106 = new EVMETOR.Renbenor.Client.UControl.FlowDiagram.UCFunctionICO();
            this.ficB203 = new EVMETOR.Renbenor.Client.UControl.FlowDiagram.UCFunctionICO();
            this.ucFunctionICO1 = new EVMETOR.Renbenor.Client.UControl.FlowDiagram.UCFunctionICO();
            this.ucFunctionICO2 = new EVMETOR.Renbenor.Client.UControl.FlowDiagram.UCFunctionICO();
            this.ucFunctionICO3 = new EVMETOR.Renbenor.Client.UControl.FlowDiagram.UCFunctionICO();
            this.flowArrow1 = new EVMETOR.Renbenor.Client.UControl.FlowDiagram.FlowArrow(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.flowArrow1)).BeginInit();
            this.SuspendLayout();
            // 
            // funcB106
            // 
            this.funcB106.BackColor = System.Drawing.Color.Transparent;
            this.funcB106.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.funcB106.FuncID = "B106";
            this.funcB106.FuncName = "操作日志";
            this.funcB106.ImageICO = EVMETOR.Renbenor.Client.FormBase.ImageModel.Sys_OperLog;
            this.funcB106.Location = new System.Drawing.Point(196, 167);
            this.funcB106.Name = "funcB106";
            this.funcB106.Size = new System.Drawing.Size(116, 116);
            this.funcB106.TabIndex = 6;
            // 
            // ficB203
            // 
            this.ficB203.BackColor = System.Drawing.Color.Transparent;
            this.ficB203.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ficB203.FuncID = "B203";
            this.ficB203.FuncName = "系统公告";
            this.ficB203.ImageICO = EVMETOR.Renbenor.Client.FormBase.ImageModel.Sys_Notice;
            this.ficB203.Location = new System.Drawing.Point(3, 167);
            this.ficB203.Name = "ficB203";
            this.ficB203.Size = new System.Drawing.Size(116, 116);
            this.ficB203.TabIndex = 2;
            // 
            // ucFunctionICO1
            // 
            this.ucFunctionICO1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ucFunctionICO1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ucFunctionICO1.FuncID = "8203";
            this.ucFunctionICO1.FuncName = "费用单";
            this.ucFunctionICO1.ImageICO = EVMETOR.Renbenor.Client.FormBase.ImageModel.Fim_SheetAO;
            this.ucFunctionICO1.Location = new System.Drawing.Point(3, 34);
            this.ucFunctionICO1.Name = "ucFunctionICO1";
            this.ucFunctionICO1.Size = new System.Drawing.Size(116, 116);
            this.ucFunctionICO1.TabIndex = 11;
            // 
            // ucFunctionICO2
            // 
            this.ucFunctionICO2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ucFunctionICO2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ucFunctionICO2.FuncID = "8204";
            this.ucFunctionICO2.FuncName = "费用查询";
            this.ucFunctionICO2.ImageICO = EVMETOR.Renbenor.Client.FormBase.ImageModel.Fim_AOSummary;
            this.ucFunctionICO2.Location = new System.Drawing.Point(196, 34);
            this.ucFunctionICO2.Name = "ucFunctionICO2";
            this.ucFunctionICO2.Size = new System.Drawing.Size(116, 116);
            this.ucFunctionICO2.TabIndex = 12;
            // 
            // ucFunctionICO3
            // 
            this.ucFunctionICO3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ucFunctionICO3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ucFunctionICO3.FuncID = "9998";
            this.ucFunctionICO3.FuncName = "系统注册";
            this.ucFunctionICO3.ImageICO = EVMETOR.Renbenor.Client.FormBase.ImageModel.Wsm_CustInfo;
            this.ucFunctionICO3.Location = new System.Drawing.Point(358, 167);
            this.ucFunctionICO3.Name = "ucFunctionICO3";
            this.ucFunctionICO3.Size = new System.Drawing.Size(116, 116);
            this.ucFunctionICO3.TabIndex = 13;
            // 
            // flowArrow1
            // 
            this.flowArrow1.BackgroundImage = global::EVMETOR.Renbenor.Client.Properties.Resources.flow_arrow_right;
            this.flowArrow1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.flowArrow1.Direction = EVMETOR.Renbenor.Client.UControl.FlowDiagram.FlowArrow.ArrowDirection.Right;
            this.flowArrow1.Location = new System.Drawing.Point(127, 68);
            this.flowArrow1.Name = "flowArrow1";
            this.flowArrow1.Size = new System.Drawing.Size(60, 60);
            this.flowArrow1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.flowArrow1.TabIndex = 17;
            this.flowArrow1.TabStop = false;
            // 
            // UCFlowForSys
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.flowArrow1);
            this.Controls.Add(this.ucFunctionICO3);
            this.Controls.Add(this.ucFunctionICO2);
            this.Controls.Add(this.ucFunctionICO1);
            this.Controls.Add(this.funcB106);
            this.Controls.Add(this.ficB203);
            this.Name = "UCFlowForSys";
            this.Size = new System.Drawing.Size(482, 395);
            ((System.ComponentModel.ISupportInitialize)(this.flowArrow1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
