/*
 * Looks up a member card, shows its details in read-only boxes, and moves the card to one target
 * status. At load, CardStatusInit reads the menu parameter to pick the target Status and relabel
 * the button and title. Search, Enter and the IC read all fill the boxes through GetVipCardInfo.
 * The action button reloads the card entity, checks its current status against the target, then
 * calls UpdateVipStatus. The lookups share _dicSys and _isUseVipInJM, both set in the constructor,
 * and the balance sent with a quit is read back from the displayed balance box.
 */
using System;
using FrmPopup = EVMETOR.FOOD.Client.FormBase.FrmPopup;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Data;
using System.Windows.Forms;

using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Model;

namespace EVMETOR.FOOD.Client.Modules
{
    public partial class FrmVipCardChangeStatus : FrmPopup
    {
        #region 字段
        RMVipInfoBll _vipinfoBll = new RMVipInfoBll();
        CardStatus _status = CardStatus.Normal;
        /// <summary>
        /// Holds the pos_vipcard_header and pos_vipcard_footer parameters (default empty); every
        /// lookup passes them to ReplaceFix with the typed card id.
        /// </summary>
        System.Collections.Generic.Dictionary<string, string> _dicSys = new System.Collections.Generic.Dictionary<string, string>();

        /// <summary>
        /// Stays "0" unless the UseVipInJM parameter is exactly "1" or "2". Only those two values
        /// switch both lookups to the branch-scoped queries, which receive this value.
        /// </summary>
        private string _isUseVipInJM = "0";
        #endregion

        #region 属性

        /// <summary>
        /// Target status that the action button applies. It is Normal until CardStatusInit sets it,
        /// and stays Normal if the menu parameter matches none of its cases.
        /// </summary>
        public CardStatus Status
        {
            get
            {
                return _status;
            }
            set
            {
                _status = value;
            }
        }

        #endregion

        #region 构造函数
        public FrmVipCardChangeStatus()
        {
            InitializeComponent();

            _dicSys = GCommonBll.GetSysParm("000", new string[] { "pos_vipcard_header", "pos_vipcard_footer" },
                new string[] { "", "" });

            // Reading an IC card is only offered when the reader's card type is 1.
            btnGetIC.Enabled = (GReader.VipCardType == 1);

            //一码多会员设置
            string sep = GCommonBll.GetSysParm("000", "UseVipInJM", "0");
            if (!String.IsNullOrEmpty(sep) && sep.Equals("1"))
            {
                _isUseVipInJM = "1";
            }
            if (!String.IsNullOrEmpty(sep) && sep.Equals("2"))
            {
                _isUseVipInJM = "2";
            }

        }
        /// <summary>
        /// CardStatusInit must run before any click, because the action handler relies on Status
        /// and on the button text it sets.
        /// </summary>
        private void FrmVipCardChangeStatus_Load(object sender, EventArgs e)
        {
            CardStatusInit();
            txtCardId.Focus();
        }
        #endregion

        #region 查询操作
        /// <summary>
        /// A blank or whitespace-only id is rejected here, before any lookup.
        /// </summary>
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
        #endregion

        #region 读IC
        /// <summary>
        /// Sends a synthetic F1 to the key handler, so the card-reading steps exist in one place.
        /// </summary>
        private void btnGetIC_Click(object sender, EventArgs e)
        {
            FrmValueCardRecharge_KeyDown(null, new KeyEventArgs(Keys.F1));
        }
        #endregion

        #region 挂失恢复作废 业务
        /// <summary>
        /// Checks run in this order and stop at the first failure: edit permission, blank id, card
        /// lookup, status rules, and the quit confirmations. Only after all of them does the status
        /// update run.
        /// </summary>
        private void btnbtnStatusChange_Click(object sender, EventArgs e)
        {
            try
            {
                if (!MenuModel.GrantEdit)
                {
                    MsgBox.Show("您没有编辑的权限！");
                    return;
                }

                if (txtCardId.Text.Trim() == "")
                {
                    MsgBox.Show("请输入卡号！");
                    return;
                }
                bool isRtn = false;
                bool isRtnPoint = false;

                // Normalised the same way as in GetVipCardInfo, so the entity and the refreshed
                // display refer to the same card.
                string ls_card_id = _vipinfoBll.ReplaceFix(txtCardId.Text.Trim(), _dicSys);

                t_rm_vip_info entity;

                if (_isUseVipInJM == "1" || _isUseVipInJM == "2")
                {
                    entity = _vipinfoBll.GetEntityInBranch(ls_card_id, AppInfo.BranchNo, _isUseVipInJM) as t_rm_vip_info;
                }
                else
                {
                    entity = _vipinfoBll.GetEntity(ls_card_id) as t_rm_vip_info;
                }

                if (entity == null)
                {
                    MsgBox.Show("会员卡不存在！");
                    return;
                }

                entity.oper_id = GOper.OperId;
                entity.branch_no = GVar.BranchNo;
                // The display is refreshed for this card first, then the balance is parsed from
                // the read-only text box, not re-read from the entity. It decides whether a refund
                // of the balance is offered.
                GetVipCardInfo();
                entity.consum_amt = SIString.TryDec(txtResidualAmt.Text);
                #region  卡状态验证
                // The stored status is converted to decimal and compared with the enum's numeric
                // value. A non-numeric status throws and ends in the catch below.
                if (Convert.ToDecimal(entity.card_status) == (decimal)Status)
                {
                    MsgBox.Show(string.Format("会员卡已经是{0}状态！", StatusToString(Status)));
                    return;
                }
                // A card can only be reported lost from Normal.
                if (Status == CardStatus.OffLoss)
                {
                    if (Convert.ToDecimal(entity.card_status) != (decimal)CardStatus.Normal)
                    {
                        MsgBox.Show(string.Format("会员卡不是{0}状态，不能进行{1}操作！", StatusToString(CardStatus.Normal), StatusToString(Status)));
                        return;
                    }
                }
                // A card can only be restored from the lost state.
                if (Status == CardStatus.Normal)
                {
                    if (Convert.ToDecimal(entity.card_status) != (decimal)CardStatus.OffLoss)
                    {
                        MsgBox.Show(string.Format("会员卡不是{0}状态，不能进行{1}操作！", StatusToString(CardStatus.OffLoss), "恢复"));
                        return;
                    }
                }
                // Quit and Cancel share CardStatus.Cancel and are told apart only by the button
                // text. Quit requires a Normal card and a confirmation, and it always sets the
                // points flag. Cancel requires a lost card. For example, a Normal card passes
                // under Quit but is rejected under Cancel.
                if (btnStatusChange.Text.Contains("退卡"))
                {
                    if (Status == CardStatus.Cancel)
                    {
                        if (Convert.ToDecimal(entity.card_status) != (decimal)CardStatus.Normal)
                        {
                            MsgBox.Show(string.Format("会员卡不是{0}状态，不能进行{1}操作！", StatusToString(CardStatus.Normal), "退卡"));
                            return;
                        }
                    }
                    if (MsgBox.ShowYesNo("退卡后该卡号将作废，不可恢复，是否确认退卡？") == DialogResult.No)
                    {
                        return;
                    }
                    // A refund is only offered when the parsed balance is above zero. Answering No
                    // keeps isRtn false and still quits the card.
                    if (entity.consum_amt > 0 && MsgBox.ShowYesNo("退卡时是否退金额？") == DialogResult.Yes)
                        isRtn = true;

                    isRtnPoint = true;
                }
                else if (Status == CardStatus.Cancel)
                {
                    if (Convert.ToDecimal(entity.card_status) != (decimal)CardStatus.OffLoss)
                    {
                        MsgBox.Show(string.Format("会员卡不是{0}状态，不能进行{1}操作！", StatusToString(CardStatus.OffLoss), StatusToString(Status)));
                        return;
                    }
                }
                #endregion
                string msg = "";

                // The POS id is looked up from this machine's name and passed to the update.
                string sysSet_pos_id = new SYSSystemBll().GetMachinePosId(SysEnvironment.ComputerName);

                // On failure, UpdateVipStatus fills msg with the reason shown. On success, the
                // display is reloaded so the status box shows the new state.
                if (_vipinfoBll.UpdateVipStatus(entity, Status, isRtnPoint, isRtn, sysSet_pos_id, out msg))
                {
                    MsgBox.Show("操作成功！");
                    GetVipCardInfo();
                }
                else
                {
                    MsgBox.Show("操作失败，" + msg + "！");
                }
            }
            catch (Exception ex)
            {
                // Any exception, from lookups, conversion or the update, is reported as a message
                // instead of propagating.
                MsgBox.Show("操作异常！\n" + ex.Message);
            }
        }
        #endregion

        #region txt控件按键事件

        /// <summary>
        /// Enter on a non-blank id acts as the search button. Enter on a blank id does nothing and
        /// shows no message.
        /// </summary>
        private void txtCardId_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && txtCardId.Text.Trim() != "")
            {
                btnSearch_Click(null, null);
            }
        }

        /// <summary>
        /// Responds only to F1. It replaces the id box text with the id from the reader, then loads
        /// details only if that id is not blank.
        /// </summary>
        private void FrmValueCardRecharge_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.F1)
            {
                this.txtCardId.Focus();
                this.txtCardId.SelectAll();
                this.txtCardId.Text = GReader.GetCardID();
                if (this.txtCardId.Text.Trim() != string.Empty)
                {
                    GetVipCardInfo();
                }
            }
        }

        /// <summary>
        /// 获取会员卡信息
        /// </summary>
        private void GetVipCardInfo()
        {
            string ls_card_id = _vipinfoBll.ReplaceFix(txtCardId.Text.Trim(), _dicSys);

            DataTable dtVipIfo = new DataTable();

            if (_isUseVipInJM.Equals("1") || _isUseVipInJM.Equals("2"))
            {
                dtVipIfo = _vipinfoBll.GetCardVipInfoInBranch(ls_card_id.Trim(), AppInfo.BranchNo, _isUseVipInJM);
            }
            else
            {
                dtVipIfo = _vipinfoBll.GetCardVipInfo(ls_card_id.Trim());
            }

            
            // A null table and an empty table give the same message. In both cases every box keeps
            // the previous card's values.
            if (dtVipIfo == null)
            {
                MsgBox.Show("会员卡不存在!");
                return;
            }
            if (dtVipIfo.Rows.Count == 0)
            {
                MsgBox.Show("会员卡不存在!");
                return;
            }
            // Only the first returned row is displayed.
            txtCard.Text = dtVipIfo.Rows[0]["card_id"].ToString().Trim();
            txtCardFlow.Text = dtVipIfo.Rows[0]["card_no"].ToString().Trim();
            txtCardName.Text = dtVipIfo.Rows[0]["vip_name"].ToString().Trim();

            // The credential label text comes from the row's VIPCREDENTIALS column plus a colon,
            // replacing the designer text.
            lblCredential.Text = dtVipIfo.Rows[0]["VIPCREDENTIALS"].ToString() + ":";
            txtSocialId.Text = dtVipIfo.Rows[0]["social_id"].ToString().Trim();

            txttel.Text = dtVipIfo.Rows[0]["mobile"].ToString().Trim();
            // Points shown are accumulated minus deducted, e.g. ralvibex_num 120 and dec_num 20 show
            // 100.
            txtRalvibexNum.Text = (SIString.TryDec(dtVipIfo.Rows[0]["ralvibex_num"].ToString())
                - SIString.TryDec(dtVipIfo.Rows[0]["dec_num"].ToString())).ToString(GVar.AmountFormat);
            // The stored balance is passed through Decrypt, parsed with TryDec and formatted. The
            // action handler later reads this text back as the card balance.
            txtResidualAmt.Text = SIString.TryDec(_vipinfoBll.Decrypt(dtVipIfo.Rows[0]["residual_amt"].ToString())).ToString(GVar.AmountFormat);
            // GPubClass maps the raw status flag to its display text.
            txtCardStatus.Text = GPubClass.GetCardStatusByFlag(dtVipIfo.Rows[0]["card_status"].ToString().Trim());
        }
        #endregion

        #region 卡状态菜单区分

        /// <summary>
        /// 卡状态菜单区分初始
        /// </summary>
        private void CardStatusInit()
        {
            // With an unmatched parameter, operName stays empty, so the button reads "(&E)" and
            // the title is blank.
            string operName = string.Empty;
            string param = MenuModel.FuncParam;
            if (param == "ToLoss")
            {
                Status = CardStatus.OffLoss;
                operName = "挂失";
            }
            else if (param == "ReActive")
            {
                Status = CardStatus.Normal;
                operName = "恢复";
            }
            else if (param == "Cancel")
            {
                Status = CardStatus.Cancel;
                operName = "作废";
            }
            else if (param == "Quit")
            {
                // Quit targets Cancel like the Cancel function. The "退卡" text set below is what
                // the action handler checks to apply the quit rules.
                Status = CardStatus.Cancel;
                operName = "退卡";
            }

            btnStatusChange.Text = operName + "(&E)";
            lblTitle.Text = operName;
            lblNote.Text = operName + "操作";
        }

        /// <summary>
        /// 卡状态转换为汉字
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        private string StatusToString(CardStatus status)
        {
            // Any status other than these four yields an empty string, which leaves a gap in the
            // composed messages.
            string operName = string.Empty;
            if (status == CardStatus.BlackList)
            {
                operName = "黑名单";
            }
            else if (status == CardStatus.OffLoss)
            {
                operName = "挂失";
            }
            else if (status == CardStatus.Normal)
            {
                operName = "正常";
            }
            else if (status == CardStatus.Cancel)
            {
                operName = "作废";
            }
            return operName;
        }
        #endregion
    }
}
