namespace EVMETOR.AutoOrder.Forms
{
    partial class FrmDishSuitSelect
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.pnlMiddle = new System.Windows.Forms.Panel();
            this.pnlSuitItem = new System.Windows.Forms.Panel();
            this.tlpSuitItem = new EVMETOR.Win.Controls.TableLayoutContainer();
            this.btn30 = new EVMETOR.AutoOrder.UCControl.UCDishItem();
            this.btn29 = new EVMETOR.AutoOrder.UCControl.UCDishItem();
            this.btn28 = new EVMETOR.AutoOrder.UCControl.UCDishItem();
            this.btn27 = new EVMETOR.AutoOrder.UCControl.UCDishItem();
            this.btn25 = new EVMETOR.AutoOrder.UCControl.UCDishItem();
            this.btn24 = new EVMETOR.AutoOrder.UCControl.UCDishItem();
            this.btn23 = new EVMETOR.AutoOrder.UCControl.UCDishItem();
            this.btn22 = new EVMETOR.AutoOrder.UCControl.UCDishItem();
            this.btn20 = new EVMETOR.AutoOrder.UCControl.UCDishItem();
            this.btn19 = new EVMETOR.AutoOrder.UCControl.UCDishItem();
            this.btn18 = new EVMETOR.AutoOrder.UCControl.UCDishItem();
            this.btn17 = new EVMETOR.AutoOrder.UCControl.UCDishItem();
            this.btn15 = new EVMETOR.AutoOrder.UCControl.UCDishItem();
            this.btn14 = new EVMETOR.AutoOrder.UCControl.UCDishItem();
            this.btn13 = new EVMETOR.AutoOrder.UCControl.UCDishItem();
            this.btn11 = new EVMETOR.Win.Controls.ButtonForPos();
            this.btn21 = new EVMETOR.Win.Controls.ButtonForPos();
            this.btn16 = new EVMETOR.Win.Controls.ButtonForPos();
            this.btn26 = new EVMETOR.Win.Controls.ButtonForPos();
            this.btn12 = new EVMETOR.AutoOrder.UCControl.UCDishItem();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.panelpage = new System.Windows.Forms.Panel();
            this.btnNextPage = new System.Windows.Forms.PictureBox();
            this.btnPreviousPage = new System.Windows.Forms.PictureBox();
            this.lbPage = new System.Windows.Forms.Label();
            this.btnCancel = new EVMETOR.Win.Controls.ButtonForPos();
            this.btnConfirm = new EVMETOR.Win.Controls.ButtonForPos();
            this.panelTitle = new EVMETOR.Win.Controls.PanelFrameTitleEx(this.components);
            this.tlpMain.SuspendLayout();
            this.pnlMiddle.SuspendLayout();
            this.pnlSuitItem.SuspendLayout();
            this.tlpSuitItem.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btn11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn26)).BeginInit();
            this.pnlBottom.SuspendLayout();
            this.panelpage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnNextPage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPreviousPage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnConfirm)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 1;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Controls.Add(this.pnlMiddle, 0, 0);
            this.tlpMain.Controls.Add(this.pnlBottom, 0, 1);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tlpMain.Location = new System.Drawing.Point(0, 40);
            this.tlpMain.Margin = new System.Windows.Forms.Padding(0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.Padding = new System.Windows.Forms.Padding(0, 30, 0, 0);
            this.tlpMain.RowCount = 2;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tlpMain.Size = new System.Drawing.Size(950, 848);
            this.tlpMain.TabIndex = 0;
            // 
            // pnlMiddle
            // 
            this.pnlMiddle.Controls.Add(this.pnlSuitItem);
            this.pnlMiddle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMiddle.Location = new System.Drawing.Point(0, 30);
            this.pnlMiddle.Margin = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this.pnlMiddle.Name = "pnlMiddle";
            this.pnlMiddle.Size = new System.Drawing.Size(950, 708);
            this.pnlMiddle.TabIndex = 2;
            // 
            // pnlSuitItem
            // 
            this.pnlSuitItem.Controls.Add(this.tlpSuitItem);
            this.pnlSuitItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSuitItem.Location = new System.Drawing.Point(0, 0);
            this.pnlSuitItem.Margin = new System.Windows.Forms.Padding(0);
            this.pnlSuitItem.Name = "pnlSuitItem";
            this.pnlSuitItem.Size = new System.Drawing.Size(950, 708);
            this.pnlSuitItem.TabIndex = 2;
            // 
            // tlpSuitItem
            // 
            this.tlpSuitItem.ColumnCount = 5;
            this.tlpSuitItem.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tlpSuitItem.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpSuitItem.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpSuitItem.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpSuitItem.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpSuitItem.Controls.Add(this.btn30, 4, 3);
            this.tlpSuitItem.Controls.Add(this.btn29, 3, 3);
            this.tlpSuitItem.Controls.Add(this.btn28, 2, 3);
            this.tlpSuitItem.Controls.Add(this.btn27, 1, 3);
            this.tlpSuitItem.Controls.Add(this.btn25, 4, 2);
            this.tlpSuitItem.Controls.Add(this.btn24, 3, 2);
            this.tlpSuitItem.Controls.Add(this.btn23, 2, 2);
            this.tlpSuitItem.Controls.Add(this.btn22, 1, 2);
            this.tlpSuitItem.Controls.Add(this.btn20, 4, 1);
            this.tlpSuitItem.Controls.Add(this.btn19, 3, 1);
            this.tlpSuitItem.Controls.Add(this.btn18, 2, 1);
            this.tlpSuitItem.Controls.Add(this.btn17, 1, 1);
            this.tlpSuitItem.Controls.Add(this.btn15, 4, 0);
            this.tlpSuitItem.Controls.Add(this.btn14, 3, 0);
            this.tlpSuitItem.Controls.Add(this.btn13, 2, 0);
            this.tlpSuitItem.Controls.Add(this.btn11, 0, 0);
            this.tlpSuitItem.Controls.Add(this.btn21, 0, 2);
            this.tlpSuitItem.Controls.Add(this.btn16, 0, 1);
            this.tlpSuitItem.Controls.Add(this.btn26, 0, 3);
            this.tlpSuitItem.Controls.Add(this.btn12, 1, 0);
            this.tlpSuitItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpSuitItem.Location = new System.Drawing.Point(0, 0);
            this.tlpSuitItem.Margin = new System.Windows.Forms.Padding(0);
            this.tlpSuitItem.Name = "tlpSuitItem";
            this.tlpSuitItem.RowCount = 4;
            this.tlpSuitItem.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpSuitItem.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpSuitItem.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpSuitItem.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpSuitItem.Size = new System.Drawing.Size(950, 708);
            this.tlpSuitItem.TabIndex = 1;
            // 
            // btn30
            // 
            this.btn30.CurrentDish = null;
            this.btn30.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btn30.IsDishSelect = false;
            this.btn30.IsSelected = false;
            this.btn30.Location = new System.Drawing.Point(736, 531);
            this.btn30.Margin = new System.Windows.Forms.Padding(0);
            this.btn30.Name = "btn30";
            this.btn30.Size = new System.Drawing.Size(214, 177);
            this.btn30.TabIndex = 19;
            // 
            // btn29
            // 
            this.btn29.CurrentDish = null;
            this.btn29.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btn29.IsDishSelect = false;
            this.btn29.IsSelected = false;
            this.btn29.Location = new System.Drawing.Point(524, 531);
            this.btn29.Margin = new System.Windows.Forms.Padding(0);
            this.btn29.Name = "btn29";
            this.btn29.Size = new System.Drawing.Size(212, 177);
            this.btn29.TabIndex = 18;
            // 
            // btn28
            // 
            this.btn28.CurrentDish = null;
            this.btn28.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btn28.IsDishSelect = false;
            this.btn28.IsSelected = false;
            this.btn28.Location = new System.Drawing.Point(312, 531);
            this.btn28.Margin = new System.Windows.Forms.Padding(0);
            this.btn28.Name = "btn28";
            this.btn28.Size = new System.Drawing.Size(212, 177);
            this.btn28.TabIndex = 17;
            // 
            // btn27
            // 
            this.btn27.CurrentDish = null;
            this.btn27.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btn27.IsDishSelect = false;
            this.btn27.IsSelected = false;
            this.btn27.Location = new System.Drawing.Point(100, 531);
            this.btn27.Margin = new System.Windows.Forms.Padding(0);
            this.btn27.Name = "btn27";
            this.btn27.Size = new System.Drawing.Size(212, 177);
            this.btn27.TabIndex = 16;
            // 
            // btn25
            // 
            this.btn25.CurrentDish = null;
            this.btn25.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btn25.IsDishSelect = false;
            this.btn25.IsSelected = false;
            this.btn25.Location = new System.Drawing.Point(736, 354);
            this.btn25.Margin = new System.Windows.Forms.Padding(0);
            this.btn25.Name = "btn25";
            this.btn25.Size = new System.Drawing.Size(214, 177);
            this.btn25.TabIndex = 15;
            // 
            // btn24
            // 
            this.btn24.CurrentDish = null;
            this.btn24.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btn24.IsDishSelect = false;
            this.btn24.IsSelected = false;
            this.btn24.Location = new System.Drawing.Point(524, 354);
            this.btn24.Margin = new System.Windows.Forms.Padding(0);
            this.btn24.Name = "btn24";
            this.btn24.Size = new System.Drawing.Size(212, 177);
            this.btn24.TabIndex = 14;
            // 
            // btn23
            // 
            this.btn23.CurrentDish = null;
            this.btn23.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btn23.IsDishSelect = false;
            this.btn23.IsSelected = false;
            this.btn23.Location = new System.Drawing.Point(312, 354);
            this.btn23.Margin = new System.Windows.Forms.Padding(0);
            this.btn23.Name = "btn23";
            this.btn23.Size = new System.Drawing.Size(212, 177);
            this.btn23.TabIndex = 13;
            // 
            // btn22
            // 
            this.btn22.CurrentDish = null;
            this.btn22.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btn22.IsDishSelect = false;
            this.btn22.IsSelected = false;
            this.btn22.Location = new System.Drawing.Point(100, 354);
            this.btn22.Margin = new System.Windows.Forms.Padding(0);
            this.btn22.Name = "btn22";
            this.btn22.Size = new System.Drawing.Size(212, 177);
            this.btn22.TabIndex = 12;
            // 
            // btn20
            // 
            this.btn20.CurrentDish = null;
            this.btn20.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btn20.IsDishSelect = false;
            this.btn20.IsSelected = false;
            this.btn20.Location = new System.Drawing.Point(736, 177);
            this.btn20.Margin = new System.Windows.Forms.Padding(0);
            this.btn20.Name = "btn20";
            this.btn20.Size = new System.Drawing.Size(214, 177);
            this.btn20.TabIndex = 11;
            // 
            // btn19
            // 
            this.btn19.CurrentDish = null;
            this.btn19.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btn19.IsDishSelect = false;
            this.btn19.IsSelected = false;
            this.btn19.Location = new System.Drawing.Point(524, 177);
            this.btn19.Margin = new System.Windows.Forms.Padding(0);
            this.btn19.Name = "btn19";
            this.btn19.Size = new System.Drawing.Size(212, 177);
            this.btn19.TabIndex = 10;
            // 
            // btn18
            // 
            this.btn18.CurrentDish = null;
            this.btn18.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btn18.IsDishSelect = false;
            this.btn18.IsSelected = false;
            this.btn18.Location = new System.Drawing.Point(312, 177);
            this.btn18.Margin = new System.Windows.Forms.Padding(0);
            this.btn18.Name = "btn18";
            this.btn18.Size = new System.Drawing.Size(212, 177);
            this.btn18.TabIndex = 9;
            // 
            // btn17
            // 
            this.btn17.CurrentDish = null;
            this.btn17.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btn17.IsDishSelect = false;
            this.btn17.IsSelected = false;
            this.btn17.Location = new System.Drawing.Point(100, 177);
            this.btn17.Margin = new System.Windows.Forms.Padding(0);
            this.btn17.Name = "btn17";
            this.btn17.Size = new System.Drawing.Size(212, 177);
            this.btn17.TabIndex = 8;
            // 
            // btn15
            // 
            this.btn15.CurrentDish = null;
            this.btn15.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btn15.IsDishSelect = false;
            this.btn15.IsSelected = false;
            this.btn15.Location = new System.Drawing.Point(736, 0);
            this.btn15.Margin = new System.Windows.Forms.Padding(0);
            this.btn15.Name = "btn15";
            this.btn15.Size = new System.Drawing.Size(214, 177);
            this.btn15.TabIndex = 7;
            // 
            // btn14
            // 
            this.btn14.CurrentDish = null;
            this.btn14.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btn14.IsDishSelect = false;
            this.btn14.IsSelected = false;
            this.btn14.Location = new System.Drawing.Point(524, 0);
            this.btn14.Margin = new System.Windows.Forms.Padding(0);
            this.btn14.Name = "btn14";
            this.btn14.Size = new System.Drawing.Size(212, 177);
            this.btn14.TabIndex = 6;
            // 
            // btn13
            // 
            this.btn13.CurrentDish = null;
            this.btn13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btn13.IsDishSelect = false;
            this.btn13.IsSelected = false;
            this.btn13.Location = new System.Drawing.Point(312, 0);
            this.btn13.Margin = new System.Windows.Forms.Padding(0);
            this.btn13.Name = "btn13";
            this.btn13.Size = new System.Drawing.Size(212, 177);
            this.btn13.TabIndex = 5;
            // 
            // btn11
            // 
            this.btn11.BackColor = System.Drawing.Color.Transparent;
            this.btn11.BaseColor = System.Drawing.Color.Transparent;
            this.btn11.BeginColor = System.Drawing.Color.Transparent;
            this.btn11.Dock = System.Windows.Forms.DockStyle.Top;
            this.btn11.DownFont = new System.Drawing.Font("微软雅黑", 11F);
            this.btn11.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btn11.ImageRenbenor = null;
            this.btn11.ImageOpen = null;
            this.btn11.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btn11.ImageTextSpacing = 0;
            this.btn11.IsBorderShow = false;
            this.btn11.IsBorderSplit = false;
            this.btn11.IsDirection = false;
            this.btn11.IsDrawBorder = true;
            this.btn11.IsGrass = false;
            this.btn11.IsLocked = false;
            this.btn11.IsShowNum = false;
            this.btn11.IsShowPrint = false;
            this.btn11.IsShowStr = false;
            this.btn11.IsSumTable = false;
            this.btn11.Location = new System.Drawing.Point(0, 0);
            this.btn11.Margin = new System.Windows.Forms.Padding(0);
            this.btn11.MyFont = new System.Drawing.Font("微软雅黑", 11F);
            this.btn11.MyForeColor = System.Drawing.Color.Empty;
            this.btn11.MyUpTextMenu = false;
            this.btn11.MyUpTextPos = false;
            this.btn11.Name = "btn11";
            this.btn11.NumValue = null;
            this.btn11.Selected = false;
            this.btn11.Size = new System.Drawing.Size(100, 71);
            this.btn11.SplitColor = System.Drawing.Color.Empty;
            this.btn11.StrValue = null;
            this.btn11.TabIndex = 0;
            this.btn11.TableText = null;
            this.btn11.TabStop = false;
            this.btn11.Tag1 = null;
            this.btn11.UpFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btn11.Visible = false;
            // 
            // btn21
            // 
            this.btn21.BackColor = System.Drawing.Color.Transparent;
            this.btn21.BaseColor = System.Drawing.Color.Transparent;
            this.btn21.BeginColor = System.Drawing.Color.Transparent;
            this.btn21.Dock = System.Windows.Forms.DockStyle.Top;
            this.btn21.DownFont = new System.Drawing.Font("微软雅黑", 11F);
            this.btn21.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btn21.ImageRenbenor = null;
            this.btn21.ImageOpen = null;
            this.btn21.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btn21.ImageTextSpacing = 0;
            this.btn21.IsBorderShow = false;
            this.btn21.IsBorderSplit = false;
            this.btn21.IsDirection = false;
            this.btn21.IsDrawBorder = true;
            this.btn21.IsGrass = false;
            this.btn21.IsLocked = false;
            this.btn21.IsShowNum = false;
            this.btn21.IsShowPrint = false;
            this.btn21.IsShowStr = false;
            this.btn21.IsSumTable = false;
            this.btn21.Location = new System.Drawing.Point(0, 354);
            this.btn21.Margin = new System.Windows.Forms.Padding(0);
            this.btn21.MyFont = new System.Drawing.Font("微软雅黑", 11F);
            this.btn21.MyForeColor = System.Drawing.Color.Empty;
            this.btn21.MyUpTextMenu = false;
            this.btn21.MyUpTextPos = false;
            this.btn21.Name = "btn21";
            this.btn21.NumValue = null;
            this.btn21.Selected = false;
            this.btn21.Size = new System.Drawing.Size(100, 71);
            this.btn21.SplitColor = System.Drawing.Color.Empty;
            this.btn21.StrValue = null;
            this.btn21.TabIndex = 1;
            this.btn21.TableText = null;
            this.btn21.TabStop = false;
            this.btn21.Tag1 = null;
            this.btn21.UpFont = new System.Drawing.Font("微软雅黑", 6.5F);
            this.btn21.Visible = false;
            // 
            // btn16
            // 
            this.btn16.BackColor = System.Drawing.Color.Transparent;
            this.btn16.BaseColor = System.Drawing.Color.Transparent;
            this.btn16.BeginColor = System.Drawing.Color.Transparent;
            this.btn16.Dock = System.Windows.Forms.DockStyle.Top;
            this.btn16.DownFont = new System.Drawing.Font("微软雅黑", 11F);
            this.btn16.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btn16.ImageRenbenor = null;
            this.btn16.ImageOpen = null;
            this.btn16.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btn16.ImageTextSpacing = 0;
            this.btn16.IsBorderShow = false;
            this.btn16.IsBorderSplit = false;
            this.btn16.IsDirection = false;
            this.btn16.IsDrawBorder = true;
            this.btn16.IsGrass = false;
            this.btn16.IsLocked = false;
            this.btn16.IsShowNum = false;
            this.btn16.IsShowPrint = false;
            this.btn16.IsShowStr = false;
            this.btn16.IsSumTable = false;
            this.btn16.Location = new System.Drawing.Point(0, 177);
            this.btn16.Margin = new System.Windows.Forms.Padding(0);
            this.btn16.MyFont = new System.Drawing.Font("微软雅黑", 11F);
            this.btn16.MyForeColor = System.Drawing.Color.Empty;
            this.btn16.MyUpTextMenu = false;
            this.btn16.MyUpTextPos = false;
            this.btn16.Name = "btn16";
            this.btn16.NumValue = null;
            this.btn16.Selected = false;
            this.btn16.Size = new System.Drawing.Size(100, 71);
            this.btn16.SplitColor = System.Drawing.Color.Empty;
            this.btn16.StrValue = null;
            this.btn16.TabIndex = 2;
            this.btn16.TableText = null;
            this.btn16.TabStop = false;
            this.btn16.Tag1 = null;
            this.btn16.UpFont = new System.Drawing.Font("微软雅黑", 6.5F);
            this.btn16.Visible = false;
            // 
            // btn26
            // 
            this.btn26.BackColor = System.Drawing.Color.Transparent;
            this.btn26.BaseColor = System.Drawing.Color.Transparent;
            this.btn26.BeginColor = System.Drawing.Color.Transparent;
            this.btn26.Dock = System.Windows.Forms.DockStyle.Top;
            this.btn26.DownFont = new System.Drawing.Font("微软雅黑", 11F);
            this.btn26.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btn26.ImageRenbenor = null;
            this.btn26.ImageOpen = null;
            this.btn26.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btn26.ImageTextSpacing = 0;
            this.btn26.IsBorderShow = false;
            this.btn26.IsBorderSplit = false;
            this.btn26.IsDirection = false;
            this.btn26.IsDrawBorder = true;
            this.btn26.IsGrass = false;
            this.btn26.IsLocked = false;
            this.btn26.IsShowNum = false;
            this.btn26.IsShowPrint = false;
            this.btn26.IsShowStr = false;
            this.btn26.IsSumTable = false;
            this.btn26.Location = new System.Drawing.Point(0, 531);
            this.btn26.Margin = new System.Windows.Forms.Padding(0);
            this.btn26.MyFont = new System.Drawing.Font("微软雅黑", 11F);
            this.btn26.MyForeColor = System.Drawing.Color.Empty;
            this.btn26.MyUpTextMenu = false;
            this.btn26.MyUpTextPos = false;
            this.btn26.Name = "btn26";
            this.btn26.NumValue = null;
            this.btn26.Selected = false;
            this.btn26.Size = new System.Drawing.Size(100, 71);
            this.btn26.SplitColor = System.Drawing.Color.Empty;
            this.btn26.StrValue = null;
            this.btn26.TabIndex = 3;
            this.btn26.TableText = null;
            this.btn26.TabStop = false;
            this.btn26.Tag1 = null;
            this.btn26.UpFont = new System.Drawing.Font("微软雅黑", 6.5F);
            this.btn26.Visible = false;
            // 
            // btn12
            // 
            this.btn12.CurrentDish = null;
            this.btn12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btn12.IsDishSelect = false;
            this.btn12.IsSelected = false;
            this.btn12.Location = new System.Drawing.Point(100, 0);
            this.btn12.Margin = new System.Windows.Forms.Padding(0);
            this.btn12.Name = "btn12";
            this.btn12.Size = new System.Drawing.Size(212, 177);
            this.btn12.TabIndex = 4;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.panelpage);
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Controls.Add(this.btnConfirm);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBottom.Location = new System.Drawing.Point(0, 768);
            this.pnlBottom.Margin = new System.Windows.Forms.Padding(0, 20, 0, 0);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(950, 80);
            this.pnlBottom.TabIndex = 3;
            // 
            // panelpage
            // 
            this.panelpage.Controls.Add(this.btnNextPage);
            this.panelpage.Controls.Add(this.btnPreviousPage);
            this.panelpage.Controls.Add(this.lbPage);
            this.panelpage.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelpage.Location = new System.Drawing.Point(0, 0);
            this.panelpage.Margin = new System.Windows.Forms.Padding(0);
            this.panelpage.Name = "panelpage";
            this.panelpage.Size = new System.Drawing.Size(736, 80);
            this.panelpage.TabIndex = 3;
            this.panelpage.Visible = false;
            // 
            // btnNextPage
            // 
            this.btnNextPage.Image = global::EVMETOR.AutoOrder.Properties.Resources.down;
            this.btnNextPage.Location = new System.Drawing.Point(356, 10);
            this.btnNextPage.Name = "btnNextPage";
            this.btnNextPage.Size = new System.Drawing.Size(110, 54);
            this.btnNextPage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnNextPage.TabIndex = 2;
            this.btnNextPage.TabStop = false;
            this.btnNextPage.Click += new System.EventHandler(this.Button_Click);
            // 
            // btnPreviousPage
            // 
            this.btnPreviousPage.Image = global::EVMETOR.AutoOrder.Properties.Resources.up;
            this.btnPreviousPage.Location = new System.Drawing.Point(240, 10);
            this.btnPreviousPage.Name = "btnPreviousPage";
            this.btnPreviousPage.Size = new System.Drawing.Size(110, 54);
            this.btnPreviousPage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnPreviousPage.TabIndex = 1;
            this.btnPreviousPage.TabStop = false;
            this.btnPreviousPage.Click += new System.EventHandler(this.Button_Click);
            // 
            // lbPage
            // 
            this.lbPage.AutoSize = true;
            this.lbPage.Font = new System.Drawing.Font("微软雅黑", 13F);
            this.lbPage.Location = new System.Drawing.Point(52, 26);
            this.lbPage.Name = "lbPage";
            this.lbPage.Size = new System.Drawing.Size(182, 24);
            this.lbPage.TabIndex = 0;
            this.lbPage.Text = "共计{0}页，当前页{1}";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(194)))), ((int)(((byte)(69)))));
            this.btnCancel.BeginColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(194)))), ((int)(((byte)(69)))));
            this.btnCancel.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.Text;
            this.btnCancel.DownFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnCancel.ImageRenbenor = null;
            this.btnCancel.ImageOpen = null;
            this.btnCancel.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCancel.ImageTextSpacing = 0;
            this.btnCancel.IsBorderShow = false;
            this.btnCancel.IsBorderSplit = false;
            this.btnCancel.IsDirection = false;
            this.btnCancel.IsDrawBorder = false;
            this.btnCancel.IsGrass = false;
            this.btnCancel.IsLocked = false;
            this.btnCancel.IsShowNum = false;
            this.btnCancel.IsShowPrint = false;
            this.btnCancel.IsShowStr = false;
            this.btnCancel.IsSumTable = false;
            this.btnCancel.Location = new System.Drawing.Point(845, 3);
            this.btnCancel.MyFont = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.MyForeColor = System.Drawing.Color.Black;
            this.btnCancel.MyText = "取消";
            this.btnCancel.MyUpTextMenu = false;
            this.btnCancel.MyUpTextPos = false;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.NumValue = null;
            this.btnCancel.Selected = false;
            this.btnCancel.Size = new System.Drawing.Size(93, 69);
            this.btnCancel.SplitColor = System.Drawing.Color.Empty;
            this.btnCancel.StrValue = null;
            this.btnCancel.TabIndex = 2;
            this.btnCancel.TableText = null;
            this.btnCancel.TabStop = false;
            this.btnCancel.Tag1 = null;
            this.btnCancel.UpFont = new System.Drawing.Font("微软雅黑", 6.5F);
            this.btnCancel.Click += new System.EventHandler(this.Button_Click);
            // 
            // btnConfirm
            // 
            this.btnConfirm.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConfirm.BackColor = System.Drawing.Color.Transparent;
            this.btnConfirm.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(194)))), ((int)(((byte)(69)))));
            this.btnConfirm.BeginColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(194)))), ((int)(((byte)(69)))));
            this.btnConfirm.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.Text;
            this.btnConfirm.DownFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnConfirm.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnConfirm.ImageRenbenor = null;
            this.btnConfirm.ImageOpen = null;
            this.btnConfirm.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnConfirm.ImageTextSpacing = 0;
            this.btnConfirm.IsBorderShow = false;
            this.btnConfirm.IsBorderSplit = false;
            this.btnConfirm.IsDirection = false;
            this.btnConfirm.IsDrawBorder = false;
            this.btnConfirm.IsGrass = false;
            this.btnConfirm.IsLocked = false;
            this.btnConfirm.IsShowNum = false;
            this.btnConfirm.IsShowPrint = false;
            this.btnConfirm.IsShowStr = false;
            this.btnConfirm.IsSumTable = false;
            this.btnConfirm.Location = new System.Drawing.Point(746, 3);
            this.btnConfirm.MyFont = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnConfirm.MyForeColor = System.Drawing.Color.Black;
            this.btnConfirm.MyText = "确定";
            this.btnConfirm.MyUpTextMenu = false;
            this.btnConfirm.MyUpTextPos = false;
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.NumValue = null;
            this.btnConfirm.Selected = false;
            this.btnConfirm.Size = new System.Drawing.Size(93, 69);
            this.btnConfirm.SplitColor = System.Drawing.Color.Empty;
            this.btnConfirm.StrValue = null;
            this.btnConfirm.TabIndex = 1;
            this.btnConfirm.TableText = null;
            this.btnConfirm.TabStop = false;
            this.btnConfirm.Tag1 = null;
            this.btnConfirm.UpFont = new System.Drawing.Font("微软雅黑", 6.5F);
            this.btnConfirm.Click += new System.EventHandler(this.Button_Click);
            // 
            // panelTitle
            // 
            this.panelTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.panelTitle.BorderBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.panelTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTitle.Font = new System.Drawing.Font("微软雅黑", 15.75F);
            this.panelTitle.Location = new System.Drawing.Point(0, 0);
            this.panelTitle.Margin = new System.Windows.Forms.Padding(0);
            this.panelTitle.Name = "panelTitle";
            this.panelTitle.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.panelTitle.Size = new System.Drawing.Size(950, 40);
            this.panelTitle.TabIndex = 1;
            this.panelTitle.Text = " 选择套餐明细";
            this.panelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FrmDishSuitSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(950, 888);
            this.Controls.Add(this.panelTitle);
            this.Controls.Add(this.tlpMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmDishSuitSelect";
            this.Text = "套餐选择";
            this.tlpMain.ResumeLayout(false);
            this.pnlMiddle.ResumeLayout(false);
            this.pnlSuitItem.ResumeLayout(false);
            this.tlpSuitItem.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btn11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn26)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            this.panelpage.ResumeLayout(false);
            this.panelpage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnNextPage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPreviousPage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnConfirm)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private EVMETOR.Win.Controls.ButtonForPos btnConfirm;
        private EVMETOR.Win.Controls.ButtonForPos btnCancel;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Panel pnlMiddle;
        private EVMETOR.Win.Controls.TableLayoutContainer tlpSuitItem;
        private System.Windows.Forms.Panel pnlSuitItem;
        private EVMETOR.Win.Controls.PanelFrameTitleEx panelTitle;
        private EVMETOR.Win.Controls.ButtonForPos btn11;
        private EVMETOR.Win.Controls.ButtonForPos btn21;
        private EVMETOR.Win.Controls.ButtonForPos btn16;
        private EVMETOR.Win.Controls.ButtonForPos btn26;
        private EVMETOR.AutoOrder.UCControl.UCDishItem btn30;
        private EVMETOR.AutoOrder.UCControl.UCDishItem btn29;
        private EVMETOR.AutoOrder.UCControl.UCDishItem btn28;
        private EVMETOR.AutoOrder.UCControl.UCDishItem btn27;
        private EVMETOR.AutoOrder.UCControl.UCDishItem btn25;
        private EVMETOR.AutoOrder.UCControl.UCDishItem btn24;
        private EVMETOR.AutoOrder.UCControl.UCDishItem btn23;
        private EVMETOR.AutoOrder.UCControl.UCDishItem btn22;
        private EVMETOR.AutoOrder.UCControl.UCDishItem btn20;
        private EVMETOR.AutoOrder.UCControl.UCDishItem btn19;
        private EVMETOR.AutoOrder.UCControl.UCDishItem btn18;
        private EVMETOR.AutoOrder.UCControl.UCDishItem btn17;
        private EVMETOR.AutoOrder.UCControl.UCDishItem btn15;
        private EVMETOR.AutoOrder.UCControl.UCDishItem btn14;
        private EVMETOR.AutoOrder.UCControl.UCDishItem btn13;
        private EVMETOR.AutoOrder.UCControl.UCDishItem btn12;
        private System.Windows.Forms.Panel panelpage;
        private System.Windows.Forms.Label lbPage;
        private System.Windows.Forms.PictureBox btnNextPage;
        private System.Windows.Forms.PictureBox btnPreviousPage;
    }
}
