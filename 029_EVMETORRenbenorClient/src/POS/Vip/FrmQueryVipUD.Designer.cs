using EVMETOR.Renbenor.Common;
using ButtonEx = Microsoft.WinControls.Default.Buttons.ButtonEx;
using NumKeyBoard = EVMETOR.Win.Controls.NumKeyBoard;
using PanelFrameTitleEx = EVMETOR.Win.Controls.PanelFrameTitleEx;
using EVMETOR.Renbenor.ExControls;
namespace EVMETOR.Renbenor.Client.POS.Vip
{
    partial class FrmQueryVipUD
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
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmQueryVipUD));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panelFrameEx1 = new EVMETOR.Renbenor.ExControls.PanelFrameEx(this.components);
            this.NumKey = new EVMETOR.Win.Controls.NumKeyBoard();
            this.txtQuery = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.panelFrameTitleEx1 = new EVMETOR.Win.Controls.PanelFrameTitleEx(this.components);
            this.btnQurey = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.panelFrameEx2 = new EVMETOR.Renbenor.ExControls.PanelFrameEx(this.components);
            this.dgvUD = new EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewEx();
            this.panelFrameTitleEx2 = new EVMETOR.Win.Controls.PanelFrameTitleEx(this.components);
            this.lbtips = new System.Windows.Forms.Label();
            this.plBottom.SuspendLayout();
            this.plMain.SuspendLayout();
            this.panelFrameEx1.SuspendLayout();
            this.panelFrameEx2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvUD)).BeginInit();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.Size = new System.Drawing.Size(768, 35);
            this.lbTitle.Text = "会员使用天数查询";
            // 
            // btnEsc
            // 
            this.btnEsc.Location = new System.Drawing.Point(664, 7);
            this.btnEsc.Visible = false;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(318, 41);
            this.btnOK.Visible = false;
            // 
            // plBottom
            // 
            this.plBottom.Controls.Add(this.lbtips);
            this.plBottom.Controls.Add(this.btnQurey);
            this.plBottom.Location = new System.Drawing.Point(0, 298);
            this.plBottom.Size = new System.Drawing.Size(768, 39);
            this.plBottom.Controls.SetChildIndex(this.btnOK, 0);
            this.plBottom.Controls.SetChildIndex(this.btnEsc, 0);
            this.plBottom.Controls.SetChildIndex(this.btnQurey, 0);
            this.plBottom.Controls.SetChildIndex(this.lbtips, 0);
            // 
            // plMain
            // 
            this.plMain.Controls.Add(this.panelFrameEx2);
            this.plMain.Controls.Add(this.panelFrameEx1);
            this.plMain.Size = new System.Drawing.Size(768, 263);
            // 
            // panelFrameEx1
            // 
            this.panelFrameEx1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(237)))), ((int)(((byte)(241)))));
            this.panelFrameEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelFrameEx1.BorderColorAss = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(229)))), ((int)(((byte)(233)))));
            this.panelFrameEx1.Controls.Add(this.NumKey);
            this.panelFrameEx1.Controls.Add(this.txtQuery);
            this.panelFrameEx1.Controls.Add(this.panelFrameTitleEx1);
            this.panelFrameEx1.Location = new System.Drawing.Point(434, 16);
            this.panelFrameEx1.Margin = new System.Windows.Forms.Padding(1);
            this.panelFrameEx1.Name = "panelFrameEx1";
            this.panelFrameEx1.Padding = new System.Windows.Forms.Padding(1);
            this.panelFrameEx1.ShowBorder = true;
            this.panelFrameEx1.Size = new System.Drawing.Size(328, 231);
            this.panelFrameEx1.TabIndex = 0;
            // 
            // NumKey
            // 
            this.NumKey.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(227)))), ((int)(((byte)(232)))));
            this.NumKey.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("NumKey.BackgroundImage")));
            this.NumKey.Location = new System.Drawing.Point(12, 62);
            this.NumKey.Name = "NumKey";
            this.NumKey.Size = new System.Drawing.Size(305, 164);
            this.NumKey.TabIndex = 36;
            // 
            // txtQuery
            // 
            this.txtQuery.Font = new System.Drawing.Font("宋体", 12F);
            this.txtQuery.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtQuery.Location = new System.Drawing.Point(13, 32);
            this.txtQuery.Name = "txtQuery";
            this.txtQuery.Size = new System.Drawing.Size(298, 26);
            this.txtQuery.TabIndex = 0;
            // 
            // panelFrameTitleEx1
            // 
            this.panelFrameTitleEx1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(227)))), ((int)(((byte)(231)))));
            this.panelFrameTitleEx1.BorderBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(213)))), ((int)(((byte)(218)))));
            this.panelFrameTitleEx1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFrameTitleEx1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panelFrameTitleEx1.Location = new System.Drawing.Point(1, 1);
            this.panelFrameTitleEx1.Name = "panelFrameTitleEx1";
            this.panelFrameTitleEx1.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.panelFrameTitleEx1.Size = new System.Drawing.Size(326, 20);
            this.panelFrameTitleEx1.TabIndex = 0;
            this.panelFrameTitleEx1.Text = "支持按卡ID、卡号、姓名、邮箱及手机号等条件查询";
            this.panelFrameTitleEx1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnQurey
            // 
            this.btnQurey.ForeColor = System.Drawing.Color.Transparent;
            this.btnQurey.Location = new System.Drawing.Point(572, 7);
            this.btnQurey.Name = "btnQurey";
            this.btnQurey.Size = new System.Drawing.Size(64, 23);
            this.btnQurey.TabIndex = 3;
            this.btnQurey.Text = "查询(&Q)";
            this.btnQurey.UseVisualStyleBackColor = true;
            this.btnQurey.Visible = false;
            this.btnQurey.Click += new System.EventHandler(this.btnQurey_Click);
            // 
            // panelFrameEx2
            // 
            this.panelFrameEx2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(237)))), ((int)(((byte)(241)))));
            this.panelFrameEx2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelFrameEx2.BorderColorAss = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(229)))), ((int)(((byte)(233)))));
            this.panelFrameEx2.Controls.Add(this.dgvUD);
            this.panelFrameEx2.Controls.Add(this.panelFrameTitleEx2);
            this.panelFrameEx2.Location = new System.Drawing.Point(5, 17);
            this.panelFrameEx2.Margin = new System.Windows.Forms.Padding(1);
            this.panelFrameEx2.Name = "panelFrameEx2";
            this.panelFrameEx2.Padding = new System.Windows.Forms.Padding(1);
            this.panelFrameEx2.ShowBorder = true;
            this.panelFrameEx2.Size = new System.Drawing.Size(425, 230);
            this.panelFrameEx2.TabIndex = 1;
            // 
            // dgvUD
            // 
            this.dgvUD.AllowUserToAddRows = false;
            this.dgvUD.AllowUserToDeleteRows = false;
            this.dgvUD.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.dgvUD.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvUD.BackgroundColor = System.Drawing.Color.White;
            this.dgvUD.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(234)))), ((int)(((byte)(237)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvUD.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvUD.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvUD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvUD.DataSource = null;
            this.dgvUD.EnableHeadersVisualStyles = false;
            this.dgvUD.FooterVisible = false;
            this.dgvUD.IsDataLoading = false;
            this.dgvUD.ListColumn = null;
            this.dgvUD.Location = new System.Drawing.Point(1, 21);
            this.dgvUD.Name = "dgvUD";
            this.dgvUD.RowHeadersVisible = false;
            this.dgvUD.RowNoVisible = true;
            this.dgvUD.RowTemplate.Height = 23;
            this.dgvUD.Size = new System.Drawing.Size(423, 208);
            this.dgvUD.SortName = null;
            this.dgvUD.TabIndex = 17;
            // 
            // panelFrameTitleEx2
            // 
            this.panelFrameTitleEx2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(227)))), ((int)(((byte)(231)))));
            this.panelFrameTitleEx2.BorderBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(213)))), ((int)(((byte)(218)))));
            this.panelFrameTitleEx2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFrameTitleEx2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panelFrameTitleEx2.Location = new System.Drawing.Point(1, 1);
            this.panelFrameTitleEx2.Name = "panelFrameTitleEx2";
            this.panelFrameTitleEx2.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.panelFrameTitleEx2.Size = new System.Drawing.Size(423, 20);
            this.panelFrameTitleEx2.TabIndex = 16;
            this.panelFrameTitleEx2.Text = "使用天数信息";
            this.panelFrameTitleEx2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbtips
            // 
            this.lbtips.AutoSize = true;
            this.lbtips.Location = new System.Drawing.Point(14, 15);
            this.lbtips.Name = "lbtips";
            this.lbtips.Size = new System.Drawing.Size(209, 12);
            this.lbtips.TabIndex = 13;
            this.lbtips.Text = "如果卡类型为IC卡，请按F1读取卡号！";
            // 
            // FrmQueryVipUD
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(768, 337);
            this.Name = "FrmQueryVipUD";
            this.Text = "FrmQueryVipUD";
            this.Load += new System.EventHandler(this.FrmQueryVipUS_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmQueryVipUS_KeyDown);
            this.plBottom.ResumeLayout(false);
            this.plBottom.PerformLayout();
            this.plMain.ResumeLayout(false);
            this.panelFrameEx1.ResumeLayout(false);
            this.panelFrameEx1.PerformLayout();
            this.panelFrameEx2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvUD)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private PanelFrameEx panelFrameEx2;
        private PanelFrameEx panelFrameEx1;
        private PanelFrameTitleEx panelFrameTitleEx1;
        private ButtonEx btnQurey;
        private TextBoxEx txtQuery;
        private PanelFrameTitleEx panelFrameTitleEx2;
        private System.Windows.Forms.Label lbtips;
        private EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewEx dgvUD;
        private NumKeyBoard NumKey;
    }
}
