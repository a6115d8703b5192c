/*
 * A Windows Forms user control that serves as the base for an on-screen keyboard. Derived
 * keyboards lay out Label keys inside Panels inside TableLayoutPanels and wire each label's click,
 * mouse and paint events to the protected handlers here. A click reads the key code from the
 * label's Tag and offers it to BeforeKeyPress. ProcessKey then routes command codes to dedicated
 * handlers and sends everything else to SendKeyCommand, where the "SendKeys" app setting chooses
 * among synthesized key events, SendKeys.Send, or direct edits of the target's text. Each key
 * panel's Tag holds a TagData with style, colors, pressed state and cached background, which
 * KeyPaint reads when drawing. The target is LinkControl, or the parent form's active control when
 * LinkControl is null.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Configuration;

using Microsoft.WinControls.Common;

namespace Microsoft.WinControls.Default.KeyBoard
{
    /// <summary>
    /// Holds key layout and color settings plus the key-processing logic; most property setters
    /// call Refresh so a change is drawn at once.
    /// </summary>
    public class KeyBoardBase : UserControl
    {
        /// <summary>
        /// Called by KeyClick with this control, the clicked label and its code; returning true
        /// vetoes the key, so ProcessKey is not run.
        /// </summary>
        public BeforeBoardKeyPress BeforeKeyPress;
        /// <summary>
        /// Invoked at the very start of every ProcessKey with this control and a null argument,
        /// before the target form is activated.
        /// </summary>
        public KeyboardDefaultHandler BeforeKeyProcess;
        private System.ComponentModel.IContainer components = null;
        public KeyBoardBase()
        {
            InitializeComponent();
        }

        /// <summary>
        /// KeybdEventHandle calls this twice per key: once with flags 0 to press and once with 2
        /// (KEYEVENTF_KEYUP) to release.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("User32.dll")]
        protected static extern void keybd_event(byte bVk, byte bScan, Int32 dwFlags, Int32 dwExtraInfo);

        #region 基础属性

        /// <summary>
        /// When set, keyMouseDown returns focus to LinkControl, and cancel, enter and confirm hide
        /// the parent form.
        /// </summary>
        public KeyBoardIcon KeyBoardIcon { get; set; }
        /// <summary>
        /// Activated before each key is processed so that synthesized input reaches this form.
        /// </summary>
        public System.Windows.Forms.Form LinkForm { get; set; }
        /// <summary>
        /// Target of all key handling; it is focused before each key, and when null the handlers
        /// fall back to ParentForm.ActiveControl.
        /// </summary>
        public System.Windows.Forms.Control LinkControl { get; set; }
        private int m_keySpace = 2;
        public int KeySpace
        {
            get
            {
                return this.m_keySpace;
            }
            set
            {
                this.m_keySpace = value;
                this.Refresh();
            }
        }
        /// <summary>
        /// Number of pixels KeyPaint trims from each side of a key's client rectangle before
        /// filling and outlining it.
        /// </summary>
        private int m_keyBorderIndent = 3;
        public int KeyBorderIndent
        {
            get
            {
                return this.m_keyBorderIndent;
            }
            set
            {
                this.m_keyBorderIndent = value;
                this.Refresh();
            }
        }
        /// <summary>
        /// Outline color that KeyPaint draws around keys whose style is None.
        /// </summary>
        private Color m_keyBorderColor = Color.FromArgb(210, 210, 210);
        public Color KeyBorderColor
        {
            get
            {
                return this.m_keyBorderColor;
            }
            set
            {
                this.m_keyBorderColor = value;
                this.Refresh();
            }
        }
        private Color m_keyBackColor = Color.White;
        public Color KeyBackColor
        {
            get
            {
                return this.m_keyBackColor;
            }
            set
            {
                this.m_keyBackColor = value;
                this.Refresh();
            }
        }
        /// <summary>
        /// Corner radius passed to BorderTool for both the fill and the outline; unlike most
        /// setters it does not call Refresh, so a change appears only at the next repaint.
        /// </summary>
        private int m_keyBorderRadius = 16;
        public int KeyBorderRadius
        {
            get
            {
                return m_keyBorderRadius;
            }
            set
            {
                m_keyBorderRadius = value;
            }
        }
        /// <summary>
        /// Text color while a key is held down. KeyPaint also compares label colors against this
        /// value to tell whether a label is still in pressed coloring.
        /// </summary>
        private Color m_keyClickForeColor = Color.Red;
        public Color KeyClickForeColor
        {
            get
            {
                return this.m_keyClickForeColor;
            }
            set
            {
                this.m_keyClickForeColor = value;
            }
        }
        /// <summary>
        /// Fill color of a None-style key while it is held down.
        /// </summary>
        private Color m_keyClickBackColor = Color.FromArgb(210, 210, 210);
        public Color KeyClickBackColor
        {
            get
            {
                return m_keyClickBackColor;
            }
            set
            {
                m_keyClickBackColor = value;
            }
        }
        #endregion
        #region 自定义属性
        private KeyBoardStyle m_keyStyle = KeyBoardStyle.White;
        public KeyBoardStyle KeyStyle
        {
            get
            {
                return m_keyStyle;
            }
            set
            {
                m_keyStyle = value;
                this.Refresh();
            }
        }
        /// <summary>
        /// ResetKey writes this when the key named kenter is reset; the color overload sets it to
        /// None so that the confirm colors take effect.
        /// </summary>
        private KeyBoardStyle m_keyConfirmStyle = KeyBoardStyle.Green;
        public KeyBoardStyle KeyConfirmStyle
        {
            get
            {
                return m_keyConfirmStyle;
            }
            set
            {
                m_keyConfirmStyle = value;
                this.Refresh();
            }
        }
        private Color m_keyConfirmForeColor = Color.White;
        public Color KeyConfirmForeColor
        {
            get
            {
                return m_keyConfirmForeColor;
            }
            set
            {
                m_keyConfirmForeColor = value;
                this.Refresh();
            }
        }
        private Color m_keyConfirmBackColor = Color.Orange;
        public Color KeyConfirmBackColor
        {
            get
            {
                return this.m_keyConfirmBackColor;
            }
            set
            {
                this.m_keyConfirmBackColor = value;
                this.Refresh();
            }
        }
        /// <summary>
        /// ResetKey writes this for the delete key; the color overload sets it to None.
        /// </summary>
        private KeyBoardStyle m_keyDeleteStyle = KeyBoardStyle.Silver;
        public KeyBoardStyle KeyDeleteStyle
        {
            get
            {
                return m_keyDeleteStyle;
            }
            set
            {
                m_keyDeleteStyle = value;
                this.Refresh();
            }
        }
        private Color m_keyDeleteForeColor = Color.White;
        public Color KeyDeleteForeColor
        {
            get
            {
                return this.m_keyDeleteForeColor;
            }
            set
            {
                m_keyDeleteForeColor = value;
                this.Refresh();
            }
        }
        private Color m_keyDeleteBackColor = Color.Orange;
        public Color KeyDeleteBackColor
        {
            get
            {
                return this.m_keyDeleteBackColor;
            }
            set
            {
                m_keyDeleteBackColor = value;
                this.Refresh();
            }
        }
        /// <summary>
        /// When true, enter and confirm send Tab instead of Enter, in both SendKeys and keybd_event
        /// delivery.
        /// </summary>
        public bool IsEnterAsTab { get; set; }
        /// <summary>
        /// When true, the collapse key leaves the parent form visible.
        /// </summary>
        public bool IsDisabledHideKey { get; set; }
        #endregion
        #region 方法
        /// <summary>
        /// Reassigns a key's caption, code and colors at runtime. The label must sit in a Panel
        /// inside a TableLayoutPanel, because the panel receives the TagData and the table receives
        /// the row span. A null or empty code takes the key out of the layout, and the delete and
        /// kenter keys also push their settings into the matching keyboard properties.
        /// </summary>
        public void ResetKey(Label _key, string _text, string _code, KeyBoardStyle _style, Color _foreColor, int _rowSpan = 1, Bitmap _icon = null)
        {
            _key.Text = _text;
            _key.Tag = _code;
            _key.ForeColor = _foreColor;

            // A fresh TagData replaces the old one, which also resets the pressed flag and the
            // cached background image.
            _key.Parent.Tag = new TagData() { Style = _style };
            // Cleared first so an image from an earlier setup does not linger; it is set again
            // below when _icon is given.
            _key.Image = null;

            // Captured before any removal, because once the panel leaves the table,
            // _key.Parent.Parent no longer points to the table.
            TableLayoutPanel tbl = _key.Parent.Parent as TableLayoutPanel;
            // A key counts as delete if its code is exactly "delete" or the label is named
            // kdelete; this test is case-sensitive, unlike the matching in ProcessKey.
            if (_code == "delete" || _key.Name == "kdelete")
            {
                // A delete key with neither text nor icon gets the built-in delete image, made
                // transparent.
                if (_icon == null && string.IsNullOrEmpty(_text)) _key.Image = GraphicsTool.GetTransparentBackgroundImage(Properties.Resources.deleteWhite);

                KeyDeleteStyle = _style;
                KeyDeleteForeColor = _foreColor;
            }
            else if (_key.Name == "kenter")
            {
                KeyConfirmStyle = _style;
                KeyConfirmForeColor = _foreColor;
            }

            // An empty code marks the key as unused: its panel is removed from the table and
            // hidden.
            if (string.IsNullOrEmpty(_code))
            {
                _key.Parent.Parent.Controls.Remove(_key.Parent);
                _key.Parent.Visible = false;
            }

            if (_icon != null) _key.Image = _icon;
            // Row span is applied only to keys that stay in the table; for example, _rowSpan 2
            // makes a tall key occupy two rows.
            if (!string.IsNullOrEmpty(_code)) tbl.SetRowSpan(_key.Parent, _rowSpan);

            // RefreshFace is empty here; a derived keyboard overrides it to repaint its keys from
            // the new settings.
            RefreshFace();
            _key.Refresh();
        }
        /// <summary>
        /// Same steps as the style overload, but TagData carries explicit back and fore colors
        /// instead of a style. The delete and kenter keys switch their styles to None so that
        /// KeyPaint draws them with these colors.
        /// </summary>
        public void ResetKey(Label _key, string _text, string _code, Color _bgColor, Color _foreColor, int _rowSpan = 1, Bitmap _icon = null)
        {
            _key.Text = _text;
            _key.Tag = _code;
            _key.ForeColor = _foreColor;

            _key.Parent.Tag = new TagData() { BackColor = _bgColor, ForeColor = _foreColor };
            _key.Image = null;

            TableLayoutPanel tbl = _key.Parent.Parent as TableLayoutPanel;
            if (_code == "delete" || _key.Name == "kdelete")
            {
                if (_icon == null && string.IsNullOrEmpty(_text)) _key.Image = GraphicsTool.GetTransparentBackgroundImage(Properties.Resources.deleteWhite);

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
                // The row span is reset to 1 while the panel is still in the table, before it is
                // removed.
                tbl.SetRowSpan(_key.Parent, 1);
                _key.Parent.Parent.Controls.Remove(_key.Parent);
                _key.Parent.Visible = false;
            }

            if (_icon != null) _key.Image = _icon;
            if (!string.IsNullOrEmpty(_code)) tbl.SetRowSpan(_key.Parent, _rowSpan);

            RefreshFace();
            _key.Refresh();
        }

        /// <summary>
        /// 刷新按钮的界面
        /// </summary>
        public virtual void RefreshFace()
        { }
        /// <summary>
        /// 按样式设置按钮的背景图片
        /// </summary>
        protected void SetKeyStyle(Panel _keycc, KeyBoardStyle _style)
        {
            Bitmap img = null;

            switch (_style)
            {
                case KeyBoardStyle.Blue: img = Properties.Resources.keyBlue; break;
                case KeyBoardStyle.DeepBlue: img = Properties.Resources.keyDeepBlue; break;
                case KeyBoardStyle.Silver: img = Properties.Resources.keySilver; break;
                case KeyBoardStyle.Gray: img = Properties.Resources.keyGray; break;

                case KeyBoardStyle.White: img = Properties.Resources.keyWhite; break;
                case KeyBoardStyle.White01: img = Properties.Resources.keyWite01; break;
                case KeyBoardStyle.Black: img = Properties.Resources.keyBlack; break;

                case KeyBoardStyle.LightRed: img = Properties.Resources.keyLightRed; break;
                case KeyBoardStyle.LightRed01: img = Properties.Resources.keyLightRed01; break;
                case KeyBoardStyle.LightRed02: img = Properties.Resources.keyLightRed02; break;
                case KeyBoardStyle.Yellow: img = Properties.Resources.keyYellow; break;
                case KeyBoardStyle.Orange: img = Properties.Resources.keyOrange; break;
                case KeyBoardStyle.Orange02: img = Properties.Resources.keyOrange02; break;
                case KeyBoardStyle.Green: img = Properties.Resources.keyGreen; break;
            }

            if (img != null) img = GraphicsTool.GetTransparentBackgroundImage(img);
            _keycc.BackgroundImageLayout = ImageLayout.Stretch;
            _keycc.BackgroundImage = img;

            // The chosen image is cached in the panel's TagData when one exists; panels without
            // TagData keep the image with nothing cached.
            TagData tag = _keycc.Tag as TagData;
            if (tag != null)
                tag.BackgroundImage = _keycc.BackgroundImage;
        }
        /// <summary>
        /// When the keyboard is opened from an icon, pressing a key first returns focus to the
        /// linked control. The key is then marked as pressed so that KeyPaint uses the click
        /// colors; the panel's Tag must be a TagData.
        /// </summary>
        protected void keyMouseDown(object sender, MouseEventArgs e)
        {
            if (this.KeyBoardIcon != null && this.LinkControl != null && !this.LinkControl.Focused)
                this.LinkControl.Focus();

            (((sender as Label).Parent).Tag as TagData).IsClicking = true;
        }
        /// <summary>
        /// Clears the pressed flag set in keyMouseDown, so KeyPaint restores the normal colors.
        /// </summary>
        protected void keyMouseUp(object sender, MouseEventArgs e)
        {
            (((sender as Label).Parent).Tag as TagData).IsClicking = false;
        }
        /// <summary>
        /// _key is the code taken from the label's Tag and matched case-insensitively; _keyccName
        /// is the key panel's name, used only to detect money keys.
        /// </summary>
        protected void ProcessKey(string _key, string _keyccName = null)
        {
            if (this.BeforeKeyProcess != null)
                this.BeforeKeyProcess(this, null);

            // SendKeys and keybd_event deliver to the focused window, so the target form and
            // control are activated and focused before any key is sent.
            if (LinkForm != null)
            {
                LinkForm.Activate();

                if (this.LinkControl != null)
                    this.LinkControl.Focus();
            }

            switch (_key.ToLower())
            {
                case "collapse":
                    {
                        if (this.ParentForm != null && !this.IsDisabledHideKey) this.ParentForm.Visible = false;
                        break;
                    }
                case "capslock":
                    {
                        this.SetCapslock();
                        break;
                    }
                case "del":
                case "delete":
                    {
                        ProcessLinkControlDel();
                        break;
                    }
                // Sent as "Backspace" because SendKeysHandle accepts it and GetVirtualKeyCode maps
                // only "backspace", not "back".
                case "back":
                    {
                        SendKeyCommand("Backspace");
                        break;
                    }
                case "clear":
                    {
                        ClearLinkControl();
                        break;
                    }
                case "-":
                    {
                        ProcessLinkControlNegative();
                        break;
                    }
                case "enter":
                case "confirm":
                    {
                        ProcessLinkControlEnter();
                        break;
                    }
                case "cancel":
                    {
                        // Cancel hides the keyboard only when it was opened from an icon, while
                        // close always hides it.
                        if (this.KeyBoardIcon != null) this.ParentForm.Visible = false;
                        break;
                    }
                case "close":
                    {
                        this.ParentForm.Visible = false;
                        break;
                    }
                case ".":
                    {
                        ProcessLinkControlDecimalPoint();
                        break;
                    }
                // Sends two separate zero keystrokes; for example, text "12" becomes "1200".
                case "00":
                    {
                        SendKeyCommand("0");
                        SendKeyCommand("0");
                        break;
                    }
                default:
                    {
                        // A panel whose name is longer than four characters and contains "keym" is
                        // a money key. Its code is parsed as a decimal and added to the target's
                        // value, so code "50" on a target holding 20 gives 70. decimal.Parse
                        // throws if such a code is not numeric.
                        if (_keyccName != null && _keyccName.Length > 4 && _keyccName.IndexOf("keym") >= 0) SetLinkControlMoney(decimal.Parse(_key));
                        else SendKeyCommand(_key);

                        break;
                    }
            }

            // After every key, the keyboard form's icon is marked as focused again.
            if(this.ParentForm is KeyBoardForm) (this.ParentForm as KeyBoardForm).KeyIcon.IsFocused = true;
        }
        /// <summary>
        /// The "SendKeys" app setting selects delivery: "keybd_event" raises OS key events,
        /// "SoftwareHandle" edits the target's text directly, and any other value, including a
        /// missing one, uses SendKeys.Send.
        /// </summary>
        protected void SendKeyCommand(string _key)
        {
            switch (ConfigurationSettings.AppSettings.Get("SendKeys"))
            {
                case "keybd_event":
                    KeybdEventHandle(_key);
                    break;
                case "SoftwareHandle":
                    KeybdEventSoftwareHandle(_key);
                    break;
                default:
                    SendKeysHandle(_key);
                    break;
            }
        }
        /// <summary>
        /// Keys that GetVirtualKeyCode does not know map to code 0, which is still pressed and
        /// released.
        /// </summary>
        protected void KeybdEventHandle(string _key)
        {
            byte code = GetVirtualKeyCode(_key);
            keybd_event(code, 0, 0, 0);
            keybd_event(code, 0, 2, 0);
        }
        /// <summary>
        /// "+" is wrapped in braces because SendKeys reads a bare + as Shift. Other text is passed
        /// through unchanged, so characters such as ^, %, ~ or parentheses keep their SendKeys
        /// meaning.
        /// </summary>
        protected void SendKeysHandle(string _key)
        {
            switch (_key.ToLower())
            {
                case "del":
                case "delete":
                    SendKeys.Send("{Delete}");
                    break;
                case "back":
                case "backspace":
                    SendKeys.Send("{Backspace}");
                    break;
                case "-":
                    SendKeys.Send("{-}");
                    break;
                case "tab":
                case "enter":
                case "confirm":
                    // With IsEnterAsTab, enter and confirm move to the next field instead of
                    // submitting.
                    if (this.IsEnterAsTab)
                        SendKeys.Send("{Tab}");
                    else
                        SendKeys.Send("{Enter}");
                    break;
                case "+":
                    SendKeys.Send("{+}");
                    break;
                default:
                    SendKeys.Send(_key);
                    break;
            }
        }
        /// <summary>
        /// Lowercases the key and maps it to a Windows virtual-key code, returning 0 for anything
        /// unlisted. Both cases of a letter map to the same code, so the typed case follows the
        /// system Shift and Caps Lock state. The comma case matches the full-width comma character,
        /// not ASCII ','.
        /// </summary>
        protected byte GetVirtualKeyCode(string _key)
        {
            _key = _key.ToLower();

            byte vkey = 0;

            switch (_key)
            {
                // 数字
                case "0":       // 48表示0
                    vkey = 48;
                    break;
                case "1":       // 49表示1
                    vkey = 49;
                    break;
                case "2":       // 50表示2
                    vkey = 50;
                    break;
                case "3":       // 51表示3
                    vkey = 51;
                    break;
                case "4":       // 52表示4
                    vkey = 52;
                    break;
                case "5":       // 53表示5
                    vkey = 53;
                    break;
                case "6":       // 54表示6
                    vkey = 54;
                    break;
                case "7":       // 55表示7
                    vkey = 55;
                    break;
                case "8":       // 56表示8
                    vkey = 56;
                    break;
                case "9":       // 57表示9
                    vkey = 57;
                    break;
                // 字符
                case "+":       // VK_OEM_PLUS       187 0xBB
                    vkey = 187;
                    break;
                case "，":      // VK_OEM_COMMA      188 0xBC
                    vkey = 188;
                    break;
                case "-":       // VK_OEM_MINUS      189 0xBD
                    vkey = 189;
                    break;
                case ".":       // VK_OEM_PERIOD     190 0xBE
                    vkey = 190;
                    break;
                // 字母
                case "a":       // 65 0x41
                    vkey = 65;
                    break;
                case "b":       // 66 0x42
                    vkey = 66;
                    break;
                case "c":       // 67 0x43
                    vkey = 67;
                    break;
                case "d":       // 68 0x44
                    vkey = 68;
                    break;
                case "e":       // 69 0x45
                    vkey = 69;
                    break;
                case "f":       // 70 0x46
                    vkey = 70;
                    break;
                case "g":       // 71 0x47
                    vkey = 71;
                    break;
                case "h":       // 72 0x48
                    vkey = 72;
                    break;
                case "i":       // 73 0x49
                    vkey = 73;
                    break;
                case "j":       // 74 0x4A
                    vkey = 74;
                    break;
                case "k":       // 75 0x4B
                    vkey = 75;
                    break;
                case "l":       // 76 0x4C
                    vkey = 76;
                    break;
                case "m":       // 77 0x4D
                    vkey = 77;
                    break;
                case "n":       // 78 0x4E
                    vkey = 78;
                    break;
                case "o":       // 79 0x4F
                    vkey = 79;
                    break;
                case "p":       // 80 0x50
                    vkey = 80;
                    break;
                case "q":       // 81 0x51
                    vkey = 81;
                    break;
                case "r":       // 82 0x52
                    vkey = 82;
                    break;
                case "s":       // 83 0x53
                    vkey = 83;
                    break;
                case "t":       // 84 0x54
                    vkey = 84;
                    break;
                case "u":       // 85 0x55
                    vkey = 85;
                    break;
                case "v":       // 86 0x56
                    vkey = 86;
                    break;
                case "w":       // 87 0x57
                    vkey = 87;
                    break;
                case "x":       // 88 0x58
                    vkey = 88;
                    break;
                case "y":       // 89 0x59
                    vkey = 89;
                    break;
                case "z":       // 90 0x5A
                    vkey = 90;
                    break;
                // 控制键
                case "enter":       // 13 0x0D
                    vkey = 13;
                    break;
                case "backspace":   // 8 0x08
                    vkey = 8;
                    break;
                case "tab":         // 9 0x09
                    vkey = 9;
                    break;
                case "clear":       // 12 0x0C
                    vkey = 12;
                    break;
                case "shift":       // 16 0x10
                    vkey = 16;
                    break;
                case "ctrl":        // 17 0x11
                    vkey = 17;
                    break;
                case "alt":         // 18 0x12
                    vkey = 18;
                    break;
                // Matched only as "caps lock" with a space; the "capslock" code is handled earlier
                // by ProcessKey through SetCapslock.
                case "caps lock":   // 20 0x14
                    vkey = 20;
                    break;
                case "esc":     // 27 0x1B
                    vkey = 27;
                    break;
                case " ":       // 32 0x20
                    vkey = 32;
                    break;
                case "del":     // 46 0x2E
                case "delete":
                    vkey = 46;
                    break;
            }

            return vkey;
        }
        /// <summary>
        /// The label's Tag holds the key code and must be non-null; the panel name is passed on so
        /// that ProcessKey can recognize money keys.
        /// </summary>
        protected void KeyClick(object sender, EventArgs e)
        {
            Label lbl = sender as Label;

            if (BeforeKeyPress != null && BeforeKeyPress(this, lbl, lbl.Tag.ToString())) return;

            this.ProcessKey(lbl.Tag.ToString(), lbl.Parent.Name);
        }
        /// <summary>
        /// Draws only keys whose style is None; image-styled keys rely on their panel's background
        /// image. While a key is pressed, its normal text color is saved in TagData and the click
        /// colors are used; once released, the saved color is put back.
        /// </summary>
        protected void KeyPaint(object sender, PaintEventArgs e)
        {
            Label lbl = sender as Label;
            Control panel = lbl.Parent;
            TagData panelTag = panel.Tag as TagData;
            int style = panelTag != null ? (int)panelTag.Style : 0;
            Color backColor = panelTag != null ? panelTag.BackColor : Color.Empty;
            string text = lbl.Text;

            if (panelTag != null && panelTag.IsClicking)
            {
                // The color is saved only while the label is not yet showing the click color, so
                // repeated paints during one press do not overwrite the saved color with the click
                // color.
                if (lbl.ForeColor != KeyClickForeColor) panelTag.ForeColor = lbl.ForeColor;
                backColor = KeyClickBackColor;
                lbl.ForeColor = KeyClickForeColor;
            }
            else if (lbl.ForeColor == KeyClickForeColor)
                lbl.ForeColor = panelTag.ForeColor;

            int borderit = this.KeyBorderIndent;

            // The drawing area is the key's client rectangle shrunk by KeyBorderIndent on every side. For
            // example, a 60x40 key with indent 3 gives a 54x34 rectangle at (3,3).
            Rectangle rect = new Rectangle(lbl.ClientRectangle.Left + borderit, lbl.ClientRectangle.Top + borderit, lbl.ClientRectangle.Width - 2 * borderit, lbl.ClientRectangle.Height - 2 * borderit);

            // Fill and content are drawn only when an explicit back color exists. The fill
            // rectangle is one pixel smaller so it stays inside the outline drawn on rect.
            if (style == (int)KeyBoardStyle.None && backColor != Color.Empty)
            {
                Rectangle rect1 = new Rectangle(rect.Left, rect.Top, rect.Width - 1, rect.Height - 1);
                BorderTool.FillArcArea(e.Graphics, rect1, backColor, this.BackColor, KeyBorderRadius);
                Graphics g = e.Graphics;
                g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;

                if (!string.IsNullOrEmpty(text))
                {
                    // Text is centered on the panel size, not the label's; for example, a 60-wide
                    // panel and 20-wide text give x = 20.
                    SizeF sf = g.MeasureString(lbl.Text, lbl.Font);
                    float x = (panel.Width - sf.Width) / 2;
                    float y = (panel.Height - sf.Height) / 2;
                    using (SolidBrush brush = new SolidBrush(lbl.ForeColor))
                    {
                        g.DrawString(lbl.Text, lbl.Font, brush, new PointF(x, y));
                    }
                }
                else if (lbl.Image != null)
                {
                    // Integer centering; for example, a 61-wide panel and a 24-wide image give x =
                    // 18.
                    Size sf = lbl.Image.Size;
                    int x = (panel.Width - sf.Width) / 2;
                    int y = (panel.Height - sf.Height) / 2;
                    Bitmap bitmap = GraphicsTool.GetTransparentBackgroundImage(lbl.Image as Bitmap);
                    g.DrawImage(bitmap, new PointF(x, y));
                }
            }

            // The outline is drawn for every None-style key, even one with no back color.
            if (style == (int)KeyBoardStyle.None)
                BorderTool.DrawArcBorder(e.Graphics, rect, this.KeyBorderColor, this.KeyBorderRadius, 1);
        }
        #endregion
        #region 处理按键
        /// <summary>
        /// Dispatches on the runtime type name, so a subclass of one of these types falls to the
        /// default case. A numeric box is reset to 0, and WinSelect has both its Text and Value
        /// cleared.
        /// </summary>
        private void ClearLinkControl()
        {
            Control c = this.LinkControl;
            if (c == null) c = this.ParentForm.ActiveControl;
            if (c == null) return;

            switch (c.GetType().Name)
            {
                case "NumericUpDownUC":
                    (c as Numeric.NumericUpDownUC).Value = 0;
                    break;
                case "TextBoxUC":
                    (c as TextBoxUC).Text = "";
                    break;
                case "TextBoxEx":
                    (c as TextBoxEx).Text = "";
                    break;
                case "WinSelect":
                    (c as SelectControl.WinSelect).Text = "";
                    (c as SelectControl.WinSelect).Value = "";
                    break;
                default:
                    c.Text = "";
                    break;
            }
        }
        /// <summary>
        /// Adds a money amount to the target. Empty text becomes the amount. Numeric text with no
        /// selection becomes the sum, so "20" plus 50 gives "70". Non-numeric text gets the amount
        /// appended, as in "abc" to "abc50". A selection is replaced by the amount.
        /// </summary>
        private void SetLinkControlMoney(decimal _val)
        {
            Control c = this.LinkControl;
            if (c == null) c = this.ParentForm.ActiveControl;
            if (c == null) return;

            TextBoxUC tub;
            TextBoxEx tex;
            SelectControl.WinSelect wsl;

            string cname = c.GetType().Name;
            switch (cname)
            {
                case "NumericUpDownUC":
                    (c as Numeric.NumericUpDownUC).Value += _val;
                    break;
                case "TextBoxUC":
                    tub = c as TextBoxUC;

                    if (string.IsNullOrEmpty(tub.TextBox.Text)) tub.Text = _val.ToString();
                    else
                    {
                        decimal valO;

                        if (string.IsNullOrEmpty(tub.TextBox.SelectedText))
                            if (decimal.TryParse(tub.Text, out valO))
                                tub.Text = (valO + _val).ToString();
                            else
                                tub.Text = tub.Text + _val.ToString();
                        else
                            tub.Text = _val.ToString();
                    }
                    break;
                case "TextBoxEx":
                    tex = c as TextBoxEx;
                    if (string.IsNullOrEmpty(tex.Text)) tex.Text = _val.ToString();
                    else
                    {
                        decimal valO;

                        if (string.IsNullOrEmpty(tex.SelectedText))
                            if (decimal.TryParse(tex.Text, out valO))
                                tex.Text = (valO + _val).ToString();
                            else
                                tex.Text = tex.Text + _val.ToString();
                        else
                            tex.Text = _val.ToString();
                    }
                    break;
                case "WinSelect":
                    wsl = c as SelectControl.WinSelect;
                    // The chained assignment sets Text first and then Value to the same string.
                    if (string.IsNullOrEmpty(wsl.Text)) wsl.Value = wsl.Text = _val.ToString();
                    else
                    {
                        decimal valO;

                        if (string.IsNullOrEmpty(wsl.TextBox.SelectedText))
                            if (decimal.TryParse(wsl.TextBox.Text, out valO))
                                wsl.TextBox.Text = (valO + _val).ToString();
                            else
                                wsl.TextBox.Text = wsl.TextBox.Text + _val.ToString();
                        else
                            wsl.Value = _val.ToString();
                    }
                    break;
                // Other controls have no selection handling; their text is always summed or
                // appended.
                default:
                    if (string.IsNullOrEmpty(c.Text)) c.Text = _val.ToString();
                    else
                    {
                        decimal valO;
                        if (decimal.TryParse(c.Text, out valO))
                            c.Text = (valO + _val).ToString();
                        else
                            c.Text = c.Text + _val.ToString();
                    }
                    break;
            }
        }
        /// <summary>
        /// Direct-edit delivery used when the setting is "SoftwareHandle": the key's text is
        /// written into the target at its caret. isNum is consulted only for the numeric box.
        /// </summary>
        private void KeybdEventSoftwareHandle(string _val)
        {
            Control c = this.LinkControl;
            if (c == null) c = this.ParentForm.ActiveControl;
            if (c == null) return;

            bool isNum = false;
            decimal val;
            if (decimal.TryParse(_val, out val))
                isNum = true;

            // Command keys get their action here, but the switch below still runs for every key
            // except Backspace, so the command text is also written into the control.
            switch (_val.ToLower())
            {
                case "collapse":
                    {
                        if (this.ParentForm != null && !this.IsDisabledHideKey) this.ParentForm.Visible = false;
                        break;
                    }
                case "del":
                case "delete":
                    {
                        ProcessLinkControlDel();
                        break;
                    }
                case "back":
                case "backspace":
                    {
                        // In this mode, backspace clears the whole text and returns before any
                        // text is written.
                        c.Text = ""; return;
                    }
                case "enter":
                case "confirm":
                    {
                        if (this.KeyBoardIcon != null) this.ParentForm.Visible = false;
                        break;
                    }
            }

            switch (c.GetType().Name)
            {
                case "NumericUpDownUC":
                    decimal joined;
                    // Digits are appended to the current value's string: 12 plus "3" gives 123,
                    // applied only when it does not exceed NumericBox.Maximum. Non-numeric keys
                    // and values over the maximum leave the value unchanged.
                    if (isNum && decimal.TryParse((c as Numeric.NumericUpDownUC).Value.ToString() + _val, out joined) && joined <= (c as Numeric.NumericUpDownUC).NumericBox.Maximum) (c as Numeric.NumericUpDownUC).Value = joined;

                    break;
                case "TextBoxUC":
                    TextBoxUC tub = c as TextBoxUC;

                    if (string.IsNullOrEmpty(tub.TextBox.Text))
                    {
                        // An empty box takes the key text, and the caret moves to its end.
                        tub.Text = _val.ToString();
                        tub.TextBox.SelectionStart = tub.Text.Length;
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(tub.TextBox.SelectedText))
                        {
                            if (tub.TextBox.SelectionStart == tub.Text.Length)
                            {
                                // IsTrimTailZero is set on the TextBoxUC only on this
                                // append-at-end path, just before the text changes.
                                tub.IsTrimTailZero = true;
                                tub.Text = tub.Text + _val.ToString();
                                tub.TextBox.SelectionStart = tub.Text.Length;
                            }
                            else
                            {
                                // Mid-text insert at the caret; for example, "13" with the caret
                                // at 1 and key "2" gives "123" with the caret at 2.
                                int idx = tub.TextBox.SelectionStart;
                                tub.Text = tub.Text.Insert(idx, _val.ToString());
                                tub.TextBox.SelectionStart = idx + 1;
                            }
                        }
                        else
                            tub.TextBox.SelectedText = _val.ToString();

                    }
                    break;
                case "TextBoxEx":
                    TextBoxEx tex = c as TextBoxEx;
                    if (string.IsNullOrEmpty(tex.Text))
                    {
                        tex.Text = _val.ToString();
                        tex.SelectionStart = tex.Text.Length;
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(tex.SelectedText))
                        {
                            if (tex.SelectionStart == tex.Text.Length)
                            {
                                tex.Text = tex.Text + _val.ToString();
                                tex.SelectionStart = tex.Text.Length;
                            }
                            else
                            {
                                int idx = tex.SelectionStart;
                                tex.Text = tex.Text.Insert(idx, _val.ToString());
                                tex.SelectionStart = idx + 1;
                            }
                        }
                        else
                            tex.SelectedText = _val.ToString();
                    }
                    break;
                case "WinSelect":
                    SelectControl.WinSelect wsl = c as SelectControl.WinSelect;
                    if (string.IsNullOrEmpty(wsl.Text))
                    {
                        wsl.Value = wsl.Text = _val.ToString();
                        wsl.TextBox.SelectionStart = wsl.Text.Length;

                    }
                    else
                    {
                        if (string.IsNullOrEmpty(wsl.TextBox.SelectedText))
                        {
                            if (wsl.TextBox.SelectionStart == wsl.TextBox.Text.Length)
                            {
                                wsl.TextBox.Text = wsl.TextBox.Text + _val.ToString();
                                wsl.TextBox.SelectionStart = wsl.TextBox.Text.Length;
                            }
                            else
                            {
                                int idx = wsl.TextBox.SelectionStart;
                                wsl.TextBox.Text = wsl.TextBox.Text.Insert(idx, _val.ToString());
                                wsl.TextBox.SelectionStart = idx + 1;
                            }
                        }
                        else
                            wsl.Value = _val.ToString();
                    }
                    break;
                default:
                    // Other controls always append at the end, whatever the caret position.
                    if (string.IsNullOrEmpty(c.Text)) c.Text = _val.ToString();
                    else
                        c.Text += _val.ToString();
                    break;
            }
        }
        /// <summary>
        /// Resolves the target to its inner TextBox or NumericUpDown. In "SoftwareHandle" mode a
        /// numeric box is reset to 0, and a text box loses its selection, or else the character
        /// before the caret. In the other modes Backspace is sent when the caret is at the end of
        /// the text, and Delete otherwise.
        /// </summary>
        private void ProcessLinkControlDel()
        {
            Control c = this.LinkControl;
            if (c == null) c = this.ParentForm.ActiveControl;
            if (c == null) return;

            TextBox tb = null;
            NumericUpDown nud = null;
            switch (c.GetType().Name)
            {
                case "NumericUpDown": nud = c as System.Windows.Forms.NumericUpDown; break;
                case "NumericUpDownUC": nud = (c as Numeric.NumericUpDownUC).NumericBox; break;
                case "TextBoxUC": tb = (c as TextBoxUC).TextBox; break;
                case "TextBoxEx": tb = c as TextBox; break;
                case "WinSelect": tb = (c as SelectControl.WinSelect).TextBox; break;
                case "TextBox": tb = c as TextBox; break;
                default: tb = c as TextBox; break;
            }

            bool flag = false;
            if (ConfigurationSettings.AppSettings.Get("SendKeys") == "SoftwareHandle")
            {
                if (nud != null) nud.Value = 0;

                if (tb != null && tb.Text.Length > 0)
                {
                    if (!string.IsNullOrEmpty(tb.SelectedText))
                    {
                        tb.Text = tb.Text.Remove(tb.SelectionStart, tb.SelectedText.Length);
                    }
                    else
                    {

                        if (tb.SelectionStart == tb.Text.Length)
                        {
                            // Caret at the end: "123" with the caret at 3 becomes "12" with the
                            // caret at 2.
                            tb.Text = tb.Text.Remove(tb.Text.Length - 1, 1);
                            tb.SelectionStart = tb.Text.Length;
                        }
                        else
                        {
                            // Caret in the middle deletes backwards; at position 0 nothing
                            // changes.
                            if (tb.SelectionStart > 0)
                            {
                                // Example: "123" with the caret at 1 becomes "23" with the caret
                                // at 0.
                                int idx = tb.SelectionStart - 1;
                                tb.Text = tb.Text.Remove(idx, 1);
                                tb.SelectionStart = idx;
                            }
                        }
                    }
                }

                flag = true;
            }
            else
            {
                if (tb != null && !string.IsNullOrEmpty(tb.Text) && tb.SelectionStart == tb.Text.Length)
                {
                    SendKeyCommand("Backspace");
                    flag = true;
                }
                // The numeric box's caret is read through Entity.GetValue with the member path
                // "TextBox.SelectionStart".
                if (nud != null && !string.IsNullOrEmpty(nud.Text) && Microsoft.Common.Entity.GetValue<int>(nud, "TextBox.SelectionStart") == nud.Text.Length)
                {
                    SendKeyCommand("Backspace");
                    flag = true;
                }
            }
            // The flag stays false only outside "SoftwareHandle" mode, when the caret is not at
            // the end of the text or no supported box was found.
            if (!flag) SendKeyCommand("Delete");
        }
        /// <summary>
        /// Hides an icon-launched keyboard first; in "SoftwareHandle" mode no key is sent at all.
        /// </summary>
        private void ProcessLinkControlEnter()
        {
            if (this.KeyBoardIcon != null) this.ParentForm.Visible = false;
            if (ConfigurationSettings.AppSettings.Get("SendKeys") != "SoftwareHandle")
            {
                if (this.IsEnterAsTab)
                    SendKeyCommand("Tab");
                else
                    SendKeyCommand("Enter");
            }
        }
        /// <summary>
        /// In "SoftwareHandle" mode a text box gets "-" appended, and a numeric box is negated
        /// unless it is already negative, so 5 becomes -5. In every other case the "-" key is sent.
        /// </summary>
        private void ProcessLinkControlNegative()
        {
            Control c = this.LinkControl;
            if (c == null) c = this.ParentForm.ActiveControl;
            if (c == null) return;

            TextBox tb = null;
            NumericUpDown nud = null;
            switch (c.GetType().Name)
            {
                case "NumericUpDown": nud = c as System.Windows.Forms.NumericUpDown; break;
                case "NumericUpDownUC": nud = (c as Numeric.NumericUpDownUC).NumericBox; break;
                case "TextBoxUC": tb = (c as TextBoxUC).TextBox; break;
                case "TextBoxEx": tb = c as TextBox; break;
                case "WinSelect": tb = (c as SelectControl.WinSelect).TextBox; break;
                case "TextBox": tb = c as TextBox; break;
                default: tb = c as TextBox; break;
            }

            bool flag = false;
            if (ConfigurationSettings.AppSettings.Get("SendKeys") == "SoftwareHandle")
            {
                string maxval = string.Empty;
                if (tb != null)
                {
                    flag = true;
                    tb.Text += "-";
                }
                else if (nud != null)
                {
                    maxval = nud.Value.ToString();
                    // A value that is already negative is left as it is, and nothing is sent.
                    if (maxval.StartsWith("-")) flag = true;
                    else
                    {
                        bool isNum = false;
                        decimal val;
                        if (decimal.TryParse(maxval, out val)) isNum = true;

                        if (isNum) nud.Value *= -1;
                        else tb.Text += "-";

                        flag = true;
                    }
                }
            }

            if (!flag) SendKeyCommand("-");
        }
        /// <summary>
        /// In "SoftwareHandle" mode a text box gets "." inserted at the caret; with the caret at 0
        /// in non-empty text, nothing is inserted. A numeric box sets the flag on both branches, so
        /// it is left unchanged and no "." is sent.
        /// </summary>
        private void ProcessLinkControlDecimalPoint()
        {
            Control c = this.LinkControl;
            if (c == null) c = this.ParentForm.ActiveControl;
            if (c == null) return;

            TextBox tb = null;
            NumericUpDown nud = null;
            switch (c.GetType().Name)
            {
                case "NumericUpDown": nud = c as System.Windows.Forms.NumericUpDown; break;
                case "NumericUpDownUC": nud = (c as Numeric.NumericUpDownUC).NumericBox; break;
                case "TextBoxUC": tb = (c as TextBoxUC).TextBox; break;
                case "TextBoxEx": tb = c as TextBox; break;
                case "WinSelect": tb = (c as SelectControl.WinSelect).TextBox; break;
                case "TextBox": tb = c as TextBox; break;
                default: tb = c as TextBox; break;
            }

            bool flag = false;
            if (ConfigurationSettings.AppSettings.Get("SendKeys") == "SoftwareHandle")
            {
                if (tb != null)
                {
                    flag = true;
                    // Caret at the end appends the point; "12" becomes "12." with the caret after
                    // it.
                    if (tb.SelectionStart == tb.Text.Length)
                    {
                        tb.Text += ".";
                        tb.SelectionStart = tb.Text.Length;
                    }
                    else
                    {
                        if (tb.SelectionStart > 0)
                        {
                            int idx = tb.SelectionStart;
                            tb.Text = tb.Text.Insert(idx, ".");
                            tb.SelectionStart = idx + 1;
                        }
                    }
                }
                else if (nud != null)
                {
                    string val1 = nud.Value.ToString();
                    if (val1.IndexOf('.') >= 0) flag = true;
                    else
                    {
                        flag = true;
                    }
                }
            }

            if (!flag) SendKeyCommand(".");
        }
        /// <summary>
        /// Caps state tracked by this control alone, separate from the system Caps Lock; it starts
        /// as false.
        /// </summary>
        private bool m_isLock;
        /// <summary>
        /// Needs a child named "tblcc" holding only TableLayoutPanels, one of them "tbl2"
        /// containing the panel "keyCAPSLOCK". Every cell must be a Panel whose first child is a
        /// Label with a string Tag, or the casts below fail.
        /// </summary>
        private void SetCapslock()
        {
            if (!this.Controls.ContainsKey("tblcc")) return;
            Control tblcc = this.Controls["tblcc"];

            m_isLock = !m_isLock;

            // The caps key's caption switches between two fixed texts according to the new state.
            tblcc.Controls["tbl2"].Controls["keyCAPSLOCK"].Controls[0].Text = m_isLock ? "小写" : "大写";

            List<TableLayoutPanel> list = new List<TableLayoutPanel>();
            foreach (TableLayoutPanel item in tblcc.Controls)
                list.Add(item);

            foreach (TableLayoutPanel item in list)
            {
                foreach (object panel in item.Controls)
                {
                    Label lbl = (panel as Panel).Controls[0] as Label;

                    string tag = lbl.Tag as string;
                    // Only one-character tags that fall in the a–z or A–Z ranges are treated as
                    // letters; digits and command codes are skipped.
                    if (tag.Length == 1 && ((tag.CompareTo("a") >= 0 && tag.CompareTo("z") <= 0) || (tag.CompareTo("A") >= 0 && tag.CompareTo("Z") <= 0)))
                    {
                        lbl.Text = m_isLock ? tag.ToUpper() : tag.ToLower();
                        // The Tag is updated along with the caption, so the code sent matches the
                        // case shown: "a" becomes "A" when locked.
                        lbl.Tag = lbl.Text;
                    }
                }
            }

            this.Refresh();
        }
        #endregion
        #region 组件
        /// <summary>
        /// Standard dispose: releases the component container, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Creates the component container and sets scaling to follow the font.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion
    }
}
