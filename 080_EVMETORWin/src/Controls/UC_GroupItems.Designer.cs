namespace EVMETOR.Win.Controls
{
    partial class UC_GroupItems
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblTitle = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.flpContent = new System.Windows.Forms.FlowLayoutPanel();
            this.btnEmpty = new ButtonForPos();
            this.buttonForPos2 = new ButtonForPos();
            this.buttonForPos1 = new ButtonForPos();
            this.tableLayoutPanel1.SuspendLayout();
            this.flpContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnEmpty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 24F, System.Drawing.FontStyle.Bold);
            this.lblTitle.Location = new System.Drawing.Point(7, 4);
            this.lblTitle.Margin = new System.Windows.Forms.Padding(0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.lblTitle.Size = new System.Drawing.Size(464, 55);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "A区";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 462F));
            this.tableLayoutPanel1.Controls.Add(this.lblTitle, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.flpContent, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 55F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(475, 275);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // flpContent
            // 
            this.flpContent.Controls.Add(this.btnEmpty);
            this.flpContent.Controls.Add(this.buttonForPos2);
            this.flpContent.Controls.Add(this.buttonForPos1);
            this.flpContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpContent.Location = new System.Drawing.Point(7, 61);
            this.flpContent.Margin = new System.Windows.Forms.Padding(0);
            this.flpContent.Name = "flpContent";
            this.flpContent.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.flpContent.Size = new System.Drawing.Size(464, 200);
            this.flpContent.TabIndex = 1;
            // 
            // btnEmpty
            // 
            this.btnEmpty.BackColor = System.Drawing.Color.Transparent;
            this.btnEmpty.BaseColor = System.Drawing.Color.FromArgb(53, 106, 249);
            this.btnEmpty.BeginColor = System.Drawing.Color.FromArgb(53, 106, 249);
            this.btnEmpty.BorderColor = System.Drawing.Color.Empty;
            this.btnEmpty.CoExist = false;
            this.btnEmpty.DishPicImageRenbenor = null;
            this.btnEmpty.DisplayStyle = DisplayStyle.Func;
            this.btnEmpty.DownFont = new System.Drawing.Font("微软雅黑", 14F);
            this.btnEmpty.FocusChanged = true;
            this.btnEmpty.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.btnEmpty.ImageRenbenor = null;
            this.btnEmpty.ImageOpen = null;
            this.btnEmpty.ImagePaddingTop = 5;
            this.btnEmpty.ImagePart = true;
            this.btnEmpty.ImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnEmpty.ImageTextSpacing = 0;
            this.btnEmpty.ImageWidth = 25;
            this.btnEmpty.IsBorderShow = false;
            this.btnEmpty.IsBorderSplit = false;
            this.btnEmpty.IsDirection = false;
            this.btnEmpty.IsDishPic = false;
            this.btnEmpty.IsDrawBorder = false;
            this.btnEmpty.IsDrawUpLineForUpContent = false;
            this.btnEmpty.IsFillEllipse = true;
            this.btnEmpty.IsGrass = false;
            this.btnEmpty.IsLocked = false;
            this.btnEmpty.IsMiddleButton = false;
            this.btnEmpty.IsPDTable = false;
            this.btnEmpty.IsShowLeftDownCorner = false;
            this.btnEmpty.IsShowLeftUpCorner = false;
            this.btnEmpty.IsShowMiddleDown = false;
            this.btnEmpty.IsShowMiddleUp = false;
            this.btnEmpty.IsShowNum = false;
            this.btnEmpty.IsShowPrint = false;
            this.btnEmpty.IsShowRightDownCorner = false;
            this.btnEmpty.IsShowRightUpCorner = false;
            this.btnEmpty.IsShowSpecial = false;
            this.btnEmpty.IsShowStr = false;
            this.btnEmpty.IsSumTable = false;
            this.btnEmpty.IsTableBtn = false;
            this.btnEmpty.IsTableMark = false;
            this.btnEmpty.IsUseOnlineTicketFillEllipse = false;
            this.btnEmpty.IsUseOnlineTicketShowStr = false;
            this.btnEmpty.LeftDownCornerContent = null;
            this.btnEmpty.LeftUpCornerContent = null;
            this.btnEmpty.Location = new System.Drawing.Point(12, 10);
            this.btnEmpty.Margin = new System.Windows.Forms.Padding(10);
            this.btnEmpty.MiddleDownContent = null;
            this.btnEmpty.MiddleUpContent = null;
            this.btnEmpty.MyFont = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold);
            this.btnEmpty.MyForeColor = System.Drawing.Color.White;
            this.btnEmpty.MyText = "A01";
            this.btnEmpty.MyUpTextMenu = false;
            this.btnEmpty.MyUpTextPos = false;
            this.btnEmpty.Name = "btnEmpty";
            this.btnEmpty.NumValue = null;
            this.btnEmpty.PDTableDetail = null;
            this.btnEmpty.PDTableText = null;
            this.btnEmpty.Radius = 45;
            this.btnEmpty.RightDownCornerContent = null;
            this.btnEmpty.RightUpCornerContent = null;
            this.btnEmpty.SaleWarnNumber = new decimal(new int[] { 0, 0, 0, 0 });
            this.btnEmpty.Selected = false;
            this.btnEmpty.Size = new System.Drawing.Size(130, 45);
            this.btnEmpty.SpecialFontSize = 0;
            this.btnEmpty.SplitColor = System.Drawing.Color.WhiteSmoke;
            this.btnEmpty.StrValue = null;
            this.btnEmpty.TabIndex = 16;
            this.btnEmpty.TableMoney = null;
            this.btnEmpty.TableText = null;
            this.btnEmpty.TabStop = false;
            this.btnEmpty.Tag1 = null;
            this.btnEmpty.UpFont = new System.Drawing.Font("微软雅黑", 6.5F);
            this.btnEmpty.UseOnlineTicketStrValue = null;
            // 
            // buttonForPos2
            // 
            this.buttonForPos2.BackColor = System.Drawing.Color.Transparent;
            this.buttonForPos2.BaseColor = System.Drawing.Color.Transparent;
            this.buttonForPos2.BeginColor = System.Drawing.Color.Transparent;
            this.buttonForPos2.BorderColor = System.Drawing.Color.FromArgb(223, 223, 223);
            this.buttonForPos2.CoExist = false;
            this.buttonForPos2.DishPicImageRenbenor = null;
            this.buttonForPos2.DisplayStyle = DisplayStyle.Func;
            this.buttonForPos2.DownFont = new System.Drawing.Font("微软雅黑", 11F);
            this.buttonForPos2.FocusChanged = true;
            this.buttonForPos2.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.buttonForPos2.ImageRenbenor = null;
            this.buttonForPos2.ImageOpen = null;
            this.buttonForPos2.ImagePaddingTop = 5;
            this.buttonForPos2.ImagePart = true;
            this.buttonForPos2.ImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.buttonForPos2.ImageTextSpacing = 0;
            this.buttonForPos2.ImageWidth = 25;
            this.buttonForPos2.IsBorderShow = true;
            this.buttonForPos2.IsBorderSplit = false;
            this.buttonForPos2.IsDirection = false;
            this.buttonForPos2.IsDishPic = false;
            this.buttonForPos2.IsDrawBorder = false;
            this.buttonForPos2.IsDrawUpLineForUpContent = false;
            this.buttonForPos2.IsFillEllipse = true;
            this.buttonForPos2.IsGrass = false;
            this.buttonForPos2.IsLocked = false;
            this.buttonForPos2.IsMiddleButton = false;
            this.buttonForPos2.IsPDTable = false;
            this.buttonForPos2.IsShowLeftDownCorner = false;
            this.buttonForPos2.IsShowLeftUpCorner = false;
            this.buttonForPos2.IsShowMiddleDown = false;
            this.buttonForPos2.IsShowMiddleUp = false;
            this.buttonForPos2.IsShowNum = false;
            this.buttonForPos2.IsShowPrint = false;
            this.buttonForPos2.IsShowRightDownCorner = false;
            this.buttonForPos2.IsShowRightUpCorner = false;
            this.buttonForPos2.IsShowSpecial = false;
            this.buttonForPos2.IsShowStr = false;
            this.buttonForPos2.IsSumTable = false;
            this.buttonForPos2.IsTableBtn = false;
            this.buttonForPos2.IsTableMark = false;
            this.buttonForPos2.IsUseOnlineTicketFillEllipse = false;
            this.buttonForPos2.IsUseOnlineTicketShowStr = false;
            this.buttonForPos2.LeftDownCornerContent = null;
            this.buttonForPos2.LeftUpCornerContent = null;
            this.buttonForPos2.Location = new System.Drawing.Point(162, 10);
            this.buttonForPos2.Margin = new System.Windows.Forms.Padding(10);
            this.buttonForPos2.MiddleDownContent = null;
            this.buttonForPos2.MiddleUpContent = null;
            this.buttonForPos2.MyFont = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold);
            this.buttonForPos2.MyForeColor = System.Drawing.Color.FromArgb(117, 117, 117);
            this.buttonForPos2.MyText = "A02";
            this.buttonForPos2.MyUpTextMenu = false;
            this.buttonForPos2.MyUpTextPos = false;
            this.buttonForPos2.Name = "buttonForPos2";
            this.buttonForPos2.NumValue = null;
            this.buttonForPos2.PDTableDetail = null;
            this.buttonForPos2.PDTableText = null;
            this.buttonForPos2.Radius = 45;
            this.buttonForPos2.RightDownCornerContent = null;
            this.buttonForPos2.RightUpCornerContent = null;
            this.buttonForPos2.SaleWarnNumber = new decimal(new int[] { 0, 0, 0, 0 });
            this.buttonForPos2.Selected = false;
            this.buttonForPos2.Size = new System.Drawing.Size(130, 45);
            this.buttonForPos2.SpecialFontSize = 0;
            this.buttonForPos2.SplitColor = System.Drawing.Color.WhiteSmoke;
            this.buttonForPos2.StrValue = null;
            this.buttonForPos2.TabIndex = 16;
            this.buttonForPos2.TableMoney = null;
            this.buttonForPos2.TableText = null;
            this.buttonForPos2.TabStop = false;
            this.buttonForPos2.Tag1 = null;
            this.buttonForPos2.UpFont = new System.Drawing.Font("微软雅黑", 6.5F);
            this.buttonForPos2.UseOnlineTicketStrValue = null;
            // 
            // buttonForPos1
            // 
            this.buttonForPos1.BackColor = System.Drawing.Color.Transparent;
            this.buttonForPos1.BaseColor = System.Drawing.Color.FromArgb(223, 223, 223);
            this.buttonForPos1.BeginColor = System.Drawing.Color.FromArgb(223, 223, 223);
            this.buttonForPos1.BorderColor = System.Drawing.Color.Empty;
            this.buttonForPos1.CoExist = false;
            this.buttonForPos1.DishPicImageRenbenor = null;
            this.buttonForPos1.DisplayStyle = DisplayStyle.Func;
            this.buttonForPos1.DownFont = new System.Drawing.Font("微软雅黑", 11F);
            this.buttonForPos1.FocusChanged = true;
            this.buttonForPos1.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.buttonForPos1.ImageRenbenor = null;
            this.buttonForPos1.ImageOpen = null;
            this.buttonForPos1.ImagePaddingTop = 5;
            this.buttonForPos1.ImagePart = true;
            this.buttonForPos1.ImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.buttonForPos1.ImageTextSpacing = 0;
            this.buttonForPos1.ImageWidth = 25;
            this.buttonForPos1.IsBorderShow = false;
            this.buttonForPos1.IsBorderSplit = false;
            this.buttonForPos1.IsDirection = false;
            this.buttonForPos1.IsDishPic = false;
            this.buttonForPos1.IsDrawBorder = false;
            this.buttonForPos1.IsDrawUpLineForUpContent = false;
            this.buttonForPos1.IsFillEllipse = true;
            this.buttonForPos1.IsGrass = false;
            this.buttonForPos1.IsLocked = false;
            this.buttonForPos1.IsMiddleButton = false;
            this.buttonForPos1.IsPDTable = false;
            this.buttonForPos1.IsShowLeftDownCorner = false;
            this.buttonForPos1.IsShowLeftUpCorner = false;
            this.buttonForPos1.IsShowMiddleDown = false;
            this.buttonForPos1.IsShowMiddleUp = false;
            this.buttonForPos1.IsShowNum = false;
            this.buttonForPos1.IsShowPrint = false;
            this.buttonForPos1.IsShowRightDownCorner = false;
            this.buttonForPos1.IsShowRightUpCorner = false;
            this.buttonForPos1.IsShowSpecial = false;
            this.buttonForPos1.IsShowStr = false;
            this.buttonForPos1.IsSumTable = false;
            this.buttonForPos1.IsTableBtn = false;
            this.buttonForPos1.IsTableMark = false;
            this.buttonForPos1.IsUseOnlineTicketFillEllipse = false;
            this.buttonForPos1.IsUseOnlineTicketShowStr = false;
            this.buttonForPos1.LeftDownCornerContent = null;
            this.buttonForPos1.LeftUpCornerContent = null;
            this.buttonForPos1.Location = new System.Drawing.Point(312, 10);
            this.buttonForPos1.Margin = new System.Windows.Forms.Padding(10);
            this.buttonForPos1.MiddleDownContent = null;
            this.buttonForPos1.MiddleUpContent = null;
            this.buttonForPos1.MyFont = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold);
            this.buttonForPos1.MyForeColor = System.Drawing.Color.FromArgb(117, 117, 117);
            this.buttonForPos1.MyText = "A03";
            this.buttonForPos1.MyUpTextMenu = false;
            this.buttonForPos1.MyUpTextPos = false;
            this.buttonForPos1.Name = "buttonForPos1";
            this.buttonForPos1.NumValue = null;
            this.buttonForPos1.PDTableDetail = null;
            this.buttonForPos1.PDTableText = null;
            this.buttonForPos1.Radius = 45;
            this.buttonForPos1.RightDownCornerContent = null;
            this.buttonForPos1.RightUpCornerContent = null;
            this.buttonForPos1.SaleWarnNumber = new decimal(new int[] { 0, 0, 0, 0 });
            this.buttonForPos1.Selected = false;
            this.buttonForPos1.Size = new System.Drawing.Size(130, 45);
            this.buttonForPos1.SpecialFontSize = 0;
            this.buttonForPos1.SplitColor = System.Drawing.Color.WhiteSmoke;
            this.buttonForPos1.StrValue = null;
            this.buttonForPos1.TabIndex = 16;
            this.buttonForPos1.TableMoney = null;
            this.buttonForPos1.TableText = null;
            this.buttonForPos1.TabStop = false;
            this.buttonForPos1.Tag1 = null;
            this.buttonForPos1.UpFont = new System.Drawing.Font("微软雅黑", 6.5F);
            this.buttonForPos1.UseOnlineTicketStrValue = null;
            // 
            // UC_GroupItems
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = Images.white_bg;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.tableLayoutPanel1);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(0, 0, 0, 20);
            this.Name = "UC_GroupItems";
            this.Size = new System.Drawing.Size(475, 275);
            this.Load += new System.EventHandler(this.UC_GroupItems_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.flpContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnEmpty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos1)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.FlowLayoutPanel flpContent;
        private ButtonForPos buttonForPos2;
        private ButtonForPos buttonForPos1;
        private ButtonForPos btnEmpty;
    }
}
