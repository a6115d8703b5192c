/*
 * An on-screen numeric keypad of fifteen ButtonForPos keys laid out in a four-column
 * TableLayoutPanel. Every key click goes through NumKeyBoard_Click. It first moves focus to
 * AcceptControl, then routes the key in one of three ways: keys whose Name contains "special"
 * raise SpecialKeyDown with that name; otherwise a subscribed EventClick handler gets the click;
 * otherwise the key's Tag is typed with SendKeys. OnLoad applies the caption, font and
 * IsTableCheck settings once, so those must be set before the control loads.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EVMETOR.Win.Controls
{
    /// <summary> NumKeyBoard </summary>
    public class NumKeyBoard : UserControl
    {
        /// <summary> 是否强制为收银台风格 </summary>
        /// <value>
        ///   <c>true</c> if this instance is table check; otherwise, <c>false</c>.
        /// </value>
        public bool IsTableCheck { get; set; }

        /// <summary> 快速发卡 </summary>
        public bool fastSendCard { get; set; }

        /// <summary> 特殊按键按键按下事件 </summary>
        public event SpecialKeyDownEvent SpecialKeyDown;

        /// <summary> 特殊按键按键接收控件 </summary>
        public Control AcceptControl { get; set; }

        /// <summary> The control that gets the keys: AcceptControl under the name line B's forms use. </summary>
        public Control ControlFocus { get { return AcceptControl; } set { AcceptControl = value; } }

        /// <summary> Whether the confirm and cancel keys send Enter and Esc (both on by default). </summary>
        [DefaultValue(true)]
        public bool IsSendEnter { get; set; } = true;

        /// <summary>
        /// Compared with the {ESC} Tag in NumKeyBoard_Click. When false, a cancel click is dropped
        /// before any routing, so neither SpecialKeyDown, EventClick nor SendKeys sees it.
        /// </summary>
        [DefaultValue(true)]
        public bool IsSendEsc { get; set; } = true;

        /// <summary> 默认Enter按键字符 </summary>
        public string ConfirmText { get; set; }

        /// <summary> 取消按键字符文本 </summary>
        public string CancelText { get; set; }

        /// <summary> 默认.按键字符 </summary>
        public string PointText { get; set; }

        /// <summary>The cancel (ESC) and confirm (Enter) keys, for a form that closes by them.</summary>
        public Control panelESC { get { return btnCancel; } }
        /// <summary>
        /// Returns the confirm button itself, not a separate panel.
        /// </summary>
        public Control panelEnter { get { return btnConfirm; } }

        /// <summary> 字体 </summary>
        [DefaultValue(typeof(Font), "")]
        public Font ForeFont { get; set; }

        /// <summary> 背景色 </summary>
        public Color BackendColor
        {
            // Reads and writes the grid's colour behind the keys; the control's own BackColor
            // stays Transparent.
            get { return this.tlpMain.BackColor; }
            set { this.tlpMain.BackColor = value; }
        }

        public NumKeyBoard()
        {
            InitializeComponent();
            // Matches the DefaultValue(true) declared on the property.
            this.UseKeyEventReplaceButtonClick = true;
        }

        /// <summary> Raises the <see cref="E:System.Windows.Forms.UserControl.Load" /> event. </summary>
        /// <param name="e">An <see cref="T:System.EventArgs" /> that contains the event data.</param>
        protected override void OnLoad(EventArgs e)
        {
            // Blank or whitespace texts fall back to the built-in captions. Changes made after
            // load are not reapplied.
            this.btnConfirm.MyText = string.IsNullOrWhiteSpace(this.ConfirmText) ? "确定" : this.ConfirmText;
            this.btnCancel.MyText = string.IsNullOrWhiteSpace(this.CancelText) ? "取消" : this.CancelText;
            this.btnPoint.MyText = string.IsNullOrWhiteSpace(this.PointText) ? "." : this.PointText;
            if (!(this.ForeFont == null)) {
                this.btn0.MyFont = this.ForeFont;
                this.btn1.MyFont = this.ForeFont;
                this.btn2.MyFont = this.ForeFont;
                this.btn3.MyFont = this.ForeFont;
                this.btn4.MyFont = this.ForeFont;
                this.btn5.MyFont = this.ForeFont;
                this.btn6.MyFont = this.ForeFont;
                this.btn7.MyFont = this.ForeFont;
                this.btn8.MyFont = this.ForeFont;
                this.btn9.MyFont = this.ForeFont;
                this.btn00.MyFont = this.ForeFont;
                this.btnPoint.MyFont = this.ForeFont;
                // Confirm and cancel use a font two points smaller than ForeFont, e.g. 16 → 14.
                // ForeFont must therefore be larger than 2 points, or the Font constructor rejects
                // the size.
                this.btnConfirm.MyFont = new Font("微软雅黑", this.ForeFont.Size - 2);
                this.btnCancel.MyFont = new Font("微软雅黑", this.ForeFont.Size - 2);
            }
            
            // Runs after the fonts are set, so TableCheckout derives its size from ForeFont.
            if(this.IsTableCheck) {
                this.TableCheckout();
            }

            // The base Load event is raised last, so Load handlers see the final captions and
            // layout.
            base.OnLoad(e);         
        }

        public void TableCheckout() {
            // A name containing "special" makes a click raise SpecialKeyDown("btnSpecialPrePay")
            // instead of typing the Tag "00".
            this.btn00.Name = "btnSpecialPrePay";
            // Re-adding children with new cells makes btn00 and btnPoint trade places: the
            // designer put them at columns 1 and 2 of row 3.
            this.tlpMain.Controls.Add(this.btn00, 2, 3);
            this.tlpMain.Controls.Add(this.btnPoint, 1, 3);
            this.btn00.MyText = "暂结";
            // Uses ForeFont when set, otherwise the button's current font, less two points; the
            // designer's 16 gives 14.
            this.btn00.MyFont = new Font("微软雅黑", (this.ForeFont ?? this.btn00.MyFont).Size - 2);
            this.btn00.BaseColor = Color.FromArgb(230, 122, 23);
            this.btn00.BeginColor = Color.FromArgb(230, 122, 23);
            this.btn00.IsDrawBorder = false;
            // Repaints at once so the new colours and caption show without waiting for another
            // invalidation.
            this.btn00.Refresh();
        }

        /// <summary> 显示快速发卡按键 </summary>
        public void showFastSendCard() {
            // As in TableCheckout, the rename turns btnPoint into a special key that raises
            // "btnSpecialFastSendCard" instead of typing ".".
            this.btnPoint.Name = "btnSpecialFastSendCard";
            this.btnPoint.MyText = "快速发卡";
            this.btnPoint.MyFont = new Font("微软雅黑", 12F);
            this.btnPoint.BaseColor = Color.FromArgb(230, 122, 23);
            this.btnPoint.BeginColor = Color.FromArgb(230, 122, 23);
            this.btnPoint.IsDrawBorder = false;
            this.btnPoint.Refresh();
        }

        /// <summary> Handles the Click event of the controls. </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void NumKeyBoard_Click(object sender, EventArgs e) {
            // Focus moves first so that keystrokes sent below land in the receiving control.
            if (this.AcceptControl != null)
                this.AcceptControl.Focus();

            ButtonForPos btn = sender as ButtonForPos;
            if (null != btn && null != btn.Tag) {
                if ((btn.Tag.ToString() == "{ENTER}" && !IsSendEnter) || (btn.Tag.ToString() == "{ESC}" && !IsSendEsc))
                    return;

                // A case-insensitive substring test on the button name, not on the Tag.
                if (btn.Name.ToLower().Contains("special")) {
                    if (this.SpecialKeyDown != null) {
                        this.SpecialKeyDown(btn.Name);
                    }
                } else if(this.EventClick != null) {
                    #region 这个住手意味着上层有事件可以返回文本
                    try {
                        // If the handler throws, the error is logged and the Tag is typed instead,
                        // so the press is not lost.
                        this.EventClick(sender, e);
                    }
                    catch(Exception ex) {
                        LoggerWin.LogError("NumKeyBoard按键发生异常：" + ex.ToString());
                        /*出现异常强制返回按键按*//* 强制发送按键 */
                        SendKeys.Send(btn.Tag.ToString());
                    }
                    
                    #endregion
                    // The EventClick path returns here and skips DoEvents.
                    return;
                } else {
                    // Tags use SendKeys syntax: "{BACKSPACE}", "{ENTER}" and "{ESC}" name keys,
                    // while "00" types two zeros.
                    SendKeys.Send(btn.Tag.ToString());
                }

                // Pumps pending messages so the sent keystrokes are handled before the click
                // returns.
                Application.DoEvents();/*强制刷新焦点*/
            }
        }

        /// <summary> Handles the DoubleClick event of the controls. </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void DoubleClick(object sender, EventArgs e) {
            // A quick second tap counts as another key press. Only the digit, "00" and back keys
            // subscribe; btnPoint, btnCancel and btnConfirm do not.
            NumKeyBoard_Click(sender, e);
        }

        /// <summary> Raises the OnButtonClick Event</summary>
        public event KeyEventHandler OnButtonClick;

        /// <summary>
        /// 上层按键事件
        /// </summary>
        public event EventClickHandler EventClick;

        /// <summary> 获取或设置值,是否通过替换按键事件的方式来接收按钮事件,否则通过OnButtonClick接收 </summary>
        /// <remarks> default:True</remarks>
        [Category("EVMETOR")]
        [DefaultValue(true)]
        [Description("使用按键事件替换按钮点击事件,默认True,通过注册键盘的KeyDown事件来接收此控件的按钮点击,否则通过OnButtonClick接收")]
        public bool UseKeyEventReplaceButtonClick { get; set; }

        /// <summary> 释放资源 </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the buttons are children of tlpMain.
            if (disposing && (this.components != null))
                this.components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary> 初始设计器支持 </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NumKeyBoard));
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.btn0 = new EVMETOR.Win.Controls.ButtonForPos();
            this.btn9 = new EVMETOR.Win.Controls.ButtonForPos();
            this.btn00 = new EVMETOR.Win.Controls.ButtonForPos();
            this.btnPoint = new EVMETOR.Win.Controls.ButtonForPos();
            this.btn1 = new EVMETOR.Win.Controls.ButtonForPos();
            this.btn3 = new EVMETOR.Win.Controls.ButtonForPos();
            this.btn2 = new EVMETOR.Win.Controls.ButtonForPos();
            this.btn7 = new EVMETOR.Win.Controls.ButtonForPos();
            this.btn4 = new EVMETOR.Win.Controls.ButtonForPos();
            this.btn5 = new EVMETOR.Win.Controls.ButtonForPos();
            this.btn6 = new EVMETOR.Win.Controls.ButtonForPos();
            this.btn8 = new EVMETOR.Win.Controls.ButtonForPos();
            this.btnBack = new EVMETOR.Win.Controls.ButtonForPos();
            this.btnCancel = new EVMETOR.Win.Controls.ButtonForPos();
            this.btnConfirm = new EVMETOR.Win.Controls.ButtonForPos();
            this.tlpMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btn0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn00)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPoint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnBack)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnConfirm)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.BackColor = System.Drawing.Color.Gainsboro;
            resources.ApplyResources(this.tlpMain, "tlpMain");
            this.tlpMain.Controls.Add(this.btn0, 0, 3);
            this.tlpMain.Controls.Add(this.btn9, 2, 0);
            this.tlpMain.Controls.Add(this.btn00, 1, 3);
            this.tlpMain.Controls.Add(this.btnPoint, 2, 3);
            this.tlpMain.Controls.Add(this.btn1, 0, 2);
            this.tlpMain.Controls.Add(this.btn3, 2, 2);
            this.tlpMain.Controls.Add(this.btn2, 1, 2);
            this.tlpMain.Controls.Add(this.btn7, 0, 0);
            this.tlpMain.Controls.Add(this.btn4, 0, 1);
            this.tlpMain.Controls.Add(this.btn5, 1, 1);
            this.tlpMain.Controls.Add(this.btn6, 2, 1);
            this.tlpMain.Controls.Add(this.btn8, 1, 0);
            this.tlpMain.Controls.Add(this.btnBack, 3, 0);
            this.tlpMain.Controls.Add(this.btnCancel, 3, 1);
            this.tlpMain.Controls.Add(this.btnConfirm, 3, 2);
            this.tlpMain.Name = "tlpMain";
            // 
            // btn0
            // 
            this.btn0.BackColor = System.Drawing.Color.Transparent;
            this.btn0.BaseColor = System.Drawing.Color.White;
            this.btn0.BorderColor = System.Drawing.Color.Empty;
            this.btn0.CoExist = false;
            this.btn0.DishPicImageRenbenor = null;
            this.btn0.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.Func;
            resources.ApplyResources(this.btn0, "btn0");
            this.btn0.DownFont = new System.Drawing.Font("宋体", 12F);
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
            this.btn0.LeftDownCornerContent = null;
            this.btn0.LeftUpCornerContent = null;
            this.btn0.MiddleDownContent = null;
            this.btn0.MiddleUpContent = null;
            this.btn0.MyFont = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn0.MyForeColor = System.Drawing.Color.Black;
            this.btn0.MyText = "0";
            this.btn0.MyUpTextMenu = false;
            this.btn0.MyUpTextPos = false;
            this.btn0.Name = "btn0";
            this.btn0.NumValue = null;
            this.btn0.PDTableDetail = null;
            this.btn0.PDTableText = null;
            this.btn0.Radius = 10;
            this.btn0.RightDownCornerContent = null;
            this.btn0.RightUpCornerContent = null;
            this.btn0.SaleWarnNumber = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.btn0.Selected = false;
            this.btn0.SpecialFontSize = 0;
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
            this.btn9.DishPicImageRenbenor = null;
            this.btn9.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.Func;
            resources.ApplyResources(this.btn9, "btn9");
            this.btn9.DownFont = new System.Drawing.Font("宋体", 12F);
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
            this.btn9.LeftDownCornerContent = null;
            this.btn9.LeftUpCornerContent = null;
            this.btn9.MiddleDownContent = null;
            this.btn9.MiddleUpContent = null;
            this.btn9.MyFont = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn9.MyForeColor = System.Drawing.Color.Black;
            this.btn9.MyText = "9";
            this.btn9.MyUpTextMenu = false;
            this.btn9.MyUpTextPos = false;
            this.btn9.Name = "btn9";
            this.btn9.NumValue = null;
            this.btn9.PDTableDetail = null;
            this.btn9.PDTableText = null;
            this.btn9.Radius = 10;
            this.btn9.RightDownCornerContent = null;
            this.btn9.RightUpCornerContent = null;
            this.btn9.SaleWarnNumber = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.btn9.Selected = false;
            this.btn9.SpecialFontSize = 0;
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
            this.btn00.DishPicImageRenbenor = null;
            this.btn00.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.Func;
            resources.ApplyResources(this.btn00, "btn00");
            this.btn00.DownFont = new System.Drawing.Font("宋体", 12F);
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
            this.btn00.IsMiddleButton = false;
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
            this.btn00.MyForeColor = System.Drawing.Color.Black;
            this.btn00.MyText = "00";
            this.btn00.MyUpTextMenu = false;
            this.btn00.MyUpTextPos = false;
            this.btn00.Name = "btn00";
            this.btn00.NumValue = null;
            this.btn00.PDTableDetail = null;
            this.btn00.PDTableText = null;
            this.btn00.Radius = 10;
            this.btn00.RightDownCornerContent = null;
            this.btn00.RightUpCornerContent = null;
            this.btn00.SaleWarnNumber = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.btn00.Selected = false;
            this.btn00.SpecialFontSize = 0;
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
            // btnPoint
            // 
            this.btnPoint.BackColor = System.Drawing.Color.Transparent;
            this.btnPoint.BaseColor = System.Drawing.Color.White;
            this.btnPoint.BorderColor = System.Drawing.Color.Empty;
            this.btnPoint.CoExist = false;
            this.btnPoint.DishPicImageRenbenor = null;
            this.btnPoint.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.Func;
            resources.ApplyResources(this.btnPoint, "btnPoint");
            this.btnPoint.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btnPoint.FocusChanged = true;
            this.btnPoint.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnPoint.ImageRenbenor = null;
            this.btnPoint.ImageOpen = null;
            this.btnPoint.ImagePaddingTop = 0;
            this.btnPoint.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnPoint.ImageTextSpacing = 0;
            this.btnPoint.IsBorderShow = false;
            this.btnPoint.IsBorderSplit = false;
            this.btnPoint.IsDirection = false;
            this.btnPoint.IsDishPic = false;
            this.btnPoint.IsDrawBorder = true;
            this.btnPoint.IsDrawUpLineForUpContent = false;
            this.btnPoint.IsFillEllipse = true;
            this.btnPoint.IsGrass = false;
            this.btnPoint.IsLocked = false;
            this.btnPoint.IsMiddleButton = false;
            this.btnPoint.IsPDTable = false;
            this.btnPoint.IsShowLeftDownCorner = false;
            this.btnPoint.IsShowLeftUpCorner = false;
            this.btnPoint.IsShowMiddleDown = false;
            this.btnPoint.IsShowMiddleUp = false;
            this.btnPoint.IsShowNum = false;
            this.btnPoint.IsShowPrint = false;
            this.btnPoint.IsShowRightDownCorner = false;
            this.btnPoint.IsShowRightUpCorner = false;
            this.btnPoint.IsShowSpecial = false;
            this.btnPoint.IsShowStr = false;
            this.btnPoint.IsSumTable = false;
            this.btnPoint.IsTableBtn = false;
            this.btnPoint.IsTableMark = false;
            this.btnPoint.LeftDownCornerContent = null;
            this.btnPoint.LeftUpCornerContent = null;
            this.btnPoint.MiddleDownContent = null;
            this.btnPoint.MiddleUpContent = null;
            this.btnPoint.MyFont = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPoint.MyForeColor = System.Drawing.Color.Black;
            this.btnPoint.MyText = ".";
            this.btnPoint.MyUpTextMenu = false;
            this.btnPoint.MyUpTextPos = false;
            this.btnPoint.Name = "btnPoint";
            this.btnPoint.NumValue = null;
            this.btnPoint.PDTableDetail = null;
            this.btnPoint.PDTableText = null;
            this.btnPoint.Radius = 10;
            this.btnPoint.RightDownCornerContent = null;
            this.btnPoint.RightUpCornerContent = null;
            this.btnPoint.SaleWarnNumber = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.btnPoint.Selected = false;
            this.btnPoint.SpecialFontSize = 0;
            this.btnPoint.SplitColor = System.Drawing.Color.Empty;
            this.btnPoint.StrValue = null;
            this.btnPoint.TableMoney = null;
            this.btnPoint.TableText = null;
            this.btnPoint.TabStop = false;
            this.btnPoint.Tag = ".";
            this.btnPoint.Tag1 = null;
            this.btnPoint.UpFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnPoint.Click += new System.EventHandler(this.NumKeyBoard_Click);
            // 
            // btn1
            // 
            this.btn1.BackColor = System.Drawing.Color.Transparent;
            this.btn1.BaseColor = System.Drawing.Color.White;
            this.btn1.BorderColor = System.Drawing.Color.Empty;
            this.btn1.CoExist = false;
            this.btn1.DishPicImageRenbenor = null;
            this.btn1.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.Func;
            resources.ApplyResources(this.btn1, "btn1");
            this.btn1.DownFont = new System.Drawing.Font("宋体", 12F);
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
            this.btn1.LeftDownCornerContent = null;
            this.btn1.LeftUpCornerContent = null;
            this.btn1.MiddleDownContent = null;
            this.btn1.MiddleUpContent = null;
            this.btn1.MyFont = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn1.MyForeColor = System.Drawing.Color.Black;
            this.btn1.MyText = "1";
            this.btn1.MyUpTextMenu = false;
            this.btn1.MyUpTextPos = false;
            this.btn1.Name = "btn1";
            this.btn1.NumValue = null;
            this.btn1.PDTableDetail = null;
            this.btn1.PDTableText = null;
            this.btn1.Radius = 10;
            this.btn1.RightDownCornerContent = null;
            this.btn1.RightUpCornerContent = null;
            this.btn1.SaleWarnNumber = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.btn1.Selected = false;
            this.btn1.SpecialFontSize = 0;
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
            this.btn3.DishPicImageRenbenor = null;
            this.btn3.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.Func;
            resources.ApplyResources(this.btn3, "btn3");
            this.btn3.DownFont = new System.Drawing.Font("宋体", 12F);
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
            this.btn3.LeftDownCornerContent = null;
            this.btn3.LeftUpCornerContent = null;
            this.btn3.MiddleDownContent = null;
            this.btn3.MiddleUpContent = null;
            this.btn3.MyFont = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn3.MyForeColor = System.Drawing.Color.Black;
            this.btn3.MyText = "3";
            this.btn3.MyUpTextMenu = false;
            this.btn3.MyUpTextPos = false;
            this.btn3.Name = "btn3";
            this.btn3.NumValue = null;
            this.btn3.PDTableDetail = null;
            this.btn3.PDTableText = null;
            this.btn3.Radius = 10;
            this.btn3.RightDownCornerContent = null;
            this.btn3.RightUpCornerContent = null;
            this.btn3.SaleWarnNumber = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.btn3.Selected = false;
            this.btn3.SpecialFontSize = 0;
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
            this.btn2.DishPicImageRenbenor = null;
            this.btn2.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.Func;
            resources.ApplyResources(this.btn2, "btn2");
            this.btn2.DownFont = new System.Drawing.Font("宋体", 12F);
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
            this.btn2.LeftDownCornerContent = null;
            this.btn2.LeftUpCornerContent = null;
            this.btn2.MiddleDownContent = null;
            this.btn2.MiddleUpContent = null;
            this.btn2.MyFont = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn2.MyForeColor = System.Drawing.Color.Black;
            this.btn2.MyText = "2";
            this.btn2.MyUpTextMenu = false;
            this.btn2.MyUpTextPos = false;
            this.btn2.Name = "btn2";
            this.btn2.NumValue = null;
            this.btn2.PDTableDetail = null;
            this.btn2.PDTableText = null;
            this.btn2.Radius = 10;
            this.btn2.RightDownCornerContent = null;
            this.btn2.RightUpCornerContent = null;
            this.btn2.SaleWarnNumber = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.btn2.Selected = false;
            this.btn2.SpecialFontSize = 0;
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
            this.btn7.DishPicImageRenbenor = null;
            this.btn7.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.Func;
            resources.ApplyResources(this.btn7, "btn7");
            this.btn7.DownFont = new System.Drawing.Font("宋体", 12F);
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
            this.btn7.LeftDownCornerContent = null;
            this.btn7.LeftUpCornerContent = null;
            this.btn7.MiddleDownContent = null;
            this.btn7.MiddleUpContent = null;
            this.btn7.MyFont = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn7.MyForeColor = System.Drawing.Color.Black;
            this.btn7.MyText = "7";
            this.btn7.MyUpTextMenu = false;
            this.btn7.MyUpTextPos = false;
            this.btn7.Name = "btn7";
            this.btn7.NumValue = null;
            this.btn7.PDTableDetail = null;
            this.btn7.PDTableText = null;
            this.btn7.Radius = 10;
            this.btn7.RightDownCornerContent = null;
            this.btn7.RightUpCornerContent = null;
            this.btn7.SaleWarnNumber = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.btn7.Selected = false;
            this.btn7.SpecialFontSize = 0;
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
            this.btn4.DishPicImageRenbenor = null;
            this.btn4.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.Func;
            resources.ApplyResources(this.btn4, "btn4");
            this.btn4.DownFont = new System.Drawing.Font("宋体", 12F);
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
            this.btn4.LeftDownCornerContent = null;
            this.btn4.LeftUpCornerContent = null;
            this.btn4.MiddleDownContent = null;
            this.btn4.MiddleUpContent = null;
            this.btn4.MyFont = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn4.MyForeColor = System.Drawing.Color.Black;
            this.btn4.MyText = "4";
            this.btn4.MyUpTextMenu = false;
            this.btn4.MyUpTextPos = false;
            this.btn4.Name = "btn4";
            this.btn4.NumValue = null;
            this.btn4.PDTableDetail = null;
            this.btn4.PDTableText = null;
            this.btn4.Radius = 10;
            this.btn4.RightDownCornerContent = null;
            this.btn4.RightUpCornerContent = null;
            this.btn4.SaleWarnNumber = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.btn4.Selected = false;
            this.btn4.SpecialFontSize = 0;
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
            this.btn5.DishPicImageRenbenor = null;
            this.btn5.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.Func;
            resources.ApplyResources(this.btn5, "btn5");
            this.btn5.DownFont = new System.Drawing.Font("宋体", 12F);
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
            this.btn5.LeftDownCornerContent = null;
            this.btn5.LeftUpCornerContent = null;
            this.btn5.MiddleDownContent = null;
            this.btn5.MiddleUpContent = null;
            this.btn5.MyFont = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn5.MyForeColor = System.Drawing.Color.Black;
            this.btn5.MyText = "5";
            this.btn5.MyUpTextMenu = false;
            this.btn5.MyUpTextPos = false;
            this.btn5.Name = "btn5";
            this.btn5.NumValue = null;
            this.btn5.PDTableDetail = null;
            this.btn5.PDTableText = null;
            this.btn5.Radius = 10;
            this.btn5.RightDownCornerContent = null;
            this.btn5.RightUpCornerContent = null;
            this.btn5.SaleWarnNumber = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.btn5.Selected = false;
            this.btn5.SpecialFontSize = 0;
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
            this.btn6.DishPicImageRenbenor = null;
            this.btn6.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.Func;
            resources.ApplyResources(this.btn6, "btn6");
            this.btn6.DownFont = new System.Drawing.Font("宋体", 12F);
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
            this.btn6.LeftDownCornerContent = null;
            this.btn6.LeftUpCornerContent = null;
            this.btn6.MiddleDownContent = null;
            this.btn6.MiddleUpContent = null;
            this.btn6.MyFont = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn6.MyForeColor = System.Drawing.Color.Black;
            this.btn6.MyText = "6";
            this.btn6.MyUpTextMenu = false;
            this.btn6.MyUpTextPos = false;
            this.btn6.Name = "btn6";
            this.btn6.NumValue = null;
            this.btn6.PDTableDetail = null;
            this.btn6.PDTableText = null;
            this.btn6.Radius = 10;
            this.btn6.RightDownCornerContent = null;
            this.btn6.RightUpCornerContent = null;
            this.btn6.SaleWarnNumber = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.btn6.Selected = false;
            this.btn6.SpecialFontSize = 0;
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
            this.btn8.DishPicImageRenbenor = null;
            this.btn8.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.Func;
            resources.ApplyResources(this.btn8, "btn8");
            this.btn8.DownFont = new System.Drawing.Font("宋体", 12F);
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
            this.btn8.LeftDownCornerContent = null;
            this.btn8.LeftUpCornerContent = null;
            this.btn8.MiddleDownContent = null;
            this.btn8.MiddleUpContent = null;
            this.btn8.MyFont = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn8.MyForeColor = System.Drawing.Color.Black;
            this.btn8.MyText = "8";
            this.btn8.MyUpTextMenu = false;
            this.btn8.MyUpTextPos = false;
            this.btn8.Name = "btn8";
            this.btn8.NumValue = null;
            this.btn8.PDTableDetail = null;
            this.btn8.PDTableText = null;
            this.btn8.Radius = 10;
            this.btn8.RightDownCornerContent = null;
            this.btn8.RightUpCornerContent = null;
            this.btn8.SaleWarnNumber = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.btn8.Selected = false;
            this.btn8.SpecialFontSize = 0;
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
            this.btnBack.DishPicImageRenbenor = null;
            this.btnBack.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.Func;
            resources.ApplyResources(this.btnBack, "btnBack");
            this.btnBack.DownFont = new System.Drawing.Font("宋体", 12F);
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
            this.btnBack.IsMiddleButton = false;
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
            this.btnBack.MyForeColor = System.Drawing.Color.Black;
            this.btnBack.MyText = "←";
            this.btnBack.MyUpTextMenu = false;
            this.btnBack.MyUpTextPos = false;
            this.btnBack.Name = "btnBack";
            this.btnBack.NumValue = null;
            this.btnBack.PDTableDetail = null;
            this.btnBack.PDTableText = null;
            this.btnBack.Radius = 10;
            this.btnBack.RightDownCornerContent = null;
            this.btnBack.RightUpCornerContent = null;
            this.btnBack.SaleWarnNumber = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.btnBack.Selected = false;
            this.btnBack.SpecialFontSize = 0;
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
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.btnCancel.BeginColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.btnCancel.BorderColor = System.Drawing.Color.Empty;
            this.btnCancel.CoExist = false;
            this.btnCancel.DishPicImageRenbenor = null;
            this.btnCancel.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.Func;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btnCancel.FocusChanged = true;
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnCancel.ImageRenbenor = null;
            this.btnCancel.ImageOpen = null;
            this.btnCancel.ImagePaddingTop = 0;
            this.btnCancel.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCancel.ImageTextSpacing = 0;
            this.btnCancel.IsBorderShow = false;
            this.btnCancel.IsBorderSplit = false;
            this.btnCancel.IsDirection = false;
            this.btnCancel.IsDishPic = false;
            this.btnCancel.IsDrawBorder = false;
            this.btnCancel.IsDrawUpLineForUpContent = false;
            this.btnCancel.IsFillEllipse = true;
            this.btnCancel.IsGrass = false;
            this.btnCancel.IsLocked = false;
            this.btnCancel.IsMiddleButton = false;
            this.btnCancel.IsPDTable = false;
            this.btnCancel.IsShowLeftDownCorner = false;
            this.btnCancel.IsShowLeftUpCorner = false;
            this.btnCancel.IsShowMiddleDown = false;
            this.btnCancel.IsShowMiddleUp = false;
            this.btnCancel.IsShowNum = false;
            this.btnCancel.IsShowPrint = false;
            this.btnCancel.IsShowRightDownCorner = false;
            this.btnCancel.IsShowRightUpCorner = false;
            this.btnCancel.IsShowSpecial = false;
            this.btnCancel.IsShowStr = false;
            this.btnCancel.IsSumTable = false;
            this.btnCancel.IsTableBtn = false;
            this.btnCancel.IsTableMark = false;
            this.btnCancel.LeftDownCornerContent = null;
            this.btnCancel.LeftUpCornerContent = null;
            this.btnCancel.MiddleDownContent = null;
            this.btnCancel.MiddleUpContent = null;
            this.btnCancel.MyFont = new System.Drawing.Font("微软雅黑", 20F);
            this.btnCancel.MyForeColor = System.Drawing.Color.Black;
            this.btnCancel.MyText = "取消";
            this.btnCancel.MyUpTextMenu = false;
            this.btnCancel.MyUpTextPos = false;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.NumValue = null;
            this.btnCancel.PDTableDetail = null;
            this.btnCancel.PDTableText = null;
            this.btnCancel.Radius = 10;
            this.btnCancel.RightDownCornerContent = null;
            this.btnCancel.RightUpCornerContent = null;
            this.btnCancel.SaleWarnNumber = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.btnCancel.Selected = false;
            this.btnCancel.SpecialFontSize = 0;
            this.btnCancel.SplitColor = System.Drawing.Color.Empty;
            this.btnCancel.StrValue = null;
            this.btnCancel.TableMoney = null;
            this.btnCancel.TableText = null;
            this.btnCancel.TabStop = false;
            this.btnCancel.Tag = "{ESC}";
            this.btnCancel.Tag1 = null;
            this.btnCancel.UpFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnCancel.Click += new System.EventHandler(this.NumKeyBoard_Click);
            // 
            // btnConfirm
            // 
            this.btnConfirm.BackColor = System.Drawing.Color.Transparent;
            this.btnConfirm.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(161)))), ((int)(((byte)(192)))), ((int)(((byte)(54)))));
            this.btnConfirm.BeginColor = System.Drawing.Color.FromArgb(((int)(((byte)(161)))), ((int)(((byte)(192)))), ((int)(((byte)(54)))));
            this.btnConfirm.BorderColor = System.Drawing.Color.Empty;
            this.btnConfirm.CoExist = false;
            this.btnConfirm.DishPicImageRenbenor = null;
            this.btnConfirm.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.Func;
            resources.ApplyResources(this.btnConfirm, "btnConfirm");
            this.btnConfirm.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btnConfirm.FocusChanged = true;
            this.btnConfirm.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnConfirm.ImageRenbenor = null;
            this.btnConfirm.ImageOpen = null;
            this.btnConfirm.ImagePaddingTop = 0;
            this.btnConfirm.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnConfirm.ImageTextSpacing = 0;
            this.btnConfirm.IsBorderShow = false;
            this.btnConfirm.IsBorderSplit = false;
            this.btnConfirm.IsDirection = false;
            this.btnConfirm.IsDishPic = false;
            this.btnConfirm.IsDrawBorder = false;
            this.btnConfirm.IsDrawUpLineForUpContent = false;
            this.btnConfirm.IsFillEllipse = true;
            this.btnConfirm.IsGrass = false;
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
            this.btnConfirm.LeftDownCornerContent = null;
            this.btnConfirm.LeftUpCornerContent = null;
            this.btnConfirm.MiddleDownContent = null;
            this.btnConfirm.MiddleUpContent = null;
            this.btnConfirm.MyFont = new System.Drawing.Font("微软雅黑", 20F);
            this.btnConfirm.MyForeColor = System.Drawing.Color.Black;
            this.btnConfirm.MyText = "确定";
            this.btnConfirm.MyUpTextMenu = false;
            this.btnConfirm.MyUpTextPos = false;
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.NumValue = null;
            this.btnConfirm.PDTableDetail = null;
            this.btnConfirm.PDTableText = null;
            this.btnConfirm.Radius = 10;
            this.btnConfirm.RightDownCornerContent = null;
            this.btnConfirm.RightUpCornerContent = null;
            this.tlpMain.SetRowSpan(this.btnConfirm, 2);
            this.btnConfirm.SaleWarnNumber = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.btnConfirm.Selected = false;
            this.btnConfirm.SpecialFontSize = 0;
            this.btnConfirm.SplitColor = System.Drawing.Color.Empty;
            this.btnConfirm.StrValue = null;
            this.btnConfirm.TableMoney = null;
            this.btnConfirm.TableText = null;
            this.btnConfirm.TabStop = false;
            this.btnConfirm.Tag = "{ENTER}";
            this.btnConfirm.Tag1 = null;
            this.btnConfirm.UpFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnConfirm.Click += new System.EventHandler(this.NumKeyBoard_Click);
            // 
            // NumKeyBoard
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.tlpMain);
            this.Name = "NumKeyBoard";
            this.tlpMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btn0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn00)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPoint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnBack)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnConfirm)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary> 设计器组件容器 </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 与窗体绑定主表格</summary>
        private TableLayoutPanel tlpMain;
        /// <summary>
        /// The keypad keys. Each key's Tag holds the SendKeys string it types when no EventClick
        /// handler is attached.
        /// </summary>
        private ButtonForPos btnCancel;
        private ButtonForPos btn7;
        private ButtonForPos btnConfirm;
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
        private ButtonForPos btnPoint;
        private ButtonForPos btnBack;
    }
}
