/*
 * Implements the detail-grid copy, paste, import and export commands of a sheet form. The copy
 * buttons write the current details to item_no_list.txt in the application's startup folder, and
 * the paste button reads that same file back, so the file works as a clipboard between sheets.
 * Each import and paste button first runs CheckImportData, which requires an unapproved sheet,
 * valid master data, an empty detail list and visible item and quantity columns. NewImportS2
 * resolves the barcodes of an imported table to item numbers, moves rows it cannot use into
 * _DtNotImport and passes the rest to NewImportS3, which turns them into detail models. Exports go
 * to text files through ExportData, or to an .xls workbook built from the grid with NPOI.
 */
using System;
using System.Reflection;
using System.Linq;

using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;
using System.Collections;

using NPOI.HSSF.UserModel;
using System.Data;
using NPOI.SS.UserModel;
using SheetState = EVMETOR.Renbenor.Model.SheetState;
using System.Text;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Util;

using EVMETOR.Renbenor.Common.Utils;
using EVMETOR.Renbenor.DAL.EF;
using EVMETOR.Renbenor.Model.Mft;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.ExControls.DataGrid;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Client.FormCommon;
using EVMETOR.Renbenor.ExControls;

namespace EVMETOR.Renbenor.Client.FormBase
{
    public partial class FrmSheet : FrmBase
    {
        #region NewImport

        /// <summary>
        /// Cleans an imported table that has item_no and qty columns. Each barcode is mapped to an
        /// item number and, where one is assigned, to its main item. The cleaned table then goes to
        /// NewImportS3.
        /// </summary>
        private void NewImportS2(DataTable dtIn)
        {
            // A null or empty table returns before NewImportS3 is called, so nothing is added to
            // the details.
            if (dtIn == null || dtIn.Rows.Count == 0) return;
            // _DtPreItemNo is loaded from the quoted item list before any row is resolved.
            var sqlWhereStr = GenWhereIn(dtIn);
            BDItemInfoBll itemBll = new BDItemInfoBll();
            _DtPreItemNo = itemBll.GetItemNoAndOthNo(sqlWhereStr);
            // Posts _InsDisImportMsg asynchronously for the first row's item. Any exception here
            // is swallowed so the import continues, for example a missing column or a form handle
            // that does not exist yet when BeginInvoke is called.
            try
            {
                _ImportingItemNo = dtIn.Rows[0]["item_no"].ToString().Trim();
                this.BeginInvoke(_InsDisImportMsg);
            }
            catch
            {
            }
           
            // Walks from the last row to the first, so RemoveAt(i) only shifts rows that have
            // already been processed.
            for (int i = dtIn.Rows.Count - 1; i >= 0; i--)
            {
               
                string barCode = dtIn.Rows[i]["item_no"].ToString().Trim();
                SIString.TryDec(dtIn.Rows[i]["qty"]);
                // The untouched value is kept so the rejection record shows what the file actually
                // contained, even after it is resolved.
                string originalBarCode = barCode;

                barCode = ImportFileReturnItemNo(barCode);
                // When no item number is found, the row is removed and logged in _DtNotImport with
                // the original barcode and a "no product found" message.
                if (string.IsNullOrEmpty(barCode.Trim()))
                {
                    dtIn.Rows.RemoveAt(i);
                    _DtNotImport.Rows.Add(new object[]{originalBarCode, "没有找到此条码对应的商品。"});
                    continue;
                }
                bool isAssigned;
                string _tranMainItemNo;
                string nrRecord;
                // AutoTransItem reports whether a main item is assigned, and also returns that
                // main item and a record flag.
                AutoTransItem(barCode, out _tranMainItemNo, out isAssigned,out nrRecord);
                if (isAssigned)
                {
                    // An assigned row whose flag is "2" is removed and logged with the message
                    // about the main item's status. Any other assigned row is rewritten to the
                    // main item.
                    if (nrRecord == "2")
                    {
                        dtIn.Rows.RemoveAt(i);
                        _DtNotImport.Rows.Add(new object[] { barCode, "对应的主商品是淘汰状态。" });
                        continue;
                    }
                    else
                    {
                       barCode = _tranMainItemNo;   
                    }
                }
                // The resolved number is written back so that NewImportS3 reads item numbers
                // instead of raw barcodes.
                dtIn.Rows[i]["item_no"] = barCode;

            }
            NewImportS3(dtIn);

        }
        /// <summary>
        /// Builds one SheetDetailEditModel_ME per row and adds it to the grid's bound list. This
        /// only happens for purchase receipt, purchase return, price change, direct delivery
        /// inspection and shipment sheets. Every other sheet type returns at once.
        /// </summary>
        protected virtual void NewImportS3(DataTable dtIn)
        {
            if (this._transNo != SheetTransNo.采购入库单 &&
                this._transNo != SheetTransNo.采购退出库单 &&
                this._transNo != SheetTransNo.变价单 &&
                this._transNo != SheetTransNo.直送验货单 &&
                this._transNo != SheetTransNo.出货单)
            {
                return;
            }
          
            if (null == dtIn || dtIn.Rows.Count == 0) return;
            string itemNo;
            t_bd_item_info item;
            Action _act = null;
            // Models are appended to the list bound to dgvDetail. When the source is not an
            // IList<SheetDetailEditModel_ME>, a new local list is used instead.
            IList<SheetDetailEditModel_ME> lst = dgvDetail.DataSource as IList<SheetDetailEditModel_ME>;
            if (lst == null) lst = new List<SheetDetailEditModel_ME>();
            foreach (DataRow item1 in dtIn.Rows)
            {
                // Reset on each row so that every row gets its own delegate, which captures the
                // model built for that iteration.
                _act = null;
                itemNo = SIString.TryStr(item1["item_no"]);
                if (!string.IsNullOrEmpty(itemNo))
                {
                    // Rows with an empty item_no, or with an item the repository cannot find, are
                    // skipped without any entry in _DtNotImport.
                    item = _itemRepository.GetById(itemNo);
                    if (item != null)
                    {
                        // Both valid_price and sale_price come from the item's sale price, and tax
                        // comes from its sale tax.
                        var model = new SheetDetailEditModel_ME
                        {
                            item_no = item.item_no.Trim(),
                            item_size = item.item_size,
                            item_subno = item.item_subno,
                            item_name = item.item_name.Trim(),
                            item_clsname = item.ItemCls.item_clsname,
                            item_supcust = item.item_supcust,

                            pur_unit = item.pur_unit,
                            valid_price = item.sale_price,
                            tax = item.sale_tax,
                            unit_no = item.unit_no,
                            
                            sale_price = item.sale_price
                        };
                        // Quantities are derived only when a qty column exists. For example, qty
                        // 24 with purchase_spec 12 gives large_qty 2, and with a sale price of 3.5
                        // it gives sub_amt 84.
                        if (dtIn.Columns.Contains("qty"))
                        {
                            model.real_qty = SIString.TryDec(item1["qty"]);
                            model.large_qty = model.real_qty / item.purchase_spec;
                            model.sub_amt = model.real_qty * model.valid_price;
                        }
                        // The add is marshalled to the UI thread when this runs on a worker.
                        // Invoke is synchronous, so each model is added before the next row is
                        // read.
                        if (InvokeRequired)
                        {
                            if (_act == null)
                                _act = () => lst.Add(model);
                            Invoke(_act);
                        }
                        else
                        {
                            lst.Add(model);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the body of a SQL IN list from the item_no column. A null or empty table gives an
        /// empty string.
        /// </summary>
        protected virtual string GenWhereIn(DataTable dtIn)
        {
            if (dtIn == null || dtIn.Rows.Count == 0) return string.Empty;
            StringBuilder sb = new StringBuilder();
            foreach (DataRow item in dtIn.Rows)
            {
                // Each value is trimmed, has embedded single quotes doubled and is wrapped in
                // quotes. For example, rows A01 and O'K produce 'A01','O''K',.
                sb.Append(string.Format("'{0}',", item["item_no"].ToString().Trim().Replace("'", "''")));
            }
            string s = string.Empty;
            // The builder always ends with a comma when there are rows, and this drops that final
            // comma.
            if (sb.ToString().EndsWith(","))
                s = sb.ToString(0, sb.ToString().Length - 1);
            return s;
        }
       
        #endregion
        //整单复制贷号格式
        protected virtual void tliBtnCopyItemForItem_Click(object sender, EventArgs e)
        {
            // Writes to the same fixed file that the paste button reads, replacing the previous
            // copy.
            string filePath = Path.Combine(Application.StartupPath, "item_no_list.txt");
            //当控件的数据源是DataTable类型
            if (dgvDetail.DataSource is DataTable && dgvDetail.DtSource != null)
            {
                // A DataTable source must have rows and an item_no column, or nothing is written.
                if (dgvDetail.DtSource.Rows.Count == 0)
                {
                    MsgBox.Show("当前明细数据为空，请检查！");
                    return;
                }
                //包含item_no 字段
                if (!dgvDetail.DtSource.Columns.Contains("item_no"))
                {
                    return;
                }
            }

            //直接是图形显示或泛型集合
            if (dgvDetail.DataSource is IList && dgvDetail.DataSource.GetType().IsGenericType)
            {
                // A generic list source must be non-empty, and its element type must have a
                // property named item_no, compared ignoring case.
                var detailData = dgvDetail.DataSource as IList;
                if (detailData == null || detailData.Count == 0)
                {
                    MsgBox.Show("当前明细数据为空，请检查！");
                    return;
                }
                var t = detailData.GetType().GetGenericArguments().FirstOrDefault();
                // A source that is neither a DataTable nor a generic IList passes both checks and
                // still reaches ExportData with the flag set to false.
                if (t == null || t.GetProperties().SingleOrDefault(prop => prop.Name.Equals("item_no", StringComparison.CurrentCultureIgnoreCase)) == null)
                {
                    return;
                }
            }


            //导出的内容要比显示的字段更多，所以可以自定义导出文件的格式，并不依赖于图形化的grid
            ExportData(filePath, false);
        }
        //整单复制商品申购格式
        protected virtual void tliBtnCopyItemForQty_Click(object sender, EventArgs e)
        {
            // Same checks as the item-only copy, but true is passed to ExportData when a real_qty
            // column or property exists.
            string filePath = Path.Combine(Application.StartupPath, "item_no_list.txt");
            //当控件的数据源是DataTable类型
            if (dgvDetail.DataSource is DataTable && dgvDetail.DtSource != null)
            {
                if (dgvDetail.DtSource.Rows.Count == 0)
                {
                    MsgBox.Show("当前明细数据为空，请检查！");
                    return;
                }
                //包含item_no 字段
                if (!dgvDetail.DtSource.Columns.Contains("item_no"))
                {
                    return;
                }
                //如果包含动画定数量字段
                if (dgvDetail.DtSource.Columns.Contains("real_qty"))
                {
                    // The quantity flag is chosen by whether the real_qty column is present.
                    ExportData(filePath, true);
                }
                else//否则
                {
                    ExportData(filePath, false);
                }
            }

            //直接是图形显示或泛型集合
            if (dgvDetail.DataSource is IList && dgvDetail.DataSource.GetType().IsGenericType)
            {
                // A DataTable is not an IList, so a DataTable source exports only in the block
                // above. A source of any other kind exports nothing here.
                var detailData = dgvDetail.DataSource as IList;
                if (detailData == null || detailData.Count == 0)
                {
                    MsgBox.Show("当前明细数据为空，请检查！");
                    return;
                }

                var t = detailData.GetType().GetGenericArguments().FirstOrDefault();
                if (t == null || t.GetProperties().SingleOrDefault(prop => prop.Name.Equals("item_no", StringComparison.CurrentCultureIgnoreCase)) == null)
                {
                    return;
                }

                if (t.GetProperties().SingleOrDefault(prop => prop.Name.Equals("real_qty", StringComparison.CurrentCultureIgnoreCase)) != null)
                {
                    ExportData(filePath, true);
                } 
                else
                {
                    ExportData(filePath, false);
                }

            }
            
        }
        //整单粘贴
        protected virtual void tliBtnCopyItemForPaste_Click(object sender, EventArgs e)
        {
            // Approved sheets are refused with a message before the clipboard file is read.
            if (this._sheetState == SheetState.已审核)
            {
                MsgBox.Show("已审核单据不能使用粘贴功能！");
                return;
            }         
            string fileName = System.Windows.Forms.Application.StartupPath + "\\item_no_list.txt";
            //先判断当前剪贴板上有没有要粘贴的内容
            if (!File.Exists(fileName)) return;


            //执行与导入相同的验证
            if (!CheckImportData()) return;


            // Imports with the flag set to true, the same value the item-and-quantity import
            // passes, so quantities copied from another sheet are read back.
            ImportData(fileName, true);
        }

        /// <summary>
        /// Shared precondition for every import and paste. It returns false for an approved sheet
        /// without showing a message of its own.
        /// </summary>
        protected bool CheckImportData()
        {
            if (this._sheetState == SheetState.已审核)
            {
                return false;
            }

            if (!MasterDataValiad())
            {
                return false;
            }

            //导入明细前明细不能含有数据
            IList list = GetDetailEntityData(_domainModel);
            // The detail entities of _domainModel are checked first, then the grid's source as an
            // IList. When neither gives a list, the emptiness check is passed.
            if (list == null)
            {
                list = dgvDetail.DataSource as IList;
            }
            // Importing into a sheet that already has details is refused, so imported rows never
            // mix with existing ones.
            if (list != null && list.Count > 0)
            {
                MsgBox.Show("明细存在数据!");
                return false;
            }
            if (!CheckItemNO_QtyVisible())
            {
                return false;
            }
            return true;
        }
        private bool CheckItemNO_QtyVisible()
        {
            // A missing column passes. Only an item_no or real_qty column that exists but is
            // hidden blocks the operation.
            if ((dgvDetail.Columns.Contains("item_no") && !dgvDetail.Columns["item_no"].Visible) ||
            (dgvDetail.Columns.Contains("real_qty") && !dgvDetail.Columns["real_qty"].Visible))
            {
                MsgBox.Show("货号列、数量列要设置为可见，才能操作!");
                return false;
            }
            return true;
        }

        //导入商品   只有item_no 的导入
        protected virtual void tliBtnGetInItemForItem_Click(object sender, EventArgs e)
        {
            if (!CheckImportData())
                return;
            // Only .txt files are offered, and the dialog restores the working directory after it
            // closes.
            OpenFileDialog openFile = new OpenFileDialog();
            openFile.Filter = "文本文件|*.txt";
            openFile.FilterIndex = 0;
            openFile.RestoreDirectory = true;
            openFile.Title = "请选择要导入的文件";
            if (openFile.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // GPubClass.IsSingle is true only while ImportData runs, and is set back to false once
            // it returns.
            GPubClass.IsSingle = true;
            ImportData(openFile.FileName, false);
            GPubClass.IsSingle = false;
        }
        //导入商品及请购数量 only item_no 重复出现 qty累加
        protected virtual void tliBtnGetInItemForQty_Click(object sender, EventArgs e)
        {
            try
            {
                if (!CheckImportData())
                    return;
                OpenFileDialog openFile = new OpenFileDialog();
                openFile.Filter = "文本文件|*.txt";
                openFile.FilterIndex = 0;
                openFile.RestoreDirectory = true;
                openFile.Title = "请选择要导入的文件";
                if (openFile.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                GPubClass.IsSingle = true;
                // Passes true, whereas the item-only import passes false. This is the variant
                // whose header says repeated items have their quantities added together.
                ImportData(openFile.FileName, true);
                GPubClass.IsSingle = false;
            }
            catch (System.Exception ex)
            {
                // Any exception raised by the checks, the dialog or the import is caught here and
                // shown with its message.
                MsgBox.Show("导入数据错误！" + ex.Message);
            }
        }
       
        //导入盘点机 item_no and qty  重复出现 qty累加 
        protected virtual void tliBtnGetPdjItemForQty_Click(object sender, EventArgs e)
        {
            try
            {
                if (!CheckImportData())
                    return;
               
                // The scanner data is read while IsSingle is set. The grid totals are then
                // recalculated and redrawn so the summary row reflects the imported quantities.
                GPubClass.IsSingle = true;
                ReadData3300();
                GPubClass.IsSingle = false;
                dgvDetail.RecalculateSummary();
                dgvDetail.Refresh();
            }
            catch (System.Exception exc)
            {
                MsgBox.ShowError("导入数据错误！" + exc.Message +exc.ToString());
            }
        }
        //导入3500盘点机 item_no and qty  重复出现 qty累加 
        protected virtual void tliBtnGetPdj3500ItemForQty_Click(object sender, EventArgs e)
        {
            try
            {
                if (!CheckImportData())
                    return;

                // Same flow as the other scanner import, reading through ReadData3500 instead.
                GPubClass.IsSingle = true;
                ReadData3500();
                GPubClass.IsSingle = false;
                dgvDetail.RecalculateSummary();
                dgvDetail.Refresh();
            }
            catch (System.Exception exc)
            {
                MsgBox.ShowError("导入数据错误！" + exc.Message + exc.ToString());
            }
        }

        //导出采集机  注:只含有item_no字段的导出
        protected virtual void tliBtnGetOutItemForItem_Click(object sender, EventArgs e)
        {
            string filePath = string.Empty;
            // The default file name is the sheet's transaction number followed by a
            // yyyyMMdd_HHmmss timestamp.
            string strFileDefalusName = string.Format("{0}{1}", this._transNo, DateTime.Now.ToString("yyyyMMdd_HHmmss"));

            using (var fileDlg = new SaveFileDialog())
            {
                fileDlg.DefaultExt = "txt";
                fileDlg.Filter = "文本文件|*.txt";
                fileDlg.FileName = strFileDefalusName;
                if (fileDlg.ShowDialog() == DialogResult.Cancel) return;
                filePath = fileDlg.FileName;
            }
            // Only a path containing a drive colon is exported. Any other result returns without
            // writing.
            if (filePath.IndexOf(":") < 0) return;

            //当控件的数据源是DataTable类型
            if (dgvDetail.DataSource is DataTable && dgvDetail.DtSource != null)
            {
                if (dgvDetail.DtSource.Rows.Count == 0)
                {
                    MsgBox.Show("当前明细数据为空，请检查！");
                    return;
                }
                //包含item_no 字段
                if (!dgvDetail.DtSource.Columns.Contains("item_no"))
                {
                    return;
                }
                //该方法强制提交图形的更改	
                AcceptChanges();
            }

            //直接是图形显示或泛型集合
            if (dgvDetail.DataSource is IList && dgvDetail.DataSource.GetType().IsGenericType)
            {
                var detailData = dgvDetail.DataSource as IList;
                if (detailData == null || detailData.Count == 0)
                {
                    MsgBox.Show("当前明细数据为空，请检查！");
                    return;
                }
                // The element type is used without a null check here, unlike the copy buttons.
                var t = dgvDetail.DataSource.GetType().GetGenericArguments().FirstOrDefault();
                var itemNoProp = t.GetProperties().SingleOrDefault(prop => prop.Name.Equals("item_no", StringComparison.CurrentCultureIgnoreCase));
                if (itemNoProp == null)
                {
                    return;
                }
            }


            //导出的内容要比显示的字段更多，所以可以自定义导出文件的格式，并不依赖于图形化的grid
            ExportData(filePath, false);
        }
        //导出采集机  注:item_no and qty字段的导出
        protected virtual void tliBtnGetOutItemForQty_Click(object sender, EventArgs e)
        {

            try
            {
                // Exports item numbers, with quantities when the sheet's quantity column exists.
                // Failures are logged and reported with a generic message.
                string filePath = string.Empty;
                string strFileDefalusName = string.Format("{0}{1}", this._transNo, DateTime.Now.ToString("yyyyMMdd_HHmmss"));
                using (var fileDlg = new SaveFileDialog())
                {
                    fileDlg.DefaultExt = "txt";
                    fileDlg.Filter = "文本文件|*.txt";
                    fileDlg.FileName = strFileDefalusName;
                    if (fileDlg.ShowDialog() == DialogResult.Cancel) return;
                    filePath = fileDlg.FileName;
                    if (filePath.IndexOf(":") < 0) return;
                }

                // This path uses the grid's own IsEmpty and Columns.Exists, so it does not depend
                // on whether the source is a DataTable or a list.
                if (dgvDetail.IsEmpty())
                {
                    MsgBox.Show("当前明细数据为空，请检查！");
                    return;
                }
                //包含item_no 字段
                if (!dgvDetail.Columns.Exists("item_no"))
                {
                    return;
                }

                //该方法强制提交图形的更改
                AcceptChanges();

                // Item requisition sheets carry their quantity in m_qty. Every other sheet type
                // uses real_qty to decide the flag.
                if (this._transNo.Equals(SheetTransNo.商品要货单))
                {
                    //如果包含申购量定数量字段
                    if (dgvDetail.Columns.Exists("m_qty"))
                    {
                        ExportData(filePath, true);
                    }
                    else//否则
                    {
                        ExportData(filePath, false);
                    }
                }
                else
                {
                    //如果包含动画定数量字段
                    if (dgvDetail.Columns.Exists("real_qty"))
                    {
                        ExportData(filePath, true);
                    }
                    else//否则
                    {
                        ExportData(filePath, false);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.Error(ex);
                MsgBox.Show("导出数据错误，请检查！");
            }
        }

        /// <summary>
        /// 导出Excel
        /// </summary>
        protected virtual void tliBtnExportExcel_Click(object sender, EventArgs e)
        {

            try
            {

                // Reads DtSource directly. Any exception, including one from a missing DtSource,
                // is logged and reported by the catch below.
                if (dgvDetail.DtSource.Rows.Count == 0)
                {
                    MsgBox.Show("当前明细数据为空，请检查！");
                    return;
                }
                //该方法强制提交图形的更改
                AcceptChanges();
                string strFileDefalusName = string.Format("{0}{1}", this._transNo, DateTime.Now.ToString("yyyyMMdd_HHmmss"));

                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.DefaultExt = "xls";
                saveFileDialog.Filter = "Excel 文件|*.xls";
                saveFileDialog.FileName = strFileDefalusName;
                if (saveFileDialog.ShowDialog() == DialogResult.Cancel) return;
                string filePath = saveFileDialog.FileName;
                if (filePath.IndexOf(":") < 0) return; //被点了取消 
                // A second colon check guards the path before the workbook is built.
                ExportExcelByMemoryStream(filePath);
            }
            catch (Exception ex)
            {
                Logger.Instance.Error(ex);
                MsgBox.Show("导出数据错误，请检查！");
            }
        }

        /// <summary>
        /// Copies the visible structure of dgvDetail into a single-sheet .xls workbook and writes
        /// it to the chosen file. Any failure is shown with its full exception text.
        /// </summary>
        private void ExportExcelByMemoryStream(string fileName)
        {

            try
            {
                MemoryStream ms = new MemoryStream();
                IWorkbook book = new HSSFWorkbook(); // NPOI's workbook and sheet hold no resources to dispose
                {
                    ISheet sheet = book.CreateSheet();
                    {
                        #region 设置Excel标题
                        // Row 0 holds the headers. Each cell is placed at the column's Index, so
                        // hidden columns are included and keep their grid positions.
                        IRow columnNameRow = sheet.CreateRow(0);


                        foreach (DataGridViewColumn dgvc in dgvDetail.Columns)
                        {
                            columnNameRow.CreateCell(dgvc.Index).SetCellValue(dgvc.HeaderText);
                        }

                        #endregion
                        #region 设置每行每列的单元格,写入数据
                        int rowIndex = 1;
                        // Data rows start at 1, directly under the header row, and follow the
                        // grid's display rows in order.
                        foreach (DataGridViewRow dr in dgvDetail.Rows)
                        {
                            IRow newRow = sheet.CreateRow(rowIndex);
                            foreach (DataGridViewCell dc in dr.Cells)
                            {
                                if (dc is DataGridViewComboBoxCell)
                                {
                                    // For a combo-box cell, the text written is taken from row 0,
                                    // column 1 of the combo's DataTable, not from the cell's own
                                    // value.
                                    var dsDTAbb = ((DataGridViewComboBoxCell)(object)dc).DataSource as DataTable;
                                    newRow.CreateCell(dc.ColumnIndex).SetCellValue(SIString.TryStr(dsDTAbb.Rows[0][1]));
                                }
                                else
                                {
                                    newRow.CreateCell(dc.ColumnIndex).SetCellValue(SIString.TryStr(dc.Value));
                                }
                            }
                            rowIndex++;
                        }//end for
                        #endregion
                        // The workbook is serialised into memory first. ToArray then copies the
                        // whole buffer regardless of Position.
                        book.Write(ms);
                        ms.Flush();
                        ms.Position = 0;
                    }
                }
                //写入到excelus
                using (FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write))
                {
                    // FileMode.Create overwrites any existing file at the chosen path.
                    byte[] data = ms.ToArray();
                    fs.Write(data, 0, data.Length);
                    fs.Flush();
                    data = null;
                }
                MsgBox.Show("导出成功");
            }
            catch (Exception ex)
            {
                MsgBox.Show(ex.ToString());
            }
        }


        // 自定义字段
        protected virtual void tlDetailList_Setting(object sender, EventArgs e)
        {
            // Ends any cell edit before the column list is rebuilt, so a pending value is not lost
            // when the columns change.
            dgvDetail.EndEdit();
            var cols = SetDetailSheetColumns();
            // The new column list is assigned only when it has entries. An empty or null result
            // leaves the grid's current ListColumn in place.
            if (cols != null && cols.Count > 0) dgvDetail.ListColumn = cols;
            var frm = new FrmSet(false, cols, null, this.Name, this.Text, true);
            frm.ShowDialog();
            // Runs after the modal settings dialog closes, reapplying the saved column layout for
            // this form to dgvDetail.
            base.SetDataGridViewColumns(dgvDetail, this.Name, 1);
        }
    }

}
