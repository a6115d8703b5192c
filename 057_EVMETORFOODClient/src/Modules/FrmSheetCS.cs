/*
 * Drives a Windows form for combine and split sheets: an operator picks one master item, a
 * quantity and a branch warehouse, and the detail grid holds that item's component rows with
 * quantities derived from the master quantity. The constructor reads system parameters, and
 * InitSheetMaster then loads an existing sheet by number or sets up a new one, choosing the New,
 * Edit or View state. Picking an item (search button or typed item number) runs DoAftItemSelected,
 * which reloads the grid and calls txtQty_Leave to rescale every component quantity. On save, the
 * validation overrides run first, then GetMasterEntityData and GetDetailEntityData build the
 * entities that the base sheet persists.
 */
using EVMETOR.FOOD.BLL;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using EVMETOR.FOOD.Client.Template;
using EVMETOR.FOOD.Client.UControls;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Device;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace EVMETOR.FOOD.Client.Modules
{
    public partial class FrmSheetCS : FormBase.FrmSheet
    {
        /// <summary>
        /// True when the system parameter stock_check is "1"; it switches on the stock-shortage
        /// warnings in cell editing, detail validation and the item search.
        /// </summary>
        private bool _stockCheck;
        private CSSheetMasterBll _CSSheetMasterBll = new CSSheetMasterBll();
        private BDItemInfoBll _itemInfoBll = new BDItemInfoBll();
        private Hashtable _htSysVar = new Hashtable();
        /// <summary>
        /// Item number of the item currently driving the detail grid; txtItemNo_Leave compares
        /// typed input against it to skip reloading, and restores it when input is rejected.
        /// </summary>
        private string itemNoSelected = string.Empty;

        public FrmSheetCS()
        {
            // The base fields are set before InitializeComponent, and _baseSheetBll points at the
            // same combine/split BLL instance that InitSheetMaster uses for lookups.
            _transNo = SheetTransNo.CS;
            _domainModel = new t_im_comb_split_master();
            _baseSheetBll = _CSSheetMasterBll;

            _htSysVar.Add("stock_check", "0");
            _htSysVar.Add("branch_order_disp_item_subno", "0");
            BLL.GCommonBll.GetSysParm("000", _htSysVar);

            _stockCheck = _htSysVar["stock_check"].TryStr() == "1";

            InitializeComponent();
            // Must follow InitializeComponent, which creates labelEx5 and txtPrice; the price is
            // shown only to operator "1001" or to an operator whose PriceRight starts with "1".
            if (!GOper.OperId.Trim().Equals("1001") && !GOper.PriceRight.Substring(0, 1).Equals("1"))
            {
                //单价
                this.labelEx5.Visible = false;
                this.txtPrice.Visible = false;
            }
        }

        /// <summary>
        /// 查询单据
        /// </summary>
        /// <param name="sheetNo"></param>
        public FrmSheetCS(string sheetNo)
            : this()
        {
            // Runs after the parameterless constructor; InitSheetMaster later looks this number
            // up, and an unknown number leaves the form in the New state.
            this._sheetNo = sheetNo;
        }

        /// <summary>
        /// Builds the grid column list; the item_subno column is added only when
        /// branch_order_disp_item_subno is 1, and sub_amt is defined by the expression "qty *
        /// price" so amounts follow quantity changes.
        /// </summary>
        protected override List<object> SetDetailSheetColumns()
        {
            List<object> columns = new List<object>();
            columns.Add(new DataColumnParm("item_no", "货号", 80, AlignmentMethod.Center, false, GlobalFormatType.Text, PriceGrantType.Cost, true, true));
            if (_htSysVar["branch_order_disp_item_subno"].TryInt() == 1)
            {
                DataColumnParm dc = new DataColumnParm("item_subno", "自编码", 80, AlignmentMethod.Center, false, GlobalFormatType.Text, PriceGrantType.Cost, true, true, false);
                columns.Add(dc);
            }
            columns.Add(new DataColumnParm("item_name", "品名", 150, AlignmentMethod.Center));
            columns.Add(new DataColumnParm("unit_no", "单位", 60));
            columns.Add(new DataColumnParm("qty", "数量", 60, AlignmentMethod.Right, true, GlobalFormatType.Number, PriceGrantType.Cost, true, false));
            columns.Add(new DataColumnParm("price", "单价", 100, AlignmentMethod.Right, false, GlobalFormatType.Price, PriceGrantType.ShoppingPrice, true, true));
            columns.Add(new DataColumnParm("sub_amt", "金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Amount, PriceGrantType.ShoppingPrice, true, true, true, "qty * price"));
            return columns;
        }

        protected override void InitSheetMaster()
        {
            // A null result means no saved sheet matches _sheetNo, which is how both a blank form
            // and an unknown number end up as New.
            t_im_comb_split_master combspMaster = _CSSheetMasterBll.GetEntity(_sheetNo) as t_im_comb_split_master;
            if (combspMaster == null)
            {
                _sheetState = SheetState.New;
            }
            else
            {
                _sheetNo = combspMaster.sheet_no;
                // An approved sheet (approve_flag "1") opens read-only in View; any other saved
                // sheet opens for editing.
                _sheetState = (combspMaster.approve_flag == "1") ? SheetState.View : SheetState.Edit;
                _domainModel = combspMaster;
            }
            switch (_sheetState)
            {
                case SheetState.New:
                    // A fresh master supplies display defaults only; nothing is stored until
                    // GetMasterEntityData builds the entity that is saved.
                    combspMaster = new t_im_comb_split_master();
                    combspMaster.trans_no = _transNo.ToString();
                    combspMaster.oper_date = DateTime.Now;
                    combspMaster.oper_id = GOper.OperId;
                    combspMaster.sheet_no = string.Empty;
                    combspMaster.confirm_man = "";
                    combspMaster.work_date = null;
                    combspMaster.branch_no = GVar.BranchNo;
                    combspMaster.branch_name = GVar.BranchName;
                    break;
                case SheetState.Edit:
                    dgvDetail.ReadOnly = false;
                    dgvDetail.SelectionMode = DataGridViewSelectionMode.CellSelect;
                    break;
                case SheetState.View:
                    dgvDetail.ReadOnly = true;
                    dgvDetail.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                    break;
            }
            base.SetSheetControlsState(); //==================必须调用  
            // These toolbar entries are hidden in every state; detail rows are filled from the
            // chosen item's breakdown in DoAftItemSelected.
            this.tlDetailList.Items["detail_add"].Visible = false;
            this.tlDetailList.Items["detail_del"].Visible = false;
            this.tlDetailList.Items["detail_additem"].Visible = false;
            this.tlDetailList.Items["detail_scan"].Visible = false;
            this.tlDetailList.Items["detail_separator1"].Visible = false;
            this.tlDetailList.Items["detail_copy"].Visible = false;
            this.tlDetailList.Items["detail_getin"].Visible = false;
            this.lblAppr.Location = new Point(750, 33);

            this.uctlSheetNo.Value = combspMaster.sheet_no;
            this.ucBranchNO.Value = combspMaster.branch_no;
            this.ucBranchNO.ObjName = combspMaster.branch_name;
            this.txtMemo.Text = combspMaster.memo;

            this.uctvOperId.Value = combspMaster.oper_id.Trim();
            this.uctvOperDate.Value = combspMaster.oper_date.ToString();
            this.uctvConfirmMan.Value = combspMaster.confirm_man.Trim();
            // work_date is null for a new sheet, and calling ToString on an empty nullable value
            // yields an empty string, so the box shows blank.
            this.uctvWorkDate.Value = combspMaster.work_date.ToString();

            cbbDealType.SelectedIndex = combspMaster.db_no.TryStr().Equals("+") ? 0 : 1;
            // The deal type can change only while the master has no item number, since the
            // component rows depend on which mode was used to pick the item.
            this.cbbDealType.Enabled = string.IsNullOrEmpty(combspMaster.item_no.TryStr());

            // With SheetTransNo.CS this checks for a file named CSMaster.xml under SheetDataFile;
            // when it exists the deal type is locked as well.
            string sheetFile = SheetDataFile + "\\" + string.Format("{0}{1}", SheetTransNo.CS, "Master.xml");
            if (System.IO.File.Exists(sheetFile))
            {
                this.cbbDealType.Enabled = false;
            }
            this.txtItemNo.Text =  combspMaster.item_no;
            this.itemNoSelected = combspMaster.item_no;
            this.txtItemName.Text = combspMaster.item_name;
            this.txtQty.Text = combspMaster.qty.ToString(GVar.NumberFormat);
            this.txtPrice.Text = combspMaster.price.ToString(GVar.PriceFormat);


            // For a new sheet the number is empty, so the grid is bound to whatever the BLL
            // returns for an empty sheet number.
            this.dgvDetail.DtSource = _baseSheetBll.GetDataBySheetNo(combspMaster.sheet_no.Trim());
            this.dgvDetail.DataBind();


        }

        public override void dgvDetail_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Negative row indexes come from header cells and carry no data row.
            if (e.RowIndex < 0)
            {
                return;
            }
            if (!MasterDataValiad())
            {
                // An invalid master (no warehouse or non-positive quantity) rolls the edited cell
                // back to the value the base form captured before editing.
                dgvDetail[e.ColumnIndex, e.RowIndex].Value = this._backUpData;
                return;
            }
            _isChange = true;
            DataRowView drv = ((DataTable)((DataGridView)sender).DataSource).DefaultView[e.RowIndex];
            decimal qty = drv["qty"].TryDec();
            // A zero or negative quantity is reported and reset to 0; DetailDataValiad later
            // blocks saving any row left at 0.
            if (qty <= 0)
            {
                MsgBox.Show(string.Format("第 [{0}] 行 [数量] 输入的数值的格式或范围不对！", (e.RowIndex + 1)));
                drv["qty"] = 0;
            }
            else
            {
                decimal itemStock = _itemInfoBll.GetItemStock(GVar.BranchNo, drv["item_no"].TryStr());
                // Only in combine mode, with stock checking on and for items whose item_stock flag
                // is not "1", is the quantity compared with stock at GVar.BranchNo; a shortage
                // only warns and the edit is kept.
                if (cbbDealType.Text == "组合" && _stockCheck && drv["item_stock"].TryStr() != "1" && qty > itemStock)//库存检查
                {
                    MsgBox.Show(string.Format("商品[ {0} ]的库存量[ 库存量为: {1} ]不足！\n\n（您可以在总部库存设置中关闭此提示）", drv["item_no"].TryStr(), itemStock.ToString(GVar.NumberFormat)));
                }
            }
            drv.EndEdit();

            // Footer totals are recalculated from the default view so the quantity and amount sums
            // match the edited row.
            dgvDetail.FooterDataRefresh(dgvDetail.DtSource.DefaultView);
            dgvDetail.Refresh();
        }

        /// <summary>
        /// 表头输入项数据验证--在保存前作验证
        /// </summary>
        /// <returns></returns>
        protected override bool MasterDataValiad()
        {
            // Called both before saving and from dgvDetail_CellEndEdit, so every failure shows its
            // own message at that moment.
            if (string.IsNullOrEmpty(this.ucBranchNO.Value))
            {
                MsgBox.Show("请选择仓库！");
                return false;
            }
            if (this.txtQty.Text.TryDec() <= 0)
            {
                MsgBox.Show("数量不能为空值、零或者负数！");
                return false;
            }
            return true;
        }

        /// <summary>
        /// 明细输入项数据验证--在保存前作验证
        /// </summary>
        /// <returns></returns>
        protected override bool DetailDataValiad()
        {
            // The emptiness check uses the default view, while the loop below walks all table
            // rows.
            if (this.dgvDetail.DtSource.DefaultView.Count == 0)
            {
                MsgBox.Show("单据明细不能为空，请输入明细！");
                return false;
            }
            for (int i = 0; i < this.dgvDetail.DtSource.Rows.Count; i++)
            {
                string itemNo = this.dgvDetail.DtSource.Rows[i]["item_no"].ToString().Trim();
                string item_stat = this.dgvDetail.DtSource.Rows[i]["sale_flag"].TryStr();
                if (!string.IsNullOrEmpty(itemNo))
                {
                    // A sale_flag of "2" blocks the save and moves the grid cursor to the
                    // offending row.
                    if (item_stat == "2")
                    {
                        dgvDetail.CurrentCell = this.dgvDetail["item_no", i];
                        MsgBox.Show("商品[" + itemNo + "]已经淘汰，禁止发生非退货业务！");
                        return false;
                    }
                    // Only an exact zero is rejected here; negative entries were already reset to
                    // 0 during cell editing.
                    if (dgvDetail.DtSource.Rows[i]["qty"].TryDec() == 0)
                    {
                        MsgBox.Show(string.Format("第{0}行明细商品[{1}]数量为0，不能保存！", i + 1, itemNo));
                        return false;
                    }
                    // The combine-mode stock check repeats the cell-edit warning but does not stop
                    // the save, because the method still reaches return true.
                    if (((ComboBox)this.cbbDealType).SelectedItem.ToString().Trim().Equals("组合"))
                    {
                        string itemStock = dgvDetail.DtSource.Rows[i]["item_stock"].TryStr();
                        decimal d = dgvDetail.DtSource.Rows[i]["qty"].TryDec();
                        decimal stock = _itemInfoBll.GetItemStock(GVar.BranchNo, itemNo);
                        if (itemStock != "1" && _stockCheck && d > stock)
                        {
                            dgvDetail.CurrentCell = dgvDetail["qty", i];
                            MsgBox.Show(string.Format("商品[ {0} ]的库存量[ 库存量为: {1} ]不足！\n\n（您可以在总部库存设置中关闭此提示）", itemNo, stock.ToString(GVar.NumberFormat)));
                        }
                    }
                }
            }
            return true;
        }

        protected override IEntity GetMasterEntityData()
        {
            // Ending the edit commits a cell still being typed into the table, and AcceptChanges
            // marks every row unchanged before the entities are read from it.
            this.dgvDetail.EndEdit();
            this.dgvDetail.DtSource.AcceptChanges();
            t_im_comb_split_master combspMaster;
            if (_sheetState == SheetState.New)
            {
                combspMaster = new t_im_comb_split_master();
            }
            else
            {
                // Edit and View reuse the loaded entity so its key and other stored fields carry
                // over into the update.
                combspMaster = (t_im_comb_split_master)_domainModel;
            }
            // Operator and date are overwritten with the current user and time on every save,
            // including edits of an existing sheet.
            combspMaster.oper_id = GOper.OperId;
            combspMaster.oper_date = DateTime.Now;
            combspMaster.trans_no = _transNo.ToString();
            combspMaster.branch_no = this.ucBranchNO.Value;

            combspMaster.db_no = this.cbbDealType.SelectedIndex == 0 ? "+" : "-";

            combspMaster.item_no = this.txtItemNo.Text.Trim();
            combspMaster.qty = txtQty.Text.TryDec();
            // The price is read from txtPrice even when the box is hidden for operators without
            // price rights.
            combspMaster.price = txtPrice.Text.TryDec();

            combspMaster.memo = this.txtMemo.Text.Trim();
            return combspMaster;
        }

        protected override List<IEntity> GetDetailEntityData(IEntity masterEntity)
        {
            t_im_comb_split_master combspMaster = (t_im_comb_split_master)masterEntity;

            List<IEntity> entitys = new List<IEntity>();
            // sheet_amt is rebuilt from scratch here, so it always equals the sum over the detail
            // entities returned; e.g. rows of 3 × 1.50 and 2 × 4.00 give 4.50 + 8.00 = 12.50.
            combspMaster.sheet_amt = 0;
            t_im_comb_split_detail combspDetail;
            for (int i = 0; i < this.dgvDetail.DtSource.Rows.Count; i++)
            {
                // Rows with an empty item number are skipped and contribute neither an entity nor
                // an amount.
                if (!string.IsNullOrEmpty(dgvDetail.DtSource.Rows[i]["item_no"].ToString()))
                {
                    combspDetail = new t_im_comb_split_detail();
                    combspDetail.sheet_no = combspMaster.sheet_no;
                    combspDetail.item_no = dgvDetail.DtSource.Rows[i]["item_no"].ToString();
                    combspDetail.qty = dgvDetail.DtSource.Rows[i]["qty"].ToString().TryDec();
                    combspDetail.price = dgvDetail.DtSource.Rows[i]["price"].ToString().TryDec();
                    combspMaster.sheet_amt += combspDetail.qty * combspDetail.price;
                    entitys.Add(combspDetail);
                }
            }

            return entitys;
        }

        /// <summary>
        /// 打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void tlMain_Print(object sender, EventArgs e)
        {
            _printInitData.PrintSheetType = PrintSheetTypeEnum.FrmSheetCS;
            _printInitData.PrintReportName = "组合拆分单";
            _printInitData.DgvCols = dgvDetail.ListColumn;
            _printInitData.ParamterValues = new Dictionary<string, object>();
            _printInitData.ParamterValues.Add("sheet_no", uctlSheetNo.Value);
            _printInitData.ParamterValues.Add("oper_date", uctvOperDate.Value);
            _printInitData.ParamterValues.Add("print_title", _printInitData.PrintReportName);
            _printInitData.ParamterValues.Add("work_date", uctvWorkDate.Value);
            _printInitData.ParamterValues.Add("memo", this.txtMemo.Text);
            // Any state other than Save is printed as approved, including Edit and New.
            _printInitData.ParamterValues.Add("sheet_status", _sheetState == SheetState.Save ? "已保存" : "已审核");
            _printInitData.ParamterValues.Add("db_no", cbbDealType.Text);
            // oper_id is the operator currently logged in, while operatorName below comes from the
            // operator stored on the sheet.
            _printInitData.ParamterValues.Add("oper_id", string.Format("{0} {1}", GOper.OperId, GOper.OperName));
            _printInitData.ParamterValues.Add("branch_name", string.Format("{0} {1}", ucBranchNO.Value, ucBranchNO.ObjName));
            EVMETOR.FOOD.Base.OperatorBll op = new EVMETOR.FOOD.Base.OperatorBll();
            EVMETOR.FOOD.Base.t_sys_operator sysOp = new EVMETOR.FOOD.Base.t_sys_operator();
            sysOp = op.GetOperatorInfo(uctvOperId.Value);
            // When GetOperatorInfo finds no operator, the raw id from the form is printed instead
            // of "id name".
            _printInitData.ParamterValues.Add("operatorName", sysOp == null ? uctvOperId.Value : string.Format("{0} {1}", sysOp.oper_id, sysOp.oper_name));
            sysOp = op.GetOperatorInfo(uctvConfirmMan.Value);
            _printInitData.ParamterValues.Add("confirm_man", sysOp == null ? uctvConfirmMan.Value : string.Format("{0} {1}", sysOp.oper_id, sysOp.oper_name));

            PrintSheet2.PrintSheet(_printInitData);
        }

        /// <summary>
        /// Builds the receipt lines for a small-format printer: title, warehouse, mode and time, a
        /// title row from GPrinter, one line per detail row, totals and signature lines, all sized
        /// to PrintInfo widths.
        /// </summary>
        protected override List<PrintString> GetPosPrintList()
        {
            List<PrintString> ls = new List<PrintString>();
            ls.Add(new PrintString(this.Text, PrintInfo.PrtLen, ContentAlignment.MiddleCenter));
            ls.Add(new PrintString("".PadLeft(PrintInfo.PrtLen, '-')));
            ls.Add(new PrintString("分店仓库:" + this.ucBranchNO.ObjName, PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            ls.Add(new PrintString("方    式:" + this.cbbDealType.Text, PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            ls.Add(new PrintString("时    间:" + string.Format("{0:yyyy.MM.dd HH:mm:ss}", DateTime.Now), PrintInfo.PrtLen, ContentAlignment.MiddleLeft));

            string itemText = String.Empty;
            GPrinter.GetDetailTitle(ls);
            //根据参数显示商品自编码还是货号
            bool subNoShow = GCommonBll.GetSysParm("000", "sheet_posprint", "0") == "0";
            string itemNoAndName;

            foreach (DataRow r in this.dgvDetail.DtSource.Rows)
            {
                itemText = string.Empty;
                itemNoAndName = r["item_no"].TryStr() + "/" + r["item_name"].TryStr();
                if (subNoShow)
                {
                    itemNoAndName = r["item_subno"].TryStr() + "/" + r["item_name"].TryStr();
                }
                itemText = PrintString.PrintStrAlignEx(itemNoAndName, PrintInfo.ItemLen, ContentAlignment.MiddleLeft);
                itemText += PrintString.PrintStrAlignEx(r["price"].TryDec().ToString("0.00"), PrintInfo.PrcLen, ContentAlignment.MiddleCenter);
                itemText += PrintString.PrintStrAlignEx(r["qty"].TryDec().ToString("0.00"), PrintInfo.QtyLen, ContentAlignment.MiddleCenter);
                itemText += PrintString.PrintStrAlignEx(r["sub_amt"].TryDec().ToString("0.00"), PrintInfo.CntLen, ContentAlignment.MiddleRight);
                ls.Add(new PrintString(itemText));
            }

            ls.Add(new PrintString("".PadLeft(PrintInfo.PrtLen, '-')));

            itemText = PrintString.PrintStrAlignEx("合计:", PrintInfo.ItemLen, ContentAlignment.MiddleLeft);
            itemText += PrintString.PrintStrAlignEx(string.Empty, PrintInfo.PrcLen, ContentAlignment.MiddleCenter);
            // The totals are computed over every table row with DataTable.Compute, independent of
            // any grid filter.
            itemText += PrintString.PrintStrAlignEx(dgvDetail.DtSource.Compute("Sum(qty)", string.Empty).TryDec().ToString("0.00"), PrintInfo.QtyLen, ContentAlignment.MiddleCenter);
            itemText += PrintString.PrintStrAlignEx(dgvDetail.DtSource.Compute("Sum(sub_amt)", string.Empty).TryDec().ToString("0.00"), PrintInfo.CntLen, ContentAlignment.MiddleRight);
            ls.Add(new PrintString(itemText));

            ls.Add(new PrintString(string.Empty));
            ls.Add(new PrintString("业 务 员:"));
            ls.Add(new PrintString(string.Empty));
            ls.Add(new PrintString("验货签名:"));
            ls.Add(new PrintString(string.Empty));

            return ls;
        }

        /// <summary>
        /// Merges imported rows into _DtImprot: all distinct item numbers are fetched in one query,
        /// then each input row either adds to an existing line or becomes a new one, and rejected
        /// items are recorded in _DtNotImport with a reason.
        /// </summary>
        protected override void NewImportS3(DataTable dtIn)
        {
            if (dtIn == null || dtIn.Rows.Count == 0) return;
            List<string> quotedItemNos = new List<string>();
            foreach (DataRow dr in dtIn.Rows)
            {
                // Quoting and escaping each number here lets them be joined into the SQL IN list
                // below; the Contains check drops duplicates so each number appears once.
                string quoted = "'" + EscapeQuotes(dr["item_no"].ToString().Trim()) + "'";
                if (!quotedItemNos.Contains(quoted))
                {
                    quotedItemNos.Add(quoted);
                }
            }
            string cmpstr = string.Join(",", quotedItemNos);

            t_bd_item_info_select sltWhere = GPubClass.GetItemWhereModel();
            sltWhere.LastWhereSql = string.Format(" AND (RTRIM(LTRIM(t_bd_item_info.item_no)) in ({0}))", cmpstr);
            av = _itemInfoBll.GetItemInfoByBas(GVar.BranchNo, sltWhere);
            foreach (DataRow dr in dtIn.Rows)
            {
                string itemNo = dr["item_no"].ToString().Trim();
                decimal qty = dr["qty"].TryDec();

                DataRow[] rows = _DtImprot.Select(string.Format("item_no='{0}'", EscapeQuotes(itemNo)));
                if (rows != null && rows.Length > 0)
                {
                    // An item already present has its quantity added, so two input rows of 2 and 3
                    // for one item give a single line of 5.
                    rows[0]["qty"] = rows[0]["qty"].TryDec() + qty;
                }
                else
                {
                    rows = av.Select(string.Format("item_no='{0}'", EscapeQuotes(itemNo)));
                    if (rows != null && rows.Length > 0)
                    {
                        string sale_flag = rows[0]["sale_flag"].ToString().Trim();
                        if (sale_flag == "2")
                        {
                            // Discontinued items (sale_flag "2") are refused; the items below with
                            // item_stock "1" are refused as well.
                            _DtNotImport.Rows.Add(itemNo, "商品为淘汰商品!");
                            continue;
                        }
                        string itemStock = rows[0]["item_stock"].ToString().Trim();
                        if (itemStock == "1")
                        {
                            _DtNotImport.Rows.Add(itemNo, "商品不管理库存,不允许发生业务!");
                            continue;
                        }

                        DataRow row = _DtImprot.NewRow();
                        row["item_no"] = rows[0]["item_no"].ToString().Trim();
                        row["item_name"] = rows[0]["item_name"].ToString().Trim();
                        row["unit_no"] = rows[0]["unit_no"];
                        row["price"] = rows[0]["price"];
                        row["qty"] = qty;
                        // The new line's amount is quantity times looked-up price, e.g. 5 × 2.40 =
                        // 12.00.
                        row["sub_amt"] = qty * row["price"].TryDec();
                        _DtImprot.Rows.Add(row);
                    }
                    else
                    {
                        // Items the query did not return are listed as not found or discontinued.
                        _DtNotImport.Rows.Add(itemNo, "商品不存在或为淘汰商品！");
                        continue;
                    }
                }
            }
        }

        /// <summary>
        /// Doubles single quotes, e.g. A'B becomes A''B, which is how both SQL literals and
        /// DataTable.Select filters escape a quote inside quoted text.
        /// </summary>
        private static string EscapeQuotes(string value)
        {
            return value.Replace("'", "''");
        }

        /// <summary>
        /// Locks the deal type, records the item as the current selection, shows its name and
        /// price, and replaces the grid with the item's combine/split breakdown.
        /// </summary>
        private void DoAftItemSelected(string itemNo, string itemName, decimal price)
        {
            this.cbbDealType.Enabled = false;
            this.itemNoSelected = itemNo;
            this.txtItemNo.Text = itemNo;
            this.txtItemName.Text = itemName;
            this.txtQty.Focus();
            this.txtPrice.Text = price.ToString(GVar.PriceFormat);

            this.dgvDetail.DtSource = _itemInfoBll.GetCombineSplit(itemNo);
            this.dgvDetail.DataBind();

            _isChange = true;

            // Passing null event arguments is not a key event, so txtQty_Leave runs fully and
            // rescales the new component rows to the current master quantity, or asks for a
            // quantity if none is set yet.
            txtQty_Leave(null, null);
        }

        private void btnSearchItem_Click(object sender, EventArgs e)
        {
            // The search list depends on the mode: combine searches ItemComibineMain items, split
            // searches ItemComibineSub items.
            FormCommon.FrmSearchCode f = new FormCommon.FrmSearchCode(cbbDealType.Text == "组合" ? SearchCodeFlag.ItemComibineMain : SearchCodeFlag.ItemComibineSub, "货    号:");
            f.ShowDialog();
            if (!string.IsNullOrEmpty(f.Value))
            {
                int oQty = txtQty.Text.TryInt();
                decimal itemStock = _itemInfoBll.GetItemStock(GVar.BranchNo, f.Value);
                // In split mode the current master quantity (taken as an integer) is compared with
                // the chosen item's stock; a shortage only warns, and the item is still selected.
                if (cbbDealType.Text == "拆分" && _stockCheck && f.ItemStock != "1" && oQty > itemStock)//库存检查
                {
                    MsgBox.Show(string.Format("商品[ {0} ]的库存量[ 库存量为: {1} ]不足！\n\n（您可以在总部库存设置中关闭此提示）", f.Value, itemStock.ToString(GVar.NumberFormat)));
                }
                DoAftItemSelected(f.Value, f.ObjName, f.Price);
            }
        }



        /// <summary>
        /// 入库数量改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtQty_Leave(object sender, EventArgs e)
        {
            // Wired to both KeyDown and Leave; a key event continues only for Enter, while leaving
            // the box always continues.
            if (e is System.Windows.Forms.KeyEventArgs)
            {
                if (((KeyEventArgs)e).KeyCode != Keys.Return)
                {
                    return;
                }
            }
            if (this.txtQty.Text.TryDec() <= 0)
            {
                MsgBox.Show("数量不能为空值、零或者负数！");
                this.txtQty.Focus();
                return;
            }
            // Without component rows there is nothing to rescale, so the quantity is left
            // unformatted.
            if (dgvDetail.DtSource == null || dgvDetail.DtSource.Rows.Count == 0)
            {
                return;
            }
            this.txtQty.Text = this.txtQty.Text.TryDec().ToString(GVar.NumberFormat);
            this.txtQty.SelectAll();

            // The breakdown is queried again each time, so manual quantity edits in the grid are
            // overwritten.
            DataTable dtCS = _itemInfoBll.GetCombineSplit(txtItemNo.Text.Trim());
            foreach (DataRow dr in dgvDetail.DtSource.Rows)
            {
                DataRow[] CSRow = dtCS.Select(string.Format("item_no = '{0}'", EscapeQuotes(dr["item_no"].ToString())));
                if (CSRow.Length > 0)
                {
                    // Each component quantity is the master quantity times its per-unit amount
                    // from the breakdown; e.g. master 3 and component 0.5 give 1.5.
                    dr["qty"] = Math.Abs(this.txtQty.Text.TryDec()) * CSRow[0]["qty"].TryDec();
                }
                else
                {
                    // A grid row whose item is missing from the breakdown gets quantity 0, which
                    // DetailDataValiad then refuses to save.
                    dr["qty"] = 0;
                }
            }
            dgvDetail.FooterDataRefresh(dgvDetail.DtSource.DefaultView);
            dgvDetail.Refresh();
        }

        /// <summary>
        /// Same Enter-or-leave gating as txtQty_Leave; it validates a typed item number and either
        /// selects it or restores the previous selection.
        /// </summary>
        private void txtItemNo_Leave(object sender, EventArgs e)
        {
            if (e is System.Windows.Forms.KeyEventArgs)
            {
                if (((KeyEventArgs)e).KeyCode != Keys.Return)
                {
                    return;
                }
            }
            string itemNo = txtItemNo.Text.TryStr();
            if (itemNo != string.Empty)
            {
                // Retyping the current item does nothing, which avoids rebuilding the grid and
                // losing its quantities.
                if (itemNo != this.itemNoSelected)
                {
                    ListParams _lp = new ListParams();
                    _lp.Add("item_no", ComparOperators.Equal, ParamDataType.String, itemNo);
                    DataTable dtItem = _itemInfoBll.Select(_lp);
                    if (dtItem != null && dtItem.Rows.Count > 0)
                    {
                        string saleFlag = dtItem.Rows[0]["sale_flag"].TryStr();//商品停售淘汰标志
                        if (saleFlag != "2")
                        {
                            string combType = dtItem.Rows[0]["combine_sta"].TryStr();
                            // Combine mode accepts items with combine_sta "3" and split mode items
                            // with "2"; && binds tighter than ||, so each mode is paired with its
                            // own code.
                            if (cbbDealType.Text == "组合" && combType == "3" || (cbbDealType.Text == "拆分" && combType == "2"))
                            {
                                DoAftItemSelected(dtItem.Rows[0]["item_no"].TryStr(), dtItem.Rows[0]["item_name"].TryStr(), dtItem.Rows[0]["price"].TryDec());
                            }
                            else
                            {
                                MsgBox.Show(string.Format("商品[{0}]不是制单{1}商品，不能作商品{1}单！", itemNo, cbbDealType.Text));
                                txtItemNo.Text = this.itemNoSelected;
                            }
                        }
                        else
                        {
                            MsgBox.Show(string.Format("商品[{0}]已经淘汰，不能作商品{1}单！", itemNo, cbbDealType.Text));
                            txtItemNo.Text = this.itemNoSelected;
                        }
                    }
                    else
                    {
                        MsgBox.Show(string.Format("商品[{0}]不是制单{1}商品，不能作商品{1}单！", itemNo, cbbDealType.Text));
                        txtItemNo.Text = this.itemNoSelected;
                    }
                }
            }
            else
            {
                // Clearing the box restores the current item, so the number cannot be emptied once
                // an item has been chosen.
                txtItemNo.Text = this.itemNoSelected;
            }
            txtItemNo.SelectAll();
        }
    }

}
