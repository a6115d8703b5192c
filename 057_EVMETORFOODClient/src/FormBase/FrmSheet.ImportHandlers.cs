using System;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using EVMETOR.ExControls;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Client.FormCommon;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client.FormBase
{
    /// <summary>
    /// The sheet base's import, copy/paste, item-pick and number-pad handlers that the other pieces
    /// and the designer wire up (line A's sheet base holds the same in its FrmSheet.CopyItems/.StocktakeImport).
    /// </summary>
    public partial class FrmSheet : FrmBase
    {
        #region NewImport

        private void NewImportS2(DataTable dtIn)
        {
            if (dtIn == null || dtIn.Rows.Count == 0) return;
            var sqlWhereStr = GenWhereIn(dtIn);
            BDItemInfoBll itemBll = new BDItemInfoBll();
            _DtPreItemNo = itemBll.GetItemNoAndOthNo(sqlWhereStr);
            try
            {
                _ImportingItemNo = dtIn.Rows[0]["item_no"].ToString().Trim();
                this.BeginInvoke(_InsDisImportMsg);
            }
            catch
            {
            }
            for (int i = dtIn.Rows.Count - 1; i >= 0; i--)
            {
                string barCode = dtIn.Rows[i]["item_no"].ToString().Trim();
                string originalBarCode = barCode;
                barCode = ImportFileReturnItemNo(barCode);
                if (string.IsNullOrEmpty(barCode.Trim()))
                {
                    dtIn.Rows.RemoveAt(i);
                    _DtNotImport.Rows.Add(new object[] { originalBarCode, "没有找到此条码对应的商品。" });
                    continue;
                }
                bool isAssigned;
                string _tranMainItemNo;
                string nrRecord;
                AutoTransItem(barCode, out _tranMainItemNo, out isAssigned, out nrRecord);
                if (isAssigned)
                {
                    if (nrRecord == "2")
                    {
                        dtIn.Rows.RemoveAt(i);
                        _DtNotImport.Rows.Add(new object[] { barCode, "对应的主商品是淘汰状态。" });
                        continue;
                    }
                    barCode = _tranMainItemNo;
                }
                dtIn.Rows[i]["item_no"] = barCode;
            }
            NewImportS3(dtIn);
        }

        /// <summary>
        /// Adds the resolved items of one batch to the detail, one NewImport per row (sheets with
        /// their own detail rows override this).
        /// </summary>
        protected virtual void NewImportS3(DataTable dtIn)
        {
            if (dtIn == null || dtIn.Rows.Count == 0) return;
            foreach (DataRow row in dtIn.Rows)
            {
                string itemNo = SIString.TryStr(row["item_no"]);
                decimal qty = dtIn.Columns.Contains("qty") ? SIString.TryDec(row["qty"]) : 0;
                if (InvokeRequired)
                    Invoke(new Action(() => NewImport(itemNo, qty)));
                else
                    NewImport(itemNo, qty);
            }
        }

        /// <summary>
        /// The body of an SQL IN list from the item_no column, trimmed and with single quotes
        /// doubled; empty for a null or empty table.
        /// </summary>
        protected virtual string GenWhereIn(DataTable dtIn)
        {
            if (dtIn == null || dtIn.Rows.Count == 0) return string.Empty;
            StringBuilder sb = new StringBuilder();
            foreach (DataRow item in dtIn.Rows)
            {
                sb.Append(string.Format("'{0}',", item["item_no"].ToString().Trim().Replace("'", "''")));
            }
            string s = sb.ToString();
            return s.EndsWith(",") ? s.Substring(0, s.Length - 1) : s;
        }

        #endregion

        #region 复制、粘贴、导入、导出

        private bool DetailHasItemNo()
        {
            if (dgvDetail.DataSource is DataTable && dgvDetail.DtSource != null)
            {
                if (dgvDetail.DtSource.Rows.Count == 0)
                {
                    MsgBox.Show("当前明细数据为空，请检查！");
                    return false;
                }
                return dgvDetail.DtSource.Columns.Contains("item_no");
            }
            var detailData = dgvDetail.DataSource as IList;
            if (detailData != null && dgvDetail.DataSource.GetType().IsGenericType)
            {
                if (detailData.Count == 0)
                {
                    MsgBox.Show("当前明细数据为空，请检查！");
                    return false;
                }
                var t = detailData.GetType().GetGenericArguments().FirstOrDefault();
                return t != null && t.GetProperties().Any(prop => prop.Name.Equals("item_no", StringComparison.CurrentCultureIgnoreCase));
            }
            return true;
        }

        private bool DetailHasQty()
        {
            if (dgvDetail.DtSource != null)
                return dgvDetail.DtSource.Columns.Contains("real_qty");
            var detailData = dgvDetail.DataSource as IList;
            var t = detailData == null ? null : detailData.GetType().GetGenericArguments().FirstOrDefault();
            return t != null && t.GetProperties().Any(prop => prop.Name.Equals("real_qty", StringComparison.CurrentCultureIgnoreCase));
        }

        //整单复制贷号格式
        protected virtual void tliBtnCopyItemForItem_Click(object sender, EventArgs e)
        {
            string filePath = Path.Combine(Application.StartupPath, "item_no_list.txt");
            if (!DetailHasItemNo()) return;
            ExportData(filePath, false);
        }

        //整单复制商品申购格式
        protected virtual void tliBtnCopyItemForQty_Click(object sender, EventArgs e)
        {
            string filePath = Path.Combine(Application.StartupPath, "item_no_list.txt");
            if (!DetailHasItemNo()) return;
            ExportData(filePath, DetailHasQty());
        }

        //整单粘贴
        protected virtual void tliBtnCopyItemForPaste_Click(object sender, EventArgs e)
        {
            if (this._sheetState == SheetState.Approve)
            {
                MsgBox.Show("已审核单据不能使用粘贴功能！");
                return;
            }
            string fileName = Path.Combine(Application.StartupPath, "item_no_list.txt");
            if (!File.Exists(fileName)) return;
            if (!CheckImportData()) return;
            ImportData(fileName, true);
        }

        /// <summary>
        /// Before every import and paste: the sheet is not approved, the master data is valid, the
        /// detail is empty, and the item number and quantity columns are visible.
        /// </summary>
        protected bool CheckImportData()
        {
            if (this._sheetState == SheetState.Approve)
            {
                return false;
            }
            if (!MasterDataValiad())
            {
                return false;
            }
            AcceptChanges();
            IList list = dgvDetail.DataSource as IList;
            int count = dgvDetail.DtSource != null ? dgvDetail.DtSource.Rows.Count : (list == null ? 0 : list.Count);
            if (count > 0)
            {
                MsgBox.Show("明细存在数据!");
                return false;
            }
            return CheckItemNO_QtyVisible();
        }

        private bool CheckItemNO_QtyVisible()
        {
            if ((dgvDetail.Columns.Contains("item_no") && !dgvDetail.Columns["item_no"].Visible) ||
                (dgvDetail.Columns.Contains("real_qty") && !dgvDetail.Columns["real_qty"].Visible))
            {
                MsgBox.Show("货号列、数量列要设置为可见，才能操作!");
                return false;
            }
            return true;
        }

        private string OpenImportFile()
        {
            using (OpenFileDialog openFile = new OpenFileDialog())
            {
                openFile.Filter = "文本文件|*.txt";
                openFile.FilterIndex = 0;
                openFile.RestoreDirectory = true;
                openFile.Title = "请选择要导入的文件";
                return openFile.ShowDialog() == DialogResult.OK ? openFile.FileName : null;
            }
        }

        //导入商品   只有item_no 的导入
        protected virtual void tliBtnGetInItemForItem_Click(object sender, EventArgs e)
        {
            if (!CheckImportData())
                return;
            string fileName = OpenImportFile();
            if (fileName == null) return;
            GPubClass.IsSingle = true;
            ImportData(fileName, false);
            GPubClass.IsSingle = false;
        }

        //导入商品及请购数量 only item_no 重复出现 qty累加
        protected virtual void tliBtnGetInItemForQty_Click(object sender, EventArgs e)
        {
            try
            {
                if (!CheckImportData())
                    return;
                string fileName = OpenImportFile();
                if (fileName == null) return;
                GPubClass.IsSingle = true;
                ImportData(fileName, true);
                GPubClass.IsSingle = false;
            }
            catch (System.Exception ex)
            {
                MsgBox.Show("导入数据错误！" + ex.Message);
            }
        }

        //导入盘点机 item_no and qty  重复出现 qty累加
        protected virtual void tliBtnGetPdjItemForQty_Click(object sender, EventArgs e)
        {
            ReadPdj(() => ReadPdjData("SX3300"));
        }

        //导入3500盘点机
        protected virtual void tliBtnGetPdj3500ItemForQty_Click(object sender, EventArgs e)
        {
            ReadPdj(() => ReadPdjData("SX3500"));
        }

        //导入3700盘点机
        protected virtual void tliBtnGetPdj3700ItemForQty_Click(object sender, EventArgs e)
        {
            ReadPdj(ReadData3700);
        }

        private void ReadPdj(Action read)
        {
            try
            {
                if (!CheckImportData())
                    return;
                GPubClass.IsSingle = true;
                read();
                GPubClass.IsSingle = false;
                dgvDetail.Refresh();
            }
            catch (System.Exception exc)
            {
                MsgBox.ShowError("导入数据错误！" + exc.Message);
            }
        }

        /// <summary>
        /// Reads the stocktake file from the terminal (SX3300/SX3500) on the port set in zmbal3.ini
        /// and imports its lines as ReadData3700 does.
        /// </summary>
        private void ReadPdjData(string pdjType)
        {
            string mm_ini = Application.StartupPath + "\\zmbal3.ini";
            string pdj_port = SIIniFile.GetLocalSysParam("app_env", "pdj_port", "NONE", mm_ini);
            if (pdj_port == "NONE")
            {
                MsgBox.Show("请设置好盘点机类型和通讯端口后再导入！");
                return;
            }
            long baud = long.Parse(SIIniFile.GetLocalSysParam("app_env", "pdj_baud", "57600", mm_ini).Trim());
            int sn = int.Parse(SIIniFile.GetLocalSysParam("app_env", "pdj_sn", "0", mm_ini).Trim());
            if (!PDJData.check_pdj(pdj_port, baud, pdjType))
                return;
            string file = string.Empty;
            if (!PDJData.trans_pdj("库存盘点", pdj_port, baud, sn, 0, pdjType, "download", ref file))
                return;
            DataTable temptable = EVMETOR.Renbenor.Common.Device.DBFUility.ReadTableFDBF(file);
            bool takestock_itemsub = new BDItemInfoBll().GetSelectItemSubNo();
            BeforeImport();
            this._ThdImport = new Thread(() => this.ReadData3700_T(temptable, takestock_itemsub));
            this._ThdImport.Start();
        }

        //导出采集机  注:只含有item_no字段的导出
        protected virtual void tliBtnGetOutItemForItem_Click(object sender, EventArgs e)
        {
            string filePath = SaveExportFile();
            if (filePath == null || !DetailHasItemNo()) return;
            AcceptChanges();
            ExportData(filePath, false);
        }

        //导出采集机  注:item_no and qty字段的导出
        protected virtual void tliBtnGetOutItemForQty_Click(object sender, EventArgs e)
        {
            try
            {
                string filePath = SaveExportFile();
                if (filePath == null || !DetailHasItemNo()) return;
                AcceptChanges();
                ExportData(filePath, DetailHasQty());
            }
            catch (Exception ex)
            {
                MsgBox.Show("导出数据错误，请检查！" + ex.Message);
            }
        }

        private string SaveExportFile()
        {
            using (var fileDlg = new SaveFileDialog())
            {
                fileDlg.DefaultExt = "txt";
                fileDlg.Filter = "文本文件|*.txt";
                fileDlg.FileName = string.Format("{0}{1}", this._transNo, DateTime.Now.ToString("yyyyMMdd_HHmmss"));
                if (fileDlg.ShowDialog() == DialogResult.Cancel) return null;
                return fileDlg.FileName;
            }
        }

        #endregion

        #region 明细设置、选商品、公式

        // 自定义字段
        protected virtual void tlDetailList_Setting(object sender, EventArgs e)
        {
            dgvDetail.EndEdit();
            FrmSet frm = new FrmSet(false, dgvDetail.ListColumn, null, this.Name, this.Text);
            frm.ShowDialog();
            SetDataGridViewColumns(dgvDetail, this.Name, 1);
        }

        private List<ControlModel> _controlModels = new List<ControlModel>();

        /// <summary>
        /// Takes the values of the master panel's input controls as the loaded state.
        /// </summary>
        protected void ResetControlModel()
        {
            _controlModels = new List<ControlModel>();
            ReadControlModels(this.pnlMasterInfo, _controlModels);
        }

        /// <summary>
        /// Whether an input control of the panel holds another value than when the sheet was loaded.
        /// </summary>
        protected bool IsControlModelHasChange(Control panel)
        {
            List<ControlModel> now = new List<ControlModel>();
            ReadControlModels(panel, now);
            foreach (ControlModel model in now)
            {
                ControlModel loaded = _controlModels.Find(m => m.Id == model.Id);
                if (loaded != null && loaded.value != model.value)
                    return true;
            }
            return false;
        }

        private static void ReadControlModels(Control parent, List<ControlModel> models)
        {
            foreach (Control c in parent.Controls)
            {
                string value = null;
                if (c is EVMETOR.Win.IBindingControl)
                    value = SIString.TryStr(((EVMETOR.Win.IBindingControl)c).Value);
                else if (c is TextBoxBase || c is ComboBox || c is DateTimePicker)
                    value = c.Text;
                else if (c is CheckBox)
                    value = ((CheckBox)c).Checked.ToString();
                else if (c is RadioButton)
                    value = ((RadioButton)c).Checked.ToString();
                if (value != null)
                    models.Add(new ControlModel { Id = c.Name, value = value });
                else
                    ReadControlModels(c, models);
            }
        }

        /// <summary>
        /// Ends the grid's edit and takes the detail table's changes.
        /// </summary>
        protected void AcceptChanges()
        {
            this.dgvDetail.EndEdit();
            if (this.dgvDetail.DtSource != null)
                this.dgvDetail.DtSource.AcceptChanges();
        }

        /// <summary>
        /// The items picked in the item dialog become detail rows, one NewImport each with the
        /// picked quantity (sheets with their own pricing override this).
        /// </summary>
        protected virtual void tlDetailList_SelectItemsCallback(object sender, SelectItemEventArgs e)
        {
            if (e.DataGridViewRows == null || e.DataGridViewRows.Count <= 0)
                return;
            for (int i = e.DataGridViewRows.Count - 1; i >= 0; i--)
            {
                DataGridViewRow picked = e.DataGridViewRows[i];
                string itemNo = picked.DataGridView.Columns.Contains("item_no") ? SIString.TryStr(picked.Cells["item_no"].Value).Trim() : "";
                if (itemNo == "") continue;
                NewImport(itemNo, 0);
            }
            this.AcceptChanges();
            _isChange = true;
        }

        /// <summary>
        /// 公式: a column of the detail is computed from the other number columns.
        /// </summary>
        private void tliExpr_Click(object sender, EventArgs e)
        {
            FrmEditExpression frm = new FrmEditExpression(this.dgvDetail, GetEditExprEditCol(), GetEditExprCanUseCol());
            frm.EditExprApplyBack += frm_EditExprApplyBack;
            frm.ShowDialog();
        }

        /// <summary>
        /// 公式可改的列（子类重载）: by default the number columns that are not read-only.
        /// </summary>
        protected virtual List<string> GetEditExprEditCol()
        {
            List<string> editCols = new List<string>();
            foreach (DataColumnParm col in this.dgvDetail.ListColumn)
            {
                if (IsExprNumberCol(col) && !col.IsReadonly)
                    editCols.Add(col.ColumnName);
            }
            return editCols;
        }

        /// <summary>
        /// 公式可引用的列（子类重载）: by default every number column.
        /// </summary>
        protected virtual List<string> GetEditExprCanUseCol()
        {
            List<string> canUseCols = new List<string>();
            foreach (DataColumnParm col in this.dgvDetail.ListColumn)
            {
                if (IsExprNumberCol(col))
                    canUseCols.Add(col.ColumnName);
            }
            return canUseCols;
        }

        /// <summary>
        /// After the formula wrote a column: the sheets that compute from it override this.
        /// </summary>
        protected virtual void frm_EditExprApplyBack(string editColName)
        {
        }

        // Only number columns take part (money, price, quantity, rate, percent).
        private static bool IsExprNumberCol(DataColumnParm col)
        {
            return col.GlobalFormat >= GlobalFormatType.Money && col.GlobalFormat <= GlobalFormatType.Percent;
        }

        /// <summary>
        /// The row number (from 1, in the detail's view) of another row holding the item; 0 when
        /// none. exceptRow is the view index of the row being edited (-1: none).
        /// </summary>
        protected int FindSameItem(string itemNo, int exceptRow)
        {
            DataTable dt = this.dgvDetail.DtSource;
            if (dt == null || !dt.Columns.Contains("item_no"))
                return 0;
            DataView view = dt.DefaultView;
            for (int i = 0; i < view.Count; i++)
            {
                if (i != exceptRow && SIString.TryStr(view[i]["item_no"]).Trim() == SIString.TryStr(itemNo).Trim())
                    return i + 1;
            }
            return 0;
        }

        /// <summary>
        /// False, with the message, when a row other than rowIndex (the view index of the row
        /// being edited) holds the value in column colName.
        /// </summary>
        private bool FindSameValue(string value, int rowIndex, ref string msg, string colName)
        {
            DataTable dt = this.dgvDetail.DtSource;
            if (dt == null || !dt.Columns.Contains(colName))
                return true;
            DataView view = dt.DefaultView;
            for (int i = 0; i < view.Count; i++)
            {
                if (i != rowIndex && SIString.TryStr(view[i][colName]).Trim() == SIString.TryStr(value).Trim())
                {
                    msg = string.Format("编码为[{0}]的商品已存在第[{1}]行，单据中不允许重复输入", value, i + 1);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// False, with the message, when another row holds the item; true when it may be entered.
        /// </summary>
        protected bool InputSameItem(string itemNo, int rowIndex, ref string msg)
        {
            return FindSameValue(itemNo, rowIndex, ref msg, "item_no");
        }

        /// <summary>
        /// The price-change sheet's name for InputSameItem.
        /// </summary>
        protected bool FindSameItem(string itemNo, int rowIndex, ref string msg)
        {
            return FindSameValue(itemNo, rowIndex, ref msg, "item_no");
        }

        /// <summary>
        /// False, with the message, when another row holds the item's sub code.
        /// </summary>
        protected bool FindSameItemSubNo(string itemSubNo, int rowIndex, ref string msg)
        {
            return FindSameValue(itemSubNo, rowIndex, ref msg, "item_subno");
        }

        /// <summary>
        /// 归一化明细: rows of the same item become one, their quantities added.
        /// </summary>
        protected virtual void MergeAllRows()
        {
            DataTable dt = this.dgvDetail.DtSource;
            for (int i = dt.DefaultView.Count - 1; i >= 0; i--)
            {
                int same = FindSameItem(SIString.TryStr(dt.DefaultView[i]["item_no"]).Trim(), i) - 1;
                if (same < 0)
                    continue;
                foreach (string col in new[] { "real_qty", "large_qty", "send_qty" })
                {
                    if (dt.Columns.Contains(col))
                        dt.DefaultView[same][col] = SIString.TryDec(dt.DefaultView[same][col]) + SIString.TryDec(dt.DefaultView[i][col]);
                }
                dt.DefaultView.Delete(i);
            }
        }

        #endregion

        #region 数字键盘、标题栏

        /// <summary>
        /// The number pad beside the detail: digits and the dot go to the input line, 退格 takes
        /// the last one off, 取消 clears it, 确认 sends the line to the focused grid cell.
        /// </summary>
        private void picNum_Click(object sender, EventArgs e)
        {
            var btn = sender as EVMETOR.Win.Controls.ButtonForPos;
            if (btn == null) return;
            string key = SIString.TryStr(btn.MyText).Trim();
            switch (key)
            {
                case "退格":
                    if (lblInput.Text.Length > 0) lblInput.Text = lblInput.Text.Substring(0, lblInput.Text.Length - 1);
                    break;
                case "取消":
                    lblInput.Text = string.Empty;
                    break;
                case "确认":
                    if (dgvDetail.CurrentCell != null && !dgvDetail.CurrentCell.ReadOnly && lblInput.Text != string.Empty)
                    {
                        dgvDetail.CurrentCell.Value = lblInput.Text;
                        dgvDetail_CellEndEdit(dgvDetail, new DataGridViewCellEventArgs(dgvDetail.CurrentCell.ColumnIndex, dgvDetail.CurrentCell.RowIndex));
                    }
                    lblInput.Text = string.Empty;
                    break;
                default:
                    if (key == "." && lblInput.Text.Contains(".")) break;
                    lblInput.Text += key;
                    break;
            }
            lblCursor.Left = lblInput.Left + TextRenderer.MeasureText(lblInput.Text, lblInput.Font).Width;
        }

        /// <summary>The input line's cursor blinks.</summary>
        private void timerCursor_Tick(object sender, EventArgs e)
        {
            lblCursor.Visible = !lblCursor.Visible;
        }

        [DllImport("user32.dll")]
        private static extern bool ReleaseCapture();

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);

        /// <summary>The borderless sheet is moved by its title.</summary>
        private void pnlTitle_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || WindowState == FormWindowState.Maximized) return;
            ReleaseCapture();
            SendMessage(this.Handle, 0x00A1, 2, 0); // WM_NCLBUTTONDOWN, HTCAPTION
        }

        /// <summary>
        /// The window buttons at the title's right, in three equal parts: minimize, maximize or
        /// restore, close.
        /// </summary>
        private void picWindowCtrl_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            int part = e.X * 3 / Math.Max(1, picWindowCtrl.Width);
            if (part <= 0)
                WindowState = FormWindowState.Minimized;
            else if (part == 1)
                WindowState = WindowState == FormWindowState.Maximized ? FormWindowState.Normal : FormWindowState.Maximized;
            else
                Close();
        }

        private readonly ToolTip _winCtrlTip = new ToolTip();

        private void picWindowCtrl_MouseMove(object sender, MouseEventArgs e)
        {
            int part = e.X * 3 / Math.Max(1, picWindowCtrl.Width);
            string[] tips = { "最小化", "最大化/还原", "关闭" };
            _winCtrlTip.SetToolTip(picWindowCtrl, tips[Math.Min(2, Math.Max(0, part))]);
        }

        /// <summary>The content and footer panels get a one-pixel frame.</summary>
        private void pnlContent_Paint(object sender, PaintEventArgs e)
        {
            Control c = (Control)sender;
            e.Graphics.DrawRectangle(SystemPens.ControlDark, 0, 0, c.Width - 1, c.Height - 1);
        }

        private void pnlFooter_Paint(object sender, PaintEventArgs e)
        {
            Control c = (Control)sender;
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, 0, c.Width, 0);
        }

        #endregion
    }
}
