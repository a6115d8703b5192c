namespace EVMETOR.Renbenor.Client.UControl.FlowDiagram
{
    partial class UCFlowForMft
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCFlowForMft));
            this.flowArrow1 = new EVMETOR.Renbenor.Client.UControl.FlowDiagram.FlowArrow(this.components);
            this.f1207 = new EVMETOR.Renbenor.Client.UControl.FlowDiagram.UCFunctionICO();
            this.object_855bd2e5_911c_4123_bf52_8be49ce6aab7 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.object_9f6fd483_3d30_405b_bf7e_d53f95392c7d = new EVMETOR.Renbenor.ExControls.PictureBoxEx(this.components);
            this.ucFunctionICO1 = new EVMETOR.Renbenor.Client.UControl.FlowDiagram.UCFunctionICO();
            this.lblName = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.picICO = new EVMETOR.Renbenor.ExControls.PictureBoxEx(this.components);
            this.f5106 = new EVMETOR.Renbenor.Client.UControl.FlowDiagram.UCFunctionICO();
            this.f5103 = new EVMETOR.Renbenor.Client.UControl.FlowDiagram.UCFunctionICO();
            this.f1206 = new EVMETOR.Renbenor.Client.UControl.FlowDiagram.UCFunctionICO();
            this.f5102 = new EVMETOR.Renbenor.Client.UControl.FlowDiagram.UCFunctionICO();
            this.flowArrow3 = new EVMETOR.Renbenor.Client.UControl.FlowDiagram.FlowArrow(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.flowArrow1)).BeginInit();
            this.f1207.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.object_9f6fd483_3d30_405b_bf7e_d53f95392c7d)).BeginInit();
            this.ucFunctionICO1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picICO)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowArrow3)).BeginInit();
            this.SuspendLayout();
            // 
            // flowArrow1
            // 
            this.flowArrow1.BackgroundImage = global::EVMETOR.Renbenor.Client.Properties.Resources.flow_arrow_right;
            this.flowArrow1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.flowArrow1.Direction = EVMETOR.Renbenor.Client.UControl.FlowDiagram.FlowArrow.ArrowDirection.Right;
            this.flowArrow1.Location = new System.Drawing.Point(166, 286);
            this.flowArrow1.Name = "flowArrow1";
            this.flowArrow1.Size = new System.Drawing.Size(86, 60);
            this.flowArrow1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.flowArrow1.TabIndex = 37;
            this.flowArrow1.TabStop = false;
            // 
            // f1207
            // 
            this.f1207.BackColor = System.Drawing.Color.Transparent;
            this.f1207.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.f1207.Controls.Add(this.object_855bd2e5_911c_4123_bf52_8be49ce6aab7);
            this.f1207.Controls.Add(this.object_9f6fd483_3d30_405b_bf7e_d53f95392c7d);
            this.f1207.FuncID = "J109";
            this.f1207.FuncName = "领料退回单";
            this.f1207.ImageICO = EVMETOR.Renbenor.Client.FormBase.ImageModel.Dcm_SheetDO;
            this.f1207.Location = new System.Drawing.Point(241, 146);
            this.f1207.Name = "f1207";
            this.f1207.Size = new System.Drawing.Size(116, 116);
            this.f1207.TabIndex = 36;
            // 
            // object_855bd2e5_911c_4123_bf52_8be49ce6aab7
            // 
            this.object_855bd2e5_911c_4123_bf52_8be49ce6aab7.BackColor = System.Drawing.Color.Transparent;
            this.object_855bd2e5_911c_4123_bf52_8be49ce6aab7.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.object_855bd2e5_911c_4123_bf52_8be49ce6aab7.Location = new System.Drawing.Point(0, 70);
            this.object_855bd2e5_911c_4123_bf52_8be49ce6aab7.Name = "object_855bd2e5_911c_4123_bf52_8be49ce6aab7";
            this.object_855bd2e5_911c_4123_bf52_8be49ce6aab7.Size = new System.Drawing.Size(116, 14);
            this.object_855bd2e5_911c_4123_bf52_8be49ce6aab7.TabIndex = 1;
            this.object_855bd2e5_911c_4123_bf52_8be49ce6aab7.Text = "领料退回单";
            this.object_855bd2e5_911c_4123_bf52_8be49ce6aab7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.object_855bd2e5_911c_4123_bf52_8be49ce6aab7.UserProperty = "";
            // 
            // object_9f6fd483_3d30_405b_bf7e_d53f95392c7d
            // 
            this.object_9f6fd483_3d30_405b_bf7e_d53f95392c7d.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.object_9f6fd483_3d30_405b_bf7e_d53f95392c7d.Image = ((System.Drawing.Image)(resources.GetObject("object_9f6fd483_3d30_405b_bf7e_d53f95392c7d.Image")));
            this.object_9f6fd483_3d30_405b_bf7e_d53f95392c7d.Location = new System.Drawing.Point(19, 3);
            this.object_9f6fd483_3d30_405b_bf7e_d53f95392c7d.Name = "object_9f6fd483_3d30_405b_bf7e_d53f95392c7d";
            this.object_9f6fd483_3d30_405b_bf7e_d53f95392c7d.Size = new System.Drawing.Size(80, 80);
            this.object_9f6fd483_3d30_405b_bf7e_d53f95392c7d.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.object_9f6fd483_3d30_405b_bf7e_d53f95392c7d.TabIndex = 0;
            this.object_9f6fd483_3d30_405b_bf7e_d53f95392c7d.TabStop = false;
            // 
            // ucFunctionICO1
            // 
            this.ucFunctionICO1.BackColor = System.Drawing.Color.Transparent;
            this.ucFunctionICO1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ucFunctionICO1.Controls.Add(this.lblName);
            this.ucFunctionICO1.Controls.Add(this.picICO);
            this.ucFunctionICO1.FuncID = "7102";
            this.ucFunctionICO1.FuncName = "损益单";
            this.ucFunctionICO1.ImageICO = EVMETOR.Renbenor.Client.FormBase.ImageModel.Stm_SheetOO;
            this.ucFunctionICO1.Location = new System.Drawing.Point(67, 24);
            this.ucFunctionICO1.Name = "ucFunctionICO1";
            this.ucFunctionICO1.Size = new System.Drawing.Size(116, 116);
            this.ucFunctionICO1.TabIndex = 35;
            // 
            // lblName
            // 
            this.lblName.BackColor = System.Drawing.Color.Transparent;
            this.lblName.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblName.Location = new System.Drawing.Point(0, 84);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(116, 14);
            this.lblName.TabIndex = 1;
            this.lblName.Text = "损益单";
            this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblName.UserProperty = "";
            // 
            // picICO
            // 
            this.picICO.Location = new System.Drawing.Point(0, 0);
            this.picICO.Name = "picICO";
            this.picICO.Size = new System.Drawing.Size(100, 50);
            this.picICO.TabIndex = 2;
            this.picICO.TabStop = false;
            // 
            // f5106
            // 
            this.f5106.BackColor = System.Drawing.Color.Transparent;
            this.f5106.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.f5106.FuncID = "J104";
            this.f5106.FuncName = "现烤入库";
            this.f5106.ImageICO = EVMETOR.Renbenor.Client.FormBase.ImageModel.Wsm_CustSummary;
            this.f5106.Location = new System.Drawing.Point(67, 250);
            this.f5106.Name = "f5106";
            this.f5106.Size = new System.Drawing.Size(116, 116);
            this.f5106.TabIndex = 4;
            // 
            // f5103
            // 
            this.f5103.BackColor = System.Drawing.Color.Transparent;
            this.f5103.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.f5103.FuncID = "J105";
            this.f5103.FuncName = "现烤退回";
            this.f5103.ImageICO = EVMETOR.Renbenor.Client.FormBase.ImageModel.Wsm_SheetRI;
            this.f5103.Location = new System.Drawing.Point(241, 250);
            this.f5103.Name = "f5103";
            this.f5103.Size = new System.Drawing.Size(116, 116);
            this.f5103.TabIndex = 2;
            // 
            // f1206
            // 
            this.f1206.BackColor = System.Drawing.Color.Transparent;
            this.f1206.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.f1206.FuncID = "J101";
            this.f1206.FuncName = "领料出库单";
            this.f1206.ImageICO = EVMETOR.Renbenor.Client.FormBase.ImageModel.Dcm_SheetDO;
            this.f1206.Location = new System.Drawing.Point(67, 139);
            this.f1206.Name = "f1206";
            this.f1206.Size = new System.Drawing.Size(116, 116);
            this.f1206.TabIndex = 0;
            // 
            // f5102
            // 
            this.f5102.BackColor = System.Drawing.Color.Transparent;
            this.f5102.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.f5102.FuncID = "J103";
            this.f5102.FuncName = "单店裱花入库";
            this.f5102.ImageICO = EVMETOR.Renbenor.Client.FormBase.ImageModel.Wsm_SheetSO;
            this.f5102.Location = new System.Drawing.Point(241, 24);
            this.f5102.Name = "f5102";
            this.f5102.Size = new System.Drawing.Size(116, 116);
            this.f5102.TabIndex = 1;
            // 
            // flowArrow3
            // 
            this.flowArrow3.BackgroundImage = global::EVMETOR.Renbenor.Client.Properties.Resources.flow_arrow_right;
            this.flowArrow3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.flowArrow3.Direction = EVMETOR.Renbenor.Client.UControl.FlowDiagram.FlowArrow.ArrowDirection.Right;
            this.flowArrow3.Location = new System.Drawing.Point(166, 169);
            this.flowArrow3.Name = "flowArrow3";
            this.flowArrow3.Size = new System.Drawing.Size(86, 60);
            this.flowArrow3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.flowArrow3.TabIndex = 15;
            this.flowArrow3.TabStop = false;
            // 
            // UCFlowForMft
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.flowArrow1);
            this.Controls.Add(this.flowArrow3);
            this.Controls.Add(this.f1207);
            this.Controls.Add(this.ucFunctionICO1);
            this.Controls.Add(this.f5106);
            this.Controls.Add(this.f5103);
            this.Controls.Add(this.f1206);
            this.Controls.Add(this.f5102);
            this.Name = "UCFlowForMft";
            this.Size = new System.Drawing.Size(479, 395);
            ((System.ComponentModel.ISupportInitialize)(this.flowArrow1)).EndInit();
            this.f1207.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.object_9f6fd483_3d30_405b_bf7e_d53f95392c7d)).EndInit();
            this.ucFunctionICO1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picICO)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowArrow3)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private EVMETOR.Renbenor.Client.UControl.FlowDiagram.UCFunctionICO f5106;
        private EVMETOR.Renbenor.Client.UControl.FlowDiagram.UCFunctionICO f5103;
        private EVMETOR.Renbenor.Client.UControl.FlowDiagram.UCFunctionICO ucFunctionICO1;
        private EVMETOR.Renbenor.Client.UControl.FlowDiagram.UCFunctionICO f1206;
        private EVMETOR.Renbenor.Client.UControl.FlowDiagram.UCFunctionICO f5102;
        private EVMETOR.Win.Controls.LabelEx lblName;
        private EVMETOR.Renbenor.ExControls.PictureBoxEx picICO;
        private EVMETOR.Renbenor.Client.UControl.FlowDiagram.UCFunctionICO f1207;
        private EVMETOR.Win.Controls.LabelEx object_855bd2e5_911c_4123_bf52_8be49ce6aab7;
        private EVMETOR.Renbenor.ExControls.PictureBoxEx object_9f6fd483_3d30_405b_bf7e_d53f95392c7d;
        private FlowArrow flowArrow1;
        private FlowArrow flowArrow3;

    }
}
