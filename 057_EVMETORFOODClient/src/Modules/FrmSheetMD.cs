/*
 * Edits, saves and prints a transfer difference sheet (调拨差异单) that records goods moved from a
 * chosen 调出分店 into the 调入分店 taken from GVar.BranchNo. The FrmSheet base drives the flow:
 * InitSheetMaster loads or starts the sheet and fills the header controls and grid,
 * dgvDetail_CellEndEdit looks up items and keeps box count, quantity and amount in step as the
 * user types, and GetMasterEntityData with GetDetailEntityData turn the controls and grid rows
 * back into entities for saving. The shared state is base-class fields such as _sheetNo,
 * _sheetState, _domainModel and _backUpData. Two print paths read the same controls: one fills
 * report parameters, the other builds fixed-width receipt lines.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using EVMETOR.FOOD.Client.UControls;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.BLL;
using System.Data;
using System.Drawing;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Client.Template;
using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.DalHelper;
using EVMETOR.FOOD.Device;
using EVMETOR.FOOD.Common;

namespace EVMETOR.FOOD.Client.Modules
{
    /// <summary>
    /// 调拨差异订单
    /// </summary>
    public partial class FrmSheetMD : FrmSheet
    {
        /// <summary>表头BLL</summary>
        private IMSheetMasterBll _iMSheetMasterBll = new IMSheetMasterBll();

        /// <summary>
        /// Supplies item lookups that return the transfer price for the out and in branches of the
        /// row being edited.
        /// </summary>
        private BDItemInfoBll _itemInfoBll = new BDItemInfoBll();
        private BDSupcustInfoBll _supcustInfoBll = new BDSupcustInfoBll();

        /// <summary>
        /// The base constructor has already run, so pnlRight and the base fields exist here;
        /// _transNo, _domainModel and _baseSheetBll are set before InitializeComponent so the base
        /// sees this sheet type and its BLL.
        /// </summary>
        public FrmSheetMD()
        {
            pnlRight.Visible = false;
            _transNo = SheetTransNo.MD;
            _domainModel = new t_im_sheet_master();
            _baseSheetBll = _iMSheetMasterBll;

            InitializeComponent();
        }

        /// <summary>
        /// this() runs first, so _sheetNo is set after the controls exist; it is only read later,
        /// when InitSheetMaster loads the sheet.
        /// </summary>
        public FrmSheetMD(string sheetNo)
            : this()
        {
            _sheetNo = sheetNo;
        }

        #region 重写基类

        /// <summary>
        /// Defines the grid columns in display order; the field names must match the columns that
        /// GetDataBySheetNo returns and that dgvDetail_CellEndEdit and GetDetailEntityData read.
        /// </summary>
        protected override List<object> SetDetailSheetColumns()
        {
            List<object> objs = new List<object>()
            {
                new DataColumnParm("item_no","货号",80,AlignmentMethod.Left,false,GlobalFormatType.String,PriceGrantType.Cost_AmtIn,true,false,true),
                new DataColumnParm("item_name","品名",150,AlignmentMethod.Left,true,true),
                new DataColumnParm("unit_no","单位",40,true),
                new DataColumnParm("purchase_spec","进货规格",70,true),
                new DataColumnParm("large_qty","箱数",60,AlignmentMethod.Right,true,GlobalFormatType.CargoType,PriceGrantType.Cost_AmtIn,true,false,true),
                new DataColumnParm("real_qty","数量",60,AlignmentMethod.Right,true,GlobalFormatType.CargoType,PriceGrantType.Cost_AmtIn,true,false,true),
                new DataColumnParm("valid_price","单价",80,AlignmentMethod.Right,false,GlobalFormatType.Decimal_2,PriceGrantType.Sale_Grant,true,false,true),
                new DataColumnParm("sub_amt","金额",80,AlignmentMethod.Right,true,GlobalFormatType.Decimal_1,PriceGrantType.Sale_Grant,true,true,true),
                new DataColumnParm("orgi_price","配送价",100,AlignmentMethod.Right,false,GlobalFormatType.Decimal_1,PriceGrantType.take_Grant,true,true,false),
                new DataColumnParm("memo","备注",150,AlignmentMethod.Left,false,GlobalFormatType.String,PriceGrantType.Cost_AmtIn,true,false,false),
            };
            return objs;
        }

        protected override void InitSheetMaster()
        {
            // A sheet number with no stored record opens a new sheet, received by this store from
            // the store chosen as 调出分店; a saved sheet stays editable, an approved one is read-only.
            t_im_sheet_master model = _iMSheetMasterBll.GetEntity(_sheetNo) as t_im_sheet_master;
            // The local model set up here for a new sheet is only used to fill the controls;
            // _domainModel keeps the fresh entity from the constructor until save.
            if (model == null)
            {
                _sheetState = SheetState.New;
                model = new t_im_sheet_master();
                model.trans_no = _transNo.ToString();
                model.oper_date = DateTime.Now;
                model.oper_id = GOper.OperId;
                model.d_branch_no = GVar.BranchNo;
                model.d_branch_name = GVar.BranchName;
            }
            else
            {
                _sheetNo = model.sheet_no;
                // Only approve_flag "1" counts as approved; any other value, including the "0"
                // written on save, reopens the sheet as saved.
                _sheetState = model.approve_flag == "1" ? SheetState.Approve : SheetState.Save;
                _domainModel = model;
            }
            // An approved sheet locks the header panel and makes the grid read-only with whole-row
            // selection; other states allow cell editing.
            this.pnlMasterInfo.Enabled = _sheetState != SheetState.Approve;
            dgvDetail.ReadOnly = _sheetState == SheetState.Approve;
            dgvDetail.SelectionMode = _sheetState == SheetState.Approve ? DataGridViewSelectionMode.FullRowSelect : DataGridViewSelectionMode.CellSelect;
            SetSheetControlsState();

            // Null codes become empty strings so that the Trim call on sheet_no below cannot fail
            // for a new sheet.
            if (string.IsNullOrEmpty(model.sheet_no))
            {
                model.sheet_no = string.Empty;
            }
            if (string.IsNullOrEmpty(model.branch_no))
            {
                model.branch_no = string.Empty;
            }
            if (string.IsNullOrEmpty(model.supcust_no))
            {
                model.supcust_no = string.Empty;
            }

            this.uctlSheetNo.Value = model.sheet_no;
            this.ucOutBranch.Value = model.branch_no;
            this.ucOutBranch.ObjName = model.branch_name;
            this.ucBranchNO.Value = model.d_branch_no;
            this.ucBranchNO.ObjName = model.d_branch_name;
            this.ucConsigner.Value = model.order_man;
            this.ucVoucherNo.Value = model.voucher_no;
            //remark
            this.txtMemo.Text = model.memo;
            this.uctvOperId.Value = model.oper_id;
            this.uctvOperDate.Value = model.oper_date.ToString();
            this.uctvConfirmMan.Value = model.confirm_man;
            this.uctvWorkDate.Value = model.work_date.ToString();
            // For a new sheet this queries with an empty sheet number, which gives the grid its
            // column layout before the first blank row is added.
            this.dgvDetail.DtSource = this._baseSheetBll.GetDataBySheetNo(model.sheet_no.Trim());
            this.dgvDetail.DataBind();
            if (_sheetState == SheetState.New)
            {
                AddNewRow();
            }
        }

        /// <summary>
        /// 货号录入取商品（调入、调出分店的调拨价），数量或单价录入重算金额
        /// </summary>
        public override void dgvDetail_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // A negative row index means a header cell, which carries no data to process.
            if (e.RowIndex < 0)
            {
                return;
            }
            DataGridViewColumn dgvCol = dgvDetail.Columns[e.ColumnIndex];
            // The row is taken through the DefaultView, so e.RowIndex is matched to the row as
            // shown, following any sort or filter.
            DataRowView rowView = ((DataTable)((DataGridView)sender).DataSource).DefaultView[e.RowIndex];
            // The header must name a valid out branch before any detail edit is kept; otherwise
            // the cell goes back to _backUpData, the value saved before editing began.
            if (!MasterDataValiad())
            {
                dgvDetail[e.ColumnIndex, e.RowIndex].Value = _backUpData;
                return;
            }
            switch (dgvCol.Name)
            {
                case "item_no":
                    string itemNo = SIString.TryStr(rowView["item_no"]).Trim();
                    // An empty or unchanged item code returns early, so _isChange and the footer
                    // totals are left as they were.
                    if (itemNo == string.Empty || itemNo == SIString.TryStr(_backUpData).Trim())
                    {
                        return;
                    }
                    // The lookup is given the in branch, the out branch and the local branch, so
                    // the prices come back for this pair of branches.
                    DataTable dt = _itemInfoBll.GetSingleInfoByDcm(ucBranchNO.Value, ucOutBranch.Value, GVar.BranchNo, itemNo, GPubClass.GetItemWhereModel());
                    // A missing item, or one whose sale_flag is "2", is refused and the old code
                    // is put back.
                    if (dt == null || dt.Rows.Count == 0 || SIString.TryStr(dt.Rows[0]["sale_flag"]) == "2")
                    {
                        rowView["item_no"] = SIString.TryStr(_backUpData);
                        MsgBox.Show(string.Format("该商品[{0}]不存在，或为淘汰商品!", itemNo));
                        return;
                    }
                    // The duplicate check uses the code the lookup returned rather than the typed
                    // text; a positive result is the row number shown to the user.
                    int same = FindSameItem(SIString.TryStr(dt.Rows[0]["item_no"]), e.RowIndex);
                    if (same > 0)
                    {
                        rowView["item_no"] = SIString.TryStr(_backUpData);
                        MsgBox.Show(string.Format("编码为[{0}]的商品已存在第[{1}]行，\r\n单据中不允许重复输入", itemNo, same));
                        return;
                    }
                    DataRow row = dt.Rows[0];
                    rowView["item_no"] = row["item_no"];
                    rowView["item_name"] = row["item_name"];
                    rowView["unit_no"] = row["unit_no"];
                    rowView["purchase_spec"] = row["purchase_spec"];
                    rowView["valid_price"] = row["valid_price"];
                    // The grid's 配送价 column is filled from the lookup's scheme_price field, not
                    // from valid_price.
                    rowView["orgi_price"] = row["scheme_price"];
                    // Amount is quantity times unit price; with real_qty 3 and valid_price 2.50,
                    // sub_amt becomes 7.50.
                    rowView["sub_amt"] = SIString.TryDec(rowView["real_qty"]) * SIString.TryDec(row["valid_price"]);
                    rowView.EndEdit();
                    // Filling the last row adds a new blank row, so there is always one free line
                    // for the next item.
                    if (e.RowIndex == this.dgvDetail.RowCount - 1)
                    {
                        tlDetailList_AddNewRow(sender, null);
                    }
                    break;
                case "large_qty":
                    // Boxes times purchase spec gives the quantity, with a spec of 0 taken as 1; 2
                    // boxes at spec 12 give real_qty 24, and the amount is then worked out again.
                    rowView["real_qty"] = SIString.TryDec(rowView["large_qty"]) * (SIString.TryDec(rowView["purchase_spec"]) == 0 ? 1 : SIString.TryDec(rowView["purchase_spec"]));
                    rowView["sub_amt"] = SIString.TryDec(rowView["real_qty"]) * SIString.TryDec(rowView["valid_price"]);
                    break;
                case "real_qty":
                case "valid_price":
                    // A new quantity or price works the box count back out; real_qty 30 at spec 12
                    // gives large_qty 2.5, and a spec of 0 again counts as 1.
                    rowView["large_qty"] = SIString.TryDec(rowView["real_qty"]) / (SIString.TryDec(rowView["purchase_spec"]) == 0 ? 1 : SIString.TryDec(rowView["purchase_spec"]));
                    rowView["sub_amt"] = SIString.TryDec(rowView["real_qty"]) * SIString.TryDec(rowView["valid_price"]);
                    break;
            }
            // Any edit that gets this far marks the sheet changed and refreshes the footer sums
            // from the grid's view.
            _isChange = true;
            dgvDetail.FooterDataRefresh(dgvDetail.DtSource.DefaultView);
            dgvDetail.Refresh();
        }

        protected override bool MasterDataValiad()
        {
            // CheckData runs before the empty test so that the code in the out-branch control is
            // checked first.
            this.ucOutBranch.CheckData();
            if (String.IsNullOrEmpty(this.ucOutBranch.Value))
            {
                MsgBox.Show("请选择调出分店！");
                return false;
            }
            // The codes are compared exactly as strings, so both branches must differ by code for
            // the sheet to be valid.
            if (this.ucBranchNO.Value.Equals(this.ucOutBranch.Value))
            {
                MsgBox.Show("调入分店与调出分店不能相同！");
                return false;
            }
            return true;
        }

        /// <summary>
        /// 主单：调出分店（branch_no）调入本店（d_branch_no），原始单号与经手人
        /// </summary>
        protected override IEntity GetMasterEntityData()
        {
            // Pending edits are committed first so that the control values read below are current.
            AcceptChanges();
            // A saved sheet updates the loaded entity in place, so fields not set here, such as
            // sheet_no and confirm_man, keep their stored values.
            t_im_sheet_master model = _sheetState == SheetState.New ? new t_im_sheet_master() : (t_im_sheet_master)_domainModel;
            model.trans_no = _transNo.ToString();
            model.db_no = "+";
            model.branch_no = this.ucOutBranch.Value;
            model.d_branch_no = this.ucBranchNO.Value;
            model.order_man = this.ucConsigner.Value;
            model.voucher_no = this.ucVoucherNo.Value;
            // A sheet being saved for the first time gets approve_flag "0", which InitSheetMaster
            // later reads as saved, not approved.
            if (string.IsNullOrEmpty(model.approve_flag))
            {
                model.approve_flag = "0";
            }
            // Each save writes the current operator and time over the stored maker and make date.
            model.oper_id = GOper.OperId;
            model.oper_date = DateTime.Now;
            model.memo = this.txtMemo.Text.Trim();
            return model;
        }

        /// <summary>
        /// 明细：有货号的行，金额 = 数量 × 单价，合计为单据金额
        /// </summary>
        protected override List<IEntity> GetDetailEntityData(IEntity masterEntity)
        {
            t_im_sheet_master model = (t_im_sheet_master)masterEntity;
            List<IEntity> details = new List<IEntity>();
            // The total is cleared before summing so that calling this more than once does not add
            // the rows twice.
            model.sheet_amt = 0;
            foreach (DataRow dr in this.dgvDetail.DtSource.Rows)
            {
                // Rows with no item code, such as the trailing blank row, are left out of both the
                // details and the total.
                if (string.IsNullOrEmpty(dr["item_no"].ToString()))
                {
                    continue;
                }
                t_im_sheet_detail detail = new t_im_sheet_detail()
                {
                    sheet_no = model.sheet_no,
                    item_no = dr["item_no"].ToString(),
                    real_qty = SIString.TryDec(dr["real_qty"]),
                    large_qty = SIString.TryDec(dr["large_qty"]),
                    orgi_price = SIString.TryDec(dr["orgi_price"]),
                    valid_price = SIString.TryDec(dr["valid_price"]),
                    memo = SIString.TryStr(dr["memo"])
                };
                // Amount is worked out again from quantity and price rather than read from the
                // grid; rows of 24 × 1.50 and 10 × 2 give a sheet_amt of 56.
                detail.sub_amt = detail.real_qty * detail.valid_price;
                model.sheet_amt += detail.sub_amt;
                details.Add(detail);
            }
            return details;
        }

        /// <summary>打印列表</summary>
        protected override void tlMain_Print(object sender, EventArgs e)
        {
            // Printing only happens once the sheet has a number, that is, after it has been saved.
            if (uctlSheetNo.Value.Trim() != string.Empty)
            {
                _printInitData.PrintSheetType = PrintSheetTypeEnum.FrmSheetMD;
                _printInitData.PrintReportName = "调拨差异单";
                _printInitData.DgvCols = dgvDetail.ListColumn;
                _printInitData.ParamterValues = new Dictionary<string, object>();
                _printInitData.ParamterValues.Add("sheet_no", uctlSheetNo.Value);
                _printInitData.ParamterValues.Add("voucherNo", ucVoucherNo.Value);
                _printInitData.ParamterValues.Add("print_title", _printInitData.PrintReportName);
                _printInitData.ParamterValues.Add("oper_date", uctvOperDate.Value);
                _printInitData.ParamterValues.Add("work_date", uctvWorkDate.Value);
                _printInitData.ParamterValues.Add("memo", txtMemo.Text);
                // Only the Save state prints as "已保存"; every other state prints as "已审核".
                _printInitData.ParamterValues.Add("sheet_status", (this._sheetState == SheetState.Save ? "已保存" : "已审核"));
                _printInitData.ParamterValues.Add("oper_id", string.Format("{0} {1}", GOper.OperId, GOper.OperName));
                // The branch_name parameter is filled from the 调入 control and d_branch_name from
                // the 调出 control.
                _printInitData.ParamterValues.Add("branch_name", string.Format("{0} {1}", ucBranchNO.Value, ucBranchNO.ObjName));
                _printInitData.ParamterValues.Add("d_branch_name", string.Format("{0} {1}", ucOutBranch.Value, ucOutBranch.ObjName));
                OperatorBll operBll = new OperatorBll();
                t_sys_operator oper = new t_sys_operator();
                // Each id is looked up to print "id name"; when no operator is found, the bare id
                // from the control is printed instead.
                oper = operBll.GetOperatorInfo(uctvOperId.Value);
                _printInitData.ParamterValues.Add("operatorName", oper == null ? uctvOperId.Value : string.Format("{0} {1}", oper.oper_id, oper.oper_name));
                oper = operBll.GetOperatorInfo(uctvConfirmMan.Value);
                _printInitData.ParamterValues.Add("confirm_man", oper == null ? uctvConfirmMan.Value : string.Format("{0} {1}", oper.oper_id, oper.oper_name));
                oper = operBll.GetOperatorInfo(ucConsigner.Value);
                _printInitData.ParamterValues.Add("operator", oper == null ? ucConsigner.Value : string.Format("{0} {1}", oper.oper_id, oper.oper_name));

                PrintSheet2.PrintSheet(_printInitData);
            }
        }

        #region POS打印
        /// <summary>
        /// 单据打印
        /// </summary>
        protected override List<PrintString> GetPosPrintList()
        {
            List<PrintString> plist = new List<PrintString>();
            // The receipt header uses the form title and the branch names; the approver line is
            // only added when that field is not blank.
            plist.Add(new PrintString(this.Text, PrintInfo.PrtLen, ContentAlignment.MiddleCenter));
            plist.Add(new PrintString("".PadLeft(PrintInfo.PrtLen, '-')));
            plist.Add(new PrintString("调出分店:" + this.ucOutBranch.ObjName, PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            plist.Add(new PrintString("调入分店:" + this.ucBranchNO.ObjName, PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            plist.Add(new PrintString("单    号:" + this.uctlSheetNo.Value, PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            plist.Add(new PrintString("原始单号:" + this.ucVoucherNo.Value, PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            if (this.uctvConfirmMan.Value.Trim() != "")
            {
                plist.Add(new PrintString("审 核 人:" + this.uctvConfirmMan.Value, PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            }
            plist.Add(new PrintString("时    间:" + DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss"), PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            GPrinter.GetDetailTitle(plist);

            string str = string.Empty;
            string type = "0";
            try
            {
                // If the system parameter cannot be read, the error is ignored and type stays "0".
                type = GCommonBll.GetSysParm("000", "sheet_posprint", "0");
            }
            catch (Exception) { }

            foreach (DataRow dr in dgvDetail.DtSource.Rows)
            {
                str = string.Empty;
                //验证是否打印货号
                string itemNo2;
                itemNo2 = SIString.TryStr(dr["item_no"]) + "/" + SIString.TryStr(dr["item_name"]);
                // With sheet_posprint "0" the line shows item_subno with the name; any other value
                // shows item_no.
                if (type == "0")
                {
                    itemNo2 = SIString.TryStr(dr["item_subno"]) + "/" + SIString.TryStr(dr["item_name"]);
                }
                // Each line is built from fixed-width fields for item, price, quantity and amount,
                // so the columns line up with the title row from GetDetailTitle.
                str = PrintString.PrintStrAlignEx(itemNo2, PrintInfo.ItemLen, ContentAlignment.MiddleLeft);
                str += PrintString.PrintStrAlignEx(SIString.TryDec(dr["valid_price"]).ToString("0.00"), PrintInfo.PrcLen, ContentAlignment.MiddleCenter);
                str += PrintString.PrintStrAlignEx(SIString.TryDec(dr["real_qty"]).ToString("0.00"), PrintInfo.QtyLen, ContentAlignment.MiddleCenter);
                str += PrintString.PrintStrAlignEx(SIString.TryDec(dr["sub_amt"]).ToString("0.00"), PrintInfo.CntLen, ContentAlignment.MiddleRight);
                plist.Add(new PrintString(str));
            }
            plist.Add(new PrintString("".PadLeft(PrintInfo.PrtLen, '-')));
            str = PrintString.PrintStrAlignEx("合计:", PrintInfo.ItemLen, ContentAlignment.MiddleLeft);
            str += PrintString.PrintStrAlignEx(string.Empty, PrintInfo.PrcLen, ContentAlignment.MiddleCenter);
            // The totals come from sums over the whole grid table, not from the printed lines, and
            // Compute ignores null cells.
            str += PrintString.PrintStrAlignEx(SIString.TryDec(dgvDetail.DtSource.Compute("Sum(real_qty)", "")).ToString("0.00"), PrintInfo.QtyLen, ContentAlignment.MiddleCenter);
            str += PrintString.PrintStrAlignEx(SIString.TryDec(dgvDetail.DtSource.Compute("Sum(sub_amt)", "")).ToString("0.00"), PrintInfo.CntLen, ContentAlignment.MiddleRight);
            plist.Add(new PrintString(str));
            plist.Add(new PrintString(string.Empty));
            plist.Add(new PrintString("业 务 员:" + this.ucConsigner.ObjName));
            plist.Add(new PrintString(string.Empty));
            // Blank lines are left after the pickup and receipt signature labels so there is space
            // to sign on paper.
            plist.Add(new PrintString("取货签名:"));
            plist.Add(new PrintString(string.Empty));
            plist.Add(new PrintString("收货签名:"));
            plist.Add(new PrintString(string.Empty));
            return plist;
        }
        #endregion
        #endregion
    }
}
