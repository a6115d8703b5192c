/*
 * Handles a stored-value card item top-up sheet. The constructor wires the sheet type, domain
 * model and BLL into the FrmSheet base. InitSheetMaster then loads or creates the master entity,
 * fills the header controls and binds dgvDetail. Choosing a card, by its button or the IC reader,
 * checks it and loads its item rows into the grid. Each cell edit revalidates the master,
 * recomputes the row amount and refreshes txtSheetAmt. On save, MasterDataValiad and
 * DetailDataValiad prune and check the rows before GetMasterEntityData and GetDetailEntityData
 * build the entities, and GetPosPrintList builds the receipt from the same controls and grid
 * table.
 */
using System;
using PrintString = EVMETOR.Hardware.Printer.PrintString;
using t_rm_tend_vip_conver_detail = EVMETOR.FOOD.Model.t_rm_tend_vip_conver_detail;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using log4net;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Device;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Client.UControls;

namespace EVMETOR.Renbenor.Client.Modules
{
    /// <summary>
    /// 储值卡项目充值
    /// </summary>
    public partial class FrmSheetCF : FrmSheet
    {
        /// <summary>
        /// The constructor also assigns this instance to _baseSheetBll, so the base-class sheet
        /// operations and this form's card queries share one BLL object.
        /// </summary>
        RMTendVipConverMasterBll _rMTendVipConverMasterBll = new RMTendVipConverMasterBll();
        private BDItemInfoBll _itemInfoBll = new BDItemInfoBll();
        private BDSupcustInfoBll _supcustInfoBll = new BDSupcustInfoBll();
        private Dictionary<string, string> _dicSys = new Dictionary<string, string>();
        public FrmSheetCF()
        {
            // This transaction code is written into trans_no by both InitSheetMaster and
            // GetMasterEntityData.
            this._transNo = SheetTransNo.CF;
            this._domainModel = new t_rm_tend_vip_conver_master();
            this._baseSheetBll = _rMTendVipConverMasterBll;
            // btnGetIC is created inside InitializeComponent, so this call must come before the
            // button's Enabled state is set.
            InitializeComponent();
            // The read-IC button is enabled only when GReader.VipCardType equals 1. The F1 handler
            // checks this same Enabled flag, so the key is disabled too.
            btnGetIC.Enabled = Client.Common.GReader.VipCardType == 1;
            // KeyPreview sends key presses to FrmSheetCF_KeyDown before the focused child control
            // sees them, so F1 works from any field.
            KeyPreview = true;
        }

        /// <summary>
        /// 检查明细数据
        /// </summary>
        /// <param name="retMsg"></param>
        /// <returns></returns>
        private bool CheckDetailRows(ref string retMsg, ref int intDelRow)
        {

            retMsg = string.Empty;
            // Walks the grid's DefaultView in display order and returns false at the first row
            // that fails, with retMsg set. Only the zero-quantity case puts a row index in
            // intDelRow; every other failure leaves it -1, so DetailDataValiad shows the message
            // instead of offering a delete.
            for (int i = 0; i < dgvDetail.DtSource.DefaultView.Count; i++)
            {
                // Reset on each row, so a later failure of another kind does not report an earlier
                // row's index.
                intDelRow = -1;
                string item_no = "";
                DataRowView dr = dgvDetail.DtSource.DefaultView[i];
                if (string.IsNullOrEmpty(dr["item_no"].ToString()))
                {
                    // Deleting through the view shifts later rows up by one, so i is stepped back
                    // to revisit the same index. Example: with rows 0, 1 and 2 and row 1 blank,
                    // old row 2 becomes index 1, and i-- followed by i++ lands on 1 again.
                    dr.Delete();
                    i--;
                    continue;
                }
                // Quantity is checked before price, so a row with both at zero gets the delete
                // question, not the price message. Row numbers in messages are 1-based (i + 1).
                if (SIString.TryDec(dr["real_qty"]) == 0)
                {
                    intDelRow = i;
                    item_no = dr["item_no"].ToString().Trim();
                    retMsg = string.Format("第{0}行商品[{1}]数量为“0”是否要删除？", (i + 1), item_no);
                    return false;
                }

                // This failure leaves intDelRow at -1, so the caller only shows the message and
                // stops validation.
                if (SIString.TryDec(dr["sale_price"]) == 0)
                {
                    retMsg = string.Format("第{0}行的消费价格为0，不能保存！", (i + 1));
                    return false;
                }
                // The parameter is read again for every row. Only the value "1" allows a zero
                // top-up amount. A blank num1 skips the check.
                var IstendZero = GCommonBll.GetSysParm("pos_tend_zero") == "1" ? true : false;
                if (!IstendZero)
                {
                    if (string.IsNullOrEmpty(dr["num1"].ToString().Trim()) == false)
                    {
                        var topUpAmount = Convert.ToDecimal(dr["num1"].ToString().Trim());
                        if (topUpAmount == 0)
                        {
                            retMsg = string.Format("第{0}行的充值金额为0，不能保存！\r\n请到后台[会员管理]->[储值设置]勾选上[允许充值金额为0]", (i + 1));
                            return false;
                        }
                    }
                }
                retMsg = string.Empty;
                // Likewise, negative quantities are rejected unless pos_tend_count is "1".
                var Istendcount = GCommonBll.GetSysParm("pos_tend_count") == "1" ? true : false;
                if (!Istendcount)
                {//不允许负数
                    if (string.IsNullOrEmpty(dr["real_qty"].ToString().Trim()) == false)
                    {
                        var real_qty = Convert.ToDecimal(dr["real_qty"].ToString().Trim());
                        if (real_qty < 0)
                        {
                            retMsg = string.Format("第{0}行的充值数量小于0，不能保存！\r\n请到后台[会员管理]->[储值设置]勾选上[允许数量为负]", (i + 1));
                            return false;
                        }
                    }
                }
            }
            // Checked after the loop. If every row was blank and deleted above, the empty-detail
            // message is returned instead of true.
            if (dgvDetail.DtSource.DefaultView.Count <= 0)
            {
                retMsg = "单据明细不能为空，请输入明细！";
                intDelRow = -1;
                return false;
            }
            return true;
        }
        /// <summary>
        /// 明细数据验证
        /// </summary>
        /// <returns></returns>
        protected override bool DetailDataValiad()
        {
            bool IsRealQty = false;
            int i;
            //先循环查删充值数量和金额为0的数据
            for (i = dgvDetail.DtSource.DefaultView.Count - 1; i >= 0; i--)
            {
                DataRowView dr = dgvDetail.DtSource.DefaultView[i];
                if (string.IsNullOrEmpty(dr["item_no"].ToString()))
                {
                    dr.Delete();
                    continue;
                }
                if (SIString.TryDec(dr["real_qty"]) == 0 && SIString.TryDec(dr["num1"]) == 0)
                {
                    IsRealQty = true;
                    break;
                }
            }
            this.AcceptChanges();
            if (IsRealQty)
            {
                // Answering No aborts validation. Yes removes every row with both values zero,
                // again walking backwards for the same index reason.
                if (MsgBox.ShowYesNo("有充值数量和充值金额都为0的项目，是否一起删除？") == DialogResult.Yes)
                {
                    for (i = dgvDetail.DtSource.DefaultView.Count - 1; i >= 0; i--)
                    {
                        DataRowView dr = dgvDetail.DtSource.DefaultView[i];
                        if (SIString.TryDec(dr["real_qty"]) == 0 && SIString.TryDec(dr["num1"]) == 0)
                        {
                            dgvDetail.DtSource.DefaultView.Delete(i);

                        }
                    }
                    this.AcceptChanges();

                }
                else
                    return false;
            }
            int dr2 = 0;//检查明细数据
            // Repeats until every row passes. Each Yes deletes the flagged zero-quantity row,
            // refreshes the total and re-runs the full check from the top. A failure with index
            // -1, or a No answer, returns false. The message travels through the shared _Msg
            // field.
            while (!CheckDetailRows(ref _Msg, ref dr2))
            {
                if (dr2 < 0)
                {
                    MsgBox.Show(_Msg);
                    return false;

                }
                if (MsgBox.ShowYesNo(_Msg) == DialogResult.Yes)
                {
                    dgvDetail.DtSource.DefaultView.Delete(dr2);
                    // Keeps the header total in step with the rows left after the deletion.
                    txtSheetAmt.Text = ResetAmt().ToString("0.00");
                }
                else
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Chains to the default constructor, then stores the sheet number that InitSheetMaster
        /// uses to load the sheet. An unknown number leaves the form in the New state.
        /// </summary>
        public FrmSheetCF(string sheetNo)
            : this()
        {
            _sheetNo = sheetNo;
        }

        protected override void InitMasterComponent()
        {
            // Detaching before attaching keeps the handler from running twice if
            // InitMasterComponent is called more than once.
            ucCardId.ButtonClick -= ucCardId_ButtonClick;
            ucCardId.ButtonClick += new UCSearchCodeName.ControlClick(ucCardId_ButtonClick);
        }
        void ucCardId_ButtonClick(object sender, EventArgs e)
        {
            // A card is refused when CheckNotApprovedSheet reports a positive count for it, so
            // each card has at most one pending top-up sheet opened through this path.
            int intcoun = _rMTendVipConverMasterBll.CheckNotApprovedSheet(ucCardId.Value);
            if (intcoun > 0)
            {
                MsgBox.Show("此卡存在未审核充值单,请先处理!");
                return;
            }
            RMVipInfoBll _vipInfoBll = new RMVipInfoBll();

            t_rm_vip_info model = (t_rm_vip_info)_vipInfoBll.GetEntity(ucCardId.Value);
            // Compares dates only, so a card whose storage end date is today still passes. A
            // missing record or an empty end date also passes. An expired card clears the card
            // field and leaves the grid as it was.
            if (model != null && model.sav_end_date.HasValue && model.sav_end_date.Value.Date < System.DateTime.Now.Date)
            {
                MsgBox.ShowOK(string.Format("会员卡：{0} 储值有效期已经过期！储值结束日期：{1}", ucCardId.Value, model.sav_end_date.Value.ToShortDateString()));
                ucCardId.Value = string.Empty;
                return;
            }
            // Replaces the whole grid source with the card's item data, discarding any rows
            // already entered.
            this.dgvDetail.DataSource = _rMTendVipConverMasterBll.GetProjectDataByCardId(ucCardId.Value);
        }
        protected override void LoadDetailListToolBar()
        {
            base.LoadDetailListToolBar();
            tlDetailList.Items[0].Visible = false; //不显示查询项目
            tlDetailList.Items[2].Visible = false; //不显示删除行
            tlDetailList.Items[4].Visible = false; //不显示查看商品

        }
        /// <summary>
        /// num1 is the top-up amount column. ResetAmt sums it, and editing real_qty recomputes it
        /// from sale_price.
        /// </summary>
        protected override List<DataColumnParm> SetDetailSheetColumns()
        {
            return new List<DataColumnParm> {
                new DataColumnParm("item_no","充值项目"),
                new DataColumnParm("item_name","充值项目名称",150, AlignmentMethod.Left),
                new DataColumnParm("old_qty","原有次数",100,AlignmentMethod.Right,true,GlobalFormatType.QTY_FORMAT,PriceGrantType.None,true,true),
                new DataColumnParm("real_qty","充值数量",100,AlignmentMethod.Right,true,GlobalFormatType.QTY_FORMAT,PriceGrantType.None,true,false),
                new DataColumnParm("sale_price","消费价格",100,AlignmentMethod.Right,false,GlobalFormatType.MONEY_COMMON,PriceGrantType.TrdPrc),
                new DataColumnParm("old_amt","原有金额",100,AlignmentMethod.Right,true,GlobalFormatType.MONEY_COMMON_SHORT,PriceGrantType.None,true,true),
                new DataColumnParm("num1","充值金额",100,AlignmentMethod.Right,true,GlobalFormatType.MONEY_COMMON_SHORT,PriceGrantType.None,true,false),
                new DataColumnParm("begin_date","开始有效期",150,AlignmentMethod.Left,false,GlobalFormatType.DATETIME),
                new DataColumnParm("real_operdate","结束有效期",150,AlignmentMethod.Left,false,GlobalFormatType.DATETIME),
                new DataColumnParm("comments","备注",150,AlignmentMethod.Left,false)
            };
        }

        protected override void InitSheetMaster()
        {
            // A null result, such as an unknown sheet number, means a new sheet. A loaded sheet is
            // Approved when approve_flag is "1" and Editing otherwise.
            var model = _rMTendVipConverMasterBll.GetEntity(_sheetNo) as t_rm_tend_vip_conver_master;
            if (model == null)
            {
                _sheetState = SheetState.New;
            }
            else
            {
                this._sheetNo = model.sheet_no;
                _sheetState = model.approve_flag == "1" ? SheetState.Approved : SheetState.Editing;
                this._domainModel = model;
            }
            switch (this._sheetState)
            {
                case SheetState.New:
                    // For a new sheet, this default entity only fills the controls and is not
                    // stored in _domainModel; GetMasterEntityData creates its own entity for New
                    // sheets.
                    model = new t_rm_tend_vip_conver_master();
                    model.trans_no = this._transNo.ToString();
                    model.oper_date = DateTime.Now;
                    model.oper_id = GOper.OperId;
                    model.sheet_no = string.Empty;
                    model.confirm_man = "";
                    model.work_date = null;
                    model.branch_no = GVar.BranchNo;
                    // The same default that GetMasterEntityData writes when no sales clerk is
                    // chosen.
                    model.sale_man_id = "9999";
                    break;
                case SheetState.Editing:
                    dgvDetail.ReadOnly = false;
                    dgvDetail.SelectionMode = DataGridViewSelectionMode.CellSelect;
                    break;
                case SheetState.Approved:
                    dgvDetail.ReadOnly = true;
                    dgvDetail.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                    break;

            }
            // Runs only after _sheetState has been decided, since the toolbar and controls state
            // follows it.
            SetSheetControlsState();
            if (string.IsNullOrEmpty(model.sheet_no))
            {
                model.sheet_no = string.Empty;
            }
            uctlSheetNo.Value = model.sheet_no;
            uctvOperId.Value = model.oper_id;
            ucCardId.TexBoxObj.Text = model.card_id;
            txtComments.Text = model.comments;
            if (!string.IsNullOrEmpty(model.sale_man_id))
            {
                ucOperId.RealValue = model.sale_man_id;
            }
            uctvOperId.Value = model.oper_id.Trim();
            uctvOperDate.Value = model.oper_date.ToString();
            uctvConfirmMan.Value = SIString.TryStr(model.confirm_man).Trim();
            // work_date is null for a new sheet, and ToString on an empty nullable gives an empty
            // string rather than throwing.
            uctvWorkDate.Value = model.work_date.ToString();

            txtSheetAmt.Text = SIString.TryDec(model.sheet_amt).ToString(GVar.AmountFormat);

            // For a new sheet, the sheet number passed here is empty.
            dgvDetail.DataSource = _rMTendVipConverMasterBll.GetDataBySheetNoCardID(model.sheet_no.Trim(), ucCardId.Value);
            if (this._sheetState == SheetState.New)
            {
                // New sheets start with a blank entry row. Rows with no item_no are dropped by
                // validation and skipped by GetDetailEntityData.
                this.AddNewRow();

            }
        }
        public override void dgvDetail_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            {
                // Ignores edits reported for the header row.
                if (e.RowIndex < 0)
                    return;
                DataGridViewColumn col = dgvDetail.Columns[e.ColumnIndex];
                DataRowView dr = (DataRowView)((DataTable)((DataGridView)sender).DataSource).DefaultView[e.RowIndex];
                _Msg = string.Empty;
                // Every cell edit re-runs the master check. While no member card is chosen, the
                // cell reverts to _backUpData and nothing is recalculated.
                if (MasterDataValiad() == false)
                {
                    dgvDetail[e.ColumnIndex, e.RowIndex].Value = _backUpData;
                    return;
                }

                decimal sale_price = SIString.TryDec(dr["sale_price"]);
                decimal real_qty = SIString.TryDec(dr["real_qty"]);


                switch (col.Name)
                {
                    // Editing the quantity overwrites the amount. Example: price 25.00 × quantity
                    // 4 gives num1 100.00. Editing num1 directly leaves the quantity unchanged.
                    case "real_qty":
                        // 计算金额
                        dgvDetail["num1", e.RowIndex].Value = sale_price * real_qty;
                        break;
                    case "comments"://当备注输入位数超出数据库时，截取前29位
                        string str = "";
                        string v_comments = dgvDetail["comments", e.RowIndex].Value.ToString();
                        // The 60 passed here matches the ByteCount set on txtComments in the
                        // designer.
                        if (SICommonFun.IsOverChar(v_comments, "", 60, ref str))
                        {
                            dgvDetail["comments", e.RowIndex].Value = v_comments.Substring(0, 29);
                        }
                        break;
                }

                //重新计算金额 
                txtSheetAmt.Text = ResetAmt().ToString("0.00");

                // Marks the sheet as changed after any edit that passed the master check.
                _isChange = true;
                dgvDetail.RecalculateSummary();
                dgvDetail.Refresh();



            }
        }
        /// <summary>
        /// 重新计算单据金额
        /// </summary>
        private decimal ResetAmt()
        {
            // Adds num1 over the table's rows, not the view, and skips rows in the Deleted state,
            // whose current values cannot be read. Example: amounts 100.00 and 50.00 give 150.00.
            decimal d = 0;

            foreach (DataRow dr in dgvDetail.DtSource.Rows)
            {
                if (dr.RowState == DataRowState.Deleted)
                    continue;
                decimal v = SIString.TryDec(dr["num1"]);
                d += v;
            }

            return d;
        }
        /// <summary>
        /// 储值单主表数据验证
        /// </summary>
        /// <returns></returns>
        protected override bool MasterDataValiad()
        {
            // Runs the sales clerk control's own check, but only an empty member card makes this
            // method return false.
            ucOperId.CheckData();
            if (string.IsNullOrEmpty(ucCardId.Value))
            {
                MsgBox.Show("请选择会员！");
                return false;
            }
            return true;
        }
        /// <summary>
        /// 生成主表实体数据
        /// </summary>
        /// <returns></returns>
        protected override IEntity GetMasterEntityData()
        {
            // EndEdit commits the cell being edited, and AcceptChanges drops rows deleted through
            // the view, so GetDetailEntityData later reads only live rows from Rows.
            this.dgvDetail.EndEdit();
            dgvDetail.DtSource.AcceptChanges();
            t_rm_tend_vip_conver_master masterEntity;
            // Existing sheets reuse the loaded entity, so fields not set below keep their loaded
            // values.
            if (_sheetState == SheetState.New)
            {
                masterEntity = new t_rm_tend_vip_conver_master();

            }
            else
            {
                masterEntity = (t_rm_tend_vip_conver_master)this._domainModel;
            }
            masterEntity.trans_no = this._transNo.ToString();
            masterEntity.branch_no = GVar.BranchNo;
            // Keeps an existing approval flag and sets "0" only when none is present.
            if (string.IsNullOrEmpty(masterEntity.approve_flag))
            {
                masterEntity.approve_flag = "0";
            }
            masterEntity.card_id = ucCardId.Value.Trim();
            masterEntity.card_no = ucCardId.ObjName.ToString().Trim();
            masterEntity.sheet_amt = SIString.TryDec(txtSheetAmt.Text.Trim());
            // An empty sales clerk falls back to "9999", matching InitSheetMaster.
            if (ucOperId.Value.Trim() == string.Empty)
            {
                masterEntity.sale_man_id = "9999";

            }
            else
            {
                masterEntity.sale_man_id = ucOperId.Value;

            }
            // The operator and date are overwritten with the current user and time on every save,
            // not only on creation.
            masterEntity.oper_id = GOper.OperId;
            masterEntity.oper_date = DateTime.Now;
            // This second assignment is the one that stands, using the text box's own decimal
            // value.
            masterEntity.sheet_amt = txtSheetAmt.DecValue;//单据金额
            masterEntity.comments = txtComments.Text.Trim();
            return masterEntity;
        }
        /// <summary>
        /// 生成单据明细数据
        /// </summary>
        /// <param name="masterEntity"></param>
        /// <returns></returns>
        protected override List<IEntity> GetDetailEntityData(IEntity masterEntity)
        {
            t_rm_tend_vip_conver_master model = (t_rm_tend_vip_conver_master)masterEntity;
            List<IEntity> listDetailModel = new List<IEntity>();
            {

                t_rm_tend_vip_conver_detail model2;
                // Reads the table's Rows, already committed by GetMasterEntityData. Rows with an
                // empty item_no are skipped, and every detail takes the master's sheet number.
                for (int i = 0; i < dgvDetail.DtSource.Rows.Count; i++)
                {
                    if (string.IsNullOrEmpty(dgvDetail.DtSource.Rows[i]["item_no"].ToString()) == false)
                    {
                        model2 = new t_rm_tend_vip_conver_detail
                        {
                            sheet_no = model.sheet_no, //单据编号
                            flow_id = SIString.TryDec(dgvDetail.DtSource.Rows[i]["flow_id"].ToString()),//流水号
                            item_no = dgvDetail.DtSource.Rows[i]["item_no"].ToString(),
                            real_qty = SIString.TryDec(dgvDetail.DtSource.Rows[i]["real_qty"].ToString()),
                            num1 = SIString.TryDec(dgvDetail.DtSource.Rows[i]["num1"].ToString()),
                            comments = dgvDetail.DtSource.Rows[i]["comments"].ToString(),//备注
                            sale_price = SIString.TryDec(dgvDetail.DtSource.Rows[i]["sale_price"]),
                            real_operdate = SIString.TryDateTime(dgvDetail.DtSource.Rows[i]["real_operdate"]),
                            begin_date = SIString.TryDateTime(dgvDetail.DtSource.Rows[i]["begin_date"]),
                            old_qty = SIString.TryDec(dgvDetail.DtSource.Rows[i]["old_qty"]),//原次数
                            old_amt = SIString.TryDec(dgvDetail.DtSource.Rows[i]["old_amt"])//原金额
                        };
                        listDetailModel.Add((IEntity)model2);
                    }
                }
            }
            return listDetailModel;
        }
        protected override void SetSheetControlsState()
        {
            base.SetSheetControlsState();
            // These toolbar items are hidden by name after the base method sets the state, so the
            // base cannot show them again.
            tlDetailList.Items["detail_scan"].Visible = false;
            tlDetailList.Items["detail_copy"].Visible = false;//复制上一行
            tlDetailList.Items["detail_getin"].Visible = false;
            tlDetailList.Items["detail_getout"].Visible = false;
        }

        private void btnGetIC_Click(object sender, EventArgs e)
        {
            // The reader's card ID goes through the same handler as the card button, so the
            // unapproved-sheet and expiry checks also apply to IC reads.
            string reaultStr = Client.Common.GReader.GetCardID();
            ucCardId.Value = reaultStr;
            ucCardId_ButtonClick(null, null);
        }

        private void FrmSheetCF_KeyDown(object sender, KeyEventArgs e)
        {
            // F1 reads the card only while the button is enabled.
            if (e.KeyData == Keys.F1)
                if (btnGetIC.Enabled)
                    btnGetIC_Click(null, null);
        }

        /// <summary>
        /// Builds the receipt in a fixed order: header lines from the current control values, a
        /// column title and one line per grid row when there are rows, then four blank lines at the
        /// end.
        /// </summary>
        protected override List<PrintString> GetPosPrintList()
        {
            var result = new List<PrintString>();
            result.Add(new PrintString("======项目充值======="));
            result.Add(new PrintString("分    店: " + GVar.BranchName + "[" + GVar.BranchNo + "]"));
            result.Add(new PrintString("单 据 号: " + this.uctlSheetNo.Value.Trim()));
            result.Add(new PrintString("审 核 人: " + this.uctvConfirmMan.Value.Trim()));
            result.Add(new PrintString("审核日期: " + this.uctvWorkDate.Value));
            result.Add(new PrintString("会员卡ID: " + ucCardId.Value.Trim()));
            result.Add(new PrintString("充值金额: " + txtSheetAmt.Text.Trim()));
            result.Add(new PrintString("营 业 员: " + this.ucOperId.ObjName.Trim()));
            if (this.dgvDetail.DtSource != null && this.dgvDetail.DtSource.Rows.Count > 0)
            {
                Client.Common.GPrinter.GetPosTitle();
                GetDetailTitle(result);
                foreach (DataRow dr in this.dgvDetail.DtSource.Rows)
                {
                    string printItemName = SIString.TryStr(dr["item_name"]);
                    // Item names are fitted to PrintInfo.ItemLen and quantities to
                    // PrintInfo.QtyLen, the same widths GetDetailTitle uses, so the columns line
                    // up under the title.
                    printItemName = SIString.GetString(printItemName, PrintInfo.ItemLen);
                    printItemName = PrintString.PrintStrAlign(printItemName, PrintInfo.ItemLen, ContentAlignment.MiddleLeft);
                    string printCount = PrintString.PrintStrAlign(SIString.TryDec(dr["real_qty"]).ToString("0.00"), PrintInfo.QtyLen, ContentAlignment.MiddleLeft);
                    string printLine = printItemName + printCount;
                    result.Add(new PrintString(printLine));
                }
            }
            for (var i = 0; i < 4; i ++)
            {
                result.Add(new PrintString("    "));
            }
            return result;
        }
        public void GetDetailTitle(List<PrintString> listAllStr)
        {
            // A dashed separator PrintInfo.PrtLen characters long comes before the column titles.
            listAllStr.Add(new PrintString("".PadLeft(PrintInfo.PrtLen, '-')));
            string printString = string.Empty;

            //添加商品项目
            string strItemName = "充值项目名称";
            // The title columns use ItemLen and QtyLen to match the detail lines built in
            // GetPosPrintList.
            printString = PrintString.PrintStrAlign(strItemName, PrintInfo.ItemLen, ContentAlignment.MiddleLeft);

            printString = printString + PrintString.PrintStrAlign("数量", PrintInfo.QtyLen, ContentAlignment.MiddleLeft);

            listAllStr.Add(new PrintString(printString));
        }
    }
}
