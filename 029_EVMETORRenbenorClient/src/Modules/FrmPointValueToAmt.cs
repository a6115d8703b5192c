/*
 * Runs a points-to-stored-value conversion for one member card. A lookup (search button, Enter in
 * the member ID box, leaving that box, or an IC card read by F1 or the read button) calls
 * GetVipCardInfo, which fills the read-only panel, the two hidden card-type flag boxes and a
 * default points amount. btnConvert_Click then reloads the card as an entity, checks it against
 * the rate and the card's state, computes the new encrypted balance and hands everything to
 * ScoreToSaveAmt. Every handler re-reads the rate parameters vip_to_savamt_accu and
 * vip_to_savamt_amt from system settings, so a change takes effect on the next lookup or
 * conversion.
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

namespace EVMETOR.Renbenor.Client.Modules
{
    /// <summary>
    /// 积分兑换储值
    /// </summary>
    public partial class FrmPointValueToAmt : Client.FormBase.FrmPopup
    {

        public FrmPointValueToAmt()
        {
            InitializeComponent();
            // The header and footer parameters loaded here, with empty defaults, are passed to
            // ReplaceFix to normalise the typed card ID before each lookup or conversion.
            _dicSys = GCommonBll.GetSysParm("000", new[] { "pos_vipcard_header", "pos_vipcard_footer" }, new[] { "", "" });
            // The read button only works when the reader type is 1; the F1 key is not gated the
            // same way.
            btnGetIC.Enabled = GReader.VipCardType == 1;
        }

        #region 私有成员

        /// <summary>
        /// 会员卡信息
        /// </summary>
        private readonly RMVipInfoBll _vipInfoBll = new RMVipInfoBll();

        /// <summary>
        /// Shown whenever either rate parameter is zero or negative, or fails to parse and so stays
        /// 0.
        /// </summary>
        private readonly String _msgPointToValueRule = "请先在基础设置-储值设置中设置好积分转储值规则！";
        /// <summary>
        /// 系统参数
        /// </summary>
        private Dictionary<string, string> _dicSys = new Dictionary<string, string>();


        /// <summary>
        /// 提取会员卡信息
        /// </summary>
        private void GetVipCardInfo()
        {

            // Both values start at 0, so a missing or unparsable parameter leaves 0, which the
            // check further down refuses.
            decimal accum = 0;
            decimal amt = 0;
            decimal.TryParse(GCommonBll.GetSysParm("000", "vip_to_savamt_accu", "0"), out accum);
            decimal.TryParse(GCommonBll.GetSysParm("000", "vip_to_savamt_amt", "0"), out amt);

            #region 计算金额/积分

            // The hint is refreshed on every lookup, so it shows the current rate even if settings
            // changed after the form loaded.
            lblMsg.Text =
                string.Format("提示：会员积分每 {0} 分可以换取储值金额 {1} 元。",
                              accum.ToString(GVar.AmountFormat),
                              amt.ToString(GVar.AmountFormat)
                    );

           
            #endregion


            var cardId = _vipInfoBll.ReplaceFix(txtCardId.Text.Trim(), _dicSys);
            var dt = _vipInfoBll.GetCardVipInfo(cardId);

            // If the lookup stops at this check, at the status check or at the rate check below,
            // the return comes before any field is filled.
            if (dt.Rows.Count == 0)
            {
                MsgBox.Show("卡号不存在!");
                txtCardId.Focus();
                txtCardId.SelectAll();
                return;
            }

            // Status "0" is the only status treated as normal.
            if (dt.Rows[0]["card_status"].ToString().Trim() != "0")
            {
                MsgBox.Show("当前卡为异常卡,不允许使用!");

                txtCardId.Focus();
                txtCardId.SelectAll();
                return;
            }

            #region 剩积分可用

            // This is tested after the card checks, so an unknown or abnormal card is reported
            // even when no rate is set.
            if (accum <= 0 || amt <= 0)
            {
                MsgBox.Show(_msgPointToValueRule);
                return;
            }
         

            #endregion

            txtCard.Text = dt.Rows[0]["card_id"].ToString().Trim();
            txtCardNo.Text = dt.Rows[0]["card_no"].ToString().Trim();
            txtBranchNo.Text = dt.Rows[0]["branch_no"].ToString().Trim();

            // These hidden boxes are what btnConvert_Click later reads to decide whether the card
            // is a points card and a stored-value card.
            txtAccingFlag.Text = dt.Rows[0]["ralvibex_flag"].ToString().Trim();
            txtSavingFlag.Text = dt.Rows[0]["saving_flag"].ToString().Trim();
            txtCardName.Text = dt.Rows[0]["vip_name"].ToString().Trim();
            lblCredential.Text = dt.Rows[0]["VIPCREDENTIALS"] + ":";
            txtSocialId.Text = dt.Rows[0]["social_id"].ToString().Trim();
            txttel.Text = dt.Rows[0]["mobile"].ToString().Trim();
            // Available points are the total points minus the points already deducted.
            txtRalvibexNum.Text = (dt.Rows[0]["ralvibex_num"].ToString().TryDec() - dt.Rows[0]["dec_num"].ToString().TryDec()).ToString(GVar.AmountFormat);
            // The amount to convert defaults to all available points.
            txtUseAccnum.Text = txtRalvibexNum.Text;
            // The stored balance is encrypted and is decrypted only for display.
            txtResidualAmt.Text = _vipInfoBll.Decrypt(dt.Rows[0]["residual_amt"].ToString()).TryDec().ToString(GVar.AmountFormat);
            txtCardStatus.Text = GPubClass.GetCardStatusByFlag(dt.Rows[0]["card_status"].ToString().Trim());
            txtOperName.Text = dt.Rows[0]["oper_name"].ToString();
            txtConDate.Text = DateTime.Now.ToString(GVar.DateFormat);
            // Example: rate 100 points to 5 yuan and 250 points to use gives 5 / 100 × 250 = 12.5
            // before formatting.
            txtResAmt.Text = ((amt / accum) * txtUseAccnum.Text.Trim().TryDec()).ToString(GVar.AmountFormat);
        }

        #endregion

        #region 事件

        private void btnSearch_Click(object sender, EventArgs e)
        {
            // Unlike Enter in the ID box, an empty ID here is reported to the user.
            if (txtCardId.Text.Trim() != "")
            {
                // Clearing the flow number keeps an earlier conversion's sheet number from showing
                // against a new lookup.
                txtFlowNo.Text = string.Empty;
                GetVipCardInfo();
            }
            else
            {
                MsgBox.Show("请输入卡号!");
            }
        }

        private void txtCardNo_Leave(object sender, EventArgs e)
        {
        }

        private void txtCardNo_KeyDown(object sender, KeyEventArgs e)
        {
            // Keys.Return and Keys.Enter are the same value, so the call from txtCardId_Leave with
            // Keys.Enter matches here.
            if (e.KeyCode == Keys.Return)
            {
                if (txtCardId.Text.Trim() != "")
                {
                    txtFlowNo.Text = string.Empty;
                    GetVipCardInfo();
                }
            }
        }

        /// <summary>
        /// 会员积分转储值
        /// </summary>
        private void btnConvert_Click(object sender, EventArgs e)
        {
            // Permission is checked before anything is read or asked.
            if(!MenuModel.GrantEdit)
            {
                MsgBox.Show("您没有编辑的权限！");
                return;    
            }
            #region 验证
            decimal accum = 0;
            decimal amt = 0;
            decimal.TryParse(GCommonBll.GetSysParm("000", "vip_to_savamt_accu", "0"), out accum);
            decimal.TryParse(GCommonBll.GetSysParm("000", "vip_to_savamt_amt", "0"), out amt);

            // The user confirms before the inputs are validated, so a refused input is reported
            // only after a Yes.
            if (MsgBox.ShowYesNo("是否确认储值卡充值?") != DialogResult.Yes)
            {
                return;
            }

            if (string.IsNullOrEmpty(txtCardId.Text.Trim()))
            {
                MsgBox.Show("会员ID不能为空！");
                txtCardId.Focus();
                return;
            }

            if (string.IsNullOrEmpty(txtUseAccnum.Text.Trim()))
            {
                MsgBox.Show("本次使用积分不能为空！");
                txtUseAccnum.Focus();
                return;
            }
            // Text that is not a valid number is refused here. Only empty text is caught by the
            // check above.
            decimal useAccum;
            if (!decimal.TryParse(txtUseAccnum.Text.Trim(), out useAccum))
            {
                MsgBox.Show("本次使用积分必须为数字！");
                txtUseAccnum.Focus();
                txtUseAccnum.SelectAll();
                return;
            }

            if (useAccum <= 0)
            {
                MsgBox.Show("本次使用积分必须大于0！");
                txtUseAccnum.Focus();
                txtUseAccnum.SelectAll();
                return;
            }
            #endregion

            bool exec = false;

            var cardId = _vipInfoBll.ReplaceFix(txtCardId.Text.Trim(), _dicSys);
            // The card is fetched again rather than trusting the displayed fields, so points,
            // dates and status are current at conversion time.
            var model = _vipInfoBll.GetEntity(cardId) as t_rm_vip_info;
            if (model != null)
            {
                #region 点数转储值基础信息校验

                if (accum <= 0 || amt <= 0)
                {
                    MsgBox.Show(_msgPointToValueRule);
                    return;
                }
                if (string.IsNullOrEmpty(model.card_type))
                {
                    MsgBox.Show("此卡卡类别不存在！");
                    return;
                }
                // The two flag checks read the hidden boxes filled by the last lookup, not the
                // fetched entity, so they reflect whichever card was looked up last.
                if (txtAccingFlag.Text.Trim() != "1")
                {
                    MsgBox.Show("此卡不是积分卡！");
                    return;
                }
                if (txtSavingFlag.Text.Trim() != "1")
                {
                    MsgBox.Show("此卡不是储值卡！");
                    return;
                }


                #endregion
                #region 账户积分检查

                decimal _ralvibexNum = 0;
                var available = model.ralvibex_num - model.dec_num;
                // Round-trips the difference through a string into a plain decimal for the
                // zero-or-less test.
                decimal.TryParse((available).ToString(), out _ralvibexNum);
                if (_ralvibexNum <= 0)
                {
                    MsgBox.Show(string.Format("此卡当前积分为[{0}]，不能进行积分转储值操作！", _ralvibexNum.ToString(GVar.AmountFormat)));
                    return;
                }
                // Rejects a request larger than the available points; using exactly all of them
                // passes.
                if ((model.ralvibex_num - model.dec_num) - useAccum < 0)
                {
                    MsgBox.Show(string.Format("当前会员卡剩余积分为[{0}，不足本次转换，请重新输入转换的积分！", (model.ralvibex_num - model.dec_num).ToString()));
                    return;
                }
                #endregion

                #region 会员卡信息 卡状态/限用次数/储值有效期/积分有效期

                if (model.card_status != "0")
                {
                    MsgBox.Show("会员卡状态不正常，不允许进行积分转储值操作！");
                    return;
                }
                // A null limit passes, because a comparison with a null nullable value is false.
                if (model.use_num <= 0 && model.use_num != null)
                {
                    MsgBox.Show("会员卡限用次数小于或等于零，不允许进行积分转储值操作！");
                    return;
                }

                //检查有效期
                DateTime s1 = model.sav_start_date.TryDateTime(Convert.ToDateTime("1900-01-01"));
                // An unparsable or missing date becomes 1900-01-01, so a missing end date counts
                // as expired.
                DateTime e1 = model.sav_end_date.TryDateTime(Convert.ToDateTime("1900-01-01"));
                // The window is inclusive: a card whose start or end date is today passes.
                if (s1.Date > DateTime.Now.Date || e1.Date < DateTime.Now.Date)
                {
                    MsgBox.Show("会员卡储值已过期！");
                    return;
                }
                //检查到期
                DateTime s2 = model.vip_start_date.TryDateTime(Convert.ToDateTime("1900-01-01"));
                DateTime e2 = model.vip_end_date.TryDateTime(Convert.ToDateTime("1900-01-01"));
                if (s2.Date > DateTime.Now.Date || e2.Date < DateTime.Now.Date)
                {
                    MsgBox.Show("会员卡积分已过期！");
                    return;
                }

                #endregion

                #region 余额计算

                // The credited amount is computed from the current rate and the points used, with
                // the same rounding as the display field.
                decimal resAmt = decimal.Parse(((amt / accum) * useAccum).ToString(GVar.AmountFormat));
                // Despite its name, this holds the new balance: the decrypted old balance plus the
                // credited amount.
                decimal oldResAmt = _vipInfoBll.Decrypt(model.residual_amt) + resAmt;


                // The balance goes back in encrypted form, the same form the lookup decrypts for
                // display.
                string strResAmt = _vipInfoBll.Encrypt(oldResAmt.ToString());

                model.residual_amt = strResAmt;
                // save_amt carries only this conversion's credit, while residual_amt carries the
                // full new balance.
                model.save_amt = resAmt;

                // This runs before ralvibex_num is set to useAccum on the line below, so it uses
                // the card's original total.
                model.now_ralvibex_num = (model.ralvibex_num - model.dec_num) - useAccum;
                // From here on ralvibex_num and dec_num both hold the points used in this
                // conversion, not the card totals.
                model.ralvibex_num = useAccum;
                model.dec_num = useAccum;
                // The branch is set before the sheet number is requested, because GetSheetNo
                // receives model.branch_no.
                model.branch_no = GVar.BranchNo;
                model.oper_id = GOper.OperId;
                #endregion

                #region 生成单据号
                // The sheet number uses prefix "PT" and the save-list table for this branch; it is
                // also what the success path shows as the flow number.
                string sheetNo = GCommonBll.GetSheetNo("PT", "t_rm_vip_savelist", model.branch_no);
                #endregion
                model.memo = "积分转储值";
                #region 积分转储值


                string msg = "";
                // On failure msg carries the reason, which is shown to the user.
                exec = _vipInfoBll.ScoreToSaveAmt(model, sheetNo, out msg);
                if (exec)
                {
                    MsgBox.Show("积分转储值成功！");
                    // Reloading refreshes points and balance from the stored data; the flow number
                    // is set afterwards.
                    GetVipCardInfo();
                    txtFlowNo.Text = sheetNo;
                }
                else
                {
                    MsgBox.Show(string.Format("积分转储值失败：{0}'", msg));
                    txtFlowNo.Text = string.Empty;
                    return;
                }
                #endregion
            }
            else
            {
                MsgBox.Show("当前卡号无效！");
                txtFlowNo.Text = string.Empty;
            }
            return;
        }

        private void FrmPointValueToAmt_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on for this form, so F1 reaches this handler whichever control has
            // focus.
            if (e.KeyData == Keys.F1)
            {
                txtFlowNo.Text = string.Empty;
                txtCardId.Focus();
                txtCardId.SelectAll();
                // Focus and selection happen before the read, so the ID box is active even when
                // the reader returns nothing.
                txtCardId.Text = GReader.GetCardID();
                // An empty read triggers no lookup and no message.
                if (txtCardId.Text != string.Empty)
                {
                    GetVipCardInfo();
                }
            }
        }

        private void btnGetIC_Click(object sender, EventArgs e)
        {
            // Reuses the F1 path with a built key event; the sender is not used there.
            FrmPointValueToAmt_KeyDown(null, new KeyEventArgs(Keys.F1));
        }

        /// <summary>
        /// 计算金额
        /// </summary>
        private void txtUseAccnum_Leave(object sender, EventArgs e)
        {
            decimal accum = 0;
            decimal amt = 0;
            decimal.TryParse(GCommonBll.GetSysParm("000", "vip_to_savamt_accu", "0"), out accum);
            decimal.TryParse(GCommonBll.GetSysParm("000", "vip_to_savamt_amt", "0"), out amt);
            // The rate is checked on every leave, so an unset rate shows its message each time the
            // points box loses focus.
            if (accum <= 0 || amt <= 0)
            {
                MsgBox.Show(_msgPointToValueRule);
                return;
            }
            
            // Same formula as the lookup: amt / accum × points typed, formatted for display only;
            // the conversion recomputes it.
            txtResAmt.Text = ((amt / accum) * txtUseAccnum.Text.Trim().TryDec()).ToString(GVar.AmountFormat);

        }

        private void FrmPointValueToAmt_Load(object sender, EventArgs e)
        {
            #region 计算金额/积分

            decimal accum = 0;
            decimal amt = 0;
            decimal.TryParse(GCommonBll.GetSysParm("000", "vip_to_savamt_accu", "0"), out accum);
            decimal.TryParse(GCommonBll.GetSysParm("000", "vip_to_savamt_amt", "0"), out amt);
            
            // Shows the rate when the form opens, before any card is looked up.
            lblMsg.Text =
                string.Format("提示：会员积分每 {0} 分可以换取储值金额 {1} 元。",
                              accum.ToString(GVar.AmountFormat),
                              amt.ToString(GVar.AmountFormat)
                    );
             
            #endregion

        }

        private void txtCardId_Leave(object sender, EventArgs e)
        {
            // Skips the lookup when the Close button holds focus, so closing does not start a card
            // search.
            if(!this.btnClose.Focused)
            {
                // Routes through the Enter handler, which ignores an empty ID without a message.
                txtCardNo_KeyDown(null, new KeyEventArgs(Keys.Enter));
            }
        }

        
    }
}

#endregion
