using System;
using System.Windows.Forms;
using EVMETOR.Win.Controls;

namespace Evmetor.Client.WinApps.POS.SysBase.SysCtrls.Payment
{
    public class NumKeyBoard : System.Windows.Forms.UserControl
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.Label btn7;
        private System.Windows.Forms.Label btn8;
        private System.Windows.Forms.Label btn9;
        private System.Windows.Forms.Label btnBack;
        private System.Windows.Forms.Label btn4;
        private System.Windows.Forms.Label btn5;
        private System.Windows.Forms.Label btn6;
        private System.Windows.Forms.Label btnCancel;
        private System.Windows.Forms.Label btn3;
        private System.Windows.Forms.Label btn2;
        private System.Windows.Forms.Label btn1;
        private System.Windows.Forms.Label btnConfirm;
        private System.Windows.Forms.Label btn0;
        private System.Windows.Forms.Label btn00;
        private System.Windows.Forms.Label btnPoint;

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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NumKeyBoard));
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.btnPoint = new System.Windows.Forms.Label();
            this.btn00 = new System.Windows.Forms.Label();
            this.btn0 = new System.Windows.Forms.Label();
            this.btnConfirm = new System.Windows.Forms.Label();
            this.btn3 = new System.Windows.Forms.Label();
            this.btn2 = new System.Windows.Forms.Label();
            this.btn1 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Label();
            this.btn6 = new System.Windows.Forms.Label();
            this.btn5 = new System.Windows.Forms.Label();
            this.btn4 = new System.Windows.Forms.Label();
            this.btnBack = new System.Windows.Forms.Label();
            this.btn9 = new System.Windows.Forms.Label();
            this.btn8 = new System.Windows.Forms.Label();
            this.btn7 = new System.Windows.Forms.Label();
            this.tlpMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.BackColor = System.Drawing.Color.Gainsboro;
            resources.ApplyResources(this.tlpMain, "tlpMain");
            this.tlpMain.Controls.Add(this.btnPoint, 2, 3);
            this.tlpMain.Controls.Add(this.btn00, 1, 3);
            this.tlpMain.Controls.Add(this.btn0, 0, 3);
            this.tlpMain.Controls.Add(this.btnConfirm, 3, 2);
            this.tlpMain.Controls.Add(this.btn3, 2, 2);
            this.tlpMain.Controls.Add(this.btn2, 1, 2);
            this.tlpMain.Controls.Add(this.btn1, 0, 2);
            this.tlpMain.Controls.Add(this.btnCancel, 3, 1);
            this.tlpMain.Controls.Add(this.btn6, 2, 1);
            this.tlpMain.Controls.Add(this.btn5, 1, 1);
            this.tlpMain.Controls.Add(this.btn4, 0, 1);
            this.tlpMain.Controls.Add(this.btnBack, 3, 0);
            this.tlpMain.Controls.Add(this.btn9, 2, 0);
            this.tlpMain.Controls.Add(this.btn8, 1, 0);
            this.tlpMain.Controls.Add(this.btn7, 0, 0);
            this.tlpMain.Name = "tlpMain";
            // 
            // btnPoint
            // 
            resources.ApplyResources(this.btnPoint, "btnPoint");
            this.btnPoint.BackColor = System.Drawing.Color.White;
            this.btnPoint.Name = "btnPoint";
            this.btnPoint.Click += new System.EventHandler(this.NumKeyBoard_Click);
            this.btnPoint.DoubleClick += new System.EventHandler(this.DoubleClick1);
            this.btnPoint.MouseEnter += new System.EventHandler(this.MouseEnter1);
            this.btnPoint.MouseLeave += new System.EventHandler(this.MouseLeave1);
            // 
            // btn00
            // 
            resources.ApplyResources(this.btn00, "btn00");
            this.btn00.BackColor = System.Drawing.Color.White;
            this.btn00.Name = "btn00";
            this.btn00.Click += new System.EventHandler(this.NumKeyBoard_Click);
            this.btn00.DoubleClick += new System.EventHandler(this.DoubleClick1);
            this.btn00.MouseEnter += new System.EventHandler(this.MouseEnter1);
            this.btn00.MouseLeave += new System.EventHandler(this.MouseLeave1);
            // 
            // btn0
            // 
            resources.ApplyResources(this.btn0, "btn0");
            this.btn0.BackColor = System.Drawing.Color.White;
            this.btn0.Name = "btn0";
            this.btn0.Click += new System.EventHandler(this.NumKeyBoard_Click);
            this.btn0.DoubleClick += new System.EventHandler(this.DoubleClick1);
            this.btn0.MouseEnter += new System.EventHandler(this.MouseEnter1);
            this.btn0.MouseLeave += new System.EventHandler(this.MouseLeave1);
            // 
            // btnConfirm
            // 
            resources.ApplyResources(this.btnConfirm, "btnConfirm");
            this.btnConfirm.BackColor = System.Drawing.Color.Orange;
            this.btnConfirm.ForeColor = System.Drawing.Color.SlateBlue;
            this.btnConfirm.Name = "btnConfirm";
            this.tlpMain.SetRowSpan(this.btnConfirm, 2);
            this.btnConfirm.Click += new System.EventHandler(this.NumKeyBoard_Click);
            this.btnConfirm.DoubleClick += new System.EventHandler(this.DoubleClick1);
            this.btnConfirm.MouseEnter += new System.EventHandler(this.MouseEnter1);
            this.btnConfirm.MouseLeave += new System.EventHandler(this.MouseLeave1);
            // 
            // btn3
            // 
            resources.ApplyResources(this.btn3, "btn3");
            this.btn3.BackColor = System.Drawing.Color.White;
            this.btn3.Name = "btn3";
            this.btn3.Click += new System.EventHandler(this.NumKeyBoard_Click);
            this.btn3.DoubleClick += new System.EventHandler(this.DoubleClick1);
            this.btn3.MouseEnter += new System.EventHandler(this.MouseEnter1);
            this.btn3.MouseLeave += new System.EventHandler(this.MouseLeave1);
            // 
            // btn2
            // 
            resources.ApplyResources(this.btn2, "btn2");
            this.btn2.BackColor = System.Drawing.Color.White;
            this.btn2.Name = "btn2";
            this.btn2.Click += new System.EventHandler(this.NumKeyBoard_Click);
            this.btn2.DoubleClick += new System.EventHandler(this.DoubleClick1);
            this.btn2.MouseEnter += new System.EventHandler(this.MouseEnter1);
            this.btn2.MouseLeave += new System.EventHandler(this.MouseLeave1);
            // 
            // btn1
            // 
            resources.ApplyResources(this.btn1, "btn1");
            this.btn1.BackColor = System.Drawing.Color.White;
            this.btn1.Name = "btn1";
            this.btn1.Click += new System.EventHandler(this.NumKeyBoard_Click);
            this.btn1.DoubleClick += new System.EventHandler(this.DoubleClick1);
            this.btn1.MouseEnter += new System.EventHandler(this.MouseEnter1);
            this.btn1.MouseLeave += new System.EventHandler(this.MouseLeave1);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackColor = System.Drawing.Color.LightGray;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.NumKeyBoard_Click);
            this.btnCancel.DoubleClick += new System.EventHandler(this.DoubleClick1);
            this.btnCancel.MouseEnter += new System.EventHandler(this.MouseEnter1);
            this.btnCancel.MouseLeave += new System.EventHandler(this.MouseLeave1);
            // 
            // btn6
            // 
            resources.ApplyResources(this.btn6, "btn6");
            this.btn6.BackColor = System.Drawing.Color.White;
            this.btn6.Name = "btn6";
            this.btn6.Click += new System.EventHandler(this.NumKeyBoard_Click);
            this.btn6.DoubleClick += new System.EventHandler(this.DoubleClick1);
            this.btn6.MouseEnter += new System.EventHandler(this.MouseEnter1);
            this.btn6.MouseLeave += new System.EventHandler(this.MouseLeave1);
            // 
            // btn5
            // 
            resources.ApplyResources(this.btn5, "btn5");
            this.btn5.BackColor = System.Drawing.Color.White;
            this.btn5.Name = "btn5";
            this.btn5.Click += new System.EventHandler(this.NumKeyBoard_Click);
            this.btn5.DoubleClick += new System.EventHandler(this.DoubleClick1);
            this.btn5.MouseEnter += new System.EventHandler(this.MouseEnter1);
            this.btn5.MouseLeave += new System.EventHandler(this.MouseLeave1);
            // 
            // btn4
            // 
            resources.ApplyResources(this.btn4, "btn4");
            this.btn4.BackColor = System.Drawing.Color.White;
            this.btn4.Name = "btn4";
            this.btn4.Click += new System.EventHandler(this.NumKeyBoard_Click);
            this.btn4.DoubleClick += new System.EventHandler(this.DoubleClick1);
            this.btn4.MouseEnter += new System.EventHandler(this.MouseEnter1);
            this.btn4.MouseLeave += new System.EventHandler(this.MouseLeave1);
            // 
            // btnBack
            // 
            resources.ApplyResources(this.btnBack, "btnBack");
            this.btnBack.BackColor = System.Drawing.Color.White;
            this.btnBack.Name = "btnBack";
            this.btnBack.Click += new System.EventHandler(this.NumKeyBoard_Click);
            this.btnBack.DoubleClick += new System.EventHandler(this.DoubleClick1);
            this.btnBack.MouseEnter += new System.EventHandler(this.MouseEnter1);
            this.btnBack.MouseLeave += new System.EventHandler(this.MouseLeave1);
            // 
            // btn9
            // 
            resources.ApplyResources(this.btn9, "btn9");
            this.btn9.BackColor = System.Drawing.Color.White;
            this.btn9.Name = "btn9";
            this.btn9.Click += new System.EventHandler(this.NumKeyBoard_Click);
            this.btn9.DoubleClick += new System.EventHandler(this.DoubleClick1);
            this.btn9.MouseEnter += new System.EventHandler(this.MouseEnter1);
            this.btn9.MouseLeave += new System.EventHandler(this.MouseLeave1);
            // 
            // btn8
            // 
            resources.ApplyResources(this.btn8, "btn8");
            this.btn8.BackColor = System.Drawing.Color.White;
            this.btn8.Name = "btn8";
            this.btn8.Click += new System.EventHandler(this.NumKeyBoard_Click);
            this.btn8.DoubleClick += new System.EventHandler(this.DoubleClick1);
            this.btn8.MouseEnter += new System.EventHandler(this.MouseEnter1);
            this.btn8.MouseLeave += new System.EventHandler(this.MouseLeave1);
            // 
            // btn7
            // 
            resources.ApplyResources(this.btn7, "btn7");
            this.btn7.BackColor = System.Drawing.Color.White;
            this.btn7.Name = "btn7";
            this.btn7.Click += new System.EventHandler(this.NumKeyBoard_Click);
            this.btn7.DoubleClick += new System.EventHandler(this.DoubleClick1);
            this.btn7.MouseEnter += new System.EventHandler(this.MouseEnter1);
            this.btn7.MouseLeave += new System.EventHandler(this.MouseLeave1);
            // 
            // NumKeyBoard
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.Controls.Add(this.tlpMain);
            this.Name = "NumKeyBoard";
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        #region 定义事件

        public event SpecialKeyDownEvent SpecialKeyDown;

        #endregion

        #region 属性

        public System.Windows.Forms.Control AcceptControl { get; set; }

        public string ConfirmText { get; set; }

        public string CancelText { get; set; }
        [System.ComponentModel.DefaultValue(typeof(System.Drawing.Font), "")]
        public System.Drawing.Font ForeFont { get; set; }

        /// <summary>
        /// 使用按键事件替换按钮点击事件,默认True,通过注册键盘的KeyDown事件来接收此控件的按钮点击,否则通过OnButtonClick接收
        /// </summary>
        [System.ComponentModel.Category("EVMETOR")]
        [System.ComponentModel.DefaultValue(true)]
        [System.ComponentModel.Description("使用按键事件替换按钮点击事件,默认True,通过注册键盘的KeyDown事件来接收此控件的按钮点击,否则通过OnButtonClick接收")]
        public bool UseKeyEventReplaceButtonClick { get; set; }

        public bool IsTableCheck { get; set; }

        #endregion

        #region 元素赋值

        public NumKeyBoard()
        {
            InitializeComponent();
            this.UseKeyEventReplaceButtonClick = true;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.btnConfirm.Text = string.IsNullOrEmpty(this.ConfirmText) ? "确定" : this.ConfirmText;
            this.btnCancel.Text = string.IsNullOrEmpty(this.CancelText) ? "取消" : this.CancelText;
        }

        #endregion

        #region 方法

        private void NumKeyBoard_Click(object sender, EventArgs e)
        {
            Label lb = sender as Label;
            if (lb != null)
            {
                if (lb.Name.Equals("btnBack"))
                {
                    //退格
                    SendKeys.Send("{BACKSPACE}");
                    return;
                }
                else if (lb.Name.Equals("btnCancel"))
                {
                    //取消
                    SendKeys.Send("{ESC}");
                    return;
                }
                else if (lb.Name.Equals("btnConfirm"))
                {
                    //确定
                    SendKeys.Send("{ENTER}");
                    return;
                }
                else if (lb.Name.ToLower().Contains("special"))
                {
                    if (SpecialKeyDown != null)
                    {
                        this.SpecialKeyDown(lb.Name);
                    }
                }
                else
                {
                    SendKeys.Send(lb.Text.ToString());
                }

            }
        }

        #endregion

        private void DoubleClick1(object sender, EventArgs e)
        {
            NumKeyBoard_Click(sender, e);
        }

        /// <summary>
        /// 鼠标悬浮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MouseEnter1(object sender, EventArgs e)
        {
            this.OnMouseEnter(e);
            Label lb = sender as Label;
            if (lb != null)
            {
                if (lb.Name.Equals("btnBack"))
                {
                    lb.BackColor = System.Drawing.Color.WhiteSmoke;
                    return;
                }
                else if (lb.Name.Equals("btnCancel"))
                {
                    lb.BackColor = System.Drawing.Color.Sienna;
                    return;
                }
                else if (lb.Name.Equals("btnConfirm"))
                {
                    lb.BackColor = System.Drawing.Color.OrangeRed;
                    return;
                }
                else
                {
                    lb.BackColor = System.Drawing.Color.WhiteSmoke;
                }
            }
        }

        private void MouseLeave1(object sender, EventArgs e)
        {
            this.OnMouseLeave(e);
            Label lb = sender as Label;
            if (lb != null)
            {
                if (lb.Name.Equals("btnBack"))
                {
                    lb.BackColor = System.Drawing.Color.White;
                    return;
                }
                else if (lb.Name.Equals("btnCancel"))
                {
                    lb.BackColor = System.Drawing.Color.LightGray;
                    return;
                }
                else if (lb.Name.Equals("btnConfirm"))
                {
                    lb.BackColor = System.Drawing.Color.Orange;
                    return;
                }
                else
                {
                    lb.BackColor = System.Drawing.Color.White;
                }
            }
        }
    }
}
