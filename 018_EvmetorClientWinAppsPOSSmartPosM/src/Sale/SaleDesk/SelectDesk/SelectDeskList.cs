/*
 * Shows one page of desks as a grid of tile cards and records which desks the user picks, or, when
 * the main form's action is "transfer-item", moves chosen order items onto the clicked desk.
 * LoadData and ScrollPage set the area and the page index. SelectData then sizes a page from the
 * grid's dimensions, queries DeskProxy, filters the rows by mainForm.Action in DispatchAction and
 * hands them to ShowData, which rebuilds the tile columns and binds the list. m_checkedList is the
 * shared selection state, keyed by DeskId; it outlives page changes, and LoadViewState re-marks
 * checked desks on every freshly loaded page. SetEnabled runs after every load and click and
 * pushes paging, confirm and caption state back onto FrmSelectDesk. InitData seeds the selection
 * from mainForm.InitDeskList.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.WinControls;
using Microsoft.WinControls.Default.DataGrid;
using Microsoft.WinControls.Default.ListView;
using Microsoft.WinControls.Common;

using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.DeskSub;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.AOP.Promotion;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.KitchenPrint;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDesk.Index.TransferItem;

using Evmetor.Client.WinApps.POS.SmartLog;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDesk.SelectDesk
{
    public partial class SelectDeskList : UserControl
    {

        /// <summary>
        /// 主窗体对象
        /// </summary>
        private FrmSelectDesk mainForm;

        /// <summary>
        /// One proxy instance serves SelectPage, Select and GetTableByDeskName for the control's
        /// whole lifetime.
        /// </summary>
        private DeskProxy deskProxy = new DeskProxy();
        /// <summary>
        /// Applied as the CellPadding of every tile column that SetGridStyle creates.
        /// </summary>
        private int m_cellPadding = 5;
        /// <summary>
        /// 分辨率缩放度
        /// </summary>
        private int m_zoomScale = 0;
        /// <summary>
        /// SetGridStyle runs on every ShowData, so this flag keeps dg_cellFormatting from being
        /// attached to CellFormatting more than once.
        /// </summary>
        private bool m_isBinded = false;

        /// <summary>
        /// SelectData invokes this with the control, mainForm.Action and the query it has built, so
        /// a caller can change the query before the page is fetched.
        /// </summary>
        public LoadDataHandler BeforeLoadDesk;

        public SelectDeskList(FrmSelectDesk _mainForm)
        {
            InitializeComponent();

            mainForm = _mainForm;
        }
        /// <summary>
        /// Holds the last page result. Each successful SelectData replaces it, and LoadData and
        /// ScrollPage change its PageIndex before the next query.
        /// </summary>
        private PaginationResult<List<DeskData>> m_pageData = new PaginationResult<List<DeskData>>()
        {
            PageIndex = 0
        };

        private int ItemWidth
        {
            get
            {
                // A zero width returns 0 early, before the divisions below run.
                if (this.dg.Width == 0)
                {
                    return 0;
                }
                int standWidth = 500;
                int standCnt = 3;
                int standOne = standWidth / standCnt;
                // Worked example: 500 / 3 = 166 pixels per reference tile. A 927-wide grid gives
                // 927 / 166 = 5 tiles, plus m_zoomScale, so each tile is 927 / 5 = 185 wide.
                int thisCnt = this.dg.Width / standOne + m_zoomScale;
                int w = this.dg.Width / thisCnt;
                return w;
            }
        }

        private int ItemHeight
        {
            get
            {
                // A zero height returns 0 early, before the divisions below run.
                if (this.dg.Height == 0)
                {
                    return 0;
                }
                int standHeight = 565;
                int standCnt = 5;
                int standOne = standHeight / standCnt;
                // Worked example: 565 / 5 = 113 pixels per reference tile. A 520-high grid gives
                // 520 / 113 = 4 tiles, so each tile is 520 / 4 = 130 high.
                int thisCnt = this.dg.Height / standOne + m_zoomScale;
                int h = this.dg.Height / thisCnt;
                return h;
            }
        }

        /// <summary>
        /// -99 marks that no area has been chosen yet. LoadData ignores -99 until a real area has
        /// been stored, and after that passing -99 reloads the stored area.
        /// </summary>
        private long m_aredId = -99;

        private int RowCount
        {
            get
            {
                // Uses the control's own Height, not the grid's. With 520 and an ItemHeight of 130
                // this gives 4 rows.
                return (this.Height / ItemHeight);
            }
        }
        private int ColumnCount
        {
            get
            {
                // With the grid 927 wide and an ItemWidth of 185 this gives 5 columns, so
                // GetPageSize returns 4 × 5 = 20.
                return (this.dg.Width / ItemWidth);
            }
        }

        /// <summary>
        /// ScrollPage uses this to decide whether a next page exists. It must match the page size
        /// SelectData computes, which uses the same product.
        /// </summary>
        private int GetPageSize()
        {
            return RowCount * ColumnCount;
        }

        public int ItemFont
        {
            get
            {
                // Base point size for the tile texts. The desk name is drawn 4 points larger, at
                // 14 bold.
                return 10;
            }
        }

        public int RecNum
        {
            get
            {
                // Before any page has loaded, or if the page is null, the total record count reads
                // as 0.
                if (m_pageData == null)
                {
                    return 0;
                }
                return m_pageData.RecNum;
            }
        }

        //存储选择的台位
        private Dictionary<long, DeskData> m_checkedList = new Dictionary<long, DeskData>();

        #region 业务


        private void dg_currentCellChanged(object sender, EventArgs e)
        {
            // CurrentCell is null when the grid has no current cell, so in Order mode the form can
            // receive a null desk.
            DeskData desk = this.dg.CurrentCell == null ? null : this.dg.CurrentCell.Value as DeskData;
            if (mainForm.SelectMode == SelecteMode.Order)
            {
                mainForm.SetSelectOrderButtonSource(desk);
            }
            // Called in every mode, so the confirm button and the caption follow the current cell.
            SetEnabled();
        }


        //表现预约信息的日期当天
        private string dateNow;

        public string DateNow
        {
            // SelectData sends this as the reservation date, defaulting to today as "yyyy/MM/dd".
            // ChangeStateBySub compares it with today in that same format, so a value set in any
            // other format makes every desk read as Free.
            get { return dateNow; }
            set { dateNow = value; }
        }
        //表现预约信息的营业营业时段
        private string m_timetype;

        public string Timetype
        {
            // Must be a numeric string. SelectData and ChangeStateBySub both pass it to int.Parse
            // and cast it to TimeType; a non-numeric value throws FormatException.
            get { return m_timetype; }
            set { m_timetype = value; }
        }

        /// <summary>
        /// GetMealTimeTypeByNow returns a numeric string. It supplies the default time type for
        /// queries and the current meal period that ChangeStateBySub compares against.
        /// </summary>
        MealTimeModel mealTimeModel = new MealTimeModel();
        private void dg_cellClick(object sender, DataGridViewCellEventArgs e)
        {
            // This runs before the row check, on any click in this mode. The click then ends here
            // and does not reach the selection toggle below.
            if (mainForm.SelectMode == SelecteMode.DeskList && mainForm.Action.Equals("transfer-item"))
            {
                // Only a cell that holds a DeskData starts the transfer; a click on an empty slot
                // does nothing.
                if (this.dg.CurrentCell != null && this.dg.CurrentCell.Value is DeskData)
                {
                    TransferItem();
                }
                return;
            }

            // A header click arrives with RowIndex -1 and is ignored.
            if (e.RowIndex < 0)
            {
                return;
            }
            // In the other modes no toggle happens: GetData and GetSelectedNames read the current
            // cell instead of the checked list.
            if (mainForm.SelectMode != SelecteMode.DeskList) //单选
            {
                return;
            }
            // Reads the current cell rather than e, which relies on the click having already moved
            // the current cell to the clicked tile.
            DeskData selectedDesk = this.dg.CurrentCell.Value as DeskData;
            if (selectedDesk == null)
            {
                return;
            }
            //同一并台台位仅可多选一个
            //不可选择其他已并桌台位
            if (selectedDesk.MasterDesk != null)
            {
                // The selected desk is a child. A checked desk conflicts if it is a child of a
                // different master, or is itself a master (it has children and no master) other
                // than this desk's master. Example: with master 7's child selected and master 9
                // checked, the prompt shows; with master 7 itself checked, the click is allowed.
                foreach (var item in m_checkedList)
                {
                    if ((item.Value.MasterDesk != null && item.Value.MasterDesk.DeskId != selectedDesk.MasterDesk.DeskId) ||
                        (item.Value.IsExistChildDesk && item.Value.MasterDesk == null && item.Value.DeskId != selectedDesk.MasterDesk.DeskId))
                    {
                        SysUIAssistor.ShowPromptWithOffset("不能选择其他已并桌的桌台！", "", 30, null, true);
                        return;
                    }
                }
            }
            else if (selectedDesk.IsExistChildDesk)
            {
                // The selected desk is a master. The same two conflict tests apply, compared
                // against its own DeskId. A plain desk, with no master and no children, skips both
                // checks.
                foreach (var item in m_checkedList)
                {
                    if ((item.Value.MasterDesk != null && item.Value.MasterDesk.DeskId != selectedDesk.DeskId) ||
                        (item.Value.IsExistChildDesk && item.Value.MasterDesk == null && item.Value.DeskId != selectedDesk.DeskId))
                    {
                        SysUIAssistor.ShowPromptWithOffset("不能选择其他已并桌的桌台！", "", 30, null, true);
                        return;
                    }
                }
            }

            if (selectedDesk != null)
            {
                // Writes an operation log entry with the area and desk name before the toggle.
                GLog.Instance.WriteLog(string.Format("选择[{0}]的桌位[{1}]:{2}", selectedDesk.AreaName, selectedDesk.DeskName, "SelectDeskList"), GLogEnum.Operate);
            }


            // Any value other than "1", including null or empty, becomes "1", so an unset flag
            // counts as unchecked.
            if (selectedDesk.AuxState.Checked != "1")
            {
                selectedDesk.AuxState.Checked = "1";
            }
            else
            {
                selectedDesk.AuxState.Checked = "0";
            }
            // Keeps m_checkedList in step with the flag, so the choice survives paging and is what
            // GetData returns.
            UpdateSelectedCache(selectedDesk);
            this.dg.Refresh();//此行代码修复取消选中后，背景色无法更新的问题
            SetEnabled();
        }
        private void dg_cellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Header cells and the row-header area carry negative indexes and are skipped.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            DataGridViewColumn col = this.dg.Columns[e.ColumnIndex];
            DataGridViewCell cell = this.dg.Rows[e.RowIndex].Cells[e.ColumnIndex];
            DeskData desk = cell.Value as DeskData;
            if (desk == null)
            {
                return;
            }
            // A child desk with no order of its own is coloured by its master's state, so all the
            // tiles of a merged group share one colour.
            if (desk.OrderData == null && desk.MasterDesk != null)
            {
                cell.Style.BackColor = DeskTool.GetStateCellBackColor(desk.MasterDesk.UseState);
            }
            else
            {
                cell.Style.BackColor = DeskTool.GetStateCellBackColor(desk.UseState);
            }
        }


        #endregion

        #region 初始化

        public void InitFace()
        {
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException on a repeated DeskId, so a list holding a desk
        /// twice, or a second call, raises. Nothing is added when InitDeskList is null.
        /// </summary>
        public void InitData()
        {
            if (mainForm.InitDeskList == null)
            {
                return;
            }
            foreach (DeskData desk in mainForm.InitDeskList)
            {
                m_checkedList.Add(desk.DeskId, desk);
            }
        }

        public void LoadData(long _areaId)
        {
            if (_areaId == -99 && m_aredId == -99)
            {
                return;
            }
            // A grid that has not been laid out yet gives an ItemHeight of 0, and RowCount would
            // then divide by it in SelectData.
            if (this.dg.Height == 0) {
                return;
            }
            // Switching to a different area restarts at the first page. Reloading the same area,
            // or passing -99, keeps the current page.
            if (m_aredId != _areaId)
            {
                m_pageData.PageIndex = 0;
            }
            if (_areaId != -99)
            {
                m_aredId = _areaId;
            }
            SelectData();
        }

        /// <summary>
        /// Only "previous" and "next" are recognised. Any other string, or a move past either end,
        /// triggers no query.
        /// </summary>
        public void ScrollPage(string _action)
        {
            PaginationResult<List<DeskData>> page = m_pageData;
            bool isScord = false;
            switch (_action)
            {
                case "previous":
                    if (page.PageIndex <= 0)
                    {
                        break;
                    }
                    page.PageIndex--;
                    isScord = true;
                    break;
                case "next":
                    // Example: RecNum 45, page size 20. From index 0, 20 < 45 moves to 1; from 1,
                    // 40 < 45 moves to 2; from 2, 60 < 45 fails, so the last page holds 5 desks.
                    if ((page.PageIndex + 1) * GetPageSize() < page.RecNum)
                    {
                        page.PageIndex++;
                        isScord = true;
                    }
                    break;
            }
            if (isScord)
            {
                SelectData();
            }
        }

        public List<DeskData> GetData()
        {
            List<DeskData> deskList = new List<DeskData>();
            // In DeskList mode the result is the checked desks across every page viewed, not only
            // the visible ones.
            if (mainForm.SelectMode == SelecteMode.DeskList)
            {
                foreach (var item in m_checkedList.Values)
                {
                    DeskData _desk = item;
                    if (deskList.Where(f => f.DeskId == _desk.DeskId).ToList().Count == 0)
                    {
                        deskList.Add(_desk);
                    }
                }
            }
            else
            {
                // Needs a current cell. If the cell holds something other than a DeskData, the
                // list gets a single null entry.
                DeskData desk = this.dg.CurrentCell.Value as DeskData;
                deskList.Add(desk);
            }
            return deskList;
        }
        /// <summary>
        /// 取已经选择的桌台名称
        /// 为兼容原有代码，如果没有选择，则返回“未选择”
        /// </summary>
        /// <returns></returns>
        public string GetSelectedNames()
        {
            // Each name is prefixed with the separator and the first character is cut afterwards.
            // Example: A and B build "、A、B", which becomes "A、B".
            string name = "";
            if (mainForm.SelectMode == SelecteMode.DeskList)
            {
                foreach (long deskId in m_checkedList.Keys)
                {
                    name += "、" + m_checkedList[deskId].DeskName;
                }
                if (!string.IsNullOrEmpty(name))
                {
                    name = name.Substring(1);
                }
            }
            else
            {
                // In single-select modes this returns the DeskId as text, not the desk name, and
                // it needs a current cell.
                name = (this.dg.CurrentCell.Value as DeskData).DeskId.ToString(); ;
            }
            // An empty result becomes the placeholder text, both when nothing is checked and when
            // the joined names come out empty.
            if (name == "")
            {
                name = "未选择";
            }
            return name;
        }
        #endregion

        #region 单体样式

        //样式设置
        private void SetGridStyle()
        {
            // Read before the columns are cleared. ColumnCount depends only on dg.Width and
            // ItemWidth, so each reload sizes the tile columns to the current dimensions.
            int cnt = ColumnCount;

            /*
             DataGridView 基本属性
             */
            DataGridViewEx grid = this.dg;
            grid.Columns.Clear();
            grid.CrossColumns.Clear();

            // In this mode the tiles are laid out from CrossColumns, so every tile slot across a
            // row is one entry there and not an ordinary grid column.
            grid.ViewMode = GridViewMode.Crose;
            grid.VirtualMode = true;
            grid.ScrollBars = ScrollBars.None;
            grid.SuppressKeyPress = true;
            grid.IsRepairBorder = true;
            grid.RowHeadersVisible = false;
            grid.AutoGenerateColumns = false;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToResizeColumns = false;
            grid.AllowUserToResizeRows = false;
            grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            grid.MultiSelect = false;
            grid.HideSelection = false;
            grid.SelectionMode = DataGridViewSelectionMode.CellSelect;
            grid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            grid.IsDrawCellOutBorder = true;
            grid.ShowCellToolTips = false;


            //行高度设置
            grid.RowTemplate.Height = grid.ListViewItemParameters.Height = ItemHeight;

            grid.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            //字体,前景色
            grid.Font = new Font("微软雅黑", 12.0f);

            //背景色
            grid.BackgroundColor = Color.White;

            //普通单元格边框色
            grid.CellBorderColor = Color.FromArgb(200, 200, 200);
            //普通单元格边框宽度
            grid.CellBorderWidth = 1;

            #region 已选择单元格的设置

            //选中单元格边框色
            grid.SelectedCellBorderColor = Color.Red;
            //选中单元格边框宽度
            grid.SelectedCellBorderWidth = 2;
            // Keeps the grid from painting the current cell's own background over the tile; the
            // current tile is shown through SelectedCellBorderColor.
            grid.IsIgnoreCurrentCellBackground = true;

            #endregion

            #region 列头的设置

            // Headers stay hidden, so the header height and row count below have no visible
            // effect.
            grid.ColumnHeadersVisible = false;
            grid.ColumnHeadersHeight = 22;
            //表头占用行数
            grid.ColumnHeaderRowCount = 1;

            //是否禁止改变列头高度
            grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            //显示单元格边框
            grid.CellBorderStyle = DataGridViewCellBorderStyle.None;

            #endregion

            #region 列表样式

            //行元素间距
            grid.ListViewItemParameters.Space = 8;
            //行元素圆角大小
            grid.ListViewItemParameters.Radius = 12;

            //禁用单元格文字颜色
            grid.DisableForeColor = System.Drawing.Color.Gray;
            //禁用单元格背景色
            grid.DisableBackColor = DeskTool.GetStateForeColor(DeskState.Close);
            //禁用单元格圆角大小
            grid.DisableBorderWidth = 5;
            //禁用图片比例
            grid.DisableCircleScale = 5;
            //禁用文字字体
            grid.DisableFont = new Font("微软雅黑", 24.0f, FontStyle.Bold);

            //是否修复边框
            grid.IsRepairBorder = true;

            //修复下边框颜色
            grid.RepairBottomLineColor = Color.FromArgb(230, 230, 230);
            grid.RepairBottomLineOffsetY = -43;

            //注册获取列表项内容的代理
            grid.GetCellItemContentHandler = GetCellItemContent;
            // Stops a second CellFormatting subscription each time SetGridStyle runs again.
            if (!m_isBinded)
            {
                grid.CellFormatting += new DataGridViewCellFormattingEventHandler(dg_cellFormatting);
                m_isBinded = true;
            }
            //注册获取单元格边框色的回调
            grid.GetCellBorderColorHandler = GetCellBorderColor;

            #endregion

            #region 单元格设置(width无用)

            // One column per tile across a row, named "C0" to "C{n-1}". SetCellItems builds the
            // desk-name DisplayMember from that name, so it has to be set first.
            for (int i = 0; i < cnt; i++)
            {

                DataGridViewRichLabelColumnEx col = new DataGridViewRichLabelColumnEx();
                col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                col.CellPadding = new Padding(m_cellPadding);
                col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                col.DataPropertyName = "C" + i.ToString();

                col.ReadOnly = true;

                grid.CrossColumns.Add(col);

                SetCellItems(col);
            }

            #endregion

            grid.CreateStyleColumns();
        }

        /// <summary>
        /// Adds seven named content items to a tile column. GetCellItemContent switches on these
        /// names to supply each item's text and colours, so a renamed item loses its content.
        /// </summary>
        private void SetCellItems(DataGridViewRichLabelColumnEx _col)
        {
            Color mainColor = Color.FromArgb(75, 75, 75);

            //角落勾号
            RichLabelItem item = new RichLabelItem();
            // Text item that GetCellItemContent fills with a check mark for a checked desk, drawn
            // at the right edge.
            item.Name = "Checked";
            item.LabelType = RichLabelType.Text;
            item.Dock = ContentItemDockStyle.Right;
            item.Quality = System.Drawing.Text.TextRenderingHint.AntiAlias;
            item.Font = new Font("微软雅黑", 25.0f, FontStyle.Bold);
            item.ForeColor = item.SelectedForeColor = Color.Green;
            item.IsFillLine = true;
            item.OffsetY = 2;
            item.IsDefaultContent = false;
            _col.Items.Add(item);

            //底部背景图
            item = new RichLabelItem();
            item.Name = "BottomBackground";
            item.Dock = ContentItemDockStyle.BottomFill;
            // The grey strip across the bottom of a tile. The rounded lower corners of 12 match
            // the tile Radius of 12 set in SetGridStyle, and GetCellItemContent recolours it by
            // state.
            item.BorderColor = item.SelectedBorderColor = Color.FromArgb(245, 245, 245);

            item.ForeColor = item.SelectedForeColor = System.Drawing.Color.FromArgb(100, 100, 100);
            item.BackColor = item.SelectedBackColor = Color.FromArgb(245, 245, 245);
            item.Height = 35;
            item.OffsetX = -3;
            item.OffsetY = 5;
            item.OffsetWidth = 6;
            item.IsFillLine = true;
            item.ArcArgs = new ArcArgsData()
            {
                LeftTop = 0,
                RightTop = 0,
                LeftBottom = 12,
                RightBottom = 12
            };
            item.IsDefaultContent = false;
            _col.Items.Add(item);

            //台位名
            item = new RichLabelItem();
            item.Name = "DeskName";
            item.Dock = ContentItemDockStyle.LeftCenter;
            item.Quality = System.Drawing.Text.TextRenderingHint.AntiAlias;
            // Uses the font family assigned in SetGridStyle, which runs before this method, at
            // ItemFont + 4.
            item.Font = new Font(this.dg.Font.FontFamily, ItemFont + 4, FontStyle.Bold);
            item.ForeColor = item.SelectedForeColor = mainColor;
            item.IsFillLine = false;
            item.OffsetX = 10;
            item.OffsetY = 7;
            item.DisplayMember = _col.DataPropertyName + ".DeskName";
            item.IsDefaultContent = false;
            _col.Items.Add(item);

            //点购人数
            item = new RichLabelItem();
            item.Name = "SeatCount";
            item.Dock = ContentItemDockStyle.TopLeft;
            item.Quality = System.Drawing.Text.TextRenderingHint.AntiAlias;
            item.Font = new Font(this.dg.Font.FontFamily, ItemFont, FontStyle.Regular);
            item.ForeColor = item.SelectedForeColor = mainColor;
            item.IsFillLine = false;
            item.OffsetX = 10;
            item.OffsetY = 2;
            // GetCellItemContent overrides this text with "<guests>人/<seats>座" or "<seats>座".
            item.DisplayMember = "SeatCount";
            item.IsDefaultContent = false;
            _col.Items.Add(item);

            item = new RichLabelItem();
            item.Name = "State";
            item.Dock = ContentItemDockStyle.BottomLeft;
            item.Quality = System.Drawing.Text.TextRenderingHint.AntiAlias;
            item.Font = new Font(this.dg.Font.FontFamily, ItemFont, FontStyle.Regular);
            item.ForeColor = item.SelectedForeColor = mainColor;
            item.IsFillLine = false;
            item.OffsetX = 10;
            item.OffsetY = -2;
            item.DisplayMember = "State";
            item.IsDefaultContent = false;
            _col.Items.Add(item);

            item = new RichLabelItem();
            item.Name = "From";
            item.Dock = ContentItemDockStyle.BottomRight;
            item.Quality = System.Drawing.Text.TextRenderingHint.AntiAlias;
            item.Font = new Font(this.dg.Font.FontFamily, ItemFont, FontStyle.Regular);
            item.ForeColor = item.SelectedForeColor = mainColor;
            item.IsFillLine = false;
            item.OffsetX = 0;
            item.OffsetY = -2;
            // Has no DisplayMember, so anything shown here comes only from GetCellItemContent: the
            // text "扫码" when the first order came from a QR code.
            item.DisplayMember = "";
            item.IsDefaultContent = false;
            _col.Items.Add(item);

            //点购数
            item = new RichLabelItem();
            item.Name = "OrderCount";
            item.Dock = ContentItemDockStyle.Right;
            // Red circle badge showing how many orders the desk holds. It stays on its default
            // content when GetCellItemContent assigns no count.
            item.LabelType = RichLabelType.Circle;
            item.Font = new Font(this.dg.Font.FontFamily, ItemFont, FontStyle.Bold);
            item.BorderWidth = 3;
            item.BorderColor = Color.White;
            item.ForeColor = Color.White;
            item.BackColor = Color.FromArgb(255, 50, 50);
            item.Width = 28;
            item.Height = 28;
            item.OffsetX = 3;
            item.OffsetY = -4;
            item.IsDefaultContent = false;
            _col.Items.Add(item);
        }



        #region 事件

        //单元格边框时钟
        private Color GetCellBorderColor(DataGridViewCell _cell, object _cellData, Color _color)
        {
            DeskData desk = _cellData as DeskData;
            // A checked desk gets a red border on every tile except the current one, which keeps
            // the colour the grid passed in.
            if (desk != null && _cell != this.dg.CurrentCell)
            {
                if (desk.AuxState.Checked == "1")
                {
                    return System.Drawing.Color.FromArgb(255, 100, 89);
                }
            }
            return _color;
        }
        /// <param name="_defaultRowCount">原grid的配置行数，绝大部分情况下是整列的。但特殊情况(如合并单元格)下可能为自定义行高</param>
        private object GetCellItemContent(Graphics _g, DataGridViewColumn _column, DataGridViewCell _cell, RichLabelItem _item,
            object _rowData, object _cellData, object _defaultData, int _defaultRowCount, Rectangle _referBounds)
        {
            // refer starts as the item's default content, so an item name with no case, or a case
            // that assigns nothing, draws its default content.
            string displayMember = _defaultData == null ? "" : _defaultData.ToString();
            object refer = _defaultData;
            DeskData _deskData = _cellData as DeskData;
            if (_deskData == null) { return null; }
            // The state used for colours and text: a master or a desk with its own order uses its
            // own state, and a child without an order takes its master's.
            DeskState curState = _deskData.UseState;
            if (_deskData.IsMaster == "1" || _deskData.OrderData != null)
            {
                curState = _deskData.UseState;
            }
            else if (_deskData.MasterDesk != null)
            {
                curState = _deskData.MasterDesk.UseState;
            }
            switch (_item.Name)
            {
                case "Checked":
                    // The check mark follows AuxState.Checked, which cell clicks and LoadViewState
                    // set.
                    refer = _deskData.AuxState.Checked == "1" ? "√" : "";
                    break;
                case "DeskName":
                    refer = _deskData.DeskName;
                    break;
                case "SeatCount":
                    if (_deskData.OrderData != null)
                    {
                         
                        // Example: 3 guests at a 4-seat desk shows "3人/4座"; a desk with no order
                        // shows only "4座".
                        refer = _deskData.OrderData.ConsumerCount + "人/" + _deskData.SeatCount + "座";
                    }
                    else
                    {
                        refer = _deskData.SeatCount + "座";
                    }
                    break;
                case "State":
                    if (_deskData.OrderData != null)
                    {
                        // The state text passes through ChangeStateBySub, so when a future date or
                        // meal period is being viewed it reads as Free.
                        refer = DeskTool.GetStateText(ChangeStateBySub(curState));
                    }
                    else
                    {
                        refer = DeskTool.GetStateText(ChangeStateBySub(curState));
                    }
                    // Orders placed by QR code get a marker appended to the state text.
                    if (_deskData.OrderData != null && _deskData.OrderData.FromType == OrderFromType.QrCode)
                    {
                        refer = refer + "-扫码";
                    }
                    // 不是转台让状态变绿
                    if (mainForm.Action != "transfer-order")
                    {
                        // The colour is set on the column's shared item object. In the
                        // "transfer-order" action it is left unchanged, so the item keeps the
                        // colour it already has.
                        _item.ForeColor = _item.SelectedForeColor = DeskTool.GetStateForeColor(ChangeStateBySub(curState));
                    }
                    break;
                case "OrderCount":
                    // 不是换台界面时显示订单数
                    if (mainForm.Action != "change_deskSub" && _deskData.OrderList != null && _deskData.OrderList.Count > 0)
                    {
                        // Left on its default content in the "change_deskSub" action or when the
                        // desk has no orders.
                        refer = _deskData.OrderList.Count;
                    }
                    break;
                case "From":
                    if (_deskData.OrderList != null && _deskData.OrderList.Count > 0)
                    {
                        // Only the first order's source is checked.
                        if (_deskData.OrderList[0].FromType == OrderFromType.QrCode)
                        {
                            refer = "扫码";
                        }
                    }
                    // 不是转台让状态变绿
                    if (mainForm.Action != "transfer-order")
                    {
                        // Same colour rule as the State item, so the source text matches the state
                        // colour.
                        _item.ForeColor = _item.SelectedForeColor = DeskTool.GetStateForeColor(ChangeStateBySub(curState));
                    }
                    break;
                case "DeskNum":
                    // A "DeskNum" item would show either the count of desks on a merged order or
                    // the master desk's name, but SetCellItems adds no item with that name.
                    if (_deskData.OrderData != null && _deskData.OrderData.DeskList.Count > 1)
                    {
                        refer = "  主台:" + _deskData.OrderData.DeskList.Count + "桌  ";
                    }
                    else if (_deskData.MasterDesk != null)
                    {
                        refer = "  并:" + _deskData.MasterDesk.DeskName + "  ";
                    }
                    break;
                case "BottomBackground":
                    refer = " ";
                    // Sets ParentColor to white, the grid's background colour.
                    _item.ParentColor = System.Drawing.Color.White;
                    break;
            }


            if (_item.Name == "BottomBackground")
            {
                // The colour choice uses the substituted state. Free and All keep the neutral
                // grey, the four listed states take DeskTool's colour for the unsubstituted
                // curState, and any other state keeps the colour left by the previous tile.
                DeskState setDeskState = ChangeStateBySub(curState);
                switch (setDeskState)
                {
                    case DeskState.All:
                    case DeskState.Free:
                        _item.BackColor = _item.SelectedBackColor = Color.FromArgb(245, 245, 245);
                        break;
                    case DeskState.UnPaidAttend:
                    case DeskState.PaidAttend:
                    case DeskState.Subscribe:
                    case DeskState.Close:
                        _item.BackColor = _item.SelectedBackColor = DeskTool.GetStateBottomBackColor(curState);
                        break;
                }
            }
            return refer;
        }

        #endregion

        #endregion

        #region 显示

        /// <summary>
        /// The order matters: the columns are rebuilt first, then the check flags are restored,
        /// then the list is bound across dg.Columns.Count columns, and the buttons are refreshed
        /// last.
        /// </summary>
        private void ShowData()
        {
            //刷新样式
            SetGridStyle();

            //读取列表数据
            List<DeskData> list = m_pageData.Data;
            LoadViewState(list);

            // Binds the whole page list across the columns built by SetGridStyle.
            dg.SetListViewSource <DeskData>(list, this.dg.Columns.Count);

            SetEnabled();
        }

        /// <summary>
        /// Only sets flags to "1" for desks in the selection. A desk not in m_checkedList keeps
        /// whatever flag it arrived with.
        /// </summary>
        private void LoadViewState(List<DeskData> _list)
        {
            var checks = m_checkedList;
            foreach (var item in _list)
            {
                if (checks.ContainsKey(item.DeskId))
                {
                    item.AuxState.Checked = "1";
                }
            }
        }

        public void SetEnabled()
        {
            PaginationResult<List<DeskData>> pagedata = m_pageData;
            List<DeskData> dataSource = pagedata.Data;
            // Example: with PageCount 3, "previous" is enabled on indexes 1 and 2 and "next" on
            // indexes 0 and 1.
            mainForm.btnPrevious.Enabled = pagedata.PageIndex > 0;
            mainForm.btnNext.Enabled = pagedata.PageIndex < pagedata.PageCount - 1;

            #region 确定按鈕是否啟用

            (mainForm as FrmSelectDesk).btnConfirm.Enabled = this.dg.CurrentCell != null;

            #endregion

            //底部标题
            if (mainForm.SelectMode == SelecteMode.DeskList)
            {
                // DeskList mode shows every checked name. Other modes show only the current desk's
                // name, or the placeholder text when there is none.
                mainForm.txtSelectedDesk.Text = GetSelectedNames();
            }
            else
            {
                DeskData desk = this.dg.CurrentCell == null ? null : this.dg.CurrentCell.Value as DeskData;
                mainForm.txtSelectedDesk.Text = desk == null ?
                    "未选择" : desk.DeskName;
            }

            // Forces a full garbage collection on every call, which means on every click, page
            // change and reload.
            System.GC.Collect();
        }

        /// <summary>
        /// When checked, the desk is inserted or replaced by this instance, so GetData returns the
        /// latest object. When unchecked, it is removed, and an absent key is a no-op.
        /// </summary>
        private void UpdateSelectedCache(DeskData _desk)
        {
            var checked_desks = m_checkedList;
            if (_desk.AuxState.Checked == "1")
            {
                if (checked_desks.ContainsKey(_desk.DeskId))
                {
                    checked_desks[_desk.DeskId] = _desk;
                }
                else
                {
                    checked_desks.Add(_desk.DeskId, _desk);
                }
            }
            else
            {
                if (checked_desks.ContainsKey(_desk.DeskId))
                {
                    checked_desks.Remove(_desk.DeskId);
                }
            }
        }

        #endregion

        #region 操作

        /// <summary>
        /// 转菜转台branch
        /// </summary>
        private void TransferItem()
        {
            // The target is the current cell's desk. When it already has an order, its orders are
            // reloaded by desk name and only those not in the Unpaid state are kept. First()
            // throws if the lookup returns no desks.
            DeskData toDeskData = this.dg.CurrentCell.Value as DeskData;
            if (toDeskData.OrderData != null)
            {
                SQLResult<List<DeskData>> deskDataList = deskProxy.GetTableByDeskName(toDeskData.DeskName, ib: false);
                if (string.IsNullOrEmpty(deskDataList.ErrMessage))
                {
                    DeskData deskData = deskDataList.Data.First();
                    deskData.OrderList = deskData.OrderList.FindAll(f => f.State != OrderState.Unpaid);
                    toDeskData.OrderList = deskData.OrderList;
                }
            }

            // A separate copy from the one handed to the dialog, so nothing the dialog does
            // touches the order this method saves as the source.
            SaleOrderData fromOrder = Serial.Copy(mainForm.OrderData) as SaleOrderData;

            //灏射出弹窗,选择需要転菜転台的菜慳
            FrmTransferItem frmSelectTransferItem = new FrmTransferItem();
            frmSelectTransferItem.SaleOrderData = Serial.Copy(mainForm.OrderData) as SaleOrderData;
            // A cancelled dialog leaves both orders untouched and the form open.
            if (frmSelectTransferItem.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            List<SaleItemData> selectItemData = frmSelectTransferItem.SelectItemData;

            foreach (SaleItemData sitem in selectItemData)
            {
                // A moved item is identified by both ItemId and RowNo, so other lines with the
                // same item stay on the source order.
                fromOrder.ItemList.RemoveAll(r => r.ItemId == sitem.ItemId && r.RowNo == sitem.RowNo);

            }
            SaleOrderProxy saleOrderProxy = new SaleOrderProxy();
            SQLResult<SaleOrderData> updateResult = new SQLResult<SaleOrderData>();
            SaleOrderData toOrder = toDeskData.OrderData;
            // A free desk with no order gets a new order created with "TF" and filled with the
            // moved items. The desk is marked as master and set to UnPaidAttend. Any error stops
            // the transfer before anything is saved.
            if (toOrder == null && toDeskData.UseState == DeskState.Free)
            {
                updateResult = saleOrderProxy.CreateInitOrder(null, "TF");

                if (!string.IsNullOrEmpty(updateResult.ErrMessage))
                {
                    GLog.Instance.WriteLog(string.Format("SelectDeskList->1:[{0}]", updateResult.ErrMessage), GLogEnum.Error);
                    MessageBox.Show("SelectDeskList->1:" + updateResult.ErrMessage, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                toOrder = Serial.Copy(updateResult.Data) as SaleOrderData;
                toDeskData.IsMaster = "1";
                toOrder.AreaName = toDeskData.AreaName;
                toOrder.DeskId = toDeskData.DeskId;
                toOrder.FromType = OrderFromType.DeskTransferOrder;
                //直接就下单
                toOrder.State = OrderState.Attended;
                toOrder.AuxState.ModifyStatus = "add";
                toOrder.CreateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                toOrder.ConsumerCount = 1;
                toOrder.ItemList = selectItemData;
                toDeskData.OrderList = new List<SaleOrderData> { toOrder };
                toOrder.DeskList = new List<DeskData> { toDeskData };
                SQLResult<List<DeskData>> desk_result = new DeskProxy().UpdataState(toOrder.DeskList, DeskState.UnPaidAttend, DateTime.Now.ToShortDateString());
                if (!string.IsNullOrEmpty(desk_result.ErrMessage))
                {
                    GLog.Instance.WriteLog(string.Format("SelectDeskList->2:[{0}]", desk_result.ErrMessage), GLogEnum.Error);
                    MessageBox.Show("SelectDeskList->2:" + desk_result.ErrMessage, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;

                }
            }
            else
            {
                // An occupied desk with no loaded order cannot take items, and the user is told
                // so.
                if (toOrder == null)
                {
                    SysUIAssistor.ShowPromptWithOffset("该桌台当前无法转入！", "", 30, null, true);
                    return;
                }
                toOrder.AuxState.ModifyStatus = "update";
                toOrder.UpdateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                // On an existing order the moved items are appended to its current lines.
                toOrder.ItemList.AddRange(selectItemData);
            }
            // Every target line that matches a moved item on both ItemId and RowNo is marked
            // NotCookingFinish; the server call below then moves that state to Cooking.
            foreach (SaleItemData saleItem in toOrder.ItemList)
            {
                foreach (SaleItemData selectItem in selectItemData)
                {
                    if (saleItem.ItemId.Equals(selectItem.ItemId))
                    {
                        if (saleItem.RowNo.Equals(selectItem.RowNo))
                        {
                            saleItem.ProgressState = SaleItemProgressStatus.NotCookingFinish;
                        }
                    }
                }
            }
            //AOP 计算
            CalculateFace.Calculate(fromOrder, "add");
            CalculateFace.Calculate(toOrder, "add"); 
            // Saves the source and target orders together. On failure the error is shown and
            // kitchen printing is skipped.
            SQLResult<bool> addResult = saleOrderProxy.TransferDeskItem(fromOrder, toOrder);
            if (!string.IsNullOrEmpty(addResult.ErrMessage))
            {
                GLog.Instance.WriteLog(string.Format("SelectDeskList->3:[{0}]", addResult.ErrMessage), GLogEnum.Error);
                MessageBox.Show("SelectDeskList->3:" + addResult.ErrMessage, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // A kitchen print failure is only logged; the transfer still continues.
            try
            {
                new KitchenPrintProxy().KitPrint(toOrder, selectItemData, KitPrintType.AddKit, fromOrder.DeskData.DeskName);
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("厨打失败：{0}", ex), GLogEnum.Error);
            }
            // Moves the target order's NotCookingFinish lines to Cooking on the server. The loop
            // below mirrors that change on the local copy.
            SQLResult<SaleItemData> resultData = saleOrderProxy.UpdateItemListProgressState(toOrder.OrderNo, SaleItemProgressStatus.NotCookingFinish, SaleItemProgressStatus.Cooking);

            if (!string.IsNullOrEmpty(resultData.ErrMessage))
            {
                GLog.Instance.WriteLog(string.Format("SelectDeskList->4:[{0}]", resultData.ErrMessage), GLogEnum.Error);
                MessageBox.Show("SelectDeskList->4:" + resultData.ErrMessage, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            foreach (SaleItemData saleItem in toOrder.ItemList)
            {
                if (saleItem.ProgressState == SaleItemProgressStatus.NotCookingFinish)
                {
                    saleItem.ProgressState = SaleItemProgressStatus.Cooking;
                }
            }
            // Setting the form's DialogResult closes the modal dialog and reports OK to the
            // caller.
            mainForm.DialogResult = DialogResult.OK;
        }

        public void SelectData()
        {

            try
            {
                int pageIndex = m_pageData.PageIndex;
                // The same product as GetPageSize, for example 4 rows × 5 columns = 20 desks.
                int pageSize = this.RowCount * this.ColumnCount;

                #region 本地查询参数构造

                DeskQuery _query = new DeskQuery();
                _query.Action = "state-desks";
                _query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                _query.AreaId = m_aredId;
                _query.IsAttachOrder = "1";
                _query.IsAttachSubcrible = "1";
                // An empty Timetype falls back to the current meal period, and an empty DateNow to
                // today, so the default query shows live state.
                _query.Timetype = string.IsNullOrEmpty(Timetype) ? (TimeType)int.Parse( mealTimeModel.GetMealTimeTypeByNow()) : (TimeType)int.Parse(Timetype);
                _query.Subdate = string.IsNullOrEmpty(dateNow) ? DateTime.Now.ToString("yyyy/MM/dd") : dateNow;
                //修改台位查询条件
                if (BeforeLoadDesk != null)
                {
                    BeforeLoadDesk(this, mainForm.Action,_query);
                }
                // On an error the message is shown and m_pageData keeps the previous page.
                // Exceptions, including parse failures above, end in the catch below.
                PaginationResult<List<DeskData>> result = deskProxy.SelectPage(_query, pageIndex, pageSize, true);

                if (!string.IsNullOrEmpty(result.ErrMessage))
                {
                    GLog.Instance.WriteLog(string.Format("SelectDeskList->5:[{0}]", result.ErrMessage), GLogEnum.Error);
                    MessageBox.Show("SelectDeskList->5:" + result.ErrMessage, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // Filtering happens after paging, so a page can show fewer tiles than pageSize
                // while RecNum still counts the unfiltered rows.
                result.Data = DispatchAction(result.Data, _query);
                m_pageData = result;
                ShowData();
                #endregion
            }
            catch (Exception err)
            {
                GLog.Instance.WriteLog(string.Format("SelectDeskList->6:[{0}]", err.Message), GLogEnum.Error);
                MessageBox.Show("SelectDeskList->6:" + err.Message, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private List<DeskData> DispatchAction(List<DeskData> _deskList, DeskQuery query)
        {
            string action = mainForm.Action;
            switch (action)
            {
                case "transfer-item":

                    #region 过滤出当前订单的数据

                    // Removes at most one desk: the first whose single order is the one the items
                    // are leaving, so a desk cannot receive items from itself.
                    int len = _deskList.Count;
                    for (int i = 0; i < len; i++)
                    {
                        DeskData d = _deskList[i];
                        if (d.OrderList.Count == 1 && d.OrderData.OrderNo == mainForm.RemoveOrderNoWhenSelected)
                        {
                            _deskList.RemoveAt(i);
                            break;
                        }
                    }

                    #endregion

                    break;
                // Looks up the desk named by query.RemoveId. If it is a master with children, the
                // list keeps only unmerged desks and that master's own children.
                case "open-desk":
                    DeskQuery _query = new DeskQuery();
                    _query.DeskId = query.RemoveId;
                    _query.Action = "state-desks";
                    _query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                    _query.AreaId = m_aredId;
                    PaginationResult<List<DeskData>> result = deskProxy.SelectPage(_query, 0, 1, true);

                    if (result.Data.Count > 0 && result.Data[0] != null)
                    {
                        DeskData _desk = result.Data[0];
                        if (_desk.IsExistChildDesk)
                        {
                            _deskList = _deskList.Where(f => (f.MasterDesk == null && f.IsExistChildDesk == false) || (f.MasterDesk != null && f.MasterDesk.DeskId == _desk.DeskId)).ToList();
                        }
                    }
                    break;
                case "change_deskSub":
                    #region 过滤掉 开台或者预约中的数据

                    // Keeps only desks that read as Free after ChangeStateBySub. The index steps
                    // back after each removal so the element that shifted into the slot is still
                    // checked.
                    for (int i = 0; i < _deskList.Count; i++)
                    {
                        DeskData d = _deskList[i];
                        if (ChangeStateBySub(d.UseState) != DeskState.Free)
                        {
                            _deskList.Remove(d);
                            i--;
                        }
                    }

                    #endregion

                    break;

            }

            #region 过滤掉是子台的数据

            // Runs for every action and drops any desk that carries DeskSubdata, stepping back the
            // index after each removal as above.
            for (int i = 0; i < _deskList.Count; i++)
            {
                DeskData d = _deskList[i];
                if (d.DeskSubdata != null)
                {
                    _deskList.Remove(d);
                    i--;
                }
            }

            #endregion
            return _deskList;
        }

        private DeskState ChangeStateBySub(DeskState state)
        {
            // Both values unset means the live view, so the stored state is returned as it is.
            if (DateNow == null && Timetype == null)
            {
                return state;
            }
            else if (DateNow != DateTime.Now.ToString("yyyy/MM/dd"))
            {
                // Any date other than today, including a null DateNow when Timetype is set, reads
                // as Free.
                return DeskState.Free;
            }
            else if (Int32.Parse(Timetype) > Int32.Parse(mealTimeModel.GetMealTimeTypeByNow()))
            {
                // A later meal period today also reads as Free. Example: Timetype "3" while the
                // current period is "2" gives Free; "2" against "2" returns the stored state.
                return DeskState.Free;
            }
            else
            {
                return state;
            }
        }

        public SQLResult<List<DeskData>> SelectResult(String _ids)
        {
            SQLResult<List<DeskData>> result = new SQLResult<List<DeskData>>();
            try
            {
                // Fetches the listed desks with their orders attached. _ids is passed through as
                // the DeskIds filter unchanged.
                DeskQuery _query = new DeskQuery();
                _query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                _query.DeskIds = _ids;
                _query.IsAttachOrder = "1";
                result = deskProxy.Select(_query);
                if (!string.IsNullOrEmpty(result.ErrMessage))
                {
                    GLog.Instance.WriteLog(string.Format("SelectDeskList->7:[{0}]", result.ErrMessage), GLogEnum.Error);
                    MessageBox.Show("SelectDeskList->7:" + result.ErrMessage, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // A reported error returns null, while an exception returns the empty result
                    // created above, so callers must handle both cases.
                    return null;
                }
            }
            catch (Exception err)
            {
                GLog.Instance.WriteLog(string.Format("SelectDeskList->8:[{0}]", err.Message), GLogEnum.Error);
                MessageBox.Show("SelectDeskList->8:" + err.Message, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return result;
        }
        #endregion
    }
}
