using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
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

        private BDItemInfoBll _itemInfoBll = new BDItemInfoBll();
        private BDSupcustInfoBll _supcustInfoBll = new BDSupcustInfoBll();

        public FrmSheetMD()
        {
            // _transNo, _domainModel and _baseSheetBll are set before InitializeComponent, because
            // the base sheet form works through these fields for loading and printing.
            pnlRight.Visible = false;
            _transNo = SheetTransNo.MD;
            _domainModel = new t_im_sheet_master();
            _baseSheetBll = _iMSheetMasterBll;

            InitializeComponent();
        }

        /// <summary>
        /// Only stores the number; the record is read later, when the base form calls
        /// InitSheetMaster.
        /// </summary>
        public FrmSheetMD(string sheetNo)
            : this()
        {
            _sheetNo = sheetNo;
        }

        #region 重写基类

        /// <summary>
        /// Column set for the detail grid. The price and amount columns carry a PriceGrantType,
        /// which ties their display to the operator's price rights.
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
            // A sheet number with no stored record gives an empty model, so the form opens blank
            // instead of failing.
            t_im_sheet_master model = _iMSheetMasterBll.GetEntity(_sheetNo) as t_im_sheet_master;
            if (model == null) model = new t_im_sheet_master();
            // The form is view-only: the header panel is disabled and the grid is read-only.
            // SetSheetControlsState is then left to set the toolbar for that state.
            this.pnlMasterInfo.Enabled = false;
            dgvDetail.ReadOnly = true;
            dgvDetail.SelectionMode = DataGridViewSelectionMode.FullRowSelect;//可选择整行
            SetSheetControlsState();

            // Key fields are forced to empty strings because sheet_no is trimmed below; a null
            // there would throw before the detail query runs.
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
            // The dates are shown through ToString, so they follow the current culture's format
            // and not the receipt's fixed format.
            this.uctvOperDate.Value = model.oper_date.ToString();
            this.uctvConfirmMan.Value = model.confirm_man;
            this.uctvWorkDate.Value = model.work_date.ToString();
            this.dgvDetail.DtSource = this._baseSheetBll.GetDataBySheetNo(model.sheet_no.Trim());
            this.dgvDetail.DataBind();
        }

        /// <summary>打印列表</summary>
        protected override void tlMain_Print(object sender, EventArgs e)
        {
            // Nothing is printed when the form holds no sheet number, e.g. when the sheet could
            // not be loaded.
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
                // Any state other than "Save" is printed as audited; there is no third label.
                _printInitData.ParamterValues.Add("sheet_status", (this._sheetState == SheetState.Save ? "已保存" : "已审核"));
                // oper_id here is the operator currently logged in, not the maker of the sheet;
                // the sheet's maker goes under operatorName.
                _printInitData.ParamterValues.Add("oper_id", string.Format("{0} {1}", GOper.OperId, GOper.OperName));
                _printInitData.ParamterValues.Add("branch_name", string.Format("{0} {1}", ucBranchNO.Value, ucBranchNO.ObjName));
                _printInitData.ParamterValues.Add("d_branch_name", string.Format("{0} {1}", ucOutBranch.Value, ucOutBranch.ObjName));
                OperatorBll operBll = new OperatorBll();
                t_sys_operator oper = new t_sys_operator();
                // The same operator lookup runs for the maker, the auditor and the salesman. When
                // no operator is found, the raw code from the field is printed instead of "code
                // name".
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
            // Builds a receipt-style text list. Each detail line is item, price, quantity and
            // amount, padded to the PrintInfo column widths, so the widths must match the header
            // written by GPrinter.GetDetailTitle.
            List<PrintString> plist = new List<PrintString>();
            plist.Add(new PrintString(this.Text, PrintInfo.PrtLen, ContentAlignment.MiddleCenter));
            plist.Add(new PrintString("".PadLeft(PrintInfo.PrtLen, '-')));
            plist.Add(new PrintString("调出分店:" + this.ucOutBranch.ObjName, PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            plist.Add(new PrintString("调入分店:" + this.ucBranchNO.ObjName, PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            plist.Add(new PrintString("单    号:" + this.uctlSheetNo.Value, PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            plist.Add(new PrintString("原始单号:" + this.ucVoucherNo.Value, PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            // The auditor line is printed only for audited sheets, i.e. when the auditor field is
            // not blank.
            if (this.uctvConfirmMan.Value.Trim() != "")
            {
                plist.Add(new PrintString("审 核 人:" + this.uctvConfirmMan.Value, PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            }
            // The print time is the moment of printing, not the sheet's make or audit date.
            plist.Add(new PrintString("时    间:" + DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss"), PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            GPrinter.GetDetailTitle(plist);

            string str = string.Empty;
            string type = "0";
            try
            {
                // Any exception from reading the parameter is swallowed, so the receipt still
                // prints with the "0" layout rather than failing.
                type = GCommonBll.GetSysParm("000", "sheet_posprint", "0");
            }
            catch (Exception) { }

            foreach (DataRow dr in dgvDetail.DtSource.Rows)
            {
                str = string.Empty;
                //验证是否打印货号
                string itemNo2;
                itemNo2 = SIString.TryStr(dr["item_no"]) + "/" + SIString.TryStr(dr["item_name"]);
                if (type == "0")
                {
                    // When the sheet_posprint parameter is "0" (also the default, and kept if
                    // reading it fails), the line shows item_subno instead of item_no before the
                    // item name.
                    itemNo2 = SIString.TryStr(dr["item_subno"]) + "/" + SIString.TryStr(dr["item_name"]);
                }
                str = PrintString.PrintStrAlignEx(itemNo2, PrintInfo.ItemLen, ContentAlignment.MiddleLeft);
                str += PrintString.PrintStrAlignEx(SIString.TryDec(dr["valid_price"]).ToString("0.00"), PrintInfo.PrcLen, ContentAlignment.MiddleCenter);
                str += PrintString.PrintStrAlignEx(SIString.TryDec(dr["real_qty"]).ToString("0.00"), PrintInfo.QtyLen, ContentAlignment.MiddleCenter);
                str += PrintString.PrintStrAlignEx(SIString.TryDec(dr["sub_amt"]).ToString("0.00"), PrintInfo.CntLen, ContentAlignment.MiddleRight);
                plist.Add(new PrintString(str));
            }
            plist.Add(new PrintString("".PadLeft(PrintInfo.PrtLen, '-')));
            str = PrintString.PrintStrAlignEx("合计:", PrintInfo.ItemLen, ContentAlignment.MiddleLeft);
            str += PrintString.PrintStrAlignEx(string.Empty, PrintInfo.PrcLen, ContentAlignment.MiddleCenter);
            // The totals are taken over the whole bound table rather than only the visible rows.
            // The price column is left blank, since a sum of unit prices has no meaning.
            str += PrintString.PrintStrAlignEx(SIString.TryDec(dgvDetail.DtSource.Compute("Sum(real_qty)", "")).ToString("0.00"), PrintInfo.QtyLen, ContentAlignment.MiddleCenter);
            str += PrintString.PrintStrAlignEx(SIString.TryDec(dgvDetail.DtSource.Compute("Sum(sub_amt)", "")).ToString("0.00"), PrintInfo.CntLen, ContentAlignment.MiddleRight);
            plist.Add(new PrintString(str));
            // Blank lines leave writing space under the salesman, pickup-signature and
            // receipt-signature lines.
            plist.Add(new PrintString(string.Empty));
            plist.Add(new PrintString("业 务 员:" + this.ucConsigner.ObjName));
            plist.Add(new PrintString(string.Empty));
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
