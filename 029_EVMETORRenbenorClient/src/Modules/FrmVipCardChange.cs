/*
 * Swaps a member card for another one: the operator enters or reads the old and new card IDs,
 * GetVipCardInfo shows the old card's details, and btnChangeCard_Click checks both cards before
 * asking _vipinfoBll.Change_Card to move the old balance onto the new card. Every typed or read ID
 * is passed through ReplaceFix with the header and footer parameters in _dicSys before a lookup.
 * F1, routed through the form's KeyDown because KeyPreview is on, fills whichever ID box has focus
 * from GReader. The two read buttons reuse that F1 path.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using System.Data;

namespace EVMETOR.Renbenor.Client.Modules
{
    public partial class FrmVipCardChange : EVMETOR.Renbenor.Client.FormBase.FrmPopup
    {
        RMVipInfoBll _vipinfoBll = new RMVipInfoBll();
        /// <summary>
        /// Filled once in the constructor and used by every ReplaceFix call, so it must be loaded
        /// before any ID is resolved.
        /// </summary>
        Dictionary<string, string> _dicSys = new Dictionary<string, string>();
        public FrmVipCardChange()
        {
            InitializeComponent();
            // Both parameters default to an empty string when they are not set.
            this._dicSys = GCommonBll.GetSysParm("000", new string[] { "pos_vipcard_header", "pos_vipcard_footer" }, new string[] { string.Empty, string.Empty });
            // When VipCardType is 1, the old-card read button is enabled and the new ID box is
            // read-only, so the new ID can only come from the reader through F1 or btnReadnew.
            this.btnGetIC.Enabled = GReader.VipCardType == 1;
            if (GReader.VipCardType == 1)
            {
                this.txtCardNewNo.ReadOnly = true;
            }
            else
            {
                this.txtCardNewNo.ReadOnly = false;
            }
        }
        /// <summary>
        /// Looks up the old card from txtCardNo and fills the read-only panel; if no row comes back
        /// it shows a message and leaves the panel as it was.
        /// </summary>
        private void GetVipCardInfo()
        {
            string _cardid = _vipinfoBll.ReplaceFix(this.txtCardNo.Text.Trim(), this._dicSys);
            DataTable dt = _vipinfoBll.GetCardVipInfo(_cardid.Trim());
            if (dt.Rows.Count == 0)
            {
                MsgBox.Show("原卡不存在!");
                return;
            }
            this.txtCard.Text = dt.Rows[0]["card_id"].ToString().Trim();
            this.txtCardFlow.Text = dt.Rows[0]["card_no"].ToString().Trim();
            this.txtCardName.Text = dt.Rows[0]["vip_name"].ToString().Trim();
            // The credential label takes its caption from the row, so its text changes with each
            // card shown.
            this.lblCredential.Text = dt.Rows[0]["VIPCREDENTIALS"].ToString()+":";
            this.txtSocialId.Text = dt.Rows[0]["social_id"].ToString().Trim();
            this.txttel.Text = dt.Rows[0]["mobile"].ToString().Trim();
            // Shown points are ralvibex_num minus dec_num, for example 120 - 20 gives 100,
            // formatted with GVar.AmountFormat.
            this.txtRalvibexNum.Text = (SIString.TryDec(dt.Rows[0]["ralvibex_num"].ToString()) - SIString.TryDec(dt.Rows[0]["dec_num"].ToString())).ToString(GVar.AmountFormat);
            // The stored balance is encrypted and is decrypted before it is formatted.
            this.txtResidualAmt.Text = SIString.TryDec(_vipinfoBll.Decrypt(dt.Rows[0]["residual_amt"].ToString())).ToString(GVar.AmountFormat);
            this.txtCardStatus.Text = GPubClass.GetCardStatusByFlag(dt.Rows[0]["card_status"].ToString().Trim());
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            if (this.txtCardNo.Text.Trim() != "")
            {
                GetVipCardInfo();
            }
            else
            {
                MsgBox.Show("请输入卡号!");
            }

        }

        /// <summary>
        /// Resolves the typed new ID in place when focus leaves, so an ID read through F1 is also
        /// resolved here.
        /// </summary>
        private void txtCardNewNo_Leave(object sender, EventArgs e)
        {
            if (this.txtCardNewNo.Text.Trim() != "")
            {
                string card_id = _vipinfoBll.ReplaceFix(this.txtCardNewNo.Text.Trim(), this._dicSys);
                this.txtCardNewNo.Text = card_id;
            }
        }

        private void txtCardNewNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (this.txtCardNewNo.Text.Trim() != "")
                {
                    string card_id = _vipinfoBll.ReplaceFix(this.txtCardNewNo.Text.Trim(), this._dicSys);
                    this.txtCardNewNo.Text = card_id;
                }
            }
        }

        private void txtCardNo_Leave(object sender, EventArgs e)
        {
            if (this.txtCardNo.Text.Trim() != "")
            {
                GetVipCardInfo();
            }
        }

        private void txtCardNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (this.txtCardNo.Text.Trim() != "")
                {
                    GetVipCardInfo();
                }
            }
        }

        /// <summary>
        /// Checks run in order: edit permission, both IDs present, raw texts differ, old card
        /// exists and has status 0, new card exists, is a different card and has status 0, and the
        /// new card's end date is not before today. Only then are balances merged and Change_Card
        /// called.
        /// </summary>
        private void btnChangeCard_Click(object sender, EventArgs e)
        {
            try
            {
                if (!MenuModel.GrantEdit)
                {
                    MsgBox.Show("您没有编辑的权限！");
                    return;
                }
                if (this.txtCardNo.Text.Trim() == "")
                {
                    MsgBox.Show("请输入旧卡卡号");
                    return;
                }

                if (this.txtCardNewNo.Text.Trim() == "")
                {
                    MsgBox.Show("请输入新卡卡号");
                    return;
                }

                // Compares the raw texts only; the card_id check further down catches two
                // different texts that resolve to the same card.
                if (this.txtCardNo.Text.Trim() == this.txtCardNewNo.Text.Trim())
                {
                    MsgBox.Show("新旧卡不能是同一张卡");
                    return;
                }

                string _cardid = _vipinfoBll.ReplaceFix(this.txtCardNo.Text.Trim(), this._dicSys);
                t_rm_vip_info oldCardEntity = _vipinfoBll.GetEntity(_cardid) as t_rm_vip_info;
                if (oldCardEntity == null)
                {
                    MsgBox.Show("原卡不存在");
                    return;
                }

                // card_status is converted through decimal, so a value such as "0.0" also passes,
                // and a non-numeric value throws into the outer catch.
                if ((int)Convert.ToDecimal(oldCardEntity.card_status) != 0)
                {
                    MsgBox.Show("原卡状态不正常,不能换卡!");
                    return;
                }

                string _cardidNew = _vipinfoBll.ReplaceFix(this.txtCardNewNo.Text.Trim(), this._dicSys);
                t_rm_vip_info newCardEntity = _vipinfoBll.GetEntity(_cardidNew) as t_rm_vip_info;
                if (newCardEntity == null)
                {
                    MsgBox.Show("新卡不存在");
                    return;
                }
                if (oldCardEntity.card_id == newCardEntity.card_id)
                {
                    MsgBox.Show("新旧卡不能是同一张卡");
                    return;
                }
                if ((int)Convert.ToDecimal(newCardEntity.card_status) != 0)
                {
                    MsgBox.Show("新卡状态不正常,不能换卡!");
                    return;
                }

                #region//如果新卡过期 则不允许转卡
                //如果新卡过期 则不允许转卡
                if (newCardEntity.sav_end_date.Value.Date < DateTime.Now.Date)
                {
                    MsgBox.Show("新卡不在有效期,不能换卡!");
                    return;
                }
                //解密两个卡的余额 然后相加 将相加后的值加密
                decimal oldCardBalance = Convert.ToDecimal(SIEncrypt.Decrypt(oldCardEntity.residual_amt));
                decimal newCardBalance = Convert.ToDecimal(SIEncrypt.Decrypt(newCardEntity.residual_amt));

                newCardBalance = oldCardBalance + newCardBalance;
                newCardEntity.residual_amt = SIEncrypt.Encrypt(newCardBalance.ToString());

                // The old card's memo is set to an encrypted zero and passed to Change_Card with
                // the new card's merged balance.
                oldCardEntity.memo = SIEncrypt.Encrypt((0).ToString());
                oldCardEntity.oper_id = GOper.OperId;
                oldCardEntity.branch_no = GVar.BranchNo;
                oldCardEntity.save_amt = oldCardBalance / 10000;
                #endregion

                int count;
                try
                {
                    // A count above zero is taken as success; a zero or negative count shows a
                    // failure message and nothing else changes.
                    count = _vipinfoBll.Change_Card(oldCardEntity.card_id, newCardEntity.card_id, oldCardEntity.branch_no, oldCardEntity.oper_id, oldCardEntity.save_amt.Value, newCardEntity.residual_amt, oldCardEntity.memo);
                    if (count > 0)
                    {

                        // On Yes the old card's data is moved and both boxes keep their IDs; on No
                        // the new card's ID replaces the old one in txtCardNo and the new ID box
                        // is cleared.
                        if (DialogResult.Yes == MsgBox.ShowYesNo("换卡成功！是否转移旧卡资料到新卡？"))
                        {

                            _vipinfoBll.Change_Card_TransData(oldCardEntity.card_id, newCardEntity.card_id);
                            MsgBox.Show("转移成功！");

                        }
                        else
                        {
                            this.txtCardNo.Text = newCardEntity.card_id;
                            this.txtCardNewNo.Text = string.Empty;
                        }
                    }
                    else
                    {
                        MsgBox.Show("换卡失败！");
                        return;
                    }
                }
                catch(Exception exp)
                {
                    MsgBox.Show(string.Format("换卡异常:{0}",exp.Message));
                    return;
                }

            }
            catch (Exception ex)
            {
                MsgBox.Show("操作异常！\n" + ex.Message);
            }
        }

        /// <summary>
        /// F1 does nothing unless one of the two ID boxes has focus. A read into the old box loads
        /// the card details right away when the result is not empty. A read into the new box only
        /// sets the text, and ReplaceFix runs when focus leaves that box.
        /// </summary>
        private void FrmVipCardChange_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.F1)
            {
                if (txtCardNo.Focused)
                {
                    txtCardNo.Focus();
                    txtCardNo.SelectAll();
                    txtCardNo.Text = GReader.GetCardID();
                    if (txtCardNo.Text != string.Empty)
                    {
                        GetVipCardInfo();
                    }
                }
                else if (txtCardNewNo.Focused)
                {
                    txtCardNewNo.Focus();
                    txtCardNewNo.SelectAll();
                    txtCardNewNo.Text = GReader.GetCardID();
                }
            }

        }

        /// <summary>
        /// Focus is set first so that the F1 handler's Focused check picks txtCardNo; the sender is
        /// null because the handler does not use it.
        /// </summary>
        private void btnGetIC_Click(object sender, EventArgs e)
        {
            this.txtCardNo.Focus();
            this.FrmVipCardChange_KeyDown(null, new KeyEventArgs(Keys.F1));
        }

        private void btnReadnew_Click(object sender, EventArgs e)
        {
            this.txtCardNewNo.Focus();
            this.FrmVipCardChange_KeyDown(null, new KeyEventArgs(Keys.F1));
        }
    }
}
