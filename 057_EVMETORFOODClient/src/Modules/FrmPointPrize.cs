/*
 * Looks up a member card and adds reward points to it. The card ID comes from txtCardId, either
 * typed or filled by GReader on F1 or the IC button, and is normalized with ReplaceFix using the
 * header and footer parameters loaded in the constructor. The card is then fetched branch-scoped
 * or globally depending on _isUseVipInJM. GetVipCardInfo fills the read-only display fields, while
 * btnPointPrize_Click re-fetches the entity, validates it, saves through AddScore and refreshes
 * the display.
 */
using System;
using FrmPopup = EVMETOR.FOOD.Client.FormBase.FrmPopup;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Drawing.Text;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.BLL;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Client.Common;

namespace EVMETOR.FOOD.Client.Modules
{
    public partial class FrmPointPrize : FrmPopup
    {
        RMVipInfoBll _vipinfoBll = new RMVipInfoBll();
        /// <summary>
        /// Holds pos_vipcard_header and pos_vipcard_footer, both defaulting to empty, and is passed
        /// to every ReplaceFix call so lookup and award normalize the card ID the same way.
        /// </summary>
        Dictionary<string, string> _dicSys = new Dictionary<string, string>(); //参数信息
        /// <summary>
        /// "0" selects the global lookups; only "1" or "2" switches both the display lookup and the
        /// award lookup to the branch-scoped calls, which also receive this mode.
        /// </summary>
        string _isUseVipInJM = "0";

        public FrmPointPrize()
        {
            InitializeComponent();
            _dicSys = GCommonBll.GetSysParm("000", new string[] { "pos_vipcard_header", "pos_vipcard_footer" }, new string[] { "", "" });
            // Only this button depends on VipCardType being 1; the F1 handler itself does not
            // check it.
            btnGetIC.Enabled = GReader.VipCardType == 1;

            //赠分是否通过解码器解的卡 1解码器 2读写器
            string a = GCommonBll.GetSysParm("000", "UseVipInJM", "0");
            // Any other value, empty included, leaves the default "0".
            if (!string.IsNullOrEmpty(a) && a.Equals("1"))
            {
                _isUseVipInJM = "1";
            }
            if (!string.IsNullOrEmpty(a) && a.Equals("2"))
            {
                _isUseVipInJM = "2";
            }
        }


        /// <summary>
        /// 查询会员卡基本信息
        /// </summary>
        private void GetVipCardInfo()
        {
            // Callers only reach here with non-empty text, either checked directly or, on F1, by
            // testing the reader's result.
            string strCardId = _vipinfoBll.ReplaceFix(txtCardId.Text.Trim(), _dicSys);
            DataTable dtVip = new DataTable();
            if (_isUseVipInJM.Equals("1") || _isUseVipInJM.Equals("2"))
            {
                dtVip = _vipinfoBll.GetCardVipInfoInBranch(strCardId, AppInfo.BranchNo, _isUseVipInJM);
            }
            else
            {
                dtVip = _vipinfoBll.GetCardVipInfo(strCardId);
            }
            // Returning here leaves the fields from any previous card on screen.
            if (dtVip.Rows.Count == 0)
            {
                MsgBox.Show("该会员卡不存在!");
                return;
            }

            // Clearing the input here means the later Leave event sees empty text and does not
            // query again.
            if (dtVip.Rows[0]["ralvibex_flag"].ToString() != "1")
            {
                MsgBox.Show("该卡类型不积分!");
                txtCardId.Text = "";
                return;
            }
            txtCard.Text = dtVip.Rows[0]["card_id"].ToString().Trim();
            txtCardFlow.Text = dtVip.Rows[0]["card_no"].ToString().Trim();
            txtCardName.Text = dtVip.Rows[0]["vip_name"].ToString().Trim();
            // The label caption is replaced by the card's credential type, so it can differ from
            // the designer text.
            lblCredential.Text = dtVip.Rows[0]["VIPCREDENTIALS"].ToString()+":";
            txtSocialId.Text = dtVip.Rows[0]["social_id"].ToString().Trim();
            txttel.Text = dtVip.Rows[0]["mobile"].ToString().Trim();
            // Shown points are accrued minus deducted, so 500 ralvibex_num with 120 dec_num shows 380.
            txtRalvibexNum.Text = (dtVip.Rows[0]["ralvibex_num"].ToString().TryDec() - dtVip.Rows[0]["dec_num"].ToString().TryDec()).ToString(GVar.AmountFormat);
            // residual_amt is stored encrypted and is decrypted before being parsed and formatted.
            txtResidualAmt.Text = _vipinfoBll.Decrypt(dtVip.Rows[0]["residual_amt"].ToString()).TryDec().ToString(GVar.AmountFormat);
            txtCardStatus.Text = GPubClass.GetCardStatusByFlag(dtVip.Rows[0]["card_status"].ToString().Trim());
        }


        private void btnSearch_Click(object sender, EventArgs e)
        {
            if (txtCardId.Text.Trim() != "")
            {
                GetVipCardInfo();
            }
            else
            {
                MsgBox.Show("请输入卡号!");
            }
        }

        /// <summary>
        /// Enter, Leave and the search button all run the same lookup, so pressing Enter and then
        /// tabbing away queries the card twice.
        /// </summary>
        private void txtCardNo_Leave(object sender, EventArgs e)
        {
            if (txtCardId.Text.Trim() != "")
            {
                GetVipCardInfo();
            }
        }

        private void txtCardNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && txtCardId.Text.Trim() != "")
            {
                GetVipCardInfo();
            }
        }


        private void btnPointPrize_Click(object sender, EventArgs e)
        {
            try
            {
                // The permission check runs before any input validation or database access.
                if (!MenuModel.GrantEdit)
                {
                    MsgBox.Show("您没有编辑的权限！");
                    return;
                }

                if (txtCardId.Text.Trim() == "")
                {
                    MsgBox.Show("请输入会员ID!");
                    return;
                }
                if (txtPointValue.Text.Trim() == "")
                {
                    MsgBox.Show("请输入本次奖励积分!");
                    return;
                }
                // Zero passes; only values below zero are rejected here.
                if (txtPointValue.Text.Trim().TryDec() < 0)
                {
                    MsgBox.Show("奖励积分不能为负值!");
                    return;
                }
                // The entity is re-read from the current input rather than taken from the
                // displayed fields, so it reflects the text in txtCardId at the moment of the
                // click.
                string strCardId = _vipinfoBll.ReplaceFix(txtCardId.Text.Trim(), _dicSys);
                t_rm_vip_info ent;
                if (_isUseVipInJM.Equals("1") || _isUseVipInJM.Equals("2"))
                {
                    ent = _vipinfoBll.GetEntityInBranch(strCardId, AppInfo.BranchNo, _isUseVipInJM) as t_rm_vip_info;
                }
                else
                {
                    ent = _vipinfoBll.GetEntity(strCardId) as t_rm_vip_info;
                }
                if (ent == null)
                {
                    MsgBox.Show("该会员卡不存在!");
                    return;
                }
                // Only status 0 passes; a status that cannot be converted to a decimal throws and
                // is reported by the catch.
                if (Convert.ToDecimal(ent.card_status) != 0)
                {
                    MsgBox.Show("该会员卡状态不正常,不能进行积分奖励!");
                    return;
                }
                // The current time must fall between the start and end dates; an end date of
                // yesterday fails the second test.
                if ((ent.vip_start_date > DateTime.Now) || (ent.vip_end_date < DateTime.Now))
                {
                    MsgBox.Show("该会员卡已过期!");
                    return;
                }
                // A null use_num passes; only a set value of zero or less blocks the award.
                if (ent.use_num <= 0 && ent.use_num != null)
                {
                    MsgBox.Show("会员卡限用次数小于或等于零，不允许进行积分奖励操作!");
                    return;
                }
                // The normalized ID, current branch and operator overwrite the fetched values
                // before saving.
                ent.card_id = strCardId;
                ent.branch_no = GVar.BranchNo;
                ent.oper_id = GOper.OperId;
                ent.memo = txtRemark.Text.Trim();
                ent.ralvibex_num = ent.ralvibex_num + decimal.Parse(txtPointValue.Text);
                // now_ralvibex_num grows by the same amount as ralvibex_num. decimal.Parse throws on
                // non-numeric text, and the catch below reports it.
                ent.now_ralvibex_num = ent.now_ralvibex_num + decimal.Parse(txtPointValue.Text);

                // The limit is checked after adding, so 99999990 plus 20 gives 100000010 and is
                // refused; the changed entity is discarded because AddScore is never reached.
                if (ent.ralvibex_num > (decimal)99999999.99)
                {
                    MsgBox.Show("会员积分总和超过积分最大限度99999999.99!");
                    return;
                }
                string strMsg = "";
                // AddScore receives both the already-updated entity and the award amount; any
                // positive return counts as success, and strMsg is not shown.
                bool isSuccess = _vipinfoBll.AddScore(ent, decimal.Parse(txtPointValue.Text), out strMsg) > 0;
                if (isSuccess)
                {
                    MsgBox.Show("积分奖励成功!");
                    // Re-reading the card shows the new balance as stored.
                    GetVipCardInfo();
                }
                else
                {
                    MsgBox.Show("积分奖励失败!");
                }
            }
            catch (Exception ex)
            {
                MsgBox.Show("操作异常！\n" + ex.Message);
            }
        }

        private void FrmPointPrize_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set in the designer, so the form sees F1 even while a child control
            // has focus.
            if (e.KeyData == Keys.F1)
            {
                txtCardId.Focus();
                txtCardId.SelectAll();
                // The reader's result replaces whatever was typed; an empty result skips the
                // lookup.
                this.txtCardId.Text = GReader.GetCardID();
                if (this.txtCardId.Text != string.Empty)
                {
                    this.GetVipCardInfo();
                }
            }
        }

        private void btnGetIC_Click(object sender, EventArgs e)
        {
            // The button reuses the F1 path, passing a null sender, which that handler never
            // reads.
            FrmPointPrize_KeyDown(null, new KeyEventArgs(Keys.F1));
        }
    }
}
