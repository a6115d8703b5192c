/*
 * Runs a member card change at the till, moving an old card's stored balance onto a new card. The
 * constructor reads the card header and footer parameters and the UseVipInJM mode, and every
 * lookup first passes the typed number through ReplaceFix with those parameters. It then queries
 * either branch-scoped or global data, depending on the mode. GetVipCardInfo fills the read-only
 * panel for the old card, and btnChangeCard_Click validates both cards, merges the balances and
 * calls GetNewCard. The F1 handler reads a card ID from the reader into whichever number box has
 * focus, and the two read buttons set that focus before calling it.
 */
using System;
using FrmPopup = EVMETOR.FOOD.Client.FormBase.FrmPopup;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.ExControls;

namespace EVMETOR.FOOD.Client.Modules
{
    /// <summary>
    /// 换卡。
    /// 2011-3-26 增加读取硬件所配置盘古卡号、IC卡的功能，直接按下F1
    /// </summary>
    public partial class FrmVipCardChange : FrmPopup
    {
        /// <summary>
        /// One business object serves every lookup, number normalisation, balance decryption and
        /// the card change itself.
        /// </summary>
        private RMVipInfoBll _vipinfoBll = new RMVipInfoBll();
        /// <summary>
        /// Holds the pos_vipcard_header and pos_vipcard_footer values and is handed to every
        /// ReplaceFix call, so old and new numbers are normalised the same way.
        /// </summary>
        private Dictionary<string, string> _dicSys = new Dictionary<string, string>();
        /// <summary>
        /// Only "1" or "2" switches lookups to the branch-scoped calls with AppInfo.BranchNo; any
        /// other state keeps the global lookups.
        /// </summary>
        private string _isUseVipInJM = "0";//是否启用集盟会员：0：不启用，1：启用本品牌发行的会员卡，2：启用本集盟发行的会员卡

        public FrmVipCardChange()
        {
            InitializeComponent();

            //读取参数
            _dicSys = GCommonBll.GetSysParm("000", new string[] { "pos_vipcard_header", "pos_vipcard_footer" },
               new string[] { string.Empty, string.Empty });

            //是否启用集盟会员
            string useVipInJM = GCommonBll.GetSysParm("000", "UseVipInJM", "0");
            // The two checks are independent and at most one can match; null, empty or any other
            // value leaves the default "0".
            if (!string.IsNullOrEmpty(useVipInJM) && useVipInJM.Equals("1"))
            {
                _isUseVipInJM = "1";
            }
            if (!string.IsNullOrEmpty(useVipInJM) && useVipInJM.Equals("2"))
            {
                _isUseVipInJM = "2";
            }

            //2011-3-26增加判断盘古卡的类型，如果是，控制ic读卡按钮的enable
            if (GReader.VipCardType == 1)
            {
                // The old-card read button is enabled only when the reader's card type is 1, and
                // btnReadnew is not touched here. The F1 handler does not check the card type.
                btnGetIC.Enabled = true;
            }
            else
            {
                btnGetIC.Enabled = false;
            }
        }

        /// <summary>
        /// 获得换卡的会员
        /// </summary>
        private void GetVipCardInfo()
        {
            // The old card is looked up by its normalised number, and only the first returned row
            // is shown.
            string txtCardNoTemp = _vipinfoBll.ReplaceFix(txtCardNo.Text.Trim(), _dicSys);

            DataTable dt;
            if (_isUseVipInJM.Equals("1") || _isUseVipInJM.Equals("2"))
            {
                dt = _vipinfoBll.GetCardVipInfoInBranch(txtCardNoTemp.Trim(), AppInfo.BranchNo, _isUseVipInJM);
            }
            else
            {
                dt = _vipinfoBll.GetCardVipInfo(txtCardNoTemp.Trim());
            }
            // With no match the panel keeps whatever an earlier lookup put in it.
            if (dt.Rows.Count == 0)
            {
                MsgBox.Show("原卡不存在!");
                return;
            }

            txtCard.Text = dt.Rows[0]["card_id"].ToString().Trim();
            txtCardFlow.Text = dt.Rows[0]["card_no"].ToString().Trim();
            txtCardName.Text = dt.Rows[0]["vip_name"].ToString().Trim();
            // The credential label is replaced by the credential type name from the row, followed
            // by a colon.
            lblCredential.Text = dt.Rows[0]["VIPCREDENTIALS"].ToString() + ":";
            txtSocialId.Text = dt.Rows[0]["social_id"].ToString().Trim();
            txttel.Text = dt.Rows[0]["mobile"].ToString().Trim();

            // Points shown are accumulated minus deducted. For example, ralvibex_num 300 and dec_num
            // 120 show 180.
            txtRalvibexNum.Text = (SIString.TryDec(dt.Rows[0]["ralvibex_num"].ToString()) - SIString.TryDec(dt.Rows[0]["dec_num"].ToString())).ToString(GVar.AmountFormat);
            // The balance column is decrypted through the business object before it is parsed and
            // formatted.
            txtResidualAmt.Text = SIString.TryDec(_vipinfoBll.Decrypt(dt.Rows[0]["residual_amt"].ToString())).ToString(GVar.AmountFormat);
            // The raw status flag is turned into display text by GPubClass.
            txtCardStatus.Text = GPubClass.GetCardStatusByFlag(dt.Rows[0]["card_status"].ToString().Trim());
        }

        #region 控件事件

        private void btnSearch_Click(object sender, EventArgs e)
        {
            // A blank or whitespace-only number only shows a prompt and runs no query.
            if (this.txtCardNo.Text.Trim() != "")
            {
                GetVipCardInfo();
            }
            else { MsgBox.Show("请输入卡号!"); return; }
        }

        private void txtCardNewNo_Leave(object sender, EventArgs e)
        {
            //新卡去掉不起控制作用的括号，以便在这个地方用的ReplaceFix()方法直接处理，以便在回车时才能真正截号，而非直接输入进去了
            if (this.txtCardNewNo.Text.Trim() != "")
            {
                string txtCardNoTemp = _vipinfoBll.ReplaceFix(txtCardNewNo.Text.Trim(), _dicSys);
                txtCardNewNo.Text = txtCardNoTemp;
            }
        }

        /// <summary>
        /// Enter normalises the new number in place, just as leaving the box does, so the box shows
        /// the number the change will use.
        /// </summary>
        private void txtCardNewNo_KeyDown(object sender, KeyEventArgs e)
        {
            //新卡去掉不起控制作用的括号，以便在这个地方用的ReplaceFix()方法直接处理，以便在回车时才能真正截号，而非直接输入进去了
            if (e.KeyCode == Keys.Return && this.txtCardNewNo.Text.Trim() != "")
            {
                string txtCardNoTemp = _vipinfoBll.ReplaceFix(txtCardNewNo.Text.Trim(), _dicSys);
                txtCardNewNo.Text = txtCardNoTemp;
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
            // Enter runs the old-card lookup only when the box holds non-blank text.
            if (e.KeyCode == Keys.Return && this.txtCardNo.Text.Trim() != "")
            {
                GetVipCardInfo();
            }
        }

        private void btnChangeCard_Click(object sender, EventArgs e)
        {
            try
            {
                // Checks run in a fixed order: permission, both numbers present, raw numbers
                // differ, then the database checks. Each failure shows a message and stops.
                if (MenuModel.GrantEdit == false)
                {
                    EVMETOR.Renbenor.Common.MsgBox.Show("您没有编辑的权限！");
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
                // This compares the raw typed text; the card_id check below also catches two
                // different inputs that resolve to the same card.
                if (this.txtCardNo.Text.Trim() == this.txtCardNewNo.Text.Trim())
                {
                    MsgBox.Show("新旧卡不能是同一张卡");
                    return;
                }

                string txtCardNoTemp = _vipinfoBll.ReplaceFix(txtCardNo.Text.Trim(), _dicSys);
                t_rm_vip_info enOldInfo;
                if (_isUseVipInJM == "1" || _isUseVipInJM == "2")
                {
                    enOldInfo = _vipinfoBll.GetEntityInBranch(txtCardNoTemp, AppInfo.BranchNo, _isUseVipInJM) as t_rm_vip_info;
                }
                else
                {
                    enOldInfo = _vipinfoBll.GetEntity(txtCardNoTemp) as t_rm_vip_info;
                }
                if (enOldInfo == null) { MsgBox.Show("原卡不存在"); return; }
                // Both cards must have card_status 0, and the old card is checked before the new
                // one is even looked up.
                if (Convert.ToDecimal(enOldInfo.card_status) != 0) { MsgBox.Show("原卡状态不正常,不能换卡!"); return; }

                string txtNewCardNoTemp = _vipinfoBll.ReplaceFix(txtCardNewNo.Text.Trim(), _dicSys);
                t_rm_vip_info enNewInfo;
                if (_isUseVipInJM == "1" || _isUseVipInJM == "2")
                {
                    enNewInfo = _vipinfoBll.GetEntityInBranch(txtNewCardNoTemp, AppInfo.BranchNo, _isUseVipInJM) as t_rm_vip_info;
                }
                else
                {
                    enNewInfo = _vipinfoBll.GetEntity(txtNewCardNoTemp) as t_rm_vip_info;
                }
                if (enNewInfo == null) { MsgBox.Show("新卡不存在"); return; }
                if (enOldInfo.card_id == enNewInfo.card_id) { MsgBox.Show("新旧卡不能是同一张卡"); return; }
                if (Convert.ToDecimal(enNewInfo.card_status) != 0) { MsgBox.Show("新卡状态不正常,不能换卡!"); return; }
                // The new card's end date is compared with the current local time, so a card
                // expiring earlier today is refused.
                if (enNewInfo.vip_end_date < DateTime.Now) { MsgBox.Show("新卡不在有效期,不能换卡!"); return; }

                bool blDeclineFlag = false;  //是否在换卡的时候把旧卡分币给新卡
                string oldSavingFlag = _vipinfoBll.GetVipSavingflag(enOldInfo.card_type);
                string newSavingFlag = _vipinfoBll.GetVipSavingflag(enNewInfo.card_type);
                // Balance sharing is enabled only when both card types report saving flag "1"; the
                // flag goes to GetNewCard.
                if (oldSavingFlag == "1" && newSavingFlag == "1")
                {
                    blDeclineFlag = true; //旧卡和新卡都是储值卡的时候可以进行分币
                }
                decimal resFlagOld = Convert.ToDecimal(SIEncrypt.Decrypt(enOldInfo.residual_amt));

                decimal resFlagNew = Convert.ToDecimal(SIEncrypt.Decrypt(enNewInfo.residual_amt));

                // The new card gets the sum of both decrypted balances whatever blDeclineFlag is;
                // for example, old 50 and new 20 give the new card 70, stored encrypted again.
                resFlagNew = resFlagOld + resFlagNew;
                enNewInfo.residual_amt = SIEncrypt.Encrypt(resFlagNew.ToString());

                enOldInfo.memo = SIEncrypt.Encrypt(0.ToString());
                enOldInfo.oper_id = GOper.OperId;
                enOldInfo.branch_no = GVar.BranchNo;
                // For example, an old balance of 50000 gives save_amt 5.
                enOldInfo.save_amt = resFlagOld / 10000;

                string msg = "";
                // GetNewCard reports success as its result and explains any failure through msg,
                // which is shown in the failure branch.
                if (_vipinfoBll.GetNewCard(enOldInfo, enNewInfo, blDeclineFlag, out msg))
                {
                    DialogResult dr = MsgBox.ShowYesNo("换卡成功,新卡ID为[" + enNewInfo.card_id + "]!是否将旧卡资料复制到新卡?");
                    if (dr == DialogResult.Yes)
                    {
                        if (_vipinfoBll.CopyOldCardInfoToNewCard(enOldInfo.card_id, enNewInfo.card_id))
                        {
                            EVMETOR.Renbenor.Common.MsgBox.Show("资料复制成功!");
                        }
                        else
                        {
                            EVMETOR.Renbenor.Common.MsgBox.Show("资料复制失败!");
                        }
                    }
                    // Reloads using the old-card box text, so the panel shows the old card as it
                    // is after the change.
                    GetVipCardInfo();
                }
                else
                {
                    EVMETOR.Renbenor.Common.MsgBox.Show("操作失败," + msg + "！");
                    return;
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a failed Convert on a decrypted balance, is caught here
                // and shown as a message.
                EVMETOR.Renbenor.Common.MsgBox.Show("操作异常！\n" + ex.Message);
            }
        }

        /// <summary>
        /// 控制F1从刷卡器读取卡号
        /// </summary>
        private void FrmVipCardChange_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyData must equal F1 exactly, so F1 pressed with a modifier key is ignored.
            if (e.KeyData == Keys.F1) //读取IC卡
            {
                if (txtCardNo.Focused)//会员卡ID
                {
                    this.txtCardNo.Focus();
                    this.txtCardNo.SelectAll();
                    // The reader result replaces the box text, and a lookup runs only when that
                    // result is not empty.
                    this.txtCardNo.Text = GReader.GetCardID();
                    if (this.txtCardNo.Text != string.Empty)
                    {
                        this.GetVipCardInfo();
                    }
                }
                else if (txtCardNewNo.Focused)
                {
                    this.txtCardNewNo.Focus();
                    this.txtCardNewNo.SelectAll();
                    // The new card is only filled in; it is not looked up until the change is
                    // made.
                    this.txtCardNewNo.Text = GReader.GetCardID();
                }
            }
        }
        /// <summary>
        /// 读原卡
        /// </summary>
        private void btnGetIC_Click(object sender, EventArgs e)
        {
            // Focus must be set first because the handler acts only on the focused box and
            // otherwise does nothing.
            this.txtCardNo.Focus();
            FrmVipCardChange_KeyDown(null, new KeyEventArgs(Keys.F1));
        }
        /// <summary>
        /// 读新卡
        /// </summary>
        private void btnReadnew_Click(object sender, EventArgs e)
        {
            // Sets focus to the new-card box so the shared F1 handler fills that box instead of
            // the old-card box.
            this.txtCardNewNo.Focus();
            FrmVipCardChange_KeyDown(null, new KeyEventArgs(Keys.F1));
        }
        #endregion
    }
}
