/*
 * Builds the detail-list toolbar of a sheet form and handles importing and exporting detail lines
 * as tab- or comma-separated text files, looking up item numbers, adding and deleting rows, and
 * confirming before the form closes. An import starts on the UI thread in ImportData, which calls
 * BeforeImport to lock the form, then a worker thread runs ImportData_T. ImportData_T parses the
 * file into _DtImportInput, or into _DtNotImport for rejected lines, and NewImportS1 passes the
 * accepted rows to NewImportS2 in batches of _ProcPerCount. The worker finally posts
 * _InsAfterImport back to the UI thread. AutoTransItem and ImportFileReturnItemNo each load their
 * item table once per form instance and filter that cached table on later calls.
 */
namespace EVMETOR.Renbenor.Client.FormBase
{
    using EVMETOR.Renbenor.BLL;
    using EVMETOR.Renbenor.Client;
    using EVMETOR.Renbenor.Client.FormCommon;
    using EVMETOR.Renbenor.Common;
    using EVMETOR.Renbenor.Common.Utils;
    using EVMETOR.Renbenor.DAL.Common;
    using EVMETOR.Renbenor.ExControls;
    using EVMETOR.Renbenor.ExControls.DataGrid;
    using EVMETOR.Renbenor.Model;
    using EVMETOR.Renbenor.Util;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;

    public partial class FrmSheet : FrmBase
    {
        /// <summary>
        /// Virtual hook so derived sheets can change what the "add" toolbar button does; by default
        /// the grid appends a row, passing true.
        /// </summary>
        protected virtual void AddNewRow()
        {
            this.dgvDetail.AddNewRow(true);
        }

        /// <summary>
        /// Undoes BeforeImport: it clears the _Importing flag, restores the list title, re-enables
        /// the toolbars, master panel and grid, and binds the grid to _DtImprot. It touches
        /// controls, so it must run on the UI thread, not on the import worker. Lines rejected
        /// during parsing are then shown in a modal FrmNotImport dialog, and only when at least one
        /// was recorded.
        /// </summary>
        protected virtual void AfterImport()
        {
            this._Importing = false;
            this.lblListTitle.Text = "详细信息";
            this.tlMain.Enabled = true;
            this.pnlMasterInfo.Enabled = true;
            this.tlDetailList.Enabled = true;
            this.dgvDetail.Enabled = true;
            this.dgvDetail.DataSource = this._DtImprot;
            if ((this._DtNotImport != null) && (this._DtNotImport.Rows.Count > 0))
            {
                new FrmNotImport { DtNotImport = this._DtNotImport }.ShowDialog();
            }
        }

        /// <summary>
        /// Maps a part item to the combined item it belongs to, using the table from
        /// BDItemInfoBll.GetTransItem, which is loaded on the first call and reused afterwards. All
        /// outputs start as "not found": mainItemNo equals partItemNo, hadMainItem is false and
        /// mainItemSaleFlag is empty. Only the first matching row is used. When
        /// _SkipAutoTransItemWhenImport is set, the caller still learns that a main item exists and
        /// gets its sale flag, but mainItemNo stays the part number.
        /// </summary>
        protected virtual void AutoTransItem(string partItemNo, out string mainItemNo, out bool hadMainItem, out string mainItemSaleFlag)
        {
            hadMainItem = false;
            mainItemSaleFlag = string.Empty;
            mainItemNo = partItemNo;
            if (this._DtPreTransItem == null)
            {
                BDItemInfoBll bll = new BDItemInfoBll();
                this._DtPreTransItem = bll.GetTransItem();
            }
            // Single quotes are doubled so the value stays a valid DataTable.Select string
            // literal; for example O'B becomes the filter part_item_no='O''B'. A null part number
            // is searched as an empty string.
            string filterValue = (partItemNo ?? string.Empty).Replace("'", "''");
            DataRow[] rowArray = this._DtPreTransItem.Select(string.Format("part_item_no='{0}'", filterValue));
            if ((rowArray != null) && (rowArray.Length > 0))
            {
                hadMainItem = true;
                mainItemSaleFlag = rowArray[0]["sale_flag"].ToString().Trim();
                if (!this._SkipAutoTransItemWhenImport)
                {
                    mainItemNo = rowArray[0]["comb_item_no"].ToString().Trim();
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread before the worker starts. It sets _Importing, shows the
        /// "importing" title and disables every control the user could change during the import.
        /// </summary>
        protected virtual void BeforeImport()
        {
            this._Importing = true;
            this.lblListTitle.Text = "正在导入，请稍等……";
            this.tlMain.Enabled = false;
            this.pnlMasterInfo.Enabled = false;
            this.tlDetailList.Enabled = false;
            this.dgvDetail.Enabled = false;
            // Only a DataTable-bound grid gets a fresh result table: Clone copies the columns of
            // DtSource but no rows, so imported rows start from an empty table with the grid's
            // schema. Both _DtImportInput and _DtNotImport must already exist, because they are
            // cleared here without a null check. For any other data source, _DtImprot and both
            // tables keep whatever an earlier import left in them.
            if ((this.dgvDetail.DataSource is DataTable) && (this.dgvDetail.DataSource != null))
            {
                this._DtImprot = this.dgvDetail.DtSource.Clone();
                this._DtImportInput.Rows.Clear();
                this._DtNotImport.Rows.Clear();
            }
        }

        /// <summary>
        /// Writes one line per detail row that has a non-empty item_no, with tab-separated fields,
        /// in UTF-8. This matches what ImportData_T reads back. With isQty false, each line is the
        /// item number followed by a tab. Errors are logged and shown to the user, and the file
        /// may be missing or partial.
        /// </summary>
        private void ExportData(string saveFileName, bool isQty)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                // First source kind: a DataTable-bound grid, read by column name. Numbers are
                // written with two decimals, for example 5 becomes 5.00.
                if ((this.dgvDetail.DataSource is DataTable) && (this.dgvDetail.DtSource != null))
                {
                    string itemNo = string.Empty;
                    decimal qty = 0M;
                    foreach (DataRow row in this.dgvDetail.DtSource.Rows)
                    {
                        itemNo = SIString.TryStr(row["item_no"]);
                        if (itemNo != string.Empty)
                        {
                            if (isQty)
                            {
                                // For SheetTransNo.拷货盘点录入 the line holds four fields, item, c_qty,
                                // f_qty and m_qty, in the same order that ImportData_T reads them
                                // back. Every other sheet writes item and real_qty.
                                if (this._transNo.Equals(SheetTransNo.拷货盘点录入))
                                {
                                    decimal cQty = SIString.TryDec(row["c_qty"]);
                                    decimal fQty = SIString.TryDec(row["f_qty"]);
                                    qty = SIString.TryDec(row["m_qty"]);
                                    builder.AppendLine(itemNo + "\t" + cQty.ToString("0.00") + "\t" + fQty.ToString("0.00") + "\t" + qty.ToString("0.00"));
                                }
                                else
                                {
                                    qty = SIString.TryDec(row["real_qty"]);
                                    builder.AppendLine(itemNo + "\t" + qty.ToString("0.00"));
                                }
                            }
                            else
                            {
                                builder.AppendLine(itemNo + "\t");
                            }
                        }
                    }
                }
                // Second source kind: a grid bound to a generic list. The element type is taken
                // from the first generic argument, and the required properties are found by name
                // through reflection. A missing property throws ArgumentException, which the catch
                // below logs and shows, and in that case no file is written.
                if (((this.dgvDetail.DataSource is IList) && this.dgvDetail.DataSource.GetType().IsGenericType) && (this.dgvDetail.DataSource is IList))
                {
                    IList dataSource = this.dgvDetail.DataSource as IList;
                    Type type = this.dgvDetail.DataSource.GetType().GetGenericArguments().FirstOrDefault<Type>();
                    PropertyInfo itemNoProp = type.GetProperties().SingleOrDefault<PropertyInfo>(delegate (PropertyInfo prop) {
                        return prop.Name.Equals("item_no");
                    });
                    if (itemNoProp == null)
                    {
                        throw new ArgumentException("数据源数据不正确...");
                    }
                    PropertyInfo realQtyProp = null;
                    PropertyInfo cQtyProp = null;
                    PropertyInfo fQtyProp = null;
                    PropertyInfo mQtyProp = null;
                    if (this._transNo.Equals(SheetTransNo.拷货盘点录入))
                    {
                        cQtyProp = type.GetProperties().SingleOrDefault<PropertyInfo>(delegate (PropertyInfo prop) {
                            return prop.Name.Equals("c_qty");
                        });
                        fQtyProp = type.GetProperties().SingleOrDefault<PropertyInfo>(delegate (PropertyInfo prop) {
                            return prop.Name.Equals("f_qty");
                        });
                        mQtyProp = type.GetProperties().SingleOrDefault<PropertyInfo>(delegate (PropertyInfo prop) {
                            return prop.Name.Equals("m_qty");
                        });
                        if ((cQtyProp == null) || (fQtyProp == null) || (mQtyProp == null))
                        {
                            throw new ArgumentException("数据源数据不正确...");
                        }
                    }
                    else
                    {
                        realQtyProp = type.GetProperties().SingleOrDefault<PropertyInfo>(delegate (PropertyInfo prop) {
                            return prop.Name.Equals("real_qty");
                        });
                        if (realQtyProp == null)
                        {
                            throw new ArgumentException("数据源数据不正确...");
                        }
                    }
                    // Rows whose item_no is null or only whitespace are skipped. Unlike the
                    // DataTable branch, quantities here use default decimal formatting rather than
                    // "0.00".
                    foreach (object item in dataSource)
                    {
                        object itemNo = itemNoProp.GetValue(item, null);
                        if ((itemNo != null) && !string.IsNullOrWhiteSpace(itemNo.ToString()))
                        {
                            decimal qty = 0M;
                            if (!isQty)
                            {
                                builder.AppendLine(string.Format("{0}\t", itemNo.ToString()));
                            }
                            else if (this._transNo.Equals(SheetTransNo.拷货盘点录入))
                            {
                                decimal cQty = SIString.TryDec(cQtyProp.GetValue(item, null));
                                decimal fQty = SIString.TryDec(fQtyProp.GetValue(item, null));
                                qty = SIString.TryDec(mQtyProp.GetValue(item, null));
                                builder.AppendLine(string.Format("{0}\t{1}\t{2}\t{3}", new object[] { itemNo.ToString(), cQty.ToString(), fQty.ToString(), qty.ToString() }));
                            }
                            else
                            {
                                qty = SIString.TryDec(realQtyProp.GetValue(item, null));
                                builder.AppendLine(string.Format("{0}\t{1}", itemNo.ToString(), qty.ToString()));
                            }
                        }
                    }
                }
                // Written even when neither branch matched, in which case the file is empty.
                // Encoding.UTF8 writes a byte-order mark, and File.ReadAllLines in ImportData_T
                // skips it.
                File.WriteAllText(saveFileName, builder.ToString(), Encoding.UTF8);
            }
            catch (Exception exception)
            {
                Logger.Instance.Error(exception);
                MsgBox.Show(exception.Message);
            }
        }

        /// <summary>
        /// Entry point for an import; it must be called on the UI thread. BeforeImport runs
        /// synchronously first, so the form is locked before the worker thread starts. The thread
        /// is started and not awaited, and this method returns at once.
        /// </summary>
        private void ImportData(string fileName, bool isQty)
        {
            this.BeforeImport();
            this._ThdImport = new Thread(delegate () {
                this.ImportData_T(fileName, isQty);
            });
            this._ThdImport.Start();
        }

        /// <summary>
        /// Runs on the worker thread. UI work is marshalled with BeginInvoke, while the import
        /// tables are filled directly on this thread. The outer finally posts _InsAfterImport
        /// whether or not parsing or batching threw, so that completion step always runs after a
        /// failure too.
        /// </summary>
        private void ImportData_T(string fileName, bool isQty)
        {
            try
            {
                try
                {
                    string[] lines = File.ReadAllLines(fileName, Encoding.UTF8);
                    string[] fields = null;
                    foreach (string line in lines)
                    {
                        // Blank or whitespace-only lines are skipped. A line that contains a tab
                        // is split on tabs only; otherwise it is split on commas. For example,
                        // "A001,3" gives item A001 and, with isQty, quantity 3.
                        if (line.Trim() != string.Empty)
                        {
                            if (line.Contains("\t"))
                            {
                                fields = line.Split(new char[] { '\t' });
                            }
                            else
                            {
                                fields = line.Split(new char[] { ',' });
                            }
                            string item = string.Empty;
                            decimal qty = 0M;
                            decimal cQty = 0M;
                            decimal fQty = 0M;
                            // A one-field line gives the item with quantity 0. With isQty false
                            // every quantity stays 0 and only item numbers matter, which matches
                            // the "item + tab" lines that ExportData writes.
                            if (fields.Length == 1)
                            {
                                item = fields[0];
                                qty = 0M;
                            }
                            else
                            {
                                item = fields[0];
                                // SIString.TryDec is applied to each quantity field; its result
                                // for text that is not a number cannot be seen here.
                                qty = isQty ? SIString.TryDec(fields[1]) : 0M;
                                // Copy-check sheets expect four columns: item, c_qty, f_qty,
                                // quantity. Here the quantity comes from the fourth column and
                                // replaces the value read from the second; a shorter line keeps
                                // the second.
                                if (this._transNo.Equals(SheetTransNo.拷货盘点录入) && (fields.Length > 3))
                                {
                                    cQty = isQty ? SIString.TryDec(fields[1]) : 0M;
                                    fQty = isQty ? SIString.TryDec(fields[2]) : 0M;
                                    qty = isQty ? SIString.TryDec(fields[3]) : 0M;
                                }
                            }
                            // Items containing a single quote are rejected into _DtNotImport with
                            // a message, as an item number and a reason. The check uses the
                            // untrimmed field, while accepted items are trimmed before they are
                            // stored.
                            if (item.Contains("'"))
                            {
                                this._DtNotImport.Rows.Add(new object[] { item, "条码不能包含单引号。" });
                            }
                            else
                            {
                                DataRow row = this._DtImportInput.NewRow();
                                row["item_no"] = item.Trim();
                                row["qty"] = qty;
                                // c_qty and f_qty are only set for SheetTransNo.拷货盘点录入.
                                // NewImportS1 copies columns by position, so for that sheet
                                // _DtImportInput's first four columns must hold these values in
                                // the order item, qty, c_qty, f_qty.
                                if (this._transNo.Equals(SheetTransNo.拷货盘点录入))
                                {
                                    row["c_qty"] = cQty;
                                    row["f_qty"] = fQty;
                                }
                                this._DtImportInput.Rows.Add(row);
                            }
                        }
                    }
                    // Batching runs only after every line has been parsed, so rejected lines are
                    // all collected before any batch is processed. An exception from NewImportS1
                    // is caught by the same handler as a read failure.
                    this.NewImportS1();
                }
                catch (Exception exception)
                {
                    Logger.Instance.Error(exception);
                    // MsgBox is shown through BeginInvoke so the dialog opens on the UI thread and
                    // the worker does not wait for it.
                    base.BeginInvoke(new MethodInvoker(() => MsgBox.Show(exception.Message)));
                }
            }
            finally
            {
                base.BeginInvoke(this._InsAfterImport);
            }
        }

        /// <summary>
        /// Turns text read from a file into a canonical item number. It searches item_no first,
        /// then item_subno, then item_barcode, and returns item_no from the first row of the first
        /// column that matches. It returns an empty string when nothing matches. The lookup table
        /// comes from BDItemInfoBll.GetItemNoAndOthNo on the first call and is reused afterwards.
        /// For example, a barcode that matches no item_no or item_subno row still resolves through
        /// the third lookup.
        /// </summary>
        protected virtual string ImportFileReturnItemNo(string strIn)
        {
            string str = string.Empty;
            if (this._DtPreItemNo == null)
            {
                BDItemInfoBll bll = new BDItemInfoBll();
                this._DtPreItemNo = bll.GetItemNoAndOthNo();
            }
            // Quotes are doubled for the Select expression in the same way as in AutoTransItem.
            string filterValue = (strIn ?? string.Empty).Replace("'", "''");
            DataRow[] rowArray = this._DtPreItemNo.Select(string.Format("item_no='{0}'", filterValue));
            if ((rowArray != null) && (rowArray.Length > 0))
            {
                str = rowArray[0]["item_no"].ToString().Trim();
                return str;
            }
            rowArray = this._DtPreItemNo.Select(string.Format("item_subno='{0}'", filterValue));
            if ((rowArray != null) && (rowArray.Length > 0))
            {
                str = rowArray[0]["item_no"].ToString().Trim();
                return str;
            }
            rowArray = this._DtPreItemNo.Select(string.Format("item_barcode='{0}'", filterValue));
            if ((rowArray != null) && (rowArray.Length > 0))
            {
                str = rowArray[0]["item_no"].ToString().Trim();
            }
            return str;
        }

        /// <summary>
        /// Folds changes in the master panel into _isChange before deciding whether to prompt.
        /// </summary>
        public virtual void btnClose_Click(object sender, EventArgs e)
        {
            if (!this._isChange && this.IsControlModelHasChange(this.pnlMasterInfo))
            {
                this._isChange = true;
            }
            // The save prompt appears only when the grid shows at least one detail row, something
            // changed, the sheet is new or a draft being edited, and the menu grants edit rights.
            // Yes saves through tlMain_SaveData and then returns, so the form stays open after
            // saving. Cancel keeps it open. No falls through and closes without saving.
            if (((this.dgvDetail.DtSource != null) && (this.dgvDetail.DtSource.DefaultView.Count > 0)) && this._isChange)
            {
                if (((this._sheetState == SheetState.新增) || (this._sheetState == SheetState.草稿修改)) && base.MenuModel.GrantEdit)
                {
                    DialogResult result = MsgBox.ShowYesNoCancel("单据已修改，是否保存单据? \r\n \r\n[是]--保存，[否]--关闭，[取消]--继续. ");
                    if (result == DialogResult.Yes)
                    {
                        this.tlMain_SaveData(null, null);
                        return;
                    }
                    if (result == DialogResult.Cancel)
                    {
                        return;
                    }
                }
            }
            else if ((((this._transNo == SheetTransNo.采购退货通知单) || (this._transNo == SheetTransNo.门店退货通知单)) || ((this._transNo == SheetTransNo.供应商补货通知单) || (this._transNo == SheetTransNo.门店要货通知单))) || (this._transNo == SheetTransNo.门店直配验收单))
            {
                if (((this._sheetState == SheetState.草稿修改) || (this._sheetState == SheetState.新增)) && this._isChange)
                {
                    DialogResult result2 = MsgBox.ShowYesNoCancel("单据已修改，是否保存单据? \r\n \r\n[是]--保存，[否]--关闭，[取消]--继续. ");
                    if (result2 == DialogResult.Yes)
                    {
                        if (!this.SaveMftSheet(true))
                        {
                            return;
                        }
                    }
                    else if (result2 == DialogResult.Cancel)
                    {
                        return;
                    }
                }
            }
            if (base.Parent != null)
            {
                // When the form is hosted in a tab page of a TabControlEx, another tab is selected
                // before the page is disposed. The index is Count - 2 when there are more than two
                // pages and 0 otherwise; for example, with 5 pages tab index 3 is selected.
                if (((base.Parent.Parent != null) && (base.Parent.Parent is TabControlEx)) && (base.Parent.Parent as TabControlEx) is TabControlEx)
                {
                    TabControlEx ex = base.Parent.Parent as TabControlEx;
                    int index = (((TabControl)ex).TabPages.Count > 2) ? (((TabControl)ex).TabPages.Count - 2) : 0;
                    ((TabControl)ex).SelectedTab = ((TabControl)ex).TabPages[index];
                }
                base.Parent.Dispose();
            }
            base.Close();
        }

        /// <summary>
        /// Rebuilds the detail toolbar from scratch each time, so it can be called again after the
        /// transaction type changes. Items get Names such as detail_add and detail_getin so other
        /// code can find them by key. For SheetTransNo.更改pos机 the add, delete, item-select, scan,
        /// copy/paste and import controls and the edit button are left out, leaving export and
        /// settings.
        /// </summary>
        protected virtual void LoadDetailListToolBar()
        {
            this.tlDetailList.Items.Clear();
            ToolStripItem item;
            if (this._transNo != SheetTransNo.更改pos机)
            {
                item = this.tlDetailList.Items.Add("添加(&A)", EVMETOR.Renbenor.Client.Properties.Resources.sheet_detail_new, new EventHandler(this.tlDetailList_AddNewRow));
                item.Name = "detail_add";
                item = this.tlDetailList.Items.Add("删除(&R)", EVMETOR.Renbenor.Client.Properties.Resources.sheet_detail_delete, new EventHandler(this.tlDetailList_DelRow));
                item.Name = "detail_del";
                item = this.tlDetailList.Items.Add("添加商品(&B)", EVMETOR.Renbenor.Client.Properties.Resources.sheet_detail_item, new EventHandler(this.tlDetailList_AddItems));
                item.Name = "detail_additem";
                item = this.tlDetailList.Items.Add("扫描(&C)", EVMETOR.Renbenor.Client.Properties.Resources.sheet_detail_scan, new EventHandler(this.tlDetailList_Scan));
                item.Name = "detail_scan";
                ToolStripSeparator separator = new ToolStripSeparator();
                separator.Name = "detail_separator1";
                this.tlDetailList.Items.Add(separator);
                ToolStripSplitButton copyButton = new ToolStripSplitButton();
                copyButton.Name = "detail_copy";
                copyButton.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                copyButton.Image = EVMETOR.Renbenor.Client.Properties.Resources.sheet_detail_copy;
                copyButton.Text = "拷贝(&P)";
                this.tlDetailList.Items.Add(copyButton);
                ToolStripMenuItem copyItemNoMenu = new ToolStripMenuItem();
                copyItemNoMenu.Text = "货号拷贝";
                copyItemNoMenu.Click += new EventHandler(this.tliBtnCopyItemForItem_Click);
                ToolStripMenuItem copyQtyMenu = new ToolStripMenuItem();
                copyQtyMenu.Name = "detail_copy_qty";
                copyQtyMenu.Text = "数量拷贝";
                copyQtyMenu.Click += new EventHandler(this.tliBtnCopyItemForQty_Click);
                ToolStripMenuItem pasteMenu = new ToolStripMenuItem();
                pasteMenu.Text = "粘贴";
                pasteMenu.Click += new EventHandler(this.tliBtnCopyItemForPaste_Click);
                copyButton.DropDownItems.AddRange(new ToolStripItem[] { copyItemNoMenu, copyQtyMenu, pasteMenu });
                ToolStripSplitButton importButton = new ToolStripSplitButton();
                importButton.Name = "detail_getin";
                importButton.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                importButton.Text = "导入(&I)";
                importButton.Image = EVMETOR.Renbenor.Client.Properties.Resources.sheet_detail_in;
                this.tlDetailList.Items.Add(importButton);
                ToolStripMenuItem importItemNoMenu = new ToolStripMenuItem();
                importItemNoMenu.Text = "货号导入";
                importItemNoMenu.Click += new EventHandler(this.tliBtnGetInItemForItem_Click);
                ToolStripMenuItem importTerminalMenu = new ToolStripMenuItem();
                importTerminalMenu.Text = "手持终端导入";
                importTerminalMenu.Click += new EventHandler(this.tliBtnGetInItemForQty_Click);
                ToolStripMenuItem importPdj3300Menu = new ToolStripMenuItem();
                importPdj3300Menu.Name = "detail_pdj_3300_import";
                importPdj3300Menu.Text = "盘点机(3300)导入";
                importPdj3300Menu.Click += new EventHandler(this.tliBtnGetPdjItemForQty_Click);
                ToolStripMenuItem importPdj3500Menu = new ToolStripMenuItem();
                importPdj3500Menu.Name = "detail_pdj_3500_import";
                importPdj3500Menu.Text = "盘点机(3500)导入";
                importPdj3500Menu.Click += new EventHandler(this.tliBtnGetPdj3500ItemForQty_Click);
                ToolStripMenuItem importPdj3700Menu = new ToolStripMenuItem();
                importPdj3700Menu.Name = "detail_pdj_3700_import";
                importPdj3700Menu.Text = "盘点机(3700)导入";
                importPdj3700Menu.Click += new EventHandler(this.tliBtnGetPdj3700ItemForQty_Click);
                // The import split button has five entries: one for item-number files, one for
                // handheld terminals, and one each for the 3300, 3500 and 3700 counting devices,
                // each with its own click handler.
                importButton.DropDownItems.AddRange(new ToolStripItem[] { importItemNoMenu, importTerminalMenu, importPdj3300Menu, importPdj3500Menu, importPdj3700Menu });
            }
            // Export is added for every transaction type, including 更改pos机. The Excel export entry
            // is wired up but hidden.
            ToolStripSplitButton exportButton = new ToolStripSplitButton();
            exportButton.Name = "detail_getout";
            exportButton.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            exportButton.Text = "导出(&X)";
            exportButton.Image = EVMETOR.Renbenor.Client.Properties.Resources.sheet_detail_out;
            this.tlDetailList.Items.Add(exportButton);
            ToolStripMenuItem exportItemNoMenu = new ToolStripMenuItem();
            exportItemNoMenu.Text = "货号导出";
            exportItemNoMenu.Click += new EventHandler(this.tliBtnGetOutItemForItem_Click);
            exportButton.DropDownItems.Add(exportItemNoMenu);
            ToolStripMenuItem exportTerminalMenu = new ToolStripMenuItem();
            exportTerminalMenu.Text = "手持终端导出";
            exportTerminalMenu.Click += new EventHandler(this.tliBtnGetOutItemForQty_Click);
            exportButton.DropDownItems.AddRange(new ToolStripItem[] { exportItemNoMenu, exportTerminalMenu });
            ToolStripMenuItem exportExcelMenu = new ToolStripMenuItem();
            exportExcelMenu.Text = "导出到Excel";
            exportExcelMenu.Visible = false;
            exportExcelMenu.Click += new EventHandler(this.tliBtnExportExcel_Click);
            exportButton.DropDownItems.AddRange(new ToolStripItem[] { exportExcelMenu });
            ToolStripItem separator2 = new ToolStripSeparator();
            separator2.Name = "detail_separator2";
            this.tlDetailList.Items.Add(separator2);
            item = this.tlDetailList.Items.Add("设置(&H)", EVMETOR.Renbenor.Client.Properties.Resources.sheet_detail_set, new EventHandler(this.tlDetailList_Setting));
            item.Name = "detail_setting";
            if (this._transNo != SheetTransNo.更改pos机)
            {
                ToolStripSplitButton editButton = new ToolStripSplitButton();
                editButton.Name = "detail_edit";
                editButton.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                editButton.Text = "编辑";
                editButton.Image = EVMETOR.Renbenor.Client.Properties.Resources.sheet_detail_edit;
                // The edit split button, holding the formula entry, stays visible only for the
                // transaction types listed here and is hidden for all others.
                if ((((this.TransNo != SheetTransNo.供应商退货单) && (this.TransNo != SheetTransNo.门店退货单))
                    && ((this.TransNo != SheetTransNo.门店退货单_手持) && (this.TransNo != SheetTransNo.门店退货单_无单退货)))
                    && (((this.TransNo != SheetTransNo.采购订货) && (this.TransNo != SheetTransNo.采购收货))
                    && ((this.TransNo != SheetTransNo.盘点录入) && (this.TransNo != SheetTransNo.盘点差异原因录入)))
                    && (((this.TransNo != SheetTransNo.无采购入库单) && (this.TransNo != SheetTransNo.直配出库单))
                    && ((this.TransNo != SheetTransNo.更改pos机) && (this.TransNo != SheetTransNo.拷货盘点录入))))
                {
                    editButton.Visible = false;
                }
                this.tlDetailList.Items.Add(editButton);
                ToolStripMenuItem formulaMenu = new ToolStripMenuItem();
                formulaMenu.Text = "公式";
                formulaMenu.Click += new EventHandler(this.tliExpr_Click);
                editButton.DropDownItems.Add(formulaMenu);
            }
        }

        /// <summary>
        /// Splits _DtImportInput into consecutive batches of _ProcPerCount rows and hands each
        /// batch to NewImportS2, in order, on the import worker thread. It does nothing when the
        /// input table is null or empty.
        /// </summary>
        private void NewImportS1()
        {
            if ((this._DtImportInput != null) && (this._DtImportInput.Rows.Count != 0))
            {
                int count = this._DtImportInput.Rows.Count;
                DataTable dataTable = this._DtImportInput.Clone();
                // Number of batches, rounded up; _ProcPerCount must be positive, since zero throws
                // DivideByZeroException. Example: 250 rows with 100 per batch gives 250 % 100 =
                // 50, so 250 / 100 + 1 = 3 batches, covering rows 0–99, 100–199 and 200–249.
                int batchCount = (this._DtImportInput.Rows.Count % this._ProcPerCount) == 0 ? (this._DtImportInput.Rows.Count / this._ProcPerCount) : ((this._DtImportInput.Rows.Count / this._ProcPerCount) + 1);
                for (int j = 0; j < batchCount; j++)
                {
                    // The last batch runs to count so it takes the remainder; every earlier batch
                    // takes exactly _ProcPerCount rows. Each batch starts as a new schema clone of
                    // the input table.
                    if (j == (batchCount - 1))
                    {
                        dataTable = this._DtImportInput.Clone();
                        for (int i = j * this._ProcPerCount; i < count; i++)
                        {
                            if (this._transNo.Equals(SheetTransNo.拷货盘点录入))
                            {
                                // Values are copied by column position: four columns for
                                // SheetTransNo.拷货盘点录入 and two, item and qty, for every other
                                // sheet. Any further columns in the clone get their defaults.
                                dataTable.Rows.Add(new object[] { this._DtImportInput.Rows[i][0], this._DtImportInput.Rows[i][1], this._DtImportInput.Rows[i][2], this._DtImportInput.Rows[i][3] });
                            }
                            else
                            {
                                dataTable.Rows.Add(new object[] { this._DtImportInput.Rows[i][0], this._DtImportInput.Rows[i][1] });
                            }
                        }
                        this.NewImportS2(dataTable);
                    }
                    else
                    {
                        dataTable = this._DtImportInput.Clone();
                        for (int i = j * this._ProcPerCount; i < ((j + 1) * this._ProcPerCount); i++)
                        {
                            if (this._transNo.Equals(SheetTransNo.拷货盘点录入))
                            {
                                dataTable.Rows.Add(new object[] { this._DtImportInput.Rows[i][0], this._DtImportInput.Rows[i][1], this._DtImportInput.Rows[i][2], this._DtImportInput.Rows[i][3] });
                            }
                            else
                            {
                                dataTable.Rows.Add(new object[] { this._DtImportInput.Rows[i][0], this._DtImportInput.Rows[i][1] });
                            }
                        }
                        this.NewImportS2(dataTable);
                    }
                }
            }
        }

        /// <summary>
        /// Opens the item picker dialog for the current sheet, but only after MasterDataValiad
        /// accepts the master fields. Chosen items come back through
        /// tlDetailList_SelectItemsCallback, not through a return value.
        /// </summary>
        protected virtual void tlDetailList_AddItems(object sender, EventArgs e)
        {
            string str;
            if (!this.MasterDataValiad())
            {
                return;
            }
            // Notice and direct-delivery acceptance sheets build the picker from _sheetData with
            // no filter and limit it to _currentStockNo. Focus returns to the detail grid after
            // the dialog closes.
            if ((this._transNo == SheetTransNo.采购退货通知单) || (this._transNo == SheetTransNo.门店退货通知单) || ((this._transNo == SheetTransNo.供应商补货通知单) || (this._transNo == SheetTransNo.门店要货通知单))
                || (this._transNo == SheetTransNo.门店直配验收单))
            {
                FrmItemSelect select = new FrmItemSelect(this._transNo, this._sheetData, FilterMode.None, string.Empty, false) {
                    Stock_no = this._currentStockNo
                };
                select.SelectItemsCallback += new FrmItemSelect.SelectItemsCallbackHandler(this.tlDetailList_SelectItemsCallback);
                select.ShowDialog();
                this.dgvDetail.Select();
                return;
            }
            EVMETOR.Renbenor.Model.IEntity masterEntityData = this.GetMasterEntityData();
            FrmItemSelect select2 = null;
            switch (this._transNo)
            {
                case SheetTransNo.采购订货:
                case SheetTransNo.采购收货:
                    {
                        // Purchase order and receipt sheets filter the picker by the master's
                        // supplier. When system parameter supitem_ctrl is "2", SelectAllTag is
                        // also set to that supplier. The master entity must be a
                        // t_pm_sheet_master, because the cast result is used without a null check.
                        EVMETOR.Renbenor.Model.t_pm_sheet_master master = masterEntityData as EVMETOR.Renbenor.Model.t_pm_sheet_master;
                        select2 = new FrmItemSelect(this._transNo, masterEntityData, FilterMode.Supplier, master.supcust_no, false);
                        if (GCommonDal.GetSysParm("000", "supitem_ctrl", "0") == "2")
                        {
                            select2.SelectAllTag = master.supcust_no;
                        }
                        break;
                    }
                case SheetTransNo.盘点录入:
                    {
                        EVMETOR.Renbenor.Model.t_im_check_master master2 = masterEntityData as EVMETOR.Renbenor.Model.t_im_check_master;
                        // For check entry, oper_range "2" filters by class and "3" by brand, and
                        // both pass master2.check_cls with the last flag true. Any other range
                        // uses no filter and reads check_cls through
                        // GCommonBll.GetEntityFieldValue instead.
                        FilterMode posNO = (master2.oper_range == "2") ? FilterMode.Cls : ((master2.oper_range == "3") ? FilterMode.Brand : FilterMode.None);
                        str = GCommonBll.GetEntityFieldValue(masterEntityData, "check_cls");
                        if ((master2.oper_range == "2") || (master2.oper_range == "3"))
                        {
                            select2 = new FrmItemSelect(this._transNo, masterEntityData, posNO, master2.check_cls, true);
                            select2.SelectAllTag = master2.check_cls;
                        }
                        else
                        {
                            select2 = new FrmItemSelect(this._transNo, masterEntityData, posNO, str, false);
                            select2.SelectAllTag = str;
                        }
                        break;
                    }
                case SheetTransNo.无采购入库单:
                case SheetTransNo.直配出库单:
                    select2 = new FrmItemSelect(this._transNo, masterEntityData, FilterMode.Cls, string.Empty, false);
                    break;

                case SheetTransNo.门店退货单_无单退货:
                    select2 = new FrmItemSelect(this._transNo, masterEntityData, FilterMode.Cls, string.Empty, false);
                    break;

                case SheetTransNo.供应商退货单:
                case SheetTransNo.门店退货单_手持:
                case SheetTransNo.门店退货单:
                    select2 = new FrmItemSelect(this._transNo, masterEntityData, FilterMode.Cls, string.Empty, false);
                    break;

                case SheetTransNo.自营拷分货入库:
                    select2 = new FrmItemSelect(this._transNo, masterEntityData, FilterMode.Cls, string.Empty, false);
                    break;

                default:
                    select2 = new FrmItemSelect(this._transNo, masterEntityData, FilterMode.None, string.Empty, false);
                    break;
            }
            select2.SelectItemsCallback += new FrmItemSelect.SelectItemsCallbackHandler(this.tlDetailList_SelectItemsCallback);
            select2.ShowDialog();
        }

        protected virtual void tlDetailList_AddNewRow(object sender, EventArgs e)
        {
            this.AddNewRow();
        }

        /// <summary>
        /// Deleting is blocked for approved sheets. The grid gets focus first so that CurrentCell
        /// and CurrentRow refer to the row the user is on.
        /// </summary>
        protected virtual void tlDetailList_DelRow(object sender, EventArgs e)
        {
            if (this._sheetState != SheetState.已审核)
            {
                if (!this.dgvDetail.Focused)
                {
                    this.dgvDetail.Focus();
                }
                if (this.dgvDetail.CurrentCell != null)
                {
                    // A row whose cell is being edited is not removed, and the method returns
                    // without marking a change. After a removal, AcceptChanges on DtSource commits
                    // it, so the row leaves the table instead of staying in the Deleted state.
                    if (!this.dgvDetail.CurrentCell.IsInEditMode)
                    {
                        this.dgvDetail.Rows.Remove(this.dgvDetail.CurrentRow);
                        if (this.dgvDetail.DtSource != null)
                        {
                            this.dgvDetail.DtSource.AcceptChanges();
                        }
                    }
                    else
                    {
                        return;
                    }
                }
                // When more than one row remains and item_no is a visible column, the cursor moves
                // to item_no on the last row. The summary is recalculated and _isChange is set
                // even when no row was current and nothing was removed.
                if (((this.dgvDetail.RowCount > 1) && this.dgvDetail.Columns.Contains("item_no")) && this.dgvDetail.Columns["item_no"].Visible)
                {
                    this.dgvDetail.CurrentCell = this.dgvDetail["item_no", this.dgvDetail.RowCount - 1];
                }
                this.dgvDetail.RecalculateSummary();
                this._isChange = true;
            }
        }
    }
}
