using EVMETOR.FOOD.Base;
using DataGridViewEx = EVMETOR.ExControls.DataGridViewEx;
using PanelFrameTitleEx = EVMETOR.Win.Controls.PanelFrameTitleEx;
using LabelEx = EVMETOR.Win.Controls.LabelEx;
using EVMETOR.Renbenor.ExControls;
using System.Windows.Forms;
using System.Drawing;

namespace EVMETOR.FOOD.Client.Pos
{
    partial class FrmQueryItemByRem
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
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            this.labelEx1 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.chkLimit = new EVMETOR.Renbenor.ExControls.CheckBoxEx(this.components);
            this.dgvItem = new EVMETOR.ExControls.DataGridViewEx();
            this.pneClsInfo = new EVMETOR.Win.Controls.PanelFrameTitleEx(this.components);
            this.plBottom.SuspendLayout();
            this.plMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItem)).BeginInit();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.Size = new System.Drawing.Size(719, 35);
            this.lbTitle.Text = "商品助记码查询";
            // 
            // btnEsc
            // 
            this.btnEsc.Location = new System.Drawing.Point(630, 15);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(549, 15);
            this.btnOK.Text = "确定(F5)";
            // 
            // plBottom
            // 
            this.plBottom.Controls.Add(this.labelEx1);
            this.plBottom.Controls.Add(this.chkLimit);
            this.plBottom.Location = new System.Drawing.Point(0, 413);
            this.plBottom.Size = new System.Drawing.Size(719, 50);
            this.plBottom.Controls.SetChildIndex(this.chkLimit, 0);
            this.plBottom.Controls.SetChildIndex(this.labelEx1, 0);
            this.plBottom.Controls.SetChildIndex(this.btnOK, 0);
            this.plBottom.Controls.SetChildIndex(this.btnEsc, 0);
            // 
            // plMain
            // 
            this.plMain.Controls.Add(this.pneClsInfo);
            this.plMain.Controls.Add(this.dgvItem);
            this.plMain.Size = new System.Drawing.Size(719, 378);
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Location = new System.Drawing.Point(13, 15);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(0, 12);
            this.labelEx1.TabIndex = 2;
            this.labelEx1.UserProperty = "";
            // 
            // chkLimit
            // 
            this.chkLimit.AutoSize = true;
            this.chkLimit.BackColor = System.Drawing.Color.Transparent;
            this.chkLimit.Checked = true;
            this.chkLimit.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkLimit.Location = new System.Drawing.Point(11, 18);
            this.chkLimit.Name = "chkLimit";
            this.chkLimit.Size = new System.Drawing.Size(174, 16);
            this.chkLimit.TabIndex = 3;
            this.chkLimit.Text = "查询结果只显示前100条数据";
            this.chkLimit.UseVisualStyleBackColor = true;
            this.chkLimit.CheckedChanged += new System.EventHandler(this.chkLimit_CheckedChanged);
            // 
            // dgvItem
            // 
            this.dgvItem.AllowPaging = false;
            this.dgvItem.AllowUserToAddRows = false;
            this.dgvItem.AllowUserToDeleteRows = false;
            this.dgvItem.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dgvItem.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvItem.BackgroundColor = System.Drawing.Color.White;
            this.dgvItem.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(231, 234, 237);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvItem.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvItem.ColumnHeadersHeight = 20;
            this.dgvItem.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvItem.Direction = null;
            this.dgvItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvItem.DtSource = null;
            this.dgvItem.Editcolor = System.Drawing.Color.Snow;
            this.dgvItem.EnableHeadersVisualStyles = false;
            this.dgvItem.FooterVisible = false;
            this.dgvItem.IsDataLoading = false;
            this.dgvItem.ListColumn = null;
            this.dgvItem.Location = new System.Drawing.Point(0, 0);
            this.dgvItem.Name = "dgvItem";
            this.dgvItem.PageCount = 0;
            this.dgvItem.PageIndex = 1;
            this.dgvItem.PageSize = 20;
            this.dgvItem.ReadOnly = true;
            this.dgvItem.RowHeadersVisible = false;
            this.dgvItem.RowNoVisible = true;
            this.dgvItem.RowTemplate.Height = 23;
            this.dgvItem.Size = new System.Drawing.Size(719, 378);
            this.dgvItem.SortName = null;
            this.dgvItem.SummaryRowSpace = 0;
            this.dgvItem.TabIndex = 3;
            this.dgvItem.TotalCount = 0;
            this.dgvItem.UserKeyDowns = false;
            // 
            // pneClsInfo
            // 
            this.pneClsInfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(227)))), ((int)(((byte)(231)))));
            this.pneClsInfo.BorderBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(213)))), ((int)(((byte)(218)))));
            this.pneClsInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pneClsInfo.Location = new System.Drawing.Point(0, 0);
            this.pneClsInfo.Name = "pneClsInfo";
            this.pneClsInfo.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.pneClsInfo.Size = new System.Drawing.Size(719, 20);
            this.pneClsInfo.TabIndex = 2;
            this.pneClsInfo.Text = "商品列表";
            this.pneClsInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FrmQueryItemByRem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(719, 463);
            this.Name = "FrmQueryItemByRem";
            this.Text = "FrmItemQueryByRem";
            this.Load += new System.EventHandler(this.FrmQueryItem_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmQueryItem_KeyDown);
            this.plBottom.ResumeLayout(false);
            this.plBottom.PerformLayout();
            this.plMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvItem)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private LabelEx labelEx1;
        private CheckBoxEx chkLimit;
        private PanelFrameTitleEx pneClsInfo;
        private DataGridViewEx dgvItem;

     
    }
}
