/*
 * Runs a member points-exchange screen: a card is looked up, the member's points are shown, and
 * points are deducted either as a typed amount or as the sum of gifts ticked in a grid, after
 * which a slip can be printed. Load builds the grid, reads system parameters into _dicSys and
 * creates the slip table. QueryData fills the display fields and binds the gift grid, and it runs
 * from the card box, the search button or F1. btnRalvibexFlow_Click reads the member again,
 * validates, and calls ScoreDec. Only on success does it store the points used and the slip rows
 * that btnPrint_Click later prints.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using DataGridViewEx = EVMETOR.ExControls.DataGridViewEx;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using ButtonEx = Microsoft.WinControls.Default.Buttons.ButtonEx;
using NumKeyBoard = EVMETOR.Win.Controls.NumKeyBoard;
using LabelEx = EVMETOR.Win.Controls.LabelEx;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Collections.Generic;
using System.Windows.Forms;
using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Device;
using System.Data;

namespace EVMETOR.FOOD.Client.Modules
{
    public class FrmPointExchange : FrmPopup
    {
        RMVipInfoBll _vipinfoBll = new RMVipInfoBll();

        RMVipGoodBll _vipGoodBll = new RMVipGoodBll();

        BDItemInfoBll _itemInfoBll = new BDItemInfoBll();

        /// <summary>
        /// System parameters read in Load. QueryData and btnRalvibexFlow_Click pass them to
        /// ReplaceFix, and the exchange reads jf_change_zero and stock_vip_check from them. The
        /// dictionary is empty until Load has run.
        /// </summary>
        Dictionary<string, string> _dicSys = new Dictionary<string, string>();

        /// <summary>
        /// Points used by the last successful exchange, as printed on the slip. It is 0 until the
        /// first success and is not cleared when another card is looked up.
        /// </summary>
        private decimal _prt_UsedPnt = 0;
        /// <summary>
        /// Slip detail rows with item_name and item_qty columns. The table is replaced only after a
        /// successful gift exchange. A successful points-only exchange leaves the rows from the
        /// previous gift exchange in place.
        /// </summary>
        private DataTable _prt_Items;
        System.Collections.Hashtable _htSysVar = new System.Collections.Hashtable();

        /// <summary>
        /// Shared-card mode taken from UseVipInJM. Only an exact "1" or "2" is kept, and any other
        /// value, blank included, leaves "0".
        /// </summary>
        private string _isUseVipInJM = "0";

        private System.ComponentModel.IContainer components;
        private LabelEx lblTitle;
        private LabelEx lblNote;
        private ButtonEx btnSearch;
        private TextBoxEx txtCardId;
        private LabelEx labelEx1;
        private PanelEx panelEx2;
        private PanelEx panelEx1;
        private ButtonEx btnRalvibexFlow;
        private TextBoxEx txtMemo;
        private LabelEx labelEx4;
        private TextBoxEx txtDecNum;
        private CheckBoxEx cboSelect;
        private LabelEx labelEx13;
        private LabelEx labelEx14;
        private LabelEx labelEx12;
        private LabelEx labelEx9;
        private LabelEx labelEx10;
        private LabelEx labelEx8;
        private LabelEx labelEx6;
        private LabelEx lblAlreadyRalvibex;
        private TextBoxEx txtValidDate;
        private TextBoxEx txtResultRalvibex;
        private TextBoxEx txtStatus;
        private TextBoxEx txtVipType;
        private TextBoxEx txtRalvibexSum;
        private TextBoxEx txtVipName;
        private DataGridViewEx dgvList;
        private TextBoxEx txtRalvibexFlag;
        private System.Windows.Forms.Label lbinfo;
        private ButtonEx btnGetIC;
        private ButtonEx btnPrint;
        private NumKeyBoard numKeyBoard1;

        public FrmPointExchange()
        {
            //扩充的系统参数
            _htSysVar.Add("pos_vipcard_header", "");
            _htSysVar.Add("pos_vipcard_footer", "");

            InitializeComponent();
            // Copies the application's branch number into GVar.BranchNo, which is used later for
            // gift lists, stock, gift counts and the slip.
            GVar.BranchNo = AppInfo.BranchNo;

            //加盟门店共用会员卡是否启用--0不启用，1，初始化，2, 刷卡时
            string s = GCommonBll.GetSysParm("000", "UseVipInJM", "0");
            if (!String.IsNullOrEmpty(s) && s.Equals("1"))
            {
                _isUseVipInJM = "1";
            }
            if (!String.IsNullOrEmpty(s) && s.Equals("2"))
            {
                _isUseVipInJM = "2";
            }
        }

        #region 初始化
        /// <summary>
        /// Runs InitControls, builds the grid and calls QueryData before _dicSys is filled. The
        /// card box has no text at this point, so QueryData only unticks gift mode and disables the
        /// grid.
        /// </summary>
        private void FrmPointExchange_Load(object sender, EventArgs e)
        {
            InitControls();
            KeyPreview = true;
            InitVipGoodListGridView(0);
            QueryData();

            // Defaults match the keys by position, so jf_change_zero and stock_vip_check fall back
            // to "0" and the two slip texts fall back to blank.
            _dicSys = GCommonBll.GetSysParm("000", new string[] { "jf_change_zero", "stock_vip_check", "pos_vipcard_header", "pos_vipcard_footer", "savbill_printbranch" }, new string[] { "0", "0", "", "", "0" });

            //IC卡类型则显示从卡上读取的按钮
            btnGetIC.Enabled = (GReader.VipCardType == 1);

            // Slip template. The exchange clones it, so every copy has the same two columns that
            // btnPrint_Click reads.
            _prt_Items = new DataTable();
            _prt_Items.Columns.Add("item_name");
            _prt_Items.Columns.Add("item_qty");
        }
        /// <summary>
        /// Blanks the member fields, sets the point fields to "0.00" and disables the deduction
        /// button. Only a successful lookup in QueryData enables the button again.
        /// </summary>
        private void InitControls()
        {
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
        #endregion

        #region 表格相关
        /// <summary>
        /// Builds the grid columns. vg_num1 and vg_vip_num1 have zero width and hold the original
        /// quantity and points, which dgvList_CellEndEdit uses to rescale points. The tick column
        /// is marked read-only, and dgvList_CellContentClick flips its value in code.
        /// </summary>
        private List<object> SetVipGoodListColumns()
        {
            List<object> list = new List<object>();
            list.Add(new DataColumnParm("is_select", "选择", 60, ColumnControl.CheckBoxColumn));
            (list[(list.Count - 1)] as DataColumnParm).IsReadonly = true;
            list.Add(new DataColumnParm("vg_no", "礼品编码", 100));
            list.Add(new DataColumnParm("item_subno", "自编码"));
            list.Add(new DataColumnParm("item_name", "品名"));
            list.Add(new DataColumnParm("vg_num1", "数量", 0, false));

            list.Add(new DataColumnParm("vg_num", "数量", 100, AlignmentMethod.MiddleCenter, true, GlobalFormatType.PositiveNumber, PriceGrantType.NoLimit, true, false));
            list.Add(new DataColumnParm("vg_vip_num", "对应积分"));
            list.Add(new DataColumnParm("vg_vip_num1", "对应积分", 0, false));
            list.Add(new DataColumnParm("vg_limit_num", "限换数量", 100, AlignmentMethod.MiddleCenter, true, GlobalFormatType.PositiveNumber, PriceGrantType.NoLimit, true, true));


            return list;
        }
        /// <summary>
        /// 绑定礼品数据
        /// </summary>
        private void InitVipGoodListGridView(decimal ralvibexNum)
        {
            dgvList.ListColumn = SetVipGoodListColumns();
            this.SetDataGridViewColumns(dgvList, this.Name);
            if (!string.IsNullOrEmpty(txtCardId.Text.Trim()))
            {
                dgvList.DtSource = _vipGoodBll.GetGiftList(ralvibexNum, GVar.BranchNo);
                dgvList.DataBind();
            }
        }
        #endregion

        /// <summary>
        /// 查询会员信息
        /// </summary>
        private void QueryData()
        {
            if (txtCardId.Text != "")
            {
                // The typed card number goes through ReplaceFix with the system parameters before
                // lookup. btnRalvibexFlow_Click does the same, so both read the same member.
                string mCardNo = _vipinfoBll.ReplaceFix(txtCardId.Text.Trim(), _dicSys);
                DataTable dt;
                // Modes 1 and 2 look the card up by branch. Any other value uses the global
                // lookup. The same choice is made again in btnRalvibexFlow_Click.
                if (_isUseVipInJM.Equals("1") || _isUseVipInJM.Equals("2"))
                {
                    dt = _vipinfoBll.GetCardVipInfoInBranch(mCardNo, AppInfo.BranchNo, _isUseVipInJM);
                }
                else
                {
                    dt = _vipinfoBll.GetCardVipInfo(mCardNo);
                }
                // Only the first returned row is used.
                if (dt.Rows.Count > 0)
                {
                    // Only status "0" is accepted. The early return also skips the untick and
                    // grid-disable steps at the end, so the grid keeps its previous state.
                    if (SIString.TryStr(dt.Rows[0]["card_status"]) != "0")
                    {
                        MsgBox.Show("卡状态不正常!");
                        txtCardId.SelectAll();
                        return;
                    }
                    txtRalvibexFlag.Text = dt.Rows[0]["ralvibex_flag"].ToString().Trim();
                    txtVipName.Text = dt.Rows[0]["vip_name"].ToString().Trim();
                    txtVipType.Text = dt.Rows[0]["card_type_name"].ToString().Trim();
                    txtValidDate.Text = Convert.ToDateTime(dt.Rows[0]["vip_end_date"]).ToShortDateString();
                    txtStatus.Text = GPubClass.GetCardStatusByFlag(dt.Rows[0]["card_status"].ToString());
                    txtRalvibexSum.Text = dt.Rows[0]["ralvibex_num"].ToString();
                    lblAlreadyRalvibex.Text = dt.Rows[0]["dec_num"].ToString();
                    // The remaining balance shown here is also the value passed to the gift list
                    // binding on the next line.
                    txtResultRalvibex.Text = dt.Rows[0]["now_ralvibex_num"].ToString();
                    InitVipGoodListGridView(SIString.TryDec(txtResultRalvibex.Text.Trim()));
                    // The deduction button is enabled only here, once a card with a normal status
                    // has been found.
                    btnRalvibexFlow.Enabled = true;
                    txtDecNum.Text = "0.00";
                }
                else
                {
                    MsgBox.Show("会员号[" + txtCardId.Text + "]不存在!");
                    txtCardId.SelectAll();
                }
            }
            // Reached after an empty box, a card that was not found, or a successful lookup.
            // Unticking gift mode re-enables the points box only if the tick actually changes, so
            // the grid is disabled explicitly as well.
            cboSelect.Checked = false;
            dgvList.Enabled = false;
        }
        /// <summary>
        /// Leaving the card box, pressing Enter in it and clicking the search button all run the
        /// same lookup, so Enter followed by leaving the box runs it twice.
        /// </summary>
        private void txtCardNo_Leave(object sender, EventArgs e)
        {
            QueryData();
        }

        private void txtCardNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                QueryData();
            }
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            QueryData();
        }

        /// <summary>
        /// Checks run in order: server connection, edit permission, then the data checks. The
        /// member is read again from storage, so status, expiry and balance are tested against
        /// stored values rather than the display fields.
        /// </summary>
        private void btnRalvibexFlow_Click(object sender, EventArgs e)
        {
            if (!GConn.CheckDbConnect2())
            {
                MsgBox.Show("与服务器连接失败！不允许积分冲减！");
                return;
            }
            if (!MenuModel.GrantEdit)
            {
                MsgBox.Show("您没有编辑的权限！");
                return;
            }
            if (cboSelect.Checked)
            {
                // In gift mode the typed amount is replaced by the sum of the ticked rows' points.
                // For example, rows worth 100 and 50.5 give "150.50", and validation and deduction
                // use that total.
                txtDecNum.Text = GetDecRalvibex().ToString("0.00");
            }
            #region 验证

            string mCardNo = _vipinfoBll.ReplaceFix(txtCardId.Text.Trim(), _dicSys);
            t_rm_vip_info t_RMVipInfo;
            if (_isUseVipInJM.Equals("1") || _isUseVipInJM.Equals("2"))
            {
                t_RMVipInfo = _vipinfoBll.GetEntityInBranch(mCardNo, AppInfo.BranchNo, _isUseVipInJM) as t_rm_vip_info;
            }
            else
            {
                t_RMVipInfo = _vipinfoBll.GetEntity(mCardNo) as t_rm_vip_info;
            }
            if (t_RMVipInfo == null)
            {
                MsgBox.Show("该会员ID不存在!");
                return;
            }
            if (t_RMVipInfo.card_status.Trim() != "0")
            {
                MsgBox.Show("卡状态不正常或会员[" + txtCardId.Text.Trim() + "]不是有效会员!");
                return;
            }
            // The stored end date is compared with the current date and time.
            if (SIString.TryDateTime(t_RMVipInfo.vip_end_date) < DateTime.Now)
            {
                MsgBox.Show("该卡[" + txtCardId.Text.Trim() + "]已过期!");
                return;
            }
            // txtRalvibexFlag is a hidden copy of ralvibex_flag filled by QueryData, so this check uses the
            // last card that was looked up, not a fresh read.
            if (txtRalvibexFlag.Text.Trim() != "1")
            {
                MsgBox.Show("该卡不支持积分!");
                return;
            }
            // In gift mode the check for a zero balance is skipped here. The later check against
            // now_ralvibex_num still stops a deduction that is too large.
            if (!cboSelect.Checked && SIString.TryDec(t_RMVipInfo.now_ralvibex_num) <= 0)
            {
                MsgBox.Show("会员的剩余积分已为零，不能冲减!");
                return;
            }
            // First gift pass, which only validates. At least one row must be ticked, and when
            // jf_change_zero is "0" a ticked row worth zero points is refused. The row number in
            // the message counts from 1.
            if (cboSelect.Checked)
            {
                int cnt = 0;
                for (int i = 0; i < dgvList.RowCount; i++)
                {
                    if (SIString.TryStr(dgvList.Rows[i].Cells["is_select"].Value).ToString() == "1")
                    {
                        cnt++;
                        if (SIString.TryStr(_dicSys["jf_change_zero"]) == "0" && SIString.TryDec(dgvList.Rows[i].Cells["vg_vip_num"].Value.ToString()) == 0)
                        {
                            MsgBox.Show("第" + (i + 1).ToString() + "行的礼品兑换积分为0，不允许兑换！");
                            return;
                        }
                    }
                }
                if (cnt == 0)
                {
                    MsgBox.Show("至少选择一个礼品!");
                    return;
                }
            }


            // An empty or zero amount is always refused when the points box is enabled, as in
            // typed-points mode. When the box is locked in gift mode, a zero total is refused only
            // if jf_change_zero is "0", so zero-point gifts can pass when that parameter is
            // anything else.
            if (txtDecNum.Text.Trim() == "" || SIString.TryDec(txtDecNum.Text.Trim()) == 0)
            {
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
            // The amount may not exceed the freshly read balance. For example, a balance of 80 and
            // an amount of 100 is refused.
            if (SIString.TryDec(txtDecNum.Text.Trim()) > SIString.TryDec(t_RMVipInfo.now_ralvibex_num))
            {
                MsgBox.Show("冲减的积分超过剩余积分，不能冲减!");
                return;
            }
            #endregion

            // Answering No leaves everything unchanged.
            if (MsgBox.ShowYesNo("是否确认兑换会员[" + txtCardId.Text.Trim() + "]积分") == System.Windows.Forms.DialogResult.Yes)
            {
                List<t_rm_vip_good> list_vip_good = new List<t_rm_vip_good>();
                // The amount is parsed once and used for the new balance, the ScoreDec call and
                // the slip.
                decimal outVipIntegral = SIString.TryDec(txtDecNum.Text.Trim());
                // The printed "points used" and slip rows are kept only when ScoreDec succeeds, so
                // a failed or refused exchange does not change what the slip shows.
                DataTable prtItems = _prt_Items;
                if (cboSelect.Checked)
                {
                    // The slip rows are rebuilt on every confirmed exchange.
                    prtItems = _prt_Items.Clone();
                    t_rm_vip_good t_RMVipGood = null;
                    // Second gift pass, which builds the gift records. Any failing row returns
                    // before ScoreDec, so nothing is deducted and the previous slip stays.
                    for (int i = 0; i < dgvList.RowCount; i++)
                    {
                        if (SIString.TryStr(dgvList.Rows[i].Cells["is_select"].Value).ToString() == "1")
                        {
                            //判断库存
                            t_RMVipGood = new t_rm_vip_good();
                            t_RMVipGood.vg_no = dgvList.Rows[i].Cells["vg_no"].Value.ToString();
                            t_RMVipGood.vg_num = SIString.TryInt(dgvList.Rows[i].Cells["vg_num"].Value.ToString());
                            t_RMVipGood.vg_vip_num = SIString.TryInt(dgvList.Rows[i].Cells["vg_vip_num"].Value.ToString());
                            t_RMVipGood.vg_limit_num = SIString.TryInt(dgvList.Rows[i].Cells["vg_limit_num"].Value.ToString());
                            // The stock check runs only when stock_vip_check is "1". It compares
                            // the requested quantity with the item's stock at the current branch.
                            if (SIString.TryStr(_dicSys["stock_vip_check"]) == "1")
                            {
                                int? num = t_RMVipGood.vg_num;
                                decimal stock = _itemInfoBll.GetItemStock(GVar.BranchNo, t_RMVipGood.vg_no);
                                if (num > stock && num != null)
                                {
                                    MsgBox.Show("积分兑换礼品商品[" + t_RMVipGood.vg_no + "]库存量不足，不允许出库!\r\n您可以在[会员管理]->[业务设置]关闭此限制!");
                                    return;
                                }
                            }
                            // This compares only the quantity typed in this exchange with the
                            // limit. For example, a limit of 3 with a quantity of 5 is refused,
                            // and the points box is reset to "0.00".
                            if (t_RMVipGood.vg_limit_num > 0 && t_RMVipGood.vg_limit_num != null)
                            {

                                if (t_RMVipGood.vg_num > t_RMVipGood.vg_limit_num && t_RMVipGood.vg_num != null && t_RMVipGood.vg_limit_num != null)
                                {
                                    MsgBox.Show(String.Format("第{0}行的兑换数量超过了限换数量，请重新输入！", i + 1));
                                    txtDecNum.Text = "0.00";
                                    return;
                                }
                            }

                            // These read the source table's default view by grid row index, so they
                            // follow the grid's current sort order. A row with no date makes
                            // Convert.ToDateTime throw.
                            DataRowView drvSrc = this.dgvList.DtSource.DefaultView[i];
                            DateTime vgBDate = Convert.ToDateTime(drvSrc["vg_bdate"].ToString());
                            DateTime vgEDate = Convert.ToDateTime(drvSrc["vg_edate"].ToString());
                            string itemNo = SIString.TryStr(drvSrc["item_no"].ToString());
                            // Counts what this card has already exchanged for the item at this
                            // branch between the gift's start and end dates, both formatted as
                            // yyyy-MM-dd. For example, limit 5, already 3 and request 3 gives
                            // 5-3=2 and then 2-3=-1, so the row is refused. With limit 0 the
                            // result is negative, but the check below lets it pass.
                            int giftNum = _vipGoodBll.GetGiftNum(mCardNo, GVar.BranchNo, itemNo, vgBDate.ToString("yyyy-MM-dd"), vgEDate.ToString("yyyy-MM-dd"));
                            int? limitNumNew = t_RMVipGood.vg_limit_num - giftNum; //剩余可兑换数量
                            int? giftNumNew = limitNumNew - t_RMVipGood.vg_num; //剩余可兑换数量 - 兑换数量
                            if (giftNumNew < 0)  //超出限换数量
                            {
                                if (t_RMVipGood.vg_limit_num > 0)
                                {
                                    MsgBox.Show(String.Format("第{0}行的兑换数量超过了限换数量，请重新输入！", i + 1));
                                    txtDecNum.Text = "0.00";
                                    return;
                                }
                            }
                            list_vip_good.Add(t_RMVipGood);

                            // The slip row takes the item name and the quantity as shown in the
                            // grid.
                            var row = prtItems.NewRow();
                            row["item_name"] = dgvList.Rows[i].Cells["item_name"].Value.ToString();
                            row["item_qty"] = dgvList.Rows[i].Cells["vg_num"].Value.ToString();
                            prtItems.Rows.Add(row);
                        }
                    }
                }
                //修改该会员的剩余积分
                t_RMVipInfo.ralvibex_num = t_RMVipInfo.ralvibex_num;
                // New balance is the stored balance minus the amount, for example 200 - 150.50 =
                // 49.50. Branch, operator and memo are set on the same record before it is passed
                // to ScoreDec.
                t_RMVipInfo.now_ralvibex_num = t_RMVipInfo.now_ralvibex_num - outVipIntegral;
                t_RMVipInfo.branch_no = GVar.BranchNo.ToString();
                t_RMVipInfo.oper_id = GOper.OperId;
                t_RMVipInfo.memo = txtMemo.Text;
                string mInfo = string.Empty;
                // ScoreDec returns 0 for success and 1 for a failure with a message in mInfo. Any
                // other value shows nothing and keeps the previous slip data.
                int flag = _vipinfoBll.ScoreDec(t_RMVipInfo, list_vip_good, outVipIntegral, out mInfo);
                if (flag == 0)
                {
                    // The points used and the slip rows are stored before QueryData runs.
                    // QueryData then refreshes the balances from storage, resets the points box
                    // and unticks gift mode, but it does not touch these two values.
                    _prt_UsedPnt = outVipIntegral;
                    _prt_Items = prtItems;
                    MsgBox.Show("操作成功");
                    QueryData();
                }
                else if (flag == 1)
                {
                    MsgBox.Show(string.Format("操作失败,{0}!", mInfo));
                }
            }
        }
        /// <summary>
        /// Adds vg_vip_num over every row whose tick text is "1", and returns 0 for an empty grid
        /// or no ticks. For example, ticked rows worth 20 and 35.5 return 55.5.
        /// </summary>
        private decimal GetDecRalvibex()
        {
            decimal num = 0;
            if (dgvList.RowCount == 0)
            {
                return num;
            }
            for (int i = 0; i < dgvList.RowCount; i++)
            {
                if (SIString.TryStr(dgvList.Rows[i].Cells["is_select"].Value).ToString() == "1")
                {
                    num += SIString.TryDec(dgvList.Rows[i].Cells["vg_vip_num"].Value);
                }

            }
            return num;
        }
        /// <summary>
        /// Leaving the points box empty puts back "0.00", so later checks never see blank text from
        /// a typed entry.
        /// </summary>
        private void txtDecNum_Leave(object sender, EventArgs e)
        {
            if (txtDecNum.Text.Trim() == "")
            {
                txtDecNum.Text = "0.00";
            }
        }

        /// <summary>
        /// Gift mode enables the grid, zeroes the points box and locks it, so the amount then comes
        /// only from the grid total. Leaving gift mode unlocks the box but keeps the last computed
        /// total.
        /// </summary>
        private void cboSelect_CheckedChanged(object sender, EventArgs e)
        {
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
            }
        }

        /// <summary>
        /// KeyPreview is on, so F1 reaches the form from any control. The card reader's ID replaces
        /// the box text, and a non-empty result is looked up. F1 works even when the IC button is
        /// disabled.
        /// </summary>
        private void FrmPointExchange_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.F1)
            {
                txtCardId.Focus();
                txtCardId.SelectAll();
                txtCardId.Text = GReader.GetCardID();
                if (txtCardId.Text != string.Empty)
                {
                    QueryData();
                }
            }
        }

        /// <summary>
        /// Reuses the F1 path with a made-up key event. The handler does not read its sender.
        /// </summary>
        private void btnGetIC_Click(object sender, EventArgs e)
        {
            FrmPointExchange_KeyDown(null, new KeyEventArgs(Keys.F1));
        }

        /// <summary>
        /// Header rows report an index below zero and are ignored.
        /// </summary>
        private void dgvList_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            DataGridViewColumn column = this.dgvList.Columns[e.ColumnIndex];
            DataRowView row = ((DataTable)((DataGridView)sender).DataSource).DefaultView[e.RowIndex];
            switch (column.Name)
            {
                case "is_select":
                    // Ticking always recomputes the total. Unticking recomputes only when the box
                    // already holds a positive value.
                    if (SIString.TryStr(row["is_select"]) == "1")
                    {
                        txtDecNum.Text = SIString.TryStr(GetDecRalvibex());
                    }
                    else if (SIString.TryDec(txtDecNum.Text) > 0)
                    {
                        txtDecNum.Text = SIString.TryStr(GetDecRalvibex());
                    }
                    break;
                case "vg_num":
                    decimal selNum = SIString.TryDec(row["vg_num"]);//兑换数量
                    decimal oldNum = SIString.TryDec(row["vg_num1"]);
                    decimal oldIntegral = SIString.TryDec(row["vg_vip_num1"]);//对应积分
                    decimal limitNum = SIString.TryDec(row["vg_limit_num"]);
                    // A limit of 0 means no limit here. When the quantity is over the limit, the
                    // old quantity and its points go back.
                    if (selNum > limitNum && limitNum != 0)
                    {
                        MsgBox.Show("兑换数量不能超出限换数量!");
                        row["vg_num"] = oldNum;
                        row["vg_vip_num"] = oldIntegral.ToString("0.0000");
                        txtDecNum.Text = SIString.TryStr(GetDecRalvibex());
                        return;
                    }
                    // Points scale with quantity from the hidden originals. For example, original
                    // quantity 1 worth 20 points with a new quantity of 3 gives 3/1*20 =
                    // "60.0000".
                    row["vg_vip_num"] = ((selNum / oldNum) * oldIntegral).ToString("0.0000");
                    txtDecNum.Text = SIString.TryStr(GetDecRalvibex());
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The tick column is read-only, so this handler does the toggling. "1" becomes "0", and
        /// any other value, empty or null included, becomes "1", after which the points total is
        /// recomputed.
        /// </summary>
        private void dgvList_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) { return; }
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
        /// Nothing is printed until a member is shown. A failed printer initialisation returns
        /// silently, and only an unset printer name or "NONE" shows a message.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtVipName.Text.Trim()))
            {
                return;
            }

            if (!GPrinter.Init(true))
            {
                return;
            }

            if (string.IsNullOrEmpty(GPrinter.PrinterName) || GPrinter.PrinterName == "NONE")
            {
                MsgBox.Show("未设置打印机参数!");
                return;
            }
            var listAllStr = new List<PrintString>();
            listAllStr.Add(new PrintString("======积分兑换======="));
            listAllStr.Add(new PrintString("分    店: " + GVar.BranchName + "[" + GVar.BranchNo + "]"));
            listAllStr.Add(new PrintString("会员卡ID: " + txtCardId.Text.Trim()));
            listAllStr.Add(new PrintString("会员姓名: " + txtVipName.Text.Trim()));
            listAllStr.Add(new PrintString("卡 状 态: " + txtStatus.Text.Trim()));
            // Balances come from the display fields, which QueryData refreshes after a successful
            // exchange, so the slip shows the balance after deduction. The time printed is the
            // print time.
            listAllStr.Add(new PrintString("累计积分: " + txtRalvibexSum.Text.Trim()));
            listAllStr.Add(new PrintString("剩余积分: " + txtResultRalvibex.Text.Trim()));
            listAllStr.Add(new PrintString("本次使用积分: " + _prt_UsedPnt.ToString(GVar.AmountFormat)));
            listAllStr.Add(new PrintString("交易时间: " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")));

            // The detail section appears only when the last successful gift exchange left rows.
            if (_prt_Items != null && _prt_Items.Rows.Count > 0)
            {
                GPrinter.GetPosTitle();
                GetDetailTitle(listAllStr);
                foreach (DataRow row in _prt_Items.Rows)
                {
                    string str1 = SIString.TryStr(row["item_name"]);
                    // The item name is cut to PrintInfo.ItemLen and padded. The quantity is
                    // re-parsed and printed with two decimals, so "3" becomes "3.00".
                    str1 = SIString.GetString(str1, PrintInfo.ItemLen);
                    string itemName1 = PrintString.PrintStrAlign(str1, PrintInfo.ItemLen, System.Drawing.ContentAlignment.MiddleLeft);
                    string itemName2 = PrintString.PrintStrAlign(SIString.TryDec(row["item_qty"]).ToString("0.00"), PrintInfo.QtyLen, System.Drawing.ContentAlignment.MiddleLeft);
                    string resStr = itemName1 + itemName2;
                    listAllStr.Add(new PrintString(resStr));
                }
            }
            // Four blank lines are added after the last printed line.
            for (int i = 0; i < 4; i++)
            {
                listAllStr.Add(new PrintString("    "));
            }
            GPrinter.PrintStrings(listAllStr);
        }

        /// <summary>
        /// Adds a dashed rule PrintInfo.PrtLen wide, then a name and quantity header built with the
        /// same widths as the detail rows so the columns line up.
        /// </summary>
        public void GetDetailTitle(List<PrintString> listAllStr)
        {
            listAllStr.Add(new PrintString("".PadLeft(PrintInfo.PrtLen, '-')));
            string resStr = string.Empty;
            string str1 = "品名";
            resStr = PrintString.PrintStrAlign(str1, PrintInfo.ItemLen, System.Drawing.ContentAlignment.MiddleLeft);
            resStr += PrintString.PrintStrAlign("数量", PrintInfo.QtyLen, System.Drawing.ContentAlignment.MiddleLeft);
            listAllStr.Add(new PrintString(resStr));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// Lays out the controls and wires the handlers: KeyDown and Leave on the card box, Click
        /// on the search, deduction, IC and print buttons, and CheckedChanged on the gift tick. It
        /// also wires CellEndEdit and CellContentClick on the grid, and Load and KeyDown on the
        /// form. The flag box and the used-points label are hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPointExchange));
            this.lblTitle = new LabelEx(this.components);
            this.lblNote = new LabelEx(this.components);
            this.labelEx1 = new LabelEx(this.components);
            this.txtCardId = new TextBoxEx(this.components);
            this.btnSearch = new ButtonEx(this.components);
            this.cboSelect = new CheckBoxEx(this.components);
            this.txtDecNum = new TextBoxEx(this.components);
            this.txtMemo = new TextBoxEx(this.components);
            this.labelEx4 = new LabelEx(this.components);
            this.btnRalvibexFlow = new ButtonEx(this.components);
            this.panelEx1 = new PanelEx(this.components);
            this.lblAlreadyRalvibex = new LabelEx(this.components);
            this.labelEx13 = new LabelEx(this.components);
            this.labelEx14 = new LabelEx(this.components);
            this.labelEx12 = new LabelEx(this.components);
            this.labelEx9 = new LabelEx(this.components);
            this.labelEx10 = new LabelEx(this.components);
            this.labelEx8 = new LabelEx(this.components);
            this.labelEx6 = new LabelEx(this.components);
            this.panelEx2 = new PanelEx(this.components);
            this.dgvList = new DataGridViewEx();
            this.txtVipName = new TextBoxEx(this.components);
            this.txtRalvibexSum = new TextBoxEx(this.components);
            this.txtVipType = new TextBoxEx(this.components);
            this.txtStatus = new TextBoxEx(this.components);
            this.txtResultRalvibex = new TextBoxEx(this.components);
            this.txtValidDate = new TextBoxEx(this.components);
            this.txtRalvibexFlag = new TextBoxEx(this.components);
            this.lbinfo = new System.Windows.Forms.Label();
            this.btnGetIC = new ButtonEx(this.components);
            this.btnPrint = new ButtonEx(this.components);
            this.numKeyBoard1 = new NumKeyBoard();
            this.pnlFooter.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.pnlTitle.SuspendLayout();
            this.panelEx2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlFooter
            // 
            this.pnlFooter.Controls.Add(this.btnPrint);
            this.pnlFooter.Location = new System.Drawing.Point(0, 533);
            this.pnlFooter.Size = new System.Drawing.Size(792, 49);
            this.pnlFooter.Controls.SetChildIndex(this.btnClose, 0);
            this.pnlFooter.Controls.SetChildIndex(this.btnPrint, 0);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.numKeyBoard1);
            this.pnlMain.Controls.Add(this.btnGetIC);
            this.pnlMain.Controls.Add(this.lbinfo);
            this.pnlMain.Controls.Add(this.txtRalvibexFlag);
            this.pnlMain.Controls.Add(this.txtValidDate);
            this.pnlMain.Controls.Add(this.txtResultRalvibex);
            this.pnlMain.Controls.Add(this.txtStatus);
            this.pnlMain.Controls.Add(this.txtVipType);
            this.pnlMain.Controls.Add(this.txtRalvibexSum);
            this.pnlMain.Controls.Add(this.txtVipName);
            this.pnlMain.Controls.Add(this.btnRalvibexFlow);
            this.pnlMain.Controls.Add(this.labelEx14);
            this.pnlMain.Controls.Add(this.labelEx8);
            this.pnlMain.Controls.Add(this.panelEx2);
            this.pnlMain.Controls.Add(this.panelEx1);
            this.pnlMain.Controls.Add(this.cboSelect);
            this.pnlMain.Controls.Add(this.txtMemo);
            this.pnlMain.Controls.Add(this.labelEx13);
            this.pnlMain.Controls.Add(this.labelEx4);
            this.pnlMain.Controls.Add(this.labelEx12);
            this.pnlMain.Controls.Add(this.txtDecNum);
            this.pnlMain.Controls.Add(this.labelEx9);
            this.pnlMain.Controls.Add(this.labelEx10);
            this.pnlMain.Controls.Add(this.btnSearch);
            this.pnlMain.Controls.Add(this.txtCardId);
            this.pnlMain.Controls.Add(this.labelEx1);
            this.pnlMain.Controls.Add(this.labelEx6);
            this.pnlMain.Size = new System.Drawing.Size(792, 484);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.btnClose.Location = new System.Drawing.Point(678, 14);
            this.btnClose.Visible = true;
            // 
            // pnlTitle
            // 
            this.pnlTitle.Controls.Add(this.lblTitle);
            this.pnlTitle.Controls.Add(this.lblAlreadyRalvibex);
            this.pnlTitle.Controls.Add(this.lblNote);
            this.pnlTitle.Size = new System.Drawing.Size(792, 49);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.Location = new System.Drawing.Point(17, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(57, 12);
            this.lblTitle.TabIndex = 14;
            this.lblTitle.Text = "积分兑换";
            this.lblTitle.UserProperty = "";
            // 
            // lblNote
            // 
            this.lblNote.AutoSize = true;
            this.lblNote.BackColor = System.Drawing.Color.Transparent;
            this.lblNote.Location = new System.Drawing.Point(17, 26);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(101, 12);
            this.lblNote.TabIndex = 15;
            this.lblNote.Text = "会员积分兑换操作";
            this.lblNote.UserProperty = "";
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Location = new System.Drawing.Point(15, 13);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(59, 12);
            this.labelEx1.TabIndex = 0;
            this.labelEx1.Text = "会 员 ID:";
            this.labelEx1.UserProperty = "";
            // 
            // txtCardId
            // 
            this.txtCardId.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtCardId.Location = new System.Drawing.Point(74, 9);
            this.txtCardId.Name = "txtCardId";
            this.txtCardId.Size = new System.Drawing.Size(182, 21);
            this.txtCardId.TabIndex = 1;
            this.txtCardId.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCardNo_KeyDown);
            this.txtCardId.Leave += new System.EventHandler(this.txtCardNo_Leave);
            // 
            // btnSearch
            // 
            this.btnSearch.ForeColor = System.Drawing.Color.Transparent;
            this.btnSearch.Location = new System.Drawing.Point(300, 8);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(55, 23);
            this.btnSearch.TabIndex = 2;
            this.btnSearch.Text = "查询(&Q)";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // cboSelect
            // 
            this.cboSelect.AutoSize = true;
            this.cboSelect.BackColor = System.Drawing.Color.Transparent;
            this.cboSelect.Location = new System.Drawing.Point(14, 197);
            this.cboSelect.Name = "cboSelect";
            this.cboSelect.Size = new System.Drawing.Size(168, 16);
            this.cboSelect.TabIndex = 5;
            this.cboSelect.Text = "积分冲减用于兑换以下礼品";
            this.cboSelect.UseVisualStyleBackColor = true;
            this.cboSelect.CheckedChanged += new System.EventHandler(this.cboSelect_CheckedChanged);
            // 
            // txtDecNum
            // 
            this.txtDecNum.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtDecNum.Location = new System.Drawing.Point(103, 136);
            this.txtDecNum.Name = "txtDecNum";
            this.txtDecNum.Size = new System.Drawing.Size(153, 21);
            this.txtDecNum.TabIndex = 7;
            this.txtDecNum.Text = "0.00";
            this.txtDecNum.TextType = 2;
            this.txtDecNum.Leave += new System.EventHandler(this.txtDecNum_Leave);
            // 
            // txtMemo
            // 
            this.txtMemo.ByteCount = 20;
            this.txtMemo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtMemo.Location = new System.Drawing.Point(74, 81);
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.Size = new System.Drawing.Size(281, 21);
            this.txtMemo.TabIndex = 9;
            // 
            // labelEx4
            // 
            this.labelEx4.AutoSize = true;
            this.labelEx4.BackColor = System.Drawing.Color.Transparent;
            this.labelEx4.Location = new System.Drawing.Point(15, 84);
            this.labelEx4.Name = "labelEx4";
            this.labelEx4.Size = new System.Drawing.Size(59, 12);
            this.labelEx4.TabIndex = 8;
            this.labelEx4.Text = "备    注:";
            this.labelEx4.UserProperty = "";
            // 
            // btnRalvibexFlow
            // 
            this.btnRalvibexFlow.ForeColor = System.Drawing.Color.Transparent;
            this.btnRalvibexFlow.Location = new System.Drawing.Point(272, 135);
            this.btnRalvibexFlow.Name = "btnRalvibexFlow";
            this.btnRalvibexFlow.Size = new System.Drawing.Size(83, 23);
            this.btnRalvibexFlow.TabIndex = 10;
            this.btnRalvibexFlow.Text = "积分冲减(&E)";
            this.btnRalvibexFlow.UseVisualStyleBackColor = true;
            this.btnRalvibexFlow.Click += new System.EventHandler(this.btnRalvibexFlow_Click);
            // 
            // panelEx1
            // 
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.Top;
            this.panelEx1.Location = new System.Drawing.Point(4, 222);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(802, 2);
            this.panelEx1.TabIndex = 12;
            // 
            // lblAlreadyRalvibex
            // 
            this.lblAlreadyRalvibex.AutoSize = true;
            this.lblAlreadyRalvibex.BackColor = System.Drawing.Color.Transparent;
            this.lblAlreadyRalvibex.ForeColor = System.Drawing.Color.Red;
            this.lblAlreadyRalvibex.Location = new System.Drawing.Point(510, 9);
            this.lblAlreadyRalvibex.Name = "lblAlreadyRalvibex";
            this.lblAlreadyRalvibex.Size = new System.Drawing.Size(0, 12);
            this.lblAlreadyRalvibex.TabIndex = 16;
            this.lblAlreadyRalvibex.UserProperty = "";
            this.lblAlreadyRalvibex.Visible = false;
            // 
            // labelEx13
            // 
            this.labelEx13.AutoSize = true;
            this.labelEx13.BackColor = System.Drawing.Color.Transparent;
            this.labelEx13.Location = new System.Drawing.Point(202, 60);
            this.labelEx13.Name = "labelEx13";
            this.labelEx13.Size = new System.Drawing.Size(59, 12);
            this.labelEx13.TabIndex = 9;
            this.labelEx13.Text = "剩余积分:";
            this.labelEx13.UserProperty = "";
            // 
            // labelEx14
            // 
            this.labelEx14.AutoSize = true;
            this.labelEx14.BackColor = System.Drawing.Color.Transparent;
            this.labelEx14.Location = new System.Drawing.Point(202, 36);
            this.labelEx14.Name = "labelEx14";
            this.labelEx14.Size = new System.Drawing.Size(59, 12);
            this.labelEx14.TabIndex = 8;
            this.labelEx14.Text = "状    态:";
            this.labelEx14.UserProperty = "";
            // 
            // labelEx12
            // 
            this.labelEx12.AutoSize = true;
            this.labelEx12.BackColor = System.Drawing.Color.Transparent;
            this.labelEx12.Location = new System.Drawing.Point(202, 109);
            this.labelEx12.Name = "labelEx12";
            this.labelEx12.Size = new System.Drawing.Size(59, 12);
            this.labelEx12.TabIndex = 6;
            this.labelEx12.Text = "有效期至:";
            this.labelEx12.UserProperty = "";
            // 
            // labelEx9
            // 
            this.labelEx9.AutoSize = true;
            this.labelEx9.BackColor = System.Drawing.Color.Transparent;
            this.labelEx9.Location = new System.Drawing.Point(15, 140);
            this.labelEx9.Name = "labelEx9";
            this.labelEx9.Size = new System.Drawing.Size(83, 12);
            this.labelEx9.TabIndex = 5;
            this.labelEx9.Text = "本次使用积分:";
            this.labelEx9.UserProperty = "";
            // 
            // labelEx10
            // 
            this.labelEx10.AutoSize = true;
            this.labelEx10.BackColor = System.Drawing.Color.Transparent;
            this.labelEx10.Location = new System.Drawing.Point(15, 110);
            this.labelEx10.Name = "labelEx10";
            this.labelEx10.Size = new System.Drawing.Size(59, 12);
            this.labelEx10.TabIndex = 4;
            this.labelEx10.Text = "会员类型:";
            this.labelEx10.UserProperty = "";
            // 
            // labelEx8
            // 
            this.labelEx8.AutoSize = true;
            this.labelEx8.BackColor = System.Drawing.Color.Transparent;
            this.labelEx8.Location = new System.Drawing.Point(15, 37);
            this.labelEx8.Name = "labelEx8";
            this.labelEx8.Size = new System.Drawing.Size(59, 12);
            this.labelEx8.TabIndex = 2;
            this.labelEx8.Text = "姓    名:";
            this.labelEx8.UserProperty = "";
            // 
            // labelEx6
            // 
            this.labelEx6.AutoSize = true;
            this.labelEx6.BackColor = System.Drawing.Color.Transparent;
            this.labelEx6.Location = new System.Drawing.Point(15, 60);
            this.labelEx6.Name = "labelEx6";
            this.labelEx6.Size = new System.Drawing.Size(59, 12);
            this.labelEx6.TabIndex = 1;
            this.labelEx6.Text = "累计积分:";
            this.labelEx6.UserProperty = "";
            // 
            // panelEx2
            // 
            this.panelEx2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx2.Controls.Add(this.dgvList);
            this.panelEx2.Location = new System.Drawing.Point(5, 229);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(784, 249);
            this.panelEx2.TabIndex = 13;
            // 
            // dgvList
            // 
            this.dgvList.AllowPaging = false;
            this.dgvList.AllowUserToAddRows = false;
            this.dgvList.AllowUserToDeleteRows = false;
            this.dgvList.AllowUserToResizeColumns = false;
            this.dgvList.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.dgvList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvList.BackgroundColor = System.Drawing.Color.White;
            this.dgvList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvList.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(244)))), ((int)(((byte)(247)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvList.ColumnHeadersHeight = 20;
            this.dgvList.Direction = null;
            this.dgvList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvList.DtSource = null;
            this.dgvList.Editcolor = System.Drawing.Color.Snow;
            this.dgvList.EnableHeadersVisualStyles = false;
            this.dgvList.FooterVisible = false;
            this.dgvList.GridColor = System.Drawing.SystemColors.ButtonShadow;
            this.dgvList.IsDataLoading = false;
            this.dgvList.ListColumn = ((System.Collections.Generic.List<object>)(resources.GetObject("dgvList.ListColumn")));
            this.dgvList.Location = new System.Drawing.Point(0, 0);
            this.dgvList.Name = "dgvList";
            this.dgvList.PageCount = 0;
            this.dgvList.PageIndex = 1;
            this.dgvList.PageSize = 20;
            this.dgvList.RowHeadersVisible = false;
            this.dgvList.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvList.RowNoVisible = true;
            this.dgvList.RowTemplate.Height = 23;
            this.dgvList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvList.Size = new System.Drawing.Size(784, 249);
            this.dgvList.SortName = null;
            this.dgvList.SummaryRowSpace = 0;
            this.dgvList.TabIndex = 0;
            this.dgvList.TotalCount = 0;
            this.dgvList.UserKeyDowns = false;
            this.dgvList.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvList_CellEndEdit);
            this.dgvList.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvList_CellContentClick);
            // 
            // txtVipName
            // 
            this.txtVipName.Enabled = false;
            this.txtVipName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtVipName.Location = new System.Drawing.Point(74, 33);
            this.txtVipName.Name = "txtVipName";
            this.txtVipName.Size = new System.Drawing.Size(100, 21);
            this.txtVipName.TabIndex = 14;
            this.txtVipName.TextType = 5;
            // 
            // txtRalvibexSum
            // 
            this.txtRalvibexSum.Enabled = false;
            this.txtRalvibexSum.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtRalvibexSum.Location = new System.Drawing.Point(74, 57);
            this.txtRalvibexSum.Name = "txtRalvibexSum";
            this.txtRalvibexSum.Size = new System.Drawing.Size(100, 21);
            this.txtRalvibexSum.TabIndex = 16;
            this.txtRalvibexSum.TextType = 5;
            // 
            // txtVipType
            // 
            this.txtVipType.Enabled = false;
            this.txtVipType.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtVipType.Location = new System.Drawing.Point(74, 106);
            this.txtVipType.Name = "txtVipType";
            this.txtVipType.Size = new System.Drawing.Size(100, 21);
            this.txtVipType.TabIndex = 17;
            this.txtVipType.TextType = 5;
            // 
            // txtStatus
            // 
            this.txtStatus.Enabled = false;
            this.txtStatus.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtStatus.Location = new System.Drawing.Point(261, 33);
            this.txtStatus.Name = "txtStatus";
            this.txtStatus.Size = new System.Drawing.Size(94, 21);
            this.txtStatus.TabIndex = 18;
            this.txtStatus.TextType = 5;
            // 
            // txtResultRalvibex
            // 
            this.txtResultRalvibex.Enabled = false;
            this.txtResultRalvibex.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtResultRalvibex.Location = new System.Drawing.Point(260, 57);
            this.txtResultRalvibex.Name = "txtResultRalvibex";
            this.txtResultRalvibex.Size = new System.Drawing.Size(95, 21);
            this.txtResultRalvibex.TabIndex = 19;
            this.txtResultRalvibex.TextType = 5;
            // 
            // txtValidDate
            // 
            this.txtValidDate.Enabled = false;
            this.txtValidDate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtValidDate.Location = new System.Drawing.Point(260, 105);
            this.txtValidDate.Name = "txtValidDate";
            this.txtValidDate.Size = new System.Drawing.Size(95, 21);
            this.txtValidDate.TabIndex = 20;
            this.txtValidDate.TextType = 5;
            // 
            // txtRalvibexFlag
            // 
            this.txtRalvibexFlag.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtRalvibexFlag.Location = new System.Drawing.Point(680, 13);
            this.txtRalvibexFlag.Name = "txtRalvibexFlag";
            this.txtRalvibexFlag.Size = new System.Drawing.Size(100, 21);
            this.txtRalvibexFlag.TabIndex = 21;
            this.txtRalvibexFlag.TextType = 5;
            this.txtRalvibexFlag.Visible = false;
            // 
            // lbinfo
            // 
            this.lbinfo.AutoSize = true;
            this.lbinfo.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbinfo.ForeColor = System.Drawing.Color.Red;
            this.lbinfo.Location = new System.Drawing.Point(12, 165);
            this.lbinfo.Name = "lbinfo";
            this.lbinfo.Size = new System.Drawing.Size(228, 12);
            this.lbinfo.TabIndex = 22;
            this.lbinfo.Text = "如果卡类型为IC卡，请按F1读取卡号！";
            // 
            // btnGetIC
            // 
            this.btnGetIC.ForeColor = System.Drawing.Color.Transparent;
            this.btnGetIC.Location = new System.Drawing.Point(258, 8);
            this.btnGetIC.Name = "btnGetIC";
            this.btnGetIC.Size = new System.Drawing.Size(41, 23);
            this.btnGetIC.TabIndex = 23;
            this.btnGetIC.Text = "读IC";
            this.btnGetIC.UseVisualStyleBackColor = true;
            this.btnGetIC.Click += new System.EventHandler(this.btnGetIC_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.ForeColor = System.Drawing.Color.Transparent;
            this.btnPrint.Location = new System.Drawing.Point(576, 14);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(75, 23);
            this.btnPrint.TabIndex = 25;
            this.btnPrint.Text = "打印(&P)";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // numKeyBoard1
            // 
            this.numKeyBoard1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(227)))), ((int)(((byte)(232)))));
            this.numKeyBoard1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("numKeyBoard1.BackgroundImage")));
            this.numKeyBoard1.Location = new System.Drawing.Point(417, 33);
            this.numKeyBoard1.Name = "numKeyBoard1";
            this.numKeyBoard1.Size = new System.Drawing.Size(305, 164);
            this.numKeyBoard1.TabIndex = 26;
            // 
            // FrmPointExchange
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(792, 582);
            this.KeyPreview = true;
            this.Name = "FrmPointExchange";
            this.Text = "积分兑换";
            this.Load += new System.EventHandler(this.FrmPointExchange_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmPointExchange_KeyDown);
            this.pnlFooter.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.panelEx2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
