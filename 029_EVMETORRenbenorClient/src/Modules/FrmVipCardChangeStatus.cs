/*
 * Looks up a member card by a typed or reader-supplied number, shows its details in read-only
 * boxes, and changes its status through four buttons that share one click handler. Every lookup
 * first passes the entered number through ReplaceFix with the header and footer system parameters
 * loaded in the constructor. The click handler picks a target status from the button caption,
 * stores it in Status, checks permission and the allowed transition, refreshes the display, and
 * then calls UpdateVipStatus. The refund decision depends on the balance shown on screen, so
 * GetVipCardInfo must run before it is read.
 */
using System;
using Global = EVMETOR.Renbenor.Common.Global;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.Modules
{
    public partial class FrmVipCardChangeStatus : FrmPopup
    {
        /// <summary>
        /// Holds the target status chosen by the last status button. The click handler writes it
        /// before any check and reads it in every later check.
        /// </summary>
        private CardStatus _status;
        public CardStatus Status
        {
            get {
                return _status;
            }
            set {
                _status = value;
            }
        }
        RMVipInfoBll _vipinfoBll = new RMVipInfoBll();
        Dictionary<string, string> _dicSys = new Dictionary<string, string>();
        public FrmVipCardChangeStatus()
        {
            InitializeComponent();
            // Loads the card number header and footer parameters for branch "000", each defaulting
            // to an empty string. Each lookup passes them to ReplaceFix.
            _dicSys = GCommonBll.GetSysParm("000", new string[] { "pos_vipcard_header", "pos_vipcard_footer" }, new string[] { "","" });
            // The IC read button works only when GReader.VipCardType is 1.
            btnGetIC.Enabled = GReader.VipCardType == 1;
        }

        private void FrmVipCardChangeStatus_Load(object sender, EventArgs e)
        {
            this.txtCardId.Focus();
        }

       private void btnSearch_Click(object sender, EventArgs e)
        {
            if (this.txtCardId.Text.Trim() != "")
            {
                GetVipCardInfo();
                return;
            }
            MsgBox.Show("请输入卡号!");
        }
        //读储值卡卡号
        private void btnGetIC_Click(object sender, EventArgs e)
        {
            // Goes through the same path as the F1 key by calling that handler directly with a
            // made-up F1 event.
            FrmValueCardRecharge_KeyDown(null, new KeyEventArgs(Keys.F1));
        }
        private void btnbtnStatusChange_Click(object sender, EventArgs e)
        {
            try
            {
                Button btn = sender as Button;
                // If the sender is not a Button, the click does nothing.
                if (btn == null)
                {
                    return;
                }
                // The first two characters of the caption choose the status. For example, "退卡(&T)"
                // gives "退卡" and so NowStopCard, the same as "作废". An unmatched caption leaves
                // Status at its previous value. A caption shorter than two characters throws, and
                // the catch below reports it.
                switch (btn.Text.Substring(0, 2))
                {
                    case "挂失":
                        Status = CardStatus.Lost;
                        break;
                    case "恢复":
                        Status = CardStatus.None;
                        break;
                    case "作废":
                        Status = CardStatus.NowStopCard;
                        break;
                    case "退卡":
                        Status = CardStatus.NowStopCard;
                        break;
                }

                // Status has already been changed at this point, even when permission is denied.
                if (!MenuModel.GrantEdit)
                {
                    MsgBox.Show("您没有编辑的权限！");
                    return;
                }


                if (this.txtCardId.Text.Trim() == "")
                {
                    MsgBox.Show("请输入卡号！");
                    return;
                }

                bool isBackAmt = false,isBackCard=false;
               

                //会员信息
                var fixedVipId = _vipinfoBll.ReplaceFix(this.txtCardId.Text.Trim(), _dicSys);

                var entity = _vipinfoBll.GetEntity(fixedVipId) as t_rm_vip_info;
                if (entity == null)
                {
                    MsgBox.Show("会员卡不存在！");
                    return;
                }
                entity.oper_id = Global.GOper.OperId;
                entity.branch_no = Global.GVar.BranchNo;
                // The display is refreshed for this card first; the balance is then read from the
                // on-screen text, not reloaded with the entity. The refund decision depends on that
                // displayed figure.
                GetVipCardInfo();
                entity.consum_amt = this.txtResidualAmt.Text.TryDec();

                // card_status is converted through decimal to int before it is compared with the
                // enum's int. For example, pressing 挂失 on a card that is already Lost stops here.
                if (Convert.ToDecimal(entity.card_status).ToInt() == Status.ToInt())
                {
                    MsgBox.Show(string.Format("会员卡已经是{0}状态！", StatusToString(Status)));
                    return;
                }
                // Lost can only be entered from None, and None (restore) can only be entered from
                // Lost.
                if ((Status == CardStatus.Lost) && (Convert.ToDecimal(entity.card_status).ToInt() != CardStatus.None.ToInt()))
                {
                    MsgBox.Show(string.Format("会员卡不是{0}状态，不能进行{1}操作！", StatusToString(CardStatus.None), StatusToString(Status)));
                    return;
                }
                if ((Status == CardStatus.None) && (Convert.ToDecimal(entity.card_status).ToInt() != CardStatus.Lost.ToInt()))
                {
                    MsgBox.Show(string.Format("会员卡不是{0}状态，不能进行{1}操作！", StatusToString(CardStatus.Lost), "恢复"));
                    return;
                }
                // 作废 and 退卡 share NowStopCard, so the caption is what separates a refund from a
                // plain void. A void has no status rule other than differing from its target.
                if (btn.Text.Contains("退卡"))
                {
                    if ((Status == CardStatus.NowStopCard) && (Convert.ToDecimal(entity.card_status).ToInt() != CardStatus.None.ToInt()))
                    {
                        MsgBox.Show(string.Format("会员卡不是{0}状态，不能进行{1}操作！", StatusToString(CardStatus.None), "退卡"));
                        return;
                    }
                    if (MsgBox.ShowYesNo("退卡后该卡号将作废，不可恢复，是否确认退卡？") == DialogResult.No)
                    {
                        return;
                    }
                    // The money refund question is asked only when the displayed balance is above
                    // zero. If the answer is No, the card is still returned without a refund.
                    if ((entity.consum_amt.GetValueOrDefault() > 0) && (MsgBox.ShowYesNo("退卡时是否退金额？") == DialogResult.Yes))
                    {
                        isBackAmt = true;
                    }

                    isBackCard = true;
                }
                string msg = "";

                // msg carries the reason for a failure. On success the boxes are reloaded so they
                // show the new status.
                if (_vipinfoBll.UpdateVipStatus(entity, Status, isBackCard, isBackAmt, "0", out msg))
                {
                    MsgBox.Show("操作成功！");
                    GetVipCardInfo();
                }
                else
                {
                    MsgBox.Show("操作失败，" + msg + "！");
                    return;
                }

            }
            catch (Exception ex)
            {
                // Any exception, from lookup or update alike, ends as a message box and leaves the
                // form open.
                MsgBox.Show("操作异常！\n" + ex.Message);
            }
        }

        private void txtCardId_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter searches only when the box holds more than whitespace.
            if (e.KeyCode == Keys.Enter && this.txtCardId.Text.Trim() != "")
            {
                btnSearch_Click(null, null);
            }
        }
        private void FrmValueCardRecharge_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.F1)
            {
                this.txtCardId.Focus();
                this.txtCardId.SelectAll();
                // The reader's result replaces whatever was typed, and the lookup runs only if the
                // reader returned a non-blank number.
                this.txtCardId.Text = GReader.GetCardID();
                if (this.txtCardId.Text.Trim() != string.Empty)
                {
                    GetVipCardInfo();
                }
            }
        }


        private void GetVipCardInfo()
        {
            //会员信息
            var fixedVipId = _vipinfoBll.ReplaceFix(this.txtCardId.Text.Trim(), _dicSys);

            DataTable dtVip = _vipinfoBll.GetCardVipInfo(fixedVipId.Trim());
            // When no row comes back, the boxes keep the values of the previous card.
            if (dtVip.Rows.Count  == 0)
            {
                MsgBox.Show("会员卡不存在!");
                return;
            }
            this.txtCard.Text = dtVip.Rows[0]["card_id"].ToString().Trim();
            this.txtCardFlow.Text = dtVip.Rows[0]["card_no"].ToString().Trim();
            this.txtCardName.Text = dtVip.Rows[0]["vip_name"].ToString().Trim();
            // The credential label caption comes from the VIPCREDENTIALS column plus a colon,
            // replacing the default caption.
            this.lblCredential.Text = dtVip.Rows[0]["VIPCREDENTIALS"] + ":";
            this.txtSocialId.Text = dtVip.Rows[0]["social_id"].ToString().Trim();
            this.txttel.Text = dtVip.Rows[0]["mobile"].ToString().Trim();
            // Points shown are accumulated minus deducted, e.g. ralvibex_num 500 and dec_num 120 show
            // 380.
            this.txtRalvibexNum.Text = (dtVip.Rows[0]["ralvibex_num"].ToString().TryDec() - dtVip.Rows[0]["dec_num"].ToString().TryDec()).ToString(Global.GVar.AmountFormat);
            // The balance column goes through Decrypt before it is parsed and formatted with
            // AmountFormat.
            this.txtResidualAmt.Text = (_vipinfoBll.Decrypt(dtVip.Rows[0]["residual_amt"].ToString()).TryDec()).ToString(Global.GVar.AmountFormat);
            this.txtCardStatus.Text = GPubClass.GetCardStatusByFlag(dtVip.Rows[0]["card_status"].ToString().Trim());         
        }

        /// <summary>
        /// Turns a status into the caption used in messages. Any status not listed here gives an
        /// empty string.
        /// </summary>
        private string StatusToString(CardStatus status)
        {
            string result = string.Empty;
            if (status == CardStatus.BlackName)
            {
                result = "黑名单";
            }
            else if (status == CardStatus.Lost)
            {
                result = "挂失";
            }
            else if (status == CardStatus.None)
            {
                result = "正常";
            }
            else if (status == CardStatus.NowStopCard)
            {
                result = "作废";
            }
            return result;
        }

    }
}
