namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.Com.WeightInfo
{
    partial class WeightInfoPanel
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.lblWeighingNetWeight = new System.Windows.Forms.Label();
            this.lblWeighingTare = new System.Windows.Forms.Label();
            this.lblWeighingAmount = new System.Windows.Forms.Label();
            this.lblWeighingNetWeightValue = new System.Windows.Forms.Label();
            this.lblWeighingTareValue = new System.Windows.Forms.Label();
            this.lblWeighingAmountValue = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.lblTareWeight = new System.Windows.Forms.Label();
            this.panelTareWeight = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.lblZeroPosition = new System.Windows.Forms.Label();
            this.panelZeroPosition = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblWeighingStable = new System.Windows.Forms.Label();
            this.panelCheckBoxButtonStable = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tableLayoutPanel2);
            this.panel1.Controls.Add(this.tableLayoutPanel1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(354, 120);
            this.panel1.TabIndex = 0;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel2.Controls.Add(this.lblWeighingNetWeight, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblWeighingTare, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblWeighingAmount, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblWeighingNetWeightValue, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.lblWeighingTareValue, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.lblWeighingAmountValue, 2, 1);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(88, 0);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(266, 120);
            this.tableLayoutPanel2.TabIndex = 1;
            // 
            // lblWeighingNetWeight
            // 
            this.lblWeighingNetWeight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblWeighingNetWeight.Font = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Bold);
            this.lblWeighingNetWeight.Location = new System.Drawing.Point(0, 0);
            this.lblWeighingNetWeight.Margin = new System.Windows.Forms.Padding(0);
            this.lblWeighingNetWeight.Name = "lblWeighingNetWeight";
            this.lblWeighingNetWeight.Size = new System.Drawing.Size(88, 60);
            this.lblWeighingNetWeight.TabIndex = 5;
            this.lblWeighingNetWeight.Text = "净重";
            this.lblWeighingNetWeight.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblWeighingTare
            // 
            this.lblWeighingTare.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblWeighingTare.Font = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Bold);
            this.lblWeighingTare.Location = new System.Drawing.Point(88, 0);
            this.lblWeighingTare.Margin = new System.Windows.Forms.Padding(0);
            this.lblWeighingTare.Name = "lblWeighingTare";
            this.lblWeighingTare.Size = new System.Drawing.Size(88, 60);
            this.lblWeighingTare.TabIndex = 9;
            this.lblWeighingTare.Text = "皮重";
            this.lblWeighingTare.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblWeighingAmount
            // 
            this.lblWeighingAmount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblWeighingAmount.Font = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Bold);
            this.lblWeighingAmount.Location = new System.Drawing.Point(176, 0);
            this.lblWeighingAmount.Margin = new System.Windows.Forms.Padding(0);
            this.lblWeighingAmount.Name = "lblWeighingAmount";
            this.lblWeighingAmount.Size = new System.Drawing.Size(90, 60);
            this.lblWeighingAmount.TabIndex = 11;
            this.lblWeighingAmount.Text = "金额";
            this.lblWeighingAmount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblWeighingNetWeightValue
            // 
            this.lblWeighingNetWeightValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblWeighingNetWeightValue.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.lblWeighingNetWeightValue.ForeColor = System.Drawing.Color.SandyBrown;
            this.lblWeighingNetWeightValue.Location = new System.Drawing.Point(0, 60);
            this.lblWeighingNetWeightValue.Margin = new System.Windows.Forms.Padding(0);
            this.lblWeighingNetWeightValue.Name = "lblWeighingNetWeightValue";
            this.lblWeighingNetWeightValue.Size = new System.Drawing.Size(88, 60);
            this.lblWeighingNetWeightValue.TabIndex = 12;
            this.lblWeighingNetWeightValue.Text = "11.500";
            this.lblWeighingNetWeightValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblWeighingTareValue
            // 
            this.lblWeighingTareValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblWeighingTareValue.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.lblWeighingTareValue.ForeColor = System.Drawing.Color.SandyBrown;
            this.lblWeighingTareValue.Location = new System.Drawing.Point(91, 60);
            this.lblWeighingTareValue.Name = "lblWeighingTareValue";
            this.lblWeighingTareValue.Size = new System.Drawing.Size(82, 60);
            this.lblWeighingTareValue.TabIndex = 13;
            this.lblWeighingTareValue.Text = "0.000";
            this.lblWeighingTareValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblWeighingAmountValue
            // 
            this.lblWeighingAmountValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblWeighingAmountValue.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.lblWeighingAmountValue.ForeColor = System.Drawing.Color.SandyBrown;
            this.lblWeighingAmountValue.Location = new System.Drawing.Point(179, 60);
            this.lblWeighingAmountValue.Name = "lblWeighingAmountValue";
            this.lblWeighingAmountValue.Size = new System.Drawing.Size(84, 60);
            this.lblWeighingAmountValue.TabIndex = 14;
            this.lblWeighingAmountValue.Text = "4.500";
            this.lblWeighingAmountValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.panel4, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.panel3, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(88, 120);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.lblTareWeight);
            this.panel4.Controls.Add(this.panelTareWeight);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(0, 80);
            this.panel4.Margin = new System.Windows.Forms.Padding(0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(88, 40);
            this.panel4.TabIndex = 2;
            // 
            // lblTareWeight
            // 
            this.lblTareWeight.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblTareWeight.AutoSize = true;
            this.lblTareWeight.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTareWeight.ForeColor = System.Drawing.Color.Black;
            this.lblTareWeight.Location = new System.Drawing.Point(40, 11);
            this.lblTareWeight.Name = "lblTareWeight";
            this.lblTareWeight.Size = new System.Drawing.Size(37, 19);
            this.lblTareWeight.TabIndex = 6;
            this.lblTareWeight.Text = "皮重";
            // 
            // panelTareWeight
            // 
            this.panelTareWeight.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.panelTareWeight.BackColor = System.Drawing.Color.White;
            this.panelTareWeight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelTareWeight.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.panelTareWeight.Location = new System.Drawing.Point(23, 14);
            this.panelTareWeight.Name = "panelTareWeight";
            this.panelTareWeight.Size = new System.Drawing.Size(14, 14);
            this.panelTareWeight.TabIndex = 5;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.lblZeroPosition);
            this.panel3.Controls.Add(this.panelZeroPosition);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 40);
            this.panel3.Margin = new System.Windows.Forms.Padding(0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(88, 40);
            this.panel3.TabIndex = 1;
            // 
            // lblZeroPosition
            // 
            this.lblZeroPosition.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblZeroPosition.AutoSize = true;
            this.lblZeroPosition.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblZeroPosition.ForeColor = System.Drawing.Color.Black;
            this.lblZeroPosition.Location = new System.Drawing.Point(40, 13);
            this.lblZeroPosition.Name = "lblZeroPosition";
            this.lblZeroPosition.Size = new System.Drawing.Size(37, 19);
            this.lblZeroPosition.TabIndex = 6;
            this.lblZeroPosition.Text = "零位";
            // 
            // panelZeroPosition
            // 
            this.panelZeroPosition.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.panelZeroPosition.BackColor = System.Drawing.Color.White;
            this.panelZeroPosition.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelZeroPosition.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.panelZeroPosition.Location = new System.Drawing.Point(23, 16);
            this.panelZeroPosition.Name = "panelZeroPosition";
            this.panelZeroPosition.Size = new System.Drawing.Size(14, 14);
            this.panelZeroPosition.TabIndex = 5;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblWeighingStable);
            this.panel2.Controls.Add(this.panelCheckBoxButtonStable);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(88, 40);
            this.panel2.TabIndex = 0;
            // 
            // lblWeighingStable
            // 
            this.lblWeighingStable.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblWeighingStable.AutoSize = true;
            this.lblWeighingStable.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblWeighingStable.ForeColor = System.Drawing.Color.Black;
            this.lblWeighingStable.Location = new System.Drawing.Point(40, 13);
            this.lblWeighingStable.Name = "lblWeighingStable";
            this.lblWeighingStable.Size = new System.Drawing.Size(37, 19);
            this.lblWeighingStable.TabIndex = 8;
            this.lblWeighingStable.Text = "稳定";
            // 
            // panelCheckBoxButtonStable
            // 
            this.panelCheckBoxButtonStable.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.panelCheckBoxButtonStable.BackColor = System.Drawing.Color.FromArgb(78, 200, 99);
            this.panelCheckBoxButtonStable.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelCheckBoxButtonStable.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.panelCheckBoxButtonStable.Location = new System.Drawing.Point(23, 16);
            this.panelCheckBoxButtonStable.Name = "panelCheckBoxButtonStable";
            this.panelCheckBoxButtonStable.Size = new System.Drawing.Size(14, 14);
            this.panelCheckBoxButtonStable.TabIndex = 7;
            // 
            // WeightInfoPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panel1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "WeightInfoPanel";
            this.Size = new System.Drawing.Size(354, 120);
            this.VisibleChanged += new System.EventHandler(this.panel_visibleChanged);
            this.panel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lblWeighingStable;
        private System.Windows.Forms.Panel panelCheckBoxButtonStable;
        private System.Windows.Forms.Label lblZeroPosition;
        private System.Windows.Forms.Panel panelZeroPosition;
        private System.Windows.Forms.Label lblTareWeight;
        private System.Windows.Forms.Panel panelTareWeight;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Label lblWeighingNetWeight;
        private System.Windows.Forms.Label lblWeighingTare;
        private System.Windows.Forms.Label lblWeighingAmount;
        private System.Windows.Forms.Label lblWeighingNetWeightValue;
        private System.Windows.Forms.Label lblWeighingTareValue;
        private System.Windows.Forms.Label lblWeighingAmountValue;
    }
}
