/*
 * Provides the shared behaviour of an on-screen keyboard control whose keys are Labels, each
 * hosted in a Panel that sits in a TableLayoutPanel. The protected handlers take such a Label as
 * sender: KeyClick passes the Label's Tag string to ProcessKey, which either handles a command
 * word (collapse, capslock, delete, back, clear, enter, cancel, close) or sends the text as
 * keystrokes through SendKeys to whatever holds focus. Per-key state lives in a TagData object on
 * the hosting Panel's Tag. ResetKey creates it, SetKeyStyle records the background image in it,
 * the mouse handlers toggle its clicking flag, and KeyPaint reads it to draw the key. Edits that
 * keystrokes cannot express (clearing, adding money amounts, choosing Delete or Backspace) act
 * directly on LinkControl, or on the parent form's active control when LinkControl is null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Common;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Properties;
using Microsoft.WinControls.Default.SelectControl;

namespace Microsoft.WinControls.Default.KeyBoard
{
    public class KeyBoardBase : UserControl
    {
        /// <summary>
        /// KeyClick calls this with the keyboard, the Label and its Tag string; a true return stops
        /// the key from being processed at all.
        /// </summary>
        public BeforeBoardKeyPress BeforeKeyPress;
        /// <summary>
        /// ProcessKey invokes this with null event args before it moves focus or handles the key.
        /// </summary>
        public KeyboardDefaultHandler BeforeKeyProcess;

        /// <summary>
        /// When non-null, a mouse press refocuses LinkControl, and enter, confirm and cancel hide
        /// the parent form.
        /// </summary>
        private KeyBoardIcon m_keyBoardIcon;

        private System.ComponentModel.IContainer components = null;
        private KeyBoardStyle m_keyStyle = KeyBoardStyle.White;

        private KeyBoardStyle m_keyConfirmStyle = KeyBoardStyle.Green;

        private Color m_keyConfirmForeColor = Color.White;

        private Color m_keyConfirmBackColor = Color.Orange;

        private KeyBoardStyle m_keyDeleteStyle = KeyBoardStyle.Silver;

        private Color m_keyDeleteForeColor = Color.White;

        private Color m_keyDeleteBackColor = Color.Orange;

        private int m_keySpace = 2;

        private int m_keyBorderIndent = 3;

        private Color m_keyBorderColor = Color.FromArgb(210, 210, 210);

        private Color m_keyBackColor = Color.White;

        private Color m_keyClickForeColor = Color.Red;

        private Color m_keyClickBackColor = Color.FromArgb(210, 210, 210);

        private int m_keyBorderRadius = 16;

        /// <summary>
        /// Caps state flipped by SetCapslock; true means letter keys show and send upper case.
        /// </summary>
        private Boolean m_isLock = false;

        /// <summary>
        /// Activated before every key so that SendKeys output reaches this form.
        /// </summary>
        private Form m_linkForm;

        /// <summary>
        /// Target of clear, money and delete handling; when null, those fall back to
        /// ParentForm.ActiveControl.
        /// </summary>
        private Control m_linkControl;
        /// <summary>
        /// When true, enter and confirm send Tab instead of Enter.
        /// </summary>
        private Boolean m_isEnterAsTab;

        /// <summary>
        /// When true, the collapse key no longer hides the parent form.
        /// </summary>
        private Boolean m_isDisabledHideKey;

        public KeyBoardBase()
        {
            InitializeComponent();
        }

        #region 属性

        public KeyBoardIcon KeyBoardIcon
        {
            get { return m_keyBoardIcon; }
            set { m_keyBoardIcon = value; }
        }

        public Form LinkForm
        {
            get { return m_linkForm; }
            set { m_linkForm = value; }
        }

        public Control LinkControl
        {
            get { return m_linkControl; }
            set { m_linkControl = value; }
        }

        /// <summary>
        /// 按键内部间隙 默认为2
        /// </summary>
        public int KeySpace
        {
            set { m_keySpace = value; Refresh(); }
            get { return m_keySpace; }
        }

        /// <summary>
        /// 键盘按键缩进距离 默认为3
        /// </summary>
        public int KeyBorderIndent
        {
            set { m_keyBorderIndent = value; Refresh(); }
            get { return m_keyBorderIndent; }
        }

        /// <summary>
        /// 键盘按键边框颜色
        /// </summary>
        public Color KeyBorderColor
        {
            set { m_keyBorderColor = value; Refresh(); }
            get { return m_keyBorderColor; }
        }

        /// <summary>
        /// 键盘按键背景颜色
        /// </summary>
        public Color KeyBackColor
        {
            set { m_keyBackColor = value; Refresh(); }
            get { return m_keyBackColor; }
        }

        /// <summary>
        /// 键边框圆角直径
        /// </summary>
        public int KeyBorderRadius
        {
            // This setter does not call Refresh, so a new diameter shows only at the next repaint.
            set { m_keyBorderRadius = value; }
            get { return m_keyBorderRadius; }
        }

        /// <summary>
        /// 键点击后前景色
        /// </summary>
        public Color KeyClickForeColor
        {
            // KeyPaint also compares against this colour to spot a key still drawn as pressed, so
            // it should differ from every key's normal fore colour.
            set { m_keyClickForeColor = value; }
            get { return m_keyClickForeColor; }
        }

        /// <summary>
        /// 键点击后背景色
        /// </summary>
        public Color KeyClickBackColor
        {
            set { m_keyClickBackColor = value; }
            get { return m_keyClickBackColor; }
        }

        public KeyBoardStyle KeyStyle
        {
            set { m_keyStyle = value; Refresh(); }
            get { return m_keyStyle; }
        }

        public KeyBoardStyle KeyConfirmStyle
        {
            set { m_keyConfirmStyle = value; Refresh(); }
            get { return m_keyConfirmStyle; }
        }

        public Color KeyConfirmForeColor
        {
            set { m_keyConfirmForeColor = value; Refresh(); }
            get { return m_keyConfirmForeColor; }
        }

        public Color KeyConfirmBackColor
        {
            set { m_keyConfirmBackColor = value; Refresh(); }
            get { return m_keyConfirmBackColor; }
        }

        public KeyBoardStyle KeyDeleteStyle
        {
            set { m_keyDeleteStyle = value; Refresh(); }
            get { return m_keyDeleteStyle; }
        }

        public Color KeyDeleteForeColor
        {
            set { m_keyDeleteForeColor = value; Refresh(); }
            get { return m_keyDeleteForeColor; }
        }

        public Color KeyDeleteBackColor
        {
            set { m_keyDeleteBackColor = value; Refresh(); }
            get { return m_keyDeleteBackColor; }
        }

        public Boolean IsEnterAsTab
        {
            get { return m_isEnterAsTab; }
            set { m_isEnterAsTab = value; }
        }

        public Boolean IsDisabledHideKey
        {
            get { return m_isDisabledHideKey; }
            set { m_isDisabledHideKey = value; }
        }
        #endregion

        #region 公开方法
        /// <summary>
        /// 重置键盘按键配置
        /// </summary>
        /// <param name="_key">键</param>
        /// <param name="_text">键文本</param>
        /// <param name="_code">键编码</param>
        /// <param name="_style">键风格</param>
        /// <param name="_foreColor">文本颜色</param>
        /// <param name="_rowSpan">几行</param>
        /// <param name="_icon">键图标</param>
        public void ResetKey(Label _key, string _text, string _code, KeyBoardStyle _style, Color _foreColor, int _rowSpan = 1, Bitmap _icon = null)
        {
            // The Tag set here is the code that KeyClick later hands to ProcessKey.
            _key.Text = _text;
            _key.Tag = _code;
            _key.ForeColor = _foreColor;
            // A fresh TagData replaces the old one, which drops any saved click state and fore
            // colour.
            _key.Parent.Tag = new TagData() { Style = _style };
            _key.Image = null;
            // The Panel's parent must be a TableLayoutPanel for the row span calls below;
            // otherwise tbls is null.
            var tbls = _key.Parent.Parent as TableLayoutPanel;
            // A delete key is recognised by its code or by the Label name kdelete. It gets the
            // built-in delete image only when neither text nor icon is given, and its style and
            // colour are copied into the KeyDelete properties, each setter of which repaints the
            // keyboard.
            if (_code == "delete" || _key.Name == "kdelete")
            {
                if (_icon == null && string.IsNullOrEmpty(_text))
                {
                    _key.Image = GraphicsTool.GetTransparentBackgroundImage(Resources.deleteWhite);
                }
                KeyDeleteStyle = _style;
                KeyDeleteForeColor = _foreColor;
            }
            else if (_key.Name == "kenter")
            {
                // The Label named kenter mirrors its settings into the KeyConfirm properties.
                KeyConfirmStyle = _style;
                KeyConfirmForeColor = _foreColor;
            }
            // A null or empty code takes the key's Panel out of the table and hides it, so the key
            // no longer occupies a cell.
            if (string.IsNullOrEmpty(_code))
            {
                _key.Parent.Parent.Controls.Remove(_key.Parent);
                _key.Parent.Visible = false;
            }
            // The icon is applied after the image was cleared, so a supplied icon always ends up
            // on the key.
            if (_icon != null)
            {
                _key.Image = _icon;
            }
            // Row span is set only for keys that stay in the table; for example, _rowSpan 2 makes
            // the key two rows tall.
            if (!string.IsNullOrEmpty(_code))
            {
                tbls.SetRowSpan(_key.Parent, _rowSpan);
            }
            // RefreshFace does nothing in this class, so any keyboard-wide redraw after a reset
            // must come from an override.
            RefreshFace();
            _key.Refresh();
        }

        /// <summary>
        /// 重置键盘按键配置
        /// </summary>
        /// <param name="_key">键</param>
        /// <param name="_text">键文本</param>
        /// <param name="_code">键编码</param>
        /// <param name="_bgColor">键背景颜色</param>
        /// <param name="_foreColor">文本颜色</param>
        /// <param name="_rowSpan">几行</param>
        /// <param name="_icon">键图标</param>
        public void ResetKey(Label _key, string _text, string _code, Color _bgColor, Color _foreColor, int _rowSpan = 1, Bitmap _icon = null)
        {
            _key.Text = _text;
            _key.Tag = _code;
            _key.ForeColor = _foreColor;
            // No style is set in this TagData. KeyPaint fills the face with BackColor only when
            // the stored style is KeyBoardStyle.None.
            _key.Parent.Tag = new TagData() { BackColor = _bgColor, ForeColor = _foreColor };
            _key.Image = null;
            var tbls = _key.Parent.Parent as TableLayoutPanel;
            if (_code == "delete" || _key.Name == "kdelete")
            {
                if (_icon == null && string.IsNullOrEmpty(_text))
                {
                    _key.Image = GraphicsTool.GetTransparentBackgroundImage(Resources.deleteWhite);
                }
                // Delete and confirm keys switch to style None so that their explicit colours are
                // used instead of a bitmap.
                KeyDeleteStyle = KeyBoardStyle.None;
                KeyDeleteBackColor = _bgColor;
                KeyDeleteForeColor = _foreColor;
            }
            else if (_key.Name == "kenter")
            {
                KeyConfirmStyle = KeyBoardStyle.None;
                KeyConfirmForeColor = _foreColor;
                KeyConfirmBackColor = _bgColor;
            }
            if (string.IsNullOrEmpty(_code))
            {
                // The row span is reset to 1 before the Panel leaves the table, unlike the style
                // overload.
                tbls.SetRowSpan(_key.Parent, 1);
                _key.Parent.Parent.Controls.Remove(_key.Parent);
                _key.Parent.Visible = false;
            }
            if (_icon != null)
            {
                _key.Image = _icon;
            }
            if (!string.IsNullOrEmpty(_code))
            {
                tbls.SetRowSpan(_key.Parent, _rowSpan);
            }
            RefreshFace();
            _key.Refresh();
        }

        /// <summary>
        /// Called at the end of both ResetKey overloads after a key has been reconfigured.
        /// </summary>
        public virtual void RefreshFace()
        {


        }
        #endregion

        #region 内部方法

        /// <summary>
        /// 设置键盘背景
        /// </summary>
        /// <param name="_keycc"></param>
        protected void SetKeyStyle(Panel _keycc, KeyBoardStyle _style)
        {
            // Maps the style to a bundled key bitmap. None, and any value without a case, leaves
            // bitmap null, which clears the Panel's background image.
            Bitmap bitmap = null;
            switch (_style)
            {
                case KeyBoardStyle.Blue:
                    bitmap = Resources.keyBlue;
                    break;

                case KeyBoardStyle.DeepBlue:
                    bitmap = Resources.keyDeepBlue;
                    break;

                case KeyBoardStyle.Silver:
                    bitmap = Resources.keySilver;
                    break;

                case KeyBoardStyle.Gray:
                    bitmap = Resources.keyGray;
                    break;

                case KeyBoardStyle.White:
                    bitmap = Resources.keyWhite;
                    break;

                case KeyBoardStyle.White01:
                    bitmap = Resources.keyWite01;
                    break;

                case KeyBoardStyle.Black:
                    bitmap = Resources.keyBlack;
                    break;

                case KeyBoardStyle.LightRed:
                    bitmap = Resources.keyLightRed;
                    break;

                case KeyBoardStyle.LightRed01:
                    bitmap = Resources.keyLightRed01;
                    break;

                case KeyBoardStyle.LightRed02:
                    bitmap = Resources.keyLightRed02;
                    break;

                case KeyBoardStyle.Yellow:
                    bitmap = Resources.keyYellow;
                    break;

                case KeyBoardStyle.Orange:
                    bitmap = Resources.keyOrange;
                    break;

                case KeyBoardStyle.Orange02:
                    bitmap = Resources.keyOrange02;
                    break;

                case KeyBoardStyle.Green:
                    bitmap = Resources.keyGreen;
                    break;
            }
            // Stretch makes the image fill the whole Panel whatever the key size.
            if (bitmap != null) bitmap = GraphicsTool.GetTransparentBackgroundImage(bitmap);
            _keycc.BackgroundImageLayout = ImageLayout.Stretch;
            _keycc.BackgroundImage = bitmap;
            // The image is recorded only if the Panel already carries a TagData, so ResetKey must
            // run before this for the record to be kept.
            TagData tag = _keycc.Tag as TagData;
            if (tag != null)
            {
                tag.BackgroundImage = _keycc.BackgroundImage;
            }
        }


        /// <summary>
        /// 鼠标按下键
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void keyMouseDown(object sender, MouseEventArgs e)
        {
            // With an icon-driven keyboard, pressing a key first returns focus to LinkControl so
            // the keystrokes that follow land there.
            if (this.KeyBoardIcon != null && this.LinkControl != null && !this.LinkControl.Focused)
            {
                this.LinkControl.Focus();
            }
            // The sender must be a Label whose Parent holds a TagData; setting the pressed flag
            // and repainting makes KeyPaint use the click colours.
            Label key = sender as Label;
            TagData tag = key.Parent.Tag as TagData;
            tag.IsClicking = true;
            key.Refresh();
        }

        /// <summary>
        /// 鼠标松开键盘
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void keyMouseUp(object sender, MouseEventArgs e)
        {
            // Clearing the flag and repainting lets KeyPaint restore the saved fore colour and
            // normal fill.
            Label key = sender as Label;
            TagData tag = key.Parent.Tag as TagData;
            tag.IsClicking = false;
            key.Refresh();
        }


        protected void ProcessKey(string _key, string _keyccName = null)
        {
            // The hook runs first, so it sees the focus state from before the key acts.
            if (this.BeforeKeyProcess != null)
            {
                BeforeKeyProcess(this, null);
            }
            // SendKeys delivers to the focused control of the active window, so the linked form
            // and control are brought forward before any key is sent.
            if (LinkForm != null)
            {
                LinkForm.Activate();
                if (LinkControl != null)
                {
                    LinkControl.Focus();
                }
            }
            // Command words match case-insensitively through ToLower; any other Tag falls to the
            // default branch.
            switch (_key.ToLower())
            {
                case ("collapse"):
                    if (this.ParentForm != null && !IsDisabledHideKey)
                    {
                        this.ParentForm.Visible = false;
                    }
                    break;
                case ("capslock"):
                    SetCapslock();
                    break;
                // del and delete share one path, which picks Backspace or Delete by caret
                // position.
                case ("del"):
                case ("delete"):
                    ProcessLinkControlDel();
                    break;
                case ("back"):
                    SendKeys.Send("{Backspace}");
                    break;
                case ("clear"):
                    ClearLinkControl();
                    break;
                // enter and confirm hide the parent form only for an icon-driven keyboard, then
                // send Tab or Enter according to IsEnterAsTab.
                case ("enter"):
                case ("confirm"):
                    if (this.KeyBoardIcon != null)
                    {
                        this.ParentForm.Visible = false;
                    }
                    if (IsEnterAsTab)
                    {
                        SendKeys.Send("{Tab}");
                    }
                    else
                    {
                        SendKeys.Send("{Enter}");
                    }
                    break;
                case ("cancel"):
                    if (this.KeyBoardIcon != null)
                    {
                        this.ParentForm.Visible = false;
                    }
                    break;
                case ("close"):
                    // close hides the parent form unconditionally, without checking
                    // IsDisabledHideKey.
                    this.ParentForm.Visible = false;
                    break;
                case ("."):
                    SendKeys.Send(".");
                    break;
                default:
                    // A key whose Panel name is longer than four characters and contains keym is a
                    // money key. Its Tag must parse as a decimal; for example, Tag 50 adds 50
                    // through SetLinkControlMoney.
                    if (_keyccName != null && _keyccName.Length > 4 && _keyccName.IndexOf("keym") >= 0)
                    {
                        SetLinkControlMoney(decimal.Parse(_key));
                    }
                    else
                    {
                        // SendKeys treats +, ^, %, ~, braces and parentheses as special, so a Tag
                        // containing them sends their key meaning, not the literal characters.
                        SendKeys.Send(_key);
                    }
                    break;
            }
            // After every key, a KeyBoardForm parent has its KeyIcon marked as focused.
            if ((this.ParentForm as KeyBoardForm) != null)
            {
                (this.ParentForm as KeyBoardForm).KeyIcon.IsFocused = true;
            }


        }

        /// <summary>
        /// 键点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void KeyClick(object sender, EventArgs e)
        {
            // BeforeKeyPress can veto the key. Otherwise ProcessKey receives the code together
            // with the Panel name, which its money-key test relies on.
            Label key = sender as Label;
            if (this.BeforeKeyPress != null && this.BeforeKeyPress(this, key, key.Tag.ToString()))
            {
                return;
            }
            ProcessKey(key.Tag.ToString(), key.Parent.Name);
        }

        /// <summary>
        /// 绘制按键
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void KeyPaint(object sender, PaintEventArgs e)
        {
            // Paints one key using the Panel's TagData for style, fill colour and click state.
            // Without TagData the key is treated as style None with no fill, so only its border is
            // drawn.
            var key = sender as Label;
            var kcc = key.Parent;
            string kccName = kcc.Name;
            var tag = kcc.Tag as TagData;
            KeyBoardStyle style = tag == null ? KeyBoardStyle.None : tag.Style;
            Color bgColor = tag == null ? Color.Empty : tag.BackColor;
            string text = key.Text;
            // While the key is pressed, its normal fore colour is saved into TagData, unless it
            // already equals the click colour, and the click colours take over. After release, a
            // Label still in the click fore colour gets the saved colour back.
            if (tag != null && tag.IsClicking)
            {
                if (key.ForeColor != this.KeyClickForeColor)
                {
                    tag.ForeColor = key.ForeColor;
                }
                bgColor = this.KeyClickBackColor;
                key.ForeColor = this.KeyClickForeColor;
            }
            else if (key.ForeColor == this.KeyClickForeColor)
            {
                key.ForeColor = tag.ForeColor;
            }
            int x = this.KeyBorderIndent;
            // The face is the key's client rectangle inset by KeyBorderIndent on each side: a 60x40 key
            // with indent 3 gives 54x34 at (3,3).
            Rectangle rec = new Rectangle(key.ClientRectangle.Left + x, key.ClientRectangle.Top + x, key.ClientRectangle.Width - 2 * x, key.ClientRectangle.Height - 2 * x);
            //填充
            if (style == KeyBoardStyle.None && bgColor != Color.Empty)
            {
                // The fill uses rec shrunk by one pixel in width and height; for example, 54x34
                // becomes 53x33.
                Rectangle tempbounds = new Rectangle(rec.Left, rec.Top, rec.Width - 1, rec.Height - 1);
                BorderTool.FillArcArea(e.Graphics, tempbounds, bgColor, this.BackColor, this.KeyBorderRadius);
                Graphics g = e.Graphics;
                g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                //绘制文字或者背景图
                if (!string.IsNullOrEmpty(text))
                {
                    SizeF sizef = g.MeasureString(key.Text, key.Font);
                    // Text is centred on the Panel's size; for example, a 60-pixel-wide Panel with
                    // a 20-pixel-wide string gives x = 20.
                    float clx = (kcc.Width - sizef.Width) / 2;
                    float cly = (kcc.Height - sizef.Height) / 2;
                    using (SolidBrush brush = new SolidBrush(key.ForeColor))
                    {
                        g.DrawString(key.Text, key.Font, brush, new PointF(clx, cly));
                    }
                }
                else if (key.Image != null)
                {
                    // An image is drawn only when the text is empty. It is centred the same way
                    // but with integer division, so (61 - 20) / 2 gives 20.
                    Size bmpsize = key.Image.Size;
                    int clx = (kcc.Width - bmpsize.Width) / 2;
                    int cly = (kcc.Height - bmpsize.Height) / 2;
                    Bitmap mybit = key.Image as Bitmap;
                    mybit = GraphicsTool.GetTransparentBackgroundImage(mybit);
                    g.DrawImage(mybit, new PointF(clx, cly));
                }
            }
            //绘制边框
            if (style == KeyBoardStyle.None)
            {
                // Every None-style key gets a 1-pixel rounded border in KeyBorderColor on rec,
                // even when it has no fill colour.
                BorderTool.DrawArcBorder(e.Graphics, rec, this.KeyBorderColor, this.KeyBorderRadius, 1);
            }
        }
        #endregion

        #region 内部方法
        private void ClearLinkControl()
        {
            // Nothing happens when there is neither a LinkControl nor an active control on the
            // parent form.
            Control control = LinkControl;
            if (control == null) control = this.ParentForm.ActiveControl;
            if (control == null) return;
            // Dispatch is by exact runtime type name, so a subclass of a listed type takes the
            // default branch and only has its Text cleared.
            switch (control.GetType().Name)
            {
                // NumericUpDownUC is set to zero instead of empty text, and WinSelect has both its
                // Text and its Value emptied.
                case "NumericUpDownUC":
                    (control as NumericUpDownUC).Value = 0;
                    break;
                case "TextBoxUC":
                    (control as TextBoxUC).Text = "";
                    break;
                case "TextBoxEx":
                    (control as TextBoxEx).Text = "";
                    break;
                case "WinSelect":
                    (control as WinSelect).Text = "";
                    (control as WinSelect).Value = "";
                    break;
                default:
                    control.Text = "";
                    break;
            }
        }

        /// <summary>
        /// 金额：设置相关文本框数值
        /// </summary>
        /// <param name="_val"></param>
        private void SetLinkControlMoney(decimal _val)
        {
            // Empty text takes the amount, and selected text is replaced by it. Otherwise the
            // current text is parsed as a decimal and the amount added; for example, 120 plus key
            // 50 gives 170.
            Control control = LinkControl;
            if (control == null) control = this.ParentForm.ActiveControl;
            if (control == null) return;
            switch (control.GetType().Name)
            {
                // NumericUpDownUC adds straight to Value without looking at text or selection.
                case "NumericUpDownUC":
                    (control as NumericUpDownUC).Value += _val;
                    break;
                case "TextBoxUC":
                    TextBoxUC tbxuc = control as TextBoxUC;
                    if (string.IsNullOrEmpty(tbxuc.TextBox.Text))
                    {
                        tbxuc.Text = _val.ToString();
                    }
                    else if (string.IsNullOrEmpty(tbxuc.TextBox.SelectedText))
                    {
                        // decimal.Parse follows the current culture and throws FormatException
                        // when the existing text is not a number.
                        tbxuc.Text = (decimal.Parse(tbxuc.Text) + _val).ToString();
                    }
                    else
                    {
                        tbxuc.Text = _val.ToString();
                    }
                    break;
                case "TextBoxEx":
                    TextBoxEx tbx = control as TextBoxEx;
                    if (string.IsNullOrEmpty(tbx.Text))
                    {
                        tbx.Text = _val.ToString();
                    }
                    else if (string.IsNullOrEmpty(tbx.SelectedText))
                    {
                        tbx.Text = (decimal.Parse(tbx.Text) + _val).ToString();
                    }
                    else
                    {
                        tbx.Text = _val.ToString();
                    }
                    break;
                case "WinSelect":
                    WinSelect wselect = control as WinSelect;
                    if (string.IsNullOrEmpty(wselect.Text))
                    {
                        // For WinSelect, an empty box sets Text and Value together, a sum is
                        // written only to its inner TextBox, and a selection replaces only Value.
                        wselect.Value = wselect.Text = _val.ToString();
                    }
                    else if (string.IsNullOrEmpty(wselect.TextBox.SelectedText))
                    {
                        wselect.TextBox.Text = (decimal.Parse(wselect.TextBox.Text) + _val).ToString();
                    }
                    else
                    {
                        wselect.Value = _val.ToString();
                    }
                    break;
                default:
                    // The default branch has no selection check, so non-empty text is always
                    // summed.
                    if (string.IsNullOrEmpty(control.Text))
                    {
                        control.Text = _val.ToString();
                    }
                    else
                    {
                        control.Text = (decimal.Parse(control.Text) + _val).ToString();
                    }
                    break;
            }
        }

        private void ProcessLinkControlDel()
        {
            // Returns without sending any key when there is no target control.
            Control control = LinkControl;
            if (control == null) control = this.ParentForm.ActiveControl;
            if (control == null) return;
            TextBox tbx = null;
            NumericUpDown numeric = null;
            // Only these type names expose a caret. Any other control leaves both tbx and numeric
            // null and always gets Delete.
            switch (control.GetType().Name)
            {
                case "NumericUpDown":
                    numeric = control as NumericUpDown;
                    break;
                case "NumericUpDownUC":
                    numeric = (control as NumericUpDownUC).NumericBox;
                    break;
                case "TextBox":
                    tbx = control as TextBox;
                    break;
                case "TextBoxUC":
                    tbx = (control as TextBoxUC).TextBox;
                    break;
                case "TextBoxEx":
                    // TextBoxEx is cast directly to TextBox to read its caret.
                    tbx = control as TextBox;
                    break;
                case "WinSelect":
                    tbx = (control as WinSelect).TextBox;
                    break;
            }
            Boolean done = false;
            // The caret at the end of non-empty text sends Backspace; for example, text 123 with
            // the caret at 3 sends Backspace, but with the caret at 1 it sends Delete.
            if (tbx != null && !string.IsNullOrEmpty(tbx.Text) && tbx.SelectionStart == tbx.Text.Length)
            {
                SendKeys.Send("{Backspace}");
                done = true;
            }
            else if (numeric != null && !string.IsNullOrEmpty(numeric.Text) && Entity.GetValue<int>(numeric, "TextBox.SelectionStart") == numeric.Text.Length)
            {
                SendKeys.Send("{Backspace}");
                done = true;
            }
            if (!done)
            {
                SendKeys.Send("{Delete}");
                return;
            }
        }

        private void SetCapslock()
        {
            // Needs a direct child named tblcc whose children are all TableLayoutPanels of Panels,
            // each holding a Label as its first control; without tblcc nothing toggles.
            if (!this.Controls.ContainsKey("tblcc")) return;
            var tblcc = this.Controls["tblcc"];
            m_isLock = !m_isLock;
            // The caption of the CAPSLOCK key inside tbl2 switches between its two texts as the
            // lock state changes.
            tblcc.Controls["tbl2"].Controls["keyCAPSLOCK"].Controls[0].Text = m_isLock ? "小写" : "大写";
            List<TableLayoutPanel> tblList = new List<TableLayoutPanel>();
            TableLayoutPanel tbl;
            var kIteam = tblcc.Controls;
            foreach (var item in kIteam)
            {
                tbl = (TableLayoutPanel)item;
                tblList.Add(tbl);
            }
            foreach (var item in tblList)
            {
                tbl = item;
                foreach (var item2 in tbl.Controls)
                {
                    var controlpl = item2 as Panel;
                    var controlkey = controlpl.Controls[0] as Label;
                    var keyvalue = controlkey.Tag as string;
                    // Only single letters a–z or A–Z are rewritten; for example, Tag q becomes Q
                    // when locked, while Tags such as enter or 1 are skipped.
                    if (keyvalue.Length != 1 || (keyvalue.CompareTo("a") < 0 || keyvalue.CompareTo("z") > 0) && (keyvalue.CompareTo("A") < 0 || keyvalue.CompareTo("Z") > 0)) continue;
                    controlkey.Text = m_isLock ? keyvalue.ToUpper() : keyvalue.ToLower();
                    // Tag is updated along with Text because ProcessKey sends the Tag, so the case
                    // change reaches the typed output.
                    controlkey.Tag = controlkey.Text;
                }
            }
        }
        #endregion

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
        /// Creates the components container that Dispose releases and sets font-based auto scaling.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }

        #endregion

    }
}
