/*
 * Looks up a member card, shows its points, and deducts points either as a typed amount or as the
 * summed points of gifts ticked in the grid, then prints a slip for the last successful deduction.
 * The load handler clears the fields, builds the grid, reads system parameters into _dicSys and
 * sets print rights. QueryData runs on Enter or leaving the card box, on the search button, on F1
 * or the reader button, and on each change of the gift filter text; it fills the member fields and
 * reloads the gift list. Grid edits keep txtDecNum equal to GetDecRalvibex. The deduction handler
 * validates, builds the gift list and a LastVipDeal, calls ScoreDec, and only on success stores
 * the deal in _lastDeal, which is what the print handler reads.
 */
using System;
using PrintString = EVMETOR.Hardware.Printer.PrintString;
using ColumnType = EVMETOR.ExControls.ColumnControl;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using System.Data;
using EVMETOR.Renbenor.Device;

namespace EVMETOR.Renbenor.Client.Modules
{
    public partial class FrmPointExchange : FrmPopup
    {
        /// <summary>
        /// Reads card and member rows, adjusts card text with ReplaceFix, and performs the point
        /// deduction through ScoreDec.
        /// </summary>
        RMVipInfoBll _vipinfoBll = new RMVipInfoBll();

        /// <summary>
        /// Supplies the gift list for the grid and the count a member has already exchanged in a
        /// gift's period.
        /// </summary>
        RMVipGoodBll _vipGoodBll = new RMVipGoodBll();

        /// <summary>
        /// Used only for the stock check when stock_base_ctrl is "1".
        /// </summary>
        BDItemInfoBll _itemInfoBll = new BDItemInfoBll();

        /// <summary>
        /// 系统参数
        /// </summary>
        Dictionary<string, string> _dicSys = new Dictionary<string, string>();

        Hashtable _htSysVar = new Hashtable();

        public FrmPointExchange()
        {
            _htSysVar.Add("pos_vipcard_header", "");
            _htSysVar.Add("pos_vipcard_footer", "");
            InitializeComponent();
        }

        /// <summary>
        /// Order matters here: QueryData runs before _dicSys is filled below, so that first call
        /// passes an empty dictionary to ReplaceFix.
        /// </summary>
        private void FrmPointExchange_Load(object sender, EventArgs e)
        {
            InitControls();
            KeyPreview = true;
            // Typed card input is blocked when this branch has pos_key_input set to "1" and the
            // head-office card type is IC card, leaving F1 or the reader button; ReadOnly still
            // lets those set Text in code.
            if (GCommonBll.GetSysParm(GVar.BranchNo, "pos_key_input", "0") == "1"
                && GCommonBll.GetSysParm("000", "pos_vip_card_type", "") == "IC卡")
            {
                txtCardId.ReadOnly = true;
            }
            // A zero points value and no filter text build the columns; rows are bound only when
            // the card box already holds text.
            InitVipGoodListGridView(new decimal(0),"");
            QueryData();
            // The deduction handler indexes jf_change_zero and stock_base_ctrl directly, so both
            // keys must be present after this call; the last three arguments are their defaults in
            // key order.
            _dicSys = GCommonBll.GetSysParm("000", new string[] { "jf_change_zero", "stock_base_ctrl", "pos_vipcard_header", "pos_vipcard_footer", "savbill_printbranch" }, new string[] { "0", "0", "", "", "0" });
            // The reader button is enabled only when GReader.VipCardType is 1; F1 calls the same
            // reader regardless.
            btnGetIC.Enabled = GReader.VipCardType == 1;

            if(MenuModel==null)
            {
                // Falls back to looking up rights by the form name when the opener did not set
                // MenuModel; the result can still be null.
                MenuModel = GPubClass.GetFuncMode(this.Name);
            }

            // A null model leaves printing enabled, whereas the deduction handler treats a null
            // model as having no edit right.
            if (MenuModel != null && !MenuModel.GrantPrint)
            {
                btnPrint.Enabled = false;
            }
            // Starts with an empty deal so btnPrint_Click has an object to read before any
            // deduction succeeds.
            _lastDeal = new LastVipDeal();
        }

        /// <summary>
        /// 初始化相关控件属性 ，控件清空
        /// </summary>
        private void InitControls()
        {
            // Resets the member display; the deduction button stays disabled until QueryData finds
            // a member with status "0".
            txtVipName.Text = string.Empty;
            txtVipType.Text = string.Empty;
            txtValidDate.Text = string.Empty;
            txtStatus.Text = string.Empty;
            txtRalvibexSum.Text = "0.00";
            txtDecNum.Text = "0.00";
            txtResultRalvibex.Text = "0.00";
            btnRalvibexFlow.Enabled = false;
            txtDecNum.Text = "0.00";
        }

        /// <summary>
        /// 设置GridView明细列
        /// </summary>
        /// <returns></returns>
        private List<DataColumnParm> SetVipGoodListColumns()
        {
            // vg_num1 and vg_vip_num1 are zero-width copies of the quantity and points as loaded;
            // dgvList_CellEndEdit uses them to scale points and to restore a rejected quantity.
            List<DataColumnParm> listCp = new List<DataColumnParm>();
            listCp.Add(new DataColumnParm("is_select", "选择", 60, ColumnType.CheckBoxCell));
            // The tick column is read-only, so ticks are flipped in code by
            // dgvList_CellContentClick rather than by the grid's own editing.
            listCp[0].IsReadonly = true;
            listCp.Add(new DataColumnParm("vg_no", "礼品编码", 100));
            listCp.Add(new DataColumnParm("item_subno", "自编码"));
            listCp.Add(new DataColumnParm("item_name", "品名"));
            listCp.Add(new DataColumnParm("vg_num1", "数量", 0, false));
            listCp.Add(new DataColumnParm("vg_num", "数量", 100, AlignmentMethod.RightCenter, true, GlobalFormatType.BanNum, PriceGrantType.None, true, false));
            listCp.Add(new DataColumnParm("vg_vip_num", "对应积分"));
            listCp.Add(new DataColumnParm("vg_vip_num1", "对应积分", 0, false));
            listCp.Add(new DataColumnParm("vg_limit_num", "每会员限换数量", 100, AlignmentMethod.RightCenter, true, GlobalFormatType.BanNum, PriceGrantType.None, true, true));
            return listCp;
        }

        /// <summary>
        /// 数据表初始化
        /// </summary>
        private void InitVipGoodListGridView(decimal ralvibexNum,string gift)
        {
            // Columns are rebuilt on every call, so each QueryData rebinds a fresh grid and any
            // earlier ticks are lost.
            dgvList.ListColumn = SetVipGoodListColumns();
            SetDataGridViewColumns(dgvList, this.Name, 1);
            if (!string.IsNullOrEmpty(txtCardId.Text.Trim()))
            {
                // The list is fetched with the given points value, this branch and the gift filter
                // text; with an empty card box the grid keeps its previous source.
                dgvList.DataSource = _vipGoodBll.GetGiftList(ralvibexNum, GVar.BranchNo,gift);
            }
        }

        /// <summary>
        /// 查询数据
        /// </summary>
        private void QueryData()
        {
            // Compares the untrimmed text, so a box holding only spaces still goes on to a lookup
            // with an empty trimmed id.
            if (txtCardId.Text != "")
            {
                // The typed or read id is passed through ReplaceFix with the system parameters
                // before any lookup.
                string cardid = _vipinfoBll.ReplaceFix(txtCardId.Text.Trim(), _dicSys);
                DataTable dtVipCard = _vipinfoBll.GetCardVipInfo(cardid);
                if (dtVipCard.Rows.Count > 0)
                {
                    // On a bad status the method returns here, so the checkbox and grid reset at
                    // the end is skipped and the previous member's fields stay on screen.
                    if (SIString.TryStr(dtVipCard.Rows[0]["card_status"]) != "0")
                    {
                        MsgBox.Show("卡状态不正常!");
                        txtCardId.SelectAll();
                        return;
                    }
                    txtRalvibexFlag.Text = dtVipCard.Rows[0]["ralvibex_flag"].ToString().Trim();
                    txtVipName.Text = dtVipCard.Rows[0]["vip_name"].ToString().Trim();
                    txtVipType.Text = dtVipCard.Rows[0]["card_type_name"].ToString().Trim();
                    txtValidDate.Text = Convert.ToDateTime(dtVipCard.Rows[0]["vip_end_date"]).ToShortDateString();
                    txtStatus.Text = GPubClass.GetCardStatusByFlag(dtVipCard.Rows[0]["card_status"].ToString());
                    txtRalvibexSum.Text = dtVipCard.Rows[0]["ralvibex_num"].ToString();
                    // The label is hidden by its designer settings, so this value is stored but
                    // not shown.
                    lblAlreadyRalvibex.Text = dtVipCard.Rows[0]["dec_num"].ToString();
                    txtResultRalvibex.Text = dtVipCard.Rows[0]["now_ralvibex_num"].ToString();
                    // The gift list is reloaded with the remaining points as the bound, so it
                    // depends on txtResultRalvibex being set first.
                    InitVipGoodListGridView(SIString.TryDec(txtResultRalvibex.Text.Trim()), txtGift.Text.Trim ());
                    // The deduction button is enabled only from this branch, that is only after a
                    // member with status "0" was found.
                    btnRalvibexFlow.Enabled = true;
                    txtDecNum.Text = "0.00";
                }
                else
                {
                    MsgBox.Show("会员号[" + txtCardId.Text + "]不存在!");
                    txtCardId.SelectAll();
                }
            }
            // Unticking fires cboSelect_CheckedChanged when the box was ticked, which clears every
            // row's tick and re-enables the amount box; the next line disables the grid even when
            // the box was already unticked.
            cboSelect.Checked = false;
            dgvList.Enabled = false;
        }

        #region 事件

        /// <summary>
        /// 会员号失去焦点时
        /// </summary>
        private void txtCardNo_Leave(object sender, EventArgs e)
        {
            // Leaving the card box always requeries, including right after F1 or a button already
            // did, so the same card may be loaded twice.
            QueryData();
        }

        private void txtCardNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter in the card box triggers the same lookup as leaving it.
                QueryData();
            }
        }

        /// <summary>
        /// 查询登记信息
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            // The gift filter box's TextChanged is also wired here, so each keystroke in it reruns
            // the full member lookup and reloads the gift list with the filter.
            QueryData();
        }

        /// <summary>
        /// 积分冲减
        /// </summary>
        private void btnRalvibexFlow_Click(object sender, EventArgs e)
        {
            // MenuModel can still be null when GetFuncMode finds no entry in the load handler;
            // a null model is treated as having no edit right.
            if (MenuModel == null || !MenuModel.GrantEdit)
            {
                MsgBox.Show("您没有编辑的权限！");
                return;
            }
            if (cboSelect.Checked)
            {
                // In gift mode the amount is recomputed from the ticked rows before any check,
                // overwriting what the grid events last wrote.
                txtDecNum.Text = GetDecRalvibex().ToString("0.00");
            }
            string cardid = _vipinfoBll.ReplaceFix(txtCardId.Text.Trim(), _dicSys);
            // The member is reread through the BLL so status, end date and remaining points are
            // checked against current data rather than the form fields.
            t_rm_vip_info vipinfo = _vipinfoBll.GetEntity(cardid) as t_rm_vip_info;
            if (vipinfo == null)
            {
                MsgBox.Show("该会员ID不存在!");
                return;
            }
            if (vipinfo.card_status.Trim() != "0")
            {
                MsgBox.Show("卡状态不正常或会员[" + txtCardId.Text.Trim() + "]不是有效会员!");
                return;
            }

            // Both sides are compared as dates, so a card whose end date is today still passes;
            // one that ended yesterday is refused.
            if (SIString.TryDateTime(vipinfo.vip_end_date) < SIString.TryDateTime(DateTime.Now.ToShortDateString()))
            {
                MsgBox.Show("该卡[" + txtCardId.Text.Trim() + "]已过期!");
                return;
            }
            // This flag comes from the form field filled by QueryData, not from the entity just
            // reread.
            if (txtRalvibexFlag.Text.Trim() != "1")
            {
                MsgBox.Show("该卡不支持积分!");
                return;
            }
            // 积分
            if (!cboSelect.Checked)
            {
                // Only plain-amount mode needs positive remaining points here; gift mode is
                // bounded by the later comparison against now_ralvibex_num.
                if (SIString.TryDec(vipinfo.now_ralvibex_num) <= 0)
                {
                    MsgBox.Show("会员的剩余积分已为零，不能冲减!");
                    return;
                }
            }
            if (cboSelect.Checked)
            {
                // Counts ticked rows; when jf_change_zero is "0", any ticked gift worth zero
                // points stops the whole exchange, with the row shown as i+1.
                int count = 0;
                for (int i = 0; i < dgvList.RowCount; i++)
                {
                    if (SIString.TryStr(dgvList.Rows[i].Cells["is_select"].Value).ToString() == "1")
                    {
                        count++;
                        if (SIString.TryStr(_dicSys["jf_change_zero"]) == "0" && SIString.TryDec(dgvList.Rows[i].Cells["vg_vip_num"].Value.ToString()) == 0)
                        {
                            MsgBox.Show(string.Format("第{0}行的礼品兑换积分为0，不允许兑换！", (i + 1).ToString()));
                            return;
                        }
                    }
                }
                if (count == 0)
                {
                    MsgBox.Show("至少选择一个礼品!");
                    return;
                }
            }
            if (txtDecNum.Text.Trim() == "" || SIString.TryDec(txtDecNum.Text.Trim()) == 0)
            {
                // A zero or empty amount is refused in plain mode, and in gift mode only when
                // jf_change_zero is "0"; so with jf_change_zero "1" ticked zero-point gifts can be
                // exchanged for 0.00.
                if (txtDecNum.Enabled || (!txtDecNum.Enabled && SIString.TryStr(_dicSys["jf_change_zero"]) == "0"))
                {
                    MsgBox.Show("请输入本次使用积分");
                    txtDecNum.Focus();
                    txtDecNum.SelectAll();
                    return;
                }
            }
            if (SIString.TryDec(txtDecNum.Text.Trim()) < 0)
            {
                MsgBox.Show("积分输入不正确(小于0或非数字)，不能冲减!");
                txtDecNum.Focus();
                txtDecNum.SelectAll();
                return;
            }
            // The amount may equal but not exceed the reread remaining points: with 50 remaining,
            // 50 passes and 50.01 is refused.
            if (SIString.TryDec(txtDecNum.Text.Trim()) > SIString.TryDec(vipinfo.now_ralvibex_num))
            {
                MsgBox.Show("冲减的积分超过剩余积分，不能冲减!");
                return;
            }
            if (MsgBox.ShowYesNo("是否确认兑换会员[" + txtCardId.Text.Trim() + "]积分") == DialogResult.Yes)
            {
                List<t_rm_vip_good> listGood = new List<t_rm_vip_good>();
                decimal decNum = SIString.TryDec(txtDecNum.Text.Trim());

                //存打印变量
                LastVipDeal deal = new LastVipDeal();
                deal.CardId = txtCardId.Text.Trim();
                deal.VipName = txtVipName.Text.Trim();
                deal.Status = txtStatus.Text.Trim();
                deal.RalvibexSum = txtRalvibexSum.Text.Trim();
                deal.UsedPnt = decNum.ToString(GVar.AmountFormat);
                // Remaining after the deal is the displayed remaining minus the amount, e.g.
                // 120.00 minus 30 gives 90 in GVar.AmountFormat.
                deal.ResultRalvibex = (SIString.TryDec(txtResultRalvibex.Text.Trim()) - decNum).ToString(GVar.AmountFormat);
                deal.DealTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                // Clears the item rows and accepts the change so only gifts from this exchange are
                // printed.
                deal.DealItems.Rows.Clear();
                deal.DealItems.AcceptChanges();

                if (cboSelect.Checked)
                {
                    t_rm_vip_good vipGood = null;
                    for (int i = 0; i < dgvList.RowCount; i++)
                    {
                        if (SIString.TryStr(dgvList.Rows[i].Cells["is_select"].Value).ToString() == "1")
                        {
                            vipGood = new t_rm_vip_good();
                            vipGood.vg_no = dgvList.Rows[i].Cells["vg_no"].Value.ToString();
                            vipGood.vg_num = SIString.TryInt(dgvList.Rows[i].Cells["vg_num"].Value.ToString());
                            vipGood.vg_vip_num = SIString.TryInt(dgvList.Rows[i].Cells["vg_vip_num"].Value.ToString());
                            vipGood.vg_limit_num = SIString.TryInt(dgvList.Rows[i].Cells["vg_limit_num"].Value.ToString());

                            #region 判断库存
                            // The stock check applies only when stock_base_ctrl is "1" and
                            // compares the requested quantity with the stock of the gift in
                            // GVar.StockNo.
                            if (SIString.TryStr(_dicSys["stock_base_ctrl"]) == "1")
                            {
                                var vgNum = vipGood.vg_num;
                                var stock = _itemInfoBll.GetItemStock(GVar.StockNo, vipGood.vg_no);
         
                                if (vgNum > stock && vgNum != null)
                                {
                                    MsgBox.Show("积分兑换礼品商品[" + vipGood.vg_no + "]库存量不足，不允许出库!\r\n您可以在总部[库存设置]->[库存参数]关闭此限制!");
                                    return;
                                }
                            }
                            #endregion
                            #region 积分兑换数量是否大于商品每会员限换数量
                            // A limit of zero or less means no per-member limit is enforced for
                            // that gift here.
                            if (vipGood.vg_limit_num > 0 && vipGood.vg_limit_num != null)
                            {
                                if (vipGood.vg_num > vipGood.vg_limit_num && vipGood.vg_num != null && vipGood.vg_limit_num != null)
                                {
                                    MsgBox.Show(string.Format("第{0}行的兑换数量超过了每会员限换数量，请重新输入！",(i+1)));
                                    // A rejected gift resets the amount to 0.00 and ends the whole
                                    // exchange; nothing is saved and listGood is dropped.
                                    txtDecNum.Text = "0.00";
                                    return;
                                }
                            }
                            #endregion
                            #region 判断会员已兑换量与每会员限换数量
                            // The period dates and item keys are read from the table's default
                            // view by grid index i, so they follow the grid's current sort order.
                            DataRowView drvSrc = ((DataTable)dgvList.DataSource).DefaultView[i];
                            // The gift's period dates are parsed from the bound row and passed to
                            // GetGiftNum as yyyy-MM-dd strings.
                            DateTime bDate = Convert.ToDateTime(drvSrc["vg_bdate"].ToString());
                            DateTime eDate = Convert.ToDateTime(drvSrc["vg_edate"].ToString());
                            string itemNo = SIString.TryStr(drvSrc["item_no"].ToString());
                            string branchNo = SIString.TryStr(drvSrc["vg_branch_no"].ToString());

                            // Returns how many of this gift the card has already exchanged within
                            // the period, for the limit test below.
                            int giftNum = _vipGoodBll.GetGiftNum(cardid, GVar.BranchNo, branchNo, itemNo, bDate.ToString("yyyy-MM-dd"), eDate.ToString("yyyy-MM-dd"));

                            //计算差值
                            int? value = vipGood.vg_limit_num - giftNum - vipGood.vg_num;
                            // With limit 5, already 3 and request 3 the difference is -1, giving
                            // the over-limit message; with limit 5, already 5 and request 1, limit
                            // minus already is 0, giving the limit-reached message.
                            if (value<0 && (vipGood.vg_limit_num>0))
                            {
                                string mss = string.Format("第{0}行,礼品编码[{1}]每会员限换数量[{2}],此会员已兑换量[{3}],", i + 1, itemNo, vipGood.vg_limit_num, giftNum);
                                if (vipGood.vg_limit_num-giftNum==0)
                                {
                                    mss += "已达兑换限量，不允许再次兑换!";
                                }
                                else
                                {
                                    mss += "超过了限换数量，请重新输入！";
                                }
                                MsgBox.Show(mss);
                                txtDecNum.Text = "0.00";
                                return;
                            }
                            #endregion
                            // A gift is kept only after every check for its row has passed; the
                            // list stays empty in plain-amount mode.
                            listGood.Add(vipGood);
                            //存打印变量
                            DataRow dr = deal.DealItems.NewRow();
                            dr["item_name"] = dgvList.Rows[i].Cells["item_name"].Value.ToString();
                            dr["item_qty"] = dgvList.Rows[i].Cells["vg_num"].Value.ToString();
                            deal.DealItems.Rows.Add(dr);
                        }
                    }
                }
                vipinfo.ralvibex_num = vipinfo.ralvibex_num;
                // The new remaining value is set on the entity before ScoreDec, which also
                // receives the amount and the gift list.
                vipinfo.now_ralvibex_num = vipinfo.now_ralvibex_num - decNum;
                //保存兑换礼品
                vipinfo.branch_no = GVar.StockNo;
                vipinfo.oper_id = GOper.OperId;
                vipinfo.memo = txtMemo.Text;
                string msg = string.Empty;
                // A result of 0 is success and 1 is failure with msg; any other value shows no
                // message.
                int iResult = _vipinfoBll.ScoreDec(vipinfo, listGood, decNum, out msg);
                if (iResult == 0)
                {
                    // Only a successful deduction replaces the deal that the print button uses.
                    _lastDeal = deal;
                    MsgBox.Show("操作成功");
                    // The requery refreshes the points, unticks the checkbox and rebinds the gift
                    // list.
                    QueryData();
                }
                else if (iResult == 1)
                {
                    MsgBox.Show(string.Format("操作失败,{0}!",msg));
                }
            }
        }

        /// <summary>
        /// 返回本次冲减积分
        /// </summary>
        private decimal GetDecRalvibex()
        {
            // Sums vg_vip_num over ticked rows, e.g. ticks on rows worth 100 and 50 give 150; an
            // empty grid gives 0.
            decimal ralvibexNum = new decimal(0);
            if (dgvList.RowCount == 0)
            {
                return ralvibexNum;
            }
            for (int i = 0; i < dgvList.RowCount; i++)
            {
                if (SIString.TryStr(dgvList.Rows[i].Cells["is_select"].Value).ToString() == "1")
                {
                    ralvibexNum += SIString.TryDec(dgvList.Rows[i].Cells["vg_vip_num"].Value);
                }
            }
            return ralvibexNum;
        }

        /// <summary>
        /// 积分数改变时为空则设为0
        /// </summary>
        private void txtDecNum_Leave(object sender, EventArgs e)
        {
            // Puts back "0.00" so the later checks always parse a number rather than an empty box.
            if (txtDecNum.Text.Trim() == "")
            {
                txtDecNum.Text = "0.00";
            }
        }

        /// <summary>
        /// 积分冲减用于兑换以下礼品
        /// </summary>
        private void cboSelect_CheckedChanged(object sender, EventArgs e)
        {
            // Ticking switches to gift mode: the amount box is locked and zeroed until row ticks
            // fill it; since unticking clears every row's tick, a fresh tick starts from none
            // ticked and a sum of 0.
            if (cboSelect.Checked)
            {
                dgvList.Enabled = true;
                txtDecNum.Text = "0.00";
                txtDecNum.Enabled = false;
            }
            else
            {
                dgvList.Enabled = false;
                txtDecNum.Enabled = true;
                if (dgvList.DtSource != null && dgvList.DtSource.Rows.Count > 0)
                {
                    // Clears the ticks in the bound table, and EndEdit commits any open cell edit
                    // so the grid does not keep a stale value.
                    foreach (DataRow dr in dgvList.DtSource.Rows)
                    {
                        dr["is_select"] = "0";
                    }
                }
                dgvList.EndEdit();
                txtDecNum.Text = "0.00";
            }
        }


        private void FrmPointExchange_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview lets F1 reach this handler from any control; the card box gets focus
            // first, so leaving it later runs QueryData again.
            if (e.KeyData == Keys.F1)
            {
                txtCardId.Focus();
                txtCardId.SelectAll();
                txtCardId.Text = GReader.GetCardID();
                // A failed or empty read leaves the box empty and skips the lookup.
                if (txtCardId.Text != string.Empty)
                {
                    QueryData();
                }
            }
        }

        private void btnGetIC_Click(object sender, EventArgs e)
        {
            // Reuses the F1 path with a null sender and a synthetic key event.
            FrmPointExchange_KeyDown(null, new KeyEventArgs(Keys.F1));
        }

        private void dgvList_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Edits on the header row carry a negative index and are ignored.
            if (e.RowIndex < 0)
            {
                return;
            }
            DataGridViewColumn column = ((DataGridView)sender).Columns[e.ColumnIndex];
            // The row is taken from the table's default view by grid index, so it follows the
            // grid's current sort.
            DataRowView drvCurrent = ((DataTable)((DataGridView)sender).DataSource).DefaultView[e.RowIndex];
            switch (column.Name)
            {
                case "is_select":
                    // After a tick the amount becomes the new sum; after an untick it is
                    // recalculated only if the amount is above zero.
                    if (SIString.TryStr(drvCurrent["is_select"]) == "1")
                    {
                        txtDecNum.Text = SIString.TryStr(GetDecRalvibex());
                    }
                    else
                    {
                        if (SIString.TryDec(txtDecNum.Text) > 0)
                        {
                            txtDecNum.Text = SIString.TryStr(GetDecRalvibex());
                        }
                    }
                    break;
                case "vg_num":
                    // Current and loaded quantities and the loaded points feed both the limit test
                    // and the scaling below.
                    decimal vg_num = SIString.TryDec(drvCurrent["vg_num"]);
                    decimal vg_num1 = SIString.TryDec(drvCurrent["vg_num1"]);
                    decimal vg_vip_num1 = SIString.TryDec(drvCurrent["vg_vip_num1"]);
                    decimal vg_limit_num = SIString.TryDec(drvCurrent["vg_limit_num"]);
                    #region 积分兑换数量是否大于商品每会员限换数量
                    DateTime bDate = Convert.ToDateTime(drvCurrent["vg_bdate"].ToString());
                    DateTime eDate = Convert.ToDateTime(drvCurrent["vg_edate"].ToString());
                    string itemNo = SIString.TryStr(drvCurrent["item_no"].ToString());
                    string branchNo = SIString.TryStr(drvCurrent["vg_branch_no"].ToString());
                    // Same limit test as the deduction handler, using the card text as currently
                    // typed.
                    int giftNum = _vipGoodBll.GetGiftNum(_vipinfoBll.ReplaceFix(txtCardId.Text.Trim(), _dicSys), GVar.BranchNo, branchNo, itemNo, bDate.ToString("yyyy-MM-dd"), eDate.ToString("yyyy-MM-dd"));
                    // When the new quantity breaks the limit, it is put back to the originally
                    // loaded quantity and the points to the originally loaded points.
                    if ((vg_limit_num - giftNum - vg_num) < 0 && vg_limit_num > 0)
                    {
                        string mss = string.Format("礼品编码[{0}]每会员限换数量[{1}],此会员已兑换量[{2}],", itemNo, vg_limit_num, giftNum);
                        if (vg_limit_num - giftNum == 0)
                        {
                            mss += "已达兑换限量，不允许再次兑换!";
                        }
                        else
                        {
                            mss += "超过了限换数量，请重新输入！";

                        }
                        MsgBox.Show(mss);
                        // Restores the loaded quantity and its points and recomputes the amount,
                        // so a rejected edit leaves the row as first loaded.
                        drvCurrent["vg_num"] = vg_num1;
                        drvCurrent["vg_vip_num"] = vg_vip_num1.ToString("0.0000");
                        txtDecNum.Text = SIString.TryStr(GetDecRalvibex());
                        return;
                    }
                    #endregion
                    // Points scale with quantity from the loaded values: loaded quantity 2 worth
                    // 40, new quantity 3 gives 3/2*40 = 60.0000.
                    drvCurrent["vg_vip_num"] =( (vg_num/vg_num1) * vg_vip_num1).ToString("0.0000");

                    txtDecNum.Text = SIString.TryStr(GetDecRalvibex());
                    break;
                default:
                    break;
            }
        }

        private void dgvList_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            // Toggles between "1" and "0" in code because the column is read-only, then refreshes
            // the amount from all ticked rows.
            if (dgvList.Columns[e.ColumnIndex].Name == "is_select")
            {
                if (SIString.TryStr(dgvList[e.ColumnIndex, e.RowIndex].Value) == "1")
                {
                    dgvList[e.ColumnIndex, e.RowIndex].Value = "0";
                }
                else
                {
                    dgvList[e.ColumnIndex, e.RowIndex].Value = "1";
                }
                txtDecNum.Text = SIString.TryStr(GetDecRalvibex());
            }
        }

        /// <summary>
        /// Holds the last successful deduction of this form instance; QueryData does not reset it,
        /// so it can belong to a different member than the one shown.
        /// </summary>
        LastVipDeal _lastDeal;

        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Nothing prints until a member is shown, though the slip content itself comes from
            // _lastDeal.
            if (string.IsNullOrEmpty(txtVipName.Text.Trim()))
            {
                return;
            }
            // A failed printer init returns quietly; an empty or "NONE" printer name shows a
            // message instead.
            if (!GPrinter.Init(true))
            {
                return;
            }
            if (string.IsNullOrEmpty(GPrinter.PrinterName) || GPrinter.PrinterName == "NONE")
            {
                MsgBox.Show("未设置打印机参数!");
                return;
            }
            List<PrintString> listAllStr = new List<PrintString>();
            listAllStr.Add(new PrintString("======积分兑换======="));
            listAllStr.Add(new PrintString("分    店: " + GVar.BranchName + "[" + GVar.BranchNo + "]"));
            listAllStr.Add(new PrintString("会员卡ID: " + _lastDeal.CardId));
            listAllStr.Add(new PrintString("会员姓名: " + _lastDeal.VipName));
            listAllStr.Add(new PrintString("卡 状 态: " + _lastDeal.Status));
            listAllStr.Add(new PrintString("累计积分: " + _lastDeal.RalvibexSum));
            listAllStr.Add(new PrintString("剩余积分: " + _lastDeal.ResultRalvibex));
            listAllStr.Add(new PrintString("本次使用积分: " + _lastDeal.UsedPnt));
            listAllStr.Add(new PrintString("交易时间: " + _lastDeal.DealTime));

            // The detail section is added only for gift exchanges; a plain-amount deal prints the
            // header lines alone.
            if (_lastDeal.DealItems != null && _lastDeal.DealItems.Rows.Count > 0)
            {
                GPrinter.GetPosTitle();
                GetDetailTitle(listAllStr);
                foreach (DataRow dr in _lastDeal.DealItems.Rows)
                {
                    // Each name is cut to PrintInfo.ItemLen and padded, and the quantity is
                    // formatted to two decimals and padded to PrintInfo.QtyLen, so the row lines
                    // up with GetDetailTitle.
                    string ItemName = SIString.TryStr(dr["item_name"]);
                    ItemName = SIString.GetString(ItemName, PrintInfo.ItemLen);
                    string Item = PrintString.PrintStrAlign(ItemName, PrintInfo.ItemLen, System.Drawing.ContentAlignment.MiddleLeft);
                    string Qty = PrintString.PrintStrAlign(SIString.TryDec(dr["item_qty"]).ToString("0.00"), PrintInfo.QtyLen, System.Drawing.ContentAlignment.MiddleLeft);
                    string strDetail = Item + Qty;
                    listAllStr.Add(new PrintString(strDetail));
                }
            }

            // Four lines of spaces are appended after the body before the list is sent to the
            // printer.
            for (int i = 0; i < 4; i++)
            {
                listAllStr.Add(new PrintString("    "));
            }
            GPrinter.PrintStrings(listAllStr);
        }

        /// <summary>
        /// 获取明细表头
        /// </summary>
        /// <param name="listAllStr"></param>
        public void GetDetailTitle(List<PrintString> listAllStr)
        {
            // Writes a dashed rule PrintInfo.PrtLen wide, then a header padded with the same
            // widths as the detail rows so the columns line up.
            listAllStr.Add(new PrintString("".PadLeft(PrintInfo.PrtLen, '-')));
            String TitleStr = string.Empty;
            string Item = "品名";
            TitleStr = PrintString.PrintStrAlign(Item, PrintInfo.ItemLen, System.Drawing.ContentAlignment.MiddleLeft);
            TitleStr += PrintString.PrintStrAlign("数量", PrintInfo.QtyLen, System.Drawing.ContentAlignment.MiddleLeft);
            listAllStr.Add(new PrintString(TitleStr));
        }
        #endregion
    }
}
