namespace EVMETOR.FOOD.Client.UControls
{
    partial class UCModelList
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCModelList));
            this.tbMain = new EVMETOR.Renbenor.ExControls.TableLayoutPanelEx(this.components);
            this.ucModelSale = new EVMETOR.Renbenor.Client.UControls.FlowDiagram.UCModel();
            this.ucModelWsm = new EVMETOR.Renbenor.Client.UControls.FlowDiagram.UCModel();
            this.ucModelVip = new EVMETOR.Renbenor.Client.UControls.FlowDiagram.UCModel();
            this.ucModelStm = new EVMETOR.Renbenor.Client.UControls.FlowDiagram.UCModel();
            this.ucModelDcm = new EVMETOR.Renbenor.Client.UControls.FlowDiagram.UCModel();
            this.ucModelSys = new EVMETOR.Renbenor.Client.UControls.FlowDiagram.UCModel();
            this.tbMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbMain
            // 
            this.tbMain.ColumnCount = 6;
            this.tbMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tbMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tbMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tbMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tbMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tbMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tbMain.Controls.Add(this.ucModelSale, 0, 0);
            this.tbMain.Controls.Add(this.ucModelWsm, 1, 0);
            this.tbMain.Controls.Add(this.ucModelVip, 2, 0);
            this.tbMain.Controls.Add(this.ucModelStm, 3, 0);
            this.tbMain.Controls.Add(this.ucModelDcm, 4, 0);
            this.tbMain.Controls.Add(this.ucModelSys, 5, 0);
            this.tbMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbMain.Location = new System.Drawing.Point(0, 0);
            this.tbMain.Margin = new System.Windows.Forms.Padding(0);
            this.tbMain.Name = "tbMain";
            this.tbMain.RowCount = 1;
            this.tbMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tbMain.Size = new System.Drawing.Size(382, 85);
            this.tbMain.TabIndex = 0;
            // 
            // ucModelSale
            // 
            this.ucModelSale.BackColor = System.Drawing.Color.Transparent;
            this.ucModelSale.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ucModelSale.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucModelSale.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.ucModelSale.Location = new System.Drawing.Point(0, 0);
            this.ucModelSale.Margin = new System.Windows.Forms.Padding(0);
            this.ucModelSale.ModelImg = ((System.Drawing.Image)(resources.GetObject("ucModelSale.ModelImg")));
            this.ucModelSale.ModelText = "门店销售";
            this.ucModelSale.Name = "ucModelSale";
            this.ucModelSale.Size = new System.Drawing.Size(63, 85);
            this.ucModelSale.TabIndex = 0;
            this.ucModelSale.Click += new System.EventHandler(this.ucModel_Click);
            // 
            // ucModelWsm
            // 
            this.ucModelWsm.BackColor = System.Drawing.Color.Transparent;
            this.ucModelWsm.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ucModelWsm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucModelWsm.Location = new System.Drawing.Point(63, 0);
            this.ucModelWsm.Margin = new System.Windows.Forms.Padding(0);
            this.ucModelWsm.ModelImg = ((System.Drawing.Image)(resources.GetObject("ucModelWsm.ModelImg")));
            this.ucModelWsm.ModelText = "批发团购";
            this.ucModelWsm.Name = "ucModelWsm";
            this.ucModelWsm.Size = new System.Drawing.Size(63, 85);
            this.ucModelWsm.TabIndex = 1;
            this.ucModelWsm.Click += new System.EventHandler(this.ucModel_Click);
            // 
            // ucModelVip
            // 
            this.ucModelVip.BackColor = System.Drawing.Color.Transparent;
            this.ucModelVip.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ucModelVip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucModelVip.Location = new System.Drawing.Point(126, 0);
            this.ucModelVip.Margin = new System.Windows.Forms.Padding(0);
            this.ucModelVip.ModelImg = ((System.Drawing.Image)(resources.GetObject("ucModelVip.ModelImg")));
            this.ucModelVip.ModelText = "会员管理";
            this.ucModelVip.Name = "ucModelVip";
            this.ucModelVip.Size = new System.Drawing.Size(63, 85);
            this.ucModelVip.TabIndex = 2;
            this.ucModelVip.Click += new System.EventHandler(this.ucModel_Click);
            // 
            // ucModelStm
            // 
            this.ucModelStm.BackColor = System.Drawing.Color.Transparent;
            this.ucModelStm.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ucModelStm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucModelStm.Location = new System.Drawing.Point(189, 0);
            this.ucModelStm.Margin = new System.Windows.Forms.Padding(0);
            this.ucModelStm.ModelImg = ((System.Drawing.Image)(resources.GetObject("ucModelStm.ModelImg")));
            this.ucModelStm.ModelText = "库存管理";
            this.ucModelStm.Name = "ucModelStm";
            this.ucModelStm.Size = new System.Drawing.Size(63, 85);
            this.ucModelStm.TabIndex = 3;
            this.ucModelStm.Click += new System.EventHandler(this.ucModel_Click);
            // 
            // ucModelDcm
            // 
            this.ucModelDcm.BackColor = System.Drawing.Color.Transparent;
            this.ucModelDcm.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ucModelDcm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucModelDcm.Location = new System.Drawing.Point(252, 0);
            this.ucModelDcm.Margin = new System.Windows.Forms.Padding(0);
            this.ucModelDcm.ModelImg = ((System.Drawing.Image)(resources.GetObject("ucModelDcm.ModelImg")));
            this.ucModelDcm.ModelText = "连锁配送";
            this.ucModelDcm.Name = "ucModelDcm";
            this.ucModelDcm.Size = new System.Drawing.Size(63, 85);
            this.ucModelDcm.TabIndex = 4;
            this.ucModelDcm.Click += new System.EventHandler(this.ucModel_Click);
            // 
            // ucModelSys
            // 
            this.ucModelSys.BackColor = System.Drawing.Color.Transparent;
            this.ucModelSys.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ucModelSys.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucModelSys.Location = new System.Drawing.Point(315, 0);
            this.ucModelSys.Margin = new System.Windows.Forms.Padding(0);
            this.ucModelSys.ModelImg = ((System.Drawing.Image)(resources.GetObject("ucModelSys.ModelImg")));
            this.ucModelSys.ModelText = "门店管理";
            this.ucModelSys.Name = "ucModelSys";
            this.ucModelSys.Size = new System.Drawing.Size(67, 85);
            this.ucModelSys.TabIndex = 5;
            this.ucModelSys.Click += new System.EventHandler(this.ucModel_Click);
            // 
            // UCModelList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.tbMain);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UCModelList";
            this.Size = new System.Drawing.Size(382, 85);
            this.tbMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private EVMETOR.Renbenor.ExControls.TableLayoutPanelEx tbMain;
        private EVMETOR.Renbenor.Client.UControls.FlowDiagram.UCModel ucModelSale;
        private EVMETOR.Renbenor.Client.UControls.FlowDiagram.UCModel ucModelWsm;
        private EVMETOR.Renbenor.Client.UControls.FlowDiagram.UCModel ucModelVip;
        private EVMETOR.Renbenor.Client.UControls.FlowDiagram.UCModel ucModelStm;
        private EVMETOR.Renbenor.Client.UControls.FlowDiagram.UCModel ucModelDcm;
        private EVMETOR.Renbenor.Client.UControls.FlowDiagram.UCModel ucModelSys;
    }
}
