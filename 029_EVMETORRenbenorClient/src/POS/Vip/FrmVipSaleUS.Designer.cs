using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.ExControls.DataGrid;

namespace EVMETOR.Renbenor.Client.POS.Vip
{
    partial class FrmVipSaleUS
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmVipSaleUS));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvUS = new EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewEx();
            this.plBottom.SuspendLayout();
            this.plMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvUS)).BeginInit();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.Size = new System.Drawing.Size(421, 35);
            this.lbTitle.Text = "用途提示";
            // 
            // btnEsc
            // 
            this.btnEsc.Location = new System.Drawing.Point(323, 15);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(201, 15);
            this.btnOK.Visible = false;
            // 
            // plBottom
            // 
            this.plBottom.Location = new System.Drawing.Point(0, 256);
            this.plBottom.Size = new System.Drawing.Size(421, 50);
            // 
            // plMain
            // 
            this.plMain.Controls.Add(this.dgvUS);
            this.plMain.Size = new System.Drawing.Size(421, 221);
            // 
            // dgvUS
            // 
            this.dgvUS.AllowUserToAddRows = false;
            this.dgvUS.AllowUserToDeleteRows = false;
            this.dgvUS.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.dgvUS.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvUS.BackgroundColor = System.Drawing.Color.White;
            this.dgvUS.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(234)))), ((int)(((byte)(237)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvUS.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvUS.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvUS.DataSource = null;
            this.dgvUS.EnableHeadersVisualStyles = false;
            this.dgvUS.FooterVisible = false;
            this.dgvUS.IsDataLoading = false;
            this.dgvUS.Location = new System.Drawing.Point(12, 7);
            this.dgvUS.Name = "dgvUS";
            this.dgvUS.RowHeadersVisible = false;
            this.dgvUS.RowNoVisible = true;
            this.dgvUS.RowTemplate.Height = 23;
            this.dgvUS.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvUS.Size = new System.Drawing.Size(395, 198);
            this.dgvUS.SortName = null;
            this.dgvUS.TabIndex = 0;
            this.dgvUS.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dgvUS_KeyPress);
            // 
            // FrmVipSaleUS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(421, 306);
            this.Name = "FrmVipSaleUS";
            this.Text = "FrmVipSaleUS";
            this.plBottom.ResumeLayout(false);
            this.plMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvUS)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        private EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewEx dgvUS;
    }
}
