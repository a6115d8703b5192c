/*
 * Adds money to a stored-value member card from a popup form. A card is found by typed ID, by the
 * card reader (F1 or the IC button) or by a scanned code, and the operator enters recharge and
 * paid amounts, chooses a payment way and confirms. The constructor reads headquarters-scope and
 * stock-scope settings into hashtables and copies the mobile-payment values into shared static
 * holders for the payment helpers. GetVipCardInfo fills the read-only panel, while RechargeCard
 * validates permission, amounts, the franchise quota, the fill rate and the card, optionally
 * collects WeChat or Alipay payment, writes the encrypted balance and re-reads it to confirm.
 * btnPrint_Click builds the receipt from the panel and from values saved before the inputs are
 * cleared.
 */
using System;
using ButtonEx = Microsoft.WinControls.Default.Buttons.ButtonEx;
using NumKeyBoard = EVMETOR.Win.Controls.NumKeyBoard;
using LabelEx = EVMETOR.Win.Controls.LabelEx;
using LockInfo = EVMETOR.Renbenor.Common.LockInfo;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using t_sys_saving_grant = EVMETOR.Renbenor.Model.t_sys_saving_grant;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Client.Pos;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Device;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.VIP;
namespace EVMETOR.FOOD.Client.Modules {
    /// <summary>
    /// Derives from FrmPopup. The code uses pnlTitle, pnlMain, pnlFooter, btnClose and MenuModel
    /// without declaring them, so they come from that base.
    /// </summary>
    public class FrmValueCardRecharge : FrmPopup {
        /// <summary>
        /// Set only by the FrmMain constructor. When non-null, the sale operator is recorded on the
        /// card and the main form can block printing through IsStopPrint.
        /// </summary>
        FrmMain _frmMain;
        /// <summary>
        /// Opens the form with a preset card ID. this() completes the setup first, and the first
        /// Activated event looks the ID up.
        /// </summary>
        public FrmValueCardRecharge(string cardID)
            : this() {
            _cardID = cardID;
        }

        /// <summary>
        /// Data access for card lookups, balance Decrypt/Encrypt, the pay-way list, gift amounts,
        /// the franchise quota and the balance update.
        /// </summary>
        RMVipInfoBll _vipInfoBll = new RMVipInfoBll();     
        /// <summary>
        /// Headquarters-scope ("000") settings. Each key gets a default before GetSysParm, and
        /// later checks read the values with Equals("1"), TryStr or TryDec.
        /// </summary>
        Hashtable _dicSys = new Hashtable();
        /// <summary>
        /// pos_vipcard_header and pos_vipcard_footer, handed to ReplaceFix whenever a typed ID
        /// becomes a lookup key.
        /// </summary>
        Dictionary<string, string> _dicSys1 = new Dictionary<string, string>();
        /// <summary>
        /// Settings read with the GVar.StockNo scope: the recharge-log switch, the Alipay store ID
        /// and the auto-print flag.
        /// </summary>
        Hashtable _posSys = new Hashtable();
        /// <summary>
        /// Label for the first recharge-log line of each attempt. It is back-office text by default
        /// and POS text when the form is opened from FrmMain.
        /// </summary>
        string _posOrBackground = "";
        /// <summary>
        /// Resolves this machine's POS ID from SysEnvironment.ComputerName, for the balance update
        /// and for the scale-API check when printing.
        /// </summary>
        SYSSystemBll bll = new SYSSystemBll();
        /// <summary>
        /// _tmpRemark, _tempPayWay and _tempBankCard keep the remark, pay-way name and bank card
        /// number from the moment of recharge. ClearInfo empties those inputs before printing, and
        /// btnPrint_Click reads only these copies.
        /// </summary>
        string _tmpRemark=string.Empty;
        string _tempPayWay = string.Empty;
        string _tempBankCard = string.Empty;
        string _isUseVipInJM = "0";  //获取会员数据来源表,0=大后台,1=加盟店,2=加盟总部,默认为0
        /// <summary>
        /// Card ID from the string constructor; when empty, no automatic lookup happens.
        /// </summary>
        string _cardID = string.Empty;
        /// <summary>
        /// Cleared on the first Activated event, so the preset card is looked up only once.
        /// </summary>
        bool _isFirstLoad = true;

        /// <summary>
        /// The other constructors chain here, so settings load, the pay-way list binds and the
        /// inputs reset before their own fields are set.
        /// </summary>
        public FrmValueCardRecharge() {
            InitializeComponent();
            // Reads the two header/footer settings with empty defaults, for ReplaceFix in both the
            // lookup and the recharge.
            _dicSys1 = GCommonBll.GetSysParm("000", new string[] { "pos_vipcard_header", "pos_vipcard_footer" }, new string[] { "", "" });

            // The form gets F1 before the focused control, so a card read can start from any
            // field.
            this.KeyPreview = true;
            // Defaults for any key that GetSysParm leaves unchanged. They allow negative recharges
            // (pos_sav_plus 1, pos_sav_minus 0), set no single-recharge limit, leave stored value
            // off (pos_vip_sav 0) and print no branch line.
            _dicSys.Add("pos_sav_plus", "1");
            _dicSys.Add("savbill_printbranch", "0");
            _dicSys.Add("pos_vip_sav", "0");
            _dicSys.Add("vip_sav_add", "0");
            _dicSys.Add("recharge_upper_once", "0");
            _dicSys.Add("payamt_zero", "0");
            // Goes into _posSys, so it is read with the stock scope further down, not with "000".
            _posSys.Add("isVipCardRechargeLog", "0");
            _dicSys.Add("wx_appid", "");
            _dicSys.Add("wx_mch_id", "");
            _dicSys.Add("wx_sub_mch_id", "");
            // Keys with a branch suffix, e.g. wx_sub_mch_id_002 for branch 002, are per-branch
            // overrides applied only when pos_geto2obybranch is 1.
            _dicSys.Add("wx_sub_mch_id" + "_" + AppInfo.BranchNo, "");
            _dicSys.Add("wx_appkey", "");
            _dicSys.Add("wx_serverip", "");
            _dicSys.Add("zfb_serverip", "");
            _dicSys.Add("zfb_partner", "");
            _dicSys.Add("zfb_partner" + "_" + AppInfo.BranchNo, "");
            _dicSys.Add("zfb_md5key", "");
            _dicSys.Add("zfb_md5key" + "_" + AppInfo.BranchNo, "");
            _dicSys.Add("alipay_version", "1.0");
            _dicSys.Add("alipay_appid", "");
            _dicSys.Add("alipay_appid" + "_" + AppInfo.BranchNo, "");
            _dicSys.Add("alipay_key", "");
            _dicSys.Add("alipay_key" + "_" + AppInfo.BranchNo, "");
            _dicSys.Add("alipay_public_key", "");
            _dicSys.Add("alipay_public_key" + "_" + AppInfo.BranchNo, "");
            _dicSys.Add("alipay_authorize", "");
            _dicSys.Add("alipay_authorize" + "_" + AppInfo.BranchNo, "");
            // Stock-scoped; AliPay2 refuses to run when this ends up empty.
            _posSys.Add("alipay_store_id", "");
            _dicSys.Add("pos_geto2obybranch", "0");
            _dicSys.Add("pos_sav_min", "0");
            _dicSys.Add("pos_sav_minus", "0");

            _dicSys.Add("payamt_mess", "0");  //实付款金额不能大于充值金额

            
            // One headquarters-scope call fills all the keys added above.
            GCommonBll.GetSysParm("000", _dicSys);

            // Static flag shared outside this form; it turns on the branch-suffixed payment
            // overrides.
            GParam.IsMobilePaySetByBranch = _dicSys["pos_geto2obybranch"].TryStr() == "1";

            // WeChat settings go into the static GPAR2 holder, which WxPay validates and reads.
            GPAR2.wx_appid = _dicSys["wx_appid"].TryStr();
            GPAR2.wx_mch_id = _dicSys["wx_mch_id"].TryStr();
            GPAR2.wx_sub_mch_id = _dicSys["wx_sub_mch_id"].TryStr();
            GPAR2.wx_appkey = _dicSys["wx_appkey"].TryStr();
            GPAR2.wx_serverip = _dicSys["wx_serverip"].TryStr();

            // A server value without a dot is treated as encrypted and run through desDeStr into a
            // 200-character buffer, and it stays raw on failure. A value with a dot is used
            // unchanged.
            if (!string.IsNullOrEmpty(GPAR2.wx_serverip) && GPAR2.wx_serverip.IndexOf(".") == -1) {
                int strLen = 200;
                StringBuilder Result = new StringBuilder(strLen);
                if (GInit.desDeStr(GPAR2.wx_serverip, Result, strLen)) {
                    GPAR2.wx_serverip = Result.ToString();
                }
            }

            GParam.WCFIP = _dicSys["zfb_serverip"].TryStr();
            GParam.UserPID = _dicSys["zfb_partner"].TryStr();
            GParam.MD5Key = _dicSys["zfb_md5key"].TryStr();

            // An empty gateway setting falls back to a fixed default host. A non-empty one is
            // always passed to desDeStr and stays raw if that fails.
            if (GParam.WCFIP.Length == 0) {
                GParam.WCFIP = "gateway.example";
            } else {
                int strLen = 200;
                StringBuilder result = new StringBuilder(strLen);

                if (GInit.desDeStr(GParam.WCFIP, result, strLen)) {
                    GParam.WCFIP = result.ToString();
                }
            }

            // Only the version "2.0" routes ZFB payments to AliPay2; every other value, the
            // default "1.0" included, uses AliPay.
            GParam.Alipay_version = _dicSys["alipay_version"].TryStr();
            GParam.Alipay_appid = _dicSys["alipay_appid"].TryStr();
            GParam.Alipay_private_key = _dicSys["alipay_key"].TryStr();
            GParam.Alipay_public_key = _dicSys["alipay_public_key"].TryStr();
            GParam.Alipay_authorize = _dicSys["alipay_authorize"].TryStr() == "1";
            if (GParam.IsMobilePaySetByBranch) {  //如果设置了门店独立的支付参数
                // A branch value replaces the global one only when non-empty, so a branch may
                // override just some keys. A non-empty branch authorize value other than "1" turns
                // authorization off.
                string a = _dicSys["alipay_appid" + "_" + AppInfo.BranchNo].TryStr();
                if (!string.IsNullOrEmpty(a)) {
                    GParam.Alipay_appid = a;
                }
                string b = _dicSys["alipay_key" + "_" + AppInfo.BranchNo].TryStr();
                if (!string.IsNullOrEmpty(b)) {
                    GParam.Alipay_private_key = b;
                }
                string c = _dicSys["alipay_public_key" + "_" + AppInfo.BranchNo].TryStr();
                if (!string.IsNullOrEmpty(c)) {
                    GParam.Alipay_public_key = c;
                }

                string d = _dicSys["zfb_md5key" + "_" + AppInfo.BranchNo].TryStr();
                if (!string.IsNullOrEmpty(d)) {
                    GParam.MD5Key = d;
                }

                string e = _dicSys["zfb_partner" + "_" + AppInfo.BranchNo].TryStr();
                if (!string.IsNullOrEmpty(e)) {
                    GParam.UserPID = e;
                }

                string f = _dicSys["wx_sub_mch_id" + "_" + AppInfo.BranchNo].TryStr();
                if (!string.IsNullOrEmpty(f)) {
                    GPAR2.wx_sub_mch_id = f;
                }

                string g = _dicSys["alipay_authorize" + "_" + AppInfo.BranchNo].TryStr();
                if (!string.IsNullOrEmpty(g)) {
                    GParam.Alipay_authorize = g == "1";
                }
            }

            // Added between the "000" load and the stock-scoped load, so it is read with
            // GVar.StockNo.
            _posSys.Add("pos_auto_print_after_recharge", "0");


            // Fills the three _posSys keys for the current stock location.
            GCommonBll.GetSysParm(GVar.StockNo, _posSys);

            GParam.Alipay_storeid = _posSys["alipay_store_id"].TryStr();

            GParam.IsAutoPrintAfterRecharge = _posSys["pos_auto_print_after_recharge"].TryStr() == "1";


            // Sets the static switch that every recharge log step checks, for the whole process.
            GLog.IsVipCardRecharge = _posSys["isVipCardRechargeLog"].Equals("1");
                     
            // The IC read button is usable only with reader card type 1.
            this.btnGetIC.Enabled = GReader.VipSavCardType == 1 ? true : false;

            // With card type 1 and vip_sav_add set to 1, typing an ID is disabled. The reader
            // button, F1 and the scan dialog set the text in code instead.
            if (GReader.VipSavCardType == 1 && _dicSys["vip_sav_add"].Equals("1")) {
                this.txtCardId.Enabled = false;
            } else {
                this.txtCardId.Enabled = true;
            }
            // Binds pay ways by pay_way code, shown by pay_name. The codes RMB, CRD, WXZ and ZFB
            // get special handling here.
            this.cbbPayWay.DataSource = this._vipInfoBll.GetPayWay();
            this.cbbPayWay.DisplayMember = "pay_name";
            this.cbbPayWay.ValueMember = "pay_way";
            // Placed after the binding so ClearInfo can select RMB.
            this.ClearInfo();

            GPrinter.Init(false);

            this._posOrBackground = "后台充值";
            GVar.BranchNo = AppInfo.BranchNo;

            // UseVipInJM "1" or "2" routes lookups to the branch-aware queries with that value;
            // any other value keeps "0" and the plain queries.
            string temp = GCommonBll.GetSysParm("000", "UseVipInJM", "0");
            if (!string.IsNullOrEmpty(temp) && temp.Equals("1")) {
                _isUseVipInJM = "1";
            }
            if (!string.IsNullOrEmpty(temp) && temp.Equals("2")) {
                _isUseVipInJM = "2";
            }
        }

        /// <summary>
        /// Front-counter entry point. After this() completes the setup, it records the main form
        /// and switches the log label to the POS text.
        /// </summary>
        public FrmValueCardRecharge(FrmMain frmMain)
            : this() {
            _frmMain = frmMain;
            _posOrBackground = "POS前台充值";
            GVar.BranchNo = AppInfo.BranchNo;
        }

        /// <summary>
        /// Fills the info panel for the card typed in txtCardId, or shows a message and clears the
        /// ID when the card is refused. Called by search, by leaving the ID box, by an F1 or IC
        /// read, by a scan, on first activation, and after a successful recharge to refresh the
        /// balance.
        /// </summary>
        private void GetVipCardInfo() {
            // When stored value is off at headquarters, every lookup ends here.
            if(_dicSys["pos_vip_sav"].Equals("0")){
                MsgBox.Show("储值功能未开启，请到总部系统->会员管理->业务设置中开启!");
                this.txtCardId.Text = string.Empty;
                this.txtCardId.Focus();
                return;
            }
            // The key is ReplaceFix applied to the trimmed input and the header/footer settings.
            // RechargeCard derives its key the same way, so both reach the same card.
            string vipId = this._vipInfoBll.ReplaceFix(this.txtCardId.Text.Trim(),_dicSys1);
            DataTable dt = new DataTable();
            // Values 1 and 2 use the branch-aware query for the current branch; 0 uses the plain
            // one.
            if (_isUseVipInJM.Equals("1") || _isUseVipInJM.Equals("2")) {
                dt = this._vipInfoBll.GetCardVipInfoInBranch(vipId, AppInfo.BranchNo, _isUseVipInJM);
            } else {
                dt = this._vipInfoBll.GetCardVipInfo(vipId);
            }
            if (dt.Rows.Count == 0) {
                MsgBox.Show("原卡不存在!");
                this.txtCardId.Clear();
                return;
            }

            // Several matches open FrmVipChoose, and cancel or index -1 clears the ID. The picked
            // row is then checked and shown exactly like the single-row case below.
            if (dt.Rows.Count > 1) {
                FrmVipChoose f = new FrmVipChoose(dt);
                f.ShowDialog();

                int index = f.SelectedIndex;
                bool isCancel = f.IsCancel;
                f.Dispose();
                if (isCancel || index == -1) {
                    this.txtCardId.Clear();
                    return;
                }

                // Only saving_flag "1" (stored-value card) with card_status "0" may be recharged.
                // The status text from GetCardStatusByFlag starts the refusal message.
                if (dt.Rows[index]["saving_flag"].TryStr() != "1") {
                    this.txtCardId.Text = string.Empty;
                    MsgBox.Show("此卡不是储值卡，不能储值！");
                    this.txtCardId.Clear();
                    return;
                }

                if (!dt.Rows[index]["card_status"].TryStr().Equals("0")) {
                    MsgBox.Show(GPubClass.GetCardStatusByFlag(dt.Rows[index]["card_status"].ToString().Trim()) + "非正常状态的卡不允许充值！");
                    this.txtCardId.Clear();
                    return;
                }

                // The input is replaced by the stored card_id. txtCard gets the same value for the
                // receipt and for the check after the update.
                this.txtCardId.Text = dt.Rows[index]["card_id"].ToString().Trim();
                this.txtCard.Text = dt.Rows[index]["card_id"].ToString().Trim();
                this.txtCardFlow.Text = dt.Rows[index]["card_no"].ToString().Trim();
                this.txtCardName.Text = dt.Rows[index]["vip_name"].ToString().Trim();
                this.lblCredential.Text = dt.Rows[index]["VIPCREDENTIALS"].ToString() + ":";
                this.txtSocialId.Text = dt.Rows[index]["social_id"].ToString().Trim();
                this.txttel.Text = dt.Rows[index]["mobile"].ToString().Trim();
                // Points equal earned minus deducted; e.g. ralvibex_num 1200 and dec_num 200 show
                // 1000 in GVar.AmountFormat.
                this.txtRalvibexNum.Text = (dt.Rows[index]["ralvibex_num"].ToString().TryDec() - dt.Rows[index]["dec_num"].ToString().TryDec()).ToString(GVar.AmountFormat);
                // The stored balance is encrypted; it is decrypted and formatted only for display.
                this.txtResidualAmt.Text = _vipInfoBll.Decrypt(dt.Rows[index]["residual_amt"].ToString()).TryDec().ToString(GVar.AmountFormat);
                this.txtCardStatus.Text = GPubClass.GetCardStatusByFlag(dt.Rows[index]["card_status"].ToString().Trim());

                // Gift and print fields go back to zero after each lookup. RechargeCard refills
                // the print fields after calling this method.
                this.txtGifMoney.Text = 0M.ToString(GVar.AmountFormat);

                this.txtPayTime.Text = string.Empty;
                this.txtRechargeAmtPrint.Text = "0.00";
                this.txtPayAmtPrint.Text = "0.00";
                this.txtGiftAmtPrint.Text = "0.00";

                // Puts focus on the amount box for the next entry.
                this.txtReChargeAmt.Focus();
                this.txtReChargeAmt.SelectAll();
                return;
            }

            // Single-row path with the same rules, applied to row 0.
            if (dt.Rows[0]["saving_flag"].TryStr() != "1") {
                this.txtCardId.Text = string.Empty;
                MsgBox.Show("此卡不是储值卡，不能储值！");
                this.txtCardId.Clear();
                return;
            }
            if (!dt.Rows[0]["card_status"].TryStr().Equals("0")) {
                MsgBox.Show(GPubClass.GetCardStatusByFlag(dt.Rows[0]["card_status"].ToString().Trim()) + "非正常状态的卡不允许充值！");
                this.txtCardId.Clear();
                return;
            }

            this.txtCardId.Text = dt.Rows[0]["card_id"].ToString().Trim();
            this.txtCard.Text = dt.Rows[0]["card_id"].ToString().Trim();
            this.txtCardFlow.Text = dt.Rows[0]["card_no"].ToString().Trim();
            this.txtCardName.Text = dt.Rows[0]["vip_name"].ToString().Trim();
            this.lblCredential.Text = dt.Rows[0]["VIPCREDENTIALS"].ToString() + ":";
            this.txtSocialId.Text = dt.Rows[0]["social_id"].ToString().Trim();
            this.txttel.Text = dt.Rows[0]["mobile"].ToString().Trim();
            this.txtRalvibexNum.Text =(dt.Rows[0]["ralvibex_num"].ToString().TryDec() - dt.Rows[0]["dec_num"].ToString().TryDec()).ToString(GVar.AmountFormat);
            this.txtResidualAmt.Text = _vipInfoBll.Decrypt(dt.Rows[0]["residual_amt"].ToString()).TryDec().ToString(GVar.AmountFormat);
            this.txtCardStatus.Text = GPubClass.GetCardStatusByFlag(dt.Rows[0]["card_status"].ToString().Trim());

            this.txtGifMoney.Text = 0M.ToString(GVar.AmountFormat);

            this.txtPayTime.Text = string.Empty;
            this.txtRechargeAmtPrint.Text = "0.00";
            this.txtPayAmtPrint.Text = "0.00";
            this.txtGiftAmtPrint.Text = "0.00";

            this.txtReChargeAmt.Focus();
            this.txtReChargeAmt.SelectAll();
        }

        /// <summary>
        /// Explicit search; an empty ID gets a prompt here, while leaving the box with it empty
        /// does nothing.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e) {
            if (this.txtCardId.Text.Trim() != "") {
                this.GetVipCardInfo();
            } else {
                MsgBox.Show("请输入卡号!");
            }
        }

        /// <summary>
        /// Leaving the ID box with text runs the lookup, which is how Enter in the box leads to a
        /// search.
        /// </summary>
        private void txtCardNo_Leave(object sender, EventArgs e) {
            if (this.txtCardId.Text.Trim() != "") {
                this.GetVipCardInfo();
            }
        }

        /// <summary>
        /// Enter only shifts focus to the amount box; the Leave event this raises on txtCardId
        /// performs the lookup.
        /// </summary>
        private void txtCardNo_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                if (this.txtCardId.Text.Trim() != "") {
                    this.txtReChargeAmt.Focus();
                    this.txtReChargeAmt.SelectAll();
                }
            }
        }

        /// <summary>
        /// Disables the recharge button during RechargeCard so a second click cannot start another
        /// recharge, and requires a database connection first. Both paths enable the button again.
        /// </summary>
        private void btnValueCardRecharge_Click(object sender, EventArgs e) {
            this.btnPointPrize.Enabled = false;
            if (!GConn.CheckDbConnect2()) {
                MsgBox.Show("与服务器连接失败！不允许使用储值卡充值！");
                this.btnPointPrize.Enabled = true;
                return;
            }
            RechargeCard();
            this.btnPointPrize.Enabled = true;
        }


        /// <summary>
        /// 储值卡充值 
        /// </summary>
        private void RechargeCard() {
            //写储值
            string tmpLogs = string.Empty;
            // With IsVipCardRecharge on, each check below logs a start line and a pass or fail
            // line, and each early exit adds a separator line. The separator format string has no
            // placeholders, so its extra arguments are ignored.
            if (GLog.IsVipCardRecharge) {
                GLog.WriteVipCardRechargeLog(string.Format("==========================={0}===========================", _posOrBackground));
                tmpLogs = string.Format("充值开始：门店号：{0}，网络状态：{1}", GVar.BranchNo.ToString().Trim(), GConn.IsConnectServer == true ? "联网" : "断网");
                GLog.WriteVipCardRechargeLog(tmpLogs);
            }
            if (GLog.IsVipCardRecharge) {
                tmpLogs = string.Format("储值卡编辑权限检测开始：门店号：{0}，网络状态：{1}", GVar.BranchNo.ToString().Trim(), GConn.IsConnectServer == true ? "联网" : "断网");
                GLog.WriteVipCardRechargeLog(tmpLogs);
            }
            // GrantEdit on the base form's MenuModel, filled on Load from the form name, is the
            // permission required to recharge.
            if (!MenuModel.GrantEdit) {
                MsgBox.Show("您没有编辑的权限！");
                if (GLog.IsVipCardRecharge) {
                    tmpLogs = string.Format("储值卡编辑权限检测未通过：门店号：{0}，网络状态：{1}", GVar.BranchNo.ToString().Trim(), GConn.IsConnectServer == true ? "联网" : "断网");
                    GLog.WriteVipCardRechargeLog(tmpLogs);
                    tmpLogs = string.Format("==================================================", GVar.BranchNo.ToString().Trim(), GConn.IsConnectServer == true ? "联网" : "断网");
                    GLog.WriteVipCardRechargeLog(tmpLogs);
                }
                return;
            }
            if (GLog.IsVipCardRecharge) {
                tmpLogs = string.Format("储值卡编辑权限检测通过：门店号：{0}，网络状态：{1}", GVar.BranchNo.ToString().Trim(), GConn.IsConnectServer == true ? "联网" : "断网");
                GLog.WriteVipCardRechargeLog(tmpLogs);
            }
            // An empty ID puts focus back on the box without a message.
            if (txtCardId.Text.Length <= 0) {
                txtCardId.Focus();
                if (GLog.IsVipCardRecharge) {
                    tmpLogs = string.Format("储值卡编号检测未通过：门店号：{0}，网络状态：{1}", GVar.BranchNo.ToString().Trim(), GConn.IsConnectServer == true ? "联网" : "断网");
                    GLog.WriteVipCardRechargeLog(tmpLogs);
                    tmpLogs = string.Format("==================================================", GVar.BranchNo.ToString().Trim(), GConn.IsConnectServer == true ? "联网" : "断网");
                    GLog.WriteVipCardRechargeLog(tmpLogs);
                }
                return;
            }
            // A missing selection becomes an empty string through TryStr and is refused.
            if (this.cbbPayWay.SelectedValue.TryStr() == string.Empty) {
                MsgBox.Show("请选择收款方式");
                if (GLog.IsVipCardRecharge) {
                    tmpLogs = string.Format("收款方式检测未通过：门店号：{0}，网络状态：{1}", GVar.BranchNo.ToString().Trim(), GConn.IsConnectServer == true ? "联网" : "断网");
                    GLog.WriteVipCardRechargeLog(tmpLogs);
                    tmpLogs = string.Format("==================================================", GVar.BranchNo.ToString().Trim(), GConn.IsConnectServer == true ? "联网" : "断网");
                    GLog.WriteVipCardRechargeLog(tmpLogs);
                }
                return;
            }
            // A pay way disabled in the accounting codes is refused, even though the list still
            // shows it.
            if (!_vipInfoBll.IsPayWayAvailable(this.cbbPayWay.SelectedValue.TryStr())) {
                MsgBox.Show("付款方式[" + cbbPayWay.Text + "]已经禁用,不允许付款!" + "\r\n" + "您可以在[基本档案]->[账务代码]取消禁用");
                if (GLog.IsVipCardRecharge) {
                    tmpLogs = string.Format("收款方式已禁用：门店号：{0}，网络状态：{1}", GVar.BranchNo.ToString().Trim(), GConn.IsConnectServer == true ? "联网" : "断网");
                    GLog.WriteVipCardRechargeLog(tmpLogs);
                    tmpLogs = string.Format("==================================================", GVar.BranchNo.ToString().Trim(), GConn.IsConnectServer == true ? "联网" : "断网");
                    GLog.WriteVipCardRechargeLog(tmpLogs);
                }
                return;
            }
            // Confirmation comes before the amount checks. From here on the try catches exceptions
            // and shows their message.
            DialogResult rs = MsgBox.ShowYesNo("是否确认储值卡充值?");
            if (rs != DialogResult.Yes) {
                if (GLog.IsVipCardRecharge) {
                    tmpLogs = string.Format("充值取消：门店号：{0}，网络状态：{1}", GVar.BranchNo.ToString().Trim(), GConn.IsConnectServer == true ? "联网" : "断网");
                    GLog.WriteVipCardRechargeLog(tmpLogs);
                    tmpLogs = string.Format("==================================================", GVar.BranchNo.ToString().Trim(), GConn.IsConnectServer == true ? "联网" : "断网");
                    GLog.WriteVipCardRechargeLog(tmpLogs);
                }
                return;
            }
            try {
                decimal consPayAmt = 0M;        //实际消费金额
                decimal consAmt = 0M;           //实际充值金额
                decimal tmpReChargeAmt = 0M;    //充值金额
                decimal tmpGifMoney = 0M;       //赠送金额
                bool isSuccess = false;
                bool isUpdate = false;
                // This parsed amount drives all the amount checks and the receipt. The gift amount
                // is the one last computed by txtReChargeAmt_Leave.
                tmpReChargeAmt = this.txtReChargeAmt.Text.Trim().TryDec();
                tmpGifMoney = this.txtGifMoney.Text.Trim().TryDec();             

                if (GLog.IsVipCardRecharge) {
                    tmpLogs = string.Format("储值卡充值金额检测开始：门店号：{0}，网络状态：{1}", GVar.BranchNo.ToString().Trim(), GConn.IsConnectServer == true ? "联网" : "断网");
                    GLog.WriteVipCardRechargeLog(tmpLogs);
                }
                // A negative amount is refused unless pos_sav_plus is 1 and pos_sav_minus is not
                // 1. When pos_sav_minus is 1, the message leaves out the settings hint.
                if (tmpReChargeAmt < 0) {
                    if (!_dicSys["pos_sav_plus"].Equals("1") || _dicSys["pos_sav_minus"].Equals("1")) {
                        if (_dicSys["pos_sav_minus"].Equals("1")) {
                            MsgBox.Show("不允许充负数金额!");
                        } else {
                            MsgBox.Show("不允许充负数金额!" + "\r\n" + "您可以在[会员管理]->[业务设置]关闭此限制!");
                        }
                        this.txtReChargeAmt.Focus();
                        this.txtReChargeAmt.SelectAll();
                        if (GLog.IsVipCardRecharge) {
                            tmpLogs = string.Format("储值卡充值金额检测未通过：门店号：{0}，网络状态：{1}", GVar.BranchNo.ToString().Trim(), GConn.IsConnectServer == true ? "联网" : "断网");
                            GLog.WriteVipCardRechargeLog(tmpLogs);
                            tmpLogs = string.Format("==================================================", GVar.BranchNo.ToString().Trim(), GConn.IsConnectServer == true ? "联网" : "断网");
                            GLog.WriteVipCardRechargeLog(tmpLogs);
                        }
                        return;
                    }
                }
                string payWay = this.cbbPayWay.SelectedValue.TryStr();
                // Mobile payments refuse negative amounts even where negatives are otherwise
                // allowed, and this exit is not logged.
                if (tmpReChargeAmt < 0) {
                    if (payWay == "ZFB" || payWay == "WXZ") {
                        MsgBox.Show(string.Format("[{0}]付款方式，充值金额不能为负数！", cbbPayWay.Text));
                        return;
                    }
                }

                // A limit of 0 means unlimited. With a limit of 500, a recharge of 600 is refused
                // and 500 passes.
                decimal tmpRechargeUpperOnce = _dicSys["recharge_upper_once"].TryDec();
                if (tmpRechargeUpperOnce != 0) {
                    if (tmpReChargeAmt > tmpRechargeUpperOnce) {
                        MsgBox.Show("充值金额超过上限值 " + tmpRechargeUpperOnce.ToString("##0.00") + " 元,请重新输入充值金额!");
                        this.txtReChargeAmt.Focus();
                        this.txtReChargeAmt.SelectAll();
                        if (GLog.IsVipCardRecharge) {
                            tmpLogs = string.Format("储值卡充值金额检测未通过：门店号：{0}，网络状态：{1}", GVar.BranchNo.ToString().Trim(), GConn.IsConnectServer == true ? "联网" : "断网");
                            GLog.WriteVipCardRechargeLog(tmpLogs);
                            tmpLogs = string.Format("==================================================", GVar.BranchNo.ToString().Trim(), GConn.IsConnectServer == true ? "联网" : "断网");
                            GLog.WriteVipCardRechargeLog(tmpLogs);
                        }
                        return;
                    }
                }
                // Zero is refused, which also keeps the fill-rate divisor below non-zero.
                if (tmpReChargeAmt == 0) {
                    MsgBox.Show("充值金额不能为0或为空!");
                    this.txtReChargeAmt.Focus();
                    this.txtReChargeAmt.SelectAll();
                    if (GLog.IsVipCardRecharge) {
                        tmpLogs = string.Format("储值卡充值金额检测未通过：门店号：{0}，网络状态：{1}", GVar.BranchNo.ToString().Trim(), GConn.IsConnectServer == true ? "联网" : "断网");
                        GLog.WriteVipCardRechargeLog(tmpLogs);
                        tmpLogs = string.Format("==================================================", GVar.BranchNo.ToString().Trim(), GConn.IsConnectServer == true ? "联网" : "断网");
                        GLog.WriteVipCardRechargeLog(tmpLogs);
                    }
                    return;
                }
                // Only requires text in the pay box; ClearInfo's "0.00" passes.
                if (this.txtPayAmt.Text.Length <= 0) {
                    MsgBox.Show("必须输入实付金额!");
                    this.txtPayAmt.Focus();
                    this.txtPayAmt.SelectAll();
                    if (GLog.IsVipCardRecharge) {
                        tmpLogs = string.Format("储值卡充值金额检测未通过：门店号：{0}，网络状态：{1}", GVar.BranchNo.ToString().Trim(), GConn.IsConnectServer == true ? "联网" : "断网");
                        GLog.WriteVipCardRechargeLog(tmpLogs);
                        tmpLogs = string.Format("==================================================", GVar.BranchNo.ToString().Trim(), GConn.IsConnectServer == true ? "联网" : "断网");
                        GLog.WriteVipCardRechargeLog(tmpLogs);
                    }
                    return;
                }
                if (GLog.IsVipCardRecharge) {
                    tmpLogs = string.Format("加盟店充值金额控制检测开始：门店号：{0}，网络状态：{1}", GVar.BranchNo.ToString().Trim(), GConn.IsConnectServer == true ? "联网" : "断网");
                    GLog.WriteVipCardRechargeLog(tmpLogs);
                }
                //加盟店充值金额控制
                if (GVar.TradeType == "4") {
                    // For franchise stores (TradeType "4"), the branch grant row sets a quota and
                    // a period type. Recharges already made in the current period plus this one
                    // must stay within the quota.
                    DataTable dt = _vipInfoBll.GetSavingGrant(GVar.BranchNo);
                    t_sys_saving_grant sysSavingGrant = new t_sys_saving_grant();
                    if (dt.Rows.Count > 0) {
                        sysSavingGrant.Grant_amt = Convert.ToDecimal(dt.Rows[0]["grant_amt"]);
                        sysSavingGrant.Grant_type = dt.Rows[0]["Grant_type"].ToString().Trim();
                    }
                    // Period bounds use server time rather than the local clock.
                    DateTime serverDate = GCommonBll.GetServerTime();
                    DateTime startDate = serverDate;
                    DateTime endData = serverDate;
                    // y covers the calendar year. s covers the month's quarter, e.g. May gives Apr
                    // 1 to Jun 30 23:59:59. m covers the month, e.g. February of a leap year gives
                    // Feb 1 to Feb 29 23:59:59 through AddMonths(1).AddDays(-1). Other types leave
                    // both bounds at the server time.
                    switch (sysSavingGrant.Grant_type) {
                        case "y":
                            startDate = new DateTime(serverDate.Year, 1, 1);
                            endData = new DateTime(serverDate.Year, 12, 31).AddHours(23).AddMinutes(59).AddSeconds(59);
                            break;
                        case "s":
                            if (serverDate.Month <= 3) {
                                startDate = new DateTime(serverDate.Year, 1, 1);
                                endData = new DateTime(serverDate.Year, 3, 31).AddHours(23).AddMinutes(59).AddSeconds(59);
                            } else if (serverDate.Month <= 6) {
                                startDate = new DateTime(serverDate.Year, 4, 1);
                                endData = new DateTime(serverDate.Year, 6, 30).AddHours(23).AddMinutes(59).AddSeconds(59);
                            } else if (serverDate.Month <= 9) {
                                startDate = new DateTime(serverDate.Year, 7, 1);
                                endData = new DateTime(serverDate.Year, 9, 30).AddHours(23).AddMinutes(59).AddSeconds(59);
                            } else if (serverDate.Month <= 12) {
                                startDate = new DateTime(serverDate.Year, 10, 1);
                                endData = new DateTime(serverDate.Year, 12, 31).AddHours(23).AddMinutes(59).AddSeconds(59);
                            }
                            break;
                        case "m":
                            startDate = new DateTime(serverDate.Year, serverDate.Month, 1);
                            endData = startDate.AddMonths(1).AddDays(-1).AddHours(23).AddMinutes(59).AddSeconds(59);
                            break;
                        default:
                            break;
                    }

                    // Total recharged by the branch in the period; with no row the total is 0.
                    DataTable dt1 = _vipInfoBll.GetSavingAmt(GVar.BranchNo, startDate, endData);

                    decimal savAmt = 0M;
                    if (dt1.Rows.Count > 0) {
                        savAmt = Convert.ToDecimal(dt1.Rows[0]["sav_amt"]);
                    }
                    // For example, a grant of 10000 with 9800 already used and a recharge of 300
                    // gives -100 and is refused, while a recharge of 200 gives 0 and passes.
                    if ((sysSavingGrant.Grant_amt - savAmt - tmpReChargeAmt) < 0) {
                        MsgBox.Show("充值金额已经超过授权金额，请在总部增加余额！");
                        if (GLog.IsVipCardRecharge) {
                            tmpLogs = string.Format("加盟店检测未通过：门店号：{0}，网络状态：{1}", GVar.BranchNo.ToString().Trim(), GConn.IsConnectServer == true ? "联网" : "断网");
                            GLog.WriteVipCardRechargeLog(tmpLogs);
                            tmpLogs = string.Format("==================================================", GVar.BranchNo.ToString().Trim(), GConn.IsConnectServer == true ? "联网" : "断网");
                            GLog.WriteVipCardRechargeLog(tmpLogs);
                        }
                        return;
                    }
                }
                if (GLog.IsVipCardRecharge) {
                    tmpLogs = string.Format("加盟店充值金额控制检测通过：门店号：{0}，网络状态：{1}", GVar.BranchNo.ToString().Trim(), GConn.IsConnectServer == true ? "联网" : "断网");
                    GLog.WriteVipCardRechargeLog(tmpLogs);
                }

                // With payamt_mess set to 1, overpaying is refused outright. Otherwise any
                // difference only triggers the confirmation below.
                if (_dicSys["payamt_mess"].TryStr() == "1" && this.txtPayAmt.Text.TryDec() > this.txtReChargeAmt.Text.TryDec()) {
                    MsgBox.Show("【实付金额】不能大于【充值金额】！");
                    if (GLog.IsVipCardRecharge) {
                        tmpLogs = string.Format("实付金额不能大于充值金额：门店号：{0}，网络状态：{1}", GVar.BranchNo.ToString().Trim(), GConn.IsConnectServer == true ? "联网" : "断网");
                        GLog.WriteVipCardRechargeLog(tmpLogs);
                        tmpLogs = string.Format("==================================================", GVar.BranchNo.ToString().Trim(), GConn.IsConnectServer == true ? "联网" : "断网");
                        GLog.WriteVipCardRechargeLog(tmpLogs);
                    }
                    return;
                }
                // Asks the operator about both overpaying, when allowed, and underpaying.
                if (this.txtPayAmt.Text.TryDec() != this.txtReChargeAmt.Text.TryDec()) {
                    if (MsgBox.ShowYesNo("充值金额不等于实付金额，是否继续充值?") != DialogResult.Yes) {
                        if (GLog.IsVipCardRecharge) {
                            tmpLogs = string.Format("储值卡充值金额检测未通过：门店号：{0}，网络状态：{1}", GVar.BranchNo.ToString().Trim(), GConn.IsConnectServer == true ? "联网" : "断网");
                            GLog.WriteVipCardRechargeLog(tmpLogs);
                            tmpLogs = string.Format("==================================================", GVar.BranchNo.ToString().Trim(), GConn.IsConnectServer == true ? "联网" : "断网");
                            GLog.WriteVipCardRechargeLog(tmpLogs);
                        }
                        return;
                    }
                }
                if (GLog.IsVipCardRecharge) {
                    tmpLogs = string.Format("储值卡充值金额检测开始：门店号：{0}，网络状态：{1}", GVar.BranchNo.ToString().Trim(), GConn.IsConnectServer == true ? "联网" : "断网");
                    GLog.WriteVipCardRechargeLog(tmpLogs);
                }

                // consAmt is the balance increase (recharge plus gift); consPayAmt is the amount
                // collected.
                consPayAmt = this.txtPayAmt.Text.TryDec();
                consAmt = this.txtReChargeAmt.Text.TryDec() + this.txtGifMoney.Text.Trim().TryDec();// 赠送的金额不计入实付金额中，以免计算积分

                // Paid divided by recharged, rounded to two places; e.g. 90 paid on 100 gives
                // 0.90. That is refused if the operator's GetSavRate value is higher, e.g. 0.95,
                // unless payamt_zero is 1.
                decimal fillRate = consPayAmt / tmpReChargeAmt;
                decimal tempFillRat = Convert.ToDecimal(fillRate.ToString("0.00"));

                decimal tempSavRate = GCommonBll.GetSavRate(GOper.OperId);
                if (tempFillRat < tempSavRate && !_dicSys["payamt_zero"].Equals("1")) {
                    MsgBox.Show(string.Format("当前优惠率({0})高于该操作员的储值优惠率({1})", tempFillRat, tempSavRate));
                    this.txtPayAmt.Focus();
                    this.txtPayAmt.SelectAll();
                    if (GLog.IsVipCardRecharge) {
                        tmpLogs = string.Format("储值卡充值金额检测未通过：门店号：{0}，网络状态：{1}", GVar.BranchNo.ToString().Trim(), GConn.IsConnectServer == true ? "联网" : "断网");
                        GLog.WriteVipCardRechargeLog(tmpLogs);
                        tmpLogs = string.Format("==================================================", GVar.BranchNo.ToString().Trim(), GConn.IsConnectServer == true ? "联网" : "断网");
                        GLog.WriteVipCardRechargeLog(tmpLogs);
                    }
                    return;
                }
                if (GLog.IsVipCardRecharge) {
                    tmpLogs = string.Format("储值卡充值金额检测通过：门店号：{0}，网络状态：{1}", GVar.BranchNo.ToString().Trim(), GConn.IsConnectServer == true ? "联网" : "断网");
                    GLog.WriteVipCardRechargeLog(tmpLogs);
                }

                if (GLog.IsVipCardRecharge) {
                    tmpLogs = string.Format("会员卡检测开始：门店号：{0}，网络状态：{1}", GVar.BranchNo.ToString().Trim(), GConn.IsConnectServer == true ? "联网" : "断网");
                    GLog.WriteVipCardRechargeLog(tmpLogs);
                }
                // Loads the card entity again with the same key and data source as the lookup, so
                // the card checks below run on fresh data rather than on the panel.
                EVMETOR.FOOD.Model.t_rm_vip_info vipInfo = null;
                string tmpVipId = _vipInfoBll.ReplaceFix(this.txtCardId.Text.Trim(),_dicSys1);
                if (_isUseVipInJM == "1" || _isUseVipInJM == "2") {
                    vipInfo = this._vipInfoBll.GetEntityInBranch(tmpVipId, AppInfo.BranchNo, _isUseVipInJM) as EVMETOR.FOOD.Model.t_rm_vip_info;
                } else {
                    vipInfo = this._vipInfoBll.GetEntity(tmpVipId) as EVMETOR.FOOD.Model.t_rm_vip_info;
                }               

                if (vipInfo == null) {
                    MsgBox.Show("该会员卡不存在");
                    if (GLog.IsVipCardRecharge) {
                        tmpLogs = string.Format("该会员卡不存在：门店号：{0}，网络状态：{1}", GVar.BranchNo.ToString().Trim(), GConn.IsConnectServer == true ? "联网" : "断网");
                        GLog.WriteVipCardRechargeLog(tmpLogs);
                        tmpLogs = string.Format("==================================================", GVar.BranchNo.ToString().Trim(), GConn.IsConnectServer == true ? "联网" : "断网");
                        GLog.WriteVipCardRechargeLog(tmpLogs);
                    }
                    return;
                }
                // Stored value is judged here by the card type's saving flag, not by the row's
                // saving_flag.
                if (this._vipInfoBll.GetVipSavingflag(vipInfo.card_type) != "1") {
                    MsgBox.Show("此卡不是储值卡，不能储值！");
                    if (GLog.IsVipCardRecharge) {
                        tmpLogs = string.Format("此卡不是储值卡：门店号：{0}，网络状态：{1}", GVar.BranchNo.ToString().Trim(), GConn.IsConnectServer == true ? "联网" : "断网");
                        GLog.WriteVipCardRechargeLog(tmpLogs);
                        tmpLogs = string.Format("==================================================", GVar.BranchNo.ToString().Trim(), GConn.IsConnectServer == true ? "联网" : "断网");
                        GLog.WriteVipCardRechargeLog(tmpLogs);
                    }
                    return;
                }
                if (vipInfo.card_status.ToString().Trim() != "0") {
                    MsgBox.Show("会员卡状态不正常，不允许充值!");
                    if (GLog.IsVipCardRecharge) {
                        tmpLogs = string.Format("会员卡状态不正常：门店号：{0}，网络状态：{1}", GVar.BranchNo.ToString().Trim(), GConn.IsConnectServer == true ? "联网" : "断网");
                        GLog.WriteVipCardRechargeLog(tmpLogs);
                        tmpLogs = string.Format("==================================================", GVar.BranchNo.ToString().Trim(), GConn.IsConnectServer == true ? "联网" : "断网");
                        GLog.WriteVipCardRechargeLog(tmpLogs);
                    }
                    return;
                }
                // A use limit of zero or less blocks the recharge.
                if (vipInfo.use_num.ToString().Trim().TryInt() <= 0) {
                    MsgBox.Show("会员卡限用次数小于或等于零，不允许充值!");
                    if (GLog.IsVipCardRecharge) {
                        tmpLogs = string.Format("会员卡限用次数小于或等于零：门店号：{0}，网络状态：{1}", GVar.BranchNo.ToString().Trim(), GConn.IsConnectServer == true ? "联网" : "断网");
                        GLog.WriteVipCardRechargeLog(tmpLogs);
                        tmpLogs = string.Format("==================================================", GVar.BranchNo.ToString().Trim(), GConn.IsConnectServer == true ? "联网" : "断网");
                        GLog.WriteVipCardRechargeLog(tmpLogs);
                    }
                    return;
                }
                // Zero-padded yyyy-MM-dd strings sort in date order, so the string comparison
                // means start <= today <= end, both included, with today taken from the local
                // clock.
                if (!(string.Compare(vipInfo.sav_start_date.Value.ToString("yyyy-MM-dd"), DateTime.Now.ToString("yyyy-MM-dd")) <= 0 && string.Compare(vipInfo.sav_end_date.Value.ToString("yyyy-MM-dd"), DateTime.Now.ToString("yyyy-MM-dd")) >= 0)) {
                    MsgBox.Show("会员卡已过期!");
                    if (GLog.IsVipCardRecharge) {
                        tmpLogs = string.Format("会员卡已过期：门店号：{0}，网络状态：{1}", GVar.BranchNo.ToString().Trim(), GConn.IsConnectServer == true ? "联网" : "断网");
                        GLog.WriteVipCardRechargeLog(tmpLogs);
                        tmpLogs = string.Format("==================================================", GVar.BranchNo.ToString().Trim(), GConn.IsConnectServer == true ? "联网" : "断网");
                        GLog.WriteVipCardRechargeLog(tmpLogs);
                    }

                    return;
                }
                if (GLog.IsVipCardRecharge) {
                    tmpLogs = string.Format("会员卡检测通过：门店号：{0}，网络状态：{1}", GVar.BranchNo.ToString().Trim(), GConn.IsConnectServer == true ? "联网" : "断网");
                    GLog.WriteVipCardRechargeLog(tmpLogs);
                }
                if (GLog.IsVipCardRecharge) {
                    tmpLogs = string.Format("储值卡充值信息获取开始：门店号：{0}，网络状态：{1}", GVar.BranchNo.ToString().Trim(), GConn.IsConnectServer == true ? "联网" : "断网");
                    GLog.WriteVipCardRechargeLog(tmpLogs);
                }

                // Copies for the receipt, taken before ClearInfo and the pay-way reset clear these
                // inputs.
                this._tmpRemark = this.txtRemark.Text.Trim();
                this._tempPayWay = this.cbbPayWay.GetItemText(this.cbbPayWay.Items[this.cbbPayWay.SelectedIndex]).Trim();
                this._tempBankCard = this.txtBandCard.Text.Trim();

                if (GLog.IsVipCardRecharge) {
                    tmpLogs = string.Format("储值卡余额加密开始：门店号：{0}，网络状态：{1}", GVar.BranchNo.ToString().Trim(), GConn.IsConnectServer == true ? "联网" : "断网");
                    GLog.WriteVipCardRechargeLog(tmpLogs);
                }
                // The new balance is the decrypted stored balance plus consAmt, e.g. 50 + (100 +
                // 20 gift) = 170.
                decimal residualAmt = _vipInfoBll.Decrypt(vipInfo.residual_amt) + consAmt;
                // pos_sav_min is the lowest allowed new balance, 0 by default; a floor of 200
                // would refuse the 170 above.
                decimal tmpRechargeAmt = _dicSys["pos_sav_min"].TryDec(0M);
                if (residualAmt < tmpRechargeAmt) {
                    this.txtReChargeAmt.Focus();
                    this.txtReChargeAmt.SelectAll();
                    MsgBox.Show("充值卡保底金额是[" + tmpRechargeAmt.ToString("0.00") + "]，请重新输入充值金额！");
                    if (GLog.IsVipCardRecharge) {
                        tmpLogs = string.Format("储值卡余额小于充值卡保底金额：门店号：{0}，网络状态：{1}", GVar.BranchNo.ToString().Trim(), GConn.IsConnectServer == true ? "联网" : "断网");
                        GLog.WriteVipCardRechargeLog(tmpLogs);
                        tmpLogs = string.Format("==================================================", GVar.BranchNo.ToString().Trim(), GConn.IsConnectServer == true ? "联网" : "断网");
                        GLog.WriteVipCardRechargeLog(tmpLogs);
                    }
                    return;
                }
                // Encrypted once; the same string is written and later compared with the database
                // copy.
                string residualAmtCode = _vipInfoBll.Encrypt(residualAmt.ToString());
                if (GLog.IsVipCardRecharge) {
                    tmpLogs = string.Format("储值卡余额加密结束：门店号：{0}，网络状态：{1}", GVar.BranchNo.ToString().Trim(), GConn.IsConnectServer == true ? "联网" : "断网");
                    GLog.WriteVipCardRechargeLog(tmpLogs);
                }
                vipInfo.residual_amt = residualAmtCode;
                vipInfo.save_amt = consAmt;
                vipInfo.consum_amt = consPayAmt;
                vipInfo.branch_no = GVar.BranchNo;
                // The sale operator is recorded when the form was opened from FrmMain, otherwise
                // the logged-in operator.
                vipInfo.oper_id = _frmMain != null ? GSale.Operator.oper_id : GOper.OperId;
                // POS ID passed to the balance update.
                string posId = bll.GetMachinePosId(SysEnvironment.ComputerName);
                string curFlowNo = string.Empty;
                vipInfo.memo = this.txtRemark.Text.Trim();
                if (GLog.IsVipCardRecharge) {
                    tmpLogs = string.Format("储值卡充值信息获取结束：门店号：{0}，网络状态：{1}", vipInfo.branch_no, GConn.IsConnectServer == true ? "联网" : "断网");
                    GLog.WriteVipCardRechargeLog(tmpLogs);
                }
                // Mobile payment runs before the database write, and any false result returns with
                // the balance unchanged. The flow number is twelve digits of local time, two-digit
                // year through seconds, and the payment result must contain it.
                string vipFlow = "";
                string tmpTradeNo = "";
                if (this.cbbPayWay.SelectedValue.ToString() == "WXZ") {
                    curFlowNo = DateTime.Now.ToString("yyMMddHHmmss");
                    if (!WxPay(curFlowNo, consPayAmt, ref tmpTradeNo)) {
                        return;
                    }
                } else if (this.cbbPayWay.SelectedValue.ToString() == "ZFB") {
                    curFlowNo = DateTime.Now.ToString("yyMMddHHmmss");
                    if (GParam.Alipay_version == "2.0") {
                        if (!this.AliPay2(curFlowNo, consPayAmt, ref tmpTradeNo)) {
                            return;
                        }
                    } else {
                        if (!this.AliPay(curFlowNo, consPayAmt, ref tmpTradeNo)) {
                            return;
                        }
                    }
                }
                if (GLog.IsVipCardRecharge) {
                    tmpLogs = string.Format("储值充值信息写入数据库开始：门店号：{0}，网络状态：{1}，充值金额：{2}，付款金额{3}，充值时间：{4}，卡号：{5}", vipInfo.branch_no, GConn.IsConnectServer == true ? "联网" : "断网", vipInfo.save_amt.ToString().Trim(), vipInfo.consum_amt.ToString().Trim(), DateTime.Now.ToString(), vipInfo.card_no);
                    GLog.WriteVipCardRechargeLog(tmpLogs);
                }

                // The change note includes the flow number when a mobile payment took place.
                vipInfo.vip_add = (curFlowNo.Length > 0 ? string.Format("储值卡充值[{0}]", curFlowNo) : "储值卡充值");
                // Writes the balance and the recharge record; on failure, vipFlow holds the reason
                // that is displayed.
                isSuccess = _vipInfoBll.UpdateResidualAmt(this.cbbPayWay.SelectedValue.ToString(), this._tempBankCard, vipInfo, posId, residualAmt, out vipFlow);
                if (GLog.IsVipCardRecharge) {
                    tmpLogs = string.Format("储值充值信息写入数据库结束：门店号：{0}，网络状态：{1}", vipInfo.branch_no, GConn.IsConnectServer == true ? "联网" : "断网");
                    GLog.WriteVipCardRechargeLog(tmpLogs);
                }
                // A true result is confirmed by re-reading the card. The row with txtCard's
                // card_id must hold exactly residualAmtCode, or "failed" is shown. An empty
                // re-read keeps the success.
                if (isSuccess) {
                    isUpdate = true;
                    DataTable dt = (_isUseVipInJM == "1" || _isUseVipInJM == "2") ? this._vipInfoBll.GetCardVipInfoInBranch(tmpVipId, AppInfo.BranchNo, _isUseVipInJM) : this._vipInfoBll.GetCardVipInfo(tmpVipId);
                    if (dt != null && dt.Rows.Count > 0) {
                        DataRow[] dr = dt.Select(string.Format(" card_id='{0}'", txtCard.Text.Trim()));
                        string tmpResidualAmt = dr[0]["residual_amt"].ToString();
                        if (tmpResidualAmt != residualAmtCode) {
                            isUpdate = false;
                        }
                    }
                    if (isUpdate) {
                        MsgBox.Show("充值成功!");
                        if (GLog.IsVipCardRecharge) {
                            tmpLogs = string.Format("充值成功：门店号：{0}，网络状态：{1}，充值金额：{2}，付款金额{3}，充值时间：{4}，卡号：{5}", vipInfo.branch_no, GConn.IsConnectServer == true ? "联网" : "断网", vipInfo.save_amt.ToString().Trim(), vipInfo.consum_amt.ToString().Trim(), DateTime.Now.ToString(), vipInfo.card_no);
                            GLog.WriteVipCardRechargeLog(tmpLogs);
                            tmpLogs = string.Format("==================================================");
                            GLog.WriteVipCardRechargeLog(tmpLogs);
                        }
                        // GetVipCardInfo refreshes the balance but zeroes the print fields, and
                        // ClearInfo resets the inputs. The print fields are filled only after
                        // both, so the receipt shows this recharge.
                        this.GetVipCardInfo();
                        this.ClearInfo();

                        txtPayTime.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        txtRechargeAmtPrint.Text = tmpReChargeAmt.ToString(GVar.AmountFormat);
                        txtPayAmtPrint.Text = consPayAmt.ToString(GVar.AmountFormat);
                        txtGiftAmtPrint.Text = tmpGifMoney.ToString(GVar.AmountFormat);

                        // Auto-print goes through the button's click path.
                        if (GParam.IsAutoPrintAfterRecharge) {
                            this.btnPrint.PerformClick();
                        }
                    } else {
                        MsgBox.Show("充值失败!");
                        if (GLog.IsVipCardRecharge) {
                            tmpLogs = string.Format("充值失败：门店号：{0}，网络状态：{1}，充值金额：{2}，付款金额{3}，充值时间：{4}，卡号：{5}", vipInfo.branch_no, GConn.IsConnectServer == true ? "联网" : "断网", vipInfo.save_amt.ToString().Trim(), vipInfo.consum_amt.ToString().Trim(), DateTime.Now.ToString(), vipInfo.card_no);
                            GLog.WriteVipCardRechargeLog(tmpLogs);
                            tmpLogs = string.Format("==================================================");
                            GLog.WriteVipCardRechargeLog(tmpLogs);
                        }
                    }
                } else {
                    MsgBox.Show(string.Format("充值失败:{0}！\n", vipFlow));
                    if (GLog.IsVipCardRecharge) {
                        tmpLogs = string.Format("充值失败：门店号：{0}，网络状态：{1}，充值金额：{2}，付款金额{3}，充值时间：{4}，卡号：{5}", vipInfo.branch_no, GConn.IsConnectServer == true ? "联网" : "断网", vipInfo.save_amt.ToString().Trim(), vipInfo.consum_amt.ToString().Trim(), DateTime.Now.ToString(), vipInfo.card_no);
                        GLog.WriteVipCardRechargeLog(tmpLogs + vipFlow);
                        tmpLogs = string.Format("==================================================");
                        GLog.WriteVipCardRechargeLog(tmpLogs);
                    }
                }
            } catch (Exception ex) {
                // Exceptions from checks, payment helpers or database calls end the recharge with
                // their message and are not logged.
                MsgBox.Show("操作异常！\n" + ex.Message);
            }
        }

        /// <summary>
        /// Resets the amounts and remark and selects RMB. It then calls the pay-way handler
        /// directly so the bank card box is cleared and disabled even if assigning the value raises
        /// no change event.
        /// </summary>
        private void ClearInfo() {
            this.txtReChargeAmt.Text = "0.00";
            this.txtPayAmt.Text = "0.00";
            this.txtGifMoney.Text = "0.00";
            this.txtRemark.Text = string.Empty;
    
            this.cbbPayWay.SelectedValue = "RMB";
            this.cbbPayWay_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// Enter copies the amount into the pay box and moves focus there; the Leave event that
        /// follows computes the gift.
        /// </summary>
        private void txtReChargeAmt_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                if (this.txtReChargeAmt.Text.Trim() != "") {
                    this.txtPayAmt.Text = this.txtReChargeAmt.Text.Trim();
                    this.txtPayAmt.Focus();
                }
            }
        }

        /// <summary>
        /// F1, also sent by the IC button, puts the reader's card ID into txtCardId and looks it up
        /// when it is not blank.
        /// </summary>
        private void FrmValueCardRecharge_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyData == Keys.F1) {
                this.txtCardId.Focus();
                this.txtCardId.SelectAll();
                if (GLog.IsVipCardRecharge) {
                    string tmpLogs = string.Format("获取储值卡号开始：门店号：{0}，网络状态：{1}", GVar.BranchNo.ToString().Trim(), GConn.IsConnectServer == true ? "联网" : "断网");
                    GLog.WriteVipCardRechargeLog(tmpLogs);
                }
                this.txtCardId.Text = GReader.GetCardID();
                if (GLog.IsVipCardRecharge) {
                    string tmpLogs = string.Format("获取储值卡号结束始：门店号：{0}，网络状态：{1}", GVar.BranchNo.ToString().Trim(), GConn.IsConnectServer == true ? "联网" : "断网");
                    GLog.WriteVipCardRechargeLog(tmpLogs);
                }
                if (this.txtCardId.Text.Trim() != string.Empty) {
                    if (GLog.IsVipCardRecharge) {
                        string tmpLogs = string.Format("设置储值卡信息开始：门店号：{0}，网络状态：{1}", GVar.BranchNo.ToString().Trim(), GConn.IsConnectServer == true ? "联网" : "断网");
                        GLog.WriteVipCardRechargeLog(tmpLogs);
                    }
                    this.GetVipCardInfo();
                    if (GLog.IsVipCardRecharge) {
                        string tmpLogs = string.Format("设置充值卡信息结束：门店号：{0}，网络状态：{1}", GVar.BranchNo.ToString().Trim(), GConn.IsConnectServer == true ? "联网" : "断网");
                        GLog.WriteVipCardRechargeLog(tmpLogs);
                    }
                }
            }
        }

        /// <summary>
        /// Enter in the pay box calls the recharge click handler directly, so the connection check
        /// and button disabling still apply.
        /// </summary>
        private void txtPayAmt_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                if (this.txtReChargeAmt.Text.Trim() != "") {
                    this.btnValueCardRecharge_Click(null, null);
                }
            }
        }

        /// <summary>
        /// Sends a made-up F1 event to the form's key handler.
        /// </summary>
        private void btnGetIC_Click(object sender, EventArgs e) {
            this.FrmValueCardRecharge_KeyDown(null, new KeyEventArgs(Keys.F1));
        }

        /// <summary>
        /// 打印
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e) {
            // The main form can block printing through IsStopPrint, and this return shows nothing.
            if (_frmMain != null && _frmMain.IsStopPrint) {
                return;
            }

            // The printer-name check is skipped when the scale API is used globally or enabled for
            // this POS by pos_is_use_PCScaleAPI.
            bool tmpPosIsUseScaleAPI = false;

            if (!GParam.IsUseScaleAPI) {
                tmpPosIsUseScaleAPI = GCommonBll.GetSysParm(bll.GetMachinePosId(SysEnvironment.ComputerName), "pos_is_use_PCScaleAPI", "0") == "1";
            } else {
                tmpPosIsUseScaleAPI = true;
            }

            if (!tmpPosIsUseScaleAPI) {
                if (string.IsNullOrEmpty(GPrinter.PrinterName) || GPrinter.PrinterName == "NONE") {
                    MsgBox.Show("未设置打印机参数!");
                    return;
                }
            }

            // Nothing prints without a looked-up card, and a card whose status text is not the
            // normal one is refused.
            if (string.IsNullOrEmpty(this.txtCard.Text.Trim())) {
                return;
            }
            if (!this.txtCardStatus.Text.Equals("正常")) {
                MsgBox.Show("非正常卡无法打印小票!");
                return;
            }
            // Amount lines come from the print boxes, which hold the last successful recharge or
            // 0.00 after a plain lookup. Pay way, bank card and remark come from the copies saved
            // by RechargeCard.
            List<PrintString> myPrintCont = new List<PrintString>();
            myPrintCont.Add(new PrintString("======分店充值小票======="));
            if (_dicSys["savbill_printbranch"].Equals("1")) {
                myPrintCont.Add(new PrintString("充值分店: " + GVar.BranchName + "[" + GVar.BranchNo + "]"));
            }
            myPrintCont.Add(new PrintString("会员卡ID: " + this.txtCard.Text.Trim()));
            myPrintCont.Add(new PrintString("会员卡号: " + this.txtCardFlow.Text.Trim()));
            myPrintCont.Add(new PrintString("会员姓名: " + this.txtCardName.Text.Trim()));
            myPrintCont.Add(new PrintString("身份证号: " + this.txtSocialId.Text.Trim()));
            myPrintCont.Add(new PrintString("联系电话: " + this.txttel.Text.Trim()));
            myPrintCont.Add(new PrintString("卡 状 态: " + this.txtCardStatus.Text.Trim()));
            myPrintCont.Add(new PrintString("卡 积 分: " + this.txtRalvibexNum.Text.Trim()));
            myPrintCont.Add(new PrintString("付款方式: " + this._tempPayWay));
            // The bank-card line appears only when the pay-way name contains the character 卡
            // (card).
            if (this._tempPayWay.IndexOf("卡") > -1) {
                myPrintCont.Add(new PrintString(this._tempPayWay + "卡号: " + this._tempBankCard));
            }
            myPrintCont.Add(new PrintString("充值金额: " + txtRechargeAmtPrint.Text));
            myPrintCont.Add(new PrintString("赠送金额: " + txtGiftAmtPrint.Text));
            myPrintCont.Add(new PrintString("实付金额: " + txtPayAmtPrint.Text));
            myPrintCont.Add(new PrintString("卡 余 额: " + this.txtResidualAmt.Text.Trim()));
            myPrintCont.Add(new PrintString("充值时间: " + this.txtPayTime.Text));
            
            myPrintCont.Add(new PrintString("备    注: " + this._tmpRemark));
            GPrinter.PrintStrings(myPrintCont);
        }

        /// <summary>
        /// Recomputes the gift for the typed amount and branch through GetGifMoney whenever the box
        /// loses focus, parsing with Convert.ToDecimal rather than TryDec.
        /// </summary>
        private void txtReChargeAmt_Leave(object sender, EventArgs e) {
            if (this.txtReChargeAmt.Text.Trim() != "") {
                decimal tempRecharge = Convert.ToDecimal(this.txtReChargeAmt.Text);
                decimal tempGifMoney = this._vipInfoBll.GetGifMoney(tempRecharge, GVar.BranchNo);
                this.txtGifMoney.Text = tempGifMoney.ToString(GVar.AmountFormat);
            }
        }

        /// <summary>
        /// The bank card box is editable only for pay way CRD and is cleared on every change.
        /// </summary>
        private void cbbPayWay_SelectedIndexChanged(object sender, EventArgs e) {
            if (this.cbbPayWay.SelectedValue.TryStr() == "CRD") {
                this.txtBandCard.Text = String.Empty;
                this.txtBandCard.Enabled = true;
            } else {
                this.txtBandCard.Text = String.Empty;
                this.txtBandCard.Enabled = false;
            }
        }

        /// <summary>
        /// Fetches the menu permissions by form name when none were supplied, and disables printing
        /// without print permission.
        /// </summary>
        private void FrmValueCardRecharge_Load(object sender, EventArgs e) {
            if (MenuModel == null) {
                MenuModel = GPubClass.GetFuncMode(this.Name);
            }
            if (MenuModel != null && !MenuModel.GrantPrint) {
                this.btnPrint.Enabled = false;
            }
        }

        /// <summary>
        /// Activated repeats whenever the form regains focus, e.g. after a message box closes, so
        /// the flag keeps the preset lookup to the first time.
        /// </summary>
        private void FrmValueCardRecharge_Activated(object sender, EventArgs e) {
            if (_isFirstLoad && !string.IsNullOrEmpty(_cardID)) {
                this.txtCardId.Text = _cardID;
                this.btnSearch_Click(null, null);
            }
            _isFirstLoad = false;
        }

        /// <summary>
        /// 微信支付处理
        /// </summary>
        /// <param name="payFlowNo">支付流水号</param>
        /// <param name="payAmt">支付金额</param>
        /// <returns>true为支付成功，falst为取消支付</returns>
        private bool WxPay(string payFlowNo, decimal payAmt, ref string tradeNo) {
            // All five WeChat settings must be present, including a sub-merchant ID that a branch
            // value may have replaced.
            if (string.IsNullOrEmpty(GPAR2.wx_appid) || string.IsNullOrEmpty(GPAR2.wx_mch_id) || string.IsNullOrEmpty(GPAR2.wx_sub_mch_id) || string.IsNullOrEmpty(GPAR2.wx_appkey) || string.IsNullOrEmpty(GPAR2.wx_serverip)) {
                MsgBox.Show("微信支付相关参数未设置，请到总部系统—“系统管理”—“系统设置”—“移动支付”页面中设置!");
                return false;
            }
            EVMETOR.FOOD.Base.Model.WxPayInfo info = new EVMETOR.FOOD.Base.Model.WxPayInfo();
            info.appid = GPAR2.wx_appid;
            info.mch_id = GPAR2.wx_mch_id;
            info.sub_mch_id = GPAR2.wx_sub_mch_id;
            info.key = GPAR2.wx_appkey;
            info.wxpay_serverip = GPAR2.wx_serverip;

            // A blank lock number is replaced by a fixed eight-digit value.
            string myPcLockNo = LockInfo.LockNo;
            if (string.IsNullOrEmpty(myPcLockNo) || string.IsNullOrEmpty(myPcLockNo.Trim())) {
                myPcLockNo = "00000000";
            }

            info.app_name = "秤心管家3";
            info.body = "条码支付-" + GVar.Cus_Name;
            info.sell_way = "A";
            info.out_trade_no = string.Empty;
            info.softdog_id = myPcLockNo;
            info.flow_no = payFlowNo;
            // Fee in fen: the absolute amount rounded to two places, times 100. For example, 12.50
            // gives 1250, and 0.004 gives 0, which is refused below.
            info.total_fee = Convert.ToInt32(Math.Round(Math.Abs(payAmt), 2) * 100);

            if (info.total_fee == 0) {
                MessageBox.Show("支付金额为0，请使用其它支付方式！");
                return false;
            }

            // Secondary inputs go into WxpayInput.ini beside the executable; the main parameters
            // are passed on the command line.
            string gzPath = Path.Combine(Application.StartupPath, "WxpayInput.ini");
            SIIniFile.SetLocalSysParam("Wxpay", "app_name", info.app_name, gzPath);
            SIIniFile.SetLocalSysParam("Wxpay", "body", info.body, gzPath);
            SIIniFile.SetLocalSysParam("Wxpay", "refund_fee", info.refund_fee.ToString(), gzPath);
            SIIniFile.SetLocalSysParam("Wxpay", "sub_appid", info.sub_appid, gzPath);
            SIIniFile.SetLocalSysParam("Wxpay", "softdog_id", info.softdog_id, gzPath);
            SIIniFile.SetLocalSysParam("Wxpay", "sell_way", info.sell_way, gzPath);
            SIIniFile.SetLocalSysParam("Wxpay", "flow_no", info.flow_no, gzPath);
            SIIniFile.SetLocalSysParam("Wxpay", "branch_no", GVar.BranchNo, gzPath);
            string sp = "\n";



            StringBuilder sb = null;

            // Newline-separated arguments: appid, mch_id, sub_mch_id, key, an empty out_trade_no,
            // fee and server. The log copy puts asterisks in place of the key.
            string strParam = info.appid + sp + info.mch_id + sp + info.sub_mch_id + sp + info.key + sp + info.out_trade_no + sp + info.total_fee.ToString() + sp + info.wxpay_serverip;
            string logParam = info.appid + sp + info.mch_id + sp + info.sub_mch_id + sp + "******" + sp + info.out_trade_no + sp + info.total_fee.ToString() + sp + info.wxpay_serverip;

            sb = new StringBuilder();
            sb.Append("写入WxpayInput.ini文件的各参数值：");
            sb.Append("\r\n{");
            sb.Append("app_name：");
            sb.Append(info.app_name);
            sb.Append(",body：");
            sb.Append(info.body);
            sb.Append(",refund_fee：");
            sb.Append(info.refund_fee.ToString());
            sb.Append(",sub_appid：");
            sb.Append(info.sub_appid != null ? info.sub_appid : "");
            sb.Append(",softdog_id：");
            sb.Append(info.softdog_id);
            sb.Append(",sell_way：");
            sb.Append(info.sell_way);
            sb.Append(",flow_no：");
            sb.Append(info.flow_no);
            sb.Append(",branch_no：");
            sb.Append(GVar.BranchNo);
            sb.Append("}\r\n");
            sb.Append("启动微信程序时传入参数：");
            sb.Append("\r\n{");
            sb.Append(logParam);
            sb.Append("}\r\n");
            GLog.WritePayLog(sb.ToString());

            // An old result file is deleted first so it cannot be mistaken for this payment's
            // result. Failure to delete it abandons the payment.
            string wxResultPath = Path.Combine(Application.StartupPath, "WxpayResult.ini");
            if (File.Exists(wxResultPath)) {
                try {
                    File.SetAttributes(wxResultPath, FileAttributes.Normal);
                    File.Delete(wxResultPath);
                } catch (Exception ex) {
                    string errInfo = "删除文件时异常，请手动删除此文件：" + wxResultPath + " \r\n异常信息:" + ex.Message;
                    GLog.WritePayLog(errInfo);
                    MsgBox.Show(errInfo);
                    return false;
                }
            }

            // Runs the helper and blocks until it exits; the customer pays through that program.
            try {
                string wxPayFilePath = Path.Combine(Application.StartupPath, "EvmetorWxpayClientRequest.exe");

                GLog.WritePayLog(string.Format("启动了支付程序:{0}", wxPayFilePath));

                ProcessStartInfo starInfo = new ProcessStartInfo();
                starInfo.FileName = wxPayFilePath;
                starInfo.Arguments = " " + strParam;

                Process proc = new Process();
                proc.StartInfo = starInfo;
                proc.Start();
                proc.WaitForExit();

                GLog.WritePayLog(string.Format("支付程序已退出:{0}", wxPayFilePath));
            } catch (Exception ex) {
                string errInfo = "启动/运行程序时异常：" + ex.Message;
                GLog.WritePayLog(errInfo);
                MsgBox.Show(errInfo);
                return false;
            }

            // Success requires the result file, wxpay_tradeflag 1, and an out_trade_no that
            // includes this flow number. tradeNo is taken from the file even when that check
            // fails.
            if (File.Exists(wxResultPath)) {
                string tradeflag = SIIniFile.GetLocalSysParam("Wxpay", "wxpay_tradeflag", "", wxResultPath);
                tradeNo = SIIniFile.GetLocalSysParam("Wxpay", "out_trade_no", "", wxResultPath);
                GLog.WritePayLog(string.Format("环节检测 wxpay_tradeflag:{0} out_trade_no:{1}", tradeflag, tradeNo));
                if (tradeflag.Trim() == "1") {

                    if (!tradeNo.Contains(payFlowNo)) {
                        sb = new StringBuilder();
                        sb.Append("微信程序返回数据：");
                        sb.Append("\r\n{wxpay_tradeflag:");
                        sb.Append(tradeflag != null ? tradeflag : "");
                        sb.Append("out_trade_no:");
                        sb.Append(tradeNo != null ? tradeNo : "");
                        sb.Append("}，程序判断为微信支付失败");
                        sb.Append("\r\n");
                        GLog.WritePayLog(sb.ToString());

                        string errInfo = string.Format("交易有异常，商户单号[{0}]不包含业务流水号[{1}]", tradeNo, payFlowNo);
                        GLog.WritePayLog(errInfo);
                        MsgBox.Show(errInfo);
                        return false;
                    }

                    sb = new StringBuilder();
                    sb.Append("微信程序返回数据：");
                    sb.Append("\r\n{wxpay_tradeflag:");
                    sb.Append(tradeflag != null ? tradeflag : "");
                    sb.Append("out_trade_no:");
                    sb.Append(tradeNo != null ? tradeNo : "");
                    sb.Append("}，程序判断为微信支付成功");
                    sb.Append("\r\n");
                    GLog.WritePayLog(sb.ToString());
                    return true;
                } else {
                    sb = new StringBuilder();
                    sb.Append("微信程序返回数据：");
                    sb.Append("\r\n{ wxpay_tradeflag:");
                    sb.Append(tradeflag != null ? tradeflag : "");
                    sb.Append("}，程序判断为取消微信支付");
                    sb.Append("\r\n");
                    GLog.WritePayLog(sb.ToString());
                }
            } else {
                // No result file is treated as a cancel, with no message to the operator.
                GLog.WritePayLog("WxpayResult.ini不存在，程序判断为取消微信支付\r\n");
            }

            return false;
        }

        /// <summary>
        /// 支付宝支付处理
        /// </summary>
        /// <param name="curFlowNo">支付流水号</param>
        /// <param name="payAmt">支付金额</param>
        /// <returns>true为支付成功，falst为取消支付</returns>
        private bool AliPay(string curFlowNo, decimal payAmt, ref string tradeNo) {
            // Alipay 1.0: needs the partner ID and MD5 key. FrmPayBarCode collects the amount for
            // the flow number, and its ReturnMemo becomes the trade number.
            if (string.IsNullOrEmpty(GParam.UserPID) || string.IsNullOrEmpty(GParam.MD5Key)) {
                MsgBox.Show("支付宝相关参数未设置，请到总部系统—“系统管理”—“系统设置”—“移动支付”页面中设置!");
                return false;
            }
            FrmPayBarCode f = new FrmPayBarCode(payAmt, string.Empty);
            f.PayFlowNo = curFlowNo;
            f.ShowDialog();
            bool isCancel = f.IsCancel;
            string returnMemo = f.ReturnMemo;
            f.Dispose();
            if (isCancel) {
                return false;
            }
            tradeNo = returnMemo;
            return true;
        }

        /// <summary>
        /// 支付宝2.0支付处理
        /// </summary>
        /// <param name="curFlowNo">支付流水号</param>
        /// <param name="payAmt">支付金额</param>
        /// <returns>true为支付成功，falst为取消支付</returns>
        private bool AliPay2(string curFlowNo, decimal payAmt, ref string tradeNo) {
            // ISV authorization requires only the store ID and app ID; otherwise the public and
            // private keys are required too.
            if (GParam.Alipay_authorize) {
                if (
                   string.IsNullOrEmpty(GParam.Alipay_storeid) ||
                   string.IsNullOrEmpty(GParam.Alipay_appid) ) {
                    MsgBox.Show("支付宝2.0相关参数未设置，请到总部系统—“系统管理”—“系统设置”—“移动支付”页面中设置！");
                    return false;
                }
            } else {
                if (
                    string.IsNullOrEmpty(GParam.Alipay_storeid) ||
                   string.IsNullOrEmpty(GParam.Alipay_appid) ||
                   string.IsNullOrEmpty(GParam.Alipay_public_key) ||
                   string.IsNullOrEmpty(GParam.Alipay_private_key)) {
                    MsgBox.Show("支付宝2.0相关参数未设置，请到总部系统—“系统管理”—“系统设置”—“移动支付”页面中设置！");
                    return false;
                }
            }

            string gzPath = Application.StartupPath + "\\rsa_private_key.txt";
            File.WriteAllText(gzPath, GParam.Alipay_private_key);
            gzPath = Application.StartupPath + "\\alipay_rsa_public_key.txt";
            File.WriteAllText(gzPath, GParam.Alipay_public_key);
            // aliv2gd.txt is deleted before every run; File.Delete does not throw when it is
            // missing.
            gzPath = Application.StartupPath + "\\aliv2gd.txt";
            File.Delete(gzPath);
            gzPath = Application.StartupPath + "\\AliV2Input.ini";

            string flow_no = curFlowNo;
            string myPcLockNo = LockInfo.LockNo.TryStr();
            if (string.IsNullOrEmpty(myPcLockNo)) {
                myPcLockNo = "00000000";
            }

            // AliV2Input.ini receives the helper's inputs. The whole amount is undiscountable, and
            // is_isv_auth follows the authorization setting.
            SIIniFile.SetLocalSysParam("alipay", "store_id", GParam.Alipay_storeid, gzPath);
            SIIniFile.SetLocalSysParam("alipay", "app_name", "秤心管家3", gzPath);
            SIIniFile.SetLocalSysParam("alipay", "subject", "条码支付-" + GVar.BranchName, gzPath);
            SIIniFile.SetLocalSysParam("alipay", "softdog_id", myPcLockNo, gzPath);
            SIIniFile.SetLocalSysParam("alipay", "sell_way", "A", gzPath);
            SIIniFile.SetLocalSysParam("alipay", "flow_no", flow_no, gzPath);
            SIIniFile.SetLocalSysParam("alipay", "branch_no", GVar.BranchNo, gzPath);
            SIIniFile.SetLocalSysParam("alipay", "refund_amount", "0", gzPath);
            SIIniFile.SetLocalSysParam("alipay", "discountable_amount", "0", gzPath);
            SIIniFile.SetLocalSysParam("alipay", "undiscountable_amount", payAmt.ToString(), gzPath);


            if (GParam.Alipay_authorize) {
                SIIniFile.SetLocalSysParam("alipay", "is_isv_auth", "1", gzPath);
            } else {
                SIIniFile.SetLocalSysParam("alipay", "is_isv_auth", "0", gzPath);
            }

            // The helper executable must be present; this is checked after the input files are
            // written.
            gzPath = Application.StartupPath + "\\AliV2CR.exe";
            if (!File.Exists(gzPath)) {
                MsgBox.Show("没有支付服务程序AliV2CR.exe！");
                return false;
            }

            // "[sp]"-joined arguments: app ID, amount, an empty field and the gateway host
            // resolved in the constructor.
            string strParam = string.Format("{0}[sp]{1}[sp]{2}[sp]{3}", GParam.Alipay_appid, payAmt, string.Empty, GParam.WCFIP);


            StringBuilder sb = null;
            sb = new StringBuilder();
            sb.Append("写入AliV2Input.ini文件的各参数值：");
            sb.Append("\r\n{");
            sb.Append("store_id：");
            sb.Append(GParam.Alipay_storeid);
            sb.Append(",app_name：烘焙之星9,subject：条码支付-");
            sb.Append(GVar.BranchName);
            sb.Append(",softdog_id：");
            sb.Append(myPcLockNo);
            sb.Append(",sell_way：");
            sb.Append("A");
            sb.Append(",flow_no：");
            sb.Append(flow_no);
            sb.Append(",branch_no：");
            sb.Append(GVar.BranchNo);
            sb.Append(",refund_amount：");
            sb.Append("0");
            sb.Append(",discountable_amount：");
            sb.Append("0");
            sb.Append(",undiscountable_amount：");
            sb.Append(payAmt.ToString());
            sb.Append("}\r\n");
            sb.Append("启动支付宝2.0程序时传入参数：");
            sb.Append("\r\n{");
            sb.Append(strParam);
            sb.Append("}\r\n");
            GLog.WritePayLog(sb.ToString());

            // The old result file is removed first, as in WxPay.
            string aliResultPath = Path.Combine(Application.StartupPath, "AliV2Result.ini");
            if (File.Exists(aliResultPath)) {
                try {
                    File.SetAttributes(aliResultPath, FileAttributes.Normal);
                    File.Delete(aliResultPath);
                } catch (Exception ex) {
                    string errInfo = "删除文件时异常，请手动删除此文件：" + aliResultPath + " \r\n异常信息:" + ex.Message;
                    GLog.WritePayLog(errInfo);
                    MsgBox.Show(errInfo);
                    return false;
                }
            }

            // Blocks until the helper exits.
            try {
                GLog.WritePayLog(string.Format("启动了支付程序:{0}", gzPath));


                ProcessStartInfo starInfo = new ProcessStartInfo();
                starInfo.FileName = gzPath;
                starInfo.Arguments = strParam;

                Process proc = new Process();
                proc.StartInfo = starInfo;
                proc.Start();
                proc.WaitForExit();

                GLog.WritePayLog(string.Format("支付程序已退出:{0}", gzPath));
            } catch (Exception ex) {
                string errInfo = "启动/运行程序时异常：" + ex.Message;
                GLog.WritePayLog(errInfo);
                MsgBox.Show(errInfo);
                return false;
            }

            gzPath = Application.StartupPath + "\\AliV2Result.ini";
            if (!File.Exists(gzPath)) {
                GLog.WritePayLog("AliV2Result.ini不存在，程序判断为取消支付宝支付\r\n");
                return false;
            }
            // A missing tradeflag reads as "0", which counts as a cancel and shows a message.
            string tradeflag = SIIniFile.GetLocalSysParam("alipay", "tradeflag", "0", gzPath);
            GLog.WritePayLog(string.Format("环节检测 tradeflag:{0}", tradeflag));
            if (tradeflag == "0") {
                sb = new StringBuilder();
                sb.Append("支付宝2.0程序返回数据：");
                sb.Append("\r\n{tradeflag:");
                sb.Append(tradeflag);
                sb.Append("}，程序判断为取消支付宝支付");
                sb.Append("\r\n");
                GLog.WritePayLog(sb.ToString());

                MsgBox.Show("取消付款!");
                return false;
            }

            // trade_no becomes the returned trade number. out_trade_no must also contain this flow
            // number, or the payment counts as failed.
            tradeNo = SIIniFile.GetLocalSysParam("alipay", "trade_no", string.Empty, gzPath);

            string outTradeNo = SIIniFile.GetLocalSysParam("alipay", "out_trade_no", "", gzPath);
            GLog.WritePayLog(string.Format("环节检测 out_trade_no:{0}", outTradeNo));
            if (!outTradeNo.Contains(flow_no)) {
                sb = new StringBuilder();
                sb.Append("支付宝2.0程序返回数据：");
                sb.Append("\r\n{tradeflag:");
                sb.Append(tradeflag);
                sb.Append(",trade_no:");
                sb.Append(tradeNo != null ? tradeNo : "");
                sb.Append(",out_trade_no:");
                sb.Append(outTradeNo != null ? outTradeNo : "");
                sb.Append("}，程序判断为支付宝支付失败");
                sb.Append("\r\n");
                GLog.WritePayLog(sb.ToString());

                string errInfo = string.Format("交易有异常，商户单号[{0}]不包含业务流水号[{1}]", outTradeNo, flow_no);
                GLog.WritePayLog(errInfo);
                MsgBox.Show(errInfo);
                return false;
            }

            sb = new StringBuilder();
            sb.Append("支付宝2.0程序返回数据：");
            sb.Append("\r\n{tradeflag:");
            sb.Append(tradeflag);
            sb.Append(",trade_no:");
            sb.Append(tradeNo != null ? tradeNo : "");
            sb.Append(",out_trade_no:");
            sb.Append(outTradeNo != null ? outTradeNo : "");
            sb.Append("},程序判断为支付宝支付成功");
            sb.Append("\r\n");
            GLog.WritePayLog(sb.ToString()); return true;
        }

        /// <summary>
        /// Shows the scan dialog modally, disposed by using. A non-empty code becomes the ID and is
        /// looked up.
        /// </summary>
        private void btnScanCode_Click(object sender, EventArgs e) {
            using (FrmScanCode t_Frm = new FrmScanCode()) {
                t_Frm.ShowDialog();
                if (!string.IsNullOrEmpty(t_Frm.CodeNo)) {
                    this.txtCardId.Text = t_Frm.CodeNo;
                    if (this.txtCardId.Text.Trim() != "") {
                        this.GetVipCardInfo();
                    }
                }
            }
        }

        /// <summary>
        /// Disposes the component container, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires the events: ID box KeyDown and Leave, amount box KeyDown
        /// and Leave, pay box KeyDown, pay-way change, the search, recharge, IC, scan and print
        /// buttons, and the form's Activated, Load and KeyDown. The gift box is disabled so the
        /// gift is only computed, and txtGiftAmtPrint is hidden but still used on the receipt.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmValueCardRecharge));
            this.lblTitle = new LabelEx(this.components);
            this.lblNote = new LabelEx(this.components);
            this.btnSearch = new ButtonEx(this.components);
            this.txtCardId = new TextBoxEx(this.components);
            this.labelEx1 = new LabelEx(this.components);
            this.btnPointPrize = new ButtonEx(this.components);
            this.labelEx2 = new LabelEx(this.components);
            this.txtReChargeAmt = new TextBoxEx(this.components);
            this.plInfo = new PanelEx(this.components);
            this.txtPayAmtPrint = new TextBoxEx(this.components);
            this.txtRechargeAmtPrint = new TextBoxEx(this.components);
            this.txtPayTime = new TextBoxEx(this.components);
            this.txtResidualAmt = new TextBoxEx(this.components);
            this.labelEx16 = new LabelEx(this.components);
            this.labelEx15 = new LabelEx(this.components);
            this.labelEx14 = new LabelEx(this.components);
            this.labelEx9 = new LabelEx(this.components);
            this.txtRalvibexNum = new TextBoxEx(this.components);
            this.labelEx5 = new LabelEx(this.components);
            this.txtCardStatus = new TextBoxEx(this.components);
            this.labelEx17 = new LabelEx(this.components);
            this.txttel = new TextBoxEx(this.components);
            this.labelEx11 = new LabelEx(this.components);
            this.txtSocialId = new TextBoxEx(this.components);
            this.lblCredential = new LabelEx(this.components);
            this.txtCardName = new TextBoxEx(this.components);
            this.labelEx8 = new LabelEx(this.components);
            this.txtCardFlow = new TextBoxEx(this.components);
            this.labelEx4 = new LabelEx(this.components);
            this.txtCard = new TextBoxEx(this.components);
            this.labelEx3 = new LabelEx(this.components);
            this.txtRemark = new TextBoxEx(this.components);
            this.labelEx6 = new LabelEx(this.components);
            this.txtPayAmt = new TextBoxEx(this.components);
            this.labelEx7 = new LabelEx(this.components);
            this.lbinfo = new System.Windows.Forms.Label();
            this.btnPrint = new ButtonEx(this.components);
            this.labelEx10 = new LabelEx(this.components);
            this.txtGifMoney = new TextBoxEx(this.components);
            this.labelEx12 = new LabelEx(this.components);
            this.cbbPayWay = new ComboBoxEx(this.components);
            this.labelEx13 = new LabelEx(this.components);
            this.txtBandCard = new TextBoxEx(this.components);
            this.numKeyBoard1 = new NumKeyBoard();
            this.btnGetIC = new ButtonEx(this.components);
            this.btnScanCode = new ButtonEx(this.components);
            this.txtGiftAmtPrint = new TextBoxEx(this.components);
            this.pnlFooter.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.pnlTitle.SuspendLayout();
            this.plInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFooter
            // 
            this.pnlFooter.Controls.Add(this.btnPrint);
            this.pnlFooter.Controls.Add(this.lbinfo);
            this.pnlFooter.Location = new System.Drawing.Point(0, 417);
            this.pnlFooter.Size = new System.Drawing.Size(761, 46);
            this.pnlFooter.Controls.SetChildIndex(this.btnClose, 0);
            this.pnlFooter.Controls.SetChildIndex(this.lbinfo, 0);
            this.pnlFooter.Controls.SetChildIndex(this.btnPrint, 0);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.txtGiftAmtPrint);
            this.pnlMain.Controls.Add(this.btnScanCode);
            this.pnlMain.Controls.Add(this.numKeyBoard1);
            this.pnlMain.Controls.Add(this.txtBandCard);
            this.pnlMain.Controls.Add(this.labelEx13);
            this.pnlMain.Controls.Add(this.cbbPayWay);
            this.pnlMain.Controls.Add(this.labelEx12);
            this.pnlMain.Controls.Add(this.txtGifMoney);
            this.pnlMain.Controls.Add(this.labelEx10);
            this.pnlMain.Controls.Add(this.btnGetIC);
            this.pnlMain.Controls.Add(this.txtPayAmt);
            this.pnlMain.Controls.Add(this.labelEx7);
            this.pnlMain.Controls.Add(this.txtRemark);
            this.pnlMain.Controls.Add(this.labelEx6);
            this.pnlMain.Controls.Add(this.txtReChargeAmt);
            this.pnlMain.Controls.Add(this.labelEx1);
            this.pnlMain.Controls.Add(this.btnPointPrize);
            this.pnlMain.Controls.Add(this.txtCardId);
            this.pnlMain.Controls.Add(this.labelEx2);
            this.pnlMain.Controls.Add(this.btnSearch);
            this.pnlMain.Controls.Add(this.plInfo);
            this.pnlMain.Size = new System.Drawing.Size(761, 368);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.btnClose.Location = new System.Drawing.Point(640, 11);
            this.btnClose.Visible = true;
            // 
            // pnlTitle
            // 
            this.pnlTitle.Controls.Add(this.lblTitle);
            this.pnlTitle.Controls.Add(this.lblNote);
            this.pnlTitle.Size = new System.Drawing.Size(761, 49);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.Location = new System.Drawing.Point(14, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(70, 12);
            this.lblTitle.TabIndex = 12;
            this.lblTitle.Text = "储值卡充值";
            this.lblTitle.UserProperty = "";
            // 
            // lblNote
            // 
            this.lblNote.AutoSize = true;
            this.lblNote.BackColor = System.Drawing.Color.Transparent;
            this.lblNote.Location = new System.Drawing.Point(14, 25);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(89, 12);
            this.lblNote.TabIndex = 13;
            this.lblNote.Text = "储值卡充值操作";
            this.lblNote.UserProperty = "";
            // 
            // btnSearch
            // 
            this.btnSearch.ForeColor = System.Drawing.Color.Transparent;
            this.btnSearch.Location = new System.Drawing.Point(362, 19);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 23);
            this.btnSearch.TabIndex = 2;
            this.btnSearch.Text = "查询(&Q)";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // txtCardId
            // 
            this.txtCardId.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtCardId.Location = new System.Drawing.Point(77, 20);
            this.txtCardId.Name = "txtCardId";
            this.txtCardId.Size = new System.Drawing.Size(151, 21);
            this.txtCardId.TabIndex = 0;
            this.txtCardId.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCardNo_KeyDown);
            this.txtCardId.Leave += new System.EventHandler(this.txtCardNo_Leave);
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Location = new System.Drawing.Point(17, 24);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(59, 12);
            this.labelEx1.TabIndex = 2;
            this.labelEx1.Text = "会 员 ID:";
            this.labelEx1.UserProperty = "";
            // 
            // btnPointPrize
            // 
            this.btnPointPrize.ForeColor = System.Drawing.Color.Transparent;
            this.btnPointPrize.Location = new System.Drawing.Point(362, 53);
            this.btnPointPrize.Name = "btnPointPrize";
            this.btnPointPrize.Size = new System.Drawing.Size(75, 23);
            this.btnPointPrize.TabIndex = 6;
            this.btnPointPrize.Text = "充值(&E)";
            this.btnPointPrize.UseVisualStyleBackColor = true;
            this.btnPointPrize.Click += new System.EventHandler(this.btnValueCardRecharge_Click);
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.Location = new System.Drawing.Point(16, 57);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(59, 12);
            this.labelEx2.TabIndex = 4;
            this.labelEx2.Text = "充值金额:";
            this.labelEx2.UserProperty = "";
            // 
            // txtReChargeAmt
            // 
            this.txtReChargeAmt.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtReChargeAmt.Location = new System.Drawing.Point(77, 54);
            this.txtReChargeAmt.Name = "txtReChargeAmt";
            this.txtReChargeAmt.Size = new System.Drawing.Size(102, 21);
            this.txtReChargeAmt.TabIndex = 3;
            this.txtReChargeAmt.TextType = 7;
            this.txtReChargeAmt.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtReChargeAmt_KeyDown);
            this.txtReChargeAmt.Leave += new System.EventHandler(this.txtReChargeAmt_Leave);
            // 
            // plInfo
            // 
            this.plInfo.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.plInfo.BorderType = System.Windows.Forms.DockStyle.Top;
            this.plInfo.Controls.Add(this.txtPayAmtPrint);
            this.plInfo.Controls.Add(this.txtRechargeAmtPrint);
            this.plInfo.Controls.Add(this.txtPayTime);
            this.plInfo.Controls.Add(this.txtResidualAmt);
            this.plInfo.Controls.Add(this.labelEx16);
            this.plInfo.Controls.Add(this.labelEx15);
            this.plInfo.Controls.Add(this.labelEx14);
            this.plInfo.Controls.Add(this.labelEx9);
            this.plInfo.Controls.Add(this.txtRalvibexNum);
            this.plInfo.Controls.Add(this.labelEx5);
            this.plInfo.Controls.Add(this.txtCardStatus);
            this.plInfo.Controls.Add(this.labelEx17);
            this.plInfo.Controls.Add(this.txttel);
            this.plInfo.Controls.Add(this.labelEx11);
            this.plInfo.Controls.Add(this.txtSocialId);
            this.plInfo.Controls.Add(this.lblCredential);
            this.plInfo.Controls.Add(this.txtCardName);
            this.plInfo.Controls.Add(this.labelEx8);
            this.plInfo.Controls.Add(this.txtCardFlow);
            this.plInfo.Controls.Add(this.labelEx4);
            this.plInfo.Controls.Add(this.txtCard);
            this.plInfo.Controls.Add(this.labelEx3);
            this.plInfo.Location = new System.Drawing.Point(12, 156);
            this.plInfo.Name = "plInfo";
            this.plInfo.Size = new System.Drawing.Size(428, 206);
            this.plInfo.TabIndex = 7;
            // 
            // txtPayAmtPrint
            // 
            this.txtPayAmtPrint.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtPayAmtPrint.Location = new System.Drawing.Point(300, 139);
            this.txtPayAmtPrint.Name = "txtPayAmtPrint";
            this.txtPayAmtPrint.ReadOnly = true;
            this.txtPayAmtPrint.Size = new System.Drawing.Size(120, 21);
            this.txtPayAmtPrint.TabIndex = 33;
            this.txtPayAmtPrint.TabStop = false;
            this.txtPayAmtPrint.TextType = 5;
            // 
            // txtRechargeAmtPrint
            // 
            this.txtRechargeAmtPrint.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtRechargeAmtPrint.Location = new System.Drawing.Point(300, 109);
            this.txtRechargeAmtPrint.Name = "txtRechargeAmtPrint";
            this.txtRechargeAmtPrint.ReadOnly = true;
            this.txtRechargeAmtPrint.Size = new System.Drawing.Size(120, 21);
            this.txtRechargeAmtPrint.TabIndex = 33;
            this.txtRechargeAmtPrint.TabStop = false;
            this.txtRechargeAmtPrint.TextType = 5;
            // 
            // txtPayTime
            // 
            this.txtPayTime.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtPayTime.Location = new System.Drawing.Point(300, 78);
            this.txtPayTime.Name = "txtPayTime";
            this.txtPayTime.ReadOnly = true;
            this.txtPayTime.Size = new System.Drawing.Size(120, 21);
            this.txtPayTime.TabIndex = 33;
            this.txtPayTime.TabStop = false;
            this.txtPayTime.TextType = 5;
            // 
            // txtResidualAmt
            // 
            this.txtResidualAmt.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtResidualAmt.Location = new System.Drawing.Point(300, 48);
            this.txtResidualAmt.Name = "txtResidualAmt";
            this.txtResidualAmt.ReadOnly = true;
            this.txtResidualAmt.Size = new System.Drawing.Size(120, 21);
            this.txtResidualAmt.TabIndex = 33;
            this.txtResidualAmt.TabStop = false;
            this.txtResidualAmt.TextType = 5;
            // 
            // labelEx16
            // 
            this.labelEx16.AutoSize = true;
            this.labelEx16.BackColor = System.Drawing.Color.Transparent;
            this.labelEx16.Location = new System.Drawing.Point(216, 142);
            this.labelEx16.Name = "labelEx16";
            this.labelEx16.Size = new System.Drawing.Size(83, 12);
            this.labelEx16.TabIndex = 32;
            this.labelEx16.Text = "本次实付金额:";
            this.labelEx16.UserProperty = "";
            // 
            // labelEx15
            // 
            this.labelEx15.AutoSize = true;
            this.labelEx15.BackColor = System.Drawing.Color.Transparent;
            this.labelEx15.Location = new System.Drawing.Point(216, 112);
            this.labelEx15.Name = "labelEx15";
            this.labelEx15.Size = new System.Drawing.Size(83, 12);
            this.labelEx15.TabIndex = 32;
            this.labelEx15.Text = "本次充值金额:";
            this.labelEx15.UserProperty = "";
            // 
            // labelEx14
            // 
            this.labelEx14.AutoSize = true;
            this.labelEx14.BackColor = System.Drawing.Color.Transparent;
            this.labelEx14.Location = new System.Drawing.Point(240, 81);
            this.labelEx14.Name = "labelEx14";
            this.labelEx14.Size = new System.Drawing.Size(59, 12);
            this.labelEx14.TabIndex = 32;
            this.labelEx14.Text = "充值时间:";
            this.labelEx14.UserProperty = "";
            // 
            // labelEx9
            // 
            this.labelEx9.AutoSize = true;
            this.labelEx9.BackColor = System.Drawing.Color.Transparent;
            this.labelEx9.Location = new System.Drawing.Point(240, 51);
            this.labelEx9.Name = "labelEx9";
            this.labelEx9.Size = new System.Drawing.Size(59, 12);
            this.labelEx9.TabIndex = 32;
            this.labelEx9.Text = "卡 余 额:";
            this.labelEx9.UserProperty = "";
            // 
            // txtRalvibexNum
            // 
            this.txtRalvibexNum.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtRalvibexNum.Location = new System.Drawing.Point(300, 18);
            this.txtRalvibexNum.Name = "txtRalvibexNum";
            this.txtRalvibexNum.ReadOnly = true;
            this.txtRalvibexNum.Size = new System.Drawing.Size(120, 21);
            this.txtRalvibexNum.TabIndex = 29;
            this.txtRalvibexNum.TabStop = false;
            this.txtRalvibexNum.TextType = 5;
            // 
            // labelEx5
            // 
            this.labelEx5.AutoSize = true;
            this.labelEx5.BackColor = System.Drawing.Color.Transparent;
            this.labelEx5.Location = new System.Drawing.Point(240, 21);
            this.labelEx5.Name = "labelEx5";
            this.labelEx5.Size = new System.Drawing.Size(59, 12);
            this.labelEx5.TabIndex = 28;
            this.labelEx5.Text = "卡 积 分:";
            this.labelEx5.UserProperty = "";
            // 
            // txtCardStatus
            // 
            this.txtCardStatus.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtCardStatus.Location = new System.Drawing.Point(64, 78);
            this.txtCardStatus.Name = "txtCardStatus";
            this.txtCardStatus.ReadOnly = true;
            this.txtCardStatus.Size = new System.Drawing.Size(138, 21);
            this.txtCardStatus.TabIndex = 25;
            this.txtCardStatus.TabStop = false;
            this.txtCardStatus.TextType = 5;
            // 
            // labelEx17
            // 
            this.labelEx17.AutoSize = true;
            this.labelEx17.BackColor = System.Drawing.Color.Transparent;
            this.labelEx17.Location = new System.Drawing.Point(5, 81);
            this.labelEx17.Name = "labelEx17";
            this.labelEx17.Size = new System.Drawing.Size(59, 12);
            this.labelEx17.TabIndex = 24;
            this.labelEx17.Text = "卡 状 态:";
            this.labelEx17.UserProperty = "";
            // 
            // txttel
            // 
            this.txttel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txttel.Location = new System.Drawing.Point(64, 169);
            this.txttel.Name = "txttel";
            this.txttel.ReadOnly = true;
            this.txttel.Size = new System.Drawing.Size(138, 21);
            this.txttel.TabIndex = 13;
            this.txttel.TabStop = false;
            this.txttel.TextType = 5;
            // 
            // labelEx11
            // 
            this.labelEx11.AutoSize = true;
            this.labelEx11.BackColor = System.Drawing.Color.Transparent;
            this.labelEx11.Location = new System.Drawing.Point(5, 172);
            this.labelEx11.Name = "labelEx11";
            this.labelEx11.Size = new System.Drawing.Size(59, 12);
            this.labelEx11.TabIndex = 12;
            this.labelEx11.Text = "联系电话:";
            this.labelEx11.UserProperty = "";
            // 
            // txtSocialId
            // 
            this.txtSocialId.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtSocialId.Location = new System.Drawing.Point(64, 139);
            this.txtSocialId.Name = "txtSocialId";
            this.txtSocialId.ReadOnly = true;
            this.txtSocialId.Size = new System.Drawing.Size(138, 21);
            this.txtSocialId.TabIndex = 9;
            this.txtSocialId.TabStop = false;
            this.txtSocialId.TextType = 5;
            // 
            // lblCredential
            // 
            this.lblCredential.AutoSize = true;
            this.lblCredential.BackColor = System.Drawing.Color.Transparent;
            this.lblCredential.Location = new System.Drawing.Point(5, 142);
            this.lblCredential.Name = "lblCredential";
            this.lblCredential.Size = new System.Drawing.Size(59, 12);
            this.lblCredential.TabIndex = 8;
            this.lblCredential.Text = "身 份 证:";
            this.lblCredential.UserProperty = "";
            // 
            // txtCardName
            // 
            this.txtCardName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtCardName.Location = new System.Drawing.Point(65, 109);
            this.txtCardName.Name = "txtCardName";
            this.txtCardName.ReadOnly = true;
            this.txtCardName.Size = new System.Drawing.Size(138, 21);
            this.txtCardName.TabIndex = 7;
            this.txtCardName.TabStop = false;
            this.txtCardName.TextType = 5;
            // 
            // labelEx8
            // 
            this.labelEx8.AutoSize = true;
            this.labelEx8.BackColor = System.Drawing.Color.Transparent;
            this.labelEx8.Location = new System.Drawing.Point(5, 112);
            this.labelEx8.Name = "labelEx8";
            this.labelEx8.Size = new System.Drawing.Size(59, 12);
            this.labelEx8.TabIndex = 6;
            this.labelEx8.Text = "会员姓名:";
            this.labelEx8.UserProperty = "";
            // 
            // txtCardFlow
            // 
            this.txtCardFlow.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtCardFlow.Location = new System.Drawing.Point(64, 48);
            this.txtCardFlow.Name = "txtCardFlow";
            this.txtCardFlow.ReadOnly = true;
            this.txtCardFlow.Size = new System.Drawing.Size(138, 21);
            this.txtCardFlow.TabIndex = 3;
            this.txtCardFlow.TabStop = false;
            this.txtCardFlow.TextType = 5;
            // 
            // labelEx4
            // 
            this.labelEx4.AutoSize = true;
            this.labelEx4.BackColor = System.Drawing.Color.Transparent;
            this.labelEx4.Location = new System.Drawing.Point(4, 51);
            this.labelEx4.Name = "labelEx4";
            this.labelEx4.Size = new System.Drawing.Size(59, 12);
            this.labelEx4.TabIndex = 2;
            this.labelEx4.Text = "卡    号:";
            this.labelEx4.UserProperty = "";
            // 
            // txtCard
            // 
            this.txtCard.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtCard.Location = new System.Drawing.Point(64, 18);
            this.txtCard.Name = "txtCard";
            this.txtCard.ReadOnly = true;
            this.txtCard.Size = new System.Drawing.Size(138, 21);
            this.txtCard.TabIndex = 1;
            this.txtCard.TabStop = false;
            this.txtCard.TextType = 5;
            // 
            // labelEx3
            // 
            this.labelEx3.AutoSize = true;
            this.labelEx3.BackColor = System.Drawing.Color.Transparent;
            this.labelEx3.Location = new System.Drawing.Point(4, 22);
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.Size = new System.Drawing.Size(59, 12);
            this.labelEx3.TabIndex = 0;
            this.labelEx3.Text = "会员卡ID:";
            this.labelEx3.UserProperty = "";
            // 
            // txtRemark
            // 
            this.txtRemark.ByteCount = 40;
            this.txtRemark.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtRemark.Location = new System.Drawing.Point(259, 90);
            this.txtRemark.Name = "txtRemark";
            this.txtRemark.Size = new System.Drawing.Size(181, 21);
            this.txtRemark.TabIndex = 5;
            // 
            // labelEx6
            // 
            this.labelEx6.AutoSize = true;
            this.labelEx6.BackColor = System.Drawing.Color.Transparent;
            this.labelEx6.Location = new System.Drawing.Point(198, 95);
            this.labelEx6.Name = "labelEx6";
            this.labelEx6.Size = new System.Drawing.Size(59, 12);
            this.labelEx6.TabIndex = 8;
            this.labelEx6.Text = "备    注:";
            this.labelEx6.UserProperty = "";
            // 
            // txtPayAmt
            // 
            this.txtPayAmt.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtPayAmt.Location = new System.Drawing.Point(258, 54);
            this.txtPayAmt.Name = "txtPayAmt";
            this.txtPayAmt.Size = new System.Drawing.Size(95, 21);
            this.txtPayAmt.TabIndex = 4;
            this.txtPayAmt.TextType = 7;
            this.txtPayAmt.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPayAmt_KeyDown);
            // 
            // labelEx7
            // 
            this.labelEx7.AutoSize = true;
            this.labelEx7.BackColor = System.Drawing.Color.Transparent;
            this.labelEx7.Location = new System.Drawing.Point(199, 59);
            this.labelEx7.Name = "labelEx7";
            this.labelEx7.Size = new System.Drawing.Size(59, 12);
            this.labelEx7.TabIndex = 10;
            this.labelEx7.Text = "实付金额:";
            this.labelEx7.UserProperty = "";
            // 
            // lbinfo
            // 
            this.lbinfo.AutoSize = true;
            this.lbinfo.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbinfo.ForeColor = System.Drawing.Color.Red;
            this.lbinfo.Location = new System.Drawing.Point(17, 16);
            this.lbinfo.Name = "lbinfo";
            this.lbinfo.Size = new System.Drawing.Size(228, 12);
            this.lbinfo.TabIndex = 23;
            this.lbinfo.Text = "如果卡类型为IC卡，请按F1读取卡号！";
            // 
            // btnPrint
            // 
            this.btnPrint.ForeColor = System.Drawing.Color.Transparent;
            this.btnPrint.Location = new System.Drawing.Point(345, 11);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(75, 23);
            this.btnPrint.TabIndex = 24;
            this.btnPrint.Text = "打印(&P)";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // labelEx10
            // 
            this.labelEx10.AutoSize = true;
            this.labelEx10.BackColor = System.Drawing.Color.Transparent;
            this.labelEx10.Location = new System.Drawing.Point(16, 93);
            this.labelEx10.Name = "labelEx10";
            this.labelEx10.Size = new System.Drawing.Size(59, 12);
            this.labelEx10.TabIndex = 11;
            this.labelEx10.Text = "赠送金额:";
            this.labelEx10.UserProperty = "";
            // 
            // txtGifMoney
            // 
            this.txtGifMoney.Enabled = false;
            this.txtGifMoney.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtGifMoney.Location = new System.Drawing.Point(77, 90);
            this.txtGifMoney.Name = "txtGifMoney";
            this.txtGifMoney.Size = new System.Drawing.Size(102, 21);
            this.txtGifMoney.TabIndex = 12;
            this.txtGifMoney.TextType = 7;
            // 
            // labelEx12
            // 
            this.labelEx12.AutoSize = true;
            this.labelEx12.BackColor = System.Drawing.Color.Transparent;
            this.labelEx12.Location = new System.Drawing.Point(16, 122);
            this.labelEx12.Name = "labelEx12";
            this.labelEx12.Size = new System.Drawing.Size(59, 12);
            this.labelEx12.TabIndex = 13;
            this.labelEx12.Text = "收款方式:";
            this.labelEx12.UserProperty = "";
            // 
            // cbbPayWay
            // 
            this.cbbPayWay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbPayWay.Location = new System.Drawing.Point(76, 119);
            this.cbbPayWay.Name = "cbbPayWay";
            this.cbbPayWay.Size = new System.Drawing.Size(105, 20);
            this.cbbPayWay.TabIndex = 14;
            this.cbbPayWay.SelectedIndexChanged += new System.EventHandler(this.cbbPayWay_SelectedIndexChanged);
            // 
            // labelEx13
            // 
            this.labelEx13.AutoSize = true;
            this.labelEx13.BackColor = System.Drawing.Color.Transparent;
            this.labelEx13.Location = new System.Drawing.Point(197, 122);
            this.labelEx13.Name = "labelEx13";
            this.labelEx13.Size = new System.Drawing.Size(59, 12);
            this.labelEx13.TabIndex = 15;
            this.labelEx13.Text = "银行卡号:";
            this.labelEx13.UserProperty = "";
            // 
            // txtBandCard
            // 
            this.txtBandCard.ByteCount = 20;
            this.txtBandCard.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtBandCard.Location = new System.Drawing.Point(259, 117);
            this.txtBandCard.Name = "txtBandCard";
            this.txtBandCard.Size = new System.Drawing.Size(180, 21);
            this.txtBandCard.TabIndex = 16;
            this.txtBandCard.TextType = 5;
            // 
            // numKeyBoard1
            // 
            this.numKeyBoard1.BackColor = System.Drawing.Color.FromArgb(224, 227, 232);
            this.numKeyBoard1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("numKeyBoard1.BackgroundImage")));
            this.numKeyBoard1.IsSendEnter = true;
            this.numKeyBoard1.IsSendEsc = true;
            this.numKeyBoard1.Location = new System.Drawing.Point(452, 102);
            this.numKeyBoard1.Name = "numKeyBoard1";
            this.numKeyBoard1.Size = new System.Drawing.Size(305, 164);
            this.numKeyBoard1.TabIndex = 17;
            // 
            // btnGetIC
            // 
            this.btnGetIC.ForeColor = System.Drawing.Color.Transparent;
            this.btnGetIC.Location = new System.Drawing.Point(234, 20);
            this.btnGetIC.Name = "btnGetIC";
            this.btnGetIC.Size = new System.Drawing.Size(50, 23);
            this.btnGetIC.TabIndex = 1;
            this.btnGetIC.Text = "读IC";
            this.btnGetIC.UseVisualStyleBackColor = true;
            this.btnGetIC.Click += new System.EventHandler(this.btnGetIC_Click);
            // 
            // btnScanCode
            // 
            this.btnScanCode.ForeColor = System.Drawing.Color.Transparent;
            this.btnScanCode.Location = new System.Drawing.Point(290, 20);
            this.btnScanCode.Name = "btnScanCode";
            this.btnScanCode.Size = new System.Drawing.Size(63, 23);
            this.btnScanCode.TabIndex = 18;
            this.btnScanCode.Text = "扫二维码";
            this.btnScanCode.UseVisualStyleBackColor = true;
            this.btnScanCode.Click += new System.EventHandler(this.btnScanCode_Click);
            // 
            // txtGiftAmtPrint
            // 
            this.txtGiftAmtPrint.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtGiftAmtPrint.Location = new System.Drawing.Point(446, 341);
            this.txtGiftAmtPrint.Name = "txtGiftAmtPrint";
            this.txtGiftAmtPrint.ReadOnly = true;
            this.txtGiftAmtPrint.Size = new System.Drawing.Size(120, 21);
            this.txtGiftAmtPrint.TabIndex = 33;
            this.txtGiftAmtPrint.TabStop = false;
            this.txtGiftAmtPrint.TextType = 5;
            this.txtGiftAmtPrint.Visible = false;
            // 
            // FrmValueCardRecharge
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(761, 463);
            this.Name = "FrmValueCardRecharge";
            this.Text = "储值卡充值";
            this.Activated += new System.EventHandler(this.FrmValueCardRecharge_Activated);
            this.Load += new System.EventHandler(this.FrmValueCardRecharge_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmValueCardRecharge_KeyDown);
            this.pnlFooter.ResumeLayout(false);
            this.pnlFooter.PerformLayout();
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.plInfo.ResumeLayout(false);
            this.plInfo.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Owns the components created with it in InitializeComponent; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private LabelEx lblTitle;
        private LabelEx lblNote;
        /// <summary>
        /// Recharge button; its click runs btnValueCardRecharge_Click, which disables the button
        /// during the recharge.
        /// </summary>
        private ButtonEx btnPointPrize;
        private ButtonEx btnSearch;
        private LabelEx labelEx2;
        private TextBoxEx txtReChargeAmt;
        private LabelEx labelEx1;
        /// <summary>
        /// Editable card ID input; a successful lookup rewrites it to the stored card_id.
        /// </summary>
        private TextBoxEx txtCardId;
        private PanelEx plInfo;
        private TextBoxEx txtCardStatus;
        private LabelEx labelEx17;
        private TextBoxEx txttel;
        private LabelEx labelEx11;
        private TextBoxEx txtSocialId;
        private LabelEx lblCredential;
        private TextBoxEx txtCardName;
        private LabelEx labelEx8;
        private TextBoxEx txtCardFlow;
        private LabelEx labelEx4;
        /// <summary>
        /// Read-only card ID from the last lookup, used for printing and for the check after the
        /// update.
        /// </summary>
        private TextBoxEx txtCard;
        private LabelEx labelEx3;
        private TextBoxEx txtRalvibexNum;
        private LabelEx labelEx5;
        private TextBoxEx txtResidualAmt;
        private LabelEx labelEx9;
        private TextBoxEx txtRemark;
        private LabelEx labelEx6;
        private TextBoxEx txtPayAmt;
        private LabelEx labelEx7;
        private System.Windows.Forms.Label lbinfo;
        private ButtonEx btnPrint;
        /// <summary>
        /// Disabled; txtReChargeAmt_Leave computes it, and the value is added to the balance.
        /// </summary>
        private TextBoxEx txtGifMoney;
        private LabelEx labelEx10;
        private ComboBoxEx cbbPayWay;
        private LabelEx labelEx12;
        /// <summary>
        /// Editable only for pay way CRD; saved into _tempBankCard for the receipt.
        /// </summary>
        private TextBoxEx txtBandCard;
        private LabelEx labelEx13;
        private NumKeyBoard numKeyBoard1;
        private ButtonEx btnGetIC;
        private ButtonEx btnScanCode;
        /// <summary>
        /// Empty until a recharge succeeds, then set to the local time for the receipt.
        /// </summary>
        private TextBoxEx txtPayTime;
        private LabelEx labelEx14;
        private TextBoxEx txtPayAmtPrint;
        private TextBoxEx txtRechargeAmtPrint;
        private LabelEx labelEx15;
        private LabelEx labelEx16;
        /// <summary>
        /// Hidden box holding the last gift amount for printing.
        /// </summary>
        private TextBoxEx txtGiftAmtPrint;
    }
}
