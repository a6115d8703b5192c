namespace EVMETOR.AutoOrder.Forms
{
    partial class FrmPayCodeShow
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.panelMain = new System.Windows.Forms.Panel();
            this.lblLoading = new System.Windows.Forms.Label();
            this.btnClose = new EVMETOR.Win.Controls.ButtonForPos();
            this.lbAmt = new System.Windows.Forms.Label();
            this.picBarCode = new System.Windows.Forms.PictureBox();
            this.timpayZfb = new System.Windows.Forms.Timer(this.components);
            this.tlpMain.SuspendLayout();
            this.panelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBarCode)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(214)))));
            this.tlpMain.ColumnCount = 1;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Controls.Add(this.label1, 0, 0);
            this.tlpMain.Controls.Add(this.panelMain, 0, 1);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Margin = new System.Windows.Forms.Padding(0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 2;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Size = new System.Drawing.Size(697, 570);
            this.tlpMain.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Margin = new System.Windows.Forms.Padding(0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(697, 40);
            this.label1.TabIndex = 1;
            this.label1.Text = " 微信或支付宝二维码扫描";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelMain
            // 
            this.panelMain.BackColor = System.Drawing.Color.Transparent;
            this.panelMain.Controls.Add(this.lblLoading);
            this.panelMain.Controls.Add(this.btnClose);
            this.panelMain.Controls.Add(this.lbAmt);
            this.panelMain.Controls.Add(this.picBarCode);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(3, 43);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(691, 524);
            this.panelMain.TabIndex = 3;
            // 
            // lblLoading
            // 
            this.lblLoading.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblLoading.Location = new System.Drawing.Point(157, 398);
            this.lblLoading.Name = "lblLoading";
            this.lblLoading.Size = new System.Drawing.Size(385, 20);
            this.lblLoading.TabIndex = 17;
            this.lblLoading.Text = "正在生成二维码...";
            this.lblLoading.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.BaseColor = System.Drawing.Color.White;
            this.btnClose.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.Text;
            this.btnClose.DownFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClose.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnClose.ImageRenbenor = null;
            this.btnClose.ImageOpen = null;
            this.btnClose.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnClose.ImageTextSpacing = 0;
            this.btnClose.IsBorderShow = false;
            this.btnClose.IsBorderSplit = false;
            this.btnClose.IsDirection = false;
            this.btnClose.IsDrawBorder = false;
            this.btnClose.IsGrass = false;
            this.btnClose.IsLocked = false;
            this.btnClose.IsShowNum = false;
            this.btnClose.IsShowPrint = false;
            this.btnClose.IsShowStr = false;
            this.btnClose.IsSumTable = false;
            this.btnClose.Location = new System.Drawing.Point(545, 424);
            this.btnClose.Margin = new System.Windows.Forms.Padding(0);
            this.btnClose.MyFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClose.MyForeColor = System.Drawing.Color.Black;
            this.btnClose.MyText = "取消";
            this.btnClose.MyUpTextMenu = false;
            this.btnClose.MyUpTextPos = false;
            this.btnClose.Name = "btnClose";
            this.btnClose.NumValue = null;
            this.btnClose.Padding = new System.Windows.Forms.Padding(3);
            this.btnClose.Radius = 20;
            this.btnClose.Selected = false;
            this.btnClose.Size = new System.Drawing.Size(95, 59);
            this.btnClose.SplitColor = System.Drawing.Color.Empty;
            this.btnClose.StrValue = null;
            this.btnClose.TabIndex = 6;
            this.btnClose.TableText = null;
            this.btnClose.TabStop = false;
            this.btnClose.Tag1 = null;
            this.btnClose.UpFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnClose.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // lbAmt
            // 
            this.lbAmt.Font = new System.Drawing.Font("微软雅黑", 17.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbAmt.ForeColor = System.Drawing.Color.Red;
            this.lbAmt.Location = new System.Drawing.Point(66, 437);
            this.lbAmt.Name = "lbAmt";
            this.lbAmt.Size = new System.Drawing.Size(203, 46);
            this.lbAmt.TabIndex = 1;
            this.lbAmt.Text = "金额：6.00";
            // 
            // picBarCode
            // 
            this.picBarCode.Location = new System.Drawing.Point(157, 66);
            this.picBarCode.Name = "picBarCode";
            this.picBarCode.Size = new System.Drawing.Size(385, 317);
            this.picBarCode.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picBarCode.TabIndex = 0;
            this.picBarCode.TabStop = false;
            // 
            // timpayZfb
            // 
            this.timpayZfb.Interval = 3000;
            this.timpayZfb.Tick += new System.EventHandler(this.timpayZfb_Tick);
            // 
            // FrmPayCodeShow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(697, 570);
            this.Controls.Add(this.tlpMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmPayCodeShow";
            this.Text = "FrmPayCodeShow";
            this.Load += new System.EventHandler(this.FrmPayCodeShow_Load);
            this.tlpMain.ResumeLayout(false);
            this.panelMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBarCode)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.PictureBox picBarCode;
        private System.Windows.Forms.Label lbAmt;
        private EVMETOR.Win.Controls.ButtonForPos btnClose;
        private System.Windows.Forms.Timer timpayZfb;
        private System.Windows.Forms.Label lblLoading;
    }
}
