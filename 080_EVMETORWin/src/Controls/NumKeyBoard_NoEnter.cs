/*
 * Draws a touch-style numeric pad of twelve ButtonForPos keys in a 4-by-3 grid (7 8 9 / 4 5 6 / 1
 * 2 3 / 0 00 backspace) and turns each press into input for another control. Every key's Click and
 * DoubleClick go to NumKeyBoard_Click. That handler first moves focus to AcceptControl, then
 * raises SpecialKeyDown, hands the press to EventClick subscribers, or types the key's Tag text
 * with SendKeys. The Tag strings use SendKeys syntax, so the digits and "00" are typed literally
 * and "{BACKSPACE}" presses the backspace key. ForeFont, if set before the control loads, replaces
 * every key's font in OnLoad.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using EVMETOR.Win.Controls;

namespace EVMETOR.Win.Controls
{
	public class NumKeyBoard_NoEnter : UserControl
	{
		#region 声明INFO
		
		#region 组件INFO
		
		private IContainer components;
		
		/// <summary>
		/// Grid holding the keys; InitializeComponent places each button by column and row, e.g.
		/// btn7 at (0,0) and btnBack at (2,3).
		/// </summary>
		private TableLayoutPanel tlpMain;
		
		private ButtonForPos btn7;
		
		private ButtonForPos btn9;
		
		private ButtonForPos btn0;
		
		private ButtonForPos btn1;
		
		private ButtonForPos btn2;
		
		private ButtonForPos btn3;
		
		private ButtonForPos btn4;
		
		private ButtonForPos btn5;
		
		private ButtonForPos btn6;
		
		private ButtonForPos btn8;
		
		private ButtonForPos btn00;
		
		private ButtonForPos btnBack;

		#endregion

		#region 共有变量

        /// <summary>
        /// 控件没有键盘输入时接收KEYCODE键值的控件
        /// </summary>
        public Control AcceptControl { get; set; }

        /// <summary>
        /// 小数点的按键内容
        /// </summary>
        public String PointText { get; set; }

        /// <summary>
        /// 指定按键的字体
        /// </summary>
        [System.ComponentModel.DefaultValue(typeof(Font), "")]
        public Font ForeFont { get; set; }
        #endregion
        #region 声明事件

        /// <summary>
        /// 特殊按键
        /// </summary>
        public event SpecialKeyDownEvent SpecialKeyDown;

        /// <summary>
        /// 数字按钮的事件
        /// </summary>
        public event KeyEventHandler OnButtonClick;

        /// <summary>
        /// 按键输入事件
        /// </summary>
        public event EventClickHandler EventClick;

        #endregion

        /// <summary>
        /// 使用键盘按键模拟按钮点击事件,默认True,用KEY事件处理替换重复内容,在TxtBox输入并且onbuttonclick事件没有处理的情况下使用
        /// </summary>
        [System.ComponentModel.Category("EVMETOR"), System.ComponentModel.Description("使用按键事件替换按钮点击事件,默认True,通过注册键盘的KeyDown事件来接收此控件的按钮点击,否则通过OnButtonClick接收"), System.ComponentModel.DefaultValue(true)]
        public bool UseKeyEventReplaceButtonClick { get; set; } 
        #endregion
		#region 构造函数

		/// <summary>
        /// 数字键盘无输入按键构造函数
        /// </summary>
		public NumKeyBoard_NoEnter()
		{
			this.InitializeComponent();
            // Set after InitializeComponent so the runtime value is true; the DefaultValue(true)
            // attribute only tells the designer what not to serialize and does not initialize the
            // property.
            UseKeyEventReplaceButtonClick = true;
		}
		#endregion

		#region 加载数据

		/// <summary>
		/// [加事件]加载事件
		/// </summary>
        protected override void OnLoad(EventArgs e)
		{
            // Only a non-null ForeFont overrides the keys; otherwise each keeps the 16-point font
            // set in InitializeComponent. Applying it before base.OnLoad means Load handlers
            // already see the new fonts.
            if (this.ForeFont != null)
            {
                //按键样式设定
                btn0.MyFont = this.ForeFont;
                btn1.MyFont = this.ForeFont;
                btn2.MyFont = this.ForeFont;
                btn3.MyFont = this.ForeFont;
                btn4.MyFont = this.ForeFont;
                btn5.MyFont = this.ForeFont;
                btn6.MyFont = this.ForeFont;
                btn7.MyFont = this.ForeFont;
                btn8.MyFont = this.ForeFont;
                btn9.MyFont = this.ForeFont;
                btn00.MyFont = this.ForeFont;
                btnBack.MyFont = this.ForeFont;
            }
			base.OnLoad(e);
		}
        #endregion

        #region KEYBOARD 样式事件

        /// <summary>
        /// 数字按钮的事件
        /// </summary>
        private void NumKeyBoard_Click(object sender, EventArgs e)
        {
            // Focus moves first because SendKeys types into whichever control has focus; without
            // AcceptControl the text goes to whatever control currently holds it.
            if (AcceptControl != null)
            {
                //将指定的控件的的焦点移动到指定的位置
                AcceptControl.Focus();
            }
            ButtonForPos btnClick = sender as ButtonForPos;
            if (btnClick!=null)
            {
                // A key with no Tag is ignored entirely, apart from the focus change above.
                if (btnClick.Tag != null)
                {
                    // Case-insensitive match on the button name, so a key whose name contains
                    // "Special" raises SpecialKeyDown with its name instead of typing anything.
                    if (btnClick.Name.ToLower().Contains("special"))
                    {
                        //特殊按键代码
                        if (SpecialKeyDown != null)
                        {
                            this.SpecialKeyDown(btnClick.Name);
                        }
                    }
                    else
                    {
                        if (EventClick != null)
                        {
                            // When EventClick has subscribers they replace SendKeys; if a handler
                            // throws, the error is logged and the Tag is typed as a fallback, so
                            // the press is not lost.
                            try
                            {
                                this.EventClick(sender, e);
                            }
                            catch (Exception ex)
                            {

                                EVMETOR.Win.LoggerWin.LogError("NumKeyBoard按键发生异常：" + ex.ToString());
                                SendKeys.Send(btnClick.Tag.ToString());
                            }
                            // Returns before DoEvents, so the EventClick path, fallback included,
                            // skips the message pumping below.
                            return;
                        }
                        else
                        {
                            SendKeys.Send(btnClick.Tag.ToString());
                        }
                    }

                    // Pumps pending messages so the keystrokes queued by SendKeys, or the
                    // special-key handler's work, are processed before this click handler
                    // finishes.
                    Application.DoEvents();
                }
                
            }
        }


        #endregion


        #region 触发对应的事件方法

        /// <summary>
        /// 按键双击事件
        /// </summary>
        void DoubleClick(object sender, EventArgs e)
        {
            // Treats a double click as one more press, so a rapid second tap on a key is not
            // dropped.
            NumKeyBoard_Click(sender, e);
        }
        #endregion

        #region 代码生成的INFO

        #region Dispose

        /// <summary>
		/// [INFO]资源清理
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Disposes the designer container only on the explicit Dispose path; base.Dispose then
			// releases the control and its children.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion
		#region Code构造

		/// <summary>
		/// [INFO]InitializeComponent
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NumKeyBoard_NoEnter));
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.btn0 = new ButtonForPos();
            this.btn9 = new ButtonForPos();
            this.btn00 = new ButtonForPos();
            this.btn1 = new ButtonForPos();
            this.btn3 = new ButtonForPos();
            this.btn2 = new ButtonForPos();
            this.btn7 = new ButtonForPos();
            this.btn4 = new ButtonForPos();
            this.btn5 = new ButtonForPos();
            this.btn6 = new ButtonForPos();
            this.btn8 = new ButtonForPos();
            this.btnBack = new ButtonForPos();
            this.tlpMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btn0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn00)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnBack)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.tlpMain, "tlpMain");
            this.tlpMain.Controls.Add(this.btn0, 0, 3);
            this.tlpMain.Controls.Add(this.btn9, 2, 0);
            this.tlpMain.Controls.Add(this.btn00, 1, 3);
            this.tlpMain.Controls.Add(this.btn1, 0, 2);
            this.tlpMain.Controls.Add(this.btn3, 2, 2);
            this.tlpMain.Controls.Add(this.btn2, 1, 2);
            this.tlpMain.Controls.Add(this.btn7, 0, 0);
            this.tlpMain.Controls.Add(this.btn4, 0, 1);
            this.tlpMain.Controls.Add(this.btn5, 1, 1);
            this.tlpMain.Controls.Add(this.btn6, 2, 1);
            this.tlpMain.Controls.Add(this.btn8, 1, 0);
            this.tlpMain.Controls.Add(this.btnBack, 2, 3);
            this.tlpMain.Name = "tlpMain";
            // 
            // btn0
            // 
            this.btn0.BackColor = System.Drawing.Color.Transparent;
            this.btn0.BaseColor = System.Drawing.Color.White;
            this.btn0.BorderColor = System.Drawing.Color.Empty;
            this.btn0.CoExist = false;
            this.btn0.DisplayStyle = DisplayStyle.Func;
            resources.ApplyResources(this.btn0, "btn0");
            this.btn0.DownFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn0.FocusChanged = true;
            this.btn0.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btn0.ImageRenbenor = null;
            this.btn0.ImageOpen = null;
            this.btn0.ImagePaddingTop = 0;
            this.btn0.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btn0.ImageTextSpacing = 0;
            this.btn0.IsBorderShow = false;
            this.btn0.IsBorderSplit = false;
            this.btn0.IsDirection = false;
            this.btn0.IsDishPic = false;
            this.btn0.IsDrawBorder = true;
            this.btn0.IsDrawUpLineForUpContent = false;
            this.btn0.IsFillEllipse = true;
            this.btn0.IsGrass = false;
            this.btn0.IsLocked = false;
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
            this.btn0.LeftDownCornerContent = null;
            this.btn0.LeftUpCornerContent = null;
            this.btn0.MiddleDownContent = null;
            this.btn0.MiddleUpContent = null;
            this.btn0.MyFont = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn0.MyForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(42)))), ((int)(((byte)(42)))));
            this.btn0.MyText = "0";
            this.btn0.MyUpTextMenu = false;
            this.btn0.MyUpTextPos = false;
            this.btn0.Name = "btn0";
            this.btn0.NumValue = null;
            this.btn0.PDTableDetail = null;
            this.btn0.PDTableText = null;
            this.btn0.Radius = 20;
            this.btn0.RightDownCornerContent = null;
            this.btn0.RightUpCornerContent = null;
            this.btn0.SaleWarnNumber = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.btn0.Selected = false;
            this.btn0.SplitColor = System.Drawing.Color.Empty;
            this.btn0.StrValue = null;
            this.btn0.TableMoney = null;
            this.btn0.TableText = null;
            this.btn0.TabStop = false;
            this.btn0.Tag = "0";
            this.btn0.Tag1 = null;
            this.btn0.UpFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btn0.Click += new System.EventHandler(this.NumKeyBoard_Click);
            this.btn0.DoubleClick += new System.EventHandler(this.DoubleClick);
            // 
            // btn9
            // 
            this.btn9.BackColor = System.Drawing.Color.Transparent;
            this.btn9.BaseColor = System.Drawing.Color.White;
            this.btn9.BorderColor = System.Drawing.Color.Empty;
            this.btn9.CoExist = false;
            this.btn9.DisplayStyle = DisplayStyle.Func;
            resources.ApplyResources(this.btn9, "btn9");
            this.btn9.DownFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn9.FocusChanged = true;
            this.btn9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btn9.ImageRenbenor = null;
            this.btn9.ImageOpen = null;
            this.btn9.ImagePaddingTop = 0;
            this.btn9.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btn9.ImageTextSpacing = 0;
            this.btn9.IsBorderShow = false;
            this.btn9.IsBorderSplit = false;
            this.btn9.IsDirection = false;
            this.btn9.IsDishPic = false;
            this.btn9.IsDrawBorder = true;
            this.btn9.IsDrawUpLineForUpContent = false;
            this.btn9.IsFillEllipse = true;
            this.btn9.IsGrass = false;
            this.btn9.IsLocked = false;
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
            this.btn9.LeftDownCornerContent = null;
            this.btn9.LeftUpCornerContent = null;
            this.btn9.MiddleDownContent = null;
            this.btn9.MiddleUpContent = null;
            this.btn9.MyFont = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn9.MyForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(42)))), ((int)(((byte)(42)))));
            this.btn9.MyText = "9";
            this.btn9.MyUpTextMenu = false;
            this.btn9.MyUpTextPos = false;
            this.btn9.Name = "btn9";
            this.btn9.NumValue = null;
            this.btn9.PDTableDetail = null;
            this.btn9.PDTableText = null;
            this.btn9.Radius = 20;
            this.btn9.RightDownCornerContent = null;
            this.btn9.RightUpCornerContent = null;
            this.btn9.SaleWarnNumber = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.btn9.Selected = false;
            this.btn9.SplitColor = System.Drawing.Color.Empty;
            this.btn9.StrValue = null;
            this.btn9.TableMoney = null;
            this.btn9.TableText = null;
            this.btn9.TabStop = false;
            this.btn9.Tag = "9";
            this.btn9.Tag1 = null;
            this.btn9.UpFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btn9.Click += new System.EventHandler(this.NumKeyBoard_Click);
            this.btn9.DoubleClick += new System.EventHandler(this.DoubleClick);
            // 
            // btn00
            // 
            this.btn00.BackColor = System.Drawing.Color.Transparent;
            this.btn00.BaseColor = System.Drawing.Color.White;
            this.btn00.BorderColor = System.Drawing.Color.Empty;
            this.btn00.CoExist = false;
            this.btn00.DisplayStyle = DisplayStyle.Func;
            resources.ApplyResources(this.btn00, "btn00");
            this.btn00.DownFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn00.FocusChanged = true;
            this.btn00.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btn00.ImageRenbenor = null;
            this.btn00.ImageOpen = null;
            this.btn00.ImagePaddingTop = 0;
            this.btn00.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btn00.ImageTextSpacing = 0;
            this.btn00.IsBorderShow = false;
            this.btn00.IsBorderSplit = false;
            this.btn00.IsDirection = false;
            this.btn00.IsDishPic = false;
            this.btn00.IsDrawBorder = true;
            this.btn00.IsDrawUpLineForUpContent = false;
            this.btn00.IsFillEllipse = true;
            this.btn00.IsGrass = false;
            this.btn00.IsLocked = false;
            this.btn00.IsPDTable = false;
            this.btn00.IsShowLeftDownCorner = false;
            this.btn00.IsShowLeftUpCorner = false;
            this.btn00.IsShowMiddleDown = false;
            this.btn00.IsShowMiddleUp = false;
            this.btn00.IsShowNum = false;
            this.btn00.IsShowPrint = false;
            this.btn00.IsShowRightDownCorner = false;
            this.btn00.IsShowRightUpCorner = false;
            this.btn00.IsShowSpecial = false;
            this.btn00.IsShowStr = false;
            this.btn00.IsSumTable = false;
            this.btn00.IsTableBtn = false;
            this.btn00.IsTableMark = false;
            this.btn00.LeftDownCornerContent = null;
            this.btn00.LeftUpCornerContent = null;
            this.btn00.MiddleDownContent = null;
            this.btn00.MiddleUpContent = null;
            this.btn00.MyFont = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn00.MyForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(42)))), ((int)(((byte)(42)))));
            this.btn00.MyText = "00";
            this.btn00.MyUpTextMenu = false;
            this.btn00.MyUpTextPos = false;
            this.btn00.Name = "btn00";
            this.btn00.NumValue = null;
            this.btn00.PDTableDetail = null;
            this.btn00.PDTableText = null;
            this.btn00.Radius = 20;
            this.btn00.RightDownCornerContent = null;
            this.btn00.RightUpCornerContent = null;
            this.btn00.SaleWarnNumber = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.btn00.Selected = false;
            this.btn00.SplitColor = System.Drawing.Color.Empty;
            this.btn00.StrValue = null;
            this.btn00.TableMoney = null;
            this.btn00.TableText = null;
            this.btn00.TabStop = false;
            this.btn00.Tag = "00";
            this.btn00.Tag1 = null;
            this.btn00.UpFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btn00.Click += new System.EventHandler(this.NumKeyBoard_Click);
            this.btn00.DoubleClick += new System.EventHandler(this.DoubleClick);
            // 
            // btn1
            // 
            this.btn1.BackColor = System.Drawing.Color.Transparent;
            this.btn1.BaseColor = System.Drawing.Color.White;
            this.btn1.BorderColor = System.Drawing.Color.Empty;
            this.btn1.CoExist = false;
            this.btn1.DisplayStyle = DisplayStyle.Func;
            resources.ApplyResources(this.btn1, "btn1");
            this.btn1.DownFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn1.FocusChanged = true;
            this.btn1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btn1.ImageRenbenor = null;
            this.btn1.ImageOpen = null;
            this.btn1.ImagePaddingTop = 0;
            this.btn1.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btn1.ImageTextSpacing = 0;
            this.btn1.IsBorderShow = false;
            this.btn1.IsBorderSplit = false;
            this.btn1.IsDirection = false;
            this.btn1.IsDishPic = false;
            this.btn1.IsDrawBorder = true;
            this.btn1.IsDrawUpLineForUpContent = false;
            this.btn1.IsFillEllipse = true;
            this.btn1.IsGrass = false;
            this.btn1.IsLocked = false;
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
            this.btn1.LeftDownCornerContent = null;
            this.btn1.LeftUpCornerContent = null;
            this.btn1.MiddleDownContent = null;
            this.btn1.MiddleUpContent = null;
            this.btn1.MyFont = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn1.MyForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(42)))), ((int)(((byte)(42)))));
            this.btn1.MyText = "1";
            this.btn1.MyUpTextMenu = false;
            this.btn1.MyUpTextPos = false;
            this.btn1.Name = "btn1";
            this.btn1.NumValue = null;
            this.btn1.PDTableDetail = null;
            this.btn1.PDTableText = null;
            this.btn1.Radius = 20;
            this.btn1.RightDownCornerContent = null;
            this.btn1.RightUpCornerContent = null;
            this.btn1.SaleWarnNumber = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.btn1.Selected = false;
            this.btn1.SplitColor = System.Drawing.Color.Empty;
            this.btn1.StrValue = null;
            this.btn1.TableMoney = null;
            this.btn1.TableText = null;
            this.btn1.TabStop = false;
            this.btn1.Tag = "1";
            this.btn1.Tag1 = null;
            this.btn1.UpFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btn1.Click += new System.EventHandler(this.NumKeyBoard_Click);
            this.btn1.DoubleClick += new System.EventHandler(this.DoubleClick);
            // 
            // btn3
            // 
            this.btn3.BackColor = System.Drawing.Color.Transparent;
            this.btn3.BaseColor = System.Drawing.Color.White;
            this.btn3.BorderColor = System.Drawing.Color.Empty;
            this.btn3.CoExist = false;
            this.btn3.DisplayStyle = DisplayStyle.Func;
            resources.ApplyResources(this.btn3, "btn3");
            this.btn3.DownFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn3.FocusChanged = true;
            this.btn3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btn3.ImageRenbenor = null;
            this.btn3.ImageOpen = null;
            this.btn3.ImagePaddingTop = 0;
            this.btn3.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btn3.ImageTextSpacing = 0;
            this.btn3.IsBorderShow = false;
            this.btn3.IsBorderSplit = false;
            this.btn3.IsDirection = false;
            this.btn3.IsDishPic = false;
            this.btn3.IsDrawBorder = true;
            this.btn3.IsDrawUpLineForUpContent = false;
            this.btn3.IsFillEllipse = true;
            this.btn3.IsGrass = false;
            this.btn3.IsLocked = false;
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
            this.btn3.LeftDownCornerContent = null;
            this.btn3.LeftUpCornerContent = null;
            this.btn3.MiddleDownContent = null;
            this.btn3.MiddleUpContent = null;
            this.btn3.MyFont = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn3.MyForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(42)))), ((int)(((byte)(42)))));
            this.btn3.MyText = "3";
            this.btn3.MyUpTextMenu = false;
            this.btn3.MyUpTextPos = false;
            this.btn3.Name = "btn3";
            this.btn3.NumValue = null;
            this.btn3.PDTableDetail = null;
            this.btn3.PDTableText = null;
            this.btn3.Radius = 20;
            this.btn3.RightDownCornerContent = null;
            this.btn3.RightUpCornerContent = null;
            this.btn3.SaleWarnNumber = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.btn3.Selected = false;
            this.btn3.SplitColor = System.Drawing.Color.Empty;
            this.btn3.StrValue = null;
            this.btn3.TableMoney = null;
            this.btn3.TableText = null;
            this.btn3.TabStop = false;
            this.btn3.Tag = "3";
            this.btn3.Tag1 = null;
            this.btn3.UpFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btn3.Click += new System.EventHandler(this.NumKeyBoard_Click);
            this.btn3.DoubleClick += new System.EventHandler(this.DoubleClick);
            // 
            // btn2
            // 
            this.btn2.BackColor = System.Drawing.Color.Transparent;
            this.btn2.BaseColor = System.Drawing.Color.White;
            this.btn2.BorderColor = System.Drawing.Color.Empty;
            this.btn2.CoExist = false;
            this.btn2.DisplayStyle = DisplayStyle.Func;
            resources.ApplyResources(this.btn2, "btn2");
            this.btn2.DownFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn2.FocusChanged = true;
            this.btn2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btn2.ImageRenbenor = null;
            this.btn2.ImageOpen = null;
            this.btn2.ImagePaddingTop = 0;
            this.btn2.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btn2.ImageTextSpacing = 0;
            this.btn2.IsBorderShow = false;
            this.btn2.IsBorderSplit = false;
            this.btn2.IsDirection = false;
            this.btn2.IsDishPic = false;
            this.btn2.IsDrawBorder = true;
            this.btn2.IsDrawUpLineForUpContent = false;
            this.btn2.IsFillEllipse = true;
            this.btn2.IsGrass = false;
            this.btn2.IsLocked = false;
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
            this.btn2.LeftDownCornerContent = null;
            this.btn2.LeftUpCornerContent = null;
            this.btn2.MiddleDownContent = null;
            this.btn2.MiddleUpContent = null;
            this.btn2.MyFont = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn2.MyForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(42)))), ((int)(((byte)(42)))));
            this.btn2.MyText = "2";
            this.btn2.MyUpTextMenu = false;
            this.btn2.MyUpTextPos = false;
            this.btn2.Name = "btn2";
            this.btn2.NumValue = null;
            this.btn2.PDTableDetail = null;
            this.btn2.PDTableText = null;
            this.btn2.Radius = 20;
            this.btn2.RightDownCornerContent = null;
            this.btn2.RightUpCornerContent = null;
            this.btn2.SaleWarnNumber = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.btn2.Selected = false;
            this.btn2.SplitColor = System.Drawing.Color.Empty;
            this.btn2.StrValue = null;
            this.btn2.TableMoney = null;
            this.btn2.TableText = null;
            this.btn2.TabStop = false;
            this.btn2.Tag = "2";
            this.btn2.Tag1 = null;
            this.btn2.UpFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btn2.Click += new System.EventHandler(this.NumKeyBoard_Click);
            this.btn2.DoubleClick += new System.EventHandler(this.DoubleClick);
            // 
            // btn7
            // 
            this.btn7.BackColor = System.Drawing.Color.Transparent;
            this.btn7.BaseColor = System.Drawing.Color.White;
            this.btn7.BorderColor = System.Drawing.Color.Empty;
            this.btn7.CoExist = false;
            this.btn7.DisplayStyle = DisplayStyle.Func;
            resources.ApplyResources(this.btn7, "btn7");
            this.btn7.DownFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn7.FocusChanged = true;
            this.btn7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btn7.ImageRenbenor = null;
            this.btn7.ImageOpen = null;
            this.btn7.ImagePaddingTop = 0;
            this.btn7.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btn7.ImageTextSpacing = 0;
            this.btn7.IsBorderShow = false;
            this.btn7.IsBorderSplit = false;
            this.btn7.IsDirection = false;
            this.btn7.IsDishPic = false;
            this.btn7.IsDrawBorder = true;
            this.btn7.IsDrawUpLineForUpContent = false;
            this.btn7.IsFillEllipse = true;
            this.btn7.IsGrass = false;
            this.btn7.IsLocked = false;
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
            this.btn7.LeftDownCornerContent = null;
            this.btn7.LeftUpCornerContent = null;
            this.btn7.MiddleDownContent = null;
            this.btn7.MiddleUpContent = null;
            this.btn7.MyFont = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn7.MyForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(42)))), ((int)(((byte)(42)))));
            this.btn7.MyText = "7";
            this.btn7.MyUpTextMenu = false;
            this.btn7.MyUpTextPos = false;
            this.btn7.Name = "btn7";
            this.btn7.NumValue = null;
            this.btn7.PDTableDetail = null;
            this.btn7.PDTableText = null;
            this.btn7.Radius = 20;
            this.btn7.RightDownCornerContent = null;
            this.btn7.RightUpCornerContent = null;
            this.btn7.SaleWarnNumber = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.btn7.Selected = false;
            this.btn7.SplitColor = System.Drawing.Color.Empty;
            this.btn7.StrValue = null;
            this.btn7.TableMoney = null;
            this.btn7.TableText = null;
            this.btn7.TabStop = false;
            this.btn7.Tag = "7";
            this.btn7.Tag1 = null;
            this.btn7.UpFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btn7.Click += new System.EventHandler(this.NumKeyBoard_Click);
            this.btn7.DoubleClick += new System.EventHandler(this.DoubleClick);
            // 
            // btn4
            // 
            this.btn4.BackColor = System.Drawing.Color.Transparent;
            this.btn4.BaseColor = System.Drawing.Color.White;
            this.btn4.BorderColor = System.Drawing.Color.Empty;
            this.btn4.CoExist = false;
            this.btn4.DisplayStyle = DisplayStyle.Func;
            resources.ApplyResources(this.btn4, "btn4");
            this.btn4.DownFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn4.FocusChanged = true;
            this.btn4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btn4.ImageRenbenor = null;
            this.btn4.ImageOpen = null;
            this.btn4.ImagePaddingTop = 0;
            this.btn4.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btn4.ImageTextSpacing = 0;
            this.btn4.IsBorderShow = false;
            this.btn4.IsBorderSplit = false;
            this.btn4.IsDirection = false;
            this.btn4.IsDishPic = false;
            this.btn4.IsDrawBorder = true;
            this.btn4.IsDrawUpLineForUpContent = false;
            this.btn4.IsFillEllipse = true;
            this.btn4.IsGrass = false;
            this.btn4.IsLocked = false;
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
            this.btn4.LeftDownCornerContent = null;
            this.btn4.LeftUpCornerContent = null;
            this.btn4.MiddleDownContent = null;
            this.btn4.MiddleUpContent = null;
            this.btn4.MyFont = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn4.MyForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(42)))), ((int)(((byte)(42)))));
            this.btn4.MyText = "4";
            this.btn4.MyUpTextMenu = false;
            this.btn4.MyUpTextPos = false;
            this.btn4.Name = "btn4";
            this.btn4.NumValue = null;
            this.btn4.PDTableDetail = null;
            this.btn4.PDTableText = null;
            this.btn4.Radius = 20;
            this.btn4.RightDownCornerContent = null;
            this.btn4.RightUpCornerContent = null;
            this.btn4.SaleWarnNumber = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.btn4.Selected = false;
            this.btn4.SplitColor = System.Drawing.Color.Empty;
            this.btn4.StrValue = null;
            this.btn4.TableMoney = null;
            this.btn4.TableText = null;
            this.btn4.TabStop = false;
            this.btn4.Tag = "4";
            this.btn4.Tag1 = null;
            this.btn4.UpFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btn4.Click += new System.EventHandler(this.NumKeyBoard_Click);
            this.btn4.DoubleClick += new System.EventHandler(this.DoubleClick);
            // 
            // btn5
            // 
            this.btn5.BackColor = System.Drawing.Color.Transparent;
            this.btn5.BaseColor = System.Drawing.Color.White;
            this.btn5.BorderColor = System.Drawing.Color.Empty;
            this.btn5.CoExist = false;
            this.btn5.DisplayStyle = DisplayStyle.Func;
            resources.ApplyResources(this.btn5, "btn5");
            this.btn5.DownFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn5.FocusChanged = true;
            this.btn5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btn5.ImageRenbenor = null;
            this.btn5.ImageOpen = null;
            this.btn5.ImagePaddingTop = 0;
            this.btn5.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btn5.ImageTextSpacing = 0;
            this.btn5.IsBorderShow = false;
            this.btn5.IsBorderSplit = false;
            this.btn5.IsDirection = false;
            this.btn5.IsDishPic = false;
            this.btn5.IsDrawBorder = true;
            this.btn5.IsDrawUpLineForUpContent = false;
            this.btn5.IsFillEllipse = true;
            this.btn5.IsGrass = false;
            this.btn5.IsLocked = false;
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
            this.btn5.LeftDownCornerContent = null;
            this.btn5.LeftUpCornerContent = null;
            this.btn5.MiddleDownContent = null;
            this.btn5.MiddleUpContent = null;
            this.btn5.MyFont = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn5.MyForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(42)))), ((int)(((byte)(42)))));
            this.btn5.MyText = "5";
            this.btn5.MyUpTextMenu = false;
            this.btn5.MyUpTextPos = false;
            this.btn5.Name = "btn5";
            this.btn5.NumValue = null;
            this.btn5.PDTableDetail = null;
            this.btn5.PDTableText = null;
            this.btn5.Radius = 20;
            this.btn5.RightDownCornerContent = null;
            this.btn5.RightUpCornerContent = null;
            this.btn5.SaleWarnNumber = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.btn5.Selected = false;
            this.btn5.SplitColor = System.Drawing.Color.Empty;
            this.btn5.StrValue = null;
            this.btn5.TableMoney = null;
            this.btn5.TableText = null;
            this.btn5.TabStop = false;
            this.btn5.Tag = "5";
            this.btn5.Tag1 = null;
            this.btn5.UpFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btn5.Click += new System.EventHandler(this.NumKeyBoard_Click);
            this.btn5.DoubleClick += new System.EventHandler(this.DoubleClick);
            // 
            // btn6
            // 
            this.btn6.BackColor = System.Drawing.Color.Transparent;
            this.btn6.BaseColor = System.Drawing.Color.White;
            this.btn6.BorderColor = System.Drawing.Color.Empty;
            this.btn6.CoExist = false;
            this.btn6.DisplayStyle = DisplayStyle.Func;
            resources.ApplyResources(this.btn6, "btn6");
            this.btn6.DownFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn6.FocusChanged = true;
            this.btn6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btn6.ImageRenbenor = null;
            this.btn6.ImageOpen = null;
            this.btn6.ImagePaddingTop = 0;
            this.btn6.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btn6.ImageTextSpacing = 0;
            this.btn6.IsBorderShow = false;
            this.btn6.IsBorderSplit = false;
            this.btn6.IsDirection = false;
            this.btn6.IsDishPic = false;
            this.btn6.IsDrawBorder = true;
            this.btn6.IsDrawUpLineForUpContent = false;
            this.btn6.IsFillEllipse = true;
            this.btn6.IsGrass = false;
            this.btn6.IsLocked = false;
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
            this.btn6.LeftDownCornerContent = null;
            this.btn6.LeftUpCornerContent = null;
            this.btn6.MiddleDownContent = null;
            this.btn6.MiddleUpContent = null;
            this.btn6.MyFont = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn6.MyForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(42)))), ((int)(((byte)(42)))));
            this.btn6.MyText = "6";
            this.btn6.MyUpTextMenu = false;
            this.btn6.MyUpTextPos = false;
            this.btn6.Name = "btn6";
            this.btn6.NumValue = null;
            this.btn6.PDTableDetail = null;
            this.btn6.PDTableText = null;
            this.btn6.Radius = 20;
            this.btn6.RightDownCornerContent = null;
            this.btn6.RightUpCornerContent = null;
            this.btn6.SaleWarnNumber = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.btn6.Selected = false;
            this.btn6.SplitColor = System.Drawing.Color.Empty;
            this.btn6.StrValue = null;
            this.btn6.TableMoney = null;
            this.btn6.TableText = null;
            this.btn6.TabStop = false;
            this.btn6.Tag = "6";
            this.btn6.Tag1 = null;
            this.btn6.UpFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btn6.Click += new System.EventHandler(this.NumKeyBoard_Click);
            this.btn6.DoubleClick += new System.EventHandler(this.DoubleClick);
            // 
            // btn8
            // 
            this.btn8.BackColor = System.Drawing.Color.Transparent;
            this.btn8.BaseColor = System.Drawing.Color.White;
            this.btn8.BorderColor = System.Drawing.Color.Empty;
            this.btn8.CoExist = false;
            this.btn8.DisplayStyle = DisplayStyle.Func;
            resources.ApplyResources(this.btn8, "btn8");
            this.btn8.DownFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn8.FocusChanged = true;
            this.btn8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btn8.ImageRenbenor = null;
            this.btn8.ImageOpen = null;
            this.btn8.ImagePaddingTop = 0;
            this.btn8.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btn8.ImageTextSpacing = 0;
            this.btn8.IsBorderShow = false;
            this.btn8.IsBorderSplit = false;
            this.btn8.IsDirection = false;
            this.btn8.IsDishPic = false;
            this.btn8.IsDrawBorder = true;
            this.btn8.IsDrawUpLineForUpContent = false;
            this.btn8.IsFillEllipse = true;
            this.btn8.IsGrass = false;
            this.btn8.IsLocked = false;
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
            this.btn8.LeftDownCornerContent = null;
            this.btn8.LeftUpCornerContent = null;
            this.btn8.MiddleDownContent = null;
            this.btn8.MiddleUpContent = null;
            this.btn8.MyFont = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn8.MyForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(42)))), ((int)(((byte)(42)))));
            this.btn8.MyText = "8";
            this.btn8.MyUpTextMenu = false;
            this.btn8.MyUpTextPos = false;
            this.btn8.Name = "btn8";
            this.btn8.NumValue = null;
            this.btn8.PDTableDetail = null;
            this.btn8.PDTableText = null;
            this.btn8.Radius = 20;
            this.btn8.RightDownCornerContent = null;
            this.btn8.RightUpCornerContent = null;
            this.btn8.SaleWarnNumber = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.btn8.Selected = false;
            this.btn8.SplitColor = System.Drawing.Color.Empty;
            this.btn8.StrValue = null;
            this.btn8.TableMoney = null;
            this.btn8.TableText = null;
            this.btn8.TabStop = false;
            this.btn8.Tag = "8";
            this.btn8.Tag1 = null;
            this.btn8.UpFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btn8.Click += new System.EventHandler(this.NumKeyBoard_Click);
            this.btn8.DoubleClick += new System.EventHandler(this.DoubleClick);
            // 
            // btnBack
            // 
            this.btnBack.BackColor = System.Drawing.Color.Transparent;
            this.btnBack.BaseColor = System.Drawing.Color.White;
            this.btnBack.BorderColor = System.Drawing.Color.Empty;
            this.btnBack.CoExist = false;
            this.btnBack.DisplayStyle = DisplayStyle.Func;
            resources.ApplyResources(this.btnBack, "btnBack");
            this.btnBack.DownFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnBack.FocusChanged = true;
            this.btnBack.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnBack.ImageRenbenor = null;
            this.btnBack.ImageOpen = null;
            this.btnBack.ImagePaddingTop = 0;
            this.btnBack.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnBack.ImageTextSpacing = 0;
            this.btnBack.IsBorderShow = false;
            this.btnBack.IsBorderSplit = false;
            this.btnBack.IsDirection = false;
            this.btnBack.IsDishPic = false;
            this.btnBack.IsDrawBorder = true;
            this.btnBack.IsDrawUpLineForUpContent = false;
            this.btnBack.IsFillEllipse = true;
            this.btnBack.IsGrass = false;
            this.btnBack.IsLocked = false;
            this.btnBack.IsPDTable = false;
            this.btnBack.IsShowLeftDownCorner = false;
            this.btnBack.IsShowLeftUpCorner = false;
            this.btnBack.IsShowMiddleDown = false;
            this.btnBack.IsShowMiddleUp = false;
            this.btnBack.IsShowNum = false;
            this.btnBack.IsShowPrint = false;
            this.btnBack.IsShowRightDownCorner = false;
            this.btnBack.IsShowRightUpCorner = false;
            this.btnBack.IsShowSpecial = false;
            this.btnBack.IsShowStr = false;
            this.btnBack.IsSumTable = false;
            this.btnBack.IsTableBtn = false;
            this.btnBack.IsTableMark = false;
            this.btnBack.LeftDownCornerContent = null;
            this.btnBack.LeftUpCornerContent = null;
            this.btnBack.MiddleDownContent = null;
            this.btnBack.MiddleUpContent = null;
            this.btnBack.MyFont = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnBack.MyForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(42)))), ((int)(((byte)(42)))));
            this.btnBack.MyText = "退格";
            this.btnBack.MyUpTextMenu = false;
            this.btnBack.MyUpTextPos = false;
            this.btnBack.Name = "btnBack";
            this.btnBack.NumValue = null;
            this.btnBack.PDTableDetail = null;
            this.btnBack.PDTableText = null;
            this.btnBack.Radius = 20;
            this.btnBack.RightDownCornerContent = null;
            this.btnBack.RightUpCornerContent = null;
            this.btnBack.SaleWarnNumber = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.btnBack.Selected = false;
            this.btnBack.SplitColor = System.Drawing.Color.Empty;
            this.btnBack.StrValue = null;
            this.btnBack.TableMoney = null;
            this.btnBack.TableText = null;
            this.btnBack.TabStop = false;
            this.btnBack.Tag = "{BACKSPACE}";
            this.btnBack.Tag1 = null;
            this.btnBack.UpFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnBack.Click += new System.EventHandler(this.NumKeyBoard_Click);
            this.btnBack.DoubleClick += new System.EventHandler(this.DoubleClick);
            // 
            // NumKeyBoard_NoEnter
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tlpMain);
            this.Name = "NumKeyBoard_NoEnter";
            this.tlpMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btn0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn00)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnBack)).EndInit();
            this.ResumeLayout(false);
		}



		#endregion

		#endregion
	}
}
