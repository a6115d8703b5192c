/*
 * Shows the refund-reason notes for the operator's tenant and branch as a paged grid of touch
 * tiles. The user can toggle several tiles as selected, and each tap is reported to the host.
 * ShowData fetches the notes, sorts them by Sort descending and preselects those whose text
 * appears in HistoryNoteSelect; InitdgRechargeData and ShowPageData then cut out the first page.
 * Each page can carry "<" and ">" navigation entries, marked by the Ids -99 and -100. InitdgNotes
 * builds the grid once in OnLoad, and its drawing callback GetCellItemContent colors tiles from
 * the shared selection list, so the click handler ends with a Refresh.
 */
using Microsoft.Common;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Default.DataGrid;
using Microsoft.WinControls.Default.ListView;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Refund;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Refund;
using Evmetor.Client.WinApps.POS.SysBase.ComDialogs;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Forms;

namespace Evmetor.Client.WinApps.POS.SysBase.Child.Refund
{
    public class RefundDescriptionNote : UserControl
    {
        private FrmRefundDescription frm;
        /// <summary>
        /// The owning form is kept because ShowData reads its txtDescription box and may clear it.
        /// </summary>
        public RefundDescriptionNote(FrmRefundDescription _frm)
        {
            InitializeComponent();
            this.frm = _frm;
        }

        #region 常量

        /// <summary>
        /// Tiles per grid row; also the column count handed to SetListViewSource and a factor in
        /// PageSize.
        /// </summary>
        private int m_dgRefundNoteColumnCount = 4;

        /// <summary>
        /// Pixel height of one tile row; it sets the row template height and is the divisor in
        /// RowCount.
        /// </summary>
        private int m_dgRefundNoteCellHeight = 75;

        #endregion

        #region 变量

        /// <summary>
        /// PageIndex starts at 0, so ShowPageData returns without doing anything until
        /// InitdgRechargeData has set it to 1 and fixed PageSize.
        /// </summary>
        PaginationResult<List<RefundNoteData>> m_pageData = new PaginationResult<List<RefundNoteData>>() { PageIndex = 0 };
        RefundNoteProxy m_refundNoteProxy = new RefundNoteProxy();
        /// <summary>
        /// Full sorted list from the last ShowData; null after a query that returned no rows.
        /// </summary>
        public List<RefundNoteData> m_memberApplyDataList;
        /// <summary>
        /// Copy of the current page slice plus any navigation entries; this is the list the grid is
        /// bound to.
        /// </summary>
        private List<RefundNoteData> m_memberApplyDataListCopy;
        private MemberData m_merberInfo;
        /// <summary>
        /// 获取或设置 选择结果
        /// </summary>
        private List<RefundNoteData> m_selectMemberApplyData = new List<RefundNoteData>();

        /// <summary>
        /// Reason texts to preselect, matched by exact equality with RefundReason; ignored when
        /// null or empty.
        /// </summary>
        public List<string> HistoryNoteSelect = new List<string>();
        #endregion
        #region 属性

        private int RowCount
        {
            // Whole rows that fit in the grid's current height, with a zero cell height treated as
            // 1 to avoid dividing by zero; at the designer height of 242 pixels this is 242 / 75 =
            // 3.
            get { return dgRefundNote.Height / (m_dgRefundNoteCellHeight == 0 ? 1 : m_dgRefundNoteCellHeight); }
        }

        private int PageSize
        {
            // Tiles visible at once: 3 rows by 4 columns gives 12, of which InitdgRechargeData
            // keeps two for the navigation entries.
            get { return RowCount * m_dgRefundNoteColumnCount; }
        }

        /// <summary>
        /// The tiles are colored from this same list. A deselecting click replaces it with a
        /// filtered copy, so a reference taken earlier from this getter stops tracking changes; it
        /// is also set to null when a query returns no rows.
        /// </summary>
        public List<RefundNoteData> CurSelectNote
        {
            get { return m_selectMemberApplyData; }
            set { m_selectMemberApplyData = value; }
        }

        /// <summary>
        /// Columns are built once in InitdgNotes during OnLoad. A value set after loading changes
        /// paging and the count passed to SetListViewSource, but not the columns that already
        /// exist.
        /// </summary>
        public int ColumnCount
        {
            get { return m_dgRefundNoteColumnCount; }
            set { m_dgRefundNoteColumnCount = value; }
        }

        #endregion

        #region 公开的方法

        /// <summary>
        /// 获取或设置 单元格点击后的事件
        /// </summary>
        public CustomDataGridViewCellMouseEventHandler AfterCellMouseDownClick;
        /// <summary>
        /// 显示数据
        /// </summary>
        public void ShowData()
        {
            RefundNoteQuery query = new RefundNoteQuery();
            query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            query.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
            query.Type = 0; //退款原因
            // The call is synchronous; a non-empty ErrMessage is shown to the user and leaves the
            // grid and the selection as they were.
            var res = m_refundNoteProxy.Select(query);
            if (!string.IsNullOrEmpty(res.ErrMessage))
            {
                SysUIAssistor.ShowErrorMessage(res.ErrMessage);
                return;
            }

            if (res.Data != null && res.Data.Count > 0)
            {
                // Highest Sort value first; this order decides which notes land on the first page.
                res.Data = res.Data.OrderByDescending(c => c.Sort).ToList();
                //计算默认选中
                if (res.Data != null && res.Data.Any() && HistoryNoteSelect != null && HistoryNoteSelect.Any())
                {
                    // The selection is rebuilt from the history only when the history is
                    // non-empty; otherwise the previous selection is kept.
                    m_selectMemberApplyData = new List<RefundNoteData>();
                    m_selectMemberApplyData.AddRange(res.Data.FindAll(c => HistoryNoteSelect.Contains(c.RefundReason)));
                    // When the form's description text equals a preselected reason, the box is
                    // emptied, leaving that reason represented only by its selected tile.
                    if (m_selectMemberApplyData != null && m_selectMemberApplyData.Any(c => c.RefundReason == frm.txtDescription.Text))
                    {
                        frm.txtDescription.Text = "";
                    }
                }

                // Page size is recomputed from the grid's height on every call, before the first
                // page is drawn.
                InitdgRechargeData(res.Data);
                ShowPageData();
            }
            else
            {
                // With no rows, the selection and the full list become null and the grid is bound
                // to an empty list, so no tiles show.
                CurSelectNote = null;
                m_memberApplyDataList = null;
                dgRefundNote.SetListViewSource(new List<RefundNoteData>(), m_dgRefundNoteColumnCount);
            }
            this.Show();
        }
        #endregion

        #region 内部的方法
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            InitFace();
        }

        #region 使用表格加载列表子项
        /// <summary>
        /// 列表按钮点击事件
        /// </summary>
        private void dg_buttonClick(DataGridViewCell _cell, Button _button, int _lastCurrentIndex)
        {
            // Only writes a user-operation log entry with the button's name and text; no paging or
            // selection happens here.
            GLog.Instance.WriteLog(string.Format("点击[{1}]按钮[{2}]:{0}", System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodInfo.GetCurrentMethod().Name, _button.Name, _button.Text), GLogEnum.UserOper);
        }


        /// <summary>
        /// 刷新单元格绘制
        /// </summary>
        private object GetCellItemContent(Graphics _g, DataGridViewColumn _column, DataGridViewCell _cell, RichLabelItem _item, object _rowData, object _cellData, object _defaultData, int _defaultRowCount, Rectangle _referBounds)
        {

            // The grid passes the bound RefundNoteData as _cellData; cells without one keep the
            // default content.
            object _value = _defaultData;
            var _userData = _cellData as RefundNoteData;
            string _strColValue = null;
            if (_defaultData != null) { _strColValue = _defaultData.ToString(); }

            if (_userData == null) { return _value; }



            // Dispatches on the item names created in InitdgNotesCellItems.
            switch (_item.Name)
            {
                case "RefundReason":
                    //功能按钮直接显示符号
                    if (_userData.Id == -99 || _userData.Id == -100)
                    {
                        _item.OffsetY = -17;
                        _value = _userData.RefundReason;
                    }
                    else
                    {
                        _value = _userData.RefundReason;
                        // Reasons over 14 characters become seven characters, a line break, the
                        // next five and an ellipsis, so ABCDEFGHIJKLMNOP turns into
                        // "ABCDEFG\nHIJKL...". Each branch sets OffsetY to shift the text
                        // vertically for its line count.
                        if (_userData.RefundReason.Length > 14)
                        {
                            _value = _userData.RefundReason.Substring(0, 7) + "\n" + _userData.RefundReason.Substring(7, 5) + "...";
                            _item.OffsetY = -13;
                        }
                        else if (_userData.RefundReason.Length > 7)
                        {
                            _value = _userData.RefundReason.Substring(0, 7) + "\n" + _userData.RefundReason.Substring(7, _userData.RefundReason.Length - 7);
                            _item.OffsetY = -5;
                        }
                        else
                        {
                            // Seven characters or fewer stay on one line.
                            _item.OffsetY = -17;
                            _value = _userData.RefundReason;
                        }
                    }
                    break;

                case "Tip":
                    //只有功能按钮才显示文字
                    if (_userData != null)
                    {
                        // Only navigation entries supply text here; other notes keep the default
                        // value.
                        if (_userData.Id == -99 || _userData.Id == -100)
                        {
                            _value = _userData.RefundReason;
                        }
                    }
                    else
                    {
                        _value = "null";
                    }
                    break;

                case "BottomBackground":
                    // Selection is decided by Id, so a tile is still highlighted after paging away
                    // and back. Normal and selected colors get the same value, so the grid's
                    // current-cell state does not change the tile's look.
                    if (m_selectMemberApplyData.Any(c => c.Id == _userData.Id))
                    {
                        //底色选中
                        _item.BackColor = _item.SelectedBackColor = Color.FromArgb(255, 195, 0);
                        _item.BorderColor = _item.SelectedBorderColor = Color.FromArgb(255, 195, 0);
                    }
                    else
                    {
                        _item.BackColor = _item.SelectedBackColor = Color.White;
                        _item.BorderColor = _item.SelectedBorderColor = Color.FromArgb(220, 220, 220);
                    }

                    // The background item returns only a space; its colors are the visible part.
                    _value = " ";
                    break;
            }

            return _value;
        }


        /// <summary>
        /// Registered in InitdgNotes but leaves formatting unchanged.
        /// </summary>
        private void dg_cellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
        }

        /// <summary>
        /// Returns the color the grid proposes, unchanged.
        /// </summary>
        private Color GetCellBorderColor(DataGridViewCell _cell, object _cellData, Color _color)
        {
            return _color;
        }

        /// <summary>
        /// 单元格点击事件
        /// </summary>
        private void dg_afterCellMouseDownClick(object sender, DataGridViewCellMouseEventArgs e, Button _button)
        {
            // The log entry names the sender control and its text, not the clicked note.
            GLog.Instance.WriteLog(string.Format("点击[{1}]按钮[{2}]:{0}", System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name, (sender as Control).Name, (sender as Control).Text), GLogEnum.UserOper);

            // Header positions with a negative index are ignored, as is a cell that holds no note.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }

            // The note is read from CurrentCell, not from the row and column indices in e.
            var _applyData = dgRefundNote.CurrentCell.Value as RefundNoteData;
            if (_applyData == null) { return; }

            // Navigation entries are recognized by their text, not their Id. ">" moves forward,
            // and ShowPageData clamps the index to the last page.
            if (_applyData.RefundReason == ">")
            {
                m_pageData.PageIndex += 1;
                ShowPageData();

            }
            else if (_applyData.RefundReason == "<")
            {
                // "<" never goes below page 1.
                m_pageData.PageIndex -= 1;
                if (m_pageData.PageIndex < 1)
                    m_pageData.PageIndex = 1;
                ShowPageData();
            }
            else if (!m_selectMemberApplyData.Any(c => c.Id == _applyData.Id))
            {
                m_selectMemberApplyData.Add(_applyData);
            }
            else
            {
                m_selectMemberApplyData = m_selectMemberApplyData.FindAll(c => c.Id != _applyData.Id);
            }
            // Redraws so that GetCellItemContent repaints the tile colors from the changed
            // selection.
            dgRefundNote.Refresh();

            // The host is notified after paging or toggling, for every click on a note cell,
            // including navigation tiles.
            if (AfterCellMouseDownClick != null)
            {
                AfterCellMouseDownClick(sender, e, _button);
            }
        }

        #endregion

        #region 刷新界面数据

        private void InitFace()
        {
            InitdgNotes();
        }

        /// <summary>
        /// 初始化 退款原因列表
        /// </summary>
        private void InitdgNotes()
        {
            int columnCount = m_dgRefundNoteColumnCount;
            var dg = dgRefundNote;
            // Existing columns and cross columns are cleared first, so the column loop below
            // starts from an empty grid.
            dg.Columns.Clear();
            dg.CrossColumns.Clear();
            dg.ViewMode = GridViewMode.ListView;
            dg.VirtualMode = true;

            #region 通用设置
            // With scrolling off, the "<" and ">" tiles are the only way to reach other pages.
            dg.ScrollBars = ScrollBars.None;
            dg.SuppressKeyPress = true;
            dg.IsRepairBorder = true;
            dg.RowHeadersVisible = false;
            dg.AutoGenerateColumns = false;
            dg.AllowUserToAddRows = false;
            dg.AllowUserToResizeColumns = false;
            dg.AllowUserToResizeRows = false;
            dg.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dg.MultiSelect = false;
            dg.HideSelection = false;
            dg.SelectionMode = DataGridViewSelectionMode.CellSelect;
            dg.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dg.IsDrawCellOutBorder = true;
            dg.ShowCellToolTips = false;

            //单元格默认样式
            dg.RowTemplate.Height = dg.ListViewItemParameters.Height = dg.MinRowHeight = m_dgRefundNoteCellHeight;
            dg.TextQuality = TextRenderingHint.SystemDefault;
            dg.Font = new Font("微软雅黑", 12);
            dg.BackgroundColor = Color.White;
            dg.CellBorderColor = Color.White;
            dg.CellBorderWidth = 0;
            dg.SelectedCellBorderColor = Color.White;
            dg.SelectedCellBorderWidth = 0;
            dg.IsIgnoreCurrentCellBackground = true;

            //列头
            dg.ColumnHeadersVisible = false;
            dg.ColumnHeadersHeight = 4;
            dg.ColumnHeaderRowCount = columnCount;
            dg.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dg.CellBorderStyle = DataGridViewCellBorderStyle.None;
            dg.ListViewItemParameters.Space = 5;//正常情况下的间隔
            dg.ListViewItemParameters.Radius = 8;//选中框的圆角
            dg.DisableForeColor = Color.Gray;
            dg.DisableBackColor = Color.White;
            dg.DisableBorderWidth = 5;//禁用单元格外框宽度(包含)   
            dg.DisableCircleScale = 8;//禁用时黑点的大小,请设定到8以上,请设定到单数
            dg.DisableFont = new Font("微软雅黑", 24, FontStyle.Bold);
            dg.IsRepairBorder = true;
            dg.RepairBottomLineColor = Color.Empty;
            dg.RepairBottomLineOffsetY = -43; //Line与离长度
            

            //绑定事件
            dg.BeforeButtonClick = dg_buttonClick;
            // These handlers are assigned, while CellFormatting and AfterCellMouseDownClick are
            // added with +=, so each call to InitdgNotes adds another subscription for those two.
            dg.GetCellItemContentHandler = GetCellItemContent;
            dg.CellFormatting += dg_cellFormatting;
            dg.GetCellBorderColorHandler = GetCellBorderColor;
            dg.AfterCellMouseDownClick += dg_afterCellMouseDownClick;

            // One rich-label column per tile position, bound by the names C0, C1 and so on; each
            // column gets the background and reason items.
            for (int i = 0; i < columnCount; i++)
            {
                DataGridViewRichLabelColumnEx column = new DataGridViewRichLabelColumnEx();
                column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                column.CellPadding = new Padding(3);
                column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                column.DataPropertyName = "C" + i.ToString();
                column.ReadOnly = true;
                dg.CrossColumns.Add(column);

                InitdgNotesCellItems(column);
            }

            // Runs only after all cross columns have been added.
            dg.CreateStyleColumns();
            #endregion
        }

        private void InitdgNotesCellItems(DataGridViewRichLabelColumnEx _col)
        {
            // Adds two items per column, the rounded tile background and the reason text drawn
            // over it; their Name values are the keys GetCellItemContent switches on.
            Color textColor = Color.FromArgb(40, 40, 40);

            RichLabelItem richLabelItem = null;

            #region 列表子项
            #region 底色
            richLabelItem = new RichLabelItem();
            richLabelItem.Name = "BottomBackground";
            richLabelItem.Dock = ContentItemDockStyle.Fill;
            richLabelItem.BorderColor = Color.FromArgb(220, 220, 220);
            richLabelItem.SelectedBorderColor = Color.FromArgb(255, 195, 0);
            richLabelItem.ForeColor = richLabelItem.SelectedForeColor = Color.FromArgb(100, 100, 100);
            richLabelItem.BackColor = Color.White;
            richLabelItem.SelectedBackColor = Color.Orange;
            // The tile is 16 pixels shorter than the row (75 - 16 = 59) and 20 narrower than one
            // column's share; at the designer width, 438 / 4 - 20 = 89.
            richLabelItem.Height = m_dgRefundNoteCellHeight - 16;
            richLabelItem.Width = dgRefundNote.Width / m_dgRefundNoteColumnCount - 20;
            richLabelItem.OffsetX = 0;
            richLabelItem.OffsetY = 0;
            richLabelItem.OffsetWidth = 0;
            richLabelItem.IsFillLine = true;
            richLabelItem.ArcArgs = new ArcArgsData() { LeftTop = 8, RightTop = 8, LeftBottom = 8, RightBottom = 8 };
            richLabelItem.IsDefaultContent = false;
            _col.Items.Add(richLabelItem);
            #endregion

            #region 退款原因
            richLabelItem = new RichLabelItem();
            richLabelItem.Name = "RefundReason";
            richLabelItem.Dock = ContentItemDockStyle.None;
            richLabelItem.Quality = TextRenderingHint.AntiAlias;
            richLabelItem.Font = new Font(dgRefundNote.Font.FontFamily, 12, FontStyle.Regular);
            richLabelItem.ForeColor = richLabelItem.SelectedForeColor = textColor;
            richLabelItem.IsFillLine = false;
            richLabelItem.OffsetX = 0;
            // Default vertical offset for one-line text; GetCellItemContent overrides it for each
            // note.
            richLabelItem.OffsetY = -17;
            richLabelItem.IsDefaultContent = false;
            richLabelItem.Width = 200;
            richLabelItem.Height = 60;
            richLabelItem.RightMargin = 5;
            richLabelItem.TextHorizontalAlign = TextHorizontalAlign.Left;
            _col.Items.Add(richLabelItem);
            #endregion
           
            #endregion
        }

        private void InitdgRechargeData(List<RefundNoteData> applyData)
        {
            // Stores the full list; the grid only ever shows slices of it.
            m_memberApplyDataList = applyData;
            // Two tiles per page are reserved for "<" and ">", so 12 visible tiles give a PageSize
            // of 10.
            m_pageData.PageSize = PageSize - 2;
            m_pageData.PageIndex = 1;
        }

        private void ShowPageData()
        {
            // Nothing is redrawn while there is no data, before InitdgRechargeData has run, or
            // while PageSize is 0.
            if (m_memberApplyDataList == null || m_memberApplyDataList.Count < 1 || m_pageData.PageIndex <= 0 || m_pageData.PageSize == 0)
                return;
            int _count = m_memberApplyDataList.Count;
            int _totalPage;
            // Exactly PageSize + 2 notes fill the whole grid, so they form one page without
            // navigation tiles.
            if (m_pageData.PageSize + 2 == _count)
            {
                _totalPage = 1;
            }
            else
            {
                // Otherwise the page count is ceil(count / PageSize); 25 notes with PageSize 10
                // give 3.
                _totalPage = Convert.ToInt32(Math.Ceiling(_count / Convert.ToDecimal(m_pageData.PageSize)));
            }
            if (m_pageData.PageIndex > _totalPage)
                m_pageData.PageIndex = _totalPage;

            int _beginOrder, _endOrder;
            if (_totalPage == 1 && m_pageData.PageSize + 2 == _count)
            {
                _beginOrder = 1;
                _endOrder = m_pageData.PageSize + 2;
            }
            else
            {
                // Positions are 1-based. Page 1 has no "<" tile and shows PageSize + 1 notes, and
                // later pages show PageSize notes each. With PageSize 10, page 1 covers 1-11, page
                // 2 covers 12-21 and page 3 starts at 22.
                _beginOrder = (m_pageData.PageIndex - 1) * m_pageData.PageSize + 2;
                if (m_pageData.PageIndex == 1)
                {
                    _beginOrder = 1;
                }
                _endOrder = _beginOrder + m_pageData.PageSize - 1;
                if (1 == m_pageData.PageIndex)
                {
                    _endOrder++;
                }
                // The last page is cut at the end of the list; page 3 of 25 notes covers 22-25.
                if (_endOrder > _count)
                {
                    _endOrder = _count;
                }
            }

            // GetRange turns the 1-based positions into a 0-based start and a count; the slice
            // goes through Serial.Copy before navigation entries are appended.
            m_memberApplyDataListCopy = Serial.Copy(m_memberApplyDataList.GetRange(_beginOrder - 1, _endOrder - _beginOrder + 1)) as List<RefundNoteData>;
            if (m_pageData.PageIndex > 1)
            {
                m_memberApplyDataListCopy.Add(new RefundNoteData() { RefundReason = "<", Id = -99 });
            }

            // ">" appears only while notes remain after this page.
            if (_count > _endOrder)
            {
                m_memberApplyDataListCopy.Add(new RefundNoteData() { RefundReason = ">", Id = -100 });
            }
            // Replaces the grid's source, laying the tiles across m_dgRefundNoteColumnCount
            // columns.
            dgRefundNote.SetListViewSource(m_memberApplyDataListCopy, m_dgRefundNoteColumnCount);

        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            Microsoft.WinControls.Default.DataGrid.GridListViewItemParameters gridListViewItemParameters1 = new Microsoft.WinControls.Default.DataGrid.GridListViewItemParameters();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            Microsoft.WinControls.Common.ListTreeViewConfig listTreeViewConfig1 = new Microsoft.WinControls.Common.ListTreeViewConfig();
            Microsoft.WinControls.Common.MarkSign markSign1 = new Microsoft.WinControls.Common.MarkSign();
            RefundNotes = new Panel();
            dgRefundNote = new DataGridViewEx();
            RefundNotes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dgRefundNote)).BeginInit();
            SuspendLayout();
            // 
            // RefundNotes
            // 
            RefundNotes.Controls.Add(dgRefundNote);
            RefundNotes.Dock = DockStyle.Fill;
            RefundNotes.Location = new Point(0, 0);
            RefundNotes.Name = "RefundNotes";
            RefundNotes.Size = new Size(438, 242);
            RefundNotes.TabIndex = 215;
            // 
            // dgRefundNote
            // 
            dgRefundNote.AllowUserToAddRows = false;
            dgRefundNote.AllowUserToResizeColumns = false;
            dgRefundNote.AllowUserToResizeRows = false;
            dgRefundNote.BackgroundColor = Color.White;
            dgRefundNote.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dgRefundNote.CellBackColor = Color.Empty;
            dgRefundNote.CellBorderColor = Color.Silver;
            dgRefundNote.CellBorderIndent = 0;
            dgRefundNote.CellBorderPattern = null;
            dgRefundNote.CellBorderStyle = DataGridViewCellBorderStyle.None;
            dgRefundNote.CellBorderWidth = 1;
            dgRefundNote.CellOffsetHeight = 0;
            dgRefundNote.CheckColumnName = null;
            dgRefundNote.ClickSpeedSpan = 0;
            dgRefundNote.ColumnHeaderRowCount = 1;
            dgRefundNote.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dgRefundNote.ColumnHeadersHeight = 40;
            dgRefundNote.ColumnHeadersVisible = false;
            dgRefundNote.CurrentRowOffsetHeight = 0;
            dgRefundNote.CurrentRowOffsetHeightVisible = true;
            dgRefundNote.CustomCellBorderVisible = true;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Window;
            dataGridViewCellStyle1.Font = new Font("宋体", 9F);
            dataGridViewCellStyle1.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = Color.FromArgb(192, 192, 255);
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            dgRefundNote.DefaultCellStyle = dataGridViewCellStyle1;
            dgRefundNote.DisableBackColor = Color.WhiteSmoke;
            dgRefundNote.DisableBorderWidth = 5;
            dgRefundNote.DisableCircleScale = 6;
            dgRefundNote.DisableFont = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            dgRefundNote.DisableForeColor = Color.FromArgb(150, 150, 150, 150);
            dgRefundNote.DisableMode = CellDisableMode.None;
            dgRefundNote.Dock = DockStyle.Fill;
            dgRefundNote.GridColor = Color.Silver;
            dgRefundNote.HeaderBackgroundImage = null;
            dgRefundNote.HeaderHorizontalBorderColor = Color.Silver;
            dgRefundNote.HeaderVerticalBorderColor = Color.Silver;
            dgRefundNote.HideSelection = false;
            dgRefundNote.IgnoreCustomDraw = false;
            dgRefundNote.IsApplyCustomMutilSelect = false;
            dgRefundNote.IsChangeCursorWhenMouseMove = true;
            dgRefundNote.IsDefaultCell = true;
            dgRefundNote.IsDrawCellOutBorder = false;
            dgRefundNote.IsIgnoreCurrentCellBackground = false;
            dgRefundNote.IsIgnoreEc = false;
            dgRefundNote.IsIgnoreHalfRow = false;
            dgRefundNote.IsRefreshVisibleRangeWhenEc = true;
            dgRefundNote.IsRepairBorder = false;
            dgRefundNote.IsSetFocusWhenClick = true;
            dgRefundNote.IsSuspending = false;
            gridListViewItemParameters1.Height = 150;
            gridListViewItemParameters1.Radius = 0;
            gridListViewItemParameters1.Space = 0;
            gridListViewItemParameters1.Width = 400;
            dgRefundNote.ListViewItemParameters = gridListViewItemParameters1;
            dgRefundNote.Location = new Point(0, 0);
            dgRefundNote.Margin = new Padding(0, 3, 0, 0);
            dgRefundNote.MinRowHeight = 0;
            dgRefundNote.MultiSelect = false;
            dgRefundNote.Name = "dgRefundNote";
            dgRefundNote.PrimaryKeyField = null;
            dgRefundNote.ReadOnly = true;
            dgRefundNote.RepairBottomLineColor = Color.Empty;
            dgRefundNote.RepairBottomLineOffsetY = -25;
            dgRefundNote.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle2.BackColor = Color.White;
            dataGridViewCellStyle2.ForeColor = Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = Color.White;
            dataGridViewCellStyle2.SelectionForeColor = Color.Black;
            dgRefundNote.RowsDefaultCellStyle = dataGridViewCellStyle2;
            dgRefundNote.RowStateIconFieldName = null;
            dgRefundNote.RowStateIconList = null;
            dgRefundNote.RowStateIconOffsetX = 0;
            dgRefundNote.RowStateIconOffsetY = 0;
            dgRefundNote.RowTemplate.Height = 40;
            dgRefundNote.SelectedCellBorderColor = Color.Empty;
            dgRefundNote.SelectedCellBorderWidth = 1;
            dgRefundNote.SelectionMode = DataGridViewSelectionMode.CellSelect;
            dgRefundNote.Size = new Size(438, 242);
            dgRefundNote.SuppressKeyPress = false;
            dgRefundNote.SuspendFirstVisibleIndex = 0;
            dgRefundNote.TabIndex = 8;
            dgRefundNote.TextQuality = TextRenderingHint.SystemDefault;
            listTreeViewConfig1.ChildListName = null;
            listTreeViewConfig1.CollapsedValue = null;
            listTreeViewConfig1.EcIconPropertyName = null;
            listTreeViewConfig1.ExpandedValue = null;
            listTreeViewConfig1.Indent = 12;
            markSign1.FillColor = Color.FromArgb(10, 10, 10);
            markSign1.OffstX = 14;
            markSign1.OffstY = 3;
            markSign1.Size = new Size(9, 9);
            markSign1.Type = Microsoft.WinControls.Common.MarkSignType.Tip;
            listTreeViewConfig1.MarkSign = markSign1;
            listTreeViewConfig1.ParentPropertyName = null;
            listTreeViewConfig1.RowSpanPropertyName = null;
            listTreeViewConfig1.StatusPropertyName = null;
            dgRefundNote.TreeConfig = listTreeViewConfig1;
            dgRefundNote.ViewMode = GridViewMode.Table;
            dgRefundNote.VirtualMode = true;
            // 
            // RefundDescriptionNote
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(RefundNotes);
            Name = "RefundDescriptionNote";
            Size = new System.Drawing.Size(438, 242);
            RefundNotes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(dgRefundNote)).EndInit();
            ResumeLayout(false);
        }

        #endregion
        private System.Windows.Forms.Panel RefundNotes;
        private DataGridViewEx dgRefundNote;
        private System.ComponentModel.IContainer components;
        #endregion
    }
}
