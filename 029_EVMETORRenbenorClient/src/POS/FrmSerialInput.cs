/*
 * Shows a serial-number entry dialog with a text box and an on-screen numeric keypad. The caller
 * can preload a value through the constructor. After OK, the caller reads the trimmed entry from
 * RetSerialNo.
 */
using FrmChild = EVMETOR.FOOD.Base.FrmChild;
using System;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.POS.FrmBase;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Client.POS.Bll;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;

namespace EVMETOR.Renbenor.Client.POS
{
    public partial class FrmSerialInput : FrmChild
    {
        private string _retSerialNo = string.Empty;
        /// <summary>
        /// This stays empty until OK is pressed. It holds the text as it was at that moment, not
        /// later edits.
        /// </summary>
        public string RetSerialNo
        {
            get { return _retSerialNo; }
        }

        public FrmSerialInput()
        {
            InitializeComponent();

        }

        public FrmSerialInput(string serialNo)
        {
            InitializeComponent();
            txtCardId.Text = serialNo;
        }
        private void FrmSerialInput_Load(object sender, EventArgs e)
        {
            // Points the keypad at the text box so its key presses land there, then gives the box
            // focus.
            this.NKey.ControlFocus = txtCardId;
            this.txtCardId.Focus();
        }

        private void FrmSerialInput_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter takes the same path as clicking OK, so the value is captured either way.
            if (e.KeyData == Keys.Return)
            {
                this.btnOK_Click(sender, e);
            }
        }

        protected override void btnOK_Click(object sender, EventArgs e)
        {
            // The value is captured before the base handler runs, with surrounding spaces removed:
            // " 123 " becomes "123".
            this._retSerialNo = this.txtCardId.Text.Trim();
            base.btnOK_Click(sender, e);
        }
    }
}
