/*
 * Provides a Windows Forms sheet, derived from FrmSheet, for recharging stored-value project items
 * onto a member card. A card id is entered through the search button, or read through the IC
 * button or F1; ucCardId_ButtonClick checks it and then loads that member's projects into
 * dgvDetail. Editing a quantity sets the row amount to price times quantity, and ResetAmt adds up
 * the row amounts into txtSheetAmt. On save, DetailDataValiad prunes and checks the rows, and then
 * GetMasterEntityData and GetDetailEntityData turn the controls and dgvDetail.DtSource into
 * entities. InitSheetMaster decides from the stored approve flag whether the grid can be edited,
 * and GetPosPrintList builds the receipt from the same controls and rows.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Windows.Forms;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Device;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client.Modules
{
    public class FrmSheetCF : FormBase.FrmSheet
    {
        #region 构造函数
        /// <summary>
        /// The same instance is assigned to _baseSheetBll in the constructor, so the base sheet
        /// logic and this form's own card and project queries use one business object.
        /// </summary>
        private BLL.RMTendVipConverMasterBll _rMTendVipConverMasterBll = new BLL.RMTendVipConverMasterBll(); //储值
        private BLL.BDItemInfoBll _itemInfoBll = new BLL.BDItemInfoBll(); //暂储
        private BLL.BDSupcustInfoBll _supcustInfoBll = new BLL.BDSupcustInfoBll();
        private Dictionary<string, string> _dicSys = new Dictionary<string, string>();

        /// <summary>
        /// Sets the transaction type, a blank master entity and the business object before
        /// InitializeComponent, so they are ready before any later initialisation relies on them.
        /// </summary>
        public FrmSheetCF()
        {
            _transNo = SheetTransNo.CF;
            _domainModel = new t_rm_tend_vip_conver_master();
            _baseSheetBll = _rMTendVipConverMasterBll;
            InitializeComponent();

            // On screens up to 800 pixels wide or 600 pixels high, this block moves and narrows
            // the master-panel controls that InitializeComponent has just laid out. For example,
            // uctlSheetNo gets CtlWidth 496 instead of 635. A 1024x768 screen keeps the designer
            // layout. The btnGetIC Click handler is not attached again here because
            // InitializeComponent has already attached it.
            var rect = Screen.PrimaryScreen.Bounds;
            //界面缩放适用小屏幕800*600
            if (rect.Width <= 800 || rect.Height <= 600)
            {
                //lbmeno
                this.lbmeno.Anchor = System.Windows.Forms.AnchorStyles.Left;
                this.lbmeno.AutoSize = true;
                this.lbmeno.BackColor = System.Drawing.Color.Transparent;
                this.lbmeno.Location = new System.Drawing.Point(9, 112);
                this.lbmeno.Name = "lbmeno";
                this.lbmeno.Size = new System.Drawing.Size(59, 12);
                this.lbmeno.TabIndex = 49;
                this.lbmeno.Text = "备    注:";
                this.lbmeno.UserProperty = "";
                // uctlSheetNo
                this.uctlSheetNo.Anchor = System.Windows.Forms.AnchorStyles.Left;
                this.uctlSheetNo.CtlWidth = 496;
                this.uctlSheetNo.isReadOnly = true;
                this.uctlSheetNo.Location = new System.Drawing.Point(64, 27);
                this.uctlSheetNo.Name = "uctlSheetNo";
                this.uctlSheetNo.Size = new System.Drawing.Size(502, 22);
                this.uctlSheetNo.TabIndex = 1;
                this.uctlSheetNo.TextFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                this.uctlSheetNo.Value = "";
                // lbSheetNo
                this.lbSheetNo.Anchor = System.Windows.Forms.AnchorStyles.Left;
                this.lbSheetNo.AutoSize = true;
                this.lbSheetNo.BackColor = System.Drawing.Color.Transparent;
                this.lbSheetNo.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                this.lbSheetNo.Location = new System.Drawing.Point(5, 32);
                this.lbSheetNo.Name = "lbSheetNo";
                this.lbSheetNo.Size = new System.Drawing.Size(65, 12);
                this.lbSheetNo.TabIndex = 43;
                this.lbSheetNo.Text = "单 据 号:";
                this.lbSheetNo.UserProperty = "";
                // txtComments
                this.txtComments.Anchor = System.Windows.Forms.AnchorStyles.Left;
                this.txtComments.ByteCount = 60;
                this.txtComments.ImeMode = System.Windows.Forms.ImeMode.NoControl;
                this.txtComments.Location = new System.Drawing.Point(69, 108);
                this.txtComments.MaxLength = 30;
                this.txtComments.Multiline = true;
                this.txtComments.Name = "txtComments";
                this.txtComments.Size = new System.Drawing.Size(501, 21);
                this.txtComments.TabIndex = 8;
                this.txtComments.Tag = "备注";
                // lbOrderAmt
                this.lbOrderAmt.Anchor = System.Windows.Forms.AnchorStyles.Left;
                this.lbOrderAmt.AutoSize = true;
                this.lbOrderAmt.BackColor = System.Drawing.Color.Transparent;
                this.lbOrderAmt.Location = new System.Drawing.Point(272, 60);
                this.lbOrderAmt.Name = "lbOrderAmt";
                this.lbOrderAmt.Size = new System.Drawing.Size(59, 12);
                this.lbOrderAmt.TabIndex = 56;
                this.lbOrderAmt.Text = "充值金额:";
                this.lbOrderAmt.UserProperty = "";
                // uctvOperId
                this.uctvOperId.Anchor = System.Windows.Forms.AnchorStyles.Left;
                this.uctvOperId.ByteCount = 20000;
                this.uctvOperId.CtlWidth = 120;
                this.uctvOperId.isReadOnly = true;
                this.uctvOperId.Location = new System.Drawing.Point(584, 28);
                this.uctvOperId.Name = "uctvOperId";
                this.uctvOperId.PasswordChar = '\0';
                this.uctvOperId.Size = new System.Drawing.Size(186, 30);
                this.uctvOperId.TabIndex = 60;
                this.uctvOperId.TextType = 5;
                this.uctvOperId.Title = "制 单 人:";
                this.uctvOperId.txtEnabled = true;
                this.uctvOperId.Value = "";
                // uctvOperDate
                this.uctvOperDate.Anchor = System.Windows.Forms.AnchorStyles.Left;
                this.uctvOperDate.ByteCount = 20000;
                this.uctvOperDate.CtlWidth = 120;
                this.uctvOperDate.isReadOnly = true;
                this.uctvOperDate.Location = new System.Drawing.Point(585, 54);
                this.uctvOperDate.Name = "uctvOperDate";
                this.uctvOperDate.PasswordChar = '\0';
                this.uctvOperDate.Size = new System.Drawing.Size(188, 30);
                this.uctvOperDate.TabIndex = 61;
                this.uctvOperDate.TextType = 5;
                this.uctvOperDate.Title = "制单日期:";
                this.uctvOperDate.txtEnabled = true;
                this.uctvOperDate.Value = "";
                // uctvConfirmMan
                this.uctvConfirmMan.Anchor = System.Windows.Forms.AnchorStyles.Left;
                this.uctvConfirmMan.ByteCount = 20000;
                this.uctvConfirmMan.CtlWidth = 120;
                this.uctvConfirmMan.isReadOnly = true;
                this.uctvConfirmMan.Location = new System.Drawing.Point(585, 80);
                this.uctvConfirmMan.Name = "uctvConfirmMan";
                this.uctvConfirmMan.PasswordChar = '\0';
                this.uctvConfirmMan.Size = new System.Drawing.Size(185, 30);
                this.uctvConfirmMan.TabIndex = 62;
                this.uctvConfirmMan.TextType = 5;
                this.uctvConfirmMan.Title = "审 核 人:";
                this.uctvConfirmMan.txtEnabled = true;
                this.uctvConfirmMan.Value = "";
                // uctvWorkDate
                this.uctvWorkDate.Anchor = System.Windows.Forms.AnchorStyles.Left;
                this.uctvWorkDate.ByteCount = 20000;
                this.uctvWorkDate.CtlWidth = 120;
                this.uctvWorkDate.isReadOnly = true;
                this.uctvWorkDate.Location = new System.Drawing.Point(585, 107);
                this.uctvWorkDate.Name = "uctvWorkDate";
                this.uctvWorkDate.PasswordChar = '\0';
                this.uctvWorkDate.Size = new System.Drawing.Size(186, 26);
                this.uctvWorkDate.TabIndex = 63;
                this.uctvWorkDate.TextType = 5;
                this.uctvWorkDate.Title = "审核日期:";
                this.uctvWorkDate.txtEnabled = true;
                this.uctvWorkDate.Value = "";
                // txtSheetAmt
                this.txtSheetAmt.Enabled = false;
                this.txtSheetAmt.ImeMode = System.Windows.Forms.ImeMode.NoControl;
                this.txtSheetAmt.Location = new System.Drawing.Point(331, 56);
                this.txtSheetAmt.Name = "txtSheetAmt";
                this.txtSheetAmt.Size = new System.Drawing.Size(236, 21);
                this.txtSheetAmt.TabIndex = 7;
                this.txtSheetAmt.TextType = 5;
                // ucCardId
                this.ucCardId.Ctl1Width = 95;
                this.ucCardId.Ctl2Width = 0;
                this.ucCardId.isButtonEnable = true;
                this.ucCardId.isEnable = false;
                this.ucCardId.IsValidate = false;
                this.ucCardId.Location = new System.Drawing.Point(6, 55);
                this.ucCardId.Name = "ucCardId";
                this.ucCardId.ObjName = "";
                this.ucCardId.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.VIP;
                this.ucCardId.Size = new System.Drawing.Size(270, 23);
                this.ucCardId.TabIndex = 2;
                this.ucCardId.Title = "会 员 ID:";
                this.ucCardId.Value = "";
                // ucOperId
                this.ucOperId.Ctl1Width = 80;
                this.ucOperId.Ctl2Width = 60;
                this.ucOperId.isButtonEnable = true;
                this.ucOperId.isEnable = true;
                this.ucOperId.IsValidate = false;
                this.ucOperId.Location = new System.Drawing.Point(5, 81);
                this.ucOperId.Name = "ucOperId";
                this.ucOperId.ObjName = "";
                this.ucOperId.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.RMOP;
                this.ucOperId.Size = new System.Drawing.Size(321, 23);
                this.ucOperId.TabIndex = 64;
                this.ucOperId.Title = "营 业 员:";
                this.ucOperId.Value = "";
                // ucPayway
                this.ucPayway.Ctl1Width = 100;
                this.ucPayway.Ctl2Width = 100;
                this.ucPayway.isButtonEnable = true;
                this.ucPayway.isEnable = true;
                this.ucPayway.IsValidate = false;
                this.ucPayway.Location = new System.Drawing.Point(268, 81);
                this.ucPayway.Name = "ucPayway";
                this.ucPayway.ObjName = "";
                this.ucPayway.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.FK;
                this.ucPayway.Size = new System.Drawing.Size(304, 23);
                this.ucPayway.TabIndex = 65;
                this.ucPayway.Title = "付款方式:";
                this.ucPayway.Value = "";
                // btnGetIC
                this.btnGetIC.ForeColor = System.Drawing.Color.Transparent;
                this.btnGetIC.Location = new System.Drawing.Point(205, 55);
                this.btnGetIC.Name = "btnGetIC";
                this.btnGetIC.Size = new System.Drawing.Size(41, 23);
                this.btnGetIC.TabIndex = 66;
                this.btnGetIC.Text = "读IC";
                this.btnGetIC.UseVisualStyleBackColor = true;
            }
            // The IC button is enabled only when GReader.VipCardType equals 1. The F1 handler
            // checks this same Enabled flag, so the key and the button are available together.
            btnGetIC.Enabled = (GReader.VipCardType == 1);
            // KeyPreview lets the form's KeyDown handler see F1 even while a child control has
            // focus.
            this.KeyPreview = true;
        }

        /// <summary>
        /// Checks the visible detail rows one at a time and stops at the first problem. It returns
        /// false with retMsg set to the message. intDelRow is the 0-based view index of the row to
        /// offer for deletion, or -1 when the problem cannot be fixed by deleting a row.
        /// </summary>
        private bool CheckDetailRows(ref string retMsg, ref int intDelRow)
        {
            retMsg = string.Empty;
            for (int i = 0; i < dgvDetail.DtSource.DefaultView.Count; i++)
            {
                // Reset on every row, so only the zero-quantity case below returns an index of 0
                // or more; the price, amount and negative-quantity failures return -1.
                intDelRow = -1;
                string itemno = "";
                DataRowView row = dgvDetail.DtSource.DefaultView[i];
                if (string.IsNullOrEmpty(row["item_no"].ToString()))
                {
                    // Deleting a row removes it from DefaultView, so the row after it moves into
                    // position i. The i-- keeps the loop from skipping that row.
                    row.Delete();
                    i--;
                    continue;
                }
                if (SIString.TryDec(row["real_qty"]) == 0)
                {
                    // Example: a zero quantity on the second visible row gives intDelRow 1, while
                    // the message shows the 1-based number 2.
                    intDelRow = i;
                    itemno = row["item_no"].ToString().Trim();
                    retMsg = string.Format(("第{0}行商品[{1}]数量为“0”是否要删除？"), i + 1, itemno);
                    return false;
                }
                if (SIString.TryDec(row["sale_price"]) == 0)
                {
                    retMsg = string.Format("第{0}行的消费价格为0，不能保存！", i + 1);
                    return false;
                }
                // The parameter is read again for every row. Unless "pos_tend_zero" is "1", a row
                // with a non-blank amount of 0 fails the check. Convert.ToDecimal throws on text
                // that is not a number.
                var soreVip = BLL.GCommonBll.GetSysParm("pos_tend_zero") == "1";
                if (soreVip == false && !string.IsNullOrEmpty(row["num1"].ToString().Trim()))
                {
                    decimal topUpAmt = Convert.ToDecimal(row["num1"].ToString().Trim());
                    if (topUpAmt == 0)
                    {
                        retMsg = string.Format("第{0}行的充值金额为0，不能保存！\r\n请到后台[会员管理]->[储值设置]勾选上[允许充值金额为0]", i + 1);
                        return false;
                    }
                }
                retMsg = string.Empty;
                // Unless "pos_tend_count" is "1", a negative recharge quantity fails the check.
                // This check is reached only after the zero-quantity check above, so a quantity of
                // 0 never gets here.
                var storeVip = BLL.GCommonBll.GetSysParm("pos_tend_count") == "1";
                if (storeVip == false && !string.IsNullOrEmpty(row["real_qty"].ToString().Trim()))
                {
                    decimal qty = Convert.ToDecimal(row["real_qty"].ToString().Trim());
                    if (qty < 0)
                    {
                        retMsg = string.Format("第{0}行的充值数量小于0，不能保存！\r\n请到后台[会员管理]->[储值设置]勾选上[允许数量为负]", i + 1);
                        return false;
                    }
                }
            }
            // Runs after the loop, so a grid that held only blank-item rows, all deleted above,
            // also fails with this message.
            if (dgvDetail.DtSource.DefaultView.Count <= 0)
            {
                retMsg = "单据明细不能为空，请输入明细！";
                intDelRow = -1;
                return false;
            }
            return true;
        }
        #endregion
        /// <summary>
        /// Runs before saving. It first deletes blank-item rows. If any row has both a zero
        /// quantity and a zero amount, it offers to delete all such rows at once. It then calls
        /// CheckDetailRows repeatedly until the check passes or the user declines.
        /// </summary>
        protected override bool DetailDataValiad()
        {
            bool zero = false;
            // Walks the rows backwards so that deleting a row does not shift the indexes still to
            // be visited. The scan stops at the first row that has both values at zero, so blank
            // rows above that row are left for CheckDetailRows to remove.
            for (int i = dgvDetail.DtSource.DefaultView.Count - 1; i >= 0; i--)
            {
                DataRowView row = dgvDetail.DtSource.DefaultView[i];
                if (string.IsNullOrEmpty(row["item_no"].ToString()))
                {
                    row.Delete();
                    continue;
                }
                if (SIString.TryDec(row["real_qty"]) == 0 && SIString.TryDec(row["num1"]) == 0)
                {
                    zero = true;
                    break;
                }
            }
            // Commits the deletions, so deleted rows drop out of Rows before the later steps and
            // the save read them.
            AcceptChanges();
            if (zero)
            {
                if (MsgBox.ShowYesNo("有充值数量和充值金额都为0的项目，是否一起删除？") == DialogResult.Yes)
                {
                    for (int i = dgvDetail.DtSource.DefaultView.Count - 1; i >= 0; i--)
                    {
                        DataRowView row = dgvDetail.DtSource.DefaultView[i];
                        if (SIString.TryDec(row["real_qty"]) == 0 && SIString.TryDec(row["num1"]) == 0)
                            dgvDetail.DtSource.DefaultView.Delete(i);
                    }
                    AcceptChanges();
                }
                else
                {
                    // Saying No to deleting the zero rows cancels the save and leaves the rows in
                    // place.
                    return false;
                }
            }
            int intDelRow = 0;
            // Each pass either fails for good, when intDelRow is below 0, or deletes the offered
            // zero-quantity row, recomputes the total and checks again. A sheet with several
            // zero-quantity rows therefore asks once for each row.
            while (!CheckDetailRows(ref _Msg, ref intDelRow))
            {
                if (intDelRow < 0)
                {
                    MsgBox.Show(_Msg);
                    return false;
                }
                if (MsgBox.ShowYesNo(_Msg) == DialogResult.Yes)
                {
                    dgvDetail.DtSource.DefaultView.Delete(intDelRow);
                    txtSheetAmt.Text = ResetAmt().ToString("0.00");
                }
                else
                {
                    return false;
                }
            }
            return true;
        }
        #region 构造函数
        /// <summary>
        /// Opens an existing sheet. _sheetNo is set after the parameterless constructor runs, and
        /// InitSheetMaster later uses it to load the master entity.
        /// </summary>
        public FrmSheetCF(string sheetNo)
            : this()
        {
            _sheetNo = sheetNo;
        }
        #endregion
        #region 覆盖事件
        /// <summary>
        /// Removing the handler before adding it again keeps repeated calls from attaching
        /// ucCardId_ButtonClick more than once.
        /// </summary>
        protected override void InitMasterComponent()
        {
            ucCardId.ButtonClick -= new UControls.UCSearchCodeName.ControlClick(ucCardId_ButtonClick);
            ucCardId.ButtonClick += new UControls.UCSearchCodeName.ControlClick(ucCardId_ButtonClick);
        }
        /// <summary>
        /// Loads the member's project rows into the grid after checking the card. An empty card
        /// shows a warning and still binds whatever GetProjectDataByCardId returns for the empty
        /// id. A card that has any unapproved recharge sheet is refused and the grid is left
        /// unchanged. A card whose stored-value end date has passed is refused and the card field
        /// is cleared.
        /// </summary>
        private void ucCardId_ButtonClick(object sender, EventArgs e)
        {
            if (ucCardId.Value == string.Empty)
            {
                MsgBox.ShowOK("会员卡号不允许为空，请重新输入！");
                dgvDetail.DtSource = _rMTendVipConverMasterBll.GetProjectDataByCardId(ucCardId.Value);
                dgvDetail.DataBind();
                return;
            }
            //判断是否存在未审核的充值单
            int num = _rMTendVipConverMasterBll.CheckNotApprovedSheet(ucCardId.Value);
            if (num > 0)
            {
                MsgBox.Show("此卡存在未审核充值单,请先处理!");
                return;
            }
            //判断是否超储值期
            BLL.RMVipInfoBll vipInfobll = new BLL.RMVipInfoBll();
            t_rm_vip_info reVipInfo = (t_rm_vip_info)vipInfobll.GetEntity(ucCardId.Value);
            // The comparison uses dates only. An end date of today is still accepted, and an end
            // date of yesterday is refused. A member with no record, or with no end date, passes
            // this check.
            if (reVipInfo != null && reVipInfo.sav_end_date.HasValue && reVipInfo.sav_end_date.Value.Date < DateTime.Now.Date)
            {
                MsgBox.ShowOK(string.Format("会员卡：{0} 储值有效期已经过期！储值结束日期：{1}", ucCardId.Value, reVipInfo.sav_end_date.Value.ToShortDateString()));
                ucCardId.Value = string.Empty;
                return;
            }

            dgvDetail.DtSource = _rMTendVipConverMasterBll.GetProjectDataByCardId(ucCardId.Value);
            dgvDetail.DataBind();
        }

        /// <summary>
        /// Hides the detail toolbar items at positions 0, 2 and 4 after the base class has built
        /// the toolbar. These positions depend on the order in which base.LoadDetailListToolBar
        /// adds the items.
        /// </summary>
        protected override void LoadDetailListToolBar()
        {
            base.LoadDetailListToolBar();
            tlDetailList.Items[0].Visible = false;
            tlDetailList.Items[2].Visible = false;
            tlDetailList.Items[4].Visible = false;
        }
        /// <summary>
        /// 定义明细表的列
        /// </summary>
        protected override List<object> SetDetailSheetColumns()
        {
            // The column keys defined here, such as item_no, real_qty, sale_price and num1, are
            // the field names that validation, editing, totals, saving and printing read from
            // dgvDetail.DtSource. num1 holds the recharge amount.
            return new List<object>{               
                new DataColumnParm("item_no", "充值项目")
                , new DataColumnParm("item_name", "充值项目名称", 150, AlignmentMethod.Left)
                , new DataColumnParm("old_qty", "原有次数", 100, AlignmentMethod.Right,true,GlobalFormatType.Qty,PriceGrantType.Disabled,true,true)
                , new DataColumnParm("real_qty", "充值数量", 100, AlignmentMethod.Right,true,GlobalFormatType.Qty,PriceGrantType.Disabled,true,false)
                , new DataColumnParm("sale_price", "消费价格", 100, AlignmentMethod.Right,false,GlobalFormatType.Price,PriceGrantType.POS_Price_Tend)
                , new DataColumnParm("old_amt", "原有金额", 100, AlignmentMethod.Right,true,GlobalFormatType.Amt,PriceGrantType.Disabled,true,true)
                , new DataColumnParm("num1", "充值金额", 100, AlignmentMethod.Right,true,GlobalFormatType.Amt,PriceGrantType.Disabled,true,false)
                , new DataColumnParm("real_operdate", "有效期", 150, AlignmentMethod.Left,false,GlobalFormatType.Date)
                , new DataColumnParm("comments", "备注", 150, AlignmentMethod.Left)
            };
        }

        /// <summary>
        /// Loads the master entity for _sheetNo. If none is found, the sheet is treated as new and
        /// filled with defaults. Otherwise, an approve_flag of "1" makes the sheet Approved, which
        /// gives a read-only grid with full-row selection; any other value leaves the grid editable
        /// with cell selection.
        /// </summary>
        protected override void InitSheetMaster()
        {
            t_rm_tend_vip_conver_master domainModel = _rMTendVipConverMasterBll.GetEntity(_sheetNo) as t_rm_tend_vip_conver_master;

            if (domainModel == null)
                _sheetState = SheetState.AddNew;
            else
            {
                _sheetNo = domainModel.sheet_no;
                _sheetState = domainModel.approve_flag == "1" ? SheetState.Approved : SheetState.NotApprove;
                this._domainModel = domainModel;
            }
            switch (_sheetState)
            {
                // For a new sheet, only this local entity holds the defaults. this._domainModel
                // stays the instance created in the constructor, and GetMasterEntityData creates a
                // fresh entity for new sheets anyway.
                case SheetState.AddNew:
                    domainModel = new t_rm_tend_vip_conver_master();
                    domainModel.trans_no = _transNo.ToString();
                    domainModel.oper_date = System.DateTime.Now;
                    domainModel.oper_id = GOper.OperId;
                    domainModel.pay_way = "RMB";
                    domainModel.sheet_no = string.Empty;
                    domainModel.confirm_man = "";
                    domainModel.work_date = null;
                    domainModel.branch_no = GVar.BranchNo;
                    // The same "9999" default is used in GetMasterEntityData when no salesperson
                    // is chosen.
                    domainModel.sale_man_id = "9999";
                    break;
                case SheetState.NotApprove:
                    dgvDetail.ReadOnly = false;
                    this.dgvDetail.SelectionMode = DataGridViewSelectionMode.CellSelect;
                    break;
                case SheetState.Approved:
                    dgvDetail.ReadOnly = true;
                    this.dgvDetail.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                    break;
            }
            // Called after _sheetState is set, so the control states match the state just worked
            // out.
            SetSheetControlsState();

            if (string.IsNullOrEmpty(domainModel.sheet_no))
            {
                domainModel.sheet_no = string.Empty;
            }

            uctlSheetNo.Value = domainModel.sheet_no;
            uctvOperId.Value = domainModel.oper_id;
            ucCardId.TexBoxObj.Text = domainModel.card_id;
            txtComments.Text = domainModel.comments;
            if (!string.IsNullOrEmpty(domainModel.pay_way))
            {
                ucPayway.RealValue = domainModel.pay_way;
            }

            if (!string.IsNullOrEmpty(domainModel.sale_man_id))
            {
                ucOperId.RealValue = domainModel.sale_man_id;
            }
            uctvOperId.Value = domainModel.oper_id.Trim();
            uctvOperDate.Value = domainModel.oper_date.ToString();
            uctvConfirmMan.Value = SIString.TryStr(domainModel.confirm_man).Trim();
            uctvWorkDate.Value = domainModel.work_date.ToString();
            txtSheetAmt.Text = SIString.TryDec(domainModel.sheet_amt).ToString(GVar.AmountFormat);
            // The card text box has just been filled from the entity, so the detail query uses
            // that sheet's card. A new sheet queries with an empty sheet number.
            dgvDetail.DtSource = _rMTendVipConverMasterBll.GetDataBySheetNoCardID(domainModel.sheet_no.Trim(), ucCardId.Value);
            dgvDetail.DataBind();
            // A new sheet starts with one blank row to type into. Blank-item rows like this are
            // removed again before saving.
            if (_sheetState == SheetState.AddNew)
                base.AddNewRow();
        }
        /// <summary>
        /// 编辑后计算总数&验证数据
        /// </summary>
        public override void dgvDetail_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // A negative row index means a header cell, which has no data row to recompute.
            if (e.RowIndex < 0)
            {
                return;
            }
            DataGridViewColumn datagridviewcolumn = dgvDetail.Columns[e.ColumnIndex];
            DataRowView rowView = (((DataTable)((DataGridView)sender).DataSource).DefaultView[e.RowIndex]);
            _Msg = string.Empty;
            // Each edit needs a member to be chosen first. Without one, the cell is set back to
            // _backUpData and no totals are recomputed.
            if (!MasterDataValiad())
            {
                dgvDetail[e.ColumnIndex, e.RowIndex].Value = _backUpData;
                return;
            }
            decimal basePrice = SIString.TryDec(rowView["sale_price"]);
            decimal currQty = SIString.TryDec(rowView["real_qty"]);
            switch (datagridviewcolumn.Name)
            {
                case "real_qty":
                    // Only a quantity edit recalculates the row amount, as price times quantity.
                    // Example: price 12.5 and quantity 4 set num1 to 50. Editing num1 directly
                    // leaves the quantity alone.
                    dgvDetail["num1", e.RowIndex].Value = basePrice * currQty;
                    break;
                case "comments":
                    {
                        string errormsg = "";
                        string remark = dgvDetail["comments", e.RowIndex].Value.ToString();
                        // When SICommonFun.IsOverChar reports that the remark is over 60, it is
                        // cut to its first 29 characters.
                        if (SICommonFun.IsOverChar(remark, "", 60, ref errormsg))
                        {
                            dgvDetail["comments", e.RowIndex].Value = remark.Substring(0, 29);
                        }
                        break;
                    }
            }
            // The sheet total is rebuilt from every row after any edit, not just adjusted for the
            // edited cell.
            txtSheetAmt.Text = ResetAmt().ToString("0.00");
            _isChange = true;
            dgvDetail.FooterDataRefresh(dgvDetail.DtSource.DefaultView);
            dgvDetail.Refresh();
        }
        /// <summary>
        /// Adds num1 over all rows of the table. Deleted rows are skipped because reading a field
        /// of a deleted DataRow throws an exception. Example: rows of 50 and 30 give 80, which
        /// callers show as "80.00".
        /// </summary>
        private decimal ResetAmt()
        {
            decimal result = 0;
            foreach (DataRow dataRow in dgvDetail.DtSource.Rows)
            {
                if (dataRow.RowState == DataRowState.Deleted)
                    continue;
                decimal row_amt = SIString.TryDec(dataRow["num1"]);
                result += row_amt;
            }
            return result;
        }
        /// <summary>
        /// Calls ucOperId.CheckData first, but only an empty card id makes this method return
        /// false. It is also used as a guard on every cell edit.
        /// </summary>
        protected override bool MasterDataValiad()
        {
            ucOperId.CheckData();
            if (string.IsNullOrEmpty(ucCardId.Value))
            {
                MsgBox.Show("请选择会员！");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds the master entity from the controls. It first ends any open cell edit and accepts
        /// the table's changes, so a value still being typed is included and deleted rows are gone
        /// from Rows.
        /// </summary>
        protected override IEntity GetMasterEntityData()
        {
            dgvDetail.EndEdit();
            dgvDetail.DtSource.AcceptChanges();
            t_rm_tend_vip_conver_master domainModel;
            if (_sheetState == SheetState.AddNew)
            {
                domainModel = new t_rm_tend_vip_conver_master();
            }
            else
            {
                domainModel = (t_rm_tend_vip_conver_master)_domainModel;
            }
            domainModel.trans_no = _transNo.ToString();
            domainModel.branch_no = GVar.BranchNo;
            // An existing flag is kept, so re-saving an approved or unapproved sheet does not
            // reset it; only a missing flag becomes "0".
            if (string.IsNullOrEmpty(domainModel.approve_flag))
            {
                domainModel.approve_flag = "0";
            }
            domainModel.card_id = ucCardId.Value.Trim();
            domainModel.card_no = ucCardId.ObjName.ToString().Trim();
            domainModel.sheet_amt = SIString.TryDec(txtSheetAmt.Text.Trim());
            domainModel.pay_way = ucPayway.Value;
            domainModel.sale_man_id = ucOperId.Value.Trim() == string.Empty ? "9999" : ucOperId.Value;
            // The operator and date are replaced with the current user and time on every save, not
            // only when the sheet is created.
            domainModel.oper_id = GOper.OperId;
            domainModel.oper_date = System.DateTime.Now;
            // This overwrites the value parsed from txtSheetAmt.Text two lines above, so
            // txtSheetAmt.DecValue is what is saved.
            domainModel.sheet_amt = txtSheetAmt.DecValue;
            domainModel.comments = txtComments.Text.Trim();
            return domainModel;
        }

        /// <summary>
        /// Turns each table row with a non-blank item_no into a detail entity carrying the master's
        /// sheet number. It reads Rows without checking RowState, so it relies on the AcceptChanges
        /// in GetMasterEntityData having already dropped deleted rows. Numbers and dates are parsed
        /// through SIString.TryDec and SIString.TryDateTime rather than cast.
        /// </summary>
        protected override List<IEntity> GetDetailEntityData(IEntity masterEntity)
        {
            t_rm_tend_vip_conver_master masterData = (t_rm_tend_vip_conver_master)masterEntity;
            t_rm_tend_vip_conver_detail domainModel;
            List<IEntity> dataSource = new List<IEntity>();
            for (int i = 0; i < dgvDetail.DtSource.Rows.Count; i++)
            {
                if (string.IsNullOrEmpty(dgvDetail.DtSource.Rows[i]["item_no"].ToString()))
                {
                    continue;
                }
                domainModel = new t_rm_tend_vip_conver_detail();
                domainModel.sheet_no = masterData.sheet_no;
                domainModel.flow_id = SIString.TryDec(dgvDetail.DtSource.Rows[i]["flow_id"].ToString());
                domainModel.item_no = dgvDetail.DtSource.Rows[i]["item_no"].ToString();               
                domainModel.real_qty = SIString.TryDec(dgvDetail.DtSource.Rows[i]["real_qty"].ToString()); 
                domainModel.num1 = SIString.TryDec(dgvDetail.DtSource.Rows[i]["num1"].ToString());              
                domainModel.comments = dgvDetail.DtSource.Rows[i]["comments"].ToString();           
                domainModel.sale_price = SIString.TryDec(dgvDetail.DtSource.Rows[i]["sale_price"]);
                domainModel.real_operdate = SIString.TryDateTime(dgvDetail.DtSource.Rows[i]["real_operdate"]); ;
                domainModel.old_qty = SIString.TryDec(dgvDetail.DtSource.Rows[i]["old_qty"]); ;
                domainModel.old_amt = SIString.TryDec(dgvDetail.DtSource.Rows[i]["old_amt"]);
                dataSource.Add(domainModel);
            }
            return dataSource;
        }

        /// <summary>
        /// 设置单据控件状态
        /// </summary>
        protected override void SetSheetControlsState()
        {
            base.SetSheetControlsState();
            tlDetailList.Items["detail_scan"].Visible = false;
            tlDetailList.Items["detail_copy"].Visible = false;
            tlDetailList.Items["detail_getin"].Visible = false;
            tlDetailList.Items["detail_getout"].Visible = false;
        }
        #endregion

        #region 界面方法
        /// <summary>
        /// Puts the card id from GReader.GetCardID into the card field, then runs the same checks
        /// and grid load as the search button by calling its handler directly.
        /// </summary>
        private void btnGetIC_Click(object sender, EventArgs e)
        {
            string memId = GReader.GetCardID();
            ucCardId.Value = memId;
            ucCardId_ButtonClick(null, null);
        }

        /// <summary>
        /// F1 reads an IC card only while btnGetIC is enabled, so the key follows the same rule as
        /// the button.
        /// </summary>
        private void FrmSheetCF_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.F1)
            {
                if (btnGetIC.Enabled)
                { btnGetIC_Click(null, null); }
            }
        }
        #endregion

        #region 打印
        /// <summary>
        /// Builds the receipt as a list of lines: the title, branch, sheet number, approver,
        /// approval date, card, total and salesperson, then one line per detail row when there are
        /// any rows. Each detail line pads the item name to PrintInfo.ItemLen and the quantity,
        /// with two decimals, to PrintInfo.QtyLen, matching the column widths of GetDetailTitle.
        /// </summary>
        protected override List<PrintString> GetPosPrintList()
        {
            List<PrintString> print = new List<PrintString>();
            print.Add(new PrintString("======项目充值======="));
            print.Add(new PrintString("分    店: " + GVar.BranchName + "[" + GVar.BranchNo + "]"));
            print.Add(new PrintString("单 据 号: " + uctlSheetNo.Value.Trim()));
            print.Add(new PrintString("审 核 人: " + uctvConfirmMan.Value.Trim()));
            print.Add(new PrintString("审核日期: " + uctvWorkDate.Value));
            print.Add(new PrintString("会员卡ID: " + ucCardId.Value.Trim()));
            print.Add(new PrintString("充值金额: " + txtSheetAmt.Text.Trim()));
            print.Add(new PrintString("营 业 员: " + ucOperId.ObjName.Trim()));
            if (dgvDetail.DtSource!=null &&dgvDetail.DtSource.Rows.Count > 0)
            {
                GPrinter.GetPosTitle();
                GetDetailTitle(print);
                foreach (DataRow row in dgvDetail.DtSource.Rows)
                {
                    string itemname = SIString.TryStr(row["item_name"]);
                    // The name is cut to PrintInfo.ItemLen before it is aligned, so a long name
                    // cannot push the quantity column out of line.
                    itemname = SIString.GetString(itemname, PrintInfo.ItemLen);
                    string itemname_after = PrintString.PrintStrAlign(itemname, PrintInfo.ItemLen, ContentAlignment.MiddleLeft);
                    string qty_after = PrintString.PrintStrAlign(SIString.TryDec(row["real_qty"]).ToString("0.00"), PrintInfo.QtyLen, ContentAlignment.MiddleLeft);
                    string body = itemname_after + qty_after;
                    print.Add(new PrintString(body));
                }
            }
            //纸张后面空4行
            for (int i = 0; i < 4; i++)
            {
                print.Add(new PrintString("    "));
            }
            return print;
           }
        /// <summary>
        /// Adds a dashed rule PrintInfo.PrtLen characters wide, then the item and quantity headings
        /// padded to the same ItemLen and QtyLen widths as the detail lines, so the columns line
        /// up.
        /// </summary>
        public void GetDetailTitle(List<PrintString> listAllStr)
        {
            listAllStr.Add(new PrintString("".PadLeft(PrintInfo.PrtLen, '-')));
            string bodyTitleStr = string.Empty;
            string index = "充值项目名称";                   
            bodyTitleStr = PrintString.PrintStrAlign(index, PrintInfo.ItemLen, ContentAlignment.MiddleLeft);
            bodyTitleStr += PrintString.PrintStrAlign("数量", PrintInfo.QtyLen, ContentAlignment.MiddleLeft);
            listAllStr.Add(new PrintString(bodyTitleStr));
        }
        #endregion

        #region 窗体设计器生成的代码
        /// <summary>
        /// These fields are created in InitializeComponent. The small-screen block in the
        /// constructor changes their layout after that.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private EVMETOR.Win.Controls.LabelEx lbmeno;
        private EVMETOR.Renbenor.Client.UControls.UCTextLine uctlSheetNo;
        private EVMETOR.Win.Controls.LabelEx lbSheetNo;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtComments;
        private EVMETOR.Win.Controls.LabelEx lbOrderAmt;
        private EVMETOR.FOOD.Client.UControls.UCTextView uctvOperId;
        private EVMETOR.FOOD.Client.UControls.UCTextView uctvWorkDate;
        private EVMETOR.FOOD.Client.UControls.UCTextView uctvConfirmMan;
        private EVMETOR.FOOD.Client.UControls.UCTextView uctvOperDate;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtSheetAmt;
        private EVMETOR.FOOD.Client.UControls.UCSearchCodeName ucCardId;
        private EVMETOR.FOOD.Client.UControls.UCSearchCodeName ucOperId;
        private EVMETOR.FOOD.Client.UControls.UCSearchCodeName ucPayway;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnGetIC;

        /// <summary>
        /// Disposes the component container only when called with disposing true, then lets the
        /// base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the master-panel controls and lays them out for screens larger than 800x600. It
        /// also attaches the IC button's Click handler and the form's KeyDown handler. It must run
        /// before the constructor's small-screen block, which moves these same controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lbmeno = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.uctlSheetNo = new EVMETOR.Renbenor.Client.UControls.UCTextLine();
            this.lbSheetNo = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtComments = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.lbOrderAmt = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.uctvOperId = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.uctvOperDate = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.uctvConfirmMan = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.uctvWorkDate = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.txtSheetAmt = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.ucCardId = new EVMETOR.FOOD.Client.UControls.UCSearchCodeName();
            this.ucOperId = new EVMETOR.FOOD.Client.UControls.UCSearchCodeName();
            this.ucPayway = new EVMETOR.FOOD.Client.UControls.UCSearchCodeName();
            this.btnGetIC = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.pnlContent.SuspendLayout();
            this.pnlMasterInfo.SuspendLayout();
            this.SuspendLayout();
            // pnlContent
            this.pnlContent.Size = new System.Drawing.Size(1014, 627);
            // pnlMasterInfo
            this.pnlMasterInfo.Controls.Add(this.btnGetIC);
            this.pnlMasterInfo.Controls.Add(this.ucPayway);
            this.pnlMasterInfo.Controls.Add(this.ucOperId);
            this.pnlMasterInfo.Controls.Add(this.lbOrderAmt);
            this.pnlMasterInfo.Controls.Add(this.txtSheetAmt);
            this.pnlMasterInfo.Controls.Add(this.txtComments);
            this.pnlMasterInfo.Controls.Add(this.uctvWorkDate);
            this.pnlMasterInfo.Controls.Add(this.uctvConfirmMan);
            this.pnlMasterInfo.Controls.Add(this.ucCardId);
            this.pnlMasterInfo.Controls.Add(this.uctvOperDate);
            this.pnlMasterInfo.Controls.Add(this.uctvOperId);
            this.pnlMasterInfo.Controls.Add(this.lbmeno);
            this.pnlMasterInfo.Controls.Add(this.uctlSheetNo);
            this.pnlMasterInfo.Controls.Add(this.lbSheetNo);
            this.pnlMasterInfo.Size = new System.Drawing.Size(998, 137);
            this.pnlMasterInfo.Controls.SetChildIndex(this.lbSheetNo, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctlSheetNo, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.lbmeno, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctvOperId, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctvOperDate, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.ucCardId, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctvConfirmMan, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctvWorkDate, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.txtComments, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.txtSheetAmt, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.lbOrderAmt, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.ucOperId, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.ucPayway, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.btnGetIC, 0);
            // pnlTop
            this.pnlTop.Size = new System.Drawing.Size(1014, 69);
            // pnlFooter
            this.pnlFooter.Size = new System.Drawing.Size(1014, 24);
            // lbmeno
            this.lbmeno.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbmeno.AutoSize = true;
            this.lbmeno.BackColor = System.Drawing.Color.Transparent;
            this.lbmeno.Location = new System.Drawing.Point(9, 112);
            this.lbmeno.Name = "lbmeno";
            this.lbmeno.Size = new System.Drawing.Size(59, 12);
            this.lbmeno.TabIndex = 49;
            this.lbmeno.Text = "备    注:";
            this.lbmeno.UserProperty = "";
            // uctlSheetNo
            this.uctlSheetNo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.uctlSheetNo.CtlWidth = 635;
            this.uctlSheetNo.isReadOnly = true;
            this.uctlSheetNo.Location = new System.Drawing.Point(64, 27);
            this.uctlSheetNo.Name = "uctlSheetNo";
            this.uctlSheetNo.Size = new System.Drawing.Size(641, 22);
            this.uctlSheetNo.TabIndex = 1;
            this.uctlSheetNo.TextFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uctlSheetNo.Value = "";
            // lbSheetNo
            this.lbSheetNo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbSheetNo.AutoSize = true;
            this.lbSheetNo.BackColor = System.Drawing.Color.Transparent;
            this.lbSheetNo.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbSheetNo.Location = new System.Drawing.Point(5, 32);
            this.lbSheetNo.Name = "lbSheetNo";
            this.lbSheetNo.Size = new System.Drawing.Size(65, 12);
            this.lbSheetNo.TabIndex = 43;
            this.lbSheetNo.Text = "单 据 号:";
            this.lbSheetNo.UserProperty = "";
            // txtComments
            this.txtComments.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtComments.ByteCount = 60;
            this.txtComments.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtComments.Location = new System.Drawing.Point(69, 108);
            this.txtComments.MaxLength = 30;
            this.txtComments.Multiline = true;
            this.txtComments.Name = "txtComments";
            this.txtComments.Size = new System.Drawing.Size(635, 21);
            this.txtComments.TabIndex = 8;
            this.txtComments.Tag = "备注";
            // lbOrderAmt
            this.lbOrderAmt.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbOrderAmt.AutoSize = true;
            this.lbOrderAmt.BackColor = System.Drawing.Color.Transparent;
            this.lbOrderAmt.Location = new System.Drawing.Point(343, 60);
            this.lbOrderAmt.Name = "lbOrderAmt";
            this.lbOrderAmt.Size = new System.Drawing.Size(59, 12);
            this.lbOrderAmt.TabIndex = 56;
            this.lbOrderAmt.Text = "充值金额:";
            this.lbOrderAmt.UserProperty = "";
            // uctvOperId
            this.uctvOperId.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.uctvOperId.ByteCount = 20000;
            this.uctvOperId.CtlWidth = 120;
            this.uctvOperId.isReadOnly = true;
            this.uctvOperId.Location = new System.Drawing.Point(736, 28);
            this.uctvOperId.Name = "uctvOperId";
            this.uctvOperId.PasswordChar = '\0';
            this.uctvOperId.Size = new System.Drawing.Size(200, 30);
            this.uctvOperId.TabIndex = 60;
            this.uctvOperId.TextType = 5;
            this.uctvOperId.Title = "制 单 人:";
            this.uctvOperId.txtEnabled = true;
            this.uctvOperId.Value = "";
            // uctvOperDate
            this.uctvOperDate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.uctvOperDate.ByteCount = 20000;
            this.uctvOperDate.CtlWidth = 120;
            this.uctvOperDate.isReadOnly = true;
            this.uctvOperDate.Location = new System.Drawing.Point(736, 54);
            this.uctvOperDate.Name = "uctvOperDate";
            this.uctvOperDate.PasswordChar = '\0';
            this.uctvOperDate.Size = new System.Drawing.Size(200, 30);
            this.uctvOperDate.TabIndex = 61;
            this.uctvOperDate.TextType = 5;
            this.uctvOperDate.Title = "制单日期:";
            this.uctvOperDate.txtEnabled = true;
            this.uctvOperDate.Value = "";
            // uctvConfirmMan
            this.uctvConfirmMan.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.uctvConfirmMan.ByteCount = 20000;
            this.uctvConfirmMan.CtlWidth = 120;
            this.uctvConfirmMan.isReadOnly = true;
            this.uctvConfirmMan.Location = new System.Drawing.Point(736, 80);
            this.uctvConfirmMan.Name = "uctvConfirmMan";
            this.uctvConfirmMan.PasswordChar = '\0';
            this.uctvConfirmMan.Size = new System.Drawing.Size(200, 30);
            this.uctvConfirmMan.TabIndex = 62;
            this.uctvConfirmMan.TextType = 5;
            this.uctvConfirmMan.Title = "审 核 人:";
            this.uctvConfirmMan.txtEnabled = true;
            this.uctvConfirmMan.Value = "";
            // uctvWorkDate
            this.uctvWorkDate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.uctvWorkDate.ByteCount = 20000;
            this.uctvWorkDate.CtlWidth = 120;
            this.uctvWorkDate.isReadOnly = true;
            this.uctvWorkDate.Location = new System.Drawing.Point(736, 107);
            this.uctvWorkDate.Name = "uctvWorkDate";
            this.uctvWorkDate.PasswordChar = '\0';
            this.uctvWorkDate.Size = new System.Drawing.Size(200, 26);
            this.uctvWorkDate.TabIndex = 63;
            this.uctvWorkDate.TextType = 5;
            this.uctvWorkDate.Title = "审核日期:";
            this.uctvWorkDate.txtEnabled = true;
            this.uctvWorkDate.Value = "";
            // txtSheetAmt
            this.txtSheetAmt.Enabled = false;
            this.txtSheetAmt.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtSheetAmt.Location = new System.Drawing.Point(403, 56);
            this.txtSheetAmt.Name = "txtSheetAmt";
            this.txtSheetAmt.Size = new System.Drawing.Size(300, 21);
            this.txtSheetAmt.TabIndex = 7;
            this.txtSheetAmt.TextType = 5;
            // ucCardId
            this.ucCardId.Ctl1Width = 170;
            this.ucCardId.Ctl2Width = 0;
            this.ucCardId.isButtonEnable = true;
            this.ucCardId.isEnable = false;
            this.ucCardId.IsValidate = false;
            this.ucCardId.Location = new System.Drawing.Point(6, 55);
            this.ucCardId.Name = "ucCardId";
            this.ucCardId.ObjName = "";
            this.ucCardId.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.VIP;
            this.ucCardId.Size = new System.Drawing.Size(270, 23);
            this.ucCardId.TabIndex = 2;
            this.ucCardId.Title = "会 员 ID:";
            this.ucCardId.Value = "";
            // ucOperId
            this.ucOperId.Ctl1Width = 100;
            this.ucOperId.Ctl2Width = 110;
            this.ucOperId.isButtonEnable = true;
            this.ucOperId.isEnable = true;
            this.ucOperId.IsValidate = false;
            this.ucOperId.Location = new System.Drawing.Point(6, 82);
            this.ucOperId.Name = "ucOperId";
            this.ucOperId.ObjName = "";
            this.ucOperId.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.RMOP;
            this.ucOperId.Size = new System.Drawing.Size(321, 23);
            this.ucOperId.TabIndex = 64;
            this.ucOperId.Title = "营 业 员:";
            this.ucOperId.Value = "";
            // ucPayway
            this.ucPayway.Ctl1Width = 100;
            this.ucPayway.Ctl2Width = 160;
            this.ucPayway.isButtonEnable = true;
            this.ucPayway.isEnable = true;
            this.ucPayway.IsValidate = false;
            this.ucPayway.Location = new System.Drawing.Point(340, 81);
            this.ucPayway.Name = "ucPayway";
            this.ucPayway.ObjName = "";
            this.ucPayway.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.FK;
            this.ucPayway.Size = new System.Drawing.Size(370, 23);
            this.ucPayway.TabIndex = 65;
            this.ucPayway.Title = "付款方式:";
            this.ucPayway.Value = "";
            // btnGetIC
            this.btnGetIC.ForeColor = System.Drawing.Color.Transparent;
            this.btnGetIC.Location = new System.Drawing.Point(279, 55);
            this.btnGetIC.Name = "btnGetIC";
            this.btnGetIC.Size = new System.Drawing.Size(41, 23);
            this.btnGetIC.TabIndex = 66;
            this.btnGetIC.Text = "读IC";
            this.btnGetIC.UseVisualStyleBackColor = true;
            this.btnGetIC.Click += new System.EventHandler(this.btnGetIC_Click);
            // FrmSheetCF
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1014, 720);
            this.Name = "FrmSheetCF";
            this.Text = "储值卡项目充值";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmSheetCF_KeyDown);
            this.pnlContent.ResumeLayout(false);
            this.pnlContent.PerformLayout();
            this.pnlMasterInfo.ResumeLayout(false);
            this.pnlMasterInfo.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
