namespace EVMETOR.AutoOrder.UCControl
{
    partial class UCMain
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
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.btnTable = new EVMETOR.Win.Controls.ButtonForPos();
            this.btnTakeOut = new EVMETOR.Win.Controls.ButtonForPos();
            this.btnClose = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.btnTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTakeOut)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            this.SuspendLayout();
            // 
            // btnTable
            // 
            this.btnTable.BackColor = System.Drawing.Color.Transparent;
            this.btnTable.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(133)))), ((int)(((byte)(0)))));
            this.btnTable.BeginColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(133)))), ((int)(((byte)(0)))));
            this.btnTable.BorderColor = System.Drawing.Color.Empty;
            this.btnTable.CoExist = false;
            this.btnTable.DishPicImageRenbenor = null;
            this.btnTable.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.Text;
            this.btnTable.DownFont = new System.Drawing.Font("微软雅黑", 11F);
            this.btnTable.FocusChanged = true;
            this.btnTable.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnTable.ImageRenbenor = null;
            this.btnTable.ImageOpen = null;
            this.btnTable.ImagePaddingTop = 0;
            this.btnTable.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnTable.ImageTextSpacing = 0;
            this.btnTable.IsBorderShow = false;
            this.btnTable.IsBorderSplit = false;
            this.btnTable.IsDirection = false;
            this.btnTable.IsDishPic = false;
            this.btnTable.IsDrawBorder = false;
            this.btnTable.IsDrawUpLineForUpContent = false;
            this.btnTable.IsFillEllipse = true;
            this.btnTable.IsGrass = false;
            this.btnTable.IsLocked = false;
            this.btnTable.IsMiddleButton = false;
            this.btnTable.IsPDTable = false;
            this.btnTable.IsShowLeftDownCorner = false;
            this.btnTable.IsShowLeftUpCorner = false;
            this.btnTable.IsShowMiddleDown = false;
            this.btnTable.IsShowMiddleUp = false;
            this.btnTable.IsShowNum = false;
            this.btnTable.IsShowPrint = false;
            this.btnTable.IsShowRightDownCorner = false;
            this.btnTable.IsShowRightUpCorner = false;
            this.btnTable.IsShowSpecial = false;
            this.btnTable.IsShowStr = false;
            this.btnTable.IsSumTable = false;
            this.btnTable.IsTableBtn = false;
            this.btnTable.IsTableMark = false;
            this.btnTable.IsUseOnlineTicketFillEllipse = false;
            this.btnTable.IsUseOnlineTicketShowStr = false;
            this.btnTable.LeftDownCornerContent = null;
            this.btnTable.LeftUpCornerContent = null;
            this.btnTable.Location = new System.Drawing.Point(162, 993);
            this.btnTable.MiddleDownContent = null;
            this.btnTable.MiddleUpContent = null;
            this.btnTable.MyFont = new System.Drawing.Font("微软雅黑", 36F);
            this.btnTable.MyForeColor = System.Drawing.Color.White;
            this.btnTable.MyText = "堂 食 点 餐";
            this.btnTable.MyUpTextMenu = false;
            this.btnTable.MyUpTextPos = true;
            this.btnTable.Name = "btnTable";
            this.btnTable.NumValue = null;
            this.btnTable.PDTableDetail = null;
            this.btnTable.PDTableText = null;
            this.btnTable.Radius = 25;
            this.btnTable.RightDownCornerContent = null;
            this.btnTable.RightUpCornerContent = null;
            this.btnTable.SaleWarnNumber = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.btnTable.Selected = false;
            this.btnTable.Size = new System.Drawing.Size(755, 130);
            this.btnTable.SpecialFontSize = 0;
            this.btnTable.SplitColor = System.Drawing.Color.Empty;
            this.btnTable.StrValue = null;
            this.btnTable.TabIndex = 6;
            this.btnTable.TableMoney = null;
            this.btnTable.TableText = null;
            this.btnTable.TabStop = false;
            this.btnTable.Tag1 = null;
            this.btnTable.UpFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnTable.UseOnlineTicketStrValue = null;
            this.btnTable.Click += new System.EventHandler(this.btn_Click);
            // 
            // btnTakeOut
            // 
            this.btnTakeOut.BackColor = System.Drawing.Color.Transparent;
            this.btnTakeOut.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(133)))), ((int)(((byte)(0)))));
            this.btnTakeOut.BeginColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(133)))), ((int)(((byte)(0)))));
            this.btnTakeOut.BorderColor = System.Drawing.Color.Empty;
            this.btnTakeOut.CoExist = false;
            this.btnTakeOut.DishPicImageRenbenor = null;
            this.btnTakeOut.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.Text;
            this.btnTakeOut.DownFont = new System.Drawing.Font("微软雅黑", 11F);
            this.btnTakeOut.FocusChanged = true;
            this.btnTakeOut.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnTakeOut.ImageRenbenor = null;
            this.btnTakeOut.ImageOpen = null;
            this.btnTakeOut.ImagePaddingTop = 0;
            this.btnTakeOut.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnTakeOut.ImageTextSpacing = 0;
            this.btnTakeOut.IsBorderShow = false;
            this.btnTakeOut.IsBorderSplit = false;
            this.btnTakeOut.IsDirection = false;
            this.btnTakeOut.IsDishPic = false;
            this.btnTakeOut.IsDrawBorder = false;
            this.btnTakeOut.IsDrawUpLineForUpContent = false;
            this.btnTakeOut.IsFillEllipse = true;
            this.btnTakeOut.IsGrass = false;
            this.btnTakeOut.IsLocked = false;
            this.btnTakeOut.IsMiddleButton = false;
            this.btnTakeOut.IsPDTable = false;
            this.btnTakeOut.IsShowLeftDownCorner = false;
            this.btnTakeOut.IsShowLeftUpCorner = false;
            this.btnTakeOut.IsShowMiddleDown = false;
            this.btnTakeOut.IsShowMiddleUp = false;
            this.btnTakeOut.IsShowNum = false;
            this.btnTakeOut.IsShowPrint = false;
            this.btnTakeOut.IsShowRightDownCorner = false;
            this.btnTakeOut.IsShowRightUpCorner = false;
            this.btnTakeOut.IsShowSpecial = false;
            this.btnTakeOut.IsShowStr = false;
            this.btnTakeOut.IsSumTable = false;
            this.btnTakeOut.IsTableBtn = false;
            this.btnTakeOut.IsTableMark = false;
            this.btnTakeOut.IsUseOnlineTicketFillEllipse = false;
            this.btnTakeOut.IsUseOnlineTicketShowStr = false;
            this.btnTakeOut.LeftDownCornerContent = null;
            this.btnTakeOut.LeftUpCornerContent = null;
            this.btnTakeOut.Location = new System.Drawing.Point(162, 1185);
            this.btnTakeOut.MiddleDownContent = null;
            this.btnTakeOut.MiddleUpContent = null;
            this.btnTakeOut.MyFont = new System.Drawing.Font("微软雅黑", 36F);
            this.btnTakeOut.MyForeColor = System.Drawing.Color.White;
            this.btnTakeOut.MyText = "打 包 外 带";
            this.btnTakeOut.MyUpTextMenu = false;
            this.btnTakeOut.MyUpTextPos = true;
            this.btnTakeOut.Name = "btnTakeOut";
            this.btnTakeOut.NumValue = null;
            this.btnTakeOut.PDTableDetail = null;
            this.btnTakeOut.PDTableText = null;
            this.btnTakeOut.Radius = 25;
            this.btnTakeOut.RightDownCornerContent = null;
            this.btnTakeOut.RightUpCornerContent = null;
            this.btnTakeOut.SaleWarnNumber = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.btnTakeOut.Selected = false;
            this.btnTakeOut.Size = new System.Drawing.Size(755, 130);
            this.btnTakeOut.SpecialFontSize = 0;
            this.btnTakeOut.SplitColor = System.Drawing.Color.Empty;
            this.btnTakeOut.StrValue = null;
            this.btnTakeOut.TabIndex = 6;
            this.btnTakeOut.TableMoney = null;
            this.btnTakeOut.TableText = null;
            this.btnTakeOut.TabStop = false;
            this.btnTakeOut.Tag1 = null;
            this.btnTakeOut.UpFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnTakeOut.UseOnlineTicketStrValue = null;
            this.btnTakeOut.Click += new System.EventHandler(this.btn_Click);
            // 
            // btnClose
            // 
            this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClose.Location = new System.Drawing.Point(967, 1409);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(65, 65);
            this.btnClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.btnClose.TabIndex = 7;
            this.btnClose.TabStop = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // UCMain
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = global::EVMETOR.AutoOrder.Properties.Resources.evmetor_scr_mainv_new;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnTakeOut);
            this.Controls.Add(this.btnTable);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UCMain";
            this.Size = new System.Drawing.Size(1070, 1496);
            this.Load += new System.EventHandler(this.UCMain_Load);
            ((System.ComponentModel.ISupportInitialize)(this.btnTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTakeOut)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private EVMETOR.Win.Controls.ButtonForPos btnTable;
        private EVMETOR.Win.Controls.ButtonForPos btnTakeOut;
        private System.Windows.Forms.PictureBox btnClose;
    }
}
