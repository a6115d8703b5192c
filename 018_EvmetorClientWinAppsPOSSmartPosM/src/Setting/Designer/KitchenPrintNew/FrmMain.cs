/*
 * Builds and drives a kitchen-print settings screen: six check boxes for global options and a grid
 * with one row per print scheme, plus an Actions column of per-row buttons. FrmMain creates a
 * FrmMainProcessor that owns the Bean; on load, InitFace builds the grid columns, asks the
 * processor to load data, then binds Bean.KitchenPrintNewData to the check boxes and grid. The
 * grid calls back into GetDefaultCellContent and GetCellItemContent while painting, and into
 * dg_buttonClick for the row buttons. A second Kit group and a second Manuf group, read through
 * the nested KitData1 object, are added only when the primary screen's working area is wider than
 * 1024 pixels. The Modify button opens a FrmDetail inside this form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Microsoft.WinControls;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Default.DataGrid;
using Microsoft.WinControls.Default;
using Microsoft.WinControls.Default.Buttons;
using Microsoft.WinControls.Default.ListView;

using Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SQLite;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.PrintKitchen;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.KitchenPrintNew.Detail;
using System.Linq;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.KitchenPrintNew;
using Evmetor.Client.WinApps.POS.SmartLog;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.KitchenPrintNew
{
    public partial class FrmMain : FrmSetBase
    {
        #region Bean 数据字段
        /// <summary>
        /// Created in the constructor after InitializeComponent, so Bean and every later call
        /// through processor depend on the constructor having finished.
        /// </summary>
        private FrmMainProcessor processor;

        /// <summary>
        /// Built when the form is constructed; btn_Click reads its IsMasterPos flag to decide
        /// whether any setting change may go ahead.
        /// </summary>
        private SQLiteSyncSaleProxy m_sQLiteSyncSaleProxy = new SQLiteSyncSaleProxy();

        #endregion


        #region 实用的属性(可选)

        /// <summary>
        /// 传入界面主参数Bean
        /// </summary>
        public FrmMainBean Bean
        {
            // Passes through to the processor, so it reflects whatever the processor holds at the
            // moment of the call. Reading it before the constructor has assigned processor would
            // throw.
            get { return processor.Bean; }
        }
        #endregion

        #region 构造

        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmMain()
            : base()
        {
            //初始化界面
            InitializeComponent();

            //初始化主控制器
            processor = new FrmMainProcessor(this);
        }

        #endregion


        #region 界面事件

        /// <summary>
        /// The grid is built and the data bound here rather than in the constructor. Every runtime
        /// grid setting therefore overrides the designer values, for example a row height of 30
        /// instead of 40 and full-row selection instead of cell selection.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // The base class load logic runs first, so FrmSetBase has finished its own setup
            // before the grid is rebuilt.
            base.OnLoad(e);

            // This runs once per load. A second call would reattach CellClick and CellFormatting.
            this.InitFace();
        }
        #endregion

        #region 界面快捷键
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
        }

        #endregion


        #region UI数据绑定
        /// <summary>
        /// 界面数据绑定
        /// </summary>
        private void InitFace()
        {
            // Columns must exist before the data is bound. AutoGenerateColumns is false, so only
            // columns whose DataPropertyName matches a property of the list items show any data.
            SetGridStyle();//设置Grid样式

            // Runs before UIBindDate so that Bean.KitchenPrintNewData is read only after the
            // processor has loaded its data.
            processor.InitData();

            // A null KitchenPrintNewData would throw on the first check box assignment in
            // UIBindDate.
            this.UIBindDate(Bean.KitchenPrintNewData);//界面数据赋值
        }


        /// <summary>
        /// Copies the six global flags into the check boxes one-to-one, then hands the scheme list
        /// to the grid as its data source.
        /// </summary>
        private void UIBindDate(KitchenPrintNewData data)
        {
            // This box is laid out at the left of the settings group; the others follow from left
            // to right at X positions 308, 411, 532, 663 and 794.
            this.chkTotalDish.Checked = data.IsPrintTotalDishBill;
            this.chkPrintAmount.Checked = data.IsPrintAmount;
            this.chkMergeSameItemKit.Checked = data.IsMergeSameItemKit;
            // chkItemKit, labelled for merging items on the kitchen ticket, is driven by
            // IsSameItemKit. chkMergeSameItemKit, labelled for the total bill, is driven by
            // IsMergeSameItemKit.
            this.chkItemKit.Checked = data.IsSameItemKit;
            this.chkChangeTableNotPrintItems.Checked = data.IsChangeTableNotPrintItems;
            this.PrintWaitItemCheckBox.Checked = data.IsPrintWaitItems;

            //[List] - 赋值
            dg.DataSource = data.KitPrintSchemesDataList;

            // Forces a repaint so that the GetDefaultCellContent callbacks run against the newly
            // bound rows.
            dg.Refresh();
        }
        #endregion

        #region DataGrid加载样式和其他事件

        /// <summary>
        /// 设置DataGridView表格
        /// </summary>
        private void SetGridStyle()
        {
            //行高
            int rowHeight = 30;
            // A local alias for dg; every setting below goes to the same control.
            DataGridViewEx gridView = dg;
            #region 表格外观与行为设置

            // Both collections are cleared first, so rebuilding the layout replaces the columns
            // instead of appending duplicates.
            gridView.Columns.Clear();
            // CrossColumns holds the grouped header layout (a group header above its child
            // columns). It is turned into real columns only by CreateStyleColumns at the end of
            // this method.
            gridView.CrossColumns.Clear();

            // List mode and virtual mode are set again here even though the designer sets them
            // too, so this method alone defines the grid's behaviour.
            gridView.ViewMode = GridViewMode.List; //设置显示模式为列表视图
            gridView.VirtualMode = true;
            gridView.ScrollBars = ScrollBars.Vertical;
            gridView.SuppressKeyPress = false;
            // The whole grid is read-only by default. dg_cellClick flips a row to editable only
            // when a combo-box column is clicked.
            gridView.ReadOnly = true; //单元格编辑性，True则不能用键盘或鼠标修改单元格的值
            gridView.IsIgnoreHalfRow = false; //不显示抖动的半行，设置了控件后，以前的SetRowCount等不好使了
            gridView.RowHeadersVisible = false; //行标题  
            gridView.AutoGenerateColumns = false; //是否自动创建列，true：用DataSource自动创建列不是自己创建的列则会报错
            gridView.AllowUserToAddRows = false; //允许用户添加行
            gridView.AllowUserToResizeColumns = false; //允许改变列宽
            gridView.AllowUserToResizeRows = false; //允许改变行高
            gridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing; //不允许改变列头高度
            gridView.MultiSelect = false; //是否允许多选

            gridView.HideSelection = false; //表格控件失去光标后还高亮显示

            gridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect; //选择模式：整行选择

            gridView.BackgroundColor = Color.White; //整个表格背景色

            gridView.TextQuality = System.Drawing.Text.TextRenderingHint.AntiAlias;
            gridView.Font = new Font("微软雅黑", 10f);

            gridView.BackgroundColor = Color.White;
            gridView.CurrentRowOffsetHeight = 0;

            //表头设置
            gridView.ColumnHeadersVisible = true; //是否显示列头
            // Sixty pixels split over two header rows (ColumnHeaderRowCount = 2), so the group
            // titles and the child column titles get about 30 pixels each.
            gridView.ColumnHeadersHeight = 60;//列标题行高度
            gridView.ColumnHeaderRowCount = 2; //表头行数
            DataGridViewCellStyle cellStyle;
            gridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing; //不允许改变列头高度

            gridView.ColumnHeadersDefaultCellStyle.Font = new Font(gridView.Font.FontFamily, 10f, FontStyle.Regular);
            gridView.ColumnHeadersDefaultCellStyle.ForeColor = Color.FromArgb(40, 40, 40);
            gridView.ColumnHeadersDefaultCellStyle.BackColor = Color.WhiteSmoke;

            gridView.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            gridView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle; //固定边框

            //绘制的单元格不要默认边框线
            gridView.CustomCellBorderVisible = true;
            gridView.IsDrawCellOutBorder = false;
            gridView.CellBorderIndent = 0;
            gridView.CellBorderColor = Color.Silver; ;
            gridView.CellBorderWidth = 1;
            gridView.CellBorderStyle = DataGridViewCellBorderStyle.Single;

            gridView.HeaderHorizontalBorderColor = gridView.HeaderVerticalBorderColor =
                gridView.GridColor = gridView.CellBorderColor = Color.Silver;


            // A chained assignment: normal row text and selected-cell text both become the same
            // dark grey, so selection changes only the background.
            gridView.RowsDefaultCellStyle.ForeColor = gridView.DefaultCellStyle.SelectionForeColor = Color.FromArgb(40, 40, 40);//设置选中行字体颜色
            gridView.RowsDefaultCellStyle.Font = new Font("微软雅黑", 10f, FontStyle.Regular);
            gridView.RowsDefaultCellStyle.BackColor = gridView.DefaultCellStyle.BackColor = Color.White;//设置行背景色
            // Selected rows get a pale yellow background in both the rows style and the default
            // style. The two styles are kept equal so that neither overrides the other with a
            // different colour.
            gridView.RowsDefaultCellStyle.SelectionBackColor = gridView.DefaultCellStyle.SelectionBackColor = Color.FromArgb(255, 252, 225);//设置选中行背景色

            //行高
            gridView.MinRowHeight = rowHeight;
            // MinRowHeight and RowTemplate.Height are kept equal at rowHeight, so rows never
            // shrink below or grow above 30 pixels by default.
            gridView.RowTemplate.Height = rowHeight;

			// Removes gaps between items in the grid's list view parameters; the designer set
			// these parameters up separately.
			this.dg.ListViewItemParameters.Space = 0;

            #endregion

            #region 事件绑定
            // Delegate properties are replaced on each call, while the += events below accumulate.
            // Calling SetGridStyle twice would run dg_cellClick twice per click.
            gridView.BeforeButtonClick = new CellButtonClickHandler(dg_buttonClick);
            // Called during painting for each rich-label item. Here it supplies the caption of the
            // Test and Modify buttons in the Actions column.
            gridView.GetCellItemContentHandler = new GetCellItemContentHandler(GetCellItemContent);
            // Called during painting for ordinary cells. It lets a row blank out the columns of a
            // Kit or Manuf section that is disabled for that row.
            gridView.GetDefaultCellContentHandler = new GetDefaultCellContentHandler(GetDefaultCellContent);

            // Opens editing when a combo-box or text column is clicked; see dg_cellClick.
            gridView.CellClick += new DataGridViewCellEventHandler(dg_cellClick);
            gridView.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(dg_cellFormatting);
            #endregion

            #region 列头信息

            DataGridViewTextBoxColumn column;
            DataGridViewCrossColumn crossColumn;
            DataGridViewRichLabelColumnEx labelColumn;

            #region 厨打方案
            // The scheme name is a standalone column with no group header, so it spans both header
            // rows.
            column = new DataGridViewTextBoxColumn();
            column.HeaderText = "厨打方案";
            column.Name = "KitPrintSchemeName";
            column.Width = 120;
            column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            column.DefaultCellStyle.Font = new Font("微软雅黑", 11f, FontStyle.Bold);

            // DataPropertyName ties each column to a property of a KitPrintSchemesData row. The
            // Name values are what GetDefaultCellContent compares against.
            column.DataPropertyName = "KitPrintSchemeName";
            // The order of CrossColumns.Add calls is the left-to-right column order: scheme, Kit
            // group, optional Kit group 1, Manuf group, optional Manuf group 1, Actions.
            gridView.CrossColumns.Add(column);
            #endregion


            #region KitData
            //Kit 厨打列----数据绑定第一个列=>一级
            crossColumn = new DataGridViewCrossColumn();
            // A group header only; the five child columns added through crossColumn.Columns carry
            // the data.
            crossColumn.HeaderText = "厨打设置";
            // The group is 360 wide, while its children total 82 + 100 + 70 + 60 + 40 = 352. Each
            // child uses Fill sizing, which lets them spread across the group.
            crossColumn.Width = 360;
            crossColumn.DefaultCellStyle.Font = new Font("微软雅黑", 11f, FontStyle.Bold);
            gridView.CrossColumns.Add(crossColumn);

            //打印机类型
            DataGridViewComboBoxColumn column0 = new DataGridViewComboBoxColumn();
            // The bound KitPrinterTypeValue has to be one of these two strings. A
            // DataGridViewComboBoxCell raises the grid's DataError event for a value that is not
            // in its items.
            column0.DataSource = new List<string> { "驱动", "网口" };
            column0.HeaderText = "打印机类型";
            column0.Name = "KitPrinterType";
            column0.Width = 82;
            // With display style Nothing, the cell shows no drop-down button until dg_cellClick
            // starts editing and opens the list.
            column0.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
            column0.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            column0.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            column0.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            // The same text-keyed binding pattern repeats for printer, bill type, paper width and
            // copies in every group.
            column0.DataPropertyName = "KitPrinterTypeValue";
            crossColumn.Columns.Add(column0);

            //打印机
            column = new DataGridViewTextBoxColumn();
            column.HeaderText = "打印机";
            column.Name = "KitPrinter";
            column.Width = 100;
            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            column.DataPropertyName = "KitPrinterValue";
            crossColumn.Columns.Add(column);

            //厨打单类
            DataGridViewTextBoxColumn column1 = new DataGridViewTextBoxColumn();
            column1.HeaderText = "厨打单类";
            column1.Name = "KitPrintBillType";
            column1.Width = 70;
            column1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            column1.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            column1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            column1.DataPropertyName = "KitPrintBillTypeValue";
            crossColumn.Columns.Add(column1);
            //纸宽
            DataGridViewTextBoxColumn column2 = new DataGridViewTextBoxColumn();
            column2.HeaderText = "纸宽";
            column2.Name = "KitPrintPaperWidth";
            column2.Width = 60;
            column2.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            column2.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            column2.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            column2.DataPropertyName = "KitPrintPaperWidth";
            crossColumn.Columns.Add(column2);

            //份数
            column = new DataGridViewTextBoxColumn();
            column.HeaderText = "份数";
            column.Name = "KitPrintCopies";
            column.Width = 40;
            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            column.DataPropertyName = "KitPrintCopies";
            crossColumn.Columns.Add(column);

            //Kit 厨打列----数据绑定第二个列=>二级
            if (Screen.PrimaryScreen.WorkingArea.Width > 1024)
            {
                // Only on a primary working area wider than 1024 pixels is a second Kit group
                // added. It reads the nested KitData1 object of each row through dotted property
                // paths. At exactly 1024 or less the grid has no KitData1 columns at all.
                crossColumn = new DataGridViewCrossColumn();
                crossColumn.HeaderText = "厨打设置1";
                crossColumn.Width = 360;
                crossColumn.DefaultCellStyle.Font = new Font("微软雅黑", 11f, FontStyle.Bold);
                gridView.CrossColumns.Add(crossColumn);

                //打印机类型
                column0 = new DataGridViewComboBoxColumn();
                column0.DataSource = new List<string> { "驱动", "网口" };
                column0.HeaderText = "打印机类型";
                column0.Name = "KitData1.KitPrinterType";
                // The KitData1. prefix keeps these names distinct from the first group's names.
                // GetDefaultCellContent matches the first group with Equals and this group with
                // Contains, so the two never overlap.
                column0.Width = 82;
                column0.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
                column0.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                column0.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                column0.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                // A dotted DataPropertyName binds to KitData1.KitPrinterTypeValue on the row
                // object. The other KitData1 columns follow the same pattern.
                column0.DataPropertyName = "KitData1.KitPrinterTypeValue";
                crossColumn.Columns.Add(column0);

                //打印机
                column = new DataGridViewTextBoxColumn();
                column.HeaderText = "打印机";
                column.Name = "KitData1.KitPrinter";
                column.Width = 100;
                column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                column.DataPropertyName = "KitData1.KitPrinterValue";
                crossColumn.Columns.Add(column);

                //厨打单类
                column1 = new DataGridViewTextBoxColumn();
                column1.HeaderText = "厨打单类";
                column1.Name = "KitData1.KitPrintBillType";
                column1.Width = 70;
                column1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                column1.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                column1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                column1.DataPropertyName = "KitData1.KitPrintBillTypeValue";
                crossColumn.Columns.Add(column1);
                //纸宽
                column2 = new DataGridViewTextBoxColumn();
                column2.HeaderText = "纸宽";
                column2.Name = "KitData1.KitPrintPaperWidth";
                column2.Width = 60;
                column2.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                column2.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                column2.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                column2.DataPropertyName = "KitData1.KitPrintPaperWidth";
                crossColumn.Columns.Add(column2);

                //份数
                column = new DataGridViewTextBoxColumn();
                column.HeaderText = "份数";
                column.Name = "KitData1.KitPrintCopies";
                column.Width = 40;
                column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                column.DataPropertyName = "KitData1.KitPrintCopies";
                crossColumn.Columns.Add(column);
            }
            #endregion

            #region ManufData
            // Manuf
            // 出品列----数据绑定第一个列=>一级
            crossColumn = new DataGridViewCrossColumn();
            // The first Manuf group is always added, whatever the screen width, so on narrow
            // screens the grid shows scheme, Kit, Manuf and Actions only.
            crossColumn.HeaderText = "出品设置";
            crossColumn.Width = 360;
            crossColumn.DefaultCellStyle.Font = new Font("微软雅黑", 11f, FontStyle.Bold);
            gridView.CrossColumns.Add(crossColumn);

            //打印机类型
            column0 = new DataGridViewComboBoxColumn();
            column0.DataSource = new List<string> { "驱动", "网口" };
            column0.HeaderText = "打印机类型";

            column0.Name = "ManufPrinterType";
            column0.Width = 82;
            column0.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
            column0.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            column0.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            column0.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            column0.DataPropertyName = "ManufPrinterTypeValue";
            crossColumn.Columns.Add(column0);

            //打印机
            column = new DataGridViewTextBoxColumn();
            column.HeaderText = "打印机";
            column.Name = "ManufPrinter";
            column.Width = 100;
            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            column.DataPropertyName = "ManufPrinterValue";
            crossColumn.Columns.Add(column);

            //出品单类
            column1 = new DataGridViewTextBoxColumn();
            column1.HeaderText = "出品单类";
            column1.Name = "ManufBillType";
            column1.Width = 70;
            column1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            column1.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            column1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;



            column1.DataPropertyName = "ManufBillTypeValue";
            crossColumn.Columns.Add(column1);
            //纸宽
            column2 = new DataGridViewTextBoxColumn();
            column2.HeaderText = "纸宽";
            column2.Name = "ManufPaperWidth";
            column2.Width = 60;
            column2.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            column2.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            column2.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            column2.DataPropertyName = "ManufPaperWidth";
            crossColumn.Columns.Add(column2);

            //份数
            column = new DataGridViewTextBoxColumn();
            column.HeaderText = "份数";
            column.Name = "ManufCopies";
            column.Width = 40;
            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            column.DataPropertyName = "ManufCopies";
            crossColumn.Columns.Add(column);

            // 出品列----数据绑定第二个列=>二级
            if (Screen.PrimaryScreen.WorkingArea.Width > 1024)
            {
                // The second Manuf group has the same width condition as the second Kit group;
                // both optional groups appear or are absent together.
                crossColumn = new DataGridViewCrossColumn();
                crossColumn.HeaderText = "出品设置1";
                crossColumn.Width = 360;
                crossColumn.DefaultCellStyle.Font = new Font("微软雅黑", 11f, FontStyle.Bold);
                gridView.CrossColumns.Add(crossColumn);

                //打印机类型
                column0 = new DataGridViewComboBoxColumn();
                column0.DataSource = new List<string> { "驱动", "网口" };
                column0.HeaderText = "打印机类型";

                // These names also use the KitData1. prefix, and GetDefaultCellContent checks them
                // against KitData1.IsEnableManuf.
                column0.Name = "KitData1.ManufPrinterType";
                column0.Width = 82;
                column0.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
                column0.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                column0.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                column0.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                column0.DataPropertyName = "KitData1.ManufPrinterTypeValue";
                crossColumn.Columns.Add(column0);

                //打印机
                column = new DataGridViewTextBoxColumn();
                column.HeaderText = "打印机";
                column.Name = "KitData1.ManufPrinter";
                column.Width = 100;
                column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                column.DataPropertyName = "KitData1.ManufPrinterValue";
                crossColumn.Columns.Add(column);

                //出品单类
                column1 = new DataGridViewTextBoxColumn();
                column1.HeaderText = "出品单类";
                column1.Name = "KitData1.ManufBillType";
                column1.Width = 70;
                column1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                column1.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                column1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;


                column1.DataPropertyName = "KitData1.ManufBillTypeValue";
                crossColumn.Columns.Add(column1);
                //纸宽
                column2 = new DataGridViewTextBoxColumn();
                column2.HeaderText = "纸宽";
                column2.Name = "KitData1.ManufPaperWidth";
                column2.Width = 60;
                column2.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                column2.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                column2.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                column2.DataPropertyName = "KitData1.ManufPaperWidth";
                crossColumn.Columns.Add(column2);

                //份数
                column = new DataGridViewTextBoxColumn();
                column.HeaderText = "份数";
                column.Name = "KitData1.ManufCopies";
                column.Width = 40;
                column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                column.DataPropertyName = "KitData1.ManufCopies";
                crossColumn.Columns.Add(column);
            }
            #endregion


            #region 操作列
            // A rich-label column that draws the per-row Test and Modify buttons instead of bound
            // data.
            labelColumn = new DataGridViewRichLabelColumnEx();
            labelColumn.HeaderText = "操作";
            labelColumn.Name = "Actions";
            // A fixed width of 104 with AutoSizeMode None. The buttons sit at X offsets 3 and 53
            // with width 46, so the second ends at 99, inside the column.
            labelColumn.Width = 104;
            labelColumn.ReadOnly = true;
            labelColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            labelColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            labelColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            //两个按键
            this.SetColumnFormat(labelColumn);

            // Added last, so the buttons stay in the rightmost column.
            gridView.CrossColumns.Add(labelColumn);
            #endregion

            #region 生成表格列
            // Called only after every group and child column has been added to CrossColumns,
            // including the optional KitData1 groups chosen above.
            gridView.CreateStyleColumns();
            #endregion

            #endregion
        }


        #region 存放【编辑】按钮
        /// <summary>
        /// Adds the two buttons in order. The incrementing index decides each button's horizontal
        /// offset through CreateCellButtonItem.
        /// </summary>
        private void SetColumnFormat(DataGridViewRichLabelColumnEx _col)
        {
            RichLabelItem labelItem;
            int index = 0;

            // The action string test is what dg_buttonClick switches on for this button.
            labelItem = this.CreateCellButtonItem("test", "测试", index++);
            _col.Items.Add(labelItem);

            // The second button gets index 1, so it is offset to the right of the first; its
            // action string is modify.
            labelItem = CreateCellButtonItem("modify", "修改", index++);
            _col.Items.Add(labelItem);
        }
        #endregion

        #region 创建按钮
        private RichLabelItem CreateCellButtonItem(string _action, string _text, int _index)
        {
            // Every button item is named buttons, which is the key GetCellItemContent matches.
            // Action carries the per-button identity. OffsetX = (width 46 + gap 4) × index + 3
            // gives 3 for index 0 and 53 for index 1.
            RichLabelItem itemFormat = new RichLabelItem()
            {
                Name = "buttons",
                Action = _action,
                Dock = ContentItemDockStyle.Middle,
                LabelType = RichLabelType.Button,
                ParentColor = Color.White,

                BorderColor = Color.FromArgb(255, 195, 0),
                SelectedBorderColor = Color.FromArgb(255, 195, 0),

                Radius = 8,

                ForeColor = Color.FromArgb(40, 40, 40),
                SelectedForeColor = Color.FromArgb(40, 40, 40),
                MouseOverForeColor = Color.FromArgb(40, 40, 40),

                BackColor = Color.FromArgb(255, 195, 0),
                SelectedBackColor = Color.FromArgb(255, 195, 0),

                DisplayMember = "",

                Font = new Font("微软雅黑", 10f, FontStyle.Bold),
                Text = _text,
                Width = 46,
                Height = 26,

                OffsetX = (46 + 4) * _index + 3,

                OffsetY = -4,

                TextHorizontalAlign = TextHorizontalAlign.Center,
                IsFillLine = false,
                IsDefaultContent = false,
                IsHotArea = true
            };

            // A new item is returned on each call; nothing here caches or shares items between
            // columns.
            return itemFormat;
        }
        //计算
        private object GetCellItemContent(Graphics _g, DataGridViewColumn _column, DataGridViewCell _cell, RichLabelItem _item, object _rowData, object _cellData, object _defaultData, int _defaultRowCount, Rectangle _referBounds)
        {
            // Computed but not used to change the returned text; selected and unselected rows draw
            // the same caption.
            bool isSelectedRow = (dg.CurrentRow != null) ? (dg.CurrentRow.Index == _cell.RowIndex) : false;           
            string strText = "";
            // Only items named buttons produce text. Any other item name falls through and gets an
            // empty string.
            switch (_item.Name)
            {
               case "buttons":
                    strText = _item.Text;
                    break;

            }
            return strText;
        }

        private object GetDefaultCellContent(object data, DataGridViewCellPaintingEventArgs e, object _defaultValue)
        {
            // Both the column and the cell are looked up from the paint event indexes, so the rule
            // below is decided per column name, not per column position.
            DataGridViewColumn curCol = dg.Columns[e.ColumnIndex];
            DataGridViewCell curCell = dg.Rows[e.RowIndex].Cells[e.ColumnIndex];
            // The row object is cast to KitPrintSchemesData; the IsEnable flags below are read
            // from it.
            KitPrintSchemesData kDate = data as KitPrintSchemesData;

            new object();
            // A flag value of 0 marks the section as off. Any other value, such as 1, leaves its
            // cells showing their normal content.
            if (kDate.IsEnableKitPrint == 0)
            {
                if (curCol.Name.Equals("KitPrinterType") || curCol.Name.Equals("KitPrinter") || curCol.Name.Equals("KitPrintBillType") || curCol.Name.Equals("KitPrintPaperWidth") || curCol.Name.Equals("KitPrintCopies"))
                {
                    // For a disabled section the cell content becomes the result of this call
                    // instead of _defaultValue, so the bound value is not what the cell shows.
                    return Type.GetType("");
                }
            }
            if (kDate.IsEnableManuf == 0)
            {
                if (curCol.Name.Equals("ManufPrinterType") || curCol.Name.Equals("ManufPrinter") || curCol.Name.Equals("ManufBillType") || curCol.Name.Equals("ManufPaperWidth") || curCol.Name.Equals("ManufCopies"))
                {
                    return Type.GetType("");
                }
            }

            // The null-conditional operator makes the comparison null when KitData1 is missing,
            // and null == 0 is false. Such a row keeps its default content in the KitData1
            // columns.
            if (kDate.KitData1?.IsEnableKitPrint == 0)
            {
                if (curCol.Name.Contains("KitData1.KitPrinterType") || curCol.Name.Contains("KitData1.KitPrinter") || curCol.Name.Contains("KitData1.KitPrintBillType") || curCol.Name.Contains("KitData1.KitPrintPaperWidth") || curCol.Name.Contains("KitData1.KitPrintCopies"))
                {
                    return Type.GetType("");
                }
            }
            // The Contains check on KitData1.ManufPrinter also matches KitData1.ManufPrinterType.
            // Both belong to this group, so the overlap changes nothing.
            if (kDate.KitData1?.IsEnableManuf == 0)
            {
                if (curCol.Name.Contains("KitData1.ManufPrinterType") || curCol.Name.Contains("KitData1.ManufPrinter") || curCol.Name.Contains("KitData1.ManufBillType") || curCol.Name.Contains("KitData1.ManufPaperWidth") || curCol.Name.Contains("KitData1.ManufCopies"))
                {
                    return Type.GetType("");
                }
            }
           

            //[List] 返回默认值，这是保险的作法
            return _defaultValue;
        }


        #endregion


        private void dg_cellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
        }

        private void dg_cellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks report a row or column index of -1. Without this guard, indexing
            // Columns or Rows with -1 would throw.
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)//点到了表头的标题就会出错
            {
                // Checked against the grid's real columns produced by CreateStyleColumns, using
                // the column's type rather than its name.
                if (dg.Columns[e.ColumnIndex] is DataGridViewComboBoxColumn)
                {
                    // The grid was made read-only in SetGridStyle. Only this row is switched
                    // before editing starts, and nothing here switches it back.
                    dg.Rows[e.RowIndex].ReadOnly = false;
                    dg.BeginEdit(false);
                    // BeginEdit(false) creates the editing control. The drop-down opens only if
                    // that control really is a combo box, and any other result is skipped.
                    DataGridViewComboBoxEditingControl combo = dg.EditingControl as DataGridViewComboBoxEditingControl;
                    if (combo != null)
                    {
                        combo.DroppedDown = true;
                    }
                }
                // A combo-box column is not a text-box column, so at most one of the two branches
                // runs for a click.
                if (dg.Columns[e.ColumnIndex] is DataGridViewTextBoxColumn)
                {
                    // The true argument asks the editing control to select all of its existing
                    // text when editing begins.
                    dg.BeginEdit(true);
                }
               
            }
           
        }
        #endregion

        #region 表格按钮事件

        /// <summary>
        /// Handles the Test and Modify buttons drawn in the Actions column. The case labels are the
        /// action strings set in SetColumnFormat.
        /// </summary>
        private void dg_buttonClick(DataGridViewCell _cell, Button _button, int _lastCurrentIndex)
        {
            // Logged before any check, so clicks that are later ignored still appear in the log.
            GLog.Instance.WriteLog(string.Format("点击[{1}]按钮[{2}]:{0}", "FrmMain.dg_buttonClick", _button.Name, _button.Text), GLogEnum.INFO);

            // A click is acted on only if its row was already the current row before the click. A
            // first click on another row just moves the selection.
            if (this.dg.CurrentCell.RowIndex != _lastCurrentIndex)
                return;

            object data = this.dg.CurrentRow.DataBoundItem;

            // Test has no action here. Modify opens the detail view, and in both cases the grid is
            // refreshed afterwards.
            switch (_button.Name)
            {
                case "test"://测试打印
                    break;

                case "modify":
                    {
                        this.ShowDetail();
                    }
                    break;

            }
            // Repaints after any handled button so the grid reflects changes made while the detail
            // view was shown.
            this.dg.Refresh();
        }
        #endregion

        #region 设置厨打设置按扭事件

        /// <summary>
        /// A shared click handler that dispatches on the sender's control Name. The permission
        /// check runs before the switch for every sender.
        /// </summary>
        private void btn_Click(object sender, EventArgs e)
        {
            GLog.Instance.WriteLog(string.Format("点击[{1}]按钮[{2}]:{0}", "Designer.KitchenPrint", (sender as Control).Name, (sender as Control).Text), GLogEnum.INFO);

            // Returns after the prompt when this POS is not the master, so none of the named cases
            // is reached.
            if (!m_sQLiteSyncSaleProxy.IsMasterPos)
            {
                SysUIAssistor.ShowPrompt("副收银禁止厨打设置", "");
                return;
            }

            // The log line above already casts sender to Control without a null check. This check
            // guards only the switch.
            Control btn = sender as Control;
            if (btn == null) return;

            switch (btn.Name)
            {
                case "btnPrint":
                    break;
                case "btnNPrint":
                    break;
                case "chkTotalDish":
                    break;
                case "btnSave":
                    break;

                case "btnMore":
                    break;


            }
        }
        /// <summary>
        /// Hosts the detail view inside this form's own controls rather than in a separate window.
        /// Each call creates a new FrmDetail instance.
        /// </summary>
        private void ShowDetail()
        {
            FrmDetail frmKitchenPrint = new FrmDetail();

            // Added as a child control, so it is laid out within FrmMain's client area and is
            // disposed along with this form's controls.
            this.Controls.Add(frmKitchenPrint);
            frmKitchenPrint.BringToFront();

            // BringToFront runs before Show, so the new view draws above the grid and the buttons
            // when it appears.
            frmKitchenPrint.Show();
        }
        #endregion



    }
}
