/*
 * Converts a member card's points into stored value at a rate read from system parameters, and
 * prints a receipt. The constructor loads the rate, the whole-multiple rule and the branch lookup
 * mode. A lookup from the search button, the Enter key, focus entering or leaving the card ID box,
 * F1 or the IC button runs GetVipCardInfo, which fills the read-only boxes. btnConvert_Click
 * validates the entry, re-reads the card as an entity, saves through ScoreToSaveAmt and reloads.
 * btnPrint_Click builds the receipt from the displayed boxes and the figures stored after a
 * successful conversion.
 */
using System;
using FrmPopup = EVMETOR.FOOD.Client.FormBase.FrmPopup;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Collections.Generic;
using System.Windows.Forms;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Device;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.ExControls;
namespace EVMETOR.FOOD.Client.Modules
{
    /// <summary>
    /// 积分转储值
    /// </summary>
    public partial class FrmPointValueToAmt : FrmPopup
  {
        /// <summary>
        /// True only when pos_consume_turn is "1". Then the points used must be a whole multiple of
        /// convert_ralvibex_num.
        /// </summary>
        private bool _isConsumeTurn;
        /// <summary>
        /// Together with convert_sav_amt this sets the rate: convert_sav_amt / convert_ralvibex_num
        /// value per point. The parameter defaults are "0", and every path treats a value of zero
        /// or below as a rule that has not been set up.
        /// </summary>
        private Decimal convert_ralvibex_num;//兑换积分多少
        private Decimal convert_sav_amt;//兑换储值有少  
        private RMVipInfoBll _vipInfoBll = new RMVipInfoBll();
        /// <summary>
        /// Filled in the constructor and passed to ReplaceFix. Each key is read by index, which
        /// relies on GetSysParm returning every requested key.
        /// </summary>
        private Dictionary<string, string> _dicSys = new Dictionary<string, string>();
        private string _msgPointToValueRule = "请先在总部系统会员管理-基础设置-储值设置中设置好积分转储值规则！";
        /// <summary>
        /// "1" or "2" sends lookups to the branch-aware queries with AppInfo.BranchNo and this
        /// mode. Any other value keeps "0" and the plain queries.
        /// </summary>
        private string _isUseVipInJM = "0";
        /// <summary>
        /// _ralvibexPoints is set on every lookup. _usePoints and _getResidual are set only after a
        /// successful save, and printing zeroes them when no sheet number is shown.
        /// </summary>
        private decimal _ralvibexPoints;//储存发生交易后 打印时的卡积分
        private decimal _usePoints;//储存发生交易后 打印时 使用积分
        private decimal _getResidual;//储存发生交易后 打印时 换取储值

        public FrmPointValueToAmt()
    {
      InitializeComponent();
            // The defaults array lines up by position with the key array, so both must change
            // together.
            this._dicSys = GCommonBll.GetSysParm("000", new string[] { "pos_vipcard_header", "pos_vipcard_footer", "UseVipInJM", "pos_consume_turn", "vip_to_savamt_accu", "vip_to_savamt_amt" }, new string[] { "", "", "0", "0", "0", "0" });
            // The IC button works only when the reader's card type is 1. F1 still reaches the same
            // reader call either way.
            btnGetIC.Enabled = GReader.VipCardType == 1;
            //当前POS是否使用联名卡：0：使用的POS绑定的门店进行查询；1：使用工号所对应的门店进行查询
            string uevalue = GCommonBll.GetSysParm("000", "UseVipInJM", "0");
            // Any value other than "1" or "2", including an empty one, leaves _isUseVipInJM at
            // "0".
            if(!string.IsNullOrEmpty(uevalue) && uevalue.Equals("1"))
            {
                _isUseVipInJM = "1";
            }
            if(!string.IsNullOrEmpty(uevalue) && uevalue.Equals("2"))
            {
                _isUseVipInJM = "2";
            }
            // Example: values 100 and 5 mean every 100 points give 5.00 of stored value.
            convert_ralvibex_num = SIString.TryDec(_dicSys["vip_to_savamt_accu"]);//积分数
            convert_sav_amt = SIString.TryDec(_dicSys["vip_to_savamt_amt"]);//储值多少
            _isConsumeTurn = _dicSys["pos_consume_turn"] == "1";
            GPrinter.Init(false);
    }

    /// <summary>
    /// 获得会员卡信息
    /// </summary>
        private void GetVipCardInfo()
        {
            lblMsg.Text = string.Format("提示：会员积分每 {0} 分可以换取储值金额 {1} 元。", convert_ralvibex_num.ToString(GVar.AmountFormat), convert_sav_amt.ToString(GVar.AmountFormat));
            // The ID goes through ReplaceFix with _dicSys before either query. btnConvert_Click
            // does the same, so both resolve the same card.
            var cardId_no = _vipInfoBll.ReplaceFix(txtCardId.Text.Trim(), _dicSys);
            var dt = new System.Data.DataTable();
            if(_isUseVipInJM.Equals("1") || _isUseVipInJM.Equals("2"))
            {
                dt = _vipInfoBll.GetCardVipInfoInBranch(cardId_no, AppInfo.BranchNo, _isUseVipInJM);
            }
            else
            {
                dt = _vipInfoBll.GetCardVipInfo(cardId_no);
            }
      // On a failed lookup the boxes keep the previous card's data, because nothing is cleared
      // before returning.
      if (dt.Rows.Count == 0)
      {
        MsgBox.Show("卡号不存在!");
        txtCardId.Focus();
        txtCardId.SelectAll();
        return;
      }
      // Only status "0" passes. The boxes are filled only after this and the rate check, so a
      // refused card leaves the earlier display in place.
      if (dt.Rows[0]["card_status"].ToString().Trim() != "0")
      {
        MsgBox.Show("当前卡为异常卡,不允许使用!");
        txtCardId.Focus();
        txtCardId.SelectAll();
        return;
      }
            if(convert_ralvibex_num <= 0 || convert_sav_amt <= 0)
            {
                MsgBox.Show(_msgPointToValueRule);
                return;
            }
            txtCard.Text = dt.Rows[0]["card_id"].ToString().Trim();//卡号
            txtCardNo.Text = dt.Rows[0]["card_no"].ToString().Trim();//系统内码
            txtBranchNo.Text = dt.Rows[0]["branch_no"].ToString().Trim();  //卡所属分店
            txtAccingFlag.Text = dt.Rows[0]["ralvibex_flag"].ToString().Trim();
            txtSavingFlag.Text = dt.Rows[0]["saving_flag"].ToString().Trim();
            txtCardName.Text = dt.Rows[0]["vip_name"].ToString().Trim();
            lblCredential.Text = dt.Rows[0]["VIPCREDENTIALS"].ToString() + ":";
            txtSocialId.Text = dt.Rows[0]["social_id"].ToString().Trim();
            txttel.Text = dt.Rows[0]["mobile"].ToString().Trim();
            // Available points are ralvibex_num minus dec_num. For example, 1200 - 200 shows
            // 1000.00.
            txtRalvibexNum.Text = (SIString.TryDec(dt.Rows[0]["ralvibex_num"].ToString()) - SIString.TryDec(dt.Rows[0]["dec_num"].ToString())).ToString(GVar.AmountFormat);//可使用积分
            // By default all available points are offered for conversion.
            txtUseAccnum.Text = txtRalvibexNum.Text;//本次使用积分
            // The balance is stored encrypted and is decrypted only for display.
            txtResidualAmt.Text = (SIString.TryDec(_vipInfoBll.Decrypt(dt.Rows[0]["residual_amt"].ToString()))).ToString(GVar.AmountFormat);
            txtCardStatus.Text = GPubClass.GetCardStatusByFlag(dt.Rows[0]["card_status"].ToString().Trim());
            txtOperName.Text = dt.Rows[0]["oper_name"].ToString();
            txtConDate.Text = DateTime.Now.ToString(GVar.DateFormat);
            // The code divides first, then multiplies. At 5 per 100 points with 1000 points, this
            // gives 0.05 × 1000 = 50.00.
            txtResAmt.Text = (convert_sav_amt / convert_ralvibex_num * SIString.TryDec(txtUseAccnum.Text.Trim())).ToString(GVar.AmountFormat);
            // This parses the formatted text back to a number, so GVar.AmountFormat must give text
            // that decimal.Parse accepts.
            _ralvibexPoints = decimal.Parse(txtRalvibexNum.Text);//储存发生交易后 打印时的卡积分
        }

    /// <summary>
    /// 查看
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btnSearch_Click(object sender, EventArgs e)
    {
      if (this.txtCardId.Text.Trim() != "")
      {
                // Clearing the sheet number means a receipt printed after a new lookup shows zero
                // points used and zero value gained.
                txtFlowNo.Text = string.Empty;
        this.GetVipCardInfo();
      }
      else { MsgBox.Show("请输入卡号!"); }
    }
    private void txtCardNo_Leave(object sender, EventArgs e)
    {
    }
    /// <summary>
    /// The handler is wired to txtCardId's KeyDown. txtCardId_Enter and txtCardId_Leave also call
    /// it, passing a fabricated Return key.
    /// </summary>
    private void txtCardNo_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Return && this.txtCardId.Text.Trim() != "")
      {
                txtFlowNo.Text = string.Empty;
        this.GetVipCardInfo();
      }
    }

    /// <summary>
    /// 积分兑换
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btnConvert_Click(object sender, EventArgs e)
    {
            // The permission check comes first, before the rate or any input is looked at.
            if(!MenuModel.GrantEdit) { MsgBox.Show("您没有编辑的权限！"); return; }
            if(convert_ralvibex_num <= 0 || convert_sav_amt <= 0)
            {
                MsgBox.Show(_msgPointToValueRule);
                return;
            }
            // The amount is worked out again from the current entry, so the figure parsed later
            // from txtResAmt matches it even if the Leave event did not run.
            txtResAmt.Text = (convert_sav_amt / convert_ralvibex_num * SIString.TryDec(txtUseAccnum.Text.Trim())).ToString(GVar.AmountFormat);
            // The user confirms before the input checks run, so a confirmed request can still be
            // refused below.
            DialogResult result = MsgBox.ShowYesNo("是否确认储值卡充值?");
      if (result != DialogResult.Yes)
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
      // A non-numeric entry is refused here. Only emptiness is checked above.
      decimal UseRalvibexNum;
      // The parsed number, not the text, is used from here on.
      if (!decimal.TryParse(txtUseAccnum.Text.Trim(), out UseRalvibexNum))
      {
        MsgBox.Show("本次使用积分必须为数字！");
        txtUseAccnum.Focus();
        txtUseAccnum.SelectAll();
        return;
      }
      if (UseRalvibexNum <= 0)
      {
        MsgBox.Show("本次使用积分必须大于0！");
        txtUseAccnum.Focus();
        txtUseAccnum.SelectAll();
        return;
      }
            // Example with a rate of 100: 250 % 100 = 50 is refused and 300 is accepted. Without
            // pos_consume_turn any positive amount passes.
            if(_isConsumeTurn && UseRalvibexNum % convert_ralvibex_num != 0)
            {
        MsgBox.Show("转储值积分必须是设定积分的整数倍！");
        txtUseAccnum.Focus();
        txtUseAccnum.SelectAll();
        return;
      }
      bool isSaved = false;
      RMVipInfoBll bll = _vipInfoBll;
      // The card is read again as an entity rather than taken from the displayed table. The two
      // flag checks below, however, read the hidden boxes filled by the last lookup.
      var cardId_no = bll.ReplaceFix(txtCardId.Text.Trim(), _dicSys);
      t_rm_vip_info va;
      if(_isUseVipInJM.Equals("1") || _isUseVipInJM.Equals("2"))
      {
        va = bll.GetEntityInBranch(cardId_no, AppInfo.BranchNo, _isUseVipInJM) as t_rm_vip_info;
      }
      else
      {
        va = bll.GetEntity(cardId_no) as t_rm_vip_info;
      }
      if (va != null)
      {
                if(convert_ralvibex_num <= 0 || convert_sav_amt <= 0)
                {
                    MsgBox.Show(_msgPointToValueRule);
                    return;
                }
                if (string.IsNullOrEmpty(va.card_type))
        {
          MsgBox.Show("此卡卡类别不存在！");
          return;
        }
                if(txtAccingFlag.Text.Trim() != "1")
                {
                    MsgBox.Show("此卡不是积分卡！");
                    return;
                }
                if(txtSavingFlag.Text.Trim() != "1")
                {
                    MsgBox.Show("此卡不是储值卡！");
                    return;
                }
        decimal ralvibex_num_1 = 0; //卡内积分（当前卡积分）ralvibex_num － dec_num
        // This is the same available-points figure as the display, taken from the fresh entity.
        decimal.TryParse((va.ralvibex_num - va.dec_num).ToString(), out ralvibex_num_1);
        if (ralvibex_num_1 <= 0)
        {
          MsgBox.Show(string.Format("此卡当前积分为[{0}]，不能进行积分转储值操作！", ralvibex_num_1.ToString(GVar.AmountFormat)));
          return;
        }
        // Using exactly all remaining points is allowed, since only a negative remainder is
        // refused.
        if (((va.ralvibex_num - va.dec_num) - UseRalvibexNum) < 0)
        {
          MsgBox.Show(string.Format("当前会员卡剩余积分为[{0}，不足本次转换，请重新输入转换的积分！", (va.ralvibex_num - va.dec_num).ToString()));
                    return;
        }
        if (va.card_status != "0")
        {
          MsgBox.Show("会员卡状态不正常，不允许进行积分转储值操作！");
          return;
        }
        if (va.use_num<= 0)
        {
          MsgBox.Show("会员卡限用次数小于或等于零，不允许进行积分转储值操作！");
          return;
        }
                // When a date does not parse, it falls back to the 1900-01-01 passed in. A
                // fallback end date then fails the window check below.
                DateTime Savstart0 = SIString.TryDateTime(va.sav_start_date, Convert.ToDateTime("1900-01-01"));//卡储值开始日期
                DateTime Savend0 = SIString.TryDateTime(va.sav_end_date, Convert.ToDateTime("1900-01-01"));//卡储值截止日期
                // The window includes both ends and compares dates only, so a card whose end date
                // is today still passes.
                if (!(DateTime.Compare(Savstart0.Date, DateTime.Now.Date) <= 0 && DateTime.Compare(Savend0.Date, DateTime.Now.Date) >= 0))
                {
          MsgBox.Show("会员卡储值已过期！");
          return;
        }
                DateTime Accstart0 = SIString.TryDateTime(va.vip_start_date, Convert.ToDateTime("1900-01-01"));//卡积分开始日期
                DateTime Accend0 = SIString.TryDateTime(va.vip_end_date, Convert.ToDateTime("1900-01-01"));//卡积分截止日期
                if (!(DateTime.Compare(Accstart0.Date, DateTime.Now.Date) <= 0 && DateTime.Compare(Accend0.Date, DateTime.Now.Date) >= 0))
                {
          MsgBox.Show("会员卡积分已过期！");
          return;
        }
                // The amount comes from the formatted text set above, not from a fresh
                // calculation.
                decimal _accnum = decimal.Parse(txtResAmt.Text.Trim());
                // For example, a decrypted balance of 80 plus 50 gives 130, which is encrypted
                // again before it is stored on the entity.
                decimal _newResidualAmt = bll.Decrypt(va.residual_amt) + _accnum;
                string _newResidualAmtJMHE = bll.Encrypt(_newResidualAmt.ToString());
                va.residual_amt = _newResidualAmtJMHE;
                va.save_amt =_accnum;
                // Keep this order. now_ralvibex_num reads ralvibex_num and dec_num before they are
                // reassigned just below.
                va.now_ralvibex_num = va.ralvibex_num - va.dec_num - UseRalvibexNum;
                va.ralvibex_num = UseRalvibexNum;
                va.dec_num = UseRalvibexNum;
                // The transaction is booked to this POS's branch, which also sets the prefix scope
                // of the sheet number below.
                va.branch_no = GVar.BranchNo;
                va.oper_id = GOper.OperId;
                string _newSheetNO = GCommonBll.GetSheetNo("PT", "t_rm_vip_savelist", va.branch_no);//积分转储值 流水号
                va.memo = "积分转储值";
                string errInfo = "";
                // The new plain balance is passed alongside the entity, which holds only the
                // encrypted form.
                isSaved = bll.ScoreToSaveAmt(va, _newSheetNO, _newResidualAmt, out errInfo);
                if(isSaved)
                {
                    // These are stored before the reload so the receipt can show them.
                    // GetVipCardInfo does not touch them.
                    _usePoints = UseRalvibexNum;
                    _getResidual = _accnum;
                    MsgBox.Show("积分转储值成功！");                    
                    // Reloading the card after saving makes _ralvibexPoints and the balance on the
                    // receipt the post-conversion figures. The sheet number is written afterwards
                    // because the lookup paths clear txtFlowNo.
                    GetVipCardInfo();
                    txtFlowNo.Text = _newSheetNO;
                } else
                {
          MsgBox.Show(string.Format("积分转储值失败：{0}'", errInfo));
          txtFlowNo.Text = string.Empty;
        }
      }
      else
      {
        MsgBox.Show("当前卡号无效！");
        txtFlowNo.Text = string.Empty;
      }
    }
    private void FrmPointValueToAmt_KeyDown(object sender, KeyEventArgs e)
    {
            // If the reader returns an empty ID, no lookup runs and the box is left empty.
            if(e.KeyData == Keys.F1)
            {
                txtFlowNo.Text = string.Empty;
        txtCardId.Focus();
        txtCardId.SelectAll();
        this.txtCardId.Text = GReader.GetCardID();
        if (this.txtCardId.Text != string.Empty)
        {
          GetVipCardInfo();
        }
      }
    }

    private void btnGetIC_Click(object sender, EventArgs e)
    {
      // Reuses the F1 path. The null sender is not read there.
      FrmPointValueToAmt_KeyDown(null, new KeyEventArgs(Keys.F1));
    }

    //输入积分后按Tab失去焦点
    private void txtUseAccnum_Leave(object sender, EventArgs e)
    {
            // The message repeats each time the box loses focus while the rule is not set.
            if(convert_ralvibex_num <= 0 || convert_sav_amt <= 0)
            {
                MsgBox.Show(_msgPointToValueRule);
                return;
            }

      this.txtResAmt.Text = (convert_sav_amt / convert_ralvibex_num * SIString.TryDec(txtUseAccnum.Text.Trim())).ToString(GVar.AmountFormat);
    }

    private void FrmPointValueToAmt_Load(object sender, EventArgs e)
    {
            lblMsg.Text = string.Format("提示：会员积分每 {0} 分可以换取储值金额 {1} 元。", convert_ralvibex_num.ToString(GVar.AmountFormat), convert_sav_amt.ToString(GVar.AmountFormat));
    }

    private void txtCardId_Leave(object sender, EventArgs e)
    {
      // Leaving the box looks up whatever was typed. A blank box does nothing.
      txtCardNo_KeyDown(null, new KeyEventArgs(Keys.Return));
    }

    private void txtCardId_Enter(object sender, EventArgs e)
    {
      // Entering the box repeats the lookup for the ID already there, including its messages.
      txtCardNo_KeyDown(null, new KeyEventArgs(Keys.Return));
    }

        /// <summary>
        /// 打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            if(string.IsNullOrEmpty(GPrinter.PrinterName) || GPrinter.PrinterName == "NONE") { MsgBox.Show("未设置打印机参数!"); return; }
            // Nothing is printed until a card has been loaded.
            if(string.IsNullOrEmpty(txtCard.Text.Trim())) { return; }
            // The check compares against the status text from GetCardStatusByFlag, not the raw
            // status code.
            if(!txtCardStatus.Text.Equals("正常")) { MsgBox.Show("非正常卡无法打印小票!"); return; }
            List<PrintString> list = new List<PrintString>();
            list.Add(new PrintString("======积分转储值小票======="));
            list.Add(new PrintString("分    店: " + AppInfo.BranchNo));
            list.Add(new PrintString("流 水 号: " + txtFlowNo.Text.Trim()));
            list.Add(new PrintString("发卡分店: " + txtBranchNo.Text.Trim()));
            list.Add(new PrintString("会员卡ID: " + txtCard.Text.Trim()));   
            list.Add(new PrintString("会员卡号: " + txtCardNo.Text.Trim()));
            list.Add(new PrintString("会员姓名: " + txtCardName.Text.Trim()));
            list.Add(new PrintString("身份证号: " + txtSocialId.Text.Trim()));
            list.Add(new PrintString("联系电话: " + txttel.Text.Trim()));
            list.Add(new PrintString("操 作 员: " + txtOperName.Text.Trim()));
            list.Add(new PrintString("兑换日期: " + txtConDate.Text.Trim()));            
            list.Add(new PrintString("卡 状 态: " + txtCardStatus.Text.Trim()));
            // After a successful conversion this holds the points left, because the card was
            // reloaded.
            list.Add(new PrintString("卡 积 分: " + _ralvibexPoints.ToString()));
            // An empty sheet number means no conversion has happened since the last lookup, so the
            // receipt shows zero for both figures.
            if(string.IsNullOrEmpty(txtFlowNo.Text.Trim()))
            {
                _usePoints = 0;
                _getResidual = 0;
            }            
            list.Add(new PrintString("使用积分: " + _usePoints.ToString("0.00")));
            list.Add(new PrintString("换取储值: " + _getResidual.ToString("0.00")));
            list.Add(new PrintString("卡 余 额: " + txtResidualAmt.Text.Trim()));            
            // Four blank lines are added after the last line of the receipt.
            for(int i = 0; i < 4; i++)
            {
                list.Add(new PrintString("    "));
            }            
            GPrinter.PrintStrings(list);
        }
  }
}
