using System.Drawing;
using System.Windows.Forms;

namespace EVMETOR.Win.Controls
{
    partial class NumAbcKeyBoard
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 按键的公共外观与事件
        /// </summary>
        private void SetupKey(ButtonForPos btn, string name, string text, Point location, Size size, int tabIndex)
        {
            btn.BackColor = Color.Transparent;
            btn.BaseColor = Color.Empty;
            btn.BorderColor = Color.Empty;
            btn.CoExist = false;
            btn.DishPicImageRenbenor = null;
            btn.DisplayStyle = DisplayStyle.Func;
            btn.Dock = DockStyle.Fill;
            btn.DownFont = new Font("宋体", 12f);
            btn.FocusChanged = true;
            btn.ForeColor = Color.FromArgb(32, 32, 32);
            btn.ImageRenbenor = null;
            btn.ImageOpen = null;
            btn.ImagePaddingTop = 0;
            btn.ImageRelation = TextImageRelation.ImageBeforeText;
            btn.ImageTextSpacing = 0;
            btn.IsBorderShow = false;
            btn.IsBorderSplit = false;
            btn.IsDirection = false;
            btn.IsDishPic = false;
            btn.IsDrawBorder = true;
            btn.IsDrawUpLineForUpContent = false;
            btn.IsFillEllipse = true;
            btn.IsGrass = false;
            btn.IsLocked = false;
            btn.IsMiddleButton = false;
            btn.IsPDTable = false;
            btn.IsShowLeftDownCorner = false;
            btn.IsShowLeftUpCorner = false;
            btn.IsShowMiddleDown = false;
            btn.IsShowMiddleUp = false;
            btn.IsShowNum = false;
            btn.IsShowPrint = false;
            btn.IsShowRightDownCorner = false;
            btn.IsShowRightUpCorner = false;
            btn.IsShowSpecial = false;
            btn.IsShowStr = false;
            btn.IsSumTable = false;
            btn.IsTableBtn = false;
            btn.IsTableMark = false;
            btn.LeftDownCornerContent = null;
            btn.LeftUpCornerContent = null;
            btn.Location = location;
            btn.Margin = new Padding(0);
            btn.MiddleDownContent = null;
            btn.MiddleUpContent = null;
            btn.MyFont = new Font("宋体", 15f, FontStyle.Bold);
            btn.MyForeColor = Color.Gray;
            btn.MyText = text;
            btn.MyUpTextMenu = false;
            btn.MyUpTextPos = false;
            btn.Name = name;
            btn.NumValue = null;
            btn.PDTableDetail = null;
            btn.PDTableText = null;
            btn.RightDownCornerContent = null;
            btn.RightUpCornerContent = null;
            btn.SaleWarnNumber = 0m;
            btn.Selected = false;
            btn.Size = size;
            btn.SpecialFontSize = 0;
            btn.SplitColor = Color.Empty;
            btn.StrValue = null;
            btn.TabIndex = tabIndex;
            btn.TableMoney = null;
            btn.TableText = null;
            btn.TabStop = false;
            btn.Tag1 = null;
            btn.UpFont = new Font("微软雅黑", 10f);
            btn.Click += new System.EventHandler(NumAbcKeyBoard_Click);
            btn.DoubleClick += new System.EventHandler(NumAbcKeyBoard__DoubleClick);
        }

        private void InitializeComponent()
        {
            this.tlpMain = new TableLayoutPanel();
            this.buttonForPos1 = new ButtonForPos();
            this.buttonForPos2 = new ButtonForPos();
            this.buttonForPos3 = new ButtonForPos();
            this.buttonForPos4 = new ButtonForPos();
            this.buttonForPos5 = new ButtonForPos();
            this.buttonForPos6 = new ButtonForPos();
            this.buttonForPos7 = new ButtonForPos();
            this.buttonForPos8 = new ButtonForPos();
            this.buttonForPos9 = new ButtonForPos();
            this.buttonForPos10 = new ButtonForPos();
            this.buttonForPos11 = new ButtonForPos();
            this.buttonForPos12 = new ButtonForPos();
            this.buttonForPos13 = new ButtonForPos();
            this.buttonForPos14 = new ButtonForPos();
            this.buttonForPos15 = new ButtonForPos();
            this.buttonForPos16 = new ButtonForPos();
            this.buttonForPos17 = new ButtonForPos();
            this.buttonForPos18 = new ButtonForPos();
            this.buttonForPos19 = new ButtonForPos();
            this.buttonForPos20 = new ButtonForPos();
            this.buttonForPos21 = new ButtonForPos();
            this.buttonForPos22 = new ButtonForPos();
            this.buttonForPos23 = new ButtonForPos();
            this.buttonForPos24 = new ButtonForPos();
            this.buttonForPos25 = new ButtonForPos();
            this.buttonForPos26 = new ButtonForPos();
            this.buttonForPos27 = new ButtonForPos();
            this.buttonForPos28 = new ButtonForPos();
            this.buttonForPos29 = new ButtonForPos();
            this.buttonForPos30 = new ButtonForPos();
            this.buttonForPos31 = new ButtonForPos();
            this.buttonForPos32 = new ButtonForPos();
            this.buttonForPos33 = new ButtonForPos();
            this.buttonForPos34 = new ButtonForPos();
            this.buttonForPos35 = new ButtonForPos();
            this.buttonForPos36 = new ButtonForPos();
            this.buttonForPos37 = new ButtonForPos();
            this.btnNum00 = new ButtonForPos();
            this.btnNumBack = new ButtonForPos();

            ButtonForPos[] keys = new ButtonForPos[]
            {
                buttonForPos1, buttonForPos2, buttonForPos3, buttonForPos4, buttonForPos5,
                buttonForPos6, buttonForPos7, buttonForPos8, buttonForPos9, buttonForPos10,
                buttonForPos11, buttonForPos12, buttonForPos13, buttonForPos14, buttonForPos15,
                buttonForPos16, buttonForPos17, buttonForPos18, buttonForPos19, buttonForPos20,
                buttonForPos21, buttonForPos22, buttonForPos23, buttonForPos24, buttonForPos25,
                buttonForPos26, buttonForPos27, buttonForPos28, buttonForPos29, buttonForPos30,
                buttonForPos31, buttonForPos32, buttonForPos33, buttonForPos34, buttonForPos35,
                buttonForPos36, buttonForPos37, btnNum00, btnNumBack
            };

            this.tlpMain.SuspendLayout();
            foreach (ButtonForPos key in keys)
                ((System.ComponentModel.ISupportInitialize)key).BeginInit();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 10;
            for (int i = 0; i < 10; i++)
                this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 10f));
            for (int i = 0; i < keys.Length; i++)
                this.tlpMain.Controls.Add(keys[i], i % 10, i / 10);
            this.tlpMain.Dock = DockStyle.Fill;
            this.tlpMain.Location = new Point(0, 0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 4;
            for (int i = 0; i < 4; i++)
                this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Percent, 25f));
            this.tlpMain.Size = new Size(531, 206);
            this.tlpMain.TabIndex = 25;
            // 
            // 第一行：数字
            // 
            SetupKey(buttonForPos1, "buttonForPos1", "1", new Point(0, 0), new Size(53, 51), 0);
            SetupKey(buttonForPos2, "buttonForPos2", "2", new Point(53, 0), new Size(53, 51), 1);
            SetupKey(buttonForPos3, "buttonForPos3", "3", new Point(106, 0), new Size(53, 51), 2);
            SetupKey(buttonForPos4, "buttonForPos4", "4", new Point(159, 0), new Size(53, 51), 3);
            SetupKey(buttonForPos5, "buttonForPos5", "5", new Point(212, 0), new Size(53, 51), 4);
            SetupKey(buttonForPos6, "buttonForPos6", "6", new Point(265, 0), new Size(53, 51), 5);
            SetupKey(buttonForPos7, "buttonForPos7", "7", new Point(318, 0), new Size(53, 51), 6);
            SetupKey(buttonForPos8, "buttonForPos8", "8", new Point(371, 0), new Size(53, 51), 7);
            SetupKey(buttonForPos9, "buttonForPos9", "9", new Point(424, 0), new Size(53, 51), 8);
            SetupKey(buttonForPos10, "buttonForPos10", "0", new Point(477, 0), new Size(54, 51), 9);
            // 
            // 第二行
            // 
            SetupKey(buttonForPos11, "buttonForPos11", "Q", new Point(0, 51), new Size(53, 51), 19);
            SetupKey(buttonForPos12, "buttonForPos12", "W", new Point(53, 51), new Size(53, 51), 18);
            SetupKey(buttonForPos13, "buttonForPos13", "E", new Point(106, 51), new Size(53, 51), 17);
            SetupKey(buttonForPos14, "buttonForPos14", "R", new Point(159, 51), new Size(53, 51), 16);
            SetupKey(buttonForPos15, "buttonForPos15", "T", new Point(212, 51), new Size(53, 51), 15);
            SetupKey(buttonForPos16, "buttonForPos16", "Y", new Point(265, 51), new Size(53, 51), 14);
            SetupKey(buttonForPos17, "buttonForPos17", "U", new Point(318, 51), new Size(53, 51), 13);
            SetupKey(buttonForPos18, "buttonForPos18", "I", new Point(371, 51), new Size(53, 51), 12);
            SetupKey(buttonForPos19, "buttonForPos19", "O", new Point(424, 51), new Size(53, 51), 10);
            SetupKey(buttonForPos20, "buttonForPos20", "P", new Point(477, 51), new Size(54, 51), 11);
            // 
            // 第三行
            // 
            SetupKey(buttonForPos21, "buttonForPos21", "A", new Point(0, 102), new Size(53, 51), 29);
            SetupKey(buttonForPos22, "buttonForPos22", "S", new Point(53, 102), new Size(53, 51), 28);
            SetupKey(buttonForPos23, "buttonForPos23", "D", new Point(106, 102), new Size(53, 51), 27);
            SetupKey(buttonForPos24, "buttonForPos24", "F", new Point(159, 102), new Size(53, 51), 26);
            SetupKey(buttonForPos25, "buttonForPos25", "G", new Point(212, 102), new Size(53, 51), 25);
            SetupKey(buttonForPos26, "buttonForPos26", "H", new Point(265, 102), new Size(53, 51), 24);
            SetupKey(buttonForPos27, "buttonForPos27", "J", new Point(318, 102), new Size(53, 51), 23);
            SetupKey(buttonForPos28, "buttonForPos28", "K", new Point(371, 102), new Size(53, 51), 22);
            SetupKey(buttonForPos29, "buttonForPos29", "L", new Point(424, 102), new Size(53, 51), 20);
            SetupKey(buttonForPos30, "buttonForPos30", ".", new Point(477, 102), new Size(54, 51), 21);
            // 
            // 第四行
            // 
            SetupKey(buttonForPos31, "buttonForPos31", "Z", new Point(0, 153), new Size(53, 53), 39);
            SetupKey(buttonForPos32, "buttonForPos32", "X", new Point(53, 153), new Size(53, 53), 38);
            SetupKey(buttonForPos33, "buttonForPos33", "C", new Point(106, 153), new Size(53, 53), 37);
            SetupKey(buttonForPos34, "buttonForPos34", "V", new Point(159, 153), new Size(53, 53), 36);
            SetupKey(buttonForPos35, "buttonForPos35", "B", new Point(212, 153), new Size(53, 53), 35);
            SetupKey(buttonForPos36, "buttonForPos36", "N", new Point(265, 153), new Size(53, 53), 34);
            SetupKey(buttonForPos37, "buttonForPos37", "M", new Point(318, 153), new Size(53, 53), 33);
            SetupKey(btnNum00, "btnNum00", "00", new Point(371, 153), new Size(53, 53), 32);
            // 
            // btnNumBack
            // 
            this.tlpMain.SetColumnSpan(this.btnNumBack, 2);
            SetupKey(btnNumBack, "btnNumBack", "←", new Point(424, 153), new Size(107, 53), 30);
            this.btnNumBack.DownFont = new Font("宋体", 10f);
            this.btnNumBack.MyFont = new Font("新宋体", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)134);
            this.btnNumBack.MyForeColor = Color.Black;
            // 
            // NumAbcKeyBoard
            // 
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.Controls.Add(this.tlpMain);
            this.Name = "NumAbcKeyBoard";
            this.Size = new Size(531, 206);
            this.tlpMain.ResumeLayout(false);
            foreach (ButtonForPos key in keys)
                ((System.ComponentModel.ISupportInitialize)key).EndInit();
            this.ResumeLayout(false);
        }

        private TableLayoutPanel tlpMain;
        private ButtonForPos buttonForPos1;
        private ButtonForPos buttonForPos2;
        private ButtonForPos buttonForPos3;
        private ButtonForPos buttonForPos4;
        private ButtonForPos buttonForPos31;
        private ButtonForPos buttonForPos32;
        private ButtonForPos buttonForPos33;
        private ButtonForPos buttonForPos34;
        private ButtonForPos buttonForPos35;
        private ButtonForPos buttonForPos36;
        private ButtonForPos buttonForPos37;
        private ButtonForPos btnNum00;
        private ButtonForPos btnNumBack;
        private ButtonForPos buttonForPos21;
        private ButtonForPos buttonForPos22;
        private ButtonForPos buttonForPos23;
        private ButtonForPos buttonForPos24;
        private ButtonForPos buttonForPos25;
        private ButtonForPos buttonForPos26;
        private ButtonForPos buttonForPos27;
        private ButtonForPos buttonForPos28;
        private ButtonForPos buttonForPos29;
        private ButtonForPos buttonForPos30;
        private ButtonForPos buttonForPos11;
        private ButtonForPos buttonForPos12;
        private ButtonForPos buttonForPos13;
        private ButtonForPos buttonForPos14;
        private ButtonForPos buttonForPos15;
        private ButtonForPos buttonForPos16;
        private ButtonForPos buttonForPos17;
        private ButtonForPos buttonForPos18;
        private ButtonForPos buttonForPos19;
        private ButtonForPos buttonForPos20;
        private ButtonForPos buttonForPos10;
        private ButtonForPos buttonForPos9;
        private ButtonForPos buttonForPos8;
        private ButtonForPos buttonForPos7;
        private ButtonForPos buttonForPos6;
        private ButtonForPos buttonForPos5;
    }
}
