using FlowArrow = EVMETOR.Renbenor.Client.UControl.FlowDiagram.FlowArrow;
namespace EVMETOR.FOOD.Client.UControl.FlowDiagram
{
    partial class UCFlowForWsm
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
            this.ucFunctionICO3 = new UCFunctionICO();
            this.ucFunctionICO2 = new UCFunctionICO();
            this.ucFunctionICO1 = new UCFunctionICO();
            this.f5106 = new UCFunctionICO();
            this.f5105 = new UCFunctionICO();
            this.f5103 = new UCFunctionICO();
            this.f5102 = new UCFunctionICO();
            this.f1206 = new UCFunctionICO();
            this.flowArrow3 = new FlowArrow(this.components);
            this.flowArrow1 = new FlowArrow(this.components);
            this.flowArrow2 = new FlowArrow(this.components);
            this.flowArrow4 = new FlowArrow(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.flowArrow3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowArrow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowArrow2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowArrow4)).BeginInit();
            this.SuspendLayout();

            // ucFunctionICO3
            // 
            this.ucFunctionICO3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ucFunctionICO3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ucFunctionICO3.FuncID = "5108";
            this.ucFunctionICO3.FuncName = "业务员提成";
            this.ucFunctionICO3.ImageICO = global::EVMETOR.Renbenor.Client.FormBase.ImageModel.Wsm_OperSummary;
            this.ucFunctionICO3.Location = new System.Drawing.Point(185, 281);
            this.ucFunctionICO3.Name = "ucFunctionICO3";
            this.ucFunctionICO3.Size = new System.Drawing.Size(116, 116);
            this.ucFunctionICO3.TabIndex = 11;
            // 
            // ucFunctionICO2
            // 
            this.ucFunctionICO2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ucFunctionICO2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ucFunctionICO2.FuncID = "8108";
            this.ucFunctionICO2.FuncName = "客户结算单";
            this.ucFunctionICO2.ImageICO = global::EVMETOR.Renbenor.Client.FormBase.ImageModel.Wsm_SheetRP;
            this.ucFunctionICO2.Location = new System.Drawing.Point(359, 144);
            this.ucFunctionICO2.Name = "ucFunctionICO2";
            this.ucFunctionICO2.Size = new System.Drawing.Size(116, 116);
            this.ucFunctionICO2.TabIndex = 10;
            // 
            // ucFunctionICO1
            // 
            this.ucFunctionICO1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ucFunctionICO1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ucFunctionICO1.FuncID = "8111";
            this.ucFunctionICO1.FuncName = "客户往来帐款";
            this.ucFunctionICO1.ImageICO = global::EVMETOR.Renbenor.Client.FormBase.ImageModel.Wsm_CustAmt;
            this.ucFunctionICO1.Location = new System.Drawing.Point(185, 144);
            this.ucFunctionICO1.Name = "ucFunctionICO1";
            this.ucFunctionICO1.Size = new System.Drawing.Size(116, 116);
            this.ucFunctionICO1.TabIndex = 9;
            // 
            // f5106
            // 
            this.f5106.BackColor = System.Drawing.Color.Transparent;
            this.f5106.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.f5106.FuncID = "5106";
            this.f5106.FuncName = "客户销售查询";
            this.f5106.ImageICO = global::EVMETOR.Renbenor.Client.FormBase.ImageModel.Wsm_CustSummary;
            this.f5106.Location = new System.Drawing.Point(10, 144);
            this.f5106.Name = "f5106";
            this.f5106.Size = new System.Drawing.Size(116, 116);
            this.f5106.TabIndex = 4;
            // 
            // f5105
            // 
            this.f5105.BackColor = System.Drawing.Color.Transparent;
            this.f5105.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.f5105.FuncID = "5105";
            this.f5105.FuncName = "团购销售查询";
            this.f5105.ImageICO = global::EVMETOR.Renbenor.Client.FormBase.ImageModel.Wsm_Summary;
            this.f5105.Location = new System.Drawing.Point(10, 281);
            this.f5105.Name = "f5105";
            this.f5105.Size = new System.Drawing.Size(116, 116);
            this.f5105.TabIndex = 3;
            // 
            // f5103
            // 
            this.f5103.BackColor = System.Drawing.Color.Transparent;
            this.f5103.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.f5103.FuncID = "5103";
            this.f5103.FuncName = "批发团购退货单";
            this.f5103.ImageICO = global::EVMETOR.Renbenor.Client.FormBase.ImageModel.Wsm_SheetRI;
            this.f5103.Location = new System.Drawing.Point(359, 3);
            this.f5103.Name = "f5103";
            this.f5103.Size = new System.Drawing.Size(116, 116);
            this.f5103.TabIndex = 2;
            // 
            // f5102
            // 
            this.f5102.BackColor = System.Drawing.Color.Transparent;
            this.f5102.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.f5102.FuncID = "5102";
            this.f5102.FuncName = "批发团购销售单";
            this.f5102.ImageICO = global::EVMETOR.Renbenor.Client.FormBase.ImageModel.Wsm_SheetSO;
            this.f5102.Location = new System.Drawing.Point(185, 3);
            this.f5102.Name = "f5102";
            this.f5102.Size = new System.Drawing.Size(116, 116);
            this.f5102.TabIndex = 1;
            // 
            // f1206
            // 
            this.f1206.BackColor = System.Drawing.Color.Transparent;
            this.f1206.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.f1206.FuncID = "1206";
            this.f1206.FuncName = "客户档案";
            this.f1206.ImageICO = global::EVMETOR.Renbenor.Client.FormBase.ImageModel.Wsm_CustInfo;
            this.f1206.Location = new System.Drawing.Point(10, 3);
            this.f1206.Name = "f1206";
            this.f1206.Size = new System.Drawing.Size(116, 116);
            this.f1206.TabIndex = 0;

            // 
            // flowArrow3
            // 
            this.flowArrow3.BackgroundImage = global::EVMETOR.FOOD.Client.Properties.Resources.flow_arrow_right;
            this.flowArrow3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.flowArrow3.Direction = FlowArrow.ArrowDirection.Right;
            this.flowArrow3.Location = new System.Drawing.Point(119, 33);
            this.flowArrow3.Name = "flowArrow3";
            this.flowArrow3.Size = new System.Drawing.Size(60, 60);
            this.flowArrow3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.flowArrow3.TabIndex = 15;
            this.flowArrow3.TabStop = false;
            // 
            // flowArrow1
            // 
            this.flowArrow1.BackgroundImage = global::EVMETOR.FOOD.Client.Properties.Resources.flow_arrow_right;
            this.flowArrow1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.flowArrow1.Direction = FlowArrow.ArrowDirection.Right;
            this.flowArrow1.Location = new System.Drawing.Point(305, 33);
            this.flowArrow1.Name = "flowArrow1";
            this.flowArrow1.Size = new System.Drawing.Size(60, 60);
            this.flowArrow1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.flowArrow1.TabIndex = 16;
            this.flowArrow1.TabStop = false;
            // 
            // flowArrow2
            // 
            this.flowArrow2.BackgroundImage = global::EVMETOR.FOOD.Client.Properties.Resources.flow_arrow_right;
            this.flowArrow2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.flowArrow2.Direction = FlowArrow.ArrowDirection.Right;
            this.flowArrow2.Location = new System.Drawing.Point(119, 179);
            this.flowArrow2.Name = "flowArrow2";
            this.flowArrow2.Size = new System.Drawing.Size(60, 60);
            this.flowArrow2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.flowArrow2.TabIndex = 17;
            this.flowArrow2.TabStop = false;
            // 
            // flowArrow4
            // 
            this.flowArrow4.BackgroundImage = global::EVMETOR.FOOD.Client.Properties.Resources.flow_arrow_right;
            this.flowArrow4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.flowArrow4.Direction = FlowArrow.ArrowDirection.Right;
            this.flowArrow4.Location = new System.Drawing.Point(305, 179);
            this.flowArrow4.Name = "flowArrow4";
            this.flowArrow4.Size = new System.Drawing.Size(60, 60);
            this.flowArrow4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.flowArrow4.TabIndex = 18;
            this.flowArrow4.TabStop = false;
            // 
            // UCFlowForWsm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.flowArrow4);
            this.Controls.Add(this.flowArrow2);
            this.Controls.Add(this.flowArrow1);
            this.Controls.Add(this.flowArrow3);
            this.Controls.Add(this.ucFunctionICO3);
            this.Controls.Add(this.ucFunctionICO2);
            this.Controls.Add(this.ucFunctionICO1);
            this.Controls.Add(this.f5106);
            this.Controls.Add(this.f5105);
            this.Controls.Add(this.f5103);
            this.Controls.Add(this.f5102);
            this.Controls.Add(this.f1206);
            this.Name = "UCFlowForWsm";
            this.Size = new System.Drawing.Size(479, 395);
            ((System.ComponentModel.ISupportInitialize)(this.flowArrow3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowArrow1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowArrow2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowArrow4)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private UCFunctionICO f1206;
        private UCFunctionICO f5102;
        private UCFunctionICO f5103;
        private UCFunctionICO f5105;
        private UCFunctionICO f5106;
        private UCFunctionICO ucFunctionICO1;
        private UCFunctionICO ucFunctionICO2;
        private UCFunctionICO ucFunctionICO3;
        private FlowArrow flowArrow3;
        private FlowArrow flowArrow1;
        private FlowArrow flowArrow2;
        private FlowArrow flowArrow4;
    }
}
