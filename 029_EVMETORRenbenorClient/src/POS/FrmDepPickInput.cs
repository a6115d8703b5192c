/*
 * Gets a receipt number from the cashier, or in pickup mode a member card number or phone number,
 * and checks it before the dialog closes. Pressing Enter runs CheckFlowNo. On success the result
 * goes into RetFlowNo and btnOK_Click is called; on failure the input is selected again. F1 or the
 * IC button reads a card into the text box, checks the member, and then runs the Enter path.
 */
using System;
using Global = EVMETOR.Renbenor.Common.Global;
using System.Data;
using System.Windows.Forms;
using EVMETOR.Renbenor.Common;

namespace EVMETOR.Renbenor.Client.POS
{
    public partial class FrmDepPickInput : EVMETOR.FOOD.Base.FrmChild
    {
        #region 变量属性

        /// <summary>
        /// Set only after Enter passes CheckFlowNo. It holds either a sale flow number or, in
        /// pickup mode, a member card_id.
        /// </summary>
        private string _retFlowNo = string.Empty;

        public string RetFlowNo
        {
            get
            {
                return _retFlowNo;
            }
        }

        private string _tmpCardId = string.Empty;

        public string TmpCardId
        {
            get
            {
                return _tmpCardId;
            }
        }

        private Bll.Base.RetBll _retBll = new Bll.Base.RetBll();
        private Bll.Base.SaleBillBll _billBll = new Bll.Base.SaleBillBll();

        /// <summary>
        /// True selects pickup mode, which accepts member cards as well as receipts. False accepts
        /// only sale receipts of this store. It also picks the operation name used in the
        /// connection check.
        /// </summary>
        private bool _depOrPick = false;

        public bool DepOrPick
        {
            get { return _depOrPick; }
            set { _depOrPick = value; }
        }

        private Bll.Base.VipBll _viplBll = new Bll.Base.VipBll();

        #endregion

        /// <summary>
        /// Leaves _depOrPick false, and leaves the title and IC button as the designer set them.
        /// </summary>
        public FrmDepPickInput()
        {
            InitializeComponent();
        }

        public FrmDepPickInput(bool depOrPick)
        {
            InitializeComponent();

            _depOrPick = depOrPick;
            // The button is hidden first and shown only in pickup mode. It is enabled only for
            // card type 1, the IC card type.
            btnGetIC.Visible = false;
            if (depOrPick)
            {
                btnGetIC.Visible = true;
                btnGetIC.Enabled = (Global.GVip.VipCardType == 1);

                lbTitle.Text = "请输入小票单号或会员卡号、手机号";
            }
            else
            {
                lbTitle.Text = "请输入小票单号";
            }
        }

        /// <summary>
        /// Resolves the input to a sale flow number or a member card_id and returns it through
        /// sheetNo. Returns false after showing a message when the input is empty, unknown, or the
        /// database check fails.
        /// </summary>
        public bool CheckFlowNo(ref string sheetNo, ref string rdmNo)
        {
            if (Common.GConn.IsConnectServer)
            {
                if (!Client.Common.GConn.CheckDBConnectForOperate(_depOrPick ? "寄存取货" : "商品寄存"))
                {
                    return false;
                }
            }

            string flowNo = txtInput.Text.Trim();

            if (flowNo == string.Empty)
            {
                MsgBox.Show("单号输入不能为空,请重新输入！");
                return false;
            }

            // The outputs are cleared only after the connection and empty checks pass. Earlier
            // failures leave the caller's values unchanged.
            sheetNo = string.Empty;
            rdmNo = string.Empty;
            // The input may be a number known to FindFlowNoByRdmNo. If a row comes back, its
            // flow_no is checked instead; for example, input A whose row has flow_no B is checked
            // as B. Otherwise the input is used as typed.
            DataTable dt = _billBll.FindFlowNoByRdmNo(flowNo);
            if (dt != null && dt.Rows.Count > 0)
            {
                flowNo = dt.Rows[0]["flow_no"].ToString().Trim();
            }

            if (!_retBll.CheckSaleBill(Global.GSale.StoreNo, flowNo))//条码判断是否销售单
            {
                if (!_depOrPick)
                {
                    MsgBox.Show("销售单不存在或非本分店的销售单,请重新输入！");
                    return false;
                }
                // In pickup mode an input that is not a sale bill is looked up as a member with
                // exact matching. The first row's card_id becomes the result.
                DataTable dtvip = _viplBll.GetVipInfoList(flowNo, false);
                if (dtvip == null || dtvip.Rows.Count < 1)
                {
                    MsgBox.Show("根据您输入的信息查不到任何寄存物品,请重新输入！");
                    return false;
                }
                else
                {
                    sheetNo = dtvip.Rows[0]["card_id"].ToString();
                    return true;
                }
            }
            else
            {
                sheetNo = flowNo;
                return true;
            }
        }

        private void FrmDepPickInput_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)//销售单
            {
                string flowNo = string.Empty, rdmNo = string.Empty;
                if (CheckFlowNo(ref flowNo, ref rdmNo))
                {
                    _retFlowNo = flowNo;
                    _tmpCardId = rdmNo;

                    btnOK_Click(null, null);
                }
                else
                {
                    this.txtInput.Focus();
                    this.txtInput.SelectAll();
                }
            }
            else if (e.KeyCode == Keys.Escape)
            {
                btnEsc_Click(null, null);
            }
            else if (e.KeyCode == Keys.F1)
            {
                // F1 does nothing unless the IC button is shown. Enabled is not tested here, so
                // the card type is checked again below.
                if (!btnGetIC.Visible)
                {
                    return;
                }
                if (Global.GVip.VipCardType != 1)
                {
                    MsgBox.Show("会员卡类型必须为IC卡才可使用读卡器！");
                    return;
                }

                if (Global.GVip.VipCardType == 1)//IC卡
                {
                    string CardID = Common.GFunc.GetCardID();
                    // The raw card ID goes into the text box before checking, so it is this text
                    // that the final Enter step checks.
                    this.txtInput.Text = CardID.Trim();
                    if (CardID == string.Empty)
                    {
                        MsgBox.Show("请输入会员卡！");
                        return;
                    }

                    Bll.Base.VipBll VipBll = new Bll.Base.VipBll();
                    // This lookup uses the fuzzy-match setting. A found member must pass
                    // CheckVipValid for the usage range and branch, or the reason is shown and
                    // processing stops.
                    DataTable dt = VipBll.GetVipInfoList(CardID, Global.GVip.IsVipSelLike);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        CardID = dt.Rows[0]["card_id"].ToString().Trim();
                        if (Util.SIString.TryStr(CardID) != string.Empty && Util.SIString.TryStr(CardID).Trim() != string.Empty)
                        {
                            Model.t_rm_vip_info vipModel = VipBll.GetVipInfo(CardID);
                            string ret = string.Empty;
                            if (!VipBll.CheckVipValid(vipModel, ref ret, Global.GVip.vip_used_range, Global.GSale.BranchNo))
                            {
                                vipModel = null;
                                MsgBox.Show(ret);
                                txtInput.SelectAll();
                                return;
                            }
                        }
                    }
                    else if (dt == null || dt.Rows.Count < 1)
                    {
                        // When no list match is found, this falls back to an existence check on
                        // the raw ID.
                        if (VipBll.VipExist(CardID) == false)
                        {
                            MsgBox.Show("未输入有效会员卡号,请重新输入！");
                            this.txtInput.Focus();
                            this.txtInput.SelectAll();
                            return;
                        }
                    }
                }
                // Runs the Enter branch so CheckFlowNo handles the text box contents the same way
                // as typed input.
                FrmDepPickInput_KeyDown(null, new KeyEventArgs(Keys.Enter));
            }
        }

        private void btnGetIC_Click(object sender, EventArgs e)
        {
            // Sends the button through the same path as the F1 key.
            FrmDepPickInput_KeyDown(null, new KeyEventArgs(Keys.F1));
        }
    }
}
