using System.ComponentModel;
using System.Windows.Forms;
using EVMETOR.Win;
using EVMETOR.AutoOrder.Properties;

namespace EVMETOR.AutoOrder
{
    partial class FrmScreenSaver
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Panel plMain;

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
            this.plMain = new System.Windows.Forms.Panel();
            this.lblTips = new System.Windows.Forms.Label();
            this.pnlLogin = new System.Windows.Forms.Panel();
            this.pnlNumKey = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnBunessSheet = new EVMETOR.Win.Controls.ButtonForPos();
            this.btnBackspace = new EVMETOR.Win.Controls.ButtonForPos();
            this.btn7 = new EVMETOR.Win.Controls.ButtonForPos();
            this.btn9 = new EVMETOR.Win.Controls.ButtonForPos();
            this.btn8 = new EVMETOR.Win.Controls.ButtonForPos();
            this.btn4 = new EVMETOR.Win.Controls.ButtonForPos();
            this.btn5 = new EVMETOR.Win.Controls.ButtonForPos();
            this.btn6 = new EVMETOR.Win.Controls.ButtonForPos();
            this.btn1 = new EVMETOR.Win.Controls.ButtonForPos();
            this.btn2 = new EVMETOR.Win.Controls.ButtonForPos();
            this.btn3 = new EVMETOR.Win.Controls.ButtonForPos();
            this.btn0 = new EVMETOR.Win.Controls.ButtonForPos();
            this.btnClear = new EVMETOR.Win.Controls.ButtonForPos();
            this.btnExit = new EVMETOR.Win.Controls.ButtonForPos();
            this.btnConfirm = new EVMETOR.Win.Controls.ButtonForPos();
            this.pnlInputMain = new System.Windows.Forms.Panel();
            this.pnlHand = new System.Windows.Forms.Panel();
            this.plPassWord = new System.Windows.Forms.Panel();
            this.txtLoginPwd = new EVMETOR.Win.Controls.TextBoxEx();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.plUser = new System.Windows.Forms.Panel();
            this.txtLoginId = new EVMETOR.Win.Controls.TextBoxEx();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.plSetting = new System.Windows.Forms.Panel();
            this.lblSetting = new System.Windows.Forms.Label();
            this.picSetting = new System.Windows.Forms.PictureBox();
            this.lblClientName = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.lblJalvinoCompany = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.plProductPrc = new System.Windows.Forms.Panel();
            this.pbCustomed = new System.Windows.Forms.PictureBox();
            this.plMain.SuspendLayout();
            this.pnlLogin.SuspendLayout();
            this.pnlNumKey.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnBunessSheet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnBackspace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClear)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnExit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnConfirm)).BeginInit();
            this.pnlInputMain.SuspendLayout();
            this.pnlHand.SuspendLayout();
            this.plPassWord.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            this.plUser.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            this.panel1.SuspendLayout();
            this.plSetting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picSetting)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.plProductPrc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbCustomed)).BeginInit();
            this.SuspendLayout();
            // 
            // plMain
            // 
            this.plMain.BackColor = System.Drawing.Color.FromArgb(231,190,136);
            this.plMain.Controls.Add(this.lblTips);
            this.plMain.Controls.Add(this.pnlLogin);
            this.plMain.Controls.Add(this.lblJalvinoCompany);
            this.plMain.Controls.Add(this.pictureBox2);
            this.plMain.Controls.Add(this.plProductPrc);
            this.plMain.Dock = DockStyle.Fill;
            this.plMain.Location = new System.Drawing.Point(0, 0);
            this.plMain.Name = "plMain";
            this.plMain.Size = new System.Drawing.Size(1024, 768);
            this.plMain.TabIndex = 0;
            // 
            // lblTips
            // 
            this.lblTips.BackColor = System.Drawing.Color.Transparent;
            this.lblTips.Font = new System.Drawing.Font("宋体", 10F);
            this.lblTips.ForeColor = System.Drawing.Color.Red;
            this.lblTips.Location = new System.Drawing.Point(273, 112);
            this.lblTips.Name = "lblTips";
            this.lblTips.Size = new System.Drawing.Size(484, 43);
            this.lblTips.TabIndex = 45;
            this.lblTips.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlLogin
            // 
            this.pnlLogin.BackColor = System.Drawing.Color.White;
            this.pnlLogin.Controls.Add(this.pnlNumKey);
            this.pnlLogin.Controls.Add(this.panel1);
            this.pnlLogin.Location = new System.Drawing.Point(276, 158);
            this.pnlLogin.Name = "pnlLogin";
            this.pnlLogin.Size = new System.Drawing.Size(489, 512);
            this.pnlLogin.TabIndex = 44;
            // 
            // pnlNumKey
            // 
            this.pnlNumKey.Controls.Add(this.tableLayoutPanel1);
            this.pnlNumKey.Controls.Add(this.pnlInputMain);
            this.pnlNumKey.Dock = DockStyle.Fill;
            this.pnlNumKey.Location = new System.Drawing.Point(0, 67);
            this.pnlNumKey.Name = "pnlNumKey";
            this.pnlNumKey.Size = new System.Drawing.Size(489, 445);
            this.pnlNumKey.TabIndex = 14;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 24F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 24F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 24F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 28F));
            this.tableLayoutPanel1.Controls.Add(this.btnBunessSheet, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnBackspace, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.btn7, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btn9, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.btn8, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.btn4, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.btn5, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.btn6, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.btn1, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.btn2, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.btn3, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.btn0, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.btnClear, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.btnExit, 3, 3);
            this.tableLayoutPanel1.Controls.Add(this.btnConfirm, 3, 1);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(16, 144);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(461, 273);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // btnBunessSheet
            // 
            this.btnBunessSheet.BackColor = System.Drawing.Color.Transparent;
            this.btnBunessSheet.BaseColor = System.Drawing.Color.White;
            this.btnBunessSheet.BorderColor = System.Drawing.Color.Empty;
            this.btnBunessSheet.CoExist = false;
            this.btnBunessSheet.DishPicImageRenbenor = null;
            this.btnBunessSheet.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.Text;
            this.btnBunessSheet.Dock = DockStyle.Fill;
            this.btnBunessSheet.DownFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnBunessSheet.FocusChanged = true;
            this.btnBunessSheet.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.btnBunessSheet.ImageRenbenor = null;
            this.btnBunessSheet.ImageOpen = null;
            this.btnBunessSheet.ImagePaddingTop = 0;
            this.btnBunessSheet.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnBunessSheet.ImageTextSpacing = 0;
            this.btnBunessSheet.IsBorderShow = true;
            this.btnBunessSheet.IsBorderSplit = false;
            this.btnBunessSheet.IsDirection = false;
            this.btnBunessSheet.IsDishPic = false;
            this.btnBunessSheet.IsDrawBorder = false;
            this.btnBunessSheet.IsDrawUpLineForUpContent = false;
            this.btnBunessSheet.IsFillEllipse = true;
            this.btnBunessSheet.IsGrass = false;
            this.btnBunessSheet.IsHoverChangeBackColor = false;
            this.btnBunessSheet.IsLocked = false;
            this.btnBunessSheet.IsMiddleButton = false;
            this.btnBunessSheet.IsPDTable = false;
            this.btnBunessSheet.IsShowLeftDownCorner = false;
            this.btnBunessSheet.IsShowLeftUpCorner = false;
            this.btnBunessSheet.IsShowMiddleDown = false;
            this.btnBunessSheet.IsShowMiddleUp = false;
            this.btnBunessSheet.IsShowNum = false;
            this.btnBunessSheet.IsShowPrint = false;
            this.btnBunessSheet.IsShowRightDownCorner = false;
            this.btnBunessSheet.IsShowRightUpCorner = false;
            this.btnBunessSheet.IsShowSpecial = false;
            this.btnBunessSheet.IsShowStr = false;
            this.btnBunessSheet.IsSumTable = false;
            this.btnBunessSheet.IsTableBtn = false;
            this.btnBunessSheet.IsTableMark = false;
            this.btnBunessSheet.IsUseOnlineTicketFillEllipse = false;
            this.btnBunessSheet.IsUseOnlineTicketShowStr = false;
            this.btnBunessSheet.LeftDownCornerContent = null;
            this.btnBunessSheet.LeftUpCornerContent = null;
            this.btnBunessSheet.Location = new System.Drawing.Point(333, 3);
            this.btnBunessSheet.MiddleDownContent = null;
            this.btnBunessSheet.MiddleUpContent = null;
            this.btnBunessSheet.MyFont = new System.Drawing.Font("微软雅黑", 24.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.btnBunessSheet.MyForeColor = System.Drawing.Color.FromArgb(53, 50, 50);
            this.btnBunessSheet.MyText = "营业单据";
            this.btnBunessSheet.MyUpTextMenu = false;
            this.btnBunessSheet.MyUpTextPos = false;
            this.btnBunessSheet.Name = "btnBunessSheet";
            this.btnBunessSheet.NumValue = null;
            this.btnBunessSheet.Padding = new System.Windows.Forms.Padding(1);
            this.btnBunessSheet.PDTableDetail = null;
            this.btnBunessSheet.Radius = 12;
            this.btnBunessSheet.RightDownCornerContent = null;
            this.btnBunessSheet.RightUpCornerContent = null;
            this.btnBunessSheet.PDTableText = null;
            this.btnBunessSheet.SaleWarnNumber = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.btnBunessSheet.Selected = false;
            this.btnBunessSheet.Size = new System.Drawing.Size(125, 62);
            this.btnBunessSheet.SpecialFontSize = 0;
            this.btnBunessSheet.SplitColor = System.Drawing.Color.Empty;
            this.btnBunessSheet.StrValue = null;
            this.btnBunessSheet.TabIndex = 45;
            this.btnBunessSheet.TableMoney = null;
            this.btnBunessSheet.TableText = null;
            this.btnBunessSheet.TabStop = false;
            this.btnBunessSheet.Tag1 = null;
            this.btnBunessSheet.UpFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnBunessSheet.UseOnlineTicketStrValue = null;
            this.btnBunessSheet.Click += new System.EventHandler(this.Button_Click);
            // 
            // btnBackspace
            // 
            this.btnBackspace.BackColor = System.Drawing.Color.Transparent;
            this.btnBackspace.BaseColor = System.Drawing.Color.White;
            this.btnBackspace.BorderColor = System.Drawing.Color.Empty;
            this.btnBackspace.CoExist = false;
            this.btnBackspace.DishPicImageRenbenor = null;
            this.btnBackspace.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.Text;
            this.btnBackspace.Dock = DockStyle.Fill;
            this.btnBackspace.DownFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnBackspace.FocusChanged = true;
            this.btnBackspace.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.btnBackspace.ImageRenbenor = null;
            this.btnBackspace.ImageOpen = null;
            this.btnBackspace.ImagePaddingTop = 0;
            this.btnBackspace.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnBackspace.ImageTextSpacing = 0;
            this.btnBackspace.IsBorderShow = true;
            this.btnBackspace.IsBorderSplit = false;
            this.btnBackspace.IsDirection = false;
            this.btnBackspace.IsDishPic = false;
            this.btnBackspace.IsDrawBorder = false;
            this.btnBackspace.IsDrawUpLineForUpContent = false;
            this.btnBackspace.IsFillEllipse = true;
            this.btnBackspace.IsGrass = false;
            this.btnBackspace.IsHoverChangeBackColor = false;
            this.btnBackspace.IsLocked = false;
            this.btnBackspace.IsMiddleButton = false;
            this.btnBackspace.IsPDTable = false;
            this.btnBackspace.IsShowLeftDownCorner = false;
            this.btnBackspace.IsShowLeftUpCorner = false;
            this.btnBackspace.IsShowMiddleDown = false;
            this.btnBackspace.IsShowMiddleUp = false;
            this.btnBackspace.IsShowNum = false;
            this.btnBackspace.IsShowPrint = false;
            this.btnBackspace.IsShowRightDownCorner = false;
            this.btnBackspace.IsShowRightUpCorner = false;
            this.btnBackspace.IsShowSpecial = false;
            this.btnBackspace.IsShowStr = false;
            this.btnBackspace.IsSumTable = false;
            this.btnBackspace.IsTableBtn = false;
            this.btnBackspace.IsTableMark = false;
            this.btnBackspace.IsUseOnlineTicketFillEllipse = false;
            this.btnBackspace.IsUseOnlineTicketShowStr = false;
            this.btnBackspace.LeftDownCornerContent = null;
            this.btnBackspace.LeftUpCornerContent = null;
            this.btnBackspace.Location = new System.Drawing.Point(3, 207);
            this.btnBackspace.MiddleDownContent = null;
            this.btnBackspace.MiddleUpContent = null;
            this.btnBackspace.MyFont = new System.Drawing.Font("微软雅黑", 22F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.btnBackspace.MyForeColor = System.Drawing.Color.FromArgb(53, 50, 50);
            this.btnBackspace.MyText = "退格";
            this.btnBackspace.MyUpTextMenu = false;
            this.btnBackspace.MyUpTextPos = false;
            this.btnBackspace.Name = "btnBackspace";
            this.btnBackspace.NumValue = null;
            this.btnBackspace.Padding = new System.Windows.Forms.Padding(1);
            this.btnBackspace.PDTableDetail = null;
            this.btnBackspace.Radius = 12;
            this.btnBackspace.RightDownCornerContent = null;
            this.btnBackspace.RightUpCornerContent = null;
            this.btnBackspace.PDTableText = null;
            this.btnBackspace.SaleWarnNumber = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.btnBackspace.Selected = false;
            this.btnBackspace.Size = new System.Drawing.Size(104, 63);
            this.btnBackspace.SpecialFontSize = 0;
            this.btnBackspace.SplitColor = System.Drawing.Color.Empty;
            this.btnBackspace.StrValue = null;
            this.btnBackspace.TabIndex = 13;
            this.btnBackspace.TableMoney = null;
            this.btnBackspace.TableText = null;
            this.btnBackspace.TabStop = false;
            this.btnBackspace.Tag1 = null;
            this.btnBackspace.UpFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnBackspace.UseOnlineTicketStrValue = null;
            this.btnBackspace.Click += new System.EventHandler(this.Button_Click);
            // 
            // btn7
            // 
            this.btn7.BackColor = System.Drawing.Color.Transparent;
            this.btn7.BaseColor = System.Drawing.Color.White;
            this.btn7.BorderColor = System.Drawing.Color.Empty;
            this.btn7.CoExist = false;
            this.btn7.DishPicImageRenbenor = null;
            this.btn7.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.Text;
            this.btn7.Dock = DockStyle.Fill;
            this.btn7.DownFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn7.FocusChanged = true;
            this.btn7.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.btn7.ImageRenbenor = null;
            this.btn7.ImageOpen = null;
            this.btn7.ImagePaddingTop = 0;
            this.btn7.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btn7.ImageTextSpacing = 0;
            this.btn7.IsBorderShow = true;
            this.btn7.IsBorderSplit = false;
            this.btn7.IsDirection = false;
            this.btn7.IsDishPic = false;
            this.btn7.IsDrawBorder = false;
            this.btn7.IsDrawUpLineForUpContent = false;
            this.btn7.IsFillEllipse = true;
            this.btn7.IsGrass = false;
            this.btn7.IsHoverChangeBackColor = false;
            this.btn7.IsLocked = false;
            this.btn7.IsMiddleButton = false;
            this.btn7.IsPDTable = false;
            this.btn7.IsShowLeftDownCorner = false;
            this.btn7.IsShowLeftUpCorner = false;
            this.btn7.IsShowMiddleDown = false;
            this.btn7.IsShowMiddleUp = false;
            this.btn7.IsShowNum = false;
            this.btn7.IsShowPrint = false;
            this.btn7.IsShowRightDownCorner = false;
            this.btn7.IsShowRightUpCorner = false;
            this.btn7.IsShowSpecial = false;
            this.btn7.IsShowStr = false;
            this.btn7.IsSumTable = false;
            this.btn7.IsTableBtn = false;
            this.btn7.IsTableMark = false;
            this.btn7.IsUseOnlineTicketFillEllipse = false;
            this.btn7.IsUseOnlineTicketShowStr = false;
            this.btn7.LeftDownCornerContent = null;
            this.btn7.LeftUpCornerContent = null;
            this.btn7.Location = new System.Drawing.Point(3, 3);
            this.btn7.MiddleDownContent = null;
            this.btn7.MiddleUpContent = null;
            this.btn7.MyFont = new System.Drawing.Font("微软雅黑", 32F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.btn7.MyForeColor = System.Drawing.Color.FromArgb(53, 50, 50);
            this.btn7.MyText = "7";
            this.btn7.MyUpTextMenu = false;
            this.btn7.MyUpTextPos = false;
            this.btn7.Name = "btn7";
            this.btn7.NumValue = null;
            this.btn7.Padding = new System.Windows.Forms.Padding(1);
            this.btn7.PDTableDetail = null;
            this.btn7.Radius = 12;
            this.btn7.RightDownCornerContent = null;
            this.btn7.RightUpCornerContent = null;
            this.btn7.PDTableText = null;
            this.btn7.SaleWarnNumber = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.btn7.Selected = false;
            this.btn7.Size = new System.Drawing.Size(104, 62);
            this.btn7.SpecialFontSize = 0;
            this.btn7.SplitColor = System.Drawing.Color.Empty;
            this.btn7.StrValue = null;
            this.btn7.TabIndex = 1;
            this.btn7.TableMoney = null;
            this.btn7.TableText = null;
            this.btn7.TabStop = false;
            this.btn7.Tag1 = null;
            this.btn7.UpFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btn7.UseOnlineTicketStrValue = null;
            this.btn7.Click += new System.EventHandler(this.Button_Click);
            // 
            // btn9
            // 
            this.btn9.BackColor = System.Drawing.Color.Transparent;
            this.btn9.BaseColor = System.Drawing.Color.White;
            this.btn9.BorderColor = System.Drawing.Color.Empty;
            this.btn9.CoExist = false;
            this.btn9.DishPicImageRenbenor = null;
            this.btn9.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.Text;
            this.btn9.Dock = DockStyle.Fill;
            this.btn9.DownFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn9.FocusChanged = true;
            this.btn9.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.btn9.ImageRenbenor = null;
            this.btn9.ImageOpen = null;
            this.btn9.ImagePaddingTop = 0;
            this.btn9.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btn9.ImageTextSpacing = 0;
            this.btn9.IsBorderShow = true;
            this.btn9.IsBorderSplit = false;
            this.btn9.IsDirection = false;
            this.btn9.IsDishPic = false;
            this.btn9.IsDrawBorder = false;
            this.btn9.IsDrawUpLineForUpContent = false;
            this.btn9.IsFillEllipse = true;
            this.btn9.IsGrass = false;
            this.btn9.IsHoverChangeBackColor = false;
            this.btn9.IsLocked = false;
            this.btn9.IsMiddleButton = false;
            this.btn9.IsPDTable = false;
            this.btn9.IsShowLeftDownCorner = false;
            this.btn9.IsShowLeftUpCorner = false;
            this.btn9.IsShowMiddleDown = false;
            this.btn9.IsShowMiddleUp = false;
            this.btn9.IsShowNum = false;
            this.btn9.IsShowPrint = false;
            this.btn9.IsShowRightDownCorner = false;
            this.btn9.IsShowRightUpCorner = false;
            this.btn9.IsShowSpecial = false;
            this.btn9.IsShowStr = false;
            this.btn9.IsSumTable = false;
            this.btn9.IsTableBtn = false;
            this.btn9.IsTableMark = false;
            this.btn9.IsUseOnlineTicketFillEllipse = false;
            this.btn9.IsUseOnlineTicketShowStr = false;
            this.btn9.LeftDownCornerContent = null;
            this.btn9.LeftUpCornerContent = null;
            this.btn9.Location = new System.Drawing.Point(223, 3);
            this.btn9.MiddleDownContent = null;
            this.btn9.MiddleUpContent = null;
            this.btn9.MyFont = new System.Drawing.Font("微软雅黑", 32F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.btn9.MyForeColor = System.Drawing.Color.FromArgb(53, 50, 50);
            this.btn9.MyText = "9";
            this.btn9.MyUpTextMenu = false;
            this.btn9.MyUpTextPos = false;
            this.btn9.Name = "btn9";
            this.btn9.NumValue = null;
            this.btn9.Padding = new System.Windows.Forms.Padding(1);
            this.btn9.PDTableDetail = null;
            this.btn9.Radius = 12;
            this.btn9.RightDownCornerContent = null;
            this.btn9.RightUpCornerContent = null;
            this.btn9.PDTableText = null;
            this.btn9.SaleWarnNumber = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.btn9.Selected = false;
            this.btn9.Size = new System.Drawing.Size(104, 62);
            this.btn9.SpecialFontSize = 0;
            this.btn9.SplitColor = System.Drawing.Color.Empty;
            this.btn9.StrValue = null;
            this.btn9.TabIndex = 3;
            this.btn9.TableMoney = null;
            this.btn9.TableText = null;
            this.btn9.TabStop = false;
            this.btn9.Tag1 = null;
            this.btn9.UpFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btn9.UseOnlineTicketStrValue = null;
            this.btn9.Click += new System.EventHandler(this.Button_Click);
            // 
            // btn8
            // 
            this.btn8.BackColor = System.Drawing.Color.Transparent;
            this.btn8.BaseColor = System.Drawing.Color.White;
            this.btn8.BorderColor = System.Drawing.Color.Empty;
            this.btn8.CoExist = false;
            this.btn8.DishPicImageRenbenor = null;
            this.btn8.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.Text;
            this.btn8.Dock = DockStyle.Fill;
            this.btn8.DownFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn8.FocusChanged = true;
            this.btn8.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.btn8.ImageRenbenor = null;
            this.btn8.ImageOpen = null;
            this.btn8.ImagePaddingTop = 0;
            this.btn8.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btn8.ImageTextSpacing = 0;
            this.btn8.IsBorderShow = true;
            this.btn8.IsBorderSplit = false;
            this.btn8.IsDirection = false;
            this.btn8.IsDishPic = false;
            this.btn8.IsDrawBorder = false;
            this.btn8.IsDrawUpLineForUpContent = false;
            this.btn8.IsFillEllipse = true;
            this.btn8.IsGrass = false;
            this.btn8.IsHoverChangeBackColor = false;
            this.btn8.IsLocked = false;
            this.btn8.IsMiddleButton = false;
            this.btn8.IsPDTable = false;
            this.btn8.IsShowLeftDownCorner = false;
            this.btn8.IsShowLeftUpCorner = false;
            this.btn8.IsShowMiddleDown = false;
            this.btn8.IsShowMiddleUp = false;
            this.btn8.IsShowNum = false;
            this.btn8.IsShowPrint = false;
            this.btn8.IsShowRightDownCorner = false;
            this.btn8.IsShowRightUpCorner = false;
            this.btn8.IsShowSpecial = false;
            this.btn8.IsShowStr = false;
            this.btn8.IsSumTable = false;
            this.btn8.IsTableBtn = false;
            this.btn8.IsTableMark = false;
            this.btn8.IsUseOnlineTicketFillEllipse = false;
            this.btn8.IsUseOnlineTicketShowStr = false;
            this.btn8.LeftDownCornerContent = null;
            this.btn8.LeftUpCornerContent = null;
            this.btn8.Location = new System.Drawing.Point(113, 3);
            this.btn8.MiddleDownContent = null;
            this.btn8.MiddleUpContent = null;
            this.btn8.MyFont = new System.Drawing.Font("微软雅黑", 32F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.btn8.MyForeColor = System.Drawing.Color.FromArgb(53, 50, 50);
            this.btn8.MyText = "8";
            this.btn8.MyUpTextMenu = false;
            this.btn8.MyUpTextPos = false;
            this.btn8.Name = "btn8";
            this.btn8.NumValue = null;
            this.btn8.Padding = new System.Windows.Forms.Padding(1);
            this.btn8.PDTableDetail = null;
            this.btn8.Radius = 12;
            this.btn8.RightDownCornerContent = null;
            this.btn8.RightUpCornerContent = null;
            this.btn8.PDTableText = null;
            this.btn8.SaleWarnNumber = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.btn8.Selected = false;
            this.btn8.Size = new System.Drawing.Size(104, 62);
            this.btn8.SpecialFontSize = 0;
            this.btn8.SplitColor = System.Drawing.Color.Empty;
            this.btn8.StrValue = null;
            this.btn8.TabIndex = 2;
            this.btn8.TableMoney = null;
            this.btn8.TableText = null;
            this.btn8.TabStop = false;
            this.btn8.Tag1 = null;
            this.btn8.UpFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btn8.UseOnlineTicketStrValue = null;
            this.btn8.Click += new System.EventHandler(this.Button_Click);
            // 
            // btn4
            // 
            this.btn4.BackColor = System.Drawing.Color.Transparent;
            this.btn4.BaseColor = System.Drawing.Color.White;
            this.btn4.BorderColor = System.Drawing.Color.Empty;
            this.btn4.CoExist = false;
            this.btn4.DishPicImageRenbenor = null;
            this.btn4.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.Text;
            this.btn4.Dock = DockStyle.Fill;
            this.btn4.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btn4.FocusChanged = true;
            this.btn4.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.btn4.ImageRenbenor = null;
            this.btn4.ImageOpen = null;
            this.btn4.ImagePaddingTop = 0;
            this.btn4.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btn4.ImageTextSpacing = 0;
            this.btn4.IsBorderShow = true;
            this.btn4.IsBorderSplit = false;
            this.btn4.IsDirection = false;
            this.btn4.IsDishPic = false;
            this.btn4.IsDrawBorder = false;
            this.btn4.IsDrawUpLineForUpContent = false;
            this.btn4.IsFillEllipse = true;
            this.btn4.IsGrass = false;
            this.btn4.IsHoverChangeBackColor = false;
            this.btn4.IsLocked = false;
            this.btn4.IsMiddleButton = false;
            this.btn4.IsPDTable = false;
            this.btn4.IsShowLeftDownCorner = false;
            this.btn4.IsShowLeftUpCorner = false;
            this.btn4.IsShowMiddleDown = false;
            this.btn4.IsShowMiddleUp = false;
            this.btn4.IsShowNum = false;
            this.btn4.IsShowPrint = false;
            this.btn4.IsShowRightDownCorner = false;
            this.btn4.IsShowRightUpCorner = false;
            this.btn4.IsShowSpecial = false;
            this.btn4.IsShowStr = false;
            this.btn4.IsSumTable = false;
            this.btn4.IsTableBtn = false;
            this.btn4.IsTableMark = false;
            this.btn4.IsUseOnlineTicketFillEllipse = false;
            this.btn4.IsUseOnlineTicketShowStr = false;
            this.btn4.LeftDownCornerContent = null;
            this.btn4.LeftUpCornerContent = null;
            this.btn4.Location = new System.Drawing.Point(3, 71);
            this.btn4.MiddleDownContent = null;
            this.btn4.MiddleUpContent = null;
            this.btn4.MyFont = new System.Drawing.Font("微软雅黑", 32F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.btn4.MyForeColor = System.Drawing.Color.FromArgb(53, 50, 50);
            this.btn4.MyText = "4";
            this.btn4.MyUpTextMenu = false;
            this.btn4.MyUpTextPos = false;
            this.btn4.Name = "btn4";
            this.btn4.NumValue = null;
            this.btn4.Padding = new System.Windows.Forms.Padding(1);
            this.btn4.PDTableDetail = null;
            this.btn4.Radius = 12;
            this.btn4.RightDownCornerContent = null;
            this.btn4.RightUpCornerContent = null;
            this.btn4.PDTableText = null;
            this.btn4.SaleWarnNumber = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.btn4.Selected = false;
            this.btn4.Size = new System.Drawing.Size(104, 62);
            this.btn4.SpecialFontSize = 0;
            this.btn4.SplitColor = System.Drawing.Color.Empty;
            this.btn4.StrValue = null;
            this.btn4.TabIndex = 5;
            this.btn4.TableMoney = null;
            this.btn4.TableText = null;
            this.btn4.TabStop = false;
            this.btn4.Tag1 = null;
            this.btn4.UpFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btn4.UseOnlineTicketStrValue = null;
            this.btn4.Click += new System.EventHandler(this.Button_Click);
            // 
            // btn5
            // 
            this.btn5.BackColor = System.Drawing.Color.Transparent;
            this.btn5.BaseColor = System.Drawing.Color.White;
            this.btn5.BorderColor = System.Drawing.Color.Empty;
            this.btn5.CoExist = false;
            this.btn5.DishPicImageRenbenor = null;
            this.btn5.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.Text;
            this.btn5.Dock = DockStyle.Fill;
            this.btn5.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btn5.FocusChanged = true;
            this.btn5.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.btn5.ImageRenbenor = null;
            this.btn5.ImageOpen = null;
            this.btn5.ImagePaddingTop = 0;
            this.btn5.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btn5.ImageTextSpacing = 0;
            this.btn5.IsBorderShow = true;
            this.btn5.IsBorderSplit = false;
            this.btn5.IsDirection = false;
            this.btn5.IsDishPic = false;
            this.btn5.IsDrawBorder = false;
            this.btn5.IsDrawUpLineForUpContent = false;
            this.btn5.IsFillEllipse = true;
            this.btn5.IsGrass = false;
            this.btn5.IsHoverChangeBackColor = false;
            this.btn5.IsLocked = false;
            this.btn5.IsMiddleButton = false;
            this.btn5.IsPDTable = false;
            this.btn5.IsShowLeftDownCorner = false;
            this.btn5.IsShowLeftUpCorner = false;
            this.btn5.IsShowMiddleDown = false;
            this.btn5.IsShowMiddleUp = false;
            this.btn5.IsShowNum = false;
            this.btn5.IsShowPrint = false;
            this.btn5.IsShowRightDownCorner = false;
            this.btn5.IsShowRightUpCorner = false;
            this.btn5.IsShowSpecial = false;
            this.btn5.IsShowStr = false;
            this.btn5.IsSumTable = false;
            this.btn5.IsTableBtn = false;
            this.btn5.IsTableMark = false;
            this.btn5.IsUseOnlineTicketFillEllipse = false;
            this.btn5.IsUseOnlineTicketShowStr = false;
            this.btn5.LeftDownCornerContent = null;
            this.btn5.LeftUpCornerContent = null;
            this.btn5.Location = new System.Drawing.Point(113, 71);
            this.btn5.MiddleDownContent = null;
            this.btn5.MiddleUpContent = null;
            this.btn5.MyFont = new System.Drawing.Font("微软雅黑", 32F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.btn5.MyForeColor = System.Drawing.Color.FromArgb(53, 50, 50);
            this.btn5.MyText = "5";
            this.btn5.MyUpTextMenu = false;
            this.btn5.MyUpTextPos = false;
            this.btn5.Name = "btn5";
            this.btn5.NumValue = null;
            this.btn5.Padding = new System.Windows.Forms.Padding(1);
            this.btn5.PDTableDetail = null;
            this.btn5.Radius = 12;
            this.btn5.RightDownCornerContent = null;
            this.btn5.RightUpCornerContent = null;
            this.btn5.PDTableText = null;
            this.btn5.SaleWarnNumber = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.btn5.Selected = false;
            this.btn5.Size = new System.Drawing.Size(104, 62);
            this.btn5.SpecialFontSize = 0;
            this.btn5.SplitColor = System.Drawing.Color.Empty;
            this.btn5.StrValue = null;
            this.btn5.TabIndex = 6;
            this.btn5.TableMoney = null;
            this.btn5.TableText = null;
            this.btn5.TabStop = false;
            this.btn5.Tag1 = null;
            this.btn5.UpFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btn5.UseOnlineTicketStrValue = null;
            this.btn5.Click += new System.EventHandler(this.Button_Click);
            // 
            // btn6
            // 
            this.btn6.BackColor = System.Drawing.Color.Transparent;
            this.btn6.BaseColor = System.Drawing.Color.White;
            this.btn6.BorderColor = System.Drawing.Color.Empty;
            this.btn6.CoExist = false;
            this.btn6.DishPicImageRenbenor = null;
            this.btn6.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.Text;
            this.btn6.Dock = DockStyle.Fill;
            this.btn6.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btn6.FocusChanged = true;
            this.btn6.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.btn6.ImageRenbenor = null;
            this.btn6.ImageOpen = null;
            this.btn6.ImagePaddingTop = 0;
            this.btn6.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btn6.ImageTextSpacing = 0;
            this.btn6.IsBorderShow = true;
            this.btn6.IsBorderSplit = false;
            this.btn6.IsDirection = false;
            this.btn6.IsDishPic = false;
            this.btn6.IsDrawBorder = false;
            this.btn6.IsDrawUpLineForUpContent = false;
            this.btn6.IsFillEllipse = true;
            this.btn6.IsGrass = false;
            this.btn6.IsHoverChangeBackColor = false;
            this.btn6.IsLocked = false;
            this.btn6.IsMiddleButton = false;
            this.btn6.IsPDTable = false;
            this.btn6.IsShowLeftDownCorner = false;
            this.btn6.IsShowLeftUpCorner = false;
            this.btn6.IsShowMiddleDown = false;
            this.btn6.IsShowMiddleUp = false;
            this.btn6.IsShowNum = false;
            this.btn6.IsShowPrint = false;
            this.btn6.IsShowRightDownCorner = false;
            this.btn6.IsShowRightUpCorner = false;
            this.btn6.IsShowSpecial = false;
            this.btn6.IsShowStr = false;
            this.btn6.IsSumTable = false;
            this.btn6.IsTableBtn = false;
            this.btn6.IsTableMark = false;
            this.btn6.IsUseOnlineTicketFillEllipse = false;
            this.btn6.IsUseOnlineTicketShowStr = false;
            this.btn6.LeftDownCornerContent = null;
            this.btn6.LeftUpCornerContent = null;
            this.btn6.Location = new System.Drawing.Point(223, 71);
            this.btn6.MiddleDownContent = null;
            this.btn6.MiddleUpContent = null;
            this.btn6.MyFont = new System.Drawing.Font("微软雅黑", 32F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.btn6.MyForeColor = System.Drawing.Color.FromArgb(53, 50, 50);
            this.btn6.MyText = "6";
            this.btn6.MyUpTextMenu = false;
            this.btn6.MyUpTextPos = false;
            this.btn6.Name = "btn6";
            this.btn6.NumValue = null;
            this.btn6.Padding = new System.Windows.Forms.Padding(1);
            this.btn6.PDTableDetail = null;
            this.btn6.Radius = 12;
            this.btn6.RightDownCornerContent = null;
            this.btn6.RightUpCornerContent = null;
            this.btn6.PDTableText = null;
            this.btn6.SaleWarnNumber = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.btn6.Selected = false;
            this.btn6.Size = new System.Drawing.Size(104, 62);
            this.btn6.SpecialFontSize = 0;
            this.btn6.SplitColor = System.Drawing.Color.Empty;
            this.btn6.StrValue = null;
            this.btn6.TabIndex = 7;
            this.btn6.TableMoney = null;
            this.btn6.TableText = null;
            this.btn6.TabStop = false;
            this.btn6.Tag1 = null;
            this.btn6.UpFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btn6.UseOnlineTicketStrValue = null;
            this.btn6.Click += new System.EventHandler(this.Button_Click);
            // 
            // btn1
            // 
            this.btn1.BackColor = System.Drawing.Color.Transparent;
            this.btn1.BaseColor = System.Drawing.Color.White;
            this.btn1.BorderColor = System.Drawing.Color.Empty;
            this.btn1.CoExist = false;
            this.btn1.DishPicImageRenbenor = null;
            this.btn1.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.Text;
            this.btn1.Dock = DockStyle.Fill;
            this.btn1.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btn1.FocusChanged = true;
            this.btn1.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.btn1.ImageRenbenor = null;
            this.btn1.ImageOpen = null;
            this.btn1.ImagePaddingTop = 0;
            this.btn1.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btn1.ImageTextSpacing = 0;
            this.btn1.IsBorderShow = true;
            this.btn1.IsBorderSplit = false;
            this.btn1.IsDirection = false;
            this.btn1.IsDishPic = false;
            this.btn1.IsDrawBorder = false;
            this.btn1.IsDrawUpLineForUpContent = false;
            this.btn1.IsFillEllipse = true;
            this.btn1.IsGrass = false;
            this.btn1.IsHoverChangeBackColor = false;
            this.btn1.IsLocked = false;
            this.btn1.IsMiddleButton = false;
            this.btn1.IsPDTable = false;
            this.btn1.IsShowLeftDownCorner = false;
            this.btn1.IsShowLeftUpCorner = false;
            this.btn1.IsShowMiddleDown = false;
            this.btn1.IsShowMiddleUp = false;
            this.btn1.IsShowNum = false;
            this.btn1.IsShowPrint = false;
            this.btn1.IsShowRightDownCorner = false;
            this.btn1.IsShowRightUpCorner = false;
            this.btn1.IsShowSpecial = false;
            this.btn1.IsShowStr = false;
            this.btn1.IsSumTable = false;
            this.btn1.IsTableBtn = false;
            this.btn1.IsTableMark = false;
            this.btn1.IsUseOnlineTicketFillEllipse = false;
            this.btn1.IsUseOnlineTicketShowStr = false;
            this.btn1.LeftDownCornerContent = null;
            this.btn1.LeftUpCornerContent = null;
            this.btn1.Location = new System.Drawing.Point(3, 139);
            this.btn1.MiddleDownContent = null;
            this.btn1.MiddleUpContent = null;
            this.btn1.MyFont = new System.Drawing.Font("微软雅黑", 32F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.btn1.MyForeColor = System.Drawing.Color.FromArgb(53, 50, 50);
            this.btn1.MyText = "1";
            this.btn1.MyUpTextMenu = false;
            this.btn1.MyUpTextPos = false;
            this.btn1.Name = "btn1";
            this.btn1.NumValue = null;
            this.btn1.Padding = new System.Windows.Forms.Padding(1);
            this.btn1.PDTableDetail = null;
            this.btn1.Radius = 12;
            this.btn1.RightDownCornerContent = null;
            this.btn1.RightUpCornerContent = null;
            this.btn1.PDTableText = null;
            this.btn1.SaleWarnNumber = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.btn1.Selected = false;
            this.btn1.Size = new System.Drawing.Size(104, 62);
            this.btn1.SpecialFontSize = 0;
            this.btn1.SplitColor = System.Drawing.Color.Empty;
            this.btn1.StrValue = null;
            this.btn1.TabIndex = 9;
            this.btn1.TableMoney = null;
            this.btn1.TableText = null;
            this.btn1.TabStop = false;
            this.btn1.Tag1 = null;
            this.btn1.UpFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btn1.UseOnlineTicketStrValue = null;
            this.btn1.Click += new System.EventHandler(this.Button_Click);
            // 
            // btn2
            // 
            this.btn2.BackColor = System.Drawing.Color.Transparent;
            this.btn2.BaseColor = System.Drawing.Color.White;
            this.btn2.BorderColor = System.Drawing.Color.Empty;
            this.btn2.CoExist = false;
            this.btn2.DishPicImageRenbenor = null;
            this.btn2.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.Text;
            this.btn2.Dock = DockStyle.Fill;
            this.btn2.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btn2.FocusChanged = true;
            this.btn2.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.btn2.ImageRenbenor = null;
            this.btn2.ImageOpen = null;
            this.btn2.ImagePaddingTop = 0;
            this.btn2.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btn2.ImageTextSpacing = 0;
            this.btn2.IsBorderShow = true;
            this.btn2.IsBorderSplit = false;
            this.btn2.IsDirection = false;
            this.btn2.IsDishPic = false;
            this.btn2.IsDrawBorder = false;
            this.btn2.IsDrawUpLineForUpContent = false;
            this.btn2.IsFillEllipse = true;
            this.btn2.IsGrass = false;
            this.btn2.IsHoverChangeBackColor = false;
            this.btn2.IsLocked = false;
            this.btn2.IsMiddleButton = false;
            this.btn2.IsPDTable = false;
            this.btn2.IsShowLeftDownCorner = false;
            this.btn2.IsShowLeftUpCorner = false;
            this.btn2.IsShowMiddleDown = false;
            this.btn2.IsShowMiddleUp = false;
            this.btn2.IsShowNum = false;
            this.btn2.IsShowPrint = false;
            this.btn2.IsShowRightDownCorner = false;
            this.btn2.IsShowRightUpCorner = false;
            this.btn2.IsShowSpecial = false;
            this.btn2.IsShowStr = false;
            this.btn2.IsSumTable = false;
            this.btn2.IsTableBtn = false;
            this.btn2.IsTableMark = false;
            this.btn2.IsUseOnlineTicketFillEllipse = false;
            this.btn2.IsUseOnlineTicketShowStr = false;
            this.btn2.LeftDownCornerContent = null;
            this.btn2.LeftUpCornerContent = null;
            this.btn2.Location = new System.Drawing.Point(113, 139);
            this.btn2.MiddleDownContent = null;
            this.btn2.MiddleUpContent = null;
            this.btn2.MyFont = new System.Drawing.Font("微软雅黑", 32F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.btn2.MyForeColor = System.Drawing.Color.FromArgb(53, 50, 50);
            this.btn2.MyText = "2";
            this.btn2.MyUpTextMenu = false;
            this.btn2.MyUpTextPos = false;
            this.btn2.Name = "btn2";
            this.btn2.NumValue = null;
            this.btn2.Padding = new System.Windows.Forms.Padding(1);
            this.btn2.PDTableDetail = null;
            this.btn2.Radius = 12;
            this.btn2.RightDownCornerContent = null;
            this.btn2.RightUpCornerContent = null;
            this.btn2.PDTableText = null;
            this.btn2.SaleWarnNumber = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.btn2.Selected = false;
            this.btn2.Size = new System.Drawing.Size(104, 62);
            this.btn2.SpecialFontSize = 0;
            this.btn2.SplitColor = System.Drawing.Color.Empty;
            this.btn2.StrValue = null;
            this.btn2.TabIndex = 10;
            this.btn2.TableMoney = null;
            this.btn2.TableText = null;
            this.btn2.TabStop = false;
            this.btn2.Tag1 = null;
            this.btn2.UpFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btn2.UseOnlineTicketStrValue = null;
            this.btn2.Click += new System.EventHandler(this.Button_Click);
            // 
            // btn3
            // 
            this.btn3.BackColor = System.Drawing.Color.Transparent;
            this.btn3.BaseColor = System.Drawing.Color.White;
            this.btn3.BorderColor = System.Drawing.Color.Empty;
            this.btn3.CoExist = false;
            this.btn3.DishPicImageRenbenor = null;
            this.btn3.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.Text;
            this.btn3.Dock = DockStyle.Fill;
            this.btn3.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btn3.FocusChanged = true;
            this.btn3.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.btn3.ImageRenbenor = null;
            this.btn3.ImageOpen = null;
            this.btn3.ImagePaddingTop = 0;
            this.btn3.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btn3.ImageTextSpacing = 0;
            this.btn3.IsBorderShow = true;
            this.btn3.IsBorderSplit = false;
            this.btn3.IsDirection = false;
            this.btn3.IsDishPic = false;
            this.btn3.IsDrawBorder = false;
            this.btn3.IsDrawUpLineForUpContent = false;
            this.btn3.IsFillEllipse = true;
            this.btn3.IsGrass = false;
            this.btn3.IsHoverChangeBackColor = false;
            this.btn3.IsLocked = false;
            this.btn3.IsMiddleButton = false;
            this.btn3.IsPDTable = false;
            this.btn3.IsShowLeftDownCorner = false;
            this.btn3.IsShowLeftUpCorner = false;
            this.btn3.IsShowMiddleDown = false;
            this.btn3.IsShowMiddleUp = false;
            this.btn3.IsShowNum = false;
            this.btn3.IsShowPrint = false;
            this.btn3.IsShowRightDownCorner = false;
            this.btn3.IsShowRightUpCorner = false;
            this.btn3.IsShowSpecial = false;
            this.btn3.IsShowStr = false;
            this.btn3.IsSumTable = false;
            this.btn3.IsTableBtn = false;
            this.btn3.IsTableMark = false;
            this.btn3.IsUseOnlineTicketFillEllipse = false;
            this.btn3.IsUseOnlineTicketShowStr = false;
            this.btn3.LeftDownCornerContent = null;
            this.btn3.LeftUpCornerContent = null;
            this.btn3.Location = new System.Drawing.Point(223, 139);
            this.btn3.MiddleDownContent = null;
            this.btn3.MiddleUpContent = null;
            this.btn3.MyFont = new System.Drawing.Font("微软雅黑", 32F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.btn3.MyForeColor = System.Drawing.Color.FromArgb(53, 50, 50);
            this.btn3.MyText = "3";
            this.btn3.MyUpTextMenu = false;
            this.btn3.MyUpTextPos = false;
            this.btn3.Name = "btn3";
            this.btn3.NumValue = null;
            this.btn3.Padding = new System.Windows.Forms.Padding(1);
            this.btn3.PDTableDetail = null;
            this.btn3.Radius = 12;
            this.btn3.RightDownCornerContent = null;
            this.btn3.RightUpCornerContent = null;
            this.btn3.PDTableText = null;
            this.btn3.SaleWarnNumber = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.btn3.Selected = false;
            this.btn3.Size = new System.Drawing.Size(104, 62);
            this.btn3.SpecialFontSize = 0;
            this.btn3.SplitColor = System.Drawing.Color.Empty;
            this.btn3.StrValue = null;
            this.btn3.TabIndex = 11;
            this.btn3.TableMoney = null;
            this.btn3.TableText = null;
            this.btn3.TabStop = false;
            this.btn3.Tag1 = null;
            this.btn3.UpFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btn3.UseOnlineTicketStrValue = null;
            this.btn3.Click += new System.EventHandler(this.Button_Click);
            // 
            // btn0
            // 
            this.btn0.BackColor = System.Drawing.Color.Transparent;
            this.btn0.BaseColor = System.Drawing.Color.White;
            this.btn0.BorderColor = System.Drawing.Color.Empty;
            this.btn0.CoExist = false;
            this.btn0.DishPicImageRenbenor = null;
            this.btn0.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.Text;
            this.btn0.Dock = DockStyle.Fill;
            this.btn0.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btn0.FocusChanged = true;
            this.btn0.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.btn0.ImageRenbenor = null;
            this.btn0.ImageOpen = null;
            this.btn0.ImagePaddingTop = 0;
            this.btn0.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btn0.ImageTextSpacing = 0;
            this.btn0.IsBorderShow = true;
            this.btn0.IsBorderSplit = false;
            this.btn0.IsDirection = false;
            this.btn0.IsDishPic = false;
            this.btn0.IsDrawBorder = false;
            this.btn0.IsDrawUpLineForUpContent = false;
            this.btn0.IsFillEllipse = true;
            this.btn0.IsGrass = false;
            this.btn0.IsHoverChangeBackColor = false;
            this.btn0.IsLocked = false;
            this.btn0.IsMiddleButton = false;
            this.btn0.IsPDTable = false;
            this.btn0.IsShowLeftDownCorner = false;
            this.btn0.IsShowLeftUpCorner = false;
            this.btn0.IsShowMiddleDown = false;
            this.btn0.IsShowMiddleUp = false;
            this.btn0.IsShowNum = false;
            this.btn0.IsShowPrint = false;
            this.btn0.IsShowRightDownCorner = false;
            this.btn0.IsShowRightUpCorner = false;
            this.btn0.IsShowSpecial = false;
            this.btn0.IsShowStr = false;
            this.btn0.IsSumTable = false;
            this.btn0.IsTableBtn = false;
            this.btn0.IsTableMark = false;
            this.btn0.IsUseOnlineTicketFillEllipse = false;
            this.btn0.IsUseOnlineTicketShowStr = false;
            this.btn0.LeftDownCornerContent = null;
            this.btn0.LeftUpCornerContent = null;
            this.btn0.Location = new System.Drawing.Point(113, 207);
            this.btn0.MiddleDownContent = null;
            this.btn0.MiddleUpContent = null;
            this.btn0.MyFont = new System.Drawing.Font("微软雅黑", 32F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.btn0.MyForeColor = System.Drawing.Color.FromArgb(53, 50, 50);
            this.btn0.MyText = "0";
            this.btn0.MyUpTextMenu = false;
            this.btn0.MyUpTextPos = false;
            this.btn0.Name = "btn0";
            this.btn0.NumValue = null;
            this.btn0.Padding = new System.Windows.Forms.Padding(1);
            this.btn0.PDTableDetail = null;
            this.btn0.Radius = 12;
            this.btn0.RightDownCornerContent = null;
            this.btn0.RightUpCornerContent = null;
            this.btn0.PDTableText = null;
            this.btn0.SaleWarnNumber = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.btn0.Selected = false;
            this.btn0.Size = new System.Drawing.Size(104, 63);
            this.btn0.SpecialFontSize = 0;
            this.btn0.SplitColor = System.Drawing.Color.Empty;
            this.btn0.StrValue = null;
            this.btn0.TabIndex = 14;
            this.btn0.TableMoney = null;
            this.btn0.TableText = null;
            this.btn0.TabStop = false;
            this.btn0.Tag1 = null;
            this.btn0.UpFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btn0.UseOnlineTicketStrValue = null;
            this.btn0.Click += new System.EventHandler(this.Button_Click);
            // 
            // btnClear
            // 
            this.btnClear.BackColor = System.Drawing.Color.Transparent;
            this.btnClear.BaseColor = System.Drawing.Color.White;
            this.btnClear.BorderColor = System.Drawing.Color.Empty;
            this.btnClear.CoExist = false;
            this.btnClear.DishPicImageRenbenor = null;
            this.btnClear.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.Text;
            this.btnClear.Dock = DockStyle.Fill;
            this.btnClear.DownFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClear.FocusChanged = true;
            this.btnClear.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.btnClear.ImageRenbenor = null;
            this.btnClear.ImageOpen = null;
            this.btnClear.ImagePaddingTop = 0;
            this.btnClear.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnClear.ImageTextSpacing = 0;
            this.btnClear.IsBorderShow = true;
            this.btnClear.IsBorderSplit = false;
            this.btnClear.IsDirection = false;
            this.btnClear.IsDishPic = false;
            this.btnClear.IsDrawBorder = false;
            this.btnClear.IsDrawUpLineForUpContent = false;
            this.btnClear.IsFillEllipse = true;
            this.btnClear.IsGrass = false;
            this.btnClear.IsHoverChangeBackColor = false;
            this.btnClear.IsLocked = false;
            this.btnClear.IsMiddleButton = false;
            this.btnClear.IsPDTable = false;
            this.btnClear.IsShowLeftDownCorner = false;
            this.btnClear.IsShowLeftUpCorner = false;
            this.btnClear.IsShowMiddleDown = false;
            this.btnClear.IsShowMiddleUp = false;
            this.btnClear.IsShowNum = false;
            this.btnClear.IsShowPrint = false;
            this.btnClear.IsShowRightDownCorner = false;
            this.btnClear.IsShowRightUpCorner = false;
            this.btnClear.IsShowSpecial = false;
            this.btnClear.IsShowStr = false;
            this.btnClear.IsSumTable = false;
            this.btnClear.IsTableBtn = false;
            this.btnClear.IsTableMark = false;
            this.btnClear.IsUseOnlineTicketFillEllipse = false;
            this.btnClear.IsUseOnlineTicketShowStr = false;
            this.btnClear.LeftDownCornerContent = null;
            this.btnClear.LeftUpCornerContent = null;
            this.btnClear.Location = new System.Drawing.Point(223, 207);
            this.btnClear.MiddleDownContent = null;
            this.btnClear.MiddleUpContent = null;
            this.btnClear.MyFont = new System.Drawing.Font("微软雅黑", 22F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.btnClear.MyForeColor = System.Drawing.Color.FromArgb(53, 50, 50);
            this.btnClear.MyText = "清空";
            this.btnClear.MyUpTextMenu = false;
            this.btnClear.MyUpTextPos = false;
            this.btnClear.Name = "btnClear";
            this.btnClear.NumValue = null;
            this.btnClear.Padding = new System.Windows.Forms.Padding(1);
            this.btnClear.PDTableDetail = null;
            this.btnClear.Radius = 12;
            this.btnClear.RightDownCornerContent = null;
            this.btnClear.RightUpCornerContent = null;
            this.btnClear.PDTableText = null;
            this.btnClear.SaleWarnNumber = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.btnClear.Selected = false;
            this.btnClear.Size = new System.Drawing.Size(104, 63);
            this.btnClear.SpecialFontSize = 0;
            this.btnClear.SplitColor = System.Drawing.Color.Empty;
            this.btnClear.StrValue = null;
            this.btnClear.TabIndex = 19;
            this.btnClear.TableMoney = null;
            this.btnClear.TableText = null;
            this.btnClear.TabStop = false;
            this.btnClear.Tag1 = null;
            this.btnClear.UpFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnClear.UseOnlineTicketStrValue = null;
            this.btnClear.Click += new System.EventHandler(this.Button_Click);
            // 
            // btnExit
            // 
            this.btnExit.BackColor = System.Drawing.Color.Transparent;
            this.btnExit.BaseColor = System.Drawing.Color.White;
            this.btnExit.BorderColor = System.Drawing.Color.Empty;
            this.btnExit.CoExist = false;
            this.btnExit.DishPicImageRenbenor = null;
            this.btnExit.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.Text;
            this.btnExit.Dock = DockStyle.Fill;
            this.btnExit.DownFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnExit.FocusChanged = true;
            this.btnExit.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.btnExit.ImageRenbenor = null;
            this.btnExit.ImageOpen = null;
            this.btnExit.ImagePaddingTop = 0;
            this.btnExit.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnExit.ImageTextSpacing = 0;
            this.btnExit.IsBorderShow = true;
            this.btnExit.IsBorderSplit = false;
            this.btnExit.IsDirection = false;
            this.btnExit.IsDishPic = false;
            this.btnExit.IsDrawBorder = false;
            this.btnExit.IsDrawUpLineForUpContent = false;
            this.btnExit.IsFillEllipse = true;
            this.btnExit.IsGrass = false;
            this.btnExit.IsHoverChangeBackColor = false;
            this.btnExit.IsLocked = false;
            this.btnExit.IsMiddleButton = false;
            this.btnExit.IsPDTable = false;
            this.btnExit.IsShowLeftDownCorner = false;
            this.btnExit.IsShowLeftUpCorner = false;
            this.btnExit.IsShowMiddleDown = false;
            this.btnExit.IsShowMiddleUp = false;
            this.btnExit.IsShowNum = false;
            this.btnExit.IsShowPrint = false;
            this.btnExit.IsShowRightDownCorner = false;
            this.btnExit.IsShowRightUpCorner = false;
            this.btnExit.IsShowSpecial = false;
            this.btnExit.IsShowStr = false;
            this.btnExit.IsSumTable = false;
            this.btnExit.IsTableBtn = false;
            this.btnExit.IsTableMark = false;
            this.btnExit.IsUseOnlineTicketFillEllipse = false;
            this.btnExit.IsUseOnlineTicketShowStr = false;
            this.btnExit.LeftDownCornerContent = null;
            this.btnExit.LeftUpCornerContent = null;
            this.btnExit.Location = new System.Drawing.Point(333, 207);
            this.btnExit.MiddleDownContent = null;
            this.btnExit.MiddleUpContent = null;
            this.btnExit.MyFont = new System.Drawing.Font("微软雅黑", 22F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.btnExit.MyForeColor = System.Drawing.Color.FromArgb(53, 50, 50);
            this.btnExit.MyText = "注销";
            this.btnExit.MyUpTextMenu = false;
            this.btnExit.MyUpTextPos = false;
            this.btnExit.Name = "btnExit";
            this.btnExit.NumValue = null;
            this.btnExit.Padding = new System.Windows.Forms.Padding(1);
            this.btnExit.PDTableDetail = null;
            this.btnExit.Radius = 12;
            this.btnExit.RightDownCornerContent = null;
            this.btnExit.RightUpCornerContent = null;
            this.btnExit.PDTableText = null;
            this.btnExit.SaleWarnNumber = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.btnExit.Selected = false;
            this.btnExit.Size = new System.Drawing.Size(125, 63);
            this.btnExit.SpecialFontSize = 0;
            this.btnExit.SplitColor = System.Drawing.Color.Empty;
            this.btnExit.StrValue = null;
            this.btnExit.TabIndex = 20;
            this.btnExit.TableMoney = null;
            this.btnExit.TableText = null;
            this.btnExit.TabStop = false;
            this.btnExit.Tag1 = null;
            this.btnExit.UpFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnExit.UseOnlineTicketStrValue = null;
            this.btnExit.Click += new System.EventHandler(this.Button_Click);
            // 
            // btnConfirm
            // 
            this.btnConfirm.BackColor = System.Drawing.Color.Transparent;
            this.btnConfirm.BaseColor = System.Drawing.Color.White;
            this.btnConfirm.BorderColor = System.Drawing.Color.Empty;
            this.btnConfirm.CoExist = false;
            this.btnConfirm.DishPicImageRenbenor = null;
            this.btnConfirm.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.Text;
            this.btnConfirm.Dock = DockStyle.Fill;
            this.btnConfirm.DownFont = new System.Drawing.Font("微软雅黑", 14F);
            this.btnConfirm.FocusChanged = true;
            this.btnConfirm.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.btnConfirm.ImageRenbenor = null;
            this.btnConfirm.ImageOpen = null;
            this.btnConfirm.ImagePaddingTop = 0;
            this.btnConfirm.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnConfirm.ImageTextSpacing = 0;
            this.btnConfirm.IsBorderShow = true;
            this.btnConfirm.IsBorderSplit = false;
            this.btnConfirm.IsDirection = false;
            this.btnConfirm.IsDishPic = false;
            this.btnConfirm.IsDrawBorder = false;
            this.btnConfirm.IsDrawUpLineForUpContent = false;
            this.btnConfirm.IsFillEllipse = true;
            this.btnConfirm.IsGrass = false;
            this.btnConfirm.IsHoverChangeBackColor = false;
            this.btnConfirm.IsLocked = false;
            this.btnConfirm.IsMiddleButton = false;
            this.btnConfirm.IsPDTable = false;
            this.btnConfirm.IsShowLeftDownCorner = false;
            this.btnConfirm.IsShowLeftUpCorner = false;
            this.btnConfirm.IsShowMiddleDown = false;
            this.btnConfirm.IsShowMiddleUp = false;
            this.btnConfirm.IsShowNum = false;
            this.btnConfirm.IsShowPrint = false;
            this.btnConfirm.IsShowRightDownCorner = false;
            this.btnConfirm.IsShowRightUpCorner = false;
            this.btnConfirm.IsShowSpecial = false;
            this.btnConfirm.IsShowStr = false;
            this.btnConfirm.IsSumTable = false;
            this.btnConfirm.IsTableBtn = false;
            this.btnConfirm.IsTableMark = false;
            this.btnConfirm.IsUseOnlineTicketFillEllipse = false;
            this.btnConfirm.IsUseOnlineTicketShowStr = false;
            this.btnConfirm.LeftDownCornerContent = null;
            this.btnConfirm.LeftUpCornerContent = null;
            this.btnConfirm.Location = new System.Drawing.Point(333, 71);
            this.btnConfirm.MiddleDownContent = null;
            this.btnConfirm.MiddleUpContent = null;
            this.btnConfirm.MyFont = new System.Drawing.Font("微软雅黑", 24.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.btnConfirm.MyForeColor = System.Drawing.Color.FromArgb(230, 122, 23);
            this.btnConfirm.MyText = "确  定";
            this.btnConfirm.MyUpTextMenu = false;
            this.btnConfirm.MyUpTextPos = false;
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.NumValue = null;
            this.btnConfirm.Padding = new System.Windows.Forms.Padding(1);
            this.btnConfirm.PDTableDetail = null;
            this.btnConfirm.Radius = 12;
            this.btnConfirm.RightDownCornerContent = null;
            this.btnConfirm.RightUpCornerContent = null;
            this.tableLayoutPanel1.SetRowSpan(this.btnConfirm, 2);
            this.btnConfirm.PDTableText = null;
            this.btnConfirm.SaleWarnNumber = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.btnConfirm.Selected = false;
            this.btnConfirm.Size = new System.Drawing.Size(125, 130);
            this.btnConfirm.SpecialFontSize = 0;
            this.btnConfirm.SplitColor = System.Drawing.Color.Empty;
            this.btnConfirm.StrValue = null;
            this.btnConfirm.TabIndex = 21;
            this.btnConfirm.TableMoney = null;
            this.btnConfirm.TableText = null;
            this.btnConfirm.TabStop = false;
            this.btnConfirm.Tag1 = null;
            this.btnConfirm.UpFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnConfirm.UseOnlineTicketStrValue = null;
            this.btnConfirm.Click += new System.EventHandler(this.Button_Click);
            // 
            // pnlInputMain
            // 
            this.pnlInputMain.Controls.Add(this.pnlHand);
            this.pnlInputMain.Dock = DockStyle.Top;
            this.pnlInputMain.Location = new System.Drawing.Point(0, 0);
            this.pnlInputMain.Name = "pnlInputMain";
            this.pnlInputMain.Size = new System.Drawing.Size(489, 122);
            this.pnlInputMain.TabIndex = 0;
            // 
            // pnlHand
            // 
            this.pnlHand.Controls.Add(this.plPassWord);
            this.pnlHand.Controls.Add(this.plUser);
            this.pnlHand.Dock = DockStyle.Fill;
            this.pnlHand.Location = new System.Drawing.Point(0, 0);
            this.pnlHand.Name = "pnlHand";
            this.pnlHand.Size = new System.Drawing.Size(489, 122);
            this.pnlHand.TabIndex = 0;
            // 
            // plPassWord
            // 
            this.plPassWord.Controls.Add(this.txtLoginPwd);
            this.plPassWord.Controls.Add(this.pictureBox5);
            this.plPassWord.Location = new System.Drawing.Point(62, 69);
            this.plPassWord.Name = "plPassWord";
            this.plPassWord.Size = new System.Drawing.Size(361, 36);
            this.plPassWord.TabIndex = 3;
            this.plPassWord.Paint += new System.Windows.Forms.PaintEventHandler(this.plPassWord_Paint);
            // 
            // txtLoginPwd
            // 
            this.txtLoginPwd.BackColor = System.Drawing.Color.White;
            this.txtLoginPwd.BorderColor = System.Drawing.Color.White;
            this.txtLoginPwd.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtLoginPwd.BorderWeight = -1F;
            this.txtLoginPwd.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtLoginPwd.Location = new System.Drawing.Point(32, 6);
            this.txtLoginPwd.MaxLength = 100;
            this.txtLoginPwd.Name = "txtLoginPwd";
            this.txtLoginPwd.PasswordChar = '*';
            this.txtLoginPwd.Size = new System.Drawing.Size(302, 25);
            this.txtLoginPwd.TabIndex = 19;
            this.txtLoginPwd.UseSystemPasswordChar = true;
            this.txtLoginPwd.WaterMarkText = "密码";
            this.txtLoginPwd.WaterMarkTextColor = System.Drawing.Color.FromArgb(210, 201, 201);
            // 
            // pictureBox5
            // 
            this.pictureBox5.Image = global::EVMETOR.AutoOrder.Properties.Resources.u20;
            this.pictureBox5.Location = new System.Drawing.Point(2, 6);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(25, 25);
            this.pictureBox5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox5.TabIndex = 2;
            this.pictureBox5.TabStop = false;
            // 
            // plUser
            // 
            this.plUser.Controls.Add(this.txtLoginId);
            this.plUser.Controls.Add(this.pictureBox4);
            this.plUser.Location = new System.Drawing.Point(62, 19);
            this.plUser.Name = "plUser";
            this.plUser.Size = new System.Drawing.Size(361, 36);
            this.plUser.TabIndex = 0;
            this.plUser.Paint += new System.Windows.Forms.PaintEventHandler(this.plUser_Paint);
            // 
            // txtLoginId
            // 
            this.txtLoginId.BackColor = System.Drawing.Color.White;
            this.txtLoginId.BorderColor = System.Drawing.Color.White;
            this.txtLoginId.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtLoginId.BorderWeight = -1F;
            this.txtLoginId.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtLoginId.Location = new System.Drawing.Point(33, 6);
            this.txtLoginId.MaxLength = 8;
            this.txtLoginId.Name = "txtLoginId";
            this.txtLoginId.Size = new System.Drawing.Size(301, 25);
            this.txtLoginId.TabIndex = 19;
            this.txtLoginId.WaterMarkText = "用户名";
            this.txtLoginId.WaterMarkTextColor = System.Drawing.Color.FromArgb(210, 201, 201);
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = global::EVMETOR.AutoOrder.Properties.Resources.u16;
            this.pictureBox4.Location = new System.Drawing.Point(3, 6);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(25, 25);
            this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox4.TabIndex = 2;
            this.pictureBox4.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.plSetting);
            this.panel1.Controls.Add(this.lblClientName);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(489, 67);
            this.panel1.TabIndex = 4;
            // 
            // plSetting
            // 
            this.plSetting.Controls.Add(this.lblSetting);
            this.plSetting.Controls.Add(this.picSetting);
            this.plSetting.Location = new System.Drawing.Point(370, 2);
            this.plSetting.Name = "plSetting";
            this.plSetting.Size = new System.Drawing.Size(116, 37);
            this.plSetting.TabIndex = 47;
            this.plSetting.Click += new System.EventHandler(this.lblSetting_Click);
            // 
            // lblSetting
            // 
            this.lblSetting.AutoSize = true;
            this.lblSetting.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSetting.Location = new System.Drawing.Point(37, 6);
            this.lblSetting.Name = "lblSetting";
            this.lblSetting.Size = new System.Drawing.Size(79, 24);
            this.lblSetting.TabIndex = 1;
            this.lblSetting.Text = "设置(F1)";
            this.lblSetting.Click += new System.EventHandler(this.lblSetting_Click);
            // 
            // picSetting
            // 
            this.picSetting.Image = global::EVMETOR.AutoOrder.Properties.Resources.setting;
            this.picSetting.Location = new System.Drawing.Point(10, 4);
            this.picSetting.Name = "picSetting";
            this.picSetting.Size = new System.Drawing.Size(28, 28);
            this.picSetting.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picSetting.TabIndex = 0;
            this.picSetting.TabStop = false;
            this.picSetting.Click += new System.EventHandler(this.lblSetting_Click);
            // 
            // lblClientName
            // 
            this.lblClientName.AutoSize = true;
            this.lblClientName.BackColor = System.Drawing.Color.Transparent;
            this.lblClientName.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold);
            this.lblClientName.Location = new System.Drawing.Point(5, 6);
            this.lblClientName.Name = "lblClientName";
            this.lblClientName.Size = new System.Drawing.Size(158, 31);
            this.lblClientName.TabIndex = 46;
            this.lblClientName.Text = "自助点餐系统";
            this.lblClientName.UserProperty = "";
            // 
            // lblJalvinoCompany
            // 
            this.lblJalvinoCompany.AutoSize = true;
            this.lblJalvinoCompany.BackColor = System.Drawing.Color.FromArgb(231,190,136);
            this.lblJalvinoCompany.Font = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(137)));
            this.lblJalvinoCompany.ForeColor = System.Drawing.Color.White;
            this.lblJalvinoCompany.Location = new System.Drawing.Point(370, 727);
            this.lblJalvinoCompany.Name = "lblJalvinoCompany";
            this.lblJalvinoCompany.Size = new System.Drawing.Size(265, 18);
            this.lblJalvinoCompany.TabIndex = 43;
            this.lblJalvinoCompany.Text = "©示例科技有限公司";
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox2.Image = global::EVMETOR.AutoOrder.Properties.Resources.evmetor_logo_new;
            this.pictureBox2.Location = new System.Drawing.Point(678, 9);
            this.pictureBox2.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(280, 80);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox2.TabIndex = 42;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Visible = false;
            // 
            // plProductPrc
            // 
            this.plProductPrc.Controls.Add(this.pbCustomed);
            this.plProductPrc.Location = new System.Drawing.Point(66, 9);
            this.plProductPrc.Name = "plProductPrc";
            this.plProductPrc.Size = new System.Drawing.Size(280, 80);
            this.plProductPrc.TabIndex = 41;
            // 
            // pbCustomed
            // 
            this.pbCustomed.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbCustomed.Image = global::EVMETOR.AutoOrder.Properties.Resources.logo_xjk;
            this.pbCustomed.Location = new System.Drawing.Point(0, 0);
            this.pbCustomed.Name = "pbCustomed";
            this.pbCustomed.Size = new System.Drawing.Size(280, 80);
            this.pbCustomed.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbCustomed.TabIndex = 7;
            this.pbCustomed.TabStop = false;
            // 
            // FrmScreenSaver
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(249,204,86);
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.Controls.Add(this.plMain);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmScreenSaver";
            this.Text = "FrmScreenSaver";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Resize += new System.EventHandler(this.FrmScreenSaver_Resize);
            this.plMain.ResumeLayout(false);
            this.plMain.PerformLayout();
            this.pnlLogin.ResumeLayout(false);
            this.pnlNumKey.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnBunessSheet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnBackspace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClear)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnExit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnConfirm)).EndInit();
            this.pnlInputMain.ResumeLayout(false);
            this.pnlHand.ResumeLayout(false);
            this.plPassWord.ResumeLayout(false);
            this.plPassWord.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            this.plUser.ResumeLayout(false);
            this.plUser.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.plSetting.ResumeLayout(false);
            this.plSetting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picSetting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.plProductPrc.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbCustomed)).EndInit();
            this.ResumeLayout(false);

        }


        #endregion

        private Panel pnlLogin;
        private EVMETOR.Win.Controls.TextBoxEx txtLoginPwd;
        private PictureBox pictureBox2;
        private Panel plUser;
        private EVMETOR.Win.Controls.TextBoxEx txtLoginId;
        private Panel panel1;
        private PictureBox pictureBox4;
        private PictureBox pictureBox5;
        private Label lblJalvinoCompany;
        private EVMETOR.Win.Controls.ButtonForPos btnExit;
        private EVMETOR.Win.Controls.ButtonForPos btnClear;
        private EVMETOR.Win.Controls.ButtonForPos btn0;
        private EVMETOR.Win.Controls.ButtonForPos btn3;
        private EVMETOR.Win.Controls.ButtonForPos btn2;
        private EVMETOR.Win.Controls.ButtonForPos btn1;
        private EVMETOR.Win.Controls.ButtonForPos btn6;
        private EVMETOR.Win.Controls.ButtonForPos btn5;
        private EVMETOR.Win.Controls.ButtonForPos btn4;
        private EVMETOR.Win.Controls.ButtonForPos btn9;
        private EVMETOR.Win.Controls.ButtonForPos btn8;
        private EVMETOR.Win.Controls.ButtonForPos btn7;
        private EVMETOR.Win.Controls.ButtonForPos btnBackspace;
        private EVMETOR.Win.Controls.ButtonForPos btnConfirm;
        private Panel pnlInputMain;
        private Panel pnlHand;
        private Panel plPassWord;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel pnlNumKey;
        private EVMETOR.Win.Controls.ButtonForPos btnBunessSheet;
        private Label lblTips;
        private EVMETOR.Win.Controls.LabelEx lblClientName;
        private Panel plSetting;
        private Label lblSetting;
        private PictureBox picSetting;
        private Panel plProductPrc;
        private PictureBox pbCustomed;
    }
}
