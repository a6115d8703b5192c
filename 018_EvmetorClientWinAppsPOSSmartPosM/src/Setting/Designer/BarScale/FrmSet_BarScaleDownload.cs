/*
 * Keeps a list of networked scales in a grid, saves that list to INI files, and pushes item data
 * to the scales the user has ticked. The control is built in OnLoad: SetGridStyle defines the
 * columns, then GetData reads the rows from scaleaddress.ini and shows the options for the current
 * scale code. For code "K" with no rows there, GetData reads them from a second INI instead. Every
 * button goes through button_Click, which calls Download, AddData, RemoveData, FileDirectoryChoose
 * or SaveInfo. Download branches on the scale code given to the constructor: each branch either
 * calls BarScaleProtocol for every ticked row that has an IP, or writes a config file and starts
 * an external program. All INI reads and writes go through the kernel32 profile functions, wrapped
 * by SetLocalSysParam and GetLocalSysParam.
 */
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy;
using Evmetor.Client.WinApps.POS.SysBase;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using System.Drawing;
using System.Net.Sockets;
using System.IO.Ports;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.BarScale;
using System.Text.RegularExpressions;
using Microsoft.WinControls.Default.Buttons;
using Microsoft.WinControls.Default.DataGrid;
using Evmetor.Client.WinApps.POS.PrintDriver;
using System.Linq;
using Evmetor.Client.WinApps.POS.SmartLog;

using System.Diagnostics;
using System.Data.OleDb;
using System.ServiceProcess;
using System.Data;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.BarScale;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.BarScale
{
    /// <summary>
    /// Hosts the scale grid and its buttons. The scale code passed to the constructor decides which
    /// columns and options appear and which Download branch runs. The item list passed in is what
    /// branches "1" and "8" send to the scales, one record per item.
    /// </summary>
    public class FrmSet_BarScaleDownload : UserControl
    {
        //INI文件名
        string initFile = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "scaleaddress.ini";
        /// <summary>
        /// Scale code compared against single-character strings such as "1", "8", "K" or "N". It
        /// picks the transfer branch in Download, adds the receive-port column in SetGridStyle, and
        /// chooses the INI layout in GetData and SaveInfo.
        /// </summary>
        string _barScaleCode = "";
        /// <summary>
        /// Rows that GetData builds from the INI files. InitFace appends them to the grid once;
        /// after that, the grid's own bound list is what add, remove, save and download work on.
        /// </summary>
        List<BarScaleDownloadViewData> weighterSet = new List<BarScaleDownloadViewData>();
        #region --构造函数--
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="_barScaleDatas"></param>
        /// <param name="barScaleCode"></param>
        /// <param name="_filename"></param>
        /// <param name="_pformat"></param>
        /// <param name="_ptype"></param>
        public FrmSet_BarScaleDownload(List<BarScaleData> _barScaleDatas, string barScaleCode, string _filename, string _pformat, string _ptype)
        {
            // The constructor only builds the designer controls and stores its arguments. Columns
            // and rows are built later in OnLoad, so no INI file is read until the control loads.
            InitializeComponent();
            m_dbarScaleDatas = _barScaleDatas;
            _barScaleCode = barScaleCode;
            filename =_filename;
            m_pformat = _pformat;
            m_ptype = _ptype;
        }
        #endregion
        /// <summary>
        /// Items to send. Only branches "1" and "8" of Download walk this list, each turning every
        /// entry into one scale record.
        /// </summary>
        List<BarScaleData> m_dbarScaleDatas;
        /// <summary>
        /// Data file name relative to the application folder. Branches "7", "A", "Q", "R" and "B"
        /// prefix it with that folder. Branch "4"/"I" writes it unchanged as the first line of its
        /// transfer list.
        /// </summary>
        string filename;
        /// <summary>
        /// Written as BCDFmt into the config file that branch "P" builds.
        /// </summary>
        string m_pformat;
        /// <summary>
        /// Written as BCDTyp into the same branch "P" config file.
        /// </summary>
        string m_ptype;
        #region --窗体加载--
        /// <summary>
        /// 窗体加载
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            // base.OnLoad runs first so that Load subscribers fire before the grid is filled;
            // InitFace then reads the INI files for the first time.
            base.OnLoad(e);
            InitFace();
        }
        #endregion
        #region --Win32 API--
        /// <summary>
        /// WritePrivateProfileString
        /// </summary>
        /// <param name="strSection">字段名</param>
        /// <param name="strKey">键名</param>
        /// <param name="strVal">值</param>
        /// <param name="strFilePath">包含路径的INI文件名</param>
        /// <returns>1:成功，0:失败</returns>
        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string strSection, string strKey, string strVal, string strFilePath);
        /// <summary>
        /// GetPrivateProfileString
        /// </summary>
        /// <param name="strSection">字段名</param>
        /// <param name="strKey">键名</param>
        /// <param name="strDef">缺省值</param>
        /// <param name="retVal">读取的值</param>
        /// <param name="intSize">值的缓冲区大小</param>
        /// <param name="strfilePath">包含路径的INI文件名</param>
        /// <returns>读取值的字符个数</returns>
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string strSection, string strKey, string strDef, StringBuilder retVal, int intSize, string strfilePath);
        #endregion
        #region --事件--
        /// <summary>
        /// 点击事件处理程序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_Click(object sender, EventArgs e)
        {
            // Every designer button is wired to this handler. The switch below dispatches on the
            // control's Name, so a button whose Name matches no case does nothing when clicked.
            var _sender = sender as Button;
            if (_sender == null)
            {
                return;
            }
            var senderName = _sender.Name;
            switch (senderName)
            {
                // The download button is disabled for the length of the synchronous Download call
                // and re-enabled afterwards. Download catches its own exceptions, so the re-enable
                // line is reached even when a transfer fails.
                case "btnDownload":
                    //Download
                    btnDownload.Enabled = false;
                    Download();
                    btnDownload.Enabled = true;
                    break;
                case "btnAdd":
                    //AddData
                    AddData();
                    break;
                case "btnDele":
                    //RemoveData
                    RemoveData();
                    break;
                case "btnDirectory":
                    //文件夹选择
                    FileDirectoryChoose();
                    break;
                case "btnSaveInfo":
                    //保存
                    SaveInfo();
                    break;
                default:
                    break;
            }
        }
        #endregion
        #region --方法--
        /// <summary>
        /// 初始化界面
        /// </summary>
        private void InitFace()
        {
            // SetGridStyle has to run before GetData, because GetData renames the headers of
            // columns that SetGridStyle defines (for codes "N", "C" and "L").
            SetGridStyle();
            GetData();
            // GetData only fills weighterSet. If the grid has no bound source yet, an empty list
            // is bound here so that AddItems has a list to append to.
            if (dg.DataSource == null)
            {
                dg.SetBindSource<BarScaleDownloadViewData>(new List<BarScaleDownloadViewData>());
            }
            // The INI rows are appended once. From here on, the grid's bound list, not
            // weighterSet, holds the data that the other actions read and change.
            dg.AddItems<BarScaleDownloadViewData>(weighterSet);
        }
        /// <summary>
        /// 设置表格样式
        /// </summary>
        private void SetGridStyle()
        {
            // Used for both the minimum row height and the row template height, replacing the 40
            // set in the designer.
            int rowHeight = 32;

            // Both column collections are cleared first, so the columns added below are the only
            // ones, whatever the designer defined.
            dg.Columns.Clear();
            dg.CrossColumns.Clear();

            #region --设置表格属性--
            dg.ViewMode = Microsoft.WinControls.Default.DataGrid.GridViewMode.Normal;
            dg.VirtualMode = true;//开启虚拟模式
            dg.ScrollBars = ScrollBars.Both;
            dg.SuppressKeyPress = true;
            dg.RowHeadersVisible = false;
            dg.AutoGenerateColumns = false;
            dg.AllowUserToAddRows = false;
            dg.AllowUserToResizeColumns = false;
            dg.AllowUserToResizeRows = false;
            dg.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            // Multi-select is switched on here (the designer has it off). SaveInfo for code "9"
            // walks SelectedRows, so several scales can be highlighted at once there; this is
            // separate from the tick marks.
            dg.MultiSelect = true;
            dg.HideSelection = false;
            dg.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            dg.TextQuality = System.Drawing.Text.TextRenderingHint.AntiAlias;
            dg.Font = new System.Drawing.Font("微软雅黑", 11);
            dg.BackgroundColor = Color.White;

            dg.ColumnHeadersVisible = true;
            dg.ColumnHeadersHeight = 25;
            dg.ColumnHeaderRowCount = 1;
            dg.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dg.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font(dg.Font.FontFamily, 10);
            dg.ColumnHeadersDefaultCellStyle.ForeColor = Color.FromArgb(200, 0, 0, 0);

            dg.BorderStyle = BorderStyle.None;
            dg.CustomCellBorderVisible = true;
            dg.IsDrawCellOutBorder = true;
            dg.CellBorderStyle = DataGridViewCellBorderStyle.Single;

            dg.HeaderHorizontalBorderColor = dg.HeaderVerticalBorderColor = dg.GridColor = dg.CellBorderColor = Color.FromArgb(201, 201, 201);
            dg.RowsDefaultCellStyle.ForeColor = dg.DefaultCellStyle.ForeColor = Color.FromArgb(40, 40, 40);
            dg.RowsDefaultCellStyle.BackColor = dg.DefaultCellStyle.BackColor = Color.White;
            dg.RowsDefaultCellStyle.SelectionBackColor = dg.DefaultCellStyle.SelectionBackColor = Color.FromArgb(223, 220, 197);
            dg.MinRowHeight = rowHeight;
            dg.RowTemplate.Height = rowHeight;
            dg.ListViewItemParameters.Space = 0;

            //单元获取
            dg.GetCellItemContentHandler = GetCellItemContent;
            //添加单击事件
            dg.CellClick += dg_CellClick;
            #endregion
            #region --添加交叉列--

            DataGridViewTextBoxColumn dc;

            //全选
            DataGridViewRichLabelColumnEx richLabelColumn2 = new DataGridViewRichLabelColumnEx();
            // The selection column is added first. dg_CellClick treats column index 0 as this
            // column, so it has to stay first. Its text is supplied at paint time through
            // GetCellItemContentHandler, and clicks reach dg_CellClick through the CellClick
            // subscription above.
            richLabelColumn2.HeaderText = "选择";
            richLabelColumn2.Name = "Checked";
            richLabelColumn2.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            richLabelColumn2.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            richLabelColumn2.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            richLabelColumn2.MinimumWidth = 40;
            richLabelColumn2.ValueType = typeof(string);
            richLabelColumn2.DataPropertyName = "Checked";
            // Read-only because the value is never typed in. A click flips it through itemcell,
            // and the shown text comes from GetCellItemContent.
            richLabelColumn2.ReadOnly = true;

            // The item Name "Checked" is the key that GetCellItemContent switches on. Renaming
            // either side stops the check mark from being drawn.
            var item = new Microsoft.WinControls.Common.RichLabelItem();
            item.Name = "Checked";
            item.Dock = Microsoft.WinControls.Default.ListView.ContentItemDockStyle.Centered;
            item.Quality = System.Drawing.Text.TextRenderingHint.AntiAlias;
            item.ForeColor = Color.FromArgb(220, 0, 0, 0);
            item.DisplayMember = "Checked";
            item.IsFillLine = true;
            item.OffsetY = 0;
            item.IsDefaultContent = false;
            richLabelColumn2.Items.Add(item);

            dg.CrossColumns.Add(richLabelColumn2);


            //秤号
            dc = new DataGridViewTextBoxColumn();
            dc.HeaderText = "秤号";
            dc.Name = "ScalesNo";
            dc.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            dc.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dc.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dc.MinimumWidth = 100;
            dc.ValueType = typeof(string);
            // DataPropertyName binds each column to the BarScaleDownloadViewData property of the
            // same name. Edits made in the grid go into those properties, which SaveInfo then
            // writes to the INI.
            dc.DataPropertyName = "ScalesNo";
            dc.ReadOnly = false;
            dg.CrossColumns.Add(dc);

            //秤名
            dc = new DataGridViewTextBoxColumn();
            dc.HeaderText = "秤名";
            dc.Name = "ScalesName";
            dc.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dc.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dc.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dc.Width = 100;
            dc.MinimumWidth = 100;
            dc.ValueType = typeof(string);
            dc.DataPropertyName = "ScalesName";
            dc.ReadOnly = false;
            dg.CrossColumns.Add(dc);

            
            //IP地址
            dc = new DataGridViewTextBoxColumn();
            dc.HeaderText = "IP地址";
            dc.Name = "ScalesIp";
            dc.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dc.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dc.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dc.Width = 120;
            dc.MinimumWidth = 120;
            dc.ValueType = typeof(string);
            dc.DataPropertyName = "ScalesIp";
            dc.ReadOnly = false;
            dg.CrossColumns.Add(dc);
            //端口
            dc = new DataGridViewTextBoxColumn();
            dc.HeaderText = "端口";
            dc.Name = "ScalesPort";
            dc.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dc.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dc.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dc.Width = 100;
            dc.MinimumWidth = 100;
            dc.ValueType = typeof(string);
            dc.DataPropertyName = "ScalesPort";
            dc.ReadOnly = false;
            dg.CrossColumns.Add(dc);

            // The receive-port column exists only for code "K". GetData fills as_rxport for that
            // code, and SaveInfo writes it as RxPort.
            if (_barScaleCode == "K")
            {
                dc = new DataGridViewTextBoxColumn();
                dc.HeaderText = "接收端口";
                dc.Name = "as_rxport";
                dc.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                dc.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dc.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                dc.Width = 100;
                dc.MinimumWidth = 100;
                dc.ValueType = typeof(string);
                dc.DataPropertyName = "as_rxport";
                dc.ReadOnly = false;
                dg.CrossColumns.Add(dc);
            }

            //描述
            dc = new DataGridViewTextBoxColumn();
            dc.HeaderText = "描述";
            dc.Name = "ScalesDescription";
            // The description column fills whatever width is left, so it takes up changes in
            // control width while the other columns keep fixed widths.
            dc.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dc.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dc.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dc.Width = 150;
            dc.MinimumWidth = 150;
            dc.ValueType = typeof(string);
            dc.DataPropertyName = "ScalesDescription";
            dc.DefaultCellStyle.Format = "N1";
            dc.ReadOnly = false;
            dg.CrossColumns.Add(dc);
            //--电子秤型号
            dc = new DataGridViewTextBoxColumn();
            dc.HeaderText = "电子称型号";
            dc.Name = "type_id";
            dc.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dc.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dc.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dc.Width = 100;
            dc.MinimumWidth = 100;
            dc.ValueType = typeof(string);
            dc.DataPropertyName = "type_id";
            dc.ReadOnly = false;
            dg.CrossColumns.Add(dc);
            //--电子秤子类
            dc = new DataGridViewTextBoxColumn();
            dc.HeaderText = "电子称子类";
            dc.Name = "as_model";
            dc.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dc.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dc.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dc.Width = 100;
            dc.MinimumWidth = 100;
            dc.ValueType = typeof(string);
            dc.DataPropertyName = "as_model";
            dc.ReadOnly = false;
            dg.CrossColumns.Add(dc);
            //--显示类型
            dc = new DataGridViewTextBoxColumn();
            dc.HeaderText = "显示类型";
            dc.Name = "as_display";
            dc.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dc.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dc.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dc.Width = 100;
            dc.MinimumWidth = 100;
            dc.ValueType = typeof(string);
            dc.DataPropertyName = "as_display";
            dc.ReadOnly = false;
            dg.CrossColumns.Add(dc);
            //--电子称所属部门
            dc = new DataGridViewTextBoxColumn();
            dc.HeaderText = "电子秤所属部门";
            dc.Name = "as_sections";
            dc.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dc.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dc.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dc.Width = 150;
            dc.MinimumWidth = 150;
            dc.ValueType = typeof(string);
            dc.DataPropertyName = "as_sections";
            dc.ReadOnly = false;
            dg.CrossColumns.Add(dc);
            //--端口组号
            dc = new DataGridViewTextBoxColumn();
            dc.HeaderText = "端口组号";
            dc.Name = "as_group";
            dc.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dc.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dc.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dc.Width = 100;
            dc.MinimumWidth = 100;
            dc.ValueType = typeof(string);
            dc.DataPropertyName = "as_group";
            dc.ReadOnly = false;
            dg.CrossColumns.Add(dc);
            //--日志文件路径
            dc = new DataGridViewTextBoxColumn();
            dc.HeaderText = "日志文件路径";
            dc.Name = "as_logpath";
            dc.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dc.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dc.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dc.Width = 100;
            dc.MinimumWidth = 100;
            dc.ValueType = typeof(string);
            dc.DataPropertyName = "as_logpath";
            dc.ReadOnly = false;
            dg.CrossColumns.Add(dc);
            //--传输备注
            dc = new DataGridViewTextBoxColumn();
            dc.HeaderText = "传输备注";
            dc.Name = "as_result";
            dc.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dc.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dc.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dc.Width = 100;
            dc.MinimumWidth = 100;
            dc.ValueType = typeof(string);
            dc.DataPropertyName = "as_result";
            dc.ReadOnly = false;
            dg.CrossColumns.Add(dc);

            // Called once the full column list, including the optional "K" column, is in
            // CrossColumns.
            dg.CreateStyleColumns();

            #endregion
        }
        /// <summary>
        /// 获取单元格内容
        /// </summary>
        /// <param name="_g"></param>
        /// <param name="_column"></param>
        /// <param name="_cell"></param>
        /// <param name="_item"></param>
        /// <param name="_rowData"></param>
        /// <param name="_cellData"></param>
        /// <param name="_defaultValue"></param>
        /// <param name="_defaultRowCount"></param>
        /// <param name="_referBounds"></param>
        /// <returns></returns>
        private object GetCellItemContent(System.Drawing.Graphics _g,
                    DataGridViewColumn _column,
                    DataGridViewCell _cell,
                    Microsoft.WinControls.Common.RichLabelItem _item,
                    object _rowData,
                    object _cellData, object _defaultValue, int _defaultRowCount, Rectangle _referBounds)
        {
            // The grid calls this for each rich label item while drawing. _rowData is the bound
            // row object for the cell being painted.
            var model = _rowData as BarScaleDownloadViewData;
            object result = _defaultValue;
            // Only the "Checked" item is computed here; every other item keeps the default value
            // the grid passed in.
            switch (_item.Name)
            {
                case "Checked":
                    if (model.Checked)
                    {
                        // A ticked row shows "√" and an unticked row shows an empty string, so the
                        // mark follows model.Checked on the next repaint.
                        result = "√";
                    }
                    else
                    {
                        result = "";
                    }
                    break;
            }
            return result;
        }
        /// <summary>
        /// 表格单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dg_CellClick(object sender, EventArgs e)
        {
            // The handler's parameter is typed as EventArgs, so it is tested for
            // DataGridViewCellEventArgs before the column index is read.
            if (e is DataGridViewCellEventArgs)
            {

                DataGridViewCellEventArgs e2 = e as DataGridViewCellEventArgs;
                if (e2 == null)
                {
                    return;
                }

                var columnIndex = e2.ColumnIndex;
                // Only index 0, the selection column, toggles the row. Clicks on other cells leave
                // the tick unchanged and go to normal cell editing.
                if (columnIndex == 0)
                {
                    itemcell();
                }
            }
        }
        /// <summary>
        /// Flips Checked on the row of the current cell. Download and RemoveData both filter rows
        /// on this flag, so a click here is how a scale is chosen for transfer or removal.
        /// </summary>
        private void itemcell()
        {
            // The current cell is the one just clicked. A row without a bound
            // BarScaleDownloadViewData is ignored.
            var model = (dg.CurrentCell.OwningRow.DataBoundItem as BarScaleDownloadViewData);
            if (model == null)
            {
                return;
            }

            if (model.Checked)
            {
                model.Checked = false;
            }
            else
            {
                model.Checked = true;
            }
            // Refresh is needed because the mark is produced by GetCellItemContent at paint time,
            // not stored as a cell value.
            dg.Refresh();//刷新
        }

        private void InitializeData()
        {
            txtBarscale.Text = GetLocalSysParam("app_env", "sm80xp_namefont", "2: S3字体", initFile);

        }
        /// <summary>
        /// 下载通讯
        /// </summary>
        private void Download()
        {
            // All branches run inside one try block. Any exception, such as a parse failure on a
            // scale number or a missing data file, ends the whole download, and its message is
            // shown in a message box.
            try
            {
                // _datas holds only the ticked rows. It is used for the empty test here and in
                // branch "4"/"I"; the branches themselves loop over the full list and test Checked
                // again.
                List<BarScaleDownloadViewData> _datas = dg.GetDataList<BarScaleDownloadViewData>().Where(f => f.Checked).ToList();
                // When the grid has no source or no row is ticked, only a prompt is shown. This
                // check also applies to the branches that never read the rows.
                if (dg.DataSource == null || _datas.Count == 0)
                {
                    Evmetor.Client.WinApps.POS.SysBase.Com.SysUIAssistor.ShowPromptWithOffset("请添加和选择设备", "", 30, null, true);
                    return;
                }
                //选择的电子秤
                List<BarScaleDownloadViewData> scales = (dg.DataSource as BindingSource).DataSource as List<BarScaleDownloadViewData>;

                // One branch per scale code; a code without a case does nothing. scales above is
                // the full bound list, ticked or not. Most branches filter it again by Checked and
                // a non-empty ScalesIp. Branches "9"/"F"/"E"/"O", "N" and "K" do not read it at
                // all.
                switch (this._barScaleCode)
                {
                    case "1": //--Murex MX-5P/6P/7P-
                        //初始化
                        StringBuilder tempfilename = new StringBuilder();
                        // The three StringBuilders are passed to the native connect call.
                        // tempfilename names lfzk.dat in the application folder, djbinpath holds
                        // the system.cfg path and ip holds the scale address.
                        StringBuilder djbinpath = new StringBuilder();
                        StringBuilder ip = new StringBuilder();
                        tempfilename.Append(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "lfzk.dat");
                        // The config path is first built from the chosen directory. If that file
                        // is missing, it is replaced by the copy in the application folder and the
                        // user is warned about garbled names.
                        djbinpath.Append(string.Format("{0}\\system.cfg", txtDirectory.Text.TrimEnd('\\')));
                        if (!File.Exists(djbinpath.ToString()))
                        {
                            djbinpath.Remove(0, djbinpath.Length);
                            djbinpath.Append(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "system.cfg");
                            MessageBox.Show("如果电子秤打印的品名乱码，请在安装了顶尖上位机程序的电脑上下传!");
                        }

                        // msg collects one success or failure line per scale and is shown once,
                        // after every scale has been handled.
                        string msg = "";

                        //加载下重量单位
                        string sweightunit = GetLocalSysParam("app_env", "bs_weight_unit", "", initFile);
                        foreach (BarScaleDownloadViewData model in scales)
                        {
                            // Rows with an empty IP are skipped without any message.
                            if (model.Checked && model.ScalesIp.ToString().Trim().Length > 0)
                            {
                                // ip is cleared before each scale so that the builder holds only
                                // this row's address.
                                ip.Remove(0, ip.Length);
                                ip.Append(model.ScalesIp.ToString().Trim());
                                //通讯秤初始化
                                int retupdata = BarScaleProtocol.PBusConnectEx(tempfilename, djbinpath, ip);
                                // A negative result means the connection failed: the scale is
                                // listed as failed and nothing is sent. Zero or positive continues
                                // with the item transfer.
                                if (retupdata < 0)
                                {
                                    msg += ip + "传输失败!" + "\n";
                                }
                                else
                                {
                                    if (retupdata >= 0)
                                    {
                                        //打开时先下传品名修改参数(temp指针请注意在Murex中的传递方式与赋值)
                                        BarScaleProtocol.TPlu temp = new BarScaleProtocol.TPlu();
                                        // One record is reused for every item. Only slot 0 of the
                                        // four-element array is filled, and it is assigned again
                                        // at the end of each pass, just before
                                        // PBusTransferPLUCluster sends the array.
                                        BarScaleProtocol.TPlu[] tpluarr = new BarScaleProtocol.TPlu[4];
                                        tpluarr[0] = temp;
                                        foreach (BarScaleData _barscale in m_dbarScaleDatas)
                                        {

                                            // Names are fixed at 18 characters. "Apple" becomes
                                            // "Apple" followed by 13 spaces; a longer name is cut
                                            // after its 18th character.
                                            temp.Name = _barscale.ItemName.ToString().Trim().PadRight(18).Substring(0, 18);

                                            //--PLU/助记符
                                            int itmeno4 = 0;
                                            // The item number is used as the record's code. A
                                            // non-numeric item number leaves it at 0.
                                            int.TryParse(_barscale.item_no.ToString().Trim(), out itmeno4);
                                            //--修改品名一定要写序号否则不能修改
                                            temp.LFCode = itmeno4;
                                            //--条码号
                                            temp.code = _barscale.item_no.ToString().Trim();
                                            int _barcode = 0;
                                            // Barcode, shelf life and package type are each parsed
                                            // from the literal "0", so they are 0 for every item.
                                            int.TryParse("0".ToString().Trim(), out _barcode);
                                            temp.barcode = _barcode;
                                            //--单价
                                            decimal sprice = _barscale.SalePrice;
                                            // The price becomes a whole number of hundredths. For
                                            // example, 12.345 rounds away from zero to 12.35,
                                            // times 100 gives 1235.00, and the "0" format turns
                                            // that into 1235.
                                            sprice = Math.Round(decimal.Parse(sprice.ToString().Trim()), 2, MidpointRounding.AwayFromZero) * 100;
                                            temp.unitprice = int.Parse(sprice.ToString("0"));

                                            //--单位重量
                                            if (sweightunit == "7")
                                            {
                                                // sweightunit, read from app_env bs_weight_unit,
                                                // gives unit code 7 when it is "7". Any other value,
                                                // including the empty default, gives 4.
                                                temp.weightunit = 7;
                                            }
                                            else
                                            {
                                                temp.weightunit = 4;
                                            }

                                            //--部门
                                            int ipartno = 0;

                                            // The department number comes from partno; a
                                            // non-numeric value gives 0.
                                            int.TryParse(_barscale.partno.ToString().Trim(), out ipartno);
                                            temp.deptment = ipartno;

                                            //--保质期
                                            int idate = 0;
                                            int.TryParse("0".ToString().Trim(), out idate);
                                            temp.shleftime = idate;

                                            //--包装类型
                                            int ipacktype = 0;
                                            int.TryParse("0".ToString().Trim(), out ipacktype);
                                            temp.packagetype = ipacktype;

                                            //--去皮重量
                                            double taretype = 0;
                                            decimal spack = _barscale.tare;
                                            // The tare passes through a string into a double, so
                                            // its decimals are kept.
                                            double.TryParse(spack.ToString().Trim(), out taretype);
                                            temp.tare = taretype;

                                            //--包装重量
                                            int ipackweight = 0;
                                            spack = _barscale.packweight;
                                            int.TryParse(spack.ToString().Trim(), out ipackweight);

                                            spack = _barscale.packweight;

                                            spack = decimal.Parse(spack.ToString().Trim());
                                            // The package weight is sent as a whole number: the
                                            // "0" format rounds the decimal, so 2.4 becomes 2.
                                            temp.packageweight = int.Parse(spack.ToString("0"));

                                            //--说明1
                                            byte bmessage1 = 0;
                                            // Only the first character of other1 counts. "3abc"
                                            // gives 3. An empty value is padded to a single space,
                                            // fails to parse and gives 0. other2 below works the
                                            // same way.
                                            char cother1 = _barscale.other1.ToString().Trim().PadRight(1)[0];
                                            byte.TryParse(cother1.ToString(), out bmessage1);
                                            temp.message1 = bmessage1;

                                            byte bmessage2 = 0;
                                            char cother2 = _barscale.other2.ToString().Trim().PadRight(1)[0];
                                            byte.TryParse(cother2.ToString(), out bmessage2);
                                            temp.message2 = bmessage2;

                                            //多重标签
                                            byte bmultilabel = 0;
                                            char cother3 = _barscale.other3.ToString().Trim().PadRight(1)[0];
                                            byte.TryParse(cother3.ToString(), out bmultilabel);
                                            // The multi-label field is set to 0 for every item.
                                            temp.multilabel = 0;

                                            tpluarr[0] = temp;
                                            BarScaleProtocol.PBusTransferPLUCluster(tpluarr);
                                        }
                                    }

                                    // Message texts are sent only when the app_env message switch
                                    // is "1" and the DBF file exists in the application folder.
                                    // They are sent while the connection to this scale is still
                                    // open.
                                    if (GetLocalSysParam("app_env", "Aclas_down_msg", "0", initFile) == "1")
                                    {
                                        if (File.Exists(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"AclasMsg.dbf"))
                                        {
                                            DataTable dt = ReadTableFDBF(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"AclasMsg.dbf");
                                            // An empty table sends no messages, and the disconnect
                                            // below still runs.
                                            if (dt == null || dt.Rows.Count == 0) dt = new DataTable();
                                            foreach (DataRow dr in dt.Rows)
                                            {
                                                // Field m1 is both the message number and the first
                                                // line of text. A blank m1 or a negative number
                                                // skips the row. A non-numeric m1 parses to 0 and is
                                                // sent as message 0.
                                                string msgno = TryStr(dr["m1"], null).Trim();
                                                int _int_no = 0;
                                                int.TryParse(msgno, out _int_no);
                                                if (msgno.Length == 0 || _int_no < 0) continue;
                                                // The eight fields are joined with CRLF, so each one
                                                // becomes a separate line of the message.
                                                msgno = TryStr(dr["m1"], null).Trim() + "\r\n" + TryStr(dr["m2"], null).Trim() + "\r\n" + TryStr(dr["m3"], null).Trim() + "\r\n" + TryStr(dr["m4"], null).Trim()
                                                    + "\r\n" + TryStr(dr["m5"], null).Trim() + "\r\n" + TryStr(dr["m6"], null).Trim() + "\r\n" + TryStr(dr["m7"], null).Trim() + "\r\n" + TryStr(dr["m8"], null).Trim();

                                                // Empty fields leave doubled CRLFs; this loop
                                                // collapses them until none remain, and the trailing
                                                // CRLF is removed afterwards. With m1="1",
                                                // m2="Fresh" and the rest empty,
                                                // "1\r\nFresh\r\n\r\n..." becomes "1\r\nFresh\r\n"
                                                // and then "1\r\nFresh".
                                                while (msgno.IndexOf("\r\n\r\n") >= 0)
                                                {
                                                    msgno = msgno.Replace("\r\n\r\n", "\r\n");
                                                }
                                                if (msgno.Length >= 2 && msgno.Substring(msgno.Length - 2) == "\r\n")
                                                {
                                                    msgno = msgno.Remove(msgno.Length - 2);
                                                }
                                                // A message that ends up empty is not sent.
                                                if (msgno.Length > 0)
                                                {
                                                    //--清空内容拆分
                                                    djbinpath.Remove(0, djbinpath.Length);
                                                    // djbinpath is cleared and reused as the text
                                                    // buffer, and its Length is passed as the length
                                                    // argument of the message call.
                                                    djbinpath.Append(msgno);
                                                    //--报文推送数据
                                                    BarScaleProtocol.PBusTransferMessage(_int_no, djbinpath, djbinpath.Length);
                                                }
                                            }

                                        }
                                    }



                                    // The disconnect runs for every scale whose connect returned
                                    // zero or more, after its items and messages.
                                    BarScaleProtocol.PBusDisConnectEx(ip);
                                    // Only a zero connect result is reported as success. A
                                    // positive result still sends the items and messages but is
                                    // listed as a failure.
                                    if (retupdata == 0)
                                    {
                                        msg += ip + "传输成功!" + "\n";

                                    }
                                    else
                                    {
                                        msg += ip + "传输失败!" + "\n";
                                    }
                                }


                            }
                        }

                        MessageBox.Show(msg);
                        break;
                    case "4":
                    case "I":
                        {
                            // The transfer list starts with the data file name, followed by one
                            // ScalesNo per ticked row with an IP. It is written in gb2312 and
                            // replaced on every download.
                            string transscalefile = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"Transscale.ini";
                            if (_datas.Count == 0) break;
                            FileStream fsw = new FileStream(transscalefile, FileMode.Create, FileAccess.Write);
                            StreamWriter sw = new StreamWriter(fsw, Encoding.GetEncoding("gb2312"));
                            sw.WriteLine(filename);
                            int num = 0;
                            foreach (BarScaleDownloadViewData model in scales)
                            {
                                if (model.Checked && model.ScalesIp.ToString().Trim().Length > 0)
                                {
                                    sw.WriteLine(model.ScalesNo.ToString());
                                    num++;
                                }
                            }
                            // The writer and stream are closed before the path is handed to a
                            // transfer call, so the list is complete on disk first.
                            sw.Close();
                            fsw.Close();
                            // If every ticked row lacks an IP, the list holds only the file name
                            // and no transfer is started.
                            if (num == 0) return;

                            // Codes "4" and "I" differ only in which transfer call receives the
                            // list; "I" also passes 0 as an extra argument.
                            if (this._barScaleCode == "4")
                                BarScaleProtocol.Transfer_Ethernet(transscalefile);
                            else
                                BarScaleProtocol.Transfer_Ethernet_EX(transscalefile, 0);
                        }
                        break;
                    case "7":
                        {
                            // The same data file path is used for every scale: each ticked row
                            // with an IP receives the whole file.
                            string szFile = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + filename;

                            StringBuilder strTemp = new StringBuilder();
                            foreach (BarScaleDownloadViewData model in scales)
                            {
                                if (model.Checked)
                                {
                                    if (model.ScalesIp.ToString().Trim().Length > 0)
                                    {
                                        string sno = model.ScalesNo.ToString().Trim();

                                        // The control's window handle is passed to the native call
                                        // as an int.
                                        IntPtr ptr = this.Handle;

                                        // Results -1 to -10 each append an error text, prefixed
                                        // with the scale number, to strTemp. Zero or any other
                                        // value adds nothing. strTemp is never cleared, so each
                                        // later scale's message box repeats the errors of the
                                        // earlier scales.
                                        switch (BarScaleProtocol.dnallprice(ptr.ToInt32(), model.ScalesIp.ToString().Trim(), szFile))
                                        {
                                            case -1: strTemp.Append(sno); strTemp.Append("号秤，打开错误；"); break;
                                            case -2: strTemp.Append(sno); strTemp.Append("号秤，Socket.dll库文件错误；"); break;
                                            case -3: strTemp.Append(sno); strTemp.Append("号秤，网络连接错误； "); break;
                                            case -4: strTemp.Append(sno); strTemp.Append("号秤，网络异步模式错误；"); break;
                                            case -5: strTemp.Append(sno); strTemp.Append("号秤，发送数据错误； "); break;
                                            case -6: strTemp.Append(sno); strTemp.Append("号秤，接受数据错误； "); break;
                                            case -7: strTemp.Append(sno); strTemp.Append("号秤，通讯超时错误； "); break;
                                            case -8: strTemp.Append(sno); strTemp.Append("号秤，接收数据校和错误； "); break;
                                            case -9: strTemp.Append(sno); strTemp.Append("号秤，增加plu库错误；"); break;
                                            case -10: strTemp.Append(sno); strTemp.Append("号秤，秤返回错误； "); break;
                                            default: break;

                                        }
                                        // One message box per scale, shown after that scale's call
                                        // returns, before the next scale starts.
                                        MessageBox.Show("下传结束！  " + strTemp.ToString());
                                    }
                                }
                            }
                            break;
                        }
                    case "8":
                        #region --顶尖电子称--
                        {
                            // bt records that at least one scale connected; bsucc records that at
                            // least one item was accepted by a scale.
                            bool bt = false;
                            bool bsucc = false;

                            StringBuilder strTemp = new StringBuilder();
                            foreach (BarScaleDownloadViewData model in scales)
                            {
                                if (model.Checked)
                                {
                                    if (model.ScalesIp.ToString().Trim().Length > 0)
                                    {
                                        string saddress = model.ScalesIp.ToString().Trim();
                                        int sport = this.GetPortFromIP(saddress);
                                        int saveid = 0;
                                        try
                                        {

                                            // A result of 0 or less means no connection. The
                                            // address is logged, and continue still passes through
                                            // the finally block, so Disconnect is called with that
                                            // value. bt is not set for this scale.
                                            saveid = BarScaleProtocol.Connect(saddress, sport);
                                            if (saveid <= 0)
                                            {

                                                strTemp.AppendLine(saddress + "连不上!");
                                                continue;
                                            }
                                            //--发送数据
                                            foreach (BarScaleData _barscale in m_dbarScaleDatas)
                                            {
                                                //--预先构成数据结构
                                                BarScaleProtocol.PluFIle plu = new BarScaleProtocol.PluFIle();
                                                // Each item gets a fresh record, initialised before
                                                // its fields are set.
                                                plu.Initialize();
                                                string sno = _barscale.item_no.ToString().Trim();

                                                // The item number is normalised to five characters:
                                                // "123" becomes "00123" and "1234567" is cut to
                                                // "12345". Items whose five characters do not parse
                                                // as an integer are skipped without any message.
                                                sno = sno.PadLeft(5, '0').Substring(0, 5);
                                                int ino = 0;
                                                if (int.TryParse(sno, out ino))
                                                {
                                                    plu.PLUNo = ino;
                                                    plu.WeightUnit = 0;
                                                    plu.UPriceOverride = 0;
                                                    decimal d_price = _barscale.SalePrice;
                                                    // The price is multiplied by 100 and truncated by
                                                    // the int cast, so 12.345 becomes 1234. Branch "1"
                                                    // rounds instead.
                                                    var tempvalue = decimal.Parse(d_price.ToString().Trim()) * 100;
                                                    plu.UPrice = (int)tempvalue;
                                                    plu.BarFormat = 5;
                                                    // The EAN flag comes from system parameter
                                                    // pos_plu_freshno, default "22". A non-numeric value
                                                    // throws and ends the whole download.
                                                    plu.EANFlags = int.Parse(SmartPosPro.Proxy.SystemParm.SystemParmProxy.GetValue("pos_plu_freshno", "22" , -1, null, null));

                                                    string scode = sno;

                                                    if (scode.Length < 10)
                                                    {
                                                        // The five-digit number is padded on the right with
                                                        // zeros to ten characters: "00123" becomes
                                                        // "0012300000".
                                                        scode += new string('0', 10 - scode.Length);
                                                    }

                                                    // The code is written into the fixed ItemCode array
                                                    // through SetBytes, so bytes beyond the array length
                                                    // are dropped.
                                                    SetBytes(plu.EAN_Data.ItemCode, scode);


                                                    string sdualdate = _barscale.usedate.ToString().Trim();
                                                    int idualdate = 0;
                                                    int.TryParse(sdualdate, out idualdate);

                                                    // usedate is parsed into UBDate; a non-numeric value
                                                    // gives 0.
                                                    plu.UBDate = idualdate;
                                                    // The font size is the number before the colon in
                                                    // the font box: "2: S3字体" gives 2. Text without a
                                                    // colon makes IndexOf return -1, Substring throws,
                                                    // and the download stops with the error message.
                                                    // Both commodity lines use the same size.
                                                    plu.Commodity[0].TwsFontSize = int.Parse(txtBarscale.Text.Substring(0, txtBarscale.Text.IndexOf(":")));
                                                    // The item name is encoded with the system default
                                                    // code page and copied into the fixed TxtValue
                                                    // array, cut at its length.
                                                    SetBytes(plu.Commodity[0].TxtValue, _barscale.ItemName.ToString().Trim());
                                                    plu.Commodity[1].TwsFontSize = int.Parse(txtBarscale.Text.Substring(0, txtBarscale.Text.IndexOf(":")));

                                                    int nRet = BarScaleProtocol.SendLabelPLU(saveid, ref plu);
                                                    // Only a return value of 6 counts as accepted; any
                                                    // other value records the item as failed.
                                                    if (nRet != 6)
                                                    {
                                                        strTemp.AppendLine(sno + "下载失败");
                                                    }
                                                    else
                                                    {
                                                        bsucc = true;
                                                    }



                                                }
                                            }
                                        }
                                        finally
                                        {
                                            // Runs for every selected scale, whether the connect
                                            // failed, an item failed or an exception left the try
                                            // block.
                                            BarScaleProtocol.Disconnect(saveid);

                                        }
                                        // Reached only after a successful connect, because
                                        // continue and exceptions both skip it.
                                        bt = true;
                                    }
                                }
                            }
                            // Shown both when no ticked row had an IP and when ticked scales
                            // existed but none could be connected.
                            if (!bt)
                            {
                                MessageBox.Show("请先选择要下传的电子秤IP列表！");
                            }
                            // With some failures and some successes, the partial-success box and
                            // then the error list are shown. With failures only, just the list is
                            // shown.
                            if (strTemp.Length > 0 && bsucc)
                            {
                                MessageBox.Show("部分下载成功!");
                            }
                            if (strTemp.Length > 0)
                            {
                                MessageBox.Show(strTemp.ToString());
                            }
                            if (strTemp.Length == 0 && bsucc)
                            {
                                MessageBox.Show("下载成功!");
                            }
                            break;
                        }
                    #endregion
                    case "9"://打印模式
                    case "F"://打印模式
                    case "E":
                    case "O"://打印模式
                        // These codes hand the work to an external program in the application
                        // folder. No grid data is passed to it, and Download returns without
                        // waiting for it.
                        if (!File.Exists(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "dhbzdnplu.exe"))
                        {
                            MessageBox.Show(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "dhbzdnplu.exe 不存在！" + "\n\n请从驱动软件安装目录下把 dhbzdnplu.exe 复制到程序安装目录下。");
                            return;
                        }
                        System.Diagnostics.Process.Start(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "dhbzdnplu.exe");
                        break;
                    case "A": //--京壮-
                        // If the data file is missing, branch "A" returns without a message.
                        string Filename = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + filename;
                        if (!File.Exists(Filename)) return;
                        foreach (BarScaleDownloadViewData model in scales)
                        {
                            if (model.Checked)
                            {
                                if (model.ScalesIp.ToString().Trim().Length > 0)
                                {
                                    double p;
                                    double.TryParse(model.ScalesPort.ToString(), out p);
                                    // An empty or non-numeric port parses to 0 and is replaced by
                                    // 50021 for this call. The row itself keeps its value.
                                    p = (p == 0 ? 50021 : p);
                                    // A negative connection test shows a message and moves on to
                                    // the next scale.
                                    if (BarScaleProtocol.scTestConnectAstra(model.ScalesIp.ToString().Trim(), p) < 0)
                                    {
                                        MessageBox.Show("连接秤 " + model.ScalesIp.ToString().Trim() + " 失败.");
                                        continue;
                                    }
                                    StringBuilder pd = new StringBuilder();
                                    // The file is opened and read again for each scale that passes
                                    // the connection test.
                                    FileStream fs = new FileStream(Filename, FileMode.Open, FileAccess.Read);
                                    StreamReader sr = new StreamReader(fs, Encoding.GetEncoding("gb2312"));
                                    string line = sr.ReadLine();
                                    // Lines are joined again with "\n" only, so CRLF line ends in
                                    // the file reach the scale as LF, and a final "\n" follows the
                                    // last line.
                                    while (line != null)
                                    {
                                        pd.Append(line);
                                        pd.Append("\n");
                                        line = sr.ReadLine();
                                    }
                                    sr.Close();
                                    fs.Close();
                                    double v = BarScaleProtocol.scSendPluAstra(pd.ToString(), model.ScalesIp.ToString().Trim(), p);
                                }
                            }
                        }
                        break;
                    case "P": //--顶尖-
                        {
                            // DBConfig.ini is rebuilt from scratch; deleting it first drops scale
                            // entries left over from an earlier run.
                            string sDBConfig = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "DBConfig.ini";
                            if (File.Exists(sDBConfig)) File.Delete(sDBConfig);
                            // Fixed settings for the download tool. The barcode format and type
                            // come from the constructor, and F1F2 comes from pos_plu_freshno
                            // (default "22").
                            SetLocalSysParam("DB Init", "MaxThread", "20", sDBConfig);
                            SetLocalSysParam("DB Init", "BCDFmt", m_pformat, sDBConfig);
                            SetLocalSysParam("DB Init", "BCDTyp", m_ptype, sDBConfig);
                            SetLocalSysParam("DB Init", "PluFont", "3", sDBConfig);
                            SetLocalSysParam("DB Init", "IngreFont", "3", sDBConfig);
                            SetLocalSysParam("DB Init", "DscFont", "3", sDBConfig);
                            SetLocalSysParam("DB Init", "F1F2", SmartPosPro.Proxy.SystemParm.SystemParmProxy.GetValue("pos_plu_freshno", "22", -1, null, null), sDBConfig);

                            // Every scale is pointed at the same data file, dbplu.txt in the
                            // application folder.
                            string sfile = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "dbplu.txt";

                            foreach (BarScaleDownloadViewData model in scales)
                            {
                                if (model.Checked)
                                {
                                    if (model.ScalesIp.ToString().Trim().Length > 0)
                                    {
                                        string sno = model.ScalesNo.ToString().Trim();

                                        // Each scale becomes a key in [DB Scale], named by its
                                        // ScalesNo, with the value "ip,datafile". Two rows with
                                        // the same ScalesNo share one key, so the later row
                                        // replaces the earlier one.
                                        SetLocalSysParam("DB Scale", sno, model.ScalesIp.ToString().Trim() + "," + sfile, sDBConfig);
                                    }
                                }
                            }
                            // Return codes 0 to 3 each show their own message; any other value
                            // shows nothing.
                            int iRet = BarScaleProtocol.DBDownloadQuick(sDBConfig);
                            if (iRet == 0) MessageBox.Show("下传成功!");
                            if (iRet == 1) MessageBox.Show("无电子秤需要传送数据!");
                            if (iRet == 2) MessageBox.Show("传输过程有错误!");
                            if (iRet == 3) MessageBox.Show("未知错误!");
                        }
                        break;
                    case "Q": //--捷豪--
                        {
                            string strIPs = "";
                            foreach (BarScaleDownloadViewData model in scales)
                            {
                                if (model.Checked)
                                {
                                    if (model.ScalesIp.ToString().Trim().Length > 0)
                                    {
                                        strIPs += "@" + model.ScalesIp.ToString().Trim();
                                    }
                                }
                            }
                            if (strIPs.Length == 0) return;

                            string sINIFile = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "JHScale.ini";
                            string sTxFile = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + filename;
                            // Defaults are written only when the INI does not exist yet, so any
                            // other keys changed later are kept on the following runs.
                            if (!File.Exists(sINIFile))
                            {
                                SetLocalSysParam("plu", "TxFile", "JHScaleT.txt", sINIFile);
                                SetLocalSysParam("plu", "RxFile", "JHScaleR.txt", sINIFile);
                                SetLocalSysParam("plu", "ResultFile", "JHScaleE.txt", sINIFile);
                                SetLocalSysParam("plu", "TxFormat", "FILE_PLU#S#DPLU#S#@Number#S#@ItemCode#S#@Index#S#@Name#S#f0.2#@Price#S#@Unit#S#f1#@PS_ShelfDate#S#f1#@PC_ShelfDate", sINIFile);
                                SetLocalSysParam("plu", "RxFormat", "", sINIFile);
                                SetLocalSysParam("plu", "UDPSearch", "5000", sINIFile);
                                SetLocalSysParam("plu", "TCPList", "", sINIFile);
                                SetLocalSysParam("plu", "TCPDevice", "192.168.1.101", sINIFile);
                                SetLocalSysParam("plu", "ASKCMD", "", sINIFile);
                                SetLocalSysParam("plu", "AutoClose", "0", sINIFile);
                            }

                            // These four keys are rewritten on every download, so the data file
                            // path and scale list always match the current run.
                            SetLocalSysParam("plu", "TxFile", sTxFile, sINIFile);
                            SetLocalSysParam("plu", "TCPList", strIPs, sINIFile);
                            SetLocalSysParam("plu", "ASKCMD", "0", sINIFile);
                            SetLocalSysParam("plu", "AutoClose", "0", sINIFile);
                            // The program is started and Download returns without waiting for it
                            // to finish.
                            System.Diagnostics.Process.Start(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "JHScale_Win.exe");
                            break;
                        }
                    case "R"://--上汇--
                        {
                            string sTxFile = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + filename;
                            foreach (BarScaleDownloadViewData model in scales)
                            {
                                if (model.Checked)
                                {
                                    if (model.ScalesIp.ToString().Trim().Length > 0)
                                    {
                                        IntPtr ptr = this.Handle;
                                        // Each ticked scale with an IP is sent the whole data
                                        // file, with ',' as separator. ScalesNo has to parse as a
                                        // long; otherwise the exception ends the download.
                                        BarScaleProtocol.DownAllPLU(ptr.ToInt64(), long.Parse(model.ScalesNo.ToString().Trim()), model.ScalesIp.ToString().Trim(), sTxFile, 0, ',');
                                    }
                                }
                            }
                            // The end message is shown without checking any of the call results.
                            MessageBox.Show("下传结束!");
                            break;
                        }
                    case "B":  //--迪堡--
                        {
                            //--获取下传文件
                            StringBuilder djbin = new StringBuilder();
                            // The whole data file is read once, in gb2312, before any scale is
                            // handled.
                            string sFile = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + filename;
                            double p = 0;
                            string text = File.ReadAllText(sFile, Encoding.GetEncoding("gb2312"));

                            // An empty file ends the branch without a message.
                            if (text.Length == 0) return;
                            // Carriage returns become spaces, so a CRLF line end is sent as a
                            // space followed by LF.
                            text = text.Replace("\r", " ");


                            foreach (BarScaleDownloadViewData model in scales)
                            {
                                if (model.Checked)
                                {
                                    if (model.ScalesIp.ToString().Trim().Length > 0)
                                    {

                                        // An empty or zero port is replaced by 7061, and the value
                                        // is also written back to the row so the grid shows it.
                                        double.TryParse(model.ScalesPort.ToString(), out p);
                                        if (p == 0)
                                        {
                                            model.ScalesPort = "7061";
                                            p = 7061;
                                        }
                                        if (!File.Exists(sFile))
                                        {
                                            return;
                                        }
                                        if (BarScaleProtocol.scTestConnectAstra(model.ScalesIp.ToString().Trim(), p) < 0)
                                        {
                                            MessageBox.Show("连接秤 " + model.ScalesIp.ToString().Trim() + " 失败.");
                                            continue;
                                        }
                                        // A negative send result records this scale's failure in
                                        // djbin.
                                        double v = BarScaleProtocol.scSendPluAstra(text, model.ScalesIp.ToString().Trim(), p);

                                        if (v < 0)
                                            djbin.Append("下传到秤" + model.ScalesIp.ToString().Trim() + "的数据失败.");
                                    }
                                    // This block sits inside the Checked test but outside the IP
                                    // test. A message box therefore appears once for every ticked
                                    // row, showing all failures gathered so far, or the end
                                    // message when there are none.
                                    if (djbin.Length > 0)
                                    {
                                        MessageBox.Show(djbin.ToString());
                                    }
                                    else
                                    {
                                        MessageBox.Show("下传结束!");
                                    }
                                }
                            }

                            break;
                        }
                    case "L": //--泰田--  //--直接复制data.dat文件过去传输出去
                    case "C": //--泰田--  //--直接复制data.dat文件过去传输出去
                        #region --泰田直接复制data.dat文件过去传输出去--
                        //--strPLU = 下传的PALL文件 = 所要传送的DATA.DAT文件
                        string pstrPLU = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "BC\\plu.txt";  //--要求copy
                        //--p_strIPFile = IP列表
                        string pstrIPFile = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "BC\\IP_Address.txt";
                        //--p_strExe  = 可执行文件（BC.exe）
                        string pstrExe = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "BC.exe";

                        // Branches "L" and "C" need both the prepared plu.txt and BC.exe. If
                        // either is missing, the branch stops with a message.
                        if (!File.Exists(pstrPLU))
                        {
                            MessageBox.Show(pstrPLU + "不存在，不能下传！");
                            break;
                        }
                        if (!File.Exists(pstrExe))
                        {
                            MessageBox.Show(pstrExe + "不存在，不能下传！");
                            break;
                        }

                        //--更新SRC
                        foreach (BarScaleDownloadViewData model in scales)
                        {
                            if (model.Checked)
                            {
                                if (model.ScalesIp.ToString().Trim().Length > 0)
                                {
                                    //--IP地址列表
                                    var strIP = "1," + model.ScalesIp.ToString().Trim();
                                    // The IP file is recreated for each scale, so it holds the
                                    // single line "1,<ip>" for that scale when RunWait is called
                                    // with BC.exe.
                                    using (StreamWriter ipfile = new StreamWriter(new FileStream(pstrIPFile, FileMode.Create, FileAccess.Write), Encoding.GetEncoding("gb2312")))
                                    {
                                        ipfile.WriteLine(strIP);
                                    }
                                    BarScaleProtocol.RunWait(pstrExe, 1);
                                }
                            }
                        }


                        // Shown once after all scales, without checking any result.
                        MessageBox.Show("下传结束!");

                        #endregion
                        break;
                    case "N": //--秤AR-CV09--
                        {
                            //--宏讯--
                            //--plu  = 要导入的PALL文件 = 新建的txt文件
                            string strPLU = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "PLUIN.txt";

                            //--p_strIPFile = IP配置文件文本.ini
                            string strIPFile = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "bizerbaconfig.ini";

                            //--p_strErrFile 错误日志文件
                            string strErrFile = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "TransferLog.txt";

                            // Branch "N" passes no grid data to the transfer call. It checks that
                            // the input files exist before the call and that the log file exists
                            // after it.
                            if (!File.Exists(strPLU))
                            {
                                MessageBox.Show(strPLU + "不存在，不能下传！");
                                break;
                            }
                            if (!File.Exists(strIPFile))
                            {
                                MessageBox.Show(strIPFile + "不存在，不能下传！");
                                break;
                            }
                            //--下传三维秤
                            BarScaleProtocol.PLUTransferFunc();
                            // When the log file is present, the branch ends without any message.
                            if (!File.Exists(strErrFile))
                            {
                                MessageBox.Show(strErrFile + "不存在，传输反馈结果文件不存在！");
                                break;
                            }
                            break;
                        }


                    case "K":

                        #region --迪贝尔--
                        // Branch "K" needs the items file in the application folder, then makes a
                        // single DataSend call for all configured scales.
                        if (!File.Exists(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "dibalscopitems.txt"))
                        {
                            MessageBox.Show("dibalscopitems.txt不存在!");
                            break;
                        }
                        string ret = BarScaleProtocol.DataSend();
                        // The returned string picks the message: "OK" reports success, "no
                        // comml.dll" reports the missing library, any other non-empty text is
                        // shown as the list of failing scales, and an empty string gives a general
                        // failure.
                        if (ret == "OK")
                        {
                            MessageBox.Show("下传成功!");
                        }
                        else
                        {
                            if (ret == "no comml.dll")
                            {
                                MessageBox.Show("下传失败！\r\n缺少基本通讯库comml.dll");
                            }
                            else
                            {
                                if (ret != "")
                                {
                                    MessageBox.Show("数据下传到以下电子秤时失败：\r\n" + ret);
                                }
                                else
                                    MessageBox.Show("数据下传失败!");
                            }

                        }

                        break;
                    #endregion
                    default:
                        break;

                }

            }
            catch (Exception ex)
            {
                // Exceptions from every branch end up here as a plain message box. Scales that
                // were handled before the exception keep the data already sent to them.
                MessageBox.Show(ex.Message);
            }


        }
        /// <summary>
        /// 添加数据
        /// </summary>
        private void AddData()
        {
            // Adding to an unbound grid first binds an empty list so that AddItem has a source.
            if (dg.DataSource == null)
            {
                dg.SetBindSource<BarScaleDownloadViewData>(new List<BarScaleDownloadViewData>());
            }
            var dataList = dg.GetDataList<BarScaleDownloadViewData>();   //获取已经绑定的源数据集合
            //重新计算加了序号数据
            for (var index = 0; index < dataList.Count; index++)
            {
                // Existing rows are renumbered 1..n before the new row goes in, so No stays
                // consecutive after earlier removals or edits.
                dataList[index].No = index + 1;

            }
            // The new row's No is the row count plus one, so three existing rows give 4. Its other
            // fields stay at their initial values until edited.
            dg.AddItem(new BarScaleDownloadViewData() { No = dg.Rows.Count + 1 }, true, true);  //添加行
            // The height is set back to 333, the grid height used in the designer.
            dg.Height = 333;
        }
        /// <summary>
        /// 删除数据
        /// </summary>
        private void RemoveData()
        {
            // Nothing is removed when the grid is unbound or has no rows.
            if (dg.DataSource == null || dg.Rows.Count == 0)
            {
                return;
            }
            // Removing keeps every unticked row: ticked rows are the ones deleted, not the current
            // or highlighted row.
            List<BarScaleDownloadViewData> _datas = dg.GetDataList<BarScaleDownloadViewData>().Where(f => f.Checked == false).ToList();
            // The grid is cleared and refilled with the kept rows instead of deleting rows one at
            // a time.
            dg.ClearData();
            //重新计算加了序号数据
            for (var index = 0; index < _datas.Count; index++)
            {
                // Kept rows are renumbered from 1, so removing row 2 of 3 leaves rows numbered 1
                // and 2.
                _datas[index].No = index + 1;
            }
            dg.AddItems<BarScaleDownloadViewData>(_datas);
        }
        /// <summary>
        /// 读取电子秤配置
        /// </summary>
        void GetData()
        {
            // scaleaddress.ini
            if (!File.Exists(initFile))
            {
                // A missing scaleaddress.ini is created with THREADNUM 0, so the first run starts
                // with an empty list.
                File.Create(initFile).Close();
                SetLocalSysParam("CONFIG", "THREADNUM", "0", initFile);
            }
            // THREADNUM is the number of numbered scale sections; SaveInfo writes it as the count
            // of saved rows.
            string threadnum = GetLocalSysParam("CONFIG", "THREADNUM", "0", initFile);
            string dljhc_filename = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\bizerbaconfig.ini";
            // Code "N" relabels the scale-number column and makes sure its own config INI exists,
            // seeding it with THREADNUM 0.
            if (this._barScaleCode == "N")
            {
                dg.Columns["ScalesNo"].HeaderText = "序号";
                if (!File.Exists(dljhc_filename))
                {
                    File.Create(dljhc_filename).Close();
                    SetLocalSysParam("CONFIG", "THREADNUM", "0", dljhc_filename);
                }
            }
            int NUM = 0;
            // A non-integer THREADNUM returns here, which also skips the header, visibility and
            // default-value setup further down.
            if (!int.TryParse(threadnum, out NUM)) return;
            int snum = 0;
            // Sections are named by 1-based number: THREADNUM=2 reads sections [1] and [2], each
            // with keys id, name, ip, port, desc and type_id.
            for (int i = 0; i < NUM; i++)
            {
                {
                    snum++;

                    BarScaleDownloadViewData _datas = new BarScaleDownloadViewData();
                    //序号
                    _datas.No = snum;
                    _datas.ScalesNo = GetLocalSysParam(snum.ToString(), "id", "", initFile);
                    _datas.ScalesName = GetLocalSysParam(snum.ToString(), "name", "", initFile);
                    _datas.ScalesIp = GetLocalSysParam(snum.ToString(), "ip", "", initFile);
                    _datas.ScalesPort = GetLocalSysParam(snum.ToString(), "port", "", initFile);
                    _datas.ScalesDescription = GetLocalSysParam(snum.ToString(), "desc", "", initFile);
                    _datas.type_id = GetLocalSysParam(snum.ToString(), "type_id", "", initFile);
                    // tag "1" marks rows read from the INI. SaveInfo for code "9" writes only rows
                    // that carry this tag.
                    _datas.tag = "1";
                    // For code "K", rows also read the extra fields, defaulting the receive port
                    // to 3000 and the log path to the application folder. For other codes those
                    // fields are blanked.
                    if (this._barScaleCode == "K")
                    {
                        _datas.as_rxport = GetLocalSysParam(snum.ToString(), "RxPort", "3000", initFile);
                        _datas.as_model = GetLocalSysParam(snum.ToString(), "Model", "", initFile);
                        _datas.as_display = GetLocalSysParam(snum.ToString(), "Display", "", initFile);
                        _datas.as_sections = GetLocalSysParam(snum.ToString(), "Sections", "", initFile);
                        _datas.as_group = GetLocalSysParam(snum.ToString(), "Group", "", initFile);
                        _datas.as_logpath = GetLocalSysParam(snum.ToString(), "LogsPath", AppDomain.CurrentDomain.SetupInformation.ApplicationBase, initFile);
                        _datas.as_isk = "1";
                    }
                    else
                    {
                        _datas.as_model = "";
                        _datas.as_display = "";
                        _datas.as_sections = "";
                        _datas.as_group = "";
                        _datas.as_logpath = "";
                        _datas.as_isk = "0";
                    }

                    weighterSet.Add(_datas);
                }
            }
            // Second scale list, read only for code "K" and only when scaleaddress.ini lists no
            // scales.
            string m_iniDibalscopFile = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "dibalscopscales.ini";

            //INI电子秤数据迪贝尔
            if (NUM == 0 && this._barScaleCode == "K")
            {
                //读取所在部门参数
                int TNUM = 0;
                // The [config] scales key holds the count. Sections are named "scale01", "scale02"
                // and so on, because (i + 1).ToString("00") gives "01" for i = 0 and "10" for i =
                // 9.
                int.TryParse(GetLocalSysParam("config", "scales", "0", m_iniDibalscopFile), out TNUM);

                for (int i = 0; i < TNUM; i++)
                {
                    string _snum = (i + 1).ToString("00");
                    BarScaleDownloadViewData _datas = new BarScaleDownloadViewData();
                    //序号
                    _datas.ScalesNo = _snum;
                    _datas.ScalesIp = GetLocalSysParam("scale" + _snum, "IPAddress", "127.0.0.1", m_iniDibalscopFile);
                    _datas.ScalesPort = GetLocalSysParam("scale" + _snum, "TxPort", "3001", m_iniDibalscopFile);
                    _datas.as_rxport = GetLocalSysParam("scale" + _snum, "RxPort", "3000", m_iniDibalscopFile);

                    _datas.type_id = "K";
                    _datas.as_model = GetLocalSysParam("scale" + _snum, "Model", "GAMMA500", m_iniDibalscopFile);
                    _datas.as_display = GetLocalSysParam("scale" + _snum, "Display", "0", m_iniDibalscopFile);
                    _datas.as_sections = GetLocalSysParam("scale" + _snum, "Sections", "0", m_iniDibalscopFile);
                    _datas.as_group = GetLocalSysParam("scale" + _snum, "Group", "0", m_iniDibalscopFile);
                    _datas.as_logpath = GetLocalSysParam("scale" + _snum, "LogsPath", AppDomain.CurrentDomain.SetupInformation.ApplicationBase, m_iniDibalscopFile);
                    _datas.as_isk = "1";
                    _datas.tag = "1";


                    weighterSet.Add(_datas);

                }
            }
            // The describe checkbox is hidden by default. It is shown only for codes "C" and "L",
            // and only when the app_env item memo switch is "1".
            cheitemdescribe.Visible = false;
            // Codes "C" and "L" reuse three columns under other headings.
            if (this._barScaleCode == "C" || this._barScaleCode == "L")
            {
                dg.Columns["ScalesNo"].HeaderText = "序号";
                dg.Columns["ScalesName"].HeaderText = "秤号";
                dg.Columns["ScalesDescription"].HeaderText = "组号";
                cheitemdescribe.Visible = GetLocalSysParam("app_env", "dibal_item_memo", "0", initFile) == "1";
            }
            // The font box and its label are visible only for code "8", the one branch that reads
            // the box.
            label2.Visible = txtBarscale.Visible = this._barScaleCode == "8";
            if (this._barScaleCode == "8")
            {

                // With the default "2: S3字体", branch "8" uses the digits before the colon, 2, as
                // the font size.
                txtBarscale.Text = GetLocalSysParam("app_env", "sm80xp_namefont", "2: S3字体", initFile);
                //--自动批处理注册
                string djbin_path = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "bin\\reg.bat";
                // If bin\reg.bat exists, the current directory is switched to bin around
                // Process.Start so the batch starts from there, then switched back. Process.Start
                // does not wait for the batch to finish.
                if (File.Exists(djbin_path))
                {
                    Directory.SetCurrentDirectory(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "bin");
                    Process.Start(djbin_path);
                    Directory.SetCurrentDirectory(AppDomain.CurrentDomain.SetupInformation.ApplicationBase);
                }
            }

            // The folder picker is visible only for code "1", whose download looks for system.cfg
            // in the chosen folder.
            label1.Visible = txtDirectory.Visible = btnDirectory.Visible = this._barScaleCode == "1";
            if (this._barScaleCode == "1")
            {
                txtDirectory.Text = GetLocalSysParam("app_env", "Dj_bin_directory", @"C:\LB-MNC\bin", initFile);
            }
            var partfilter = GetLocalSysParam("app_env", "bs_part", "22", initFile);
            if (string.IsNullOrEmpty(partfilter.Trim()) || partfilter.Trim() == "全部")
            {
                partfilter = "%";
            }

        }
        /// <summary>
        /// 文件夹选择
        /// </summary>
        private void FileDirectoryChoose()
        {
            try
            {
                // The dialog opens at the application folder unless the text box already holds a
                // path.
                FolderBrowserDialog dialog = new FolderBrowserDialog();
                dialog.Description = "请选择文件夹";
                dialog.SelectedPath = AppDomain.CurrentDomain.BaseDirectory;

                if (!string.IsNullOrEmpty(this.txtDirectory.Text))
                {
                    dialog.SelectedPath = this.txtDirectory.Text;
                }

                // The text box changes only on OK with a non-empty path. SaveInfo stores the value
                // for code "1".
                if (dialog.ShowDialog() == DialogResult.OK && !string.IsNullOrEmpty(dialog.SelectedPath))
                {
                    this.txtDirectory.Text = dialog.SelectedPath;
                }
            }
            catch (Exception ex)
            {
                // Errors are shown as an error message instead of propagating to button_Click.
                SysUIAssistor.ShowErrorMessage(string.Format("获取文件夹路径异常:{0}", ex.Message));
            }
        }
        /// <summary>
        /// 保存
        /// </summary>
        private void SaveInfo()
        {
            // IniFile is the same path as initFile, so the rows saved here are the ones GetData
            // reads back.
            string IniFile = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"scaleaddress.ini";
            string IniFilename = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "dahua.ini";    //打花
            string time_name = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "dhtime.ini";    //打花
            string m_iniDibalscopFile = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "dibalscopscales.ini";
            // Nothing is written when the grid has no rows.
            if (dg.Rows.Count == 0)
            {
                SysUIAssistor.ShowPromptWithOffset("请录入数据！", "", 0, null, true);
                return;
            }
            #region --迪贝尔--
            if (this._barScaleCode == "K")
            {
                // For code "K", the second list file is deleted and rebuilt so that it holds
                // exactly the current rows, along with the count, showWindow 0 and closeTime -1.
                if (File.Exists(m_iniDibalscopFile)) File.Delete(m_iniDibalscopFile);

                SetLocalSysParam("config", "scales", dg.Rows.Count.ToString(), m_iniDibalscopFile);
                SetLocalSysParam("config", "showWindow", "0", m_iniDibalscopFile);
                SetLocalSysParam("config", "closeTime", "-1", m_iniDibalscopFile);
            }
            #endregion

            int nc = 0;
            // Rows are written in grid order as sections 1..n, numbered by nc, so gaps left by
            // RemoveData disappear on save.
            foreach (DataGridViewRow item in dg.Rows)
            {
                nc++;
                var _model = item.DataBoundItem as BarScaleDownloadViewData;

                #region --迪贝尔--
                if (this._barScaleCode == "K")
                {
                    // Sections in the second file use two-digit numbers, so the first row goes to
                    // "scale01". ScalesNo is stored there as MasterAddress.
                    string _snum = nc.ToString("00");
                    SetLocalSysParam("scale" + _snum, "MasterAddress", _model.ScalesNo.ToString().Trim(), m_iniDibalscopFile);
                    SetLocalSysParam("scale" + _snum, "IPAddress", _model.ScalesIp.ToString().Trim(), m_iniDibalscopFile);
                    SetLocalSysParam("scale" + _snum, "TxPort", _model.ScalesPort.ToString().Trim(), m_iniDibalscopFile);
                    SetLocalSysParam("scale" + _snum, "RxPort", _model.as_rxport.ToString().Trim(), m_iniDibalscopFile);
                    SetLocalSysParam("scale" + _snum, "Model", _model.as_model.ToString().Trim(), m_iniDibalscopFile);
                    SetLocalSysParam("scale" + _snum, "Display", _model.as_display.ToString().Trim(), m_iniDibalscopFile);
                    SetLocalSysParam("scale" + _snum, "Sections", _model.as_sections.ToString().Trim(), m_iniDibalscopFile);
                    SetLocalSysParam("scale" + _snum, "Group", _model.as_group.ToString().Trim(), m_iniDibalscopFile);
                    SetLocalSysParam("scale" + _snum, "LogsPath", _model.as_logpath.ToString().Trim(), m_iniDibalscopFile);
                    SetLocalSysParam("scale" + _snum, "type_id", _model.type_id.ToString().Trim(), m_iniDibalscopFile);
                }
                #endregion

                // Every row writes the same eleven keys, the code "K" fields included, whatever
                // the scale code.
                SetLocalSysParam(nc.ToString(), "id",
                    _model.ScalesNo.ToString().Trim(), IniFile);
                SetLocalSysParam(nc.ToString(), "ip",
                    _model.ScalesIp.ToString().Trim(), IniFile);
                SetLocalSysParam(nc.ToString(), "port",
                    _model.ScalesPort.ToString().Trim(), IniFile);
                SetLocalSysParam(nc.ToString(), "name",
                    _model.ScalesName.ToString().Trim(), IniFile);
                SetLocalSysParam(nc.ToString(), "desc",
                    _model.ScalesDescription.ToString().Trim(), IniFile);
                SetLocalSysParam(nc.ToString(), "RxPort",
                    _model.as_rxport.ToString().Trim(), IniFile);
                SetLocalSysParam(nc.ToString(), "Model",
                    _model.as_model.ToString().Trim(), IniFile);
                SetLocalSysParam(nc.ToString(), "Display",
                    _model.as_display.ToString().Trim(), IniFile);
                SetLocalSysParam(nc.ToString(), "Sections",
                    _model.as_sections.ToString().Trim(), IniFile);
                SetLocalSysParam(nc.ToString(), "Group",
                    _model.as_group.ToString().Trim(), IniFile);
                SetLocalSysParam(nc.ToString(), "LogsPath",
                    _model.as_logpath.ToString().Trim(), IniFile);
            }
            // THREADNUM is set to the number of rows written. Sections beyond it from an earlier,
            // longer list stay in the file, but GetData reads only the first THREADNUM.
            SetLocalSysParam("CONFIG", "THREADNUM", nc.ToString(), IniFile);
            switch (this._barScaleCode)
            {
                #region --迪尔保存--
                // Code "1" stores the chosen folder and code "8" the font text, both in initFile,
                // where GetData reads them on the next load.
                case "1":
                    SetLocalSysParam("app_env", "Dj_bin_directory", this.txtDirectory.Text, initFile);
                    break;
                case "8":
                    SetLocalSysParam("app_env", "sm80xp_namefont", this.txtBarscale.Text, initFile);
                    break;
                // Code "9" writes the IPs of the highlighted rows (not the ticked ones) that carry
                // tag "1" to IniFilename, one per line. It also writes three fixed lines to
                // time_name. Both files are overwritten.
                case "9":
                    using (FileStream dep = new FileStream(IniFilename, FileMode.Create, FileAccess.Write))
                    {
                        using (StreamWriter sw = new StreamWriter(dep, Encoding.GetEncoding("gb2312")))
                        {
                            foreach (DataGridViewRow item in this.dg.SelectedRows)
                            {
                                var row = item.DataBoundItem as BarScaleDownloadViewData;
                                if (row != null && row.tag != null && row.tag.ToString() == "1" && row.ScalesIp != null && row.ScalesIp.ToString().Trim().Length > 0)
                                {
                                    sw.WriteLine(row.ScalesIp.ToString());
                                }

                            }

                        }
                    }
                    using (FileStream dep = new FileStream(time_name, FileMode.Create, FileAccess.Write))
                    {
                        using (StreamWriter sw = new StreamWriter(dep, Encoding.GetEncoding("gb2312")))
                        {
                            sw.WriteLine("1000");
                            sw.WriteLine("1200");
                            sw.WriteLine("800");
                        }
                    }
                    break;
                #endregion
                default:
                    break;
            }
            // The success prompt appears whatever the INI writes returned.
            SysUIAssistor.ShowPromptWithOffset("保存成功！", "", 0, null, true);
        }

        #region --API方法--
        /// <summary>
        /// 设置INI的数值
        /// </summary>
        /// <param name="section">部门:键名</param>
        /// <param name="key">键名</param>
        /// <param name="value">键值</param>
        /// <param name="filePath">INI文件路径</param>
        /// <returns>返回long</returns>
        private long SetLocalSysParam(string section, string key, string value, string filePath)
        {
            // Returns the kernel32 result unchanged; no caller in this file checks it.
            return WritePrivateProfileString(section, key, value, filePath);
        }
        /// <summary>
        /// 获取INI的键值
        /// </summary>
        /// <param name="section">部门:键名</param>
        /// <param name="key">键名</param>
        /// <param name="def">无此部门参数时的默认值</param>
        /// <param name="filePath">INI文件路径</param>
        /// <returns>返回字符串</returns>
        private string GetLocalSysParam(string section, string key, string def, string filePath)
        {
            // Reads into a 255-character buffer, so longer values come back cut short. A missing
            // key or file returns def.
            StringBuilder temp = new StringBuilder(255);
            GetPrivateProfileString(section, key, def, temp, 255, filePath);
            return temp.ToString();
        }

        public string TryStr(object obj, string defstr = null)
        {
            // DBNull and null both map to defstr; every other value is converted with ToString and
            // trimmed.
            if (object.Equals(obj, System.DBNull.Value) || obj == null) return defstr;
            return obj.ToString().Trim();
        }
        /// <summary>
        /// 用OleDB读取DBF文件
        /// </summary>
        /// <param name="defFileName">DBF文件名称带全路径</param>
        /// <returns></returns>
        public DataTable ReadTableFDBF(string defFileName)
        {
            // The table name is the file name with ".dbf" removed, and the folder becomes the data
            // source: "C:\app\msg.dbf" gives table "msg" in "C:\app". Only a lowercase ".dbf" is
            // stripped.
            string TableName = defFileName.Substring(defFileName.LastIndexOf("\\") + 1).Replace(".dbf", "");
            string FilePath = defFileName.Substring(0, defFileName.LastIndexOf("\\"));

            // The Jet dBASE IV provider treats the folder as a database and each DBF file in it as
            // a table.
            string ConnectionString = string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Extended Properties=dBASE IV;User ID=Admin;Password=;", FilePath);
            DataTable table = new DataTable();
            // A "]" in the name is doubled so that the bracketed table name stays quoted.
            String sql = "select * from [" + TableName.Replace("]", "]]") + "]";
            using (OleDbConnection objConn = new OleDbConnection(ConnectionString))
            {
                using (OleDbDataAdapter ada = new OleDbDataAdapter(sql, objConn))
                {
                    try
                    {
                        objConn.Open();
                        ada.Fill(table);
                        return table;
                    }
                    catch (Exception ex)
                    {
                        // Open and fill errors go back to the caller; in branch "1" they land in
                        // Download's catch and end the download.
                        throw ex;
                    }
                }
            }
        }

        /// <summary>
        /// 得到端口
        /// </summary>
        /// <param name="szIPAddr">IP地址</param>
        /// <returns>返回端口</returns>
        private int GetPortFromIP(string szIPAddr)
        {
            string[] ipArr = szIPAddr.Split('.');
            if (ipArr != null && ipArr.Length >= 4)
            {
                return 2000 + int.Parse(ipArr[3]);
            }
            else
            {
                return 0;
            }
        }
       
        /// <summary>
        /// 设置字节数组
        /// </summary>
        /// <param name="dstbyt"></param>
        /// <param name="srcstr"></param>
        private void SetBytes(byte[] dstbyt, string srcstr)
        {
            // Encodes with the system default code page and copies at most the destination length.
            // A longer string is cut, and bytes past the end of a shorter one keep their previous
            // values.
            byte[] srcbyt = System.Text.Encoding.Default.GetBytes(srcstr);
            Buffer.BlockCopy(srcbyt, 0, dstbyt, 0, Math.Min(srcbyt.Length, dstbyt.Length));
        }
        #endregion
        #endregion

        #region --设计器代码--
        /// <summary>
        /// Container for designer components, disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        /// <summary>
        /// The scale grid. Most of its designer settings are replaced by SetGridStyle when the
        /// control loads.
        /// </summary>
        private Microsoft.WinControls.Default.DataGrid.DataGridViewEx dg;
        private Microsoft.WinControls.Default.TitlePanel bannerTop;
        private Microsoft.WinControls.Base.SysLabel lblTitle;
        /// <summary>
        /// Disabled by button_Click while Download runs.
        /// </summary>
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnDownload;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnDele;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnAdd;
        private System.Windows.Forms.Label label1;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnDirectory;
        /// <summary>
        /// Folder in which branch "1" looks for system.cfg; shown only for code "1" and saved as
        /// Dj_bin_directory.
        /// </summary>
        private System.Windows.Forms.TextBox txtDirectory;
        /// <summary>
        /// Font choice for branch "8". Its text must start with a number followed by a colon,
        /// because Download parses the part before the colon.
        /// </summary>
        private System.Windows.Forms.ComboBox txtBarscale;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.CheckBox cheitemdescribe;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnSaveInfo;

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when disposing is true, that is on an explicit Dispose
            // call.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the grid and action buttons sit in the upper panel, and the per-code
        /// options sit in the bottom panel, where GetData sets their visibility. Every button's
        /// Click goes to button_Click, which dispatches on the Name set here.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            Microsoft.WinControls.Default.DataGrid.GridListViewItemParameters gridListViewItemParameters1 = new Microsoft.WinControls.Default.DataGrid.GridListViewItemParameters();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            Microsoft.WinControls.Common.ListTreeViewConfig listTreeViewConfig1 = new Microsoft.WinControls.Common.ListTreeViewConfig();
            Microsoft.WinControls.Common.MarkSign markSign1 = new Microsoft.WinControls.Common.MarkSign();
            Microsoft.WinControls.Base.BorderParameters borderParameters1 = new Microsoft.WinControls.Base.BorderParameters();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnSaveInfo = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnDownload = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnDele = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnAdd = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.dg = new Microsoft.WinControls.Default.DataGrid.DataGridViewEx();
            this.bannerTop = new Microsoft.WinControls.Default.TitlePanel();
            this.lblTitle = new Microsoft.WinControls.Base.SysLabel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cheitemdescribe = new System.Windows.Forms.CheckBox();
            this.txtBarscale = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtDirectory = new System.Windows.Forms.TextBox();
            this.btnDirectory = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg)).BeginInit();
            this.bannerTop.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnSaveInfo);
            this.panel2.Controls.Add(this.btnDownload);
            this.panel2.Controls.Add(this.btnDele);
            this.panel2.Controls.Add(this.btnAdd);
            this.panel2.Controls.Add(this.dg);
            this.panel2.Controls.Add(this.bannerTop);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(620, 440);
            this.panel2.TabIndex = 1;
            // 
            // btnSaveInfo
            // 
            this.btnSaveInfo.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnSaveInfo.ArcAnchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.btnSaveInfo.BackColor = System.Drawing.Color.White;
            this.btnSaveInfo.BorderColor = System.Drawing.Color.Silver;
            this.btnSaveInfo.CornerTip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.btnSaveInfo.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnSaveInfo.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnSaveInfo.CornerTip.Height = 20;
            this.btnSaveInfo.CornerTip.MinValue = 99;
            this.btnSaveInfo.CornerTip.OffsetY = 0;
            this.btnSaveInfo.CornerTip.OffseX = 0;
            this.btnSaveInfo.CornerTip.Value = 0;
            this.btnSaveInfo.CornerTip.Width = 25;
            this.btnSaveInfo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSaveInfo.DisabledBackColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.btnSaveInfo.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnSaveInfo.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnSaveInfo.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSaveInfo.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(108, 139, 211);
            this.btnSaveInfo.FlatAppearance.BorderSize = 0;
            this.btnSaveInfo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSaveInfo.FocusBackColor = System.Drawing.Color.White;
            this.btnSaveInfo.FocusBorderColor = System.Drawing.Color.FromArgb(108, 139, 211);
            this.btnSaveInfo.FocusForeColor = System.Drawing.Color.FromArgb(108, 139, 211);
            this.btnSaveInfo.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.btnSaveInfo.ForeColor = System.Drawing.Color.FromArgb(108, 139, 211);
            this.btnSaveInfo.IgnoreFocused = false;
            this.btnSaveInfo.IgnoreMouseOver = true;
            this.btnSaveInfo.IgnoreMouseOverOffset = false;
            this.btnSaveInfo.Image = null;
            this.btnSaveInfo.ImageGrayLevelWhenDisable = 60;
            this.btnSaveInfo.ImageOffsetX = 0;
            this.btnSaveInfo.ImageOffsetY = 0;
            this.btnSaveInfo.IsAloneLayoutImage = false;
            this.btnSaveInfo.IsCallMouseDownWhenEnter = true;
            this.btnSaveInfo.IsHideVriticalBorder = false;
            this.btnSaveInfo.IsIgnoreBrushBorder = false;
            this.btnSaveInfo.IsIgnoreEnter = false;
            this.btnSaveInfo.IsProcessImageWhenDisable = true;
            this.btnSaveInfo.IsProcessTransparentBackground = true;
            this.btnSaveInfo.IsShowTip = false;
            this.btnSaveInfo.Location = new System.Drawing.Point(397, 404);
            this.btnSaveInfo.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnSaveInfo.MouseOverBackColor = System.Drawing.Color.FromArgb(108, 139, 211);
            this.btnSaveInfo.MouseOverBorderColor = System.Drawing.Color.Empty;
            this.btnSaveInfo.MouseOverForeColor = System.Drawing.Color.White;
            this.btnSaveInfo.Name = "btnSaveInfo";
            this.btnSaveInfo.Radius = 8;
            this.btnSaveInfo.Size = new System.Drawing.Size(106, 29);
            this.btnSaveInfo.TabIndex = 71;
            this.btnSaveInfo.Text = "保 存";
            this.btnSaveInfo.TextOffsetX = 0;
            this.btnSaveInfo.TextOffsetY = 0;
            this.btnSaveInfo.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.btnSaveInfo.Tip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.btnSaveInfo.Tip.Count = 0;
            this.btnSaveInfo.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnSaveInfo.Tip.ForeColor = System.Drawing.Color.White;
            this.btnSaveInfo.Tip.OffsetY = 0;
            this.btnSaveInfo.Tip.OffseX = 0;
            this.btnSaveInfo.Tip.Radius = 8;
            this.btnSaveInfo.UseVisualStyleBackColor = false;
            this.btnSaveInfo.Click += new System.EventHandler(this.button_Click);
            // 
            // btnDownload
            // 
            this.btnDownload.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnDownload.ArcAnchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.btnDownload.BackColor = System.Drawing.Color.White;
            this.btnDownload.BorderColor = System.Drawing.Color.Silver;
            this.btnDownload.CornerTip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.btnDownload.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnDownload.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnDownload.CornerTip.Height = 20;
            this.btnDownload.CornerTip.MinValue = 99;
            this.btnDownload.CornerTip.OffsetY = 0;
            this.btnDownload.CornerTip.OffseX = 0;
            this.btnDownload.CornerTip.Value = 0;
            this.btnDownload.CornerTip.Width = 25;
            this.btnDownload.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDownload.DisabledBackColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.btnDownload.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnDownload.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnDownload.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDownload.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(108, 139, 211);
            this.btnDownload.FlatAppearance.BorderSize = 0;
            this.btnDownload.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDownload.FocusBackColor = System.Drawing.Color.White;
            this.btnDownload.FocusBorderColor = System.Drawing.Color.FromArgb(108, 139, 211);
            this.btnDownload.FocusForeColor = System.Drawing.Color.FromArgb(108, 139, 211);
            this.btnDownload.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.btnDownload.ForeColor = System.Drawing.Color.FromArgb(108, 139, 211);
            this.btnDownload.IgnoreFocused = false;
            this.btnDownload.IgnoreMouseOver = true;
            this.btnDownload.IgnoreMouseOverOffset = false;
            this.btnDownload.Image = null;
            this.btnDownload.ImageGrayLevelWhenDisable = 60;
            this.btnDownload.ImageOffsetX = 0;
            this.btnDownload.ImageOffsetY = 0;
            this.btnDownload.IsAloneLayoutImage = false;
            this.btnDownload.IsCallMouseDownWhenEnter = true;
            this.btnDownload.IsHideVriticalBorder = false;
            this.btnDownload.IsIgnoreBrushBorder = false;
            this.btnDownload.IsIgnoreEnter = false;
            this.btnDownload.IsProcessImageWhenDisable = true;
            this.btnDownload.IsProcessTransparentBackground = true;
            this.btnDownload.IsShowTip = false;
            this.btnDownload.Location = new System.Drawing.Point(508, 404);
            this.btnDownload.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnDownload.MouseOverBackColor = System.Drawing.Color.FromArgb(108, 139, 211);
            this.btnDownload.MouseOverBorderColor = System.Drawing.Color.Empty;
            this.btnDownload.MouseOverForeColor = System.Drawing.Color.White;
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Radius = 8;
            this.btnDownload.Size = new System.Drawing.Size(106, 29);
            this.btnDownload.TabIndex = 70;
            this.btnDownload.Text = "下 传";
            this.btnDownload.TextOffsetX = 0;
            this.btnDownload.TextOffsetY = 0;
            this.btnDownload.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.btnDownload.Tip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.btnDownload.Tip.Count = 0;
            this.btnDownload.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnDownload.Tip.ForeColor = System.Drawing.Color.White;
            this.btnDownload.Tip.OffsetY = 0;
            this.btnDownload.Tip.OffseX = 0;
            this.btnDownload.Tip.Radius = 8;
            this.btnDownload.UseVisualStyleBackColor = false;
            this.btnDownload.Click += new System.EventHandler(this.button_Click);
            // 
            // btnDele
            // 
            this.btnDele.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnDele.ArcAnchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.btnDele.BackColor = System.Drawing.Color.White;
            this.btnDele.BorderColor = System.Drawing.Color.Silver;
            this.btnDele.CornerTip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.btnDele.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnDele.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnDele.CornerTip.Height = 20;
            this.btnDele.CornerTip.MinValue = 99;
            this.btnDele.CornerTip.OffsetY = 0;
            this.btnDele.CornerTip.OffseX = 0;
            this.btnDele.CornerTip.Value = 0;
            this.btnDele.CornerTip.Width = 25;
            this.btnDele.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDele.DisabledBackColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.btnDele.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnDele.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnDele.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDele.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(108, 139, 211);
            this.btnDele.FlatAppearance.BorderSize = 0;
            this.btnDele.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDele.FocusBackColor = System.Drawing.Color.White;
            this.btnDele.FocusBorderColor = System.Drawing.Color.FromArgb(108, 139, 211);
            this.btnDele.FocusForeColor = System.Drawing.Color.FromArgb(108, 139, 211);
            this.btnDele.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.btnDele.ForeColor = System.Drawing.Color.FromArgb(108, 139, 211);
            this.btnDele.IgnoreFocused = false;
            this.btnDele.IgnoreMouseOver = true;
            this.btnDele.IgnoreMouseOverOffset = false;
            this.btnDele.Image = null;
            this.btnDele.ImageGrayLevelWhenDisable = 60;
            this.btnDele.ImageOffsetX = 0;
            this.btnDele.ImageOffsetY = 0;
            this.btnDele.IsAloneLayoutImage = false;
            this.btnDele.IsCallMouseDownWhenEnter = true;
            this.btnDele.IsHideVriticalBorder = false;
            this.btnDele.IsIgnoreBrushBorder = false;
            this.btnDele.IsIgnoreEnter = false;
            this.btnDele.IsProcessImageWhenDisable = true;
            this.btnDele.IsProcessTransparentBackground = true;
            this.btnDele.IsShowTip = false;
            this.btnDele.Location = new System.Drawing.Point(172, 404);
            this.btnDele.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnDele.MouseOverBackColor = System.Drawing.Color.FromArgb(108, 139, 211);
            this.btnDele.MouseOverBorderColor = System.Drawing.Color.Empty;
            this.btnDele.MouseOverForeColor = System.Drawing.Color.White;
            this.btnDele.Name = "btnDele";
            this.btnDele.Radius = 8;
            this.btnDele.Size = new System.Drawing.Size(106, 29);
            this.btnDele.TabIndex = 69;
            this.btnDele.Text = "删 除";
            this.btnDele.TextOffsetX = 0;
            this.btnDele.TextOffsetY = 0;
            this.btnDele.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.btnDele.Tip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.btnDele.Tip.Count = 0;
            this.btnDele.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnDele.Tip.ForeColor = System.Drawing.Color.White;
            this.btnDele.Tip.OffsetY = 0;
            this.btnDele.Tip.OffseX = 0;
            this.btnDele.Tip.Radius = 8;
            this.btnDele.UseVisualStyleBackColor = false;
            this.btnDele.Click += new System.EventHandler(this.button_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnAdd.ArcAnchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.btnAdd.BackColor = System.Drawing.Color.White;
            this.btnAdd.BorderColor = System.Drawing.Color.Silver;
            this.btnAdd.CornerTip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.btnAdd.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnAdd.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnAdd.CornerTip.Height = 20;
            this.btnAdd.CornerTip.MinValue = 99;
            this.btnAdd.CornerTip.OffsetY = 0;
            this.btnAdd.CornerTip.OffseX = 0;
            this.btnAdd.CornerTip.Value = 0;
            this.btnAdd.CornerTip.Width = 25;
            this.btnAdd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAdd.DisabledBackColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.btnAdd.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnAdd.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnAdd.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAdd.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(108, 139, 211);
            this.btnAdd.FlatAppearance.BorderSize = 0;
            this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAdd.FocusBackColor = System.Drawing.Color.White;
            this.btnAdd.FocusBorderColor = System.Drawing.Color.FromArgb(108, 139, 211);
            this.btnAdd.FocusForeColor = System.Drawing.Color.FromArgb(108, 139, 211);
            this.btnAdd.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.btnAdd.ForeColor = System.Drawing.Color.FromArgb(108, 139, 211);
            this.btnAdd.IgnoreFocused = false;
            this.btnAdd.IgnoreMouseOver = true;
            this.btnAdd.IgnoreMouseOverOffset = false;
            this.btnAdd.Image = null;
            this.btnAdd.ImageGrayLevelWhenDisable = 60;
            this.btnAdd.ImageOffsetX = 0;
            this.btnAdd.ImageOffsetY = 0;
            this.btnAdd.IsAloneLayoutImage = false;
            this.btnAdd.IsCallMouseDownWhenEnter = true;
            this.btnAdd.IsHideVriticalBorder = false;
            this.btnAdd.IsIgnoreBrushBorder = false;
            this.btnAdd.IsIgnoreEnter = false;
            this.btnAdd.IsProcessImageWhenDisable = true;
            this.btnAdd.IsProcessTransparentBackground = true;
            this.btnAdd.IsShowTip = false;
            this.btnAdd.Location = new System.Drawing.Point(284, 404);
            this.btnAdd.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnAdd.MouseOverBackColor = System.Drawing.Color.FromArgb(108, 139, 211);
            this.btnAdd.MouseOverBorderColor = System.Drawing.Color.Empty;
            this.btnAdd.MouseOverForeColor = System.Drawing.Color.White;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Radius = 8;
            this.btnAdd.Size = new System.Drawing.Size(106, 29);
            this.btnAdd.TabIndex = 68;
            this.btnAdd.Text = "添 加";
            this.btnAdd.TextOffsetX = 0;
            this.btnAdd.TextOffsetY = 0;
            this.btnAdd.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.btnAdd.Tip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.btnAdd.Tip.Count = 0;
            this.btnAdd.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnAdd.Tip.ForeColor = System.Drawing.Color.White;
            this.btnAdd.Tip.OffsetY = 0;
            this.btnAdd.Tip.OffseX = 0;
            this.btnAdd.Tip.Radius = 8;
            this.btnAdd.UseVisualStyleBackColor = false;
            this.btnAdd.Click += new System.EventHandler(this.button_Click);
            // 
            // dg
            // 
            this.dg.AllowUserToAddRows = false;
            this.dg.AllowUserToDeleteRows = false;
            this.dg.AllowUserToResizeColumns = false;
            this.dg.AllowUserToResizeRows = false;
            this.dg.BackgroundColor = System.Drawing.Color.White;
            this.dg.CellBorderColor = System.Drawing.Color.Silver;
            this.dg.CellBorderIndent = 0;
            this.dg.CellBorderPattern = null;
            this.dg.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dg.CellBorderWidth = 1;
            this.dg.CellOffsetHeight = 0;
            this.dg.CheckColumnName = null;
            this.dg.ClickSpeedSpan = 0;
            this.dg.ColumnHeaderRowCount = 2;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dg.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dg.ColumnHeadersHeight = 25;
            this.dg.CurrentRowOffsetHeight = 0;
            this.dg.CurrentRowOffsetHeightVisible = true;
            this.dg.CustomCellBorderVisible = true;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dg.DefaultCellStyle = dataGridViewCellStyle2;
            this.dg.DisableBackColor = System.Drawing.Color.WhiteSmoke;
            this.dg.DisableBorderWidth = 5;
            this.dg.DisableCircleScale = 6;
            this.dg.DisableFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dg.DisableForeColor = System.Drawing.Color.Gray;
            this.dg.DisableMode = default(Microsoft.WinControls.Default.DataGrid.CellDisableMode);
            this.dg.Dock = System.Windows.Forms.DockStyle.Top;
            this.dg.GridColor = System.Drawing.Color.Silver;
            this.dg.HeaderBackgroundImage = null;
            this.dg.HeaderHorizontalBorderColor = System.Drawing.Color.Silver;
            this.dg.HeaderVerticalBorderColor = System.Drawing.Color.Silver;
            this.dg.HideSelection = false;
            this.dg.IgnoreCustomDraw = false;
            this.dg.IsApplyCustomMutilSelect = false;
            this.dg.IsChangeCursorWhenMouseMove = true;
            this.dg.IsDefaultCell = true;
            this.dg.IsDrawCellOutBorder = false;
            this.dg.IsIgnoreCurrentCellBackground = false;
            this.dg.IsIgnoreEc = false;
            this.dg.IsIgnoreHalfRow = false;
            this.dg.IsRefreshVisibleRangeWhenEc = true;
            this.dg.IsRepairBorder = false;
            this.dg.IsSetFocusWhenClick = true;
            this.dg.IsSuspending = false;
            gridListViewItemParameters1.Height = 143;
            gridListViewItemParameters1.Radius = 0;
            gridListViewItemParameters1.Space = 0;
            gridListViewItemParameters1.Width = 125;
            this.dg.ListViewItemParameters = gridListViewItemParameters1;
            this.dg.Location = new System.Drawing.Point(0, 53);
            this.dg.MinRowHeight = 0;
            this.dg.MultiSelect = false;
            this.dg.Name = "dg";
            this.dg.PrimaryKeyField = null;
            this.dg.RepairBottomLineColor = System.Drawing.Color.Empty;
            this.dg.RepairBottomLineOffsetY = -25;
            this.dg.RowHeadersVisible = false;
            this.dg.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            this.dg.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dg.RowStateIconFieldName = null;
            this.dg.RowStateIconList = null;
            this.dg.RowStateIconOffsetX = 0;
            this.dg.RowStateIconOffsetY = 0;
            this.dg.RowTemplate.Height = 40;
            this.dg.SelectedCellBorderColor = System.Drawing.Color.Empty;
            this.dg.SelectedCellBorderWidth = 1;
            this.dg.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dg.Size = new System.Drawing.Size(620, 333);
            this.dg.SuppressKeyPress = false;
            this.dg.SuspendFirstVisibleIndex = 0;
            this.dg.TabIndex = 67;
            this.dg.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            listTreeViewConfig1.ChildListName = null;
            listTreeViewConfig1.CollapsedValue = null;
            listTreeViewConfig1.EcIconPropertyName = null;
            listTreeViewConfig1.ExpandedValue = null;
            listTreeViewConfig1.Indent = 12;
            markSign1.FillColor = System.Drawing.Color.FromArgb(10, 10, 10);
            markSign1.OffstX = 14;
            markSign1.OffstY = 3;
            markSign1.Size = new System.Drawing.Size(9, 9);
            markSign1.Type = default(Microsoft.WinControls.Common.MarkSignType);
            listTreeViewConfig1.MarkSign = markSign1;
            listTreeViewConfig1.ParentPropertyName = null;
            listTreeViewConfig1.RowSpanPropertyName = null;
            listTreeViewConfig1.StatusPropertyName = null;
            this.dg.TreeConfig = listTreeViewConfig1;
            this.dg.ViewMode = Microsoft.WinControls.Default.DataGrid.GridViewMode.Normal;
            this.dg.VirtualMode = true;
            // 
            // bannerTop
            // 
            this.bannerTop.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.bannerTop.CloseButtonStyle = Microsoft.WinControls.Default.CloseButtonStyle.None;
            this.bannerTop.Controls.Add(this.lblTitle);
            this.bannerTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.bannerTop.Location = new System.Drawing.Point(0, 0);
            this.bannerTop.Name = "bannerTop";
            this.bannerTop.Size = new System.Drawing.Size(620, 53);
            this.bannerTop.TabIndex = 8;
            // 
            // lblTitle
            // 
            this.lblTitle.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblTitle.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            borderParameters1.BackColor = System.Drawing.Color.White;
            borderParameters1.Color = System.Drawing.Color.Silver;
            borderParameters1.Height = 0;
            borderParameters1.OffsetX = 0;
            borderParameters1.OffsetY = 0;
            borderParameters1.Radius = 8;
            borderParameters1.Visible = false;
            borderParameters1.Width = 0;
            this.lblTitle.BorderParameters = borderParameters1;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.lblTitle.Format = null;
            this.lblTitle.Index = 0;
            this.lblTitle.IsCanMoveForm = true;
            this.lblTitle.Location = new System.Drawing.Point(183, 13);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(239, 32);
            this.lblTitle.TabIndex = 155;
            this.lblTitle.Text = "电子秤数据下传";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTitle.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.panel1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 440);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(620, 60);
            this.panel3.TabIndex = 2;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cheitemdescribe);
            this.panel1.Controls.Add(this.txtBarscale);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.txtDirectory);
            this.panel1.Controls.Add(this.btnDirectory);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(620, 60);
            this.panel1.TabIndex = 73;
            // 
            // cheitemdescribe
            // 
            this.cheitemdescribe.AutoSize = true;
            this.cheitemdescribe.Location = new System.Drawing.Point(362, 25);
            this.cheitemdescribe.Name = "cheitemdescribe";
            this.cheitemdescribe.Size = new System.Drawing.Size(96, 16);
            this.cheitemdescribe.TabIndex = 0;
            this.cheitemdescribe.Text = "下载菜品描述";
            this.cheitemdescribe.UseVisualStyleBackColor = true;
            // 
            // txtBarscale
            // 
            this.txtBarscale.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.txtBarscale.Location = new System.Drawing.Point(533, 19);
            this.txtBarscale.MaxLength = 18;
            this.txtBarscale.Name = "txtBarscale";
            this.txtBarscale.Size = new System.Drawing.Size(83, 27);
            this.txtBarscale.TabIndex = 72;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(2, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(110, 20);
            this.label1.TabIndex = 70;
            this.label1.Text = "顶尖上位机目录:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(437, 21);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(96, 20);
            this.label2.TabIndex = 71;
            this.label2.Text = "菜品名称字体:";
            // 
            // txtDirectory
            // 
            this.txtDirectory.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDirectory.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.txtDirectory.Location = new System.Drawing.Point(115, 19);
            this.txtDirectory.MaxLength = 18;
            this.txtDirectory.Name = "txtDirectory";
            this.txtDirectory.Size = new System.Drawing.Size(187, 25);
            this.txtDirectory.TabIndex = 29;
            // 
            // btnDirectory
            // 
            this.btnDirectory.ArcAnchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.btnDirectory.BackColor = System.Drawing.Color.White;
            this.btnDirectory.BorderColor = System.Drawing.Color.Silver;
            this.btnDirectory.CornerTip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.btnDirectory.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnDirectory.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnDirectory.CornerTip.Height = 20;
            this.btnDirectory.CornerTip.MinValue = 99;
            this.btnDirectory.CornerTip.OffsetY = 0;
            this.btnDirectory.CornerTip.OffseX = 0;
            this.btnDirectory.CornerTip.Value = 0;
            this.btnDirectory.CornerTip.Width = 25;
            this.btnDirectory.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDirectory.DisabledBackColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.btnDirectory.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnDirectory.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnDirectory.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDirectory.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(108, 139, 211);
            this.btnDirectory.FlatAppearance.BorderSize = 0;
            this.btnDirectory.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDirectory.FocusBackColor = System.Drawing.Color.White;
            this.btnDirectory.FocusBorderColor = System.Drawing.Color.FromArgb(108, 139, 211);
            this.btnDirectory.FocusForeColor = System.Drawing.Color.FromArgb(108, 139, 211);
            this.btnDirectory.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.btnDirectory.ForeColor = System.Drawing.Color.FromArgb(108, 139, 211);
            this.btnDirectory.IgnoreFocused = false;
            this.btnDirectory.IgnoreMouseOver = true;
            this.btnDirectory.IgnoreMouseOverOffset = false;
            this.btnDirectory.Image = null;
            this.btnDirectory.ImageGrayLevelWhenDisable = 60;
            this.btnDirectory.ImageOffsetX = 0;
            this.btnDirectory.ImageOffsetY = 0;
            this.btnDirectory.IsAloneLayoutImage = false;
            this.btnDirectory.IsCallMouseDownWhenEnter = true;
            this.btnDirectory.IsHideVriticalBorder = false;
            this.btnDirectory.IsIgnoreBrushBorder = false;
            this.btnDirectory.IsIgnoreEnter = false;
            this.btnDirectory.IsProcessImageWhenDisable = true;
            this.btnDirectory.IsProcessTransparentBackground = true;
            this.btnDirectory.IsShowTip = false;
            this.btnDirectory.Location = new System.Drawing.Point(308, 19);
            this.btnDirectory.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnDirectory.MouseOverBackColor = System.Drawing.Color.FromArgb(108, 139, 211);
            this.btnDirectory.MouseOverBorderColor = System.Drawing.Color.Empty;
            this.btnDirectory.MouseOverForeColor = System.Drawing.Color.White;
            this.btnDirectory.Name = "btnDirectory";
            this.btnDirectory.Radius = 8;
            this.btnDirectory.Size = new System.Drawing.Size(48, 26);
            this.btnDirectory.TabIndex = 69;
            this.btnDirectory.Text = "...";
            this.btnDirectory.TextOffsetX = 0;
            this.btnDirectory.TextOffsetY = 0;
            this.btnDirectory.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.btnDirectory.Tip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.btnDirectory.Tip.Count = 0;
            this.btnDirectory.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnDirectory.Tip.ForeColor = System.Drawing.Color.White;
            this.btnDirectory.Tip.OffsetY = 0;
            this.btnDirectory.Tip.OffseX = 0;
            this.btnDirectory.Tip.Radius = 8;
            this.btnDirectory.UseVisualStyleBackColor = false;
            this.btnDirectory.Click += new System.EventHandler(this.button_Click);
            // 
            // FrmSet_BarScaleDownload
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel3);
            this.Name = "FrmSet_BarScaleDownload";
            this.Size = new System.Drawing.Size(620, 500);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dg)).EndInit();
            this.bannerTop.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
