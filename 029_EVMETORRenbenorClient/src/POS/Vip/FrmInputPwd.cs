/*
 * Asks the user for a password that the caller supplies, typed on the keyboard or on the on-screen
 * number pad. IsValid becomes true only when Enter is pressed on a match.
 */
using System;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.POS.Bll;
using EVMETOR.Renbenor.Common;
using System.Xml.XPath;

namespace EVMETOR.Renbenor.Client.POS.Vip
{
    public partial class FrmInputPwd : EVMETOR.FOOD.Base.FrmChild
    {
        /// <summary>
        /// Stays false unless a matching Enter set it, so closing the form any other way reads as
        /// invalid.
        /// </summary>
        private bool _isValid;

        public bool IsValid
        {
            get { return _isValid; }
        }

        private string _strPwd=string.Empty;

        public FrmInputPwd(string strPwd)
        {
            InitializeComponent();
            _strPwd = strPwd;
            NKey.ControlFocus = txtCardPwd;
        }

        private void txtCardId_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Only the typed text is trimmed: input " 1234 " matches a stored "1234", but a
                // stored password with surrounding spaces never matches.
                if (_strPwd == txtCardPwd.Text.Trim())
                {
                    _isValid = true;
                    this.Close();
                }
                else
                {
                    MsgBox.Show("输入密码不正确,请重新输入！");
                    // Selecting the wrong entry lets the next keypress replace it instead of
                    // appending.
                    txtCardPwd.SelectAll();
                    txtCardPwd.Focus();
                }
            }
        }

        public void ChangeTitle(string tit)
        {
            this.lbTitle.Text = tit;
        }
    }
}
