using System;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.WinControls.Default.KeyBoard
{
    /// <summary>
    /// 数字键盘：与称重键盘相同的 4×4 布局（7 8 9 - / 4 5 6 删除 / 1 2 3 清除 / . 0 00 确定），
    /// 每个键是名为 "key…" 的面板里一个 Tag 为命令码的标签，按键由 KeyBoardBase 处理。
    /// </summary>
    public class KeyBoardNumeric : KeyBoardBase
    {
        protected TableLayoutPanel tbl;
        public Label ksub;
        public Label kenter;
        public Label kdelete;
        public Label kclear;

        public KeyBoardNumeric()
        {
            this.tbl = new TableLayoutPanel();
            this.tbl.Dock = DockStyle.Fill;
            this.tbl.Margin = new Padding(0);
            this.tbl.Name = "tbl";
            this.tbl.ColumnCount = 4 + ExtraColumns;
            this.tbl.RowCount = 4;
            for (int i = 0; i < this.tbl.ColumnCount; i++)
                this.tbl.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F / this.tbl.ColumnCount));
            for (int i = 0; i < 4; i++)
                this.tbl.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            this.SuspendLayout();
            this.tbl.SuspendLayout();

            AddKey("key7", "k7", "7", "7", 0, 0);
            AddKey("key8", "k8", "8", "8", 1, 0);
            AddKey("key9", "k9", "9", "9", 2, 0);
            ksub = AddKey("keySub", "ksub", "-", "-", 3, 0);
            AddKey("key4", "k4", "4", "4", 0, 1);
            AddKey("key5", "k5", "5", "5", 1, 1);
            AddKey("key6", "k6", "6", "6", 2, 1);
            kdelete = AddKey("keyDelete", "kdelete", "删除", "delete", 3, 1);
            AddKey("key1", "k1", "1", "1", 0, 2);
            AddKey("key2", "k2", "2", "2", 1, 2);
            AddKey("key3", "k3", "3", "3", 2, 2);
            kclear = AddKey("keyClear", "kclear", "清除", "clear", 3, 2);
            AddKey("keyDot", "kDot", ".", ".", 0, 3);
            AddKey("key0", "k0", "0", "0", 1, 3);
            AddKey("key00", "k00", "00", "00", 2, 3);
            kenter = AddKey("keyEnter", "kenter", "确定", "enter", 3, 3);
            AddExtraKeys();

            this.Controls.Add(this.tbl);
            this.Size = new Size(358 + 90 * ExtraColumns, 283);
            this.tbl.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 布局右侧另加的列数
        /// </summary>
        protected virtual int ExtraColumns
        {
            get { return 0; }
        }

        /// <summary>
        /// 在另加的列中放键
        /// </summary>
        protected virtual void AddExtraKeys()
        {
        }

        /// <summary>
        /// 在表格的 (_col, _row) 放一个键：面板 _panelName 里一个标签 _labelName
        /// </summary>
        protected Label AddKey(string _panelName, string _labelName, string _text, string _code, int _col, int _row)
        {
            Panel panel = new Panel();
            panel.Name = _panelName;
            panel.Dock = DockStyle.Fill;
            panel.Margin = new Padding(0);
            panel.BackgroundImageLayout = ImageLayout.Stretch;

            Label label = new Label();
            label.Name = _labelName;
            label.Text = _text;
            label.Tag = _code;
            label.Dock = DockStyle.Fill;
            label.BackColor = Color.Transparent;
            label.Cursor = Cursors.Hand;
            label.TextAlign = ContentAlignment.MiddleCenter;
            label.Click += key_click;
            label.Paint += key_paint;
            label.MouseDown += key_mouseDown;
            label.MouseUp += key_mouseUp;

            panel.Controls.Add(label);
            this.tbl.Controls.Add(panel, _col, _row);
            return label;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            RefreshFace();
        }

        private void key_click(object sender, EventArgs e)
        {
            this.KeyClick(sender, e);
        }

        private void key_paint(object sender, PaintEventArgs e)
        {
            this.KeyPaint(sender, e);
        }

        private void key_mouseDown(object sender, MouseEventArgs e)
        {
            this.keyMouseDown(sender, e);
        }

        private void key_mouseUp(object sender, MouseEventArgs e)
        {
            this.keyMouseUp(sender, e);
        }

        public override void RefreshFace()
        {
            tbl.BackColor = this.BackColor;
            foreach (Control cl in tbl.Controls)
            {
                if (cl is Panel && cl.Name.Length > 3 && cl.Name.Substring(0, 3) == "key")
                {
                    Panel keyPanel = cl as Panel;
                    KeyBoardStyle style = keyPanel.Tag == null ? KeyStyle : ((TagData)keyPanel.Tag).Style;
                    Color backColor = keyPanel.Tag == null ? KeyBackColor : ((TagData)keyPanel.Tag).BackColor;
                    keyPanel.Margin = new Padding(KeySpace);

                    switch (keyPanel.Name.ToLower())
                    {
                        case "keydelete":
                            style = KeyDeleteStyle;
                            keyPanel.ForeColor = KeyDeleteForeColor;
                            keyPanel.Tag = new TagData { Style = style, BackColor = KeyDeleteBackColor };
                            break;

                        case "keyenter":
                            style = KeyConfirmStyle;
                            keyPanel.ForeColor = KeyConfirmForeColor;
                            keyPanel.Tag = new TagData { Style = style, BackColor = KeyConfirmBackColor };
                            break;

                        default:
                            if (!RefreshExtraKey(keyPanel, ref style))
                                keyPanel.Tag = new TagData { Style = style, BackColor = backColor };
                            break;
                    }
                    SetKeyStyle(keyPanel, style);
                }
            }
        }

        /// <summary>
        /// 另加的键的样式；返回 true 表示已处理
        /// </summary>
        protected virtual bool RefreshExtraKey(Panel _keyPanel, ref KeyBoardStyle _style)
        {
            return false;
        }
    }

    /// <summary>
    /// 金额键盘：数字键盘右侧加一列快捷金额键（面板名含 "keym"，Tag 为金额），
    /// 按下时把金额填入关联控件。
    /// </summary>
    public class KeyBoardMoney : KeyBoardNumeric
    {
        private static readonly int[] s_amounts = { 10, 20, 50, 100 };

        public KeyBoardStyle KeyMoneyStyle { get; set; } = KeyBoardStyle.None;

        public Color KeyMoneyForeColor { get; set; } = Color.Black;

        public Color KeyMoneyBackColor { get; set; } = Color.White;

        protected override int ExtraColumns
        {
            get { return 1; }
        }

        protected override void AddExtraKeys()
        {
            for (int i = 0; i < s_amounts.Length; i++)
            {
                string amount = s_amounts[i].ToString();
                AddKey("keym" + amount, "km" + amount, "¥" + amount, amount, 4, i);
            }
        }

        protected override bool RefreshExtraKey(Panel _keyPanel, ref KeyBoardStyle _style)
        {
            if (_keyPanel.Name.IndexOf("keym") < 0) return false;
            _style = KeyMoneyStyle;
            _keyPanel.ForeColor = KeyMoneyForeColor;
            _keyPanel.Tag = new TagData { Style = _style, BackColor = KeyMoneyBackColor };
            return true;
        }
    }

    /// <summary>
    /// 默认键盘（KeyBoarType.Default）：数字键盘的布局。
    /// </summary>
    public class KeyBoardDefault : KeyBoardNumeric
    {
    }
}
