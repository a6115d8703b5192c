/*
 * A handwriting input dialog. The handwriting pad converts strokes, and each OnOutText event puts
 * up to ten recognized characters onto candidate buttons. Clicking a candidate appends its
 * character to the quantity or price box if one has focus, and otherwise to the main value box. OK
 * checks the two numeric boxes, fills HandValue, QtyValue and PriceValue, and closes the form.
 * Exit closes without setting them. Callers must set IsInputVisable and MaxLength before the form
 * loads, because OnLoad reads them only once.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using Evmetor.Client.WinApps.POS.Common;

namespace Evmetor.Client.WinApps.POS.SysBase.ComDialogs
{
    public partial class FrmEtfHand : Microsoft.WinControls.Base.FlatBase
    {
        #region 属性

        /// <summary>
        /// 手写输入返回值
        /// </summary>
        public string HandValue { get; set; }

        /// <summary>
        /// 数量返回值
        /// </summary>
        public decimal QtyValue { get; set; }

        /// <summary>
        /// 价格返回值
        /// </summary>
        public decimal PriceValue { get; set; }

        /// <summary>
        /// 输入控件是否可见
        /// </summary>
        public bool IsInputVisable { get; set; }

        /// <summary>
        /// 最大字数
        /// </summary>
        public int MaxLength { get; set; }

        #endregion

        #region 控件事件

        public FrmEtfHand()
        {
            InitializeComponent();
            this.txtValue.TextChanged += new System.EventHandler(this.txtValue_TextChanged);

            this.txtQty.TextChanged += new System.EventHandler(this.txtQty_TextChanged);
            this.txtPrice.TextChanged += new System.EventHandler(this.txtPrice_TextChanged);

            // Matches the designer's txtValue.MaxLength of 10, so OnLoad only has to act when a
            // caller sets a different positive value.
            this.MaxLength = 10;

            //设置手写板
            this.etfMain.Enabled = true;
            this.etfMain.Hand = true;//设置为手写模式
            this.etfMain.Interval = 800;//（输入转换的间隔时间）单位毫秒
            this.etfMain.PenWidth = 100;//（笔迹宽度）设置笔迹宽度，如果为0则用缺省值
            this.etfMain.PenHeight = 0;//(笔迹高度)设置笔迹高度，如果为0则用缺省值
            this.etfMain.PenColor = Color.Black;//（笔迹的颜色值）笔迹颜色
            // Subscribed here rather than in the designer, after the pad properties are set.
            // Recognized text only flows into the candidate buttons through this handler.
            this.etfMain.OnOutText += new System.EventHandler(this.axETFHand1_OnOutText);
            Evmetor.Client.WinApps.POS.Common.SysTool.SetFontStyle(this);
        }

        private void etfMain_OnCreate(object sender, EventArgs e)
        {
            // The control has to exist before this property can be set, so it is assigned in the
            // OnCreate handler that the designer wires up.
            this.etfMain.SN = "YOUR-ETF-SERIAL-NUMBER";
        }

        private void axETFHand1_OnOutText(object sender, EventArgs e)
        {
            StringBuilder vText = new StringBuilder();
            string vKeyText = string.Empty;
            string vPreText = string.Empty;

            // The full text and the prefix text are read fresh on each event. The buttons
            // therefore always show the latest recognition and keep nothing from earlier events.
            string vFullCACText = this.etfMain.FullCACText;
            vPreText = this.etfMain.PrefixCACText;
            vText.Append(vFullCACText);
            vText.Append(vPreText);

            // Button n shows the nth character of the full text followed by the prefix text, and
            // is filled only when that text has at least n characters. For example, 4 characters
            // fill btn1 to btn4 and blank btn5 to btn10.
            this.btn1.MyText = vText.Length >= 1 ? vText.ToString().Substring(0, 1) : "";
            this.btn2.MyText = vText.Length >= 2 ? vText.ToString().Substring(1, 1) : "";
            this.btn3.MyText = vText.Length >= 3 ? vText.ToString().Substring(2, 1) : "";
            this.btn4.MyText = vText.Length >= 4 ? vText.ToString().Substring(3, 1) : "";
            this.btn5.MyText = vText.Length >= 5 ? vText.ToString().Substring(4, 1) : "";
            this.btn6.MyText = vText.Length >= 6 ? vText.ToString().Substring(5, 1) : "";
            this.btn7.MyText = vText.Length >= 7 ? vText.ToString().Substring(6, 1) : "";
            this.btn8.MyText = vText.Length >= 8 ? vText.ToString().Substring(7, 1) : "";
            this.btn9.MyText = vText.Length >= 9 ? vText.ToString().Substring(8, 1) : "";
            // Characters after the tenth are dropped, since there are only ten candidate buttons.
            this.btn10.MyText = vText.Length >= 10 ? vText.ToString().Substring(9, 1) : "";


        }

        /// <summary>
        /// 窗口加载
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            // A value of zero or less leaves the box at 10. The click and space handlers still
            // compare against this property, so with MaxLength at 0 they never append to txtValue.
            if (this.MaxLength != 10 && this.MaxLength > 0)
            {
                this.txtValue.MaxLength = this.MaxLength;
            }

            // Shows or hides the quantity and price fields. When they are hidden they cannot take
            // focus, so candidates always go to txtValue.
            if (this.IsInputVisable)
            {
                this.pnlInput.Visible = true;
            }
            else
            {
                this.pnlInput.Visible = false;
            }

            // Deferred with BeginInvoke so the focus and select-all run after loading finishes and
            // the form is on screen.
            this.BeginInvoke((MethodInvoker)(() =>
            {
                this.txtValue.Focus();
                this.txtValue.SelectAll();
            }));

        }

        #endregion

        #region 按钮事件

        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 点击候选字
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn1_Click(object sender, EventArgs e)
        {
            EVMETOR.Win.Controls.ButtonForPos vbtn = sender as EVMETOR.Win.Controls.ButtonForPos;
            if (vbtn != null && !string.IsNullOrEmpty(vbtn.MyText.Trim()))
            {
                // The length limit guards only txtValue. Text appended to the quantity and price
                // boxes goes through no such check here.
                if (!this.txtPrice.Focused && !this.txtQty.Focused && this.txtValue.Text.Length < MaxLength)
                {
                    // Appending raises txtValue_TextChanged, which moves focus back to this box
                    // and puts the caret at the end.
                    this.txtValue.Text += vbtn.MyText;
                }

                if (this.txtPrice.Focused)
                {
                    // The TextChanged handler keeps focus on this box, so later candidate clicks
                    // keep going to it.
                    this.txtPrice.Text += vbtn.MyText;
                }

                if (this.txtQty.Focused)
                {
                    this.txtQty.Text += vbtn.MyText;
                }
            }
        }

        /// <summary>
        /// 退格
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReturn_Click(object sender, EventArgs e)
        {
            // Only the main value box is trimmed. Backspace never touches the quantity or price
            // text.
            if (this.txtValue.TextLength > 0)
            {
                this.txtValue.Text = this.txtValue.Text.Substring(0, this.txtValue.Text.Length - 1);
            }
        }

        /// <summary>
        /// 空格
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSpace_Click(object sender, EventArgs e)
        {
            if (this.txtValue.Text.Length < MaxLength)
            {
                this.txtValue.Text += " ";
            }
        }

        /// <summary>
        /// 确定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // The pattern accepts digits with an optional fractional part. For example, "3" and
            // "2.5" pass, while "-1", ".5" and "2." fail and clear the box.
            if (!string.IsNullOrEmpty(this.txtQty.Text.Trim()) && !new Regex(@"^\d+$|^\d+(\.\d+)?$").IsMatch(this.txtQty.Text.Trim()))
            {
                this.txtQty.Text = string.Empty;
            }

            if (!string.IsNullOrEmpty(this.txtPrice.Text.Trim()) && !new Regex(@"^\d+$|^\d+(\.\d+)?$").IsMatch(this.txtPrice.Text.Trim()))
            {
                this.txtPrice.Text = string.Empty;
            }

            this.HandValue = this.txtValue.Text;
            // An empty quantity, whether typed that way or cleared above, becomes 1.00. An empty
            // price becomes 0.00.
            this.QtyValue = String.IsNullOrEmpty(this.txtQty.Text.Trim()) ? 1.00m : Convert.ToDecimal(this.txtQty.Text.Trim());
            this.PriceValue = String.IsNullOrEmpty(this.txtPrice.Text.Trim()) ? 0.00m : Convert.ToDecimal(this.txtPrice.Text.Trim());

            this.Close();
        }

        #endregion

        #region 文本框事件

        private void txtValue_TextChanged(object sender, EventArgs e)
        {
            // Returning focus here means that after any change the next candidate click falls to
            // txtValue, unless another box is focused. Moving the caret to the end keeps appended
            // characters in view.
            this.txtValue.Focus();
            this.txtValue.Select();
            this.txtValue.SelectionStart = this.txtValue.Text.Length;
        }
        private void txtQty_TextChanged(object sender, EventArgs e)
        {
            this.txtQty.Focus();
            this.txtQty.Select();
            this.txtQty.SelectionStart = this.txtQty.Text.Length;
        }

        private void txtPrice_TextChanged(object sender, EventArgs e)
        {
            this.txtPrice.Focus();
            this.txtPrice.Select();
            this.txtPrice.SelectionStart = this.txtPrice.Text.Length;
        }

        #endregion
    }
}
