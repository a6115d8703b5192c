/*
 * Lets the cashier identify a member card, either typed or read from an IC card reader, and hands
 * the validated member record back through RetVipInfo. Enter looks up what was typed, F1 or the
 * read button pulls a number from the reader, and either path ends by passing the match to
 * VipBll.CheckVipValid with this form's branch number. The form closes only when that check
 * passes. On a failed check the result is set back to null and the form stays open. A 500 ms timer
 * clears the text box in keyboard-input mode so that a partial entry does not linger.
 */
using FrmChild = EVMETOR.FOOD.Base.FrmChild;
using System;
using Global = EVMETOR.Renbenor.Common.Global;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Client.POS.FrmBase;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Client.POS.Bll.Base;
using EVMETOR.Renbenor.Model;
using System.Data;

namespace EVMETOR.Renbenor.Client.POS.Vip
{
    public partial class FrmInputVip : FrmChild
    {
        /// <summary>
        /// One VipBll instance serves every lookup in the form: the list search, the single-record
        /// fetch, the validity check and the existence test.
        /// </summary>
        VipBll _vipBll = new VipBll();
        /// <summary>
        /// Set just before CheckVipValid and reset to null when that check fails, so it is non-null
        /// only after a card has passed validation.
        /// </summary>
        private t_rm_vip_info _retVipInfo = null;
        /// <summary>
        /// Branch number supplied by the caller. It is passed to every CheckVipValid call together
        /// with the global usage range.
        /// </summary>
        private string _branchNo = string.Empty;
        public t_rm_vip_info RetVipInfo
        {
            get { return _retVipInfo; }
        }
        /// <summary>
        /// The branch number must be given here because the validity check depends on it and there
        /// is no other way to set it.
        /// </summary>
        public FrmInputVip(string branchNo)
        {
            InitializeComponent();
            this._branchNo = branchNo;
        }
        private void FrmInputVip_Load(object sender, EventArgs e)
        {
            // When the global setting asks for it, the card number is masked as it is typed.
            this.txtCardId.UseSystemPasswordChar = Global.GVip.IsVipNoInvisible;
            // The on-screen numeric keypad types into the card number box.
            this.NKey.ControlFocus = this.txtCardId;
            this.txtCardId.Focus();
            if (Global.GVip.IsVipKeyInput)
            {
                // With keyboard input on and card type 1, the box is made read-only, so the number
                // can only arrive through the reader path (F1 or the read button).
                if (Global.GVip.VipCardType == 1)//如果键盘输入，并且卡类型IC卡
                {
                    this.txtCardId.ReadOnly = true;
                }
            }
            // The reader button only works for card type 1. Pressing F1 with any other type shows
            // a message instead.
            this.btnGetIC.Enabled = (Global.GVip.VipCardType == 1);
            // The first tick comes 500 ms after load and clears the box if keyboard input is on.
            this.timer1.Start();           
            //支持读取磁条卡
            if (EVMETOR.Renbenor.Common.Global.GVip.IsMLVipM1)
            {
                this.txtCardId.Size = new System.Drawing.Size(185, 32);
                // The text box is narrowed to make room for the convert button, and both buttons
                // are placed 1 px after the element before them. With the text box at X=16 and
                // width 185, the read button lands at 202 and, being 41 wide, the convert button
                // lands at 244.
                this.btnGetIC.Location = new System.Drawing.Point(this.txtCardId.Location.X + this.txtCardId.Size.Width + 1, this.btnGetIC.Location.Y);
                this.btnConvert.Location = new System.Drawing.Point(this.btnGetIC.Location.X + this.btnGetIC.Size.Width + 1, this.btnGetIC.Location.Y);
                this.btnConvert.Visible = true;
            }
        }
        private void FrmInputVip_KeyDown(object sender, KeyEventArgs e)
        {           
            // F1 discards whatever was typed and takes the number from the reader instead.
            if (e.KeyData == Keys.F1)//读取实体卡号
            {
                this.txtCardId.Text = string.Empty;
                if (Global.GVip.VipCardType == 1)
                {
                    string ICCard = GFunc.GetCardID();	// get IC Card
                    this.txtCardId.Text = ICCard.Trim();
                    // An empty read stops here with a prompt. The trimmed value has already been
                    // written into the box.
                    if (ICCard == string.Empty)
                    {
                        MsgBox.Show("请输入会员卡！");
                        return;
                    }
                    string msgStr = string.Empty;
                    GConn.CheckDbConnect();
                    // Search by card number, using a fuzzy match when IsVipSelLike is set. Unlike
                    // the Enter path, F1 takes the first matching row even when several match.
                    DataTable dt = _vipBll.GetVipInfoList(ICCard, Global.GVip.IsVipSelLike);
                    if (dt.Rows.Count > 0)
                    {
                        ICCard = dt.Rows[0]["card_id"].ToString().Trim();

                        if (SIString.TryStr(ICCard) != string.Empty && SIString.TryStr(ICCard).Trim() != string.Empty)
                        {
                            this._retVipInfo = this._vipBll.GetVipInfo(ICCard);
                            // A failed check clears the result, shows the reason, and selects the
                            // text so the next input replaces it.
                            if (!_vipBll.CheckVipValid(this._retVipInfo, ref msgStr, Global.GVip.vip_used_range, this._branchNo))
                            {
                                this._retVipInfo = null;
                                MsgBox.Show(msgStr);
                                this.txtCardId.SelectAll();
                                return;
                            }
                            this.Close();
                        }
                    }
                    else
                    {
                        // No row matched and the card is unknown, so the number read is reported
                        // as invalid.
                        if ((dt == null || dt.Rows.Count < 1) && !_vipBll.VipExist(ICCard))//输入无效的会员卡或实体卡
                        {
                            MsgBox.Show("未输入有效会员卡号,请重新输入！");
                            this.txtCardId.Focus();
                            this.txtCardId.SelectAll();
                            return;
                        }
                    }
                }
                else
                {
                    MsgBox.Show("会员卡类型必须为IC卡才可使用读卡器！");
                    this.txtCardId.SelectAll();
                    return;
                }
            }
            else if (e.KeyData == Keys.F2)
            {
                // F2 only triggers conversion when the IsMLVipM1 mode is on, the same condition
                // that makes the convert button visible.
                if (EVMETOR.Renbenor.Common.Global.GVip.IsMLVipM1)
                {
                    btnConvert_Click(null, null);
                }
            }
            else if (e.KeyData == Keys.Enter)
            {
                GConn.CheckDbConnect();
                string cardId = this.txtCardId.Text.Trim();
                // Input longer than 20 characters is cut to its first 20. For example, a
                // 25-character string keeps characters 1 to 20.
                if (cardId.Length > 20)
                {
                    cardId = cardId.Substring(0, 20);
                }
                if (cardId == string.Empty)
                {
                    MsgBox.Show("请输入会员卡！");
                    return;
                }
                // The number is passed through GFunc.ReplaceFix before the database search.
                cardId = GFunc.ReplaceFix(cardId);
                DataTable dt = _vipBll.GetVipInfoList(cardId, Global.GVip.IsVipSelLike);

                // Several matches open a picker. Closing it without a selection returns with no
                // result and leaves this form open.
                if (dt.Rows.Count > 1)
                {
                    //会员列表
                    using (FrmVipList fVip = new FrmVipList(cardId))
                    {
                        fVip.IsInputVip = true;
                        fVip.ShowDialog();
                        if (fVip.SelectRow == null) return;
                        cardId = SIString.TryStr(fVip.SelectRow.Cells["card_id"].Value).Trim();
                    }
                    this._retVipInfo = _vipBll.GetVipInfo(cardId);
                    string msgStr = string.Empty;
                    if (!_vipBll.CheckVipValid(this._retVipInfo, ref msgStr, Global.GVip.vip_used_range, this._branchNo))
                    {
                        this._retVipInfo = null;
                        MsgBox.Show(msgStr);
                        this.txtCardId.SelectAll();
                        return;
                    }
                    this.Close();
                }
                else
                {
                    // Exactly one match is validated directly.
                    if (dt.Rows.Count > 0)
                    {
                        cardId = dt.Rows[0]["card_id"].ToString().Trim();

                        if (SIString.TryStr(cardId) != string.Empty && SIString.TryStr(cardId).Trim() != string.Empty)
                        {
                            this._retVipInfo = _vipBll.GetVipInfo(cardId);
                            string msgStr = string.Empty;
                            if (!_vipBll.CheckVipValid(this._retVipInfo, ref msgStr, Global.GVip.vip_used_range, this._branchNo))
                            {
                                this._retVipInfo = null;
                                MsgBox.Show(msgStr);
                                this.txtCardId.SelectAll();
                                return;
                            }
                            this.Close();
                        }
                    }
                    else
                    {
                        // With no match, the box is cleared and the message depends on VipExist:
                        // an unknown card is called invalid, while a known card is reported as
                        // outside its validity period.
                        if (dt == null || dt.Rows.Count < 1)
                        {
                            if (!_vipBll.VipExist(cardId))//输入无效的会员卡或实体卡
                            {
                                this.txtCardId.Text = string.Empty;
                                MsgBox.Show("未输入有效会员卡号,请重新输入！");
                                this.txtCardId.SelectAll();
                                return;
                            }
                            else
                            {
                                this.txtCardId.Text = string.Empty;
                                MsgBox.Show("会员卡不在有效期内！");
                                this.txtCardId.SelectAll();
                                return;
                            }
                        }
                    }
                }
            }
            else if (e.KeyData == Keys.Escape)
            {
                // Escape closes without validating anything, so RetVipInfo stays null unless a
                // card already passed.
                this.Close();
            }
        }
        private void txtCardId_KeyPress(object sender, KeyPressEventArgs e)
        {
        }
        /// <summary>
        /// 读取IC卡
        /// </summary>
        private void btnGetIC_Click(object sender, EventArgs e)
        {
            // The read button reuses the F1 branch, so both paths behave the same.
            this.FrmInputVip_KeyDown(null, new KeyEventArgs(Keys.F1));
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // The timer is one-shot. It disables itself on its first tick and is re-armed only
            // when the text goes from empty to one character.
            timer1.Enabled = false;
            if (Global.GVip.IsVipKeyInput)
            {
                this.txtCardId.Text = string.Empty;
            }
        }

        private void txtCardId_TextChanged(object sender, EventArgs e)
        {
            // Typing the first character starts the 500 ms window, and the tick then clears the
            // box in keyboard-input mode. So a full number has to be entered and confirmed with
            // Enter within 500 ms of its first character. Emptying the box cancels the pending
            // clear.
            if (this.txtCardId.Text.Length == 1)
            {
                timer1.Enabled = true; 
            }
            else if (this.txtCardId.Text.Length==0)
            {
                timer1.Enabled = false;
            }
        }

        private void btnConvert_Click(object sender, EventArgs e)
        {
            // Disabling the button while the conversion runs stops a second click or an F2 press
            // from starting it again.
            if (!this.btnConvert.Enabled) return;
            this.btnConvert.Enabled = false;

            GFunc.ConvertLFM1CardToZM();

            this.btnConvert.Enabled = true;
        }
   }
}
