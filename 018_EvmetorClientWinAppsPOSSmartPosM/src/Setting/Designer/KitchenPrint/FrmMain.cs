/*
 * Reads the kitchen-print settings through a KitchenPrintProxy, shows them in the form, and writes
 * the edits back when they are saved. OnLoad calls InitFace, which builds the grid columns, binds
 * the stored values and the list of print schemes, and then sets the enabled state of the
 * controls. Every button and the total-bill checkbox go through btn_Click. btn_Click first checks
 * that this POS is the master one, then switches on the control's name. Save validates the
 * total-bill IP and port, copies the form values into the proxy, updates the schemes in one batch
 * and calls SaveAll. Test printing and the template editor both call Save first, so they always
 * work on stored settings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WinControls;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Default;
using Microsoft.WinControls.Default.DataGrid;
using Microsoft.WinControls.Default.ListView;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.PrintKitchen;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Common;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.KitchenPrint.Detail;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.KitchenPrint;
using Evmetor.Client.WinApps.POS.SmartPos.Properties;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SQLite;
using Evmetor.Client.WinApps.POS.SysBase.Com;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.KitchenPrint {
    public partial class FrmMain : FrmSetBase {
        /// <summary>
        /// The one settings object that the form, the "more" panel and the template editor share.
        /// Values are copied into it and persisted only through Save.
        /// </summary>
        private KitchenPrintProxy _kitchenPrintProxy;
        /// <summary>
        /// Created the first time the "more" panel is opened and reused after that. Save also calls
        /// its SaveData whenever it exists.
        /// </summary>
        private PanelKitchenPrintMore m_panelKitchenPrintMore;
        /// <summary>
        /// The print on/off choice still waiting to be saved. It starts as the proxy's Enable
        /// value, and the print and no-print buttons change it. Save writes it back.
        /// </summary>
        private bool _isPrint;
        /// <summary>
        /// The same list instance is bound to the grid and passed to BatchUpdate. Edits made in the
        /// grid therefore reach the batch update without being copied.
        /// </summary>
        List<KitPrintSchemesData> _kitPrintSchemesDatas = new List<KitPrintSchemesData>();
        /// <summary>
        /// Used only for its IsMasterPos flag, which btn_Click and TestPrint check before any
        /// change is allowed.
        /// </summary>
        SQLiteSyncSaleProxy m_sQLiteSyncSaleProxy = new SQLiteSyncSaleProxy();
        public FrmMain() {
            InitializeComponent();
            // The proxy is created in the constructor, so it already exists when OnLoad binds the
            // stored values.
            _kitchenPrintProxy = new KitchenPrintProxy();
        }
        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            // The controls are filled on load and not in the constructor, so the grid styling and
            // data binding run once the form is loading.
            InitFace();
        }
        /// <summary>
        /// The order matters. The columns must exist before the data source is set, because
        /// AutoGenerateColumns is off and each column finds its value through DataPropertyName.
        /// RefreshUI runs last because it reads both _isPrint and the bound total-bill checkbox.
        /// </summary>
        void InitFace() {
            this.SetGridStyle();
            this.UIBindDate();
            this.RefreshUI();
        }
        void UIBindDate() {
            // The more settings of the default template, which the more panel shows and SaveAll writes back.
            _kitchenPrintProxy.GetTemplate(0);
            // From here on, the print buttons change only this field and never the proxy, until
            // Save runs.
            _isPrint = _kitchenPrintProxy.Enable;
            // Setting chkTotalDish.Checked raises CheckedChanged, which is wired to btn_Click.
            // The handler is detached while the stored value is bound, so the master-POS check
            // and RefreshUI do not run during binding.
            this.chkTotalDish.CheckedChanged -= this.btn_Click;
            this.chkTotalDish.Checked = _kitchenPrintProxy.IsPrintTotalDishBill;
            this.chkTotalDish.CheckedChanged += this.btn_Click;
            this.chkPrintAmount.Checked = _kitchenPrintProxy.IsPrintAmount;
            this.chkMergeSameItemKit.Checked = _kitchenPrintProxy.IsMergeSameItemKit;
            this.chkItemKit.Checked = _kitchenPrintProxy.IsSameItemKit;
            this.chkChangeTableNotPrintItems.Checked = _kitchenPrintProxy.IsChangeTableNotPrintItems;
            this.PrintWaitItemCheckBox.Checked = _kitchenPrintProxy.IsPrintWaitItems;

            this.txtPrinterName10.Text = _kitchenPrintProxy.KitListPrinterName;
            this.txtKitListIPBox.Text = _kitchenPrintProxy.KitListIP;
            this.txtKitListPort.Text = _kitchenPrintProxy.KitListPort;
            // NumericUpDown rejects values outside its range. The designer sets that range to
            // 1–50, so the stored quantity has to convert to a number in that range.
            this.nudPrintQuantity10.Value = Convert.ToDecimal(_kitchenPrintProxy.KitListPrintQty);
            // The unit option is stored as the string "1" for on. Any other value, including an
            // empty one, shows as unchecked.
            this.chkPrintItemUnit10.Checked = _kitchenPrintProxy.KitListPrintItemUnit == "1";
            // With DropDownList the user can only pick from the list. The paper width can
            // therefore only be one of the values GetPaperWidthList returns.
            this.cmbPaperWidth10.comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbPaperWidth10.comboBox.Items.Clear();
            this.cmbPaperWidth10.comboBox.DataSource = GetPaperWidthList();
            // The stored width is applied after the data source, so it selects the matching entry
            // of the list that was just bound.
            this.cmbPaperWidth10.comboBox.Text = _kitchenPrintProxy.KitListPaperWidth;

            // Assigns the loaded schemes to the field and to the grid in one statement, so both
            // refer to the same list.
            this.dg.DataSource = _kitPrintSchemesDatas = _kitchenPrintProxy.GetKitchenPrintSchemes();
            this.dg.Refresh();
        }
        /// <summary>
        /// Recomputes the look and the enabled state of the controls from _isPrint and the
        /// total-bill checkbox. Call it after either one changes.
        /// </summary>
        private void RefreshUI() {
            // The active choice gets the yellow fill with white text, and the other button gets
            // white with black text. With _isPrint true, btnPrint is highlighted and btnNPrint is
            // plain.
            this.btnPrint.BackColor = this._isPrint ? Color.FromArgb(255, 195, 0) : Color.White;
            this.btnPrint.FocusBackColor = this._isPrint ? Color.FromArgb(255, 195, 0) : Color.White;
            this.btnPrint.FocusForeColor = this._isPrint ? Color.White : Color.Black;
            this.btnPrint.ForeColor = this._isPrint ? Color.White : Color.Black;

            this.btnNPrint.BackColor = !this._isPrint ? Color.FromArgb(255, 195, 0) : Color.White;
            this.btnNPrint.FocusBackColor = !this._isPrint ? Color.FromArgb(255, 195, 0) : Color.White;
            this.btnNPrint.FocusForeColor = !this._isPrint ? Color.White : Color.Black;
            this.btnNPrint.ForeColor = !this._isPrint ? Color.White : Color.Black;

            // These controls depend on printing alone. The total-bill group and the merge option
            // also need the total-bill box checked.
            this.chkTotalDish.Enabled = _isPrint;
            this.chkPrintAmount.Enabled = _isPrint;
            this.gbKitTotalDish.Enabled = _isPrint && this.chkTotalDish.Checked;
            this.chkMergeSameItemKit.Enabled = _isPrint && this.chkTotalDish.Checked;
            this.chkChangeTableNotPrintItems.Enabled = _isPrint;
            this.btnTemplate.Enabled = _isPrint;
            this.dg.Enabled = _isPrint;
            this.btnMore.Enabled = _isPrint;
            // When printing is off the method stops here. The IP and port boxes keep their
            // previous Enabled values, but they sit inside gbKitTotalDish, which has just been
            // disabled.
            if (!_isPrint) {
                return;
            }

            // chkTotalDish.Enabled equals _isPrint at this point, so in practice this depends only
            // on whether the total-bill box is checked.
            this.txtKitListIPBox.Enabled = this.chkTotalDish.Checked && this.chkTotalDish.Enabled;
            this.txtKitListPort.Enabled = this.chkTotalDish.Checked && this.chkTotalDish.Enabled;

            // Only reached while printing is on. It gives the grid focus and repaints it with its
            // new enabled state.
            this.dg.Focus();
            this.dg.Refresh();
        }
        /// <summary>
        /// Accepts only a dotted IPv4 address with four parts in 0–255. Null or empty input returns
        /// false before the regex runs.
        /// </summary>
        bool IPCheck(string IP) {
            if (string.IsNullOrEmpty(IP)) {
                return false;
            }

            string pattern = @"^((?:(?:25[0-5]|2[0-4]\d|((1\d{2})|([1-9]?\d)))\.){3}(?:25[0-5]|2[0-4]\d|((1\d{2})|([1-9]?\d))))$";
            bool retVal = System.Text.RegularExpressions.Regex.IsMatch(IP, pattern);
            return retVal;
        }
        /// <summary>
        /// Returns true only for an integer string from 1024 to 65535. For example, "9100" passes,
        /// "80" is too low, "70000" is too high, and "abc" fails to parse.
        /// </summary>
        bool PortCheck(string Port) {
            int port = 0;
            // TryParse also fails on values that do not fit in an int, so an overflowing number is
            // rejected as well.
            if (string.IsNullOrEmpty(Port) || !int.TryParse(Port, out port) || port < 1024 || port > 65535) {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Validates only what Save will store. The IP and port are checked only while printing is
        /// on and the total-bill box is checked. In every other case the method returns true.
        /// </summary>
        bool InputCheck() {
            // The IP is checked first. On a bad IP the method returns right away and moves focus
            // to the IP box. A bad port shows its own prompt but does not move focus.
            if (_isPrint && this.chkTotalDish.Checked) {
                if (!this.IPCheck(this.txtKitListIPBox.Text)) {
                    SysUIAssistor.ShowPrompt("信息输入有误！", "厨房总单IP地址不正确");
                    this.txtKitListIPBox.Focus();
                    return false;
                }
                if (!this.PortCheck(this.txtKitListPort.Text)) {
                    SysUIAssistor.ShowPrompt("信息输入有误！", "厨房总单端口正确的取值范围是1024-65535");
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Rebuilds the grid from scratch on every call, because it clears both the plain and the
        /// cross columns first. It also attaches the button, content and click handlers.
        /// </summary>
        private void SetGridStyle() {
            int rowHeight = 30;
            DataGridViewEx dgv = this.dg;
            dgv.Columns.Clear();
            dgv.CrossColumns.Clear();
            dgv.ViewMode = GridViewMode.CrossColumnsMode;
            dgv.VirtualMode = true;
            dgv.ScrollBars = ScrollBars.Vertical;
            dgv.SuppressKeyPress = false;
            // The whole grid is read-only. Editing happens only where dg_cellClick clears ReadOnly
            // on a row or starts an edit.
            dgv.ReadOnly = true;
            dgv.IsIgnoreHalfRow = false;
            dgv.RowHeadersVisible = false;
            dgv.AutoGenerateColumns = false;
            dgv.AllowUserToAddRows = false;
            dgv.AllowUserToResizeColumns = false;
            dgv.AllowUserToResizeRows = false;
            dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgv.MultiSelect = false;
            dgv.HideSelection = false;
            dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgv.BackgroundColor = Color.White;
            dgv.TextQuality = System.Drawing.Text.TextRenderingHint.AntiAlias;
            dgv.Font = new Font("微软雅黑", 10);
            dgv.BackgroundColor = Color.White;
            dgv.CurrentRowOffsetHeight = 0;

            dgv.ColumnHeadersVisible = true;
            // With two header rows in a 60-pixel header, each group title sits above its
            // sub-column titles.
            dgv.ColumnHeadersHeight = 60;
            dgv.ColumnHeaderRowCount = 2;
            dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgv.ColumnHeadersDefaultCellStyle.Font = new Font(dgv.Font.FontFamily, 10, FontStyle.Regular);
            dgv.ColumnHeadersDefaultCellStyle.ForeColor = Color.FromArgb(40, 40, 40);
            dgv.ColumnHeadersDefaultCellStyle.BackColor = Color.WhiteSmoke;
            dgv.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dgv.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            dgv.CustomCellBorderVisible = true;
            dgv.IsDrawCellOutBorder = false;
            dgv.CellBorderIndent = 0;
            dgv.CellBorderColor = Color.Silver;
            dgv.CellBorderWidth = 1;
            dgv.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            dgv.HeaderHorizontalBorderColor = dgv.HeaderVerticalBorderColor = dgv.GridColor = dgv.CellBorderColor = Color.Silver;
            dgv.RowsDefaultCellStyle.ForeColor = dgv.DefaultCellStyle.SelectionForeColor = Color.FromArgb(40, 40, 40);
            dgv.RowsDefaultCellStyle.Font = new Font("微软雅黑", 10, FontStyle.Regular);
            dgv.RowsDefaultCellStyle.BackColor = dgv.DefaultCellStyle.BackColor = Color.White;
            dgv.RowsDefaultCellStyle.SelectionBackColor = dgv.DefaultCellStyle.SelectionBackColor = Color.FromArgb(255, 252, 225);
            dgv.MinRowHeight = rowHeight;
            dgv.RowTemplate.Height = rowHeight;
            dgv.ListViewItemParameters.Space = 0;

            // Clicks on the action buttons go to dg_buttonClick. The two content handlers let this
            // form supply the button text and hide the cells of disabled sections.
            dgv.BeforeButtonClick = new CellButtonClickHandler(dg_buttonClick);
            dgv.GetCellItemContentHandler = new GetCellItemContentHandler(GetCellItemContent);
            dgv.GetDefaultCellContentHandler = new GetDefaultCellContentHandler(GetDefaultCellContent);

            // These handlers are added with +=, so each extra call of SetGridStyle would attach
            // them once more.
            this.dg.CellClick += new DataGridViewCellEventHandler(dg_cellClick);
            this.dg.CellFormatting += new DataGridViewCellFormattingEventHandler(dg_cellFormatting);

            //设置列
            DataGridViewTextBoxColumn col = null;
            DataGridViewCrossColumn colG = null;
            DataGridViewComboBoxColumn colCb = null;

            // The scheme name is a stand-alone column. The later columns are grouped under
            // cross-column headers.
            col = new DataGridViewTextBoxColumn();
            col.HeaderText = "厨打方案";
            col.Name = "KitPrintSchemeName";
            col.Width = 120;
            col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            col.DefaultCellStyle.Font = new Font("微软雅黑", 11, FontStyle.Bold);
            col.DataPropertyName = "KitPrintSchemeName";
            dgv.CrossColumns.Add(col);
            // 厨打
            colG = new DataGridViewCrossColumn();
            colG.HeaderText = "厨打设置";
            colG.Width = 360;
            colG.DefaultCellStyle.Font = new Font("微软雅黑", 11, FontStyle.Bold);
            dgv.CrossColumns.Add(colG);

            colCb = new DataGridViewComboBoxColumn();
            // The type combo offers two fixed choices, and the bound value has to be one of these
            // strings.
            colCb.DataSource = new List<string>() { "驱动", "网口" };
            colCb.HeaderText = "打印机类型";
            colCb.Name = "KitPrinterType";
            colCb.Width = 82;
            // DisplayStyle Nothing hides the drop-down arrow, so the cell looks like plain text
            // until dg_cellClick opens it.
            colCb.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
            colCb.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            colCb.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            colCb.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            colCb.DataPropertyName = "KitPrinterTypeValue";
            colG.Columns.Add(colCb);

            col = new DataGridViewTextBoxColumn();
            col.HeaderText = "打印机";
            col.Name = "KitPrinter";
            col.Width = 100;
            col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            col.DataPropertyName = "KitPrinterValue";
            colG.Columns.Add(col);

            col = new DataGridViewTextBoxColumn();
            col.HeaderText = "厨打单类";
            col.Name = "KitPrintBillType";
            col.Width = 70;
            col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            col.DataPropertyName = "KitPrintBillTypeValue";
            colG.Columns.Add(col);

            col = new DataGridViewTextBoxColumn();
            col.HeaderText = "纸宽";
            col.Name = "KitPrintPaperWidth";
            col.Width = 60;
            col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            col.DataPropertyName = "KitPrintPaperWidth";
            colG.Columns.Add(col);

            col = new DataGridViewTextBoxColumn();
            col.HeaderText = "份数";
            col.Name = "KitPrintCopies";
            col.Width = 40;
            col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            col.DataPropertyName = "KitPrintCopies";
            colG.Columns.Add(col);
            //厨打1
            if (Screen.PrimaryScreen.WorkingArea.Width > 1024) {
                colG = new DataGridViewCrossColumn();
                colG.HeaderText = "厨打设置1";
                colG.Width = 360;
                colG.DefaultCellStyle.Font = new Font("微软雅黑", 11, FontStyle.Bold);
                dgv.CrossColumns.Add(colG);

                colCb = new DataGridViewComboBoxColumn();
                colCb.DataSource = new List<string>() { "驱动", "网口" };
                colCb.HeaderText = "打印机类型";
                // Both the name and the binding path go through KitData1, which binds this group
                // to that nested object of the same row.
                colCb.Name = "KitData1.KitPrinterType";
                colCb.Width = 82;
                colCb.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
                colCb.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                colCb.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                colCb.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                colCb.DataPropertyName = "KitData1.KitPrinterTypeValue";
                colG.Columns.Add(colCb);

                col = new DataGridViewTextBoxColumn();
                col.HeaderText = "打印机";
                col.Name = "KitData1.KitPrinter";
                col.Width = 100;
                col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                col.DataPropertyName = "KitData1.KitPrinterValue";
                colG.Columns.Add(col);

                col = new DataGridViewTextBoxColumn();
                col.HeaderText = "厨打单类";
                col.Name = "KitData1.KitPrintBillType";
                col.Width = 70;
                col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                col.DataPropertyName = "KitData1.KitPrintBillTypeValue";
                colG.Columns.Add(col);

                col = new DataGridViewTextBoxColumn();
                col.HeaderText = "纸宽";
                col.Name = "KitData1.KitPrintPaperWidth";
                col.Width = 60;
                col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                col.DataPropertyName = "KitData1.KitPrintPaperWidth";
                colG.Columns.Add(col);

                col = new DataGridViewTextBoxColumn();
                col.HeaderText = "份数";
                col.Name = "KitData1.KitPrintCopies";
                col.Width = 40;
                col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                col.DataPropertyName = "KitData1.KitPrintCopies";
                colG.Columns.Add(col);
            }

            // 出品
            colG = new DataGridViewCrossColumn();
            colG.HeaderText = "出品设置";
            colG.Width = 360;
            colG.DefaultCellStyle.Font = new Font("微软雅黑", 11, FontStyle.Bold);
            dgv.CrossColumns.Add(colG);

            colCb = new DataGridViewComboBoxColumn();
            colCb.DataSource = new List<string>() { "驱动", "网口" };
            colCb.HeaderText = "打印机类型";
            colCb.Name = "ManufPrinterType";
            colCb.Width = 82;
            colCb.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
            colCb.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            colCb.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            colCb.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            colCb.DataPropertyName = "ManufPrinterTypeValue";
            colG.Columns.Add(colCb);

            col = new DataGridViewTextBoxColumn();
            col.HeaderText = "打印机";
            col.Name = "ManufPrinter";
            col.Width = 100;
            col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            col.DataPropertyName = "ManufPrinterValue";
            colG.Columns.Add(col);

            col = new DataGridViewTextBoxColumn();
            col.HeaderText = "出品单类";
            col.Name = "ManufBillType";
            col.Width = 70;
            col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            col.DataPropertyName = "ManufBillTypeValue";
            colG.Columns.Add(col);

            col = new DataGridViewTextBoxColumn();
            col.HeaderText = "纸宽";
            col.Name = "ManufPaperWidth";
            col.Width = 60;
            col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            col.DataPropertyName = "ManufPaperWidth";
            colG.Columns.Add(col);

            col = new DataGridViewTextBoxColumn();
            col.HeaderText = "份数";
            col.Name = "ManufCopies";
            col.Width = 40;
            col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            col.DataPropertyName = "ManufCopies";
            colG.Columns.Add(col);
            //出品1
            if (Screen.PrimaryScreen.WorkingArea.Width > 1024) {
                colG = new DataGridViewCrossColumn();
                colG.HeaderText = "出品设置1";
                colG.Width = 360;
                colG.DefaultCellStyle.Font = new Font("微软雅黑", 11, FontStyle.Bold);
                dgv.CrossColumns.Add(colG);

                colCb = new DataGridViewComboBoxColumn();
                colCb.DataSource = new List<string>() { "驱动", "网口" };
                colCb.HeaderText = "打印机类型";
                colCb.Name = "KitData1.ManufPrinterType";
                colCb.Width = 82;
                colCb.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
                colCb.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                colCb.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                colCb.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                colCb.DataPropertyName = "KitData1.ManufPrinterTypeValue";
                colG.Columns.Add(colCb);

                col = new DataGridViewTextBoxColumn();
                col.HeaderText = "打印机";
                col.Name = "KitData1.ManufPrinter";
                col.Width = 100;
                col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                col.DataPropertyName = "KitData1.ManufPrinterValue";
                colG.Columns.Add(col);

                col = new DataGridViewTextBoxColumn();
                col.HeaderText = "出品单类";
                col.Name = "KitData1.ManufBillType";
                col.Width = 70;
                col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                col.DataPropertyName = "KitData1.ManufBillTypeValue";
                colG.Columns.Add(col);

                col = new DataGridViewTextBoxColumn();
                col.HeaderText = "纸宽";
                col.Name = "KitData1.ManufPaperWidth";
                col.Width = 60;
                col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                col.DataPropertyName = "KitData1.ManufPaperWidth";
                colG.Columns.Add(col);

                col = new DataGridViewTextBoxColumn();
                col.HeaderText = "份数";
                col.Name = "KitData1.ManufCopies";
                col.Width = 40;
                col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                col.DataPropertyName = "KitData1.ManufCopies";
                colG.Columns.Add(col);
            }
                // 操作
                DataGridViewRichLabelColumnEx c = new DataGridViewRichLabelColumnEx();
            // The action column has a fixed 104-pixel width and is never auto-sized, so the two
            // 46-pixel buttons laid out by CreateCellButtonItem fit inside it.
            c.HeaderText = "操作";
            c.Name = "Actions";
            c.Width = 104;
            c.ReadOnly = true;
            c.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            c.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            c.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            // The test and modify buttons are added before the column joins the grid.
            this.SetCellItems(c);

            dgv.CrossColumns.Add(c);
            // Turns the cross-column setup into the grid's actual columns. It has to run after
            // every group and column has been added.
            dgv.CreateStyleColumns();
        }
        /// <summary>
        /// Paints the first column so that runs of equal values look like one merged cell. For rows
        /// with values A, A, B: row 0 draws "A" with no bottom line, row 1 draws no text but gets a
        /// bottom line, and row 2 draws "B".
        /// </summary>
        private void dg_CellPainting(object sender, DataGridViewCellPaintingEventArgs e) {

            // Header cells (RowIndex -1) and all other columns are left to the grid's own
            // painting.
            if (e.ColumnIndex == 0 && e.RowIndex != -1) {
                using (Brush gridBrush = new SolidBrush(this.dg.GridColor)) {
                    using (Brush backColorBrush = new SolidBrush(e.CellStyle.BackColor)) {
                        using (Pen gridLinePen = new Pen(gridBrush)) {
                            // Erase the cell. 
                            e.Graphics.FillRectangle(backColorBrush, e.CellBounds);

                            // Draw the grid lines (only the right and bottom lines; 
                            // DataGridView takes care of the others). 
                            if (e.RowIndex < dg.Rows.Count - 1 &&
                                 dg.Rows[e.RowIndex + 1].Cells[e.ColumnIndex].Value.ToString() != e.Value.ToString()) {
                                // The bottom line is drawn only where the next row's value
                                // differs, so equal neighbours look like one cell. The last row
                                // never gets a bottom line from this code.
                                e.Graphics.DrawLine(gridLinePen, e.CellBounds.Left,
                                    e.CellBounds.Bottom - 1, e.CellBounds.Right - 1,
                                    e.CellBounds.Bottom - 1);
                            }

                            e.Graphics.DrawLine(gridLinePen, e.CellBounds.Right - 1,
                            e.CellBounds.Top, e.CellBounds.Right - 1,
                            e.CellBounds.Bottom);

                            // Draw the text content of the cell, ignoring alignment. 
                            if (e.Value != null) {
                                // The text is drawn only in the first row of a run, meaning row 0
                                // or a row whose value differs from the row above.
                                if (!(e.RowIndex > 0 && dg.Rows[e.RowIndex - 1].Cells[e.ColumnIndex].Value.ToString() == e.Value.ToString())) {
                                    e.Graphics.DrawString((String)e.Value, e.CellStyle.Font,
                                        Brushes.Black, (float)e.CellBounds.X + 2,
                                        (float)e.CellBounds.Y + 5, StringFormat.GenericDefault);
                                }
                            }
                            // Marks the cell as painted so the grid does not draw its default
                            // content over it.
                            e.Handled = true;
                        }
                    }
                }
            }
        }
        //设置网格操作列
        private void SetCellItems(DataGridViewRichLabelColumnEx _col) {
            #region 
            // x counts the buttons in order, which places "test" at index 0 and "modify" at index
            // 1.
            int x = 0;
            RichLabelItem buttonItem = null;
            #region 测试
            // The first argument becomes the item's Action. dg_buttonClick switches on
            // _button.Name, so the two must agree when a button is renamed.
            buttonItem = this.CreateCellButtonItem("test", "测试", x++);
            _col.Items.Add(buttonItem);
            #endregion

            #region 修改
            buttonItem = this.CreateCellButtonItem("modify", "修改", x++);
            _col.Items.Add(buttonItem);
            #endregion

            #endregion
        }
        //设置操作列
        private RichLabelItem CreateCellButtonItem(string _action, string _text, int _index) {
            // Every item gets the Name "buttons", which is what GetCellItemContent checks. Its
            // OffsetX spaces the buttons 50 pixels apart (46 wide plus 4 between): index 0 sits at
            // 3 and index 1 at 53.
            RichLabelItem richLabelItem = new RichLabelItem() {
                BorderColor = Color.FromArgb(255, 195, 0),
                SelectedBorderColor = Color.FromArgb(255, 195, 0),
                Dock = ContentItemDockStyle.MiddleLeft,
                Name = "buttons",
                LabelType = RichLabelType.HRef,
                ForeColor = Color.FromArgb(40, 40, 40),
                SelectedForeColor = Color.FromArgb(40, 40, 40),
                MouseOverForeColor = Color.FromArgb(40, 40, 40),
                ParentColor = Color.White,
                BackColor = Color.FromArgb(255, 195, 0),
                SelectedBackColor = Color.FromArgb(255, 195, 0),
                DisplayMember = "",
                Font = new Font("微软雅黑", 10, FontStyle.Bold),
                Radius = 8,
                Action = _action,
                Text = _text,
                Width = 46,
                Height = 26,
                OffsetX = (46 + 4) * _index + 3,
                OffsetY = -4,
                TextHorizontalAlign = TextHorizontalAlign.Middle,
                IsFillLine = false,
                IsDefaultContent = false,
                IsHotArea = true,
            };
            return richLabelItem;
        }

        /// <summary>
        /// Supplies the text for each rich-label item when the grid draws it. Items named "buttons"
        /// show their own Text, and any other item gets an empty string.
        /// </summary>
        private object GetCellItemContent(Graphics _g, DataGridViewColumn _column, DataGridViewCell _cell,
       RichLabelItem _item, object _rowData, object _cellData, object _defaultData,
       int _defaultRowCount, Rectangle _referBounds) {
            bool isCurRow = this.dg.CurrentRow == null ? false : (this.dg.CurrentRow.Index == _cell.RowIndex);
            string str = "";
            string name = _item.Name;
            if (name == "buttons") {
                str = _item.Text;
            }
            return str;
        }
        //将默认绘制的内容通过GetDefaultCellContentHandler事件传给外部
        private object GetDefaultCellContent(object data, DataGridViewCellPaintingEventArgs e, object _defaultValue) {
            // The column is looked up by index. The checks below compare its Name with the names
            // given in SetGridStyle.
            DataGridViewColumn col = this.dg.Columns[e.ColumnIndex];
            DataGridViewCell cell = this.dg.Rows[e.RowIndex].Cells[e.ColumnIndex];
            // The bound row object is expected to be a KitPrintSchemesData.
            KitPrintSchemesData schemeData = data as KitPrintSchemesData;
            object obj2 = new object();
            // When a section is switched off (flag 0), its five cells do not get the default
            // content, so the row shows nothing there. The first two checks use exact names and so
            // never match the KitData1 columns.
            if (schemeData.IsEnableKitPrint == 0) {
                if (col.Name.Equals("KitPrinterType") || col.Name.Equals("KitPrinter") || col.Name.Equals("KitPrintBillType") || col.Name.Equals("KitPrintPaperWidth") || col.Name.Equals("KitPrintCopies")) {
                    return Type.GetType("");
                }
            }
            if (schemeData.IsEnableManuf == 0) {
                if (col.Name.Equals("ManufPrinterType") || col.Name.Equals("ManufPrinter") || col.Name.Equals("ManufBillType") || col.Name.Equals("ManufPaperWidth") || col.Name.Equals("ManufCopies")) {
                    return Type.GetType("");
                }
            }
            // If KitData1 is null, the ?. comparison is false, and the wide-screen columns keep
            // their default content. Contains also matches longer names, so "KitData1.KitPrinter"
            // covers "KitData1.KitPrinterType" as well.
            if (schemeData.KitData1?.IsEnableKitPrint == 0) {
                if (col.Name.Contains("KitData1.KitPrinterType") || col.Name.Contains("KitData1.KitPrinter") || col.Name.Contains("KitData1.KitPrintBillType") || col.Name.Contains("KitData1.KitPrintPaperWidth") || col.Name.Contains("KitData1.KitPrintCopies")) {
                    return Type.GetType("");
                }
            }
            if (schemeData.KitData1?.IsEnableManuf == 0) {
                if (col.Name.Contains("KitData1.ManufPrinterType") || col.Name.Contains("KitData1.ManufPrinter") || col.Name.Contains("KitData1.ManufBillType") || col.Name.Contains("KitData1.ManufPaperWidth") || col.Name.Contains("KitData1.ManufCopies")) {
                    return Type.GetType("");
                }
            }

            // Any column that does not belong to a disabled section is drawn with the grid's usual
            // content.
            return _defaultValue;
        }
        /// <summary>
        /// Index -1 stands for the header row or header column, which are skipped before any
        /// lookup.
        /// </summary>
        private void dg_cellFormatting(object sender, DataGridViewCellFormattingEventArgs e) {
            if (e.ColumnIndex == -1 || e.RowIndex == -1) {
                return;
            }
            DataGridViewColumn col = this.dg.Columns[e.ColumnIndex];
            DataGridViewCell cell = this.dg.Rows[e.RowIndex].Cells[e.ColumnIndex];
            object rowData = this.dg.Rows[e.RowIndex].DataBoundItem;
        }
        /// <summary>
        /// A single click starts editing, so the user does not have to double-click inside the
        /// otherwise read-only grid.
        /// </summary>
        private void dg_cellClick(object sender, DataGridViewCellEventArgs e) {
            if (e.RowIndex < 0 || e.ColumnIndex < 0) {
                return;
            }
            // For a combo column, the row's ReadOnly is cleared, the edit begins, and the list is
            // dropped down at once. If no combo editing control appears, the click just leaves the
            // cell in edit mode.
            if (this.dg.Columns[e.ColumnIndex] is DataGridViewComboBoxColumn) {
                this.dg.Rows[e.RowIndex].ReadOnly = false;
                this.dg.BeginEdit(false);
                DataGridViewComboBoxEditingControl comboBoxEdit = this.dg.EditingControl as DataGridViewComboBoxEditingControl;
                if (comboBoxEdit != null) {
                    comboBoxEdit.DroppedDown = true;
                }
            } else if (this.dg.Columns[e.ColumnIndex] is DataGridViewTextBoxColumn) {
                // For text columns, the edit is requested with true, which selects the whole cell
                // text.
                this.dg.BeginEdit(true);
            }
        }
        //打印
        private void dg_buttonClick(DataGridViewCell _cell, Button _button, int _lastCurrentIndex) {
            // Logs the button name and text. The format puts the source tag last, for example
            // [test] [测试] followed by FrmMain.dg_buttonClick.
            GLog.Instance.WriteLog(string.Format("点击[{1}]按钮[{2}]:{0}", "FrmMain.dg_buttonClick", _button.Name, _button.Text));
            // Only acts when the clicked row was already current before the click. A click on a
            // button in another row only moves the selection.
            if (this.dg.CurrentCell.RowIndex != _lastCurrentIndex) {
                return;
            }
            // The action applies to the current row's bound scheme. TestPrint returns without
            // doing anything if this cast gives null.
            KitPrintSchemesData drv = this.dg.CurrentRow.DataBoundItem as KitPrintSchemesData;

            // The cases are the Action strings given in SetCellItems. Any other name does nothing,
            // apart from the refresh below.
            switch (_button.Name) {
                case "test":
                    this.TestPrint(drv);
                    break;
                case "modify":
                    this.ShowDetail();
                break;
            }

            this.dg.Refresh();
        }
        /// <summary>
        /// Refreshes the grid asynchronously after a scroll instead of repainting it at once.
        /// </summary>
        void dg_scroll(object sender, ScrollEventArgs e) {
            this.dg.AsyncRefresh();
        }
        /// <summary>
        /// The two paper widths the total-bill combo offers. A stored width not in this list has no
        /// matching entry.
        /// </summary>
        List<string> GetPaperWidthList() {
            return new List<string>()
            { "58mm", "80mm"};
        }
        #region button
        /// <summary>
        /// The one handler for the print, no-print, save, more and template buttons and for the
        /// total-bill checkbox. It chooses the action by control name, so renaming one of these
        /// controls in the designer breaks its action.
        /// </summary>
        private void btn_Click(object sender, EventArgs e) {
            // Casts sender straight to Control for the log. The null check on ctl below runs only
            // after this line.
            GLog.Instance.WriteLog(string.Format("点击[{1}]按钮[{2}]:{0}", "Designer.KitchenPrint", (sender as Control).Name, (sender as Control).Text));
            // Only the master POS may change kitchen-print settings. On any other POS, every
            // button and the checkbox show the prompt and do nothing else, and RefreshUI does not
            // run either.
            if (!this.m_sQLiteSyncSaleProxy.IsMasterPos) {
                SysUIAssistor.ShowPrompt("副收银禁止厨打设置", string.Empty);
                return;
            }
            Control ctl = sender as Control;
            if (ctl == null) {
                return;
            }
            switch (ctl.Name) {
                case "btnPrint":
                    // Sets the state and refreshes only when it actually changes, so clicking the
                    // already-active choice does nothing.
                    if (!this._isPrint) {
                        this._isPrint = true;
                        this.RefreshUI();
                    }
                    break;
                case "btnNPrint":
                    if (this._isPrint) {
                        this._isPrint = false;
                        this.RefreshUI();
                    }
                    break;
                // Toggling the total-bill box changes only what is enabled. Nothing is written
                // until Save.
                case "chkTotalDish":
                    this.RefreshUI();
                    break;
                // The success prompt appears only when Save returns true. Validation and
                // batch-update errors show their own prompts inside Save.
                case "btnSave":
                    if (this.Save()) {
                        SysUIAssistor.ShowPromptWithOffset("保存成功", string.Empty, 30);
                    }
                    break;
                //更多厨打设置（暂时先不显示）
                case "btnMore":
                    this.More();
                    break;
                case "btnTemplate":
                    this.ShowTemplate();
                break;
            }
        }
        /// <summary>
        /// Toggles the "more" panel: it opens when the panel has not been created or is hidden, and
        /// it hides when visible. The return value is always true.
        /// </summary>
        bool More() {
            if (this.m_panelKitchenPrintMore == null || !this.m_panelKitchenPrintMore.Visible) {
                this.ShowPanelKitchenPrintMore();
            } else {
                this.m_panelKitchenPrintMore.Hide();
            }
            return true;
        }
        /// <summary>
        /// Returns false and stores nothing when validation fails. It also returns false if the
        /// batch update reports an error, and in that case SaveAll is not called.
        /// </summary>
        bool Save() {
            if (!this.InputCheck()) {
                return false;
            }
            // The "more" panel writes its values into the shared proxy before SaveAll persists
            // them.
            if (this.m_panelKitchenPrintMore != null) {
                this.m_panelKitchenPrintMore.SaveData();
            }
            // The on/off flag is always written. When printing is off, only this flag and the
            // panel's data change, and the other proxy values keep what they held.
            this._kitchenPrintProxy.Enable = this._isPrint;
            // The checkbox values and the scheme list are stored only while printing is on.
            // Turning printing off therefore keeps the earlier option values.
            if (this._isPrint) {
                this._kitchenPrintProxy.IsPrintTotalDishBill = this.chkTotalDish.Checked;
                this._kitchenPrintProxy.IsPrintAmount = this.chkPrintAmount.Checked;
                this._kitchenPrintProxy.IsMergeSameItemKit = this.chkMergeSameItemKit.Checked;
                this._kitchenPrintProxy.IsChangeTableNotPrintItems = this.chkChangeTableNotPrintItems.Checked;
                this._kitchenPrintProxy.IsPrintWaitItems = this.PrintWaitItemCheckBox.Checked;
                this._kitchenPrintProxy.IsSameItemKit = this.chkItemKit.Checked;
                if (this.chkTotalDish.Checked) {//是否打印餐桌总单,不打印时保存全部保存之前的值
                    this._kitchenPrintProxy.KitListPrinterName = this.txtPrinterName10.Text;
                    this._kitchenPrintProxy.KitListIP = this.txtKitListIPBox.Text;
                    this._kitchenPrintProxy.KitListPort = this.txtKitListPort.Text;
                    this._kitchenPrintProxy.KitListPaperWidth = this.cmbPaperWidth10.comboBox.Text;
                    this._kitchenPrintProxy.KitListPrintQty = this.nudPrintQuantity10.Value.ToString();
                    this._kitchenPrintProxy.KitListPrintItemUnit = this.chkPrintItemUnit10.Checked ? "1" : "0";

                }
                // Sends the whole bound list, including edits made in the grid. A non-empty
                // ErrMessage is shown and stops the save.
                var result = _kitchenPrintProxy.BatchUpdate(this._kitPrintSchemesDatas);
                if (!string.IsNullOrEmpty(result.ErrMessage)) {
                    SysUIAssistor.ShowPrompt(result.ErrMessage);
                    return false;
                }
            }
            // Persists everything written into the proxy, including the on/off flag and the "more"
            // panel's values.
            _kitchenPrintProxy.SaveAll();
            return true;
        }

        /// <summary>
        /// Prints one sample order through the given scheme. The scheme reaches the print path
        /// through the sample item's PrinterNo.
        /// </summary>
        void TestPrint(KitPrintSchemesData kitPrintSchemesData) {
            if (kitPrintSchemesData == null) {
                return;
            }
            if (!this.m_sQLiteSyncSaleProxy.IsMasterPos) {
                SysUIAssistor.ShowPrompt("副收银禁止厨打设置", string.Empty);
                return;
            }
            // Saves first, so the test uses the current form values. A failed save cancels the
            // test.
            if (!this.Save()) {
                return;
            }
            // Writes the same option values into the proxy again, this time without checking
            // whether printing is on.
            _kitchenPrintProxy.IsPrintTotalDishBill = chkTotalDish.Checked;
            _kitchenPrintProxy.IsPrintAmount = chkPrintAmount.Checked;
            _kitchenPrintProxy.IsMergeSameItemKit = chkMergeSameItemKit.Checked;
            _kitchenPrintProxy.IsChangeTableNotPrintItems = chkChangeTableNotPrintItems.Checked;
            // The order is made-up sample data (operator, table, area, five guests, the current
            // time and a fixed order number). Its only job is to fill the printed slip.
            SaleOrderData saleOrderData = new SaleOrderData();
            saleOrderData.OperatorData = new SmartPosPro.LocalMode.Authorize.User.UserData() { UserCode = "0001", UserName = "李四" };
            saleOrderData.CardNo = "1号桌";
            saleOrderData.AreaName = "桌位区域";
            saleOrderData.ConsumerCount = 5;
            saleOrderData.BillDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm");
            saleOrderData.OrderNo = "0000000000000001";
            List<SaleItemData> saleItems = new List<SaleItemData>();
            // The loop runs once, so the sample order has exactly one item with quantity 1.
            for (int i = 0; i < 1; i++) {
                // PrinterNo is taken from the scheme's KitPrintSchemeNo, which routes this item to
                // the scheme under test.
                SaleItemData item = new SaleItemData() {
                    SaleQuantity = 1,
                    ProgressState = SaleItemProgressStatus.Accepted,
                    ItemData = new ItemData() {
                        ItemName = "红烧肉",
                        ItemId = 1,
                        CategoryId = 1,
                        PrintOptionData = new ItemOptionPrintData() { PrinterNo = kitPrintSchemesData.KitPrintSchemeNo },
                    }
                };
                saleItems.Add(item);
            }
            // The preview flag is cleared before printing.
            _kitchenPrintProxy.IsPrintPreView = false;
            // The last argument is passed as null.
            _kitchenPrintProxy.KitPrint(saleOrderData, saleItems, KitPrintType.CheckAndAdd, null);

        }
        /// <summary>
        /// Opens the scheme editor in a masked dialog for the current row's scheme. It works on the
        /// same object held in the bound list, which Save later passes to BatchUpdate.
        /// </summary>
        void ShowDetail() {
            SysUIAssistor.ShowMaskFlatDialog(new FrmEditt_KitchenPrint() {
                IsShowCloseButton = true,
                KitchenPrintSchemes = this.dg.CurrentRow.DataBoundItem as KitPrintSchemesData,
            });
        }
        /// <summary>
        /// Saves before opening the editor, so the template editor works on stored settings. A
        /// failed save does not open it.
        /// </summary>
        void ShowTemplate() {
            if (!this.Save()) {
                return;
            }

            // The editor receives the shared proxy. Each call creates a new FrmDetail and adds it
            // to the form's controls on top of the others.
            FrmDetail frmDetail = new FrmDetail(this._kitchenPrintProxy);
            frmDetail.Caption = "厨打单";

            this.Controls.Add(frmDetail);
            frmDetail.BringToFront();
            frmDetail.Show();
        }
        /// <summary>
        /// Creates the panel only once. It shares the proxy, fills bannerWork and is brought to the
        /// front over the grid. Later calls only show it again.
        /// </summary>
        void ShowPanelKitchenPrintMore() {
            if (this.m_panelKitchenPrintMore == null) {
                this.m_panelKitchenPrintMore = new PanelKitchenPrintMore();
                this.m_panelKitchenPrintMore.kitchenPrintProxy = this._kitchenPrintProxy;
                this.m_panelKitchenPrintMore.Dock = DockStyle.Fill;
                this.bannerWork.Controls.Add(this.m_panelKitchenPrintMore);
                this.m_panelKitchenPrintMore.BringToFront();
            }
            this.m_panelKitchenPrintMore.Show();
        }

        /// <summary>
        /// Lets through only digits, the dot and backspace. The conditions group as keyChar &gt; 57
        /// OR (below 48 and not dot and not backspace), so letters are blocked, and so are control
        /// keys such as Ctrl+V's character.
        /// </summary>
        private void txtKitIPBox_KeyPress(object sender, KeyPressEventArgs e) {
            int keyChar = (int)e.KeyChar;
            // The dot (46) is below 48, so the dot test is what lets it through. This filter does
            // not check the address format, which IPCheck does on Save.
            if (keyChar > 57 || keyChar < 48 && keyChar != (int)'.' && keyChar != (int)'\b') {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same filter as the IP box but without the dot: only digits and backspace. PortCheck
        /// enforces the 1024–65535 range on Save.
        /// </summary>
        private void txtKitPort_KeyPress(object sender, KeyPressEventArgs e) {
            int keyChar = (int)e.KeyChar;
            if (keyChar > 57 || keyChar < 48 && keyChar != (int)'\b') {
                e.Handled = true;
            }
        }

        #endregion
    }
}
