/*
 * Modal dialog for editing the remaining quantity of one sell-off item, with a numeric on-screen
 * keyboard and physical keys. Load wires the handlers and then fills the item name and current
 * quantity. Enter from either input path parses the text, writes the value back into the
 * SellOffData object it was given and closes with OK. Cancel or Escape closes without writing.
 */
using Microsoft.WinControls.Default;
using Microsoft.WinControls.Default.KeyBoard;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.SellOff;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.SellOff.SetQuantity
{
    public partial class FrmSetQuantity : Microsoft.WinControls.Base.FlatMaskBase
    {
        #region 初始化

        /// <summary>
        /// The object is changed in place, so after OK the caller reads the new RemainQuantity from
        /// the same instance it passed in.
        /// </summary>
        public FrmSetQuantity(SellOffData _sellOffData)
        {
            InitializeComponent();

            this.SellOffData = _sellOffData;
        }

        /// <summary>
        /// 沽清菜品
        /// </summary>
        public SellOffData SellOffData { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // InitFace must come first: it attaches TextChanged, so the quantity written in
            // InitData already resizes the box.
            this.InitFace();
            this.InitData();
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);

            // Runs on every activation, not just the first, so the caret stays hidden after
            // returning from another window.
            this.txtRemainQuantity.HideInputCursor();
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // ORs one extra bit into the extended style while keeping the base class's flags.
                cp.ExStyle |= 0x02000000;
                return cp;
            }
        }

        #endregion

        #region 事件处理

        /// <summary>
        /// KeyPreview set in InitFace lets the form see these keys before the focused text box.
        /// Escape only sets DialogResult, which closes a modal dialog.
        /// </summary>
        private void frm_keyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Return:
                    this.Confirm();
                    break;
                case Keys.Escape:
                    this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                    break;
            }
        }

        /// <summary>
        /// 按钮点击前置
        /// </summary>
        /// <param name="_keyboard"></param>
        /// <param name="_key"></param>
        private bool keyBoard_keyPress(KeyBoardBase _keyboard, object _key, string _keyCode)
        {
            // Returns true only for the enter, cancel and clear codes, and false for every other
            // key. In all cases focus goes back to the text box.
            bool retVal = false;

            switch (_keyCode)
            {
                case "enter":
                    retVal = true;
                    this.Confirm();
                    break;
                case "cancel":
                    retVal = true;
                    this.DialogResult = DialogResult.Cancel;
                    break;
                case "clear":
                    retVal = true;
                    this.txtRemainQuantity.SetText("");
                    break;
            }

            this.txtRemainQuantity.Focus();

            return retVal;
        }

        private void txtRemainQuantity_textChanged(object sender, EventArgs e)
        {
            //文本框自适应
            SizeF sf;
            using (Graphics g = this.CreateGraphics())
            {
                // The box is sized to its measured text. For example, a width of 30.7 becomes 30
                // by truncation, and the unit label is then placed 5 pixels inside the box's right
                // edge.
                sf = g.MeasureString(this.txtRemainQuantity.Text, this.txtRemainQuantity.Font);
            }
            this.txtRemainQuantity.Width = (int)sf.Width;

            this.lblUnit.Left = this.txtRemainQuantity.Left + this.txtRemainQuantity.Width - 5;
            this.txtRemainQuantity.HideInputCursor();
            this.txtRemainQuantity.Focus();
        }

        #endregion

        #region 数据处理

        private void InitFace()
        {
            this.KeyPreview = true;
            this.KeyDown += new KeyEventHandler(frm_keyDown);

            SysUIAssistor.SetKeyboardStyle(this.keyBoard, false);
            this.keyBoard.BeforeKeyPress = keyBoard_keyPress;

            this.txtRemainQuantity.IsSelectTextWhenEnter = true;
            this.txtRemainQuantity.TextBox.TextChanged += new System.EventHandler(this.txtRemainQuantity_textChanged);
        }

        private void InitData()
        {
            this.lblItemName.Text = this.SellOffData.ItemName;
            this.txtRemainQuantity.TextBox.Text = this.SellOffData.RemainQuantity.ToString();
        }

        private void Confirm()
        {
            decimal remainQuantity = 0;

            //默认为剩余数量
            if (!decimal.TryParse(this.txtRemainQuantity.Text.ToString(), out remainQuantity))
            {
                this.txtRemainQuantity.Focus();

                return;
            }

            this.SellOffData.RemainQuantity = remainQuantity;
            // The value is stored before DialogResult is set, so it is in place when the dialog
            // closes.
            this.DialogResult = DialogResult.OK;
        }

        #endregion

        private void FrmSetQuantity_Shown(object sender, EventArgs e)
        {
            // Focus is set on Shown as well, because focus set during Load can be lost before the
            // form is visible.
            this.txtRemainQuantity.Focus();
        }
    }
}
