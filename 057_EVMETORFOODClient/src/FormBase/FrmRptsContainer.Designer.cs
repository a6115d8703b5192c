namespace EVMETOR.FOOD.Client.FormBase
{
    partial class FrmRptsContainer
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
            this.splitList = new System.Windows.Forms.SplitContainer();
            this.pnlCls = new EVMETOR.Renbenor.ExControls.PanelFrameEx(this.components);
            this.pnlClsTree = new EVMETOR.Renbenor.ExControls.PanelFrameEx(this.components);
            this.pnlTree = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.trvList = new EVMETOR.Renbenor.ExControls.TreeViewEx();
            this.lblClsTitle = new EVMETOR.Win.Controls.PanelFrameTitleEx(this.components);
            this.pnlControl = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.splitList)).BeginInit();
            this.splitList.Panel1.SuspendLayout();
            this.splitList.SuspendLayout();
            this.pnlCls.SuspendLayout();
            this.pnlClsTree.SuspendLayout();
            this.pnlTree.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitList
            // 
            this.splitList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitList.Location = new System.Drawing.Point(0, 0);
            this.splitList.Name = "splitList";
            // 
            // splitList.Panel1
            // 
            this.splitList.Panel1.Controls.Add(this.pnlCls);
            this.splitList.Panel1.Controls.Add(this.pnlControl);
            this.splitList.Panel1.Padding = new System.Windows.Forms.Padding(1);
            this.splitList.Panel1MinSize = 0;
            this.splitList.Panel2MinSize = 0;
            this.splitList.Size = new System.Drawing.Size(1005, 583);
            this.splitList.SplitterDistance = 140;
            this.splitList.SplitterWidth = 1;
            this.splitList.TabIndex = 0;
            // 
            // pnlCls
            // 
            this.pnlCls.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(237)))), ((int)(((byte)(241)))));
            this.pnlCls.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlCls.BorderColorAss = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(229)))), ((int)(((byte)(233)))));
            this.pnlCls.Controls.Add(this.pnlClsTree);
            this.pnlCls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCls.Location = new System.Drawing.Point(1, 1);
            this.pnlCls.Margin = new System.Windows.Forms.Padding(1);
            this.pnlCls.Name = "pnlCls";
            this.pnlCls.Padding = new System.Windows.Forms.Padding(1);
            this.pnlCls.ShowBorder = true;
            this.pnlCls.Size = new System.Drawing.Size(128, 581);
            this.pnlCls.TabIndex = 3;
            // 
            // pnlClsTree
            // 
            this.pnlClsTree.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(237)))), ((int)(((byte)(241)))));
            this.pnlClsTree.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlClsTree.BorderColorAss = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(229)))), ((int)(((byte)(233)))));
            this.pnlClsTree.Controls.Add(this.pnlTree);
            this.pnlClsTree.Controls.Add(this.lblClsTitle);
            this.pnlClsTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlClsTree.Location = new System.Drawing.Point(1, 1);
            this.pnlClsTree.Margin = new System.Windows.Forms.Padding(1);
            this.pnlClsTree.Name = "pnlClsTree";
            this.pnlClsTree.Padding = new System.Windows.Forms.Padding(1);
            this.pnlClsTree.ShowBorder = true;
            this.pnlClsTree.Size = new System.Drawing.Size(126, 579);
            this.pnlClsTree.TabIndex = 1;
            // 
            // pnlTree
            // 
            this.pnlTree.BackColor = System.Drawing.Color.White;
            this.pnlTree.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlTree.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlTree.Controls.Add(this.trvList);
            this.pnlTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTree.Location = new System.Drawing.Point(1, 21);
            this.pnlTree.Margin = new System.Windows.Forms.Padding(0);
            this.pnlTree.Name = "pnlTree";
            this.pnlTree.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.pnlTree.Size = new System.Drawing.Size(124, 557);
            this.pnlTree.TabIndex = 3;
            // 
            // trvList
            // 
            this.trvList.BackColor = System.Drawing.Color.White;
            this.trvList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.trvList.DispalyNo = true;
            this.trvList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trvList.ImageIndex = 0;
            this.trvList.Location = new System.Drawing.Point(0, 5);
            this.trvList.Margin = new System.Windows.Forms.Padding(0);
            this.trvList.Name = "trvList";
            this.trvList.Root = null;
            this.trvList.SelectedImageIndex = 0;
            this.trvList.Size = new System.Drawing.Size(124, 552);
            this.trvList.TabIndex = 1;
            // 
            // lblClsTitle
            // 
            this.lblClsTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(227)))), ((int)(((byte)(231)))));
            this.lblClsTitle.BorderBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(213)))), ((int)(((byte)(218)))));
            this.lblClsTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblClsTitle.Location = new System.Drawing.Point(1, 1);
            this.lblClsTitle.Name = "lblClsTitle";
            this.lblClsTitle.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lblClsTitle.Size = new System.Drawing.Size(124, 20);
            this.lblClsTitle.TabIndex = 2;
            this.lblClsTitle.Text = "分类信息";
            this.lblClsTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlControl
            // 
            this.pnlControl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pnlControl.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlControl.Location = new System.Drawing.Point(129, 1);
            this.pnlControl.Name = "pnlControl";
            this.pnlControl.Size = new System.Drawing.Size(10, 581);
            this.pnlControl.TabIndex = 0;
            // 
            // FrmRptsContainer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(237)))), ((int)(((byte)(241)))));
            this.ClientSize = new System.Drawing.Size(1005, 583);
            this.Controls.Add(this.splitList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmRptsContainer";
            this.Text = "FrmRpts";
            this.splitList.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitList)).EndInit();
            this.splitList.ResumeLayout(false);
            this.pnlCls.ResumeLayout(false);
            this.pnlClsTree.ResumeLayout(false);
            this.pnlTree.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        protected System.Windows.Forms.SplitContainer splitList;
        private System.Windows.Forms.Panel pnlControl;
        private EVMETOR.Renbenor.ExControls.PanelFrameEx pnlCls;
        private EVMETOR.Renbenor.ExControls.PanelFrameEx pnlClsTree;
        private EVMETOR.Renbenor.ExControls.PanelEx pnlTree;
        private EVMETOR.Win.Controls.PanelFrameTitleEx lblClsTitle;
        protected EVMETOR.Renbenor.ExControls.TreeViewEx trvList;
    }
}
