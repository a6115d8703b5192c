/*
 * Builds and drives the detail-grid toolbar of the sheet form: it adds row, item-picker, scan,
 * copy, import, export, settings, formula-edit and weighing buttons, with the set depending on
 * `_transNo`. It also handles closing with an unsaved-changes prompt. Scanning and manual buttons
 * edit `dgvDetail` directly. Export writes tab-separated text from `dgvDetail.DtSource`. Import
 * runs `BeforeImport` on the UI thread, parses the file on a worker thread into `_DtImportInput`,
 * hands it to `NewImportS2` in batches of `_ProcPerCount`, and then posts `_InsAfterImport` back
 * to the UI thread. Code numbers are resolved to item numbers through `_DtPreItemNo` and
 * `_DtPreTransItem`, each loaded once on first use and then reused.
 */
#region 通用引用
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.Client.FormCommon;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Util;
using System.IO;
using System.Threading;
#endregion

namespace EVMETOR.FOOD.Client.FormBase
{
    /// <summary>
    /// 单据窗口基类
    /// </summary>
    public partial class FrmSheet : FrmBase
    {
        #region 页面委托
        /// <summary>
        /// 扫描事件
        /// </summary>
        /// <param name="item_no"></param>
        /// <param name="item_qty"></param>
        protected virtual void _frmScan_ScanEevent(string item_no, decimal item_qty)
        {
            // `FindCurrentRow` decides whether the scanned code already has a row; `FindRow` is
            // null when it does not, and the model also supplies which columns hold the item code
            // and the quantity.
            ScanModel md = this.FindCurrentRow(item_no, item_qty);
            DataGridViewRow dgvRow = null;
            if (md.FindRow == null)
            {
                // A new row is added only when there is no blank trailing row to reuse: an empty
                // grid always gets one, and a grid whose last row already has an item code gets
                // one more; a blank last row is filled in place.
                if (this.dgvDetail.Rows.Count > 0)
                {
                    if (this.dgvDetail.DtSource.Rows[this.dgvDetail.Rows.Count - 1][md.ItemNoColName].ToString() != "")
                    {
                        AddNewRow();
                    }
                }
                else
                {
                    AddNewRow();
                }
                // The new row is committed before it is read back from the grid, so the last grid
                // row is the one the scan will fill.
                AcceptChanges();
                try
                {
                    dgvRow = this.dgvDetail.Rows[this.dgvDetail.RowCount - 1];
                }
                catch (Exception ex)
                {
                    return;
                }

                // The item code is written between `BeginEdit` and `EndEdit` with the cell made
                // current, so it goes through the grid's normal edit-commit path rather than a raw
                // value set.
                this.dgvDetail.CurrentCell = dgvRow.Cells[md.ItemNoColName];
                this.dgvDetail.BeginEdit(true);
                dgvRow.Cells[md.ItemNoColName].Value = md.ItemNo;
                this.dgvDetail.EndEdit();
                // If the item cell is empty after the edit is committed, the method stops and the
                // quantity is not written.
                if (SIString.TryStr(dgvRow.Cells[md.ItemNoColName].Value) == string.Empty)
                {
                    return;
                }
                this.dgvDetail.CurrentCell = dgvRow.Cells[md.QtyColName];
                this.dgvDetail.BeginEdit(true);
                dgvRow.Cells[md.QtyColName].Value = md.ItemQty;
                this.dgvDetail.EndEdit();
            }
            else
            {
                // Existing row: only the quantity cell is overwritten with the scanned quantity;
                // it is not added to the previous value.
                this.dgvDetail.BeginEdit(true);
                dgvRow = md.FindRow;
                this.dgvDetail.CurrentCell = dgvRow.Cells[md.QtyColName];
                this.dgvDetail.BeginEdit(true);
                dgvRow.Cells[md.QtyColName].Value = md.ItemQty;
                this.dgvDetail.EndEdit();
            }
        }

        #endregion

        #region 窗体操作事件

        /// <summary>
        /// 关闭当前窗体,这个方法需要参考主界面框架的打开与关闭方式进行写入
        /// </summary>
        protected virtual void btnClose_Click(object sender, EventArgs e)
        {
            // `_isChange` may still be false when only master-panel fields were edited, so the
            // panel is checked as well before deciding whether to prompt.
            if (!_isChange)
            {
                if (this.IsControlModelHasChange(pnlMasterInfo))
                {
                    _isChange = true;
                }
            }

            // The prompt appears only when the detail view has at least one row, something
            // changed, the sheet is in Add or Edit state, and the user has edit rights; in every
            // other case the form closes at once.
            if (this.dgvDetail.DtSource.DefaultView.Count > 0 && _isChange)
            {

                #region 条件提供
                /*判断当前单据的类型，如果是 新增、编辑状态 并且 是否有修改
                 * 1、如果用有修改，在提示是否保存已修改的单据
                 * 用户选择 是 ==》 自动执行保存功能
                 * 用户选择 否 ==》 直接关闭当前窗体
                 * 用户选择 取消 ==》 返回窗体继续编辑
                 * 
                 */
                #endregion

                switch (this._sheetState)
                {
                    case EVMETOR.FOOD.Common.SheetState.Add:
                    case EVMETOR.FOOD.Common.SheetState.Edit:
                        if (MenuModel.GrantEdit)
                        {
                            System.Windows.Forms.DialogResult result = EVMETOR.Renbenor.Common.MsgBox.ShowYesNoCancel("单据已修改，是否保存单据? \r\n \r\n[是]--保存，[否]--关闭，[取消]--继续. ");
                            if (result == DialogResult.Yes)
                            {
                                // Choosing Yes saves and returns without closing the form.
                                // Choosing No breaks out and reaches `Close()`.
                                this.tlMain_SaveData(null, null);
                                return;
                            }
                            if (result == DialogResult.Cancel)
                            {
                                return;
                            }
                        }
                        break;
                    default:
                        break;
                }
            }

            Close();
        }

        #endregion

        #region DataGridView 编辑器

        #region 明细工具条的事件

        /// <summary>
        /// 加载工具条
        /// </summary>
        protected virtual void LoadDetailListToolBar()
        {
            // The strip is emptied first, so calling this again rebuilds it instead of appending
            // duplicate buttons.
            this.tlDetailList.Items.Clear();
            ToolStripItem items = null;

            // Add, delete, item selection, scan, copy and import appear only for a valid
            // transaction number; export and settings further down are added in every case.
            if (this._transNo != EVMETOR.FOOD.Common.SheetTransNo.Invalid)
            {

                //添加新行按钮事件 //
                items = this.tlDetailList.Items.Add("添加(&A)", EVMETOR.FOOD.Client.Properties.Resources.sheet_detail_new, this.tlDetailList_AddNewRow);
                // The `Name` values give each item a key in the `Items` collection, which supports
                // lookup by key.
                items.Name = "detail_add";

                //删除新行按钮事件
                items = this.tlDetailList.Items.Add("删除(&R)", EVMETOR.FOOD.Client.Properties.Resources.sheet_detail_delete, this.tlDetailList_DelRow);
                items.Name = "detail_del";

                //添加商品按钮事件
                items = this.tlDetailList.Items.Add("添加商品(&B)", EVMETOR.FOOD.Client.Properties.Resources.sheet_detail_item, this.tlDetailList_AddItems);
                items.Name = "detail_additem";

                //扫描按钮事件
                items = this.tlDetailList.Items.Add("扫描(&C)", EVMETOR.FOOD.Client.Properties.Resources.sheet_detail_scan, tlDetailList_Scan);
                items.Name = "detail_scan";

                this.tlDetailList.Items.Add(new ToolStripSeparator() { Name = "detail_separator1" });

                //拷贝单据
                ToolStripDropDownButton ctrlCopy = new ToolStripDropDownButton();
                ctrlCopy.Name = "detail_copy";
                ctrlCopy.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                ctrlCopy.Image = EVMETOR.FOOD.Client.Properties.Resources.sheet_detail_copy;
                ctrlCopy.Text = "拷贝(&P)";
                this.tlDetailList.Items.Add(ctrlCopy);

                ToolStripMenuItem menuCopyItem = new ToolStripMenuItem();
                menuCopyItem.Text = "货号拷贝";
                menuCopyItem.Click += this.tliBtnCopyItemForItem_Click;

                ToolStripMenuItem menuCopyQty = new ToolStripMenuItem();
                menuCopyQty.Name = "detail_copy_qty";
                menuCopyQty.Text = "数量拷贝";
                menuCopyQty.Click += this.tliBtnCopyItemForQty_Click;

                ToolStripMenuItem menuPaste = new ToolStripMenuItem();
                menuPaste.Text = "粘贴";
                menuPaste.Click += this.tliBtnCopyItemForPaste_Click;


                ctrlCopy.DropDownItems.AddRange(new ToolStripMenuItem[]{
                    menuCopyItem,menuCopyQty,menuPaste
                });

                #region 导入导出
                ToolStripDropDownButton ctrlGetIn = new ToolStripDropDownButton();
                ctrlGetIn.Name = "detail_getin";
                ctrlGetIn.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                ctrlGetIn.Text = "导入(&I)";
                ctrlGetIn.Image = EVMETOR.FOOD.Client.Properties.Resources.sheet_detail_in;
                this.tlDetailList.Items.Add(ctrlGetIn);


                ToolStripMenuItem menuGetInForItem = new ToolStripMenuItem();
                menuGetInForItem.Text = "货号导入";
                menuGetInForItem.Click += this.tliBtnGetInItemForItem_Click;

                ToolStripMenuItem menuGetInForQty = new ToolStripMenuItem();
                menuGetInForQty.Text = "手持终端导入";
                menuGetInForQty.Click += this.tliBtnGetInItemForQty_Click;

                ToolStripMenuItem menuGetInPdj = new ToolStripMenuItem();
                menuGetInPdj.Name = "detail_pdj_3300_import";
                menuGetInPdj.Text = "盘点机(3300)导入";
                menuGetInPdj.Click += this.tliBtnGetPdjItemForQty_Click;

                ToolStripMenuItem menuGetIn3500Pdj = new ToolStripMenuItem();
                menuGetIn3500Pdj.Name = "detail_pdj_3500_import";
                menuGetIn3500Pdj.Text = "盘点机(3500)导入";
                menuGetIn3500Pdj.Click += this.tliBtnGetPdj3500ItemForQty_Click;

                ToolStripMenuItem menuGetIn3700Pdj = new ToolStripMenuItem();
                menuGetIn3700Pdj.Name = "detail_pdj_3700_import";
                menuGetIn3700Pdj.Text = "盘点机(3700)导入";
                menuGetIn3700Pdj.Click += this.tliBtnGetPdj3700ItemForQty_Click;

                ctrlGetIn.DropDownItems.AddRange(new ToolStripMenuItem[]{
                    menuGetInForItem,menuGetInForQty,menuGetInPdj,menuGetIn3500Pdj, menuGetIn3700Pdj
                });
            }

            // The export menu lies outside the `_transNo` check, so it is present even for an
            // invalid transaction number.
            ToolStripDropDownButton ctrlGetOut = new ToolStripDropDownButton();
            ctrlGetOut.Name = "detail_getout";
            ctrlGetOut.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            ctrlGetOut.Text = "导出(&X)";
            ctrlGetOut.Image = EVMETOR.FOOD.Client.Properties.Resources.sheet_detail_out;
            this.tlDetailList.Items.Add(ctrlGetOut);

            ToolStripMenuItem menuGetOutForItem = new ToolStripMenuItem();
            menuGetOutForItem.Text = "货号导出";
            menuGetOutForItem.Click += this.tliBtnGetOutItemForItem_Click;

            ctrlGetOut.DropDownItems.Add(menuGetOutForItem);

            ToolStripMenuItem menuGetOutForQty = new ToolStripMenuItem();
            menuGetOutForQty.Text = "手持终端导出";
            menuGetOutForQty.Click += this.tliBtnGetOutItemForQty_Click;

            ctrlGetOut.DropDownItems.AddRange(new ToolStripMenuItem[]{
                menuGetOutForItem,menuGetOutForQty
            });
            #endregion

            this.tlDetailList.Items.Add(new ToolStripSeparator() { Name = "detail_separator2" });
            //设置当前窗体显示的字段按钮事件
            items = this.tlDetailList.Items.Add("设置(&H)", EVMETOR.FOOD.Client.Properties.Resources.sheet_detail_set, tlDetailList_Setting);
            items.Name = "detail_setting";

            //编辑单据
            if (this._transNo != EVMETOR.FOOD.Common.SheetTransNo.Invalid)
            {
                // The edit drop-down is always created and added for a valid transaction number;
                // for types outside the list below it stays in the strip but is hidden.
                ToolStripDropDownButton ctrlEdit = new ToolStripDropDownButton();
                ctrlEdit.Name = "detail_edit";
                ctrlEdit.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                ctrlEdit.Text = "编辑";
                ctrlEdit.Image = EVMETOR.FOOD.Client.Properties.Resources.sheet_detail_edit;

                switch (TransNo)
                {
                    // The listed types fall through to `break` and keep the edit button visible;
                    // every other type reaches `default` and hides it.
                    case SheetTransNo.SI_Direct_Post:
                    case SheetTransNo.SI_Return_Post:
                    case SheetTransNo.SI_Exchange_Post:
                    case SheetTransNo.SI_Promote_Post:
                    case SheetTransNo.POM:
                    case SheetTransNo.PGS:
                    case SheetTransNo.StockCheck:
                    case SheetTransNo.CHECK_GS:
                    case SheetTransNo.CHECK:
                    case SheetTransNo.CHECK_Direct_Post:
                        // 配送平台导入的单据也要是可以公式计算
                    case SheetTransNo.SUPPLIER_RETURN:
                        break;
                    default:
                        ctrlEdit.Visible = false;
                        break;
                }
                
                this.tlDetailList.Items.Add(ctrlEdit);

                ToolStripMenuItem menuExpr = new ToolStripMenuItem();
                menuExpr.Text = "公式";
                menuExpr.Click += this.tliExpr_Click;

                ctrlEdit.DropDownItems.Add(menuExpr);
            }

            //重量的操作
            switch (this._transNo)
            {

                case EVMETOR.FOOD.Common.SheetTransNo.POM:
                case EVMETOR.FOOD.Common.SheetTransNo.StockCheck:
                case EVMETOR.FOOD.Common.SheetTransNo.BI_POM:
                case EVMETOR.FOOD.Common.SheetTransNo.SI_Direct_Post:
                case EVMETOR.FOOD.Common.SheetTransNo.SI_Return_Post:
                case EVMETOR.FOOD.Common.SheetTransNo.SI_Exchange_Post:
                case EVMETOR.FOOD.Common.SheetTransNo.SI_Promote_Post:
                case EVMETOR.FOOD.Common.SheetTransNo.CHECK_GS:
                case EVMETOR.FOOD.Common.SheetTransNo.CHECK:
                case EVMETOR.FOOD.Common.SheetTransNo.CHECK_Direct_Post:

                    ToolStripDropDownButton ctrlWeightMeter = new ToolStripDropDownButton();
                    ctrlWeightMeter.Name = "detail_weight";
                    ctrlWeightMeter.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                    ctrlWeightMeter.Text = "重量";
                    ctrlWeightMeter.Image = EVMETOR.FOOD.Client.Properties.Resources.Down;
                    this.tlDetailList.Items.Add(ctrlWeightMeter);

                    ToolStripMenuItem menuGettare = new ToolStripMenuItem();
                    menuGettare.Name = "btn_Weight";
                    menuGettare.Text = "取重";
                    menuGettare.Click += new EventHandler(btnWeight_Click);


                    ToolStripMenuItem menuSettare = new ToolStripMenuItem();
                    menuSettare.Name = "btn_setTare";
                    menuSettare.Text = "去皮";
                    menuSettare.Click += new EventHandler(btnSetTare_Click);

                    ToolStripMenuItem menuCleartare = new ToolStripMenuItem();
                    menuCleartare.Name = "btn_clearTare";
                    menuCleartare.Text = "清皮";
                    menuCleartare.Click += new EventHandler(btnClearTare_Click);

                    ctrlWeightMeter.DropDownItems.AddRange(new ToolStripMenuItem[]{
                        menuGettare,menuSettare,menuCleartare
                    });

                    break;

                default:
                    break;
            }            
        }

        /// <summary>
        /// tlDetailList 添加事件
        /// </summary>
        protected virtual void tlDetailList_AddNewRow(object sender, EventArgs e)
        {
            // Delegates to the virtual `AddNewRow`, so a derived form can change what a new row
            // looks like for both the button and scanning.
            this.AddNewRow();
        }

        /// <summary>
        /// 添加新行
        /// </summary>
        /// <returns></returns>
        protected virtual void AddNewRow()
        {
            // 若当前记录为升序排序，转为降序排序，将能添加得一样的效果。
            if (dgvDetail.SortedColumn != null && dgvDetail.SortOrder == SortOrder.Ascending)
            {
                // The sort is changed on the underlying `DefaultView`, not on the grid. This keeps
                // the column named by `SortName` but in descending order.
                dgvDetail.DtSource.DefaultView.Sort = dgvDetail.SortName + " DESC";
            }

            // `AddNew` creates a row in the view, and `EndEdit` commits it to `DtSource` so it
            // counts as a real row.
            DataRowView rowView = this.dgvDetail.DtSource.DefaultView.AddNew();
            rowView.EndEdit();
        }

        /// <summary>
        /// tlDetailList 删除事件
        /// </summary>
        protected virtual void tlDetailList_DelRow(object sender, EventArgs e)
        {
            // Nothing can be deleted while the sheet is only being viewed.
            if (this._sheetState == EVMETOR.FOOD.Common.SheetState.View)
            {
                return;
            }

            if (!this.dgvDetail.Focused)
            {
                this.dgvDetail.Focus();
            }

            if (this.dgvDetail.CurrentCell != null)
            {
                // A row whose current cell is being edited is not removed; the user has to finish
                // or cancel the edit first.
                if (this.dgvDetail.CurrentCell.IsInEditMode)
                {
                    return;
                }

                this.dgvDetail.Rows.Remove(this.dgvDetail.CurrentRow);
                // The removal is accepted straight away on `DtSource`, so the deleted row does not
                // remain as a pending deletion.
                this.dgvDetail.DtSource.AcceptChanges();
                BindUnitNo2Combox();
            }
            // After deletion, focus moves to the item column of the last row, but only when more
            // than one row is left and that column exists and is visible.
            if (this.dgvDetail.RowCount > 1 && this.dgvDetail.Columns.Contains("item_no") && this.dgvDetail.Columns["item_no"].Visible)
            {
                this.dgvDetail.CurrentCell = this.dgvDetail["item_no", this.dgvDetail.RowCount - 1];
            }

            this.dgvDetail.FooterDataRefresh(this.dgvDetail.DtSource.DefaultView);

            // The sheet is marked changed even when there was no current cell and nothing was
            // removed.
            this._isChange = true;
        }

        /// <summary>
        /// tlDetailList 添加商品事件
        /// </summary>
        protected virtual void tlDetailList_AddItems(object sender, EventArgs e)
        {
            // 校验主信息有效性
            if (!this.MasterDataValiad())
            {
                // The item picker depends on master data such as the supplier, so an invalid
                // master record stops the action before any dialog opens.
                return;
            }

            IEntity model = this.GetMasterEntityData();
            FrmItemSelect frmItem = null;
            string check_cls = string.Empty;
            // The transaction type decides the picker's filter. Purchase types filter by the
            // master's supplier; warehouse and stock-movement types use the `Cls` filter with the
            // master's supplier number; anything else opens unfiltered with an empty key.
            switch (_transNo)
            {
                case EVMETOR.FOOD.Common.SheetTransNo.POM:
                case EVMETOR.FOOD.Common.SheetTransNo.PGS:
                    t_pm_sheet_master poModel = model as t_pm_sheet_master;
                    frmItem = new FrmItemSelect(_transNo, model, FilterMode.Supplier, poModel.supcust_no);
                    break;

                case EVMETOR.FOOD.Common.SheetTransNo.StockCheck:
                    EVMETOR.FOOD.Model.t_im_check_master check_model = model as EVMETOR.FOOD.Model.t_im_check_master;
                    // `oper_range` "2" selects the `Location` filter and "3" the `Supplier`
                    // filter; any other value, empty included, falls back to `Class`.
                    FilterMode mode = check_model.oper_range == "2" ? FilterMode.Location : check_model.oper_range == "3" ? FilterMode.Supplier : FilterMode.Class;
                    check_cls = EVMETOR.FOOD.BLL.GCommonBll.GetEntityFieldValue(model, "check_cls");
                    if (check_model.oper_range == "2" || check_model.oper_range == "3")
                    {
                        // For ranges "2" and "3" the picker gets the model's `check_cls` directly
                        // and the extra `true` flag. Other ranges get the value read through
                        // `GetEntityFieldValue` and no flag.
                        frmItem = new FrmItemSelect(_transNo, model, mode, check_model.check_cls, true);
                    }
                    else
                    {
                        frmItem = new FrmItemSelect(_transNo, model, mode, check_cls);
                    }
                    break;

                case EVMETOR.FOOD.Common.SheetTransNo.WM_Acceptance:
                case EVMETOR.FOOD.Common.SheetTransNo.WM_ShortAcceptance:

                    t_wm_sheet_master wmodel = model as t_wm_sheet_master;
                    frmItem = new FrmItemSelect(_transNo, model, FilterMode.Cls, wmodel.supcust_no);
                    break;

                case EVMETOR.FOOD.Common.SheetTransNo.SUPPLIER_RETURN:
                case EVMETOR.FOOD.Common.SheetTransNo.WM_DIRECT_MOV:
                case EVMETOR.FOOD.Common.SheetTransNo.WM_RALVIBEX_MOV:
                case EVMETOR.FOOD.Common.SheetTransNo.SI_Promote_Post:

                    EVMETOR.FOOD.Model.t_im_sheet_master immodel = model as EVMETOR.FOOD.Model.t_im_sheet_master;
                    frmItem = new FrmItemSelect(_transNo, model, FilterMode.Cls, immodel.supcust_no);
                    break;

                default:
                    frmItem = new FrmItemSelect(_transNo, model, FilterMode.None, string.Empty);
                    break;
            }
            // The callback is attached before the modal `ShowDialog`, so selections made in the
            // dialog reach `tlDetailList_SelectItemsCallback` while it is open.
            frmItem.SelectItemsCallback += this.tlDetailList_SelectItemsCallback;
            frmItem.ShowDialog();
        }

        #endregion

        #region 导出工具栏方法
        /// <summary>
        /// Writes one text line per detail row with a non-empty `item_no`. With `isQty` the line is
        /// the item, a tab, and the quantity formatted to two decimals, plus the price if
        /// permitted. Without it the line is the item followed by a lone tab. The file is created
        /// or overwritten.
        /// </summary>
        private void ExportData(string saveFileName, bool isQty)
        {
            //不能用excel，指定一个分割线，将内容输出
            FileStream fStream = null;
            StreamWriter sw = null;
            try {
                fStream = new FileStream(saveFileName, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                sw = new StreamWriter(fStream);
                string content = string.Empty;
                decimal qty = 0;
                foreach (DataRow row in this.dgvDetail.DtSource.Rows)
                {
                    content = SIString.TryStr(row["item_no"]);

                    if (content == string.Empty)
                    {
                        continue;
                    }

                    if (isQty)
                    {
                        // Lot-number stock checks keep their quantity in `qty`; every other type
                        // exports `real_qty`. For example, `real_qty` 3 for item A1 gives the line
                        // `A1\t3.00`.
                        if (this._transNo == SheetTransNo.StockCheckByLotno)
                        {
                            qty = SIString.TryDec(row["qty"]);
                        }
                        else
                        {
                            qty = SIString.TryDec(row["real_qty"]);
                        }

                        content = content + "\t" + qty.ToString("0.00");

                        if (this.dgvDetail.DtSource.Columns.Contains("valid_price"))
                        {
                            // The price column is appended only for operator "1001" or when the
                            // first character of `PriceRight` is "1".
                            if (GOper.OperId.Trim().Equals("1001") || GOper.PriceRight.Substring(0, 1).Equals("1"))
                            {
                                content += "\t" + row["valid_price"];
                            }
                        }
                        sw.WriteLine(content);
                    }
                    else
                    {
                        // The trailing tab makes the line split on tabs when read back by
                        // `ImportData_T`, giving the item plus an empty field.
                        sw.WriteLine(content + "\t");
                    }

                }
                sw.Flush();
                sw.Close();
                fStream.Close();
            }
            catch(Exception ex)
            {
                // On any failure, the writer and the stream are closed and the exception is not
                // reported, so a partly written file may be left behind.
                if (sw != null) sw.Close();
                if (fStream != null) fStream.Close();
            }
        }

        /// <summary>
        /// 根据导入的编码取得货号
        /// </summary>
        /// <param name="strIn"></param>
        /// <returns></returns>
        protected virtual string ImportFileReturnItemNo(string strIn)
        {
            // The lookup order is: `item_no`, then `item_unitcode`, then `item_subno`, then
            // `item_barcode`. The result is an empty string when nothing matches.
            string resStr = string.Empty;

            // The code lookup table is loaded from `BDItemInfoBll` on the first call only and then
            // reused for every later lookup on this form.
            if (_DtPreItemNo == null)
            {
                BDItemInfoBll itemBll = new BDItemInfoBll();
                _DtPreItemNo = itemBll.GetItemNoAndOthNo();
            }

            DataRow[] rows = _DtPreItemNo.Select(string.Format("item_no='{0}'", strIn));
            if (rows != null && rows.Length > 0)
            {
                resStr = rows[0]["item_no"].ToString().Trim();
            }
            else
            {
                rows = _DtPreItemNo.Select(string.Format("item_unitcode='{0}'", strIn));
                if (rows != null && rows.Length > 0)
                {
                    // A unit-code match returns the unit code itself, not the `item_no` of that
                    // row. Sub-number and barcode matches return the row's `item_no`.
                    resStr = rows[0]["item_unitcode"].ToString().Trim();
                    return resStr;
                }

                rows = _DtPreItemNo.Select(string.Format("item_subno='{0}'", strIn));
                if (rows != null && rows.Length > 0)
                {
                    resStr = rows[0]["item_no"].ToString().Trim();
                }
                else
                {
                    rows = _DtPreItemNo.Select(string.Format("item_barcode='{0}'", strIn));
                    if (rows != null && rows.Length > 0)
                    {
                        resStr = rows[0]["item_no"].ToString().Trim();
                    }
                }
            }

            return resStr;
        }

        /// <summary>
        /// An empty virtual hook that a derived form can override.
        /// </summary>
        protected virtual void NewImport(string item_no, decimal item_qty)
        { }

        /// <summary>
        /// 自动转化（配方转组合）
        /// </summary>
        /// <param name="partItemNo"></param>
        /// <param name="mainItemNo"></param>
        /// <param name="hadMainItem"></param>
        /// <param name="mainItemSaleFlag"></param>
        protected virtual void AutoTransItem(string partItemNo, out string mainItemNo, out bool hadMainItem, out string mainItemSaleFlag)
        {
            // Defaults: the part item maps to itself, with `hadMainItem` false and an empty sale
            // flag, so callers always get usable out values when no conversion row exists.
            hadMainItem = false;
            mainItemSaleFlag = string.Empty;
            mainItemNo = partItemNo;
            // The conversion table is loaded once on first use and cached in `_DtPreTransItem`.
            if (_DtPreTransItem == null)
            {
                BDItemInfoBll itemBll = new BDItemInfoBll();
                _DtPreTransItem = itemBll.GetTransItem();
            }

            DataRow[] rows = _DtPreTransItem.Select(string.Format("part_item_no='{0}'", partItemNo));
            if (rows != null && rows.Length > 0)
            {
                hadMainItem = true;
                mainItemSaleFlag = rows[0]["sale_flag"].ToString().Trim();
                // `hadMainItem` and `sale_flag` are reported even when
                // `_SkipAutoTransItemWhenImport` is set; only the replacement with `comb_item_no`
                // is suppressed.
                if (!_SkipAutoTransItemWhenImport)
                {
                    mainItemNo = rows[0]["comb_item_no"].ToString().Trim();
                }
            }
        }

        /// <summary>
        /// 导入之前准备工作
        /// </summary>
        protected virtual void BeforeImport()
        {
            // Locks the main toolbar, master panel, detail toolbar and grid so the user cannot
            // edit while the worker thread fills the import tables.
            _Importing = true;
            this.lblListTitle.Text = "正在导入，请稍等……";
            this.tlMain.Enabled = false;
            this.pnlMasterInfo.Enabled = false;
            this.tlDetailList.Enabled = false;
            this.dgvDetail.Enabled = false;
            // `_DtImprot` starts as an empty table with the grid's column layout. Input and
            // rejected rows from a previous import are cleared, so each import starts fresh.
            _DtImprot = this.dgvDetail.DtSource.Clone();
            _DtImportInput.Rows.Clear();
            _DtNotImport.Rows.Clear();

        }

        /// <summary>
        /// 导入之后操作
        /// </summary>
        protected virtual void AfterImport()
        {
            // Runs once the import has finished and re-enables the controls that `BeforeImport`
            // locked.
            _Importing = false;
            this.lblListTitle.Text = "详细信息";
            this.tlMain.Enabled = true;
            this.pnlMasterInfo.Enabled = true;
            this.tlDetailList.Enabled = true;
            this.dgvDetail.Enabled = true;
            // The grid is rebound to `_DtImprot`, so after the import it shows whatever rows ended
            // up in that table.
            this.dgvDetail.DtSource = _DtImprot;
            this.dgvDetail.DataBind();
            BindUnitNo2Combox();
            //显示不成功的
            if (_DtNotImport != null && _DtNotImport.Rows.Count > 0)
            {
                FrmNotImport frm = new FrmNotImport();
                frm.DtNotImport = _DtNotImport;
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// 异步导入
        /// </summary>
        /// <param name="fileName"></param>
        private void ImportData(string fileName, bool isQty)
        {
            // `BeforeImport` runs synchronously on the calling UI thread, before the worker
            // starts, so the form is already locked when reading begins.
            this.BeforeImport();
            _ThdImport = new Thread(
                    delegate()
                    {
                        ImportData_T(fileName, isQty);
                    }
                );

            // The call returns at once; finishing up happens later when the worker posts
            // `_InsAfterImport` back to the form.
            _ThdImport.Start();
        }

        /// <summary>
        /// 导入数据线程
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="isQty"></param>
        private void ImportData_T(string fileName, bool isQty)
        {
            FileStream fStream = null;
            StreamReader sr = null;
            try
            {
                // Runs on the worker thread. It reads the file line by line into `_DtImportInput`,
                // sends it through `NewImportS1`, and in every outcome posts `_InsAfterImport` to
                // the UI thread through `BeginInvoke`.
                fStream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                sr = new StreamReader(fStream);
                string content = string.Empty, item_no;
                string[] lineCut = null;
                while ((content = sr.ReadLine()) != null)
                {
                    // Blank or whitespace-only lines are skipped. A line containing a tab is split
                    // on tabs, otherwise on commas. For example, `6901234\t12.5` gives item
                    // `6901234` with quantity 12.5 when `isQty` is true.
                    if (content.Trim() == string.Empty) continue;
                    if (content.Contains("\t"))
                        lineCut = content.Split('\t');//可以识别逗号、tab键
                    else
                        lineCut = content.Split(',');//为了兼容用户的excel文件导入//不用导入自动转化功能，因为只是针对当前的导入窗口。
                    
                    
                    item_no = string.Empty;
                    decimal item_qty = SIString.TryDec(0);
                    //配货导入单
                    decimal c_qty = SIString.TryDec(0);
                    decimal f_qty = SIString.TryDec(0);

                    // A line with a single field imports the item with quantity 0. When `isQty` is
                    // false, every quantity is 0 whatever the file contains.
                    if (lineCut.Length == 1)
                    {
                        item_no = lineCut[0];
                        item_qty = 0;
                    }
                    else
                    {
                        item_no = lineCut[0];
                        item_qty = isQty ? EVMETOR.Renbenor.Util.SIString.TryDec(lineCut[1]) : 0;
                        //配货导入单
                        if (_transNo.Equals(SheetTransNo.TransDispatchRequestImport))
                        {
                            // Dispatch-request imports read four fields: item, `c_qty`, `f_qty`,
                            // then the quantity. A shorter line throws, which the catch below
                            // turns into a message box and ends the reading.
                            c_qty = isQty ? EVMETOR.Renbenor.Util.SIString.TryDec(lineCut[1]) : 0;
                            f_qty = isQty ? EVMETOR.Renbenor.Util.SIString.TryDec(lineCut[2]) : 0;
                            item_qty = isQty ? EVMETOR.Renbenor.Util.SIString.TryDec(lineCut[3]) : 0;
                        }
                    }
                    // An item code containing a single quote is not imported. It is recorded in
                    // `_DtNotImport` together with the message text.
                    if (item_no.Contains("'"))
                    {
                        _DtNotImport.Rows.Add(item_no, "条码不能包含单引号。");
                        continue;
                    }
                    DataRow dr = _DtImportInput.NewRow();
                    dr["item_no"] = item_no.Trim();
                    dr["qty"] = item_qty;
                    //配货导入单
                    if (_transNo.Equals(SheetTransNo.TransDispatchRequestImport))
                    {
                        dr["c_qty"] = c_qty;
                        dr["f_qty"] = f_qty;
                    }

                    // A third field is taken as a price only when the grid has a `valid_price`
                    // column. An unreadable value becomes 0.
                    if (this.dgvDetail.DtSource.Columns.Contains("valid_price") && lineCut.Length >= 3)
                    {
                        dr["price"] = EVMETOR.Renbenor.Util.SIString.TryDec(lineCut[2], 0);
                    }
                    _DtImportInput.Rows.Add(dr);
                    dr = null;
                }

                sr.Close();
                fStream.Close();

                // Batching starts only after the whole file has been read and both readers are
                // closed.
                NewImportS1();

                // The source file is deleted only when `NeedDelFile` was set; the flag is then
                // reset, so a later import keeps its file unless the flag is set again.
                if (NeedDelFile && File.Exists(fileName))
                {
                    File.Delete(fileName);
                    NeedDelFile = false;
                }
            }
            catch (Exception exc)
            {
                if (sr != null)
                {
                    sr.Close();
                }
                if (fStream != null)
                {
                    fStream.Close();
                }
                // The error text is shown on the UI thread through `BeginInvoke`, because this
                // code runs on the worker thread.
                this.BeginInvoke(new MethodInvoker(() => EVMETOR.Renbenor.Common.MsgBox.Show(exc.Message)));
            }
            finally
            {
                // In the `finally` block, so the form is unlocked and rebound whether the import
                // succeeded or failed.
                this.BeginInvoke(_InsAfterImport);
            }
        }

        /// <summary>
        /// 分批导入的方法。
        /// </summary>
        private void NewImportS1()
        {
            //策略：每次处理 _ProcPerCount 条数据，逐批交给导入处理。
            if (this._DtImportInput == null || this._DtImportInput.Rows.Count == 0)
            {
                // An empty or missing input table produces no batches, and `NewImportS2` is never
                // called.
                return;
            }
            int cnt = this._DtImportInput.Rows.Count;
            DataTable dt = this._DtImportInput.Clone();
            // The number of pages is the ceiling of rows divided by `_ProcPerCount`. For example,
            // 250 rows at 100 per batch gives 250 % 100 = 50, so 250 / 100 + 1 = 3 pages; 200 rows
            // gives exactly 2.
            int pages = this._DtImportInput.Rows.Count % this._ProcPerCount == 0 ? this._DtImportInput.Rows.Count / this._ProcPerCount : this._DtImportInput.Rows.Count / this._ProcPerCount + 1;
            for (int i = 0; i < pages; i++)
            {
                // Only the last page stops at the real row count. With 250 rows and 100 per batch,
                // pages 0 and 1 copy rows 0–99 and 100–199, and the last page copies 200–249.
                if (i == pages - 1)
                {
                    #region 最后一页
                    dt = this._DtImportInput.Clone();
                    for (int j = i * this._ProcPerCount; j < cnt; j++)
                    {
                        //配货导入单
                        if (_transNo.Equals(SheetTransNo.TransDispatchRequestImport))
                        {
                            // Values are copied by column position, not by name. Four columns are
                            // copied for dispatch-request imports, three when the grid has
                            // `valid_price`, and two otherwise. The column order of
                            // `_DtImportInput` therefore decides which values travel.
                            dt.Rows.Add(this._DtImportInput.Rows[j][0], this._DtImportInput.Rows[j][1], this._DtImportInput.Rows[j][2], this._DtImportInput.Rows[j][3]);
                        }
                        else
                        {
                            if (this.dgvDetail.DtSource.Columns.Contains("valid_price"))
                            {
                                dt.Rows.Add(this._DtImportInput.Rows[j][0],
                                    this._DtImportInput.Rows[j][1],
                                    this._DtImportInput.Rows[j][2]);
                            }
                            else
                            {
                                dt.Rows.Add(this._DtImportInput.Rows[j][0],
                                    this._DtImportInput.Rows[j][1]);
                            }
                        }
                    }
                    // Each batch is a fresh clone holding only that page's rows and is handed to
                    // `NewImportS2` synchronously, still on the worker thread.
                    NewImportS2(dt);
                    #endregion
                }
                else
                {
                    dt = this._DtImportInput.Clone();
                    // Full pages copy exactly `_ProcPerCount` rows, from index `i * _ProcPerCount`
                    // up to but not including `(i + 1) * _ProcPerCount`.
                    for (int j = (i * this._ProcPerCount); j < ((i + 1) * this._ProcPerCount); j++)
                    {
                        //配货导入单
                        if (_transNo.Equals(SheetTransNo.TransDispatchRequestImport))
                        {
                            dt.Rows.Add(this._DtImportInput.Rows[j][0], this._DtImportInput.Rows[j][1], this._DtImportInput.Rows[j][2], this._DtImportInput.Rows[j][3]);
                        }
                        else
                        {
                            if (this.dgvDetail.DtSource.Columns.Contains("valid_price"))
                            {
                                dt.Rows.Add(this._DtImportInput.Rows[j][0],
                                    this._DtImportInput.Rows[j][1],
                                    this._DtImportInput.Rows[j][2]);
                            }
                            else
                            {
                                dt.Rows.Add(this._DtImportInput.Rows[j][0],
                                    this._DtImportInput.Rows[j][1]);
                            }
                        }
                    }
                    NewImportS2(dt);
                }
            }
        }

        #endregion

        #endregion
    }
}
