namespace EVMETOR.Renbenor.Client.UControl.FlowDiagram
{
    partial class UCFlowForMivotor
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCFlowForMivotor));
            this.flowArrow3 = new FlowArrow(this.components);
            this.flowArrow2 = new FlowArrow(this.components);
            this.flowArrow1 = new FlowArrow(this.components);
            this.flowArrow5 = new FlowArrow(this.components);
            this.ucFunctionICO5 = new UCFunctionICO();
            this.ucFunctionICO4 = new UCFunctionICO();
            this.ucFunctionICO3 = new UCFunctionICO();
            this.ucFunctionICO2 = new UCFunctionICO();
            this.ucFunctionICO1 = new UCFunctionICO();
            this.f4109 = new UCFunctionICO();
            this.f4101 = new UCFunctionICO();
            this.f4108 = new UCFunctionICO();
            this.f4107 = new UCFunctionICO();
            this.ucFunctionICO6 = new UCFunctionICO();
            this.ucFunctionICO7 = new UCFunctionICO();
            ((System.ComponentModel.ISupportInitialize)(this.flowArrow3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowArrow2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowArrow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowArrow5)).BeginInit();
            this.SuspendLayout();
            // 
            // flowArrow3
            // 
            this.flowArrow3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("flowArrow3.BackgroundImage")));
            this.flowArrow3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.flowArrow3.Direction = FlowArrow.ArrowDirection.Right;
            this.flowArrow3.Location = new System.Drawing.Point(213, 196);
            this.flowArrow3.Name = "flowArrow3";
            this.flowArrow3.Size = new System.Drawing.Size(60, 44);
            this.flowArrow3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.flowArrow3.TabIndex = 36;
            this.flowArrow3.TabStop = false;
            // 
            // flowArrow2
            // 
            this.flowArrow2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("flowArrow2.BackgroundImage")));
            this.flowArrow2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.flowArrow2.Direction = FlowArrow.ArrowDirection.Right;
            this.flowArrow2.Location = new System.Drawing.Point(307, 120);
            this.flowArrow2.Name = "flowArrow2";
            this.flowArrow2.Size = new System.Drawing.Size(60, 60);
            this.flowArrow2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.flowArrow2.TabIndex = 35;
            this.flowArrow2.TabStop = false;
            // 
            // flowArrow1
            // 
            this.flowArrow1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("flowArrow1.BackgroundImage")));
            this.flowArrow1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.flowArrow1.Direction = FlowArrow.ArrowDirection.Right;
            this.flowArrow1.Location = new System.Drawing.Point(119, 120);
            this.flowArrow1.Name = "flowArrow1";
            this.flowArrow1.Size = new System.Drawing.Size(60, 60);
            this.flowArrow1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.flowArrow1.TabIndex = 34;
            this.flowArrow1.TabStop = false;
            // 
            // flowArrow5
            // 
            this.flowArrow5.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("flowArrow5.BackgroundImage")));
            this.flowArrow5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.flowArrow5.Direction = FlowArrow.ArrowDirection.Right;
            this.flowArrow5.Location = new System.Drawing.Point(213, 82);
            this.flowArrow5.Name = "flowArrow5";
            this.flowArrow5.Size = new System.Drawing.Size(60, 55);
            this.flowArrow5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.flowArrow5.TabIndex = 33;
            this.flowArrow5.TabStop = false;
            // 
            // ucFunctionICO5
            // 
            this.ucFunctionICO5.BackColor = System.Drawing.Color.Transparent;
            this.ucFunctionICO5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ucFunctionICO5.FuncID = "4111";
            this.ucFunctionICO5.FuncName = "时段销售分析";
            this.ucFunctionICO5.ImageICO = EVMETOR.Renbenor.Client.FormBase.ImageModel.Mivotor_SaleSumTime;
            this.ucFunctionICO5.Location = new System.Drawing.Point(10, 91);
            this.ucFunctionICO5.Name = "ucFunctionICO5";
            this.ucFunctionICO5.Size = new System.Drawing.Size(116, 116);
            this.ucFunctionICO5.TabIndex = 11;
            // 
            // ucFunctionICO4
            // 
            this.ucFunctionICO4.BackColor = System.Drawing.Color.Transparent;
            this.ucFunctionICO4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ucFunctionICO4.FuncID = "4210";
            this.ucFunctionICO4.FuncName = "营业员销售提成";
            this.ucFunctionICO4.ImageICO = EVMETOR.Renbenor.Client.FormBase.ImageModel.Mivotor_SalerSummary;
            this.ucFunctionICO4.Location = new System.Drawing.Point(10, 204);
            this.ucFunctionICO4.Name = "ucFunctionICO4";
            this.ucFunctionICO4.Size = new System.Drawing.Size(116, 116);
            this.ucFunctionICO4.TabIndex = 10;
            // 
            // ucFunctionICO3
            // 
            this.ucFunctionICO3.BackColor = System.Drawing.Color.Transparent;
            this.ucFunctionICO3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ucFunctionICO3.FuncID = "4121";
            this.ucFunctionICO3.FuncName = "外设设置";
            this.ucFunctionICO3.ImageICO = EVMETOR.Renbenor.Client.FormBase.ImageModel.Mivotor_DeviceSet;
            this.ucFunctionICO3.Location = new System.Drawing.Point(359, -17);
            this.ucFunctionICO3.Name = "ucFunctionICO3";
            this.ucFunctionICO3.Size = new System.Drawing.Size(116, 116);
            this.ucFunctionICO3.TabIndex = 9;
            // 
            // ucFunctionICO2
            // 
            this.ucFunctionICO2.BackColor = System.Drawing.Color.Transparent;
            this.ucFunctionICO2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ucFunctionICO2.FuncID = "4120";
            this.ucFunctionICO2.FuncName = "小票设置";
            this.ucFunctionICO2.ImageICO = EVMETOR.Renbenor.Client.FormBase.ImageModel.Mivotor_PrintSet;
            this.ucFunctionICO2.Location = new System.Drawing.Point(185, -17);
            this.ucFunctionICO2.Name = "ucFunctionICO2";
            this.ucFunctionICO2.Size = new System.Drawing.Size(116, 101);
            this.ucFunctionICO2.TabIndex = 8;
            // 
            // ucFunctionICO1
            // 
            this.ucFunctionICO1.BackColor = System.Drawing.Color.Transparent;
            this.ucFunctionICO1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ucFunctionICO1.FuncID = "4102";
            this.ucFunctionICO1.FuncName = "收银设置";
            this.ucFunctionICO1.ImageICO = EVMETOR.Renbenor.Client.FormBase.ImageModel.Mivotor_SetUp;
            this.ucFunctionICO1.Location = new System.Drawing.Point(10, -17);
            this.ucFunctionICO1.Name = "ucFunctionICO1";
            this.ucFunctionICO1.Size = new System.Drawing.Size(116, 116);
            this.ucFunctionICO1.TabIndex = 7;
            // 
            // f4109
            // 
            this.f4109.BackColor = System.Drawing.Color.Transparent;
            this.f4109.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.f4109.FuncID = "4122";
            this.f4109.FuncName = "销售汇总";
            this.f4109.ImageICO = EVMETOR.Renbenor.Client.FormBase.ImageModel.Mivotor_SaleSummary;
            this.f4109.Location = new System.Drawing.Point(359, 91);
            this.f4109.Name = "f4109";
            this.f4109.Size = new System.Drawing.Size(116, 116);
            this.f4109.TabIndex = 5;
            // 
            // f4101
            // 
            this.f4101.BackColor = System.Drawing.Color.Transparent;
            this.f4101.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.f4101.FuncID = "4106";
            this.f4101.FuncName = "POS销售";
            this.f4101.ImageICO = EVMETOR.Renbenor.Client.FormBase.ImageModel.Mivotor_PosSale;
            this.f4101.Location = new System.Drawing.Point(185, 91);
            this.f4101.Name = "f4101";
            this.f4101.Size = new System.Drawing.Size(116, 116);
            this.f4101.TabIndex = 3;
            // 
            // f4108
            // 
            this.f4108.BackColor = System.Drawing.Color.Transparent;
            this.f4108.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.f4108.FuncID = "4109";
            this.f4108.FuncName = "收银对账";
            this.f4108.ImageICO = EVMETOR.Renbenor.Client.FormBase.ImageModel.Mivotor_OperAcount;
            this.f4108.Location = new System.Drawing.Point(359, 207);
            this.f4108.Name = "f4108";
            this.f4108.Size = new System.Drawing.Size(116, 112);
            this.f4108.TabIndex = 2;
            // 
            // f4107
            // 
            this.f4107.BackColor = System.Drawing.Color.Transparent;
            this.f4107.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.f4107.FuncID = "4108";
            this.f4107.FuncName = "流水查询";
            this.f4107.ImageICO = EVMETOR.Renbenor.Client.FormBase.ImageModel.Mivotor_Saleflow;
            this.f4107.Location = new System.Drawing.Point(185, 207);
            this.f4107.Name = "f4107";
            this.f4107.Size = new System.Drawing.Size(116, 116);
            this.f4107.TabIndex = 1;
            // 
            // ucFunctionICO6
            // 
            this.ucFunctionICO6.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ucFunctionICO6.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ucFunctionICO6.FuncID = "D107";
            this.ucFunctionICO6.FuncName = "券销售";
            this.ucFunctionICO6.ImageICO = EVMETOR.Renbenor.Client.FormBase.ImageModel.Mivotor_TicSale;
            this.ucFunctionICO6.Location = new System.Drawing.Point(10, 308);
            this.ucFunctionICO6.Name = "ucFunctionICO6";
            this.ucFunctionICO6.Size = new System.Drawing.Size(116, 116);
            this.ucFunctionICO6.TabIndex = 37;
            // 
            // ucFunctionICO7
            // 
            this.ucFunctionICO7.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ucFunctionICO7.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ucFunctionICO7.FuncID = "D102";
            this.ucFunctionICO7.FuncName = "券退回";
            this.ucFunctionICO7.ImageICO = EVMETOR.Renbenor.Client.FormBase.ImageModel.Mivotor_TicRet;
            this.ucFunctionICO7.Location = new System.Drawing.Point(185, 308);
            this.ucFunctionICO7.Name = "ucFunctionICO7";
            this.ucFunctionICO7.Size = new System.Drawing.Size(116, 116);
            this.ucFunctionICO7.TabIndex = 38;
            // 
            // UCFlowForMivotor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.ucFunctionICO7);
            this.Controls.Add(this.ucFunctionICO6);
            this.Controls.Add(this.flowArrow3);
            this.Controls.Add(this.flowArrow2);
            this.Controls.Add(this.flowArrow1);
            this.Controls.Add(this.flowArrow5);
            this.Controls.Add(this.ucFunctionICO5);
            this.Controls.Add(this.ucFunctionICO4);
            this.Controls.Add(this.ucFunctionICO3);
            this.Controls.Add(this.ucFunctionICO2);
            this.Controls.Add(this.ucFunctionICO1);
            this.Controls.Add(this.f4109);
            this.Controls.Add(this.f4101);
            this.Controls.Add(this.f4108);
            this.Controls.Add(this.f4107);
            this.Name = "UCFlowForMivotor";
            this.Size = new System.Drawing.Size(479, 448);
            ((System.ComponentModel.ISupportInitialize)(this.flowArrow3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowArrow2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowArrow1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowArrow5)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private UCFunctionICO f4107;
        private UCFunctionICO f4108;
        private UCFunctionICO f4101;
        private UCFunctionICO f4109;
        private UCFunctionICO ucFunctionICO1;
        private UCFunctionICO ucFunctionICO2;
        private UCFunctionICO ucFunctionICO3;
        private UCFunctionICO ucFunctionICO4;
        private UCFunctionICO ucFunctionICO5;
        private FlowArrow flowArrow5;
        private FlowArrow flowArrow1;
        private FlowArrow flowArrow2;
        private FlowArrow flowArrow3;
        private EVMETOR.Win.Controls.LabelEx lblName;
        private EVMETOR.Renbenor.ExControls.PictureBoxEx picICO;
        private UCFunctionICO ucFunctionICO6;
        private UCFunctionICO ucFunctionICO7;
    }
}
