/*
 * A flow-layout panel that builds one CheckBoxEx per record of a bound DataTable or object list,
 * copies its item, selected and hover styling onto each box, and reads or writes checked state
 * against the bound data through the status, value and disabled member names. Create rebuilds the
 * children from DataSource. The chk_checked handler then enforces single selection when asked,
 * writes the status value back into the record and raises AfterChecked. The shared IsProcessing
 * flag makes that handler return at once while the control itself changes Checked: during
 * building, clearing and bulk status loading. A prompt label appears when no items exist, and
 * dragging the panel's own surface can move its top-level form.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Text;
using Microsoft.WinControls.Default.CheckBoxList;
using System.Web;
using Microsoft.WinControls.Common;
using Microsoft.Common;
using Microsoft.WinControls.Default;
using Microsoft.WinControls.Default.DataGrid;


namespace Microsoft.WinControls.Default.CheckBoxList
{
    /// <summary>
    /// CheckBox列表
    /// </summary>
    [Designer(typeof(CheckBoxListExDesigner))]
    public partial class CheckBoxListEx : FlowLayoutPanel
    {
        #region 属性
        /// <summary>
        /// Copied onto each item as IsFullBounds when it is built, so a change reaches only items
        /// built by the next Create.
        /// </summary>
        private bool m_isFullBounds = true;//是满框渲染还是下端渲染
        /// <summary>
        /// Press position in panel coordinates. Point.Empty means no drag is in progress, which
        /// OnMouseUp restores.
        /// </summary>
        private Point m_initPoint = new Point();
        /// <summary>
        /// Raised by chk_checked with the changed box as sender, after its status has been written
        /// back. It is not raised for changes made while IsProcessing is set.
        /// </summary>
        public EventHandler AfterChecked = null;
        /// <summary>
        /// Raised from each item's Click with the item as sender.
        /// </summary>
        public EventHandler ItemClick = null;
        /// <summary>
        /// Handed to every item in CreateCheckBox. The panel itself never invokes it.
        /// </summary>
        public HotAreaClickHandler AreaClick;
        /// <summary>
        /// 样式
        /// </summary>
        private Microsoft.WinControls.Default.CheckBoxList.CheckBoxCustomStyle m_itemStyle = Microsoft.WinControls.Default.CheckBoxList.CheckBoxCustomStyle.System;
        /// <summary>
        /// 对齐方式
        /// </summary>
        private System.Windows.Forms.HorizontalAlignment m_align = HorizontalAlignment.Left;
        /// <summary>
        /// 文字呈现区别
        /// </summary>
        private System.Drawing.Text.TextRenderingHint m_textQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;


        /// <summary>
        /// 曲线锚点位置
        /// </summary>
        private System.Windows.Forms.AnchorStyles m_itemArcAnchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom;
        /// <summary>
        /// 曲线的半径
        /// </summary>
        private int m_itemRadius = 8;
        /// <summary>
        /// 正常项边距
        /// </summary>
        private System.Windows.Forms.Padding m_itemMargin = new Padding(1);
        /// <summary>
        /// 正常项内部填充大小
        /// </summary>
        private System.Windows.Forms.Padding m_itemPadding = new Padding(0);
        /// <summary>
        /// 正常项单项宽度
        /// </summary>
        private int m_itemWidth = 0;
        /// <summary>
        /// 正常项单项高度
        /// </summary>
        private int m_itemHeight = 0;
        /// <summary>
        /// 正常项偏移量
        /// </summary>
        private int m_itemOffsetWidth = 0;
        /// <summary>
        /// 正常项边框颜色
        /// </summary>
        private System.Drawing.Color m_itemBorderColor = System.Drawing.Color.Empty;
        /// <summary>
        /// 正常项渲染颜色
        /// </summary>
        private System.Drawing.Color m_itemForeColor = SystemColors.ControlText;
        /// <summary>
        /// 正常项背景颜色
        /// </summary>
        private System.Drawing.Color m_itemBackColor = SystemColors.Control;


        /// <summary>
        /// 选中样式
        /// </summary>
        private Microsoft.WinControls.Default.CheckBoxList.SelectedStyle m_selectedStyle = SelectedStyle.Default;
        /// <summary>
        /// 选中时底部线条宽度
        /// </summary>
        private int m_selectedBottomLineWidth = 3;
        /// <summary>
        /// 选中时底部线条偏移高度
        /// </summary>
        private int m_selectedBottomLineOffsetY = 0;
        /// <summary>
        /// 选中时边框颜色
        /// </summary>
        private System.Drawing.Color m_selectedBorderColor = Color.Empty;
        /// <summary>
        /// 选中时渲染颜色
        /// </summary>
        private System.Drawing.Color m_selectedForeColor = SystemColors.ControlText;
        /// <summary>
        /// 选中时背景颜色
        /// </summary>
        private System.Drawing.Color m_selectedBackColor = SystemColors.Control;


        /// <summary>
        /// 悬停时渲染颜色
        /// </summary>
        private System.Drawing.Color m_mouseOverForeColor = SystemColors.ControlText;
        /// <summary>
        /// 悬停时背景颜色
        /// </summary>
        private System.Drawing.Color m_mouseOverBackColor = SystemColors.Control;

        /// <summary>
        /// 选项图标背景色
        /// </summary>
        private System.Drawing.Color m_itemBoxBackColor = System.Drawing.Color.Empty;
        /// <summary>
        /// 光标
        /// </summary>
        private System.Windows.Forms.Cursor m_itemCursor = System.Windows.Forms.Cursors.Default;


        /// <summary>
        /// 富文本列表
        /// </summary>
        private List<RichLabelItem> m_richItems = new List<RichLabelItem>();



        /// <summary>
        /// 是否只可以选择一个
        /// </summary>
        private bool m_isOnlySelectOne = false;


        /// <summary>
        /// 节点列表
        /// </summary>
        private List<CheckBoxEx> m_items = new List<CheckBoxEx>();
        /// <summary>
        /// When true, holding a mouse button on the panel's own area and moving drags the top-level
        /// form by the pointer's offset from the press point.
        /// </summary>
        public bool IsCanMoveParent { get; set; }
        /// <summary>
        /// 父窗口主对象
        /// </summary>
        protected Form ParentForm
        {
            get
            {
                // Resolved on every read rather than cached.
                return UIAssistor.GetTopForm(this);
            }
        }

        /// <summary>
        /// When set, CreateEmptyPromptText takes the prompt's fore colour and the panel's back
        /// colour from its disabled colours.
        /// </summary>
        private DataGridViewEx GridView { get; set; }


        /// <summary>
        /// 选项是否处理中
        /// </summary>
        private bool m_isProcessing = false;
        /// <summary>
        /// 正常背景色
        /// </summary>
        private System.Drawing.Color m_normalBackColor = System.Drawing.Color.Empty;
        /// <summary>
        /// 行中，栏位数
        /// </summary>
        private int m_lineItemCount = 0;
        #endregion

        #region 构造函数

        public CheckBoxListEx()
        {
            InitializeComponent();
            // m_items is still empty here, so the prompt label is added at once. Create disposes
            // it when it rebuilds the children.
            this.CreateEmptyPromptText();
        }
        #endregion

        /// <summary>
        /// 是满框渲染还是下端渲染
        /// </summary>
        public bool IsFullBounds
        {
            get { return m_isFullBounds; }
            set { m_isFullBounds = value; }
        }

        #region  内部控件的显示场景
        /// <summary>
        /// Passed unchanged to each item in CreateCheckBox.
        /// </summary>
        internal System.Windows.Forms.Control DisplayContainer { get; set; }
        #endregion

        #region 生成元素
        public Microsoft.WinControls.Default.CheckBoxList.CheckBoxCustomStyle ItemStyle
        {
            // This and the item style properties below only store the value. Items read it when
            // Create builds them, through SetItemFace or CreateCheckBox, so Create must run again
            // before a change shows on existing items.
            get { return m_itemStyle; }
            set { m_itemStyle = value; }
        }

        public System.Windows.Forms.HorizontalAlignment Align
        {
            get { return m_align; }
            set { m_align = value; }
        }
        
        /// <summary>
        /// Copied to each item's TextOffsetY at build time.
        /// </summary>
        public int TextOffsetY { get; set; }
        public System.Drawing.Text.TextRenderingHint TextQuality
        {
            get { return m_textQuality; }
            set { m_textQuality = value; }
        }

        
        public System.Windows.Forms.AnchorStyles ItemArcAnchor
        {
            // Becomes each item's ArcAnchor in SetItemFace.
            get { return m_itemArcAnchor; }
            set { m_itemArcAnchor = value; }
        }

        public int ItemRadius
        {
            // Becomes each item's Radius in SetItemFace.
            get { return m_itemRadius; }
            set { m_itemRadius = value; }
        }

        
        /// <summary>
        /// 项的外间距
        /// </summary>
        public Padding ItemMargin
        {
            get { return m_itemMargin; }
            set { m_itemMargin = value; }
        }

        /// <summary>
        /// 项的内部填充大小
        /// </summary>
        public Padding ItemPadding
        {
            get { return m_itemPadding; }
            set { m_itemPadding = value; }
        }
        /// <summary>
        /// 项的宽度
        /// </summary>
        public int ItemWidth
        {
            // Zero means each item measures its own width through GetAutoWidth. When ItemHeight is
            // also zero, SetItemFace turns on AutoSize and no width is applied at all.
            get { return m_itemWidth; }
            set { m_itemWidth = value; }
        }
        /// <summary>
        /// 高度
        /// </summary>
        public int ItemHeight
        {
            // Zero means each item's height comes from its GetAutoHeight. In vertical mode this
            // also decides the height of the wrapping panel.
            get { return m_itemHeight; }
            set { m_itemHeight = value; }
        }
        /// <summary>
        /// 偏移宽度
        /// </summary>
        public int ItemOffsetWidth
        {
            // Copied to each item's OffsetWidth.
            get { return m_itemOffsetWidth; }
            set { m_itemOffsetWidth = value; }
        }
        /// <summary>
        /// 光标样式
        /// </summary>
        public System.Windows.Forms.Cursor ItemCursor
        {
            // Applied as each item's Cursor.
            get { return m_itemCursor; }
            set { m_itemCursor = value; }
        }

        /// <summary>
        /// 项目边框颜色
        /// </summary>
        public System.Drawing.Color ItemBorderColor
        {
            get { return m_itemBorderColor; }
            set { m_itemBorderColor = value; }
        }

        /// <summary>
        /// 项渲染前景色
        /// </summary>
        public System.Drawing.Color ItemForeColor
        {
            get { return m_itemForeColor; }
            set { m_itemForeColor = value; }
        }

        /// <summary>
        /// 项渲染背景色
        /// </summary>
        public System.Drawing.Color ItemBackColor
        {
            // Used both as the item's BackColor in CreateCheckBox and as its ItemBackColor in
            // SetItemFace.
            get { return m_itemBackColor; }
            set { m_itemBackColor = value; }
        }

        /// <summary>
        /// 选项图标背景色的列名
        /// </summary>
        public string ItemCheckBoxBackColorMember { get; set; }
        #endregion

        #region 选中样式设置
        public Microsoft.WinControls.Default.CheckBoxList.SelectedStyle SelectedStyle
        {
            // This and the selected-state values below are copied onto every item in SetItemFace.
            get { return m_selectedStyle; }
            set { m_selectedStyle = value; }
        }

        public int SelectedBottomLineWidth
        {
            get { return m_selectedBottomLineWidth; }
            set { m_selectedBottomLineWidth = value; }
        }

        public int SelectedBottomLineOffsetY
        {
            get { return m_selectedBottomLineOffsetY; }
            set { m_selectedBottomLineOffsetY = value; }
        }
        /// <summary>
        /// 选中项的Font
        /// </summary>
        public Font SelectedFont { get; set; }
        /// <summary>
        /// 选中项边框颜色
        /// </summary>
        public System.Drawing.Color SelectedBorderColor
        {
            get { return m_selectedBorderColor; }
            set { m_selectedBorderColor = value; }
        }

        /// <summary>
        /// 选中项渲染前景色
        /// </summary>
        public Color SelectedForeColor
        {
            get { return m_selectedForeColor; }
            set { m_selectedForeColor = value; }
        }

        /// <summary>
        /// 选中项渲染背景色
        /// </summary>
        public Color SelectedBackColor
        {
            get { return m_selectedBackColor; }
            set { m_selectedBackColor = value; }
        }
        #endregion


        #region 悬停样式设置

        /// <summary>
        /// 项渲染前景色
        /// </summary>
        public Color MouseOverForeColor
        {
            // Hover colours are assigned to each item twice, in SetItemFace and again in
            // CreateCheckBox. Both read the same fields, so the result is the same.
            get { return m_mouseOverForeColor; }
            set { m_mouseOverForeColor = value; }
        }

        /// <summary>
        /// 项渲染背景色
        /// </summary>
        public Color MouseOverBackColor
        {
            get { return m_mouseOverBackColor; }
            set { m_mouseOverBackColor = value; }
        }
        #endregion

        #region 绑定规则
        /// <summary>
        /// Member or column whose value becomes an item's text. Create shows only the prompt label
        /// when this is empty.
        /// </summary>
        public string DisplayMember { get; set; }

        /// <summary>
        /// Member that identifies an item. GetValue, the SetStauts overloads, SaveStatus and
        /// SetItemEnabled look it up. When it is empty, GetValue returns an empty string, and
        /// SetStauts(string) unchecks everything and stops.
        /// </summary>
        public string ValueMember { get; set; }

        /// <summary>
        /// Member holding each record's checked state. On build, an item is checked when the
        /// value's string equals StatusTrueValue, and chk_checked and ClearAllChecked write
        /// StatusTrueValue or StatusFalseValue back into it.
        /// </summary>
        public string StatusMember { get; set; }
        /// <summary>
        /// Create replaces a null value with a default before building.
        /// </summary>
        public string StatusTrueValue { get; set; }
        public string StatusFalseValue { get; set; }



        /// <summary>
        /// When both DisabledMember and DisabledValue are non-empty, any record whose member value
        /// equals DisabledValue is built as a disabled box.
        /// </summary>
        public string DisabledMember { get; set; }
        public string DisabledValue { get; set; }
        /// <summary>
        /// Create treats an object whose runtime type name is DataTable as a table. Anything else
        /// goes through Entity.ConvertObjectToList.
        /// </summary>
        [Browsable(false)]
        public Object DataSource { get; set; }
        /// <summary>
        /// 排序方式
        /// </summary>
        public ArrangeMode ArrangeMode { get; set; }
        /// <summary>
        /// 是否只可以选择一个
        /// </summary>
        public bool IsOnlySelectOne
        {
            // When true, chk_checked clears every other box on each change.
            get { return m_isOnlySelectOne; }
            set { m_isOnlySelectOne = value; }
        }
        /// <summary>
        /// 忽略选中状态（此参数会让多选数据不渲染，让其处于始终不渲染的效果）
        /// </summary>
        public bool IsIgnoreChecked { get; set; }
        /// <summary>
        /// 是否运行删除当前选中的项
        /// </summary>
        public bool IsAllowEmpty { get; set; }
        #endregion

        #region 富文本列表
        /// <summary>
        /// 富文本列表
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public List<RichLabelItem> RichItems
        {
            get
            {
                // A null assignment is replaced on the next read, so readers never get null.
                if (m_richItems == null)
                {
                    m_richItems = new List<RichLabelItem>();
                }
                // The same list instance is handed to every item in SetItemFace, so adding to it
                // affects all items at once.
                return m_richItems;
            }
            set
            {
                m_richItems = value;
            }
        }
        #endregion

        #region 节点列表
        /// <summary>
        /// 节点列表
        /// </summary>
        [Browsable(false)]
        public List<CheckBoxEx> Items
        {
            get
            {
                // Returns the live list. Create replaces it with a new instance, so a reference
                // held across Create points at the disposed boxes.
                return m_items;
            }
        }
        /// <summary>
        /// 选项是否处理中
        /// </summary>
        [Browsable(false)]
        public bool IsProcessing
        {
            // Setting this to true from outside also makes chk_checked return early. The control's
            // own methods reset it to false when they finish instead of restoring an earlier
            // value.
            get { return m_isProcessing; }
            set { m_isProcessing = value; }
        }
        #endregion

        #region 表格参数传递
        [Browsable(false)]
        public GridParameterData GridParameter { get; set; }
        #endregion

        #region IDE用的委托事件
        GetRichItemContentHandler getItemContentHandler = null;
        /// <summary>
        /// Passed to each item at build time.
        /// </summary>
        public GetRichItemContentHandler GetItemContentHandler
        {
            get { return getItemContentHandler; }
            set { getItemContentHandler = value; }
        }
        #endregion




        #region 选项选中事件

        /// <summary>
        /// 选择框选择事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void chk_checked(Object sender, EventArgs e)
        {
            // Re-entry guard: chk_checked sets the flag below and releases it at the end. While it
            // is set, any further Checked change returns here at once, with no status write-back
            // and no AfterChecked.
            if (IsProcessing) return;
            IsProcessing = true;
            // sender is the CheckBoxEx this handler was attached to in CreateCheckBox.
            CheckBoxEx chk = sender as CheckBoxEx;
            if (this.IsOnlySelectOne)
            {
                // Keeps the state the user just produced before the other boxes are cleared.
                bool oldChecked= chk.Checked;
                ClearAllChecked(chk);
                // Without IsAllowEmpty, the clicked box is forced back on. Example: A is checked
                // and the user clicks A, so oldChecked is false, ClearAllChecked leaves A alone
                // and A is set true again. With IsAllowEmpty, the user's state stands and the list
                // can end with none checked.
                if (!IsAllowEmpty)
                {
                    chk.Checked = true;
                }
                else
                {
                    chk.Checked = oldChecked;
                }
                // ClearAllChecked wrote StatusFalseValue into every record, including this one, so
                // the clicked record is written again here from its final state.
                if (!string.IsNullOrEmpty(this.StatusMember))
                {
                    Entity.SetComplexProperty(chk.Data, this.StatusMember, chk.Checked ? StatusTrueValue : StatusFalseValue);
                }
            }
            else if(!string.IsNullOrEmpty(this.StatusMember))
            {
                // In multi-select mode only the changed record's status is written.
                Entity.SetComplexProperty(chk.Data, this.StatusMember, chk.Checked ? StatusTrueValue : StatusFalseValue);                
            }
            // Redraws the box after its state and data changed.
            chk.Refresh();
            try
            {
                if (AfterChecked != null) 
                { 
                    AfterChecked(chk, e); 
                }
            }
            finally
            {
                // The guard is released even if a handler throws, so later clicks are still handled.
                IsProcessing = false;
            }
        }
        /// <summary>
        /// 选择框选择事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void chk_click(Object sender, EventArgs e)
        {
            CheckBoxEx chk = sender as CheckBoxEx;
            // Forwards the click with the item as sender, whether or not its checked state
            // changed.
            if (ItemClick != null)
            {
                ItemClick(chk, e);
            }
        }
        #endregion

        #region 鼠标处理
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Presses on child items go to those children, so only presses on the panel's bare
            // area start a drag.
            m_initPoint = new Point(e.X, e.Y);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Ends any drag.
            m_initPoint = Point.Empty;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // The form, and the panel with it, moves by the full offset on each move, so the
            // pointer ends at the press point again and the next offset is one step. Example:
            // press at (10,5), move to (14,5), the form moves 4 pixels right.
            if (m_initPoint != Point.Empty && IsCanMoveParent)
            {
                int xGap = e.X - m_initPoint.X;
                int yGap = e.Y - m_initPoint.Y;
                ParentForm.Top += yGap;
                ParentForm.Left += xGap;
            }
        }
        #endregion

        #region 公共方法
        /// <summary>
        /// 构造
        /// </summary>
        public  void Create()
        {
            // Recorded on the first call only. CreateEmptyPromptText restores it after the prompt
            // may have applied the grid's disabled colour.
            if (m_normalBackColor == Color.Empty)
            {
                m_normalBackColor = BackColor;
            }
            // IsProcessing is held while items are built, so setting chk.Checked from the bound
            // status in CreateCheckBox does not run chk_checked or write status back to the data.
            // The empty-source path below also releases this flag and restores Visible.
            this.IsProcessing = true;
            // Hidden while children are rebuilt. Both exits below show it again.
            this.Visible = false;
            // Disposing a child removes it from Controls, so the loop walks backwards to keep
            // indexes valid. This removes the old boxes, their vertical-mode panels and the prompt
            // label.
            for (int c = this.Controls.Count - 1; c >= 0; c--) this.Controls[c].Dispose();
            this.Controls.Clear();
            this.m_items = new List<CheckBoxEx>();
            // With the default, a record whose status reads "1" is built checked.
            if(this.StatusTrueValue==null)this.StatusTrueValue="1";
            if (this.StatusFalseValue == null) this.StatusFalseValue = "1";
            // Nothing can be built without a source and a display member. The prompt label is
            // shown, and the flag and visibility are restored before returning.
            if (this.DataSource == null || string.IsNullOrEmpty(this.DisplayMember))
            {
                CreateEmptyPromptText();
                this.IsProcessing = false;
                this.Visible = true;
                return;
            }
            Object obj = this.DataSource;
            int i = 0;
            if (obj.GetType().Name == "DataTable")
            {
                DataTable table = obj as DataTable;
                foreach (DataRow dr in table.Rows)
                {
                    string itemText = "";
                    string statusText = "";
                    // Columns missing from the table leave the text or status empty instead of
                    // throwing from the row indexer.
                    if (table.Columns.Contains(this.DisplayMember)) itemText = dr[this.DisplayMember].ToString();
                    if (table.Columns.Contains(this.StatusMember)) statusText = dr[this.StatusMember].ToString();
                    // The DataRow itself becomes the item's Data, so GetValue reads it as a row
                    // and GetCheckedItems<DataRow> returns rows.
                    this.CreateCheckBox(dr, itemText, statusText, i);
                    i++;
                }
            }
            else
            {
                // Each element of the converted list becomes one item's Data, in list order.
                List<Object> list = Entity.ConvertObjectToList<object>(obj);
                foreach (Object item in list)
                {
                    string itemText = Entity.GetValue<string>(item, this.DisplayMember);
                    string statusText = "";
                    // Without a StatusMember the status stays empty, and CreateCheckBox compares
                    // that with StatusTrueValue.
                    if (!string.IsNullOrEmpty(this.StatusMember)) statusText = Entity.GetValue<string>(item, this.StatusMember);                    
                    this.CreateCheckBox(item, itemText, statusText, i);
                    i++;                                        
                }
            }
            // Now that items exist, this only restores the normal back colour. A source with no
            // rows gets the prompt label.
            CreateEmptyPromptText();
            this.IsProcessing = false;
            this.Visible = true;
        } 
        /// <summary>
        /// 取得选中状态的项
        /// </summary>
        /// <returns></returns>
        public String GetText()
        {
            StringBuilder sb = new StringBuilder();            
            foreach (CheckBox chk in m_items)
            {
                // Joins the text of checked items, each prefixed by a comma, and the leading comma
                // is then dropped. Example: A and C checked gives ",A,C", then "A,C". None checked
                // gives an empty string.
                if (chk.Checked) sb.Append("," + chk.Text);
            }
            String str = sb.ToString();
            if (!string.IsNullOrEmpty(str)) str = str.Substring(1);
            return str;
        }
        /// <summary>
        /// 取得选中状态的项
        /// </summary>
        /// <returns></returns>
        public String GetValue()
        {
            StringBuilder sb = new StringBuilder();
            foreach (CheckBoxEx chk in m_items)
            {
                // Nothing is collected when ValueMember is empty, so the result is an empty
                // string.
                if (chk.Checked && !string.IsNullOrEmpty(this.ValueMember))
                {
                    object obj = chk.Data;
                    // Rows are read by column and skipped when the column is missing. Other
                    // objects go through Entity.GetComplexValue. Values are joined exactly as in
                    // GetText.
                    if (obj.GetType().Name == "DataRow")
                    {
                        DataRow row = obj as DataRow;
                        if (row.Table.Columns.Contains(this.ValueMember)) sb.Append("," + row[this.ValueMember].ToString());
                    }
                    else
                    {
                        string value = Entity.GetComplexValue<string>(obj, this.ValueMember);
                        sb.Append("," + value);
                    }
                }
            }
            String str = sb.ToString();
            if (!string.IsNullOrEmpty(str)) str = str.Substring(1);
            return str;
        }

        public int GetIntValue()
        {
            string value = this.GetValue();
            // No checked value reads as 0. Otherwise the whole joined string is parsed, so it
            // suits single selection: a list such as "3,5" is not a number and int.Parse throws.
            if (string.IsNullOrEmpty(value)) return 0;
            return int.Parse(value);
        }
        public long GetLongValue()
        {
            string value = this.GetValue();
            // Same as GetIntValue, parsed as a long.
            if (string.IsNullOrEmpty(value)) return 0;
            return long.Parse(value);
        }
        /// <summary>
        /// 取得选中状态的项
        /// </summary>
        /// <returns></returns>
        public List<T> GetCheckedItems<T>() where T : class
        {            
            List<T> result = new List<T>();
            if (this.Items == null) return result;
            bool  status;
            foreach (CheckBoxEx chk in m_items)
            {
                // Uses the box's GetCheckedStatus rather than Checked.
                status = chk.GetCheckedStatus();
                // The as cast yields null for Data that is not a T, so the result can hold null
                // entries.
                if (status) result.Add(chk.Data as T);
            }
            return result;
        }
        /// <summary>
        /// 取得合理状态的值
        /// </summary>
        /// <returns></returns>
        public T GetCurrentData<T>() where T : class
        {
            List<T> list = this.GetCheckedItems<T>();
            // First checked item in Items order, or null when none is checked.
            if (list.Count > 0) return list[0] as T;
            return default(T);
        }
        /// <summary>
        /// 选中的项的数量
        /// </summary>
        /// <returns></returns>
        public int GetCheckCount()
        {
            int i = 0;
            bool status;
            foreach (CheckBoxEx chk in m_items)
            {
                // Reads each box's Checked through Entity.GetValue.
                status = Entity.GetValue<bool>(chk, "Checked");
                if (status)
                {
                    i++;
                }
            }
            return i;
        }
        /// <summary>
        /// 设置选中状态
        /// </summary>
        /// <param name="_values">所有要选中的值，多个用","连接</param>
        public void SetStauts(string _values,bool _status)
        {
            CheckBoxEx chk;
            foreach (CheckBoxEx item in m_items)
            {
                chk = item as CheckBoxEx;
                // Unchecking is not guarded by IsProcessing, so each box that flips runs
                // chk_checked, which writes status and raises AfterChecked.
                chk.Checked = false;                
            }

            // Returns after the clearing above, leaving every box unchecked.
            if (string.IsNullOrEmpty(this.ValueMember) || _values == null) return;
            // Example: "2,5" with _status true checks the items whose value is 2 or 5. With
            // _status false, the matched items are set false, so the whole list ends unchecked.
            string[] vals = _values.Split(',');
            string itemVal;
            foreach (CheckBoxEx item in Items)
            {
                chk = item as CheckBoxEx;
                itemVal = Entity.GetComplexValue<string>(chk.Data, this.ValueMember);
                if (Tool.ArrayExistValue(vals, itemVal,false))
                {
                    chk.Checked = _status;
                }
            }
        }
        /// <summary>
        /// 设置选状态
        /// </summary>
        /// <param name="_index"></param>
        /// <param name="_status"></param>
        public void SetStauts(int _index, bool _status, bool _isTriggerChecked = true)
        {
            // With _isTriggerChecked false, the flag makes chk_checked skip this change. The flag
            // is reset to false afterwards in both cases. An index out of range throws from the
            // list indexer.
            if (!_isTriggerChecked) this.m_isProcessing = true;
            this.m_items[_index].Checked = _status;
            this.m_isProcessing = false;
        }
        /// <summary>
        /// 设置选中状态
        /// </summary>
        /// <param name="_data">数据</param>
        public void SetStauts(Object _data)
        {
            // _data is a single record whose member names are the items' values. Each item's
            // ValueMember value names a member of _data, and the item is checked when that member
            // equals StatusTrueValue. Example: item value "CanEdit" and _data.CanEdit "1" with
            // StatusTrueValue "1" gives a checked box.
            if (string.IsNullOrEmpty(this.ValueMember) || _data == null) return;
            // Suppresses chk_checked, so loading raises no AfterChecked and writes nothing back
            // into item records.
            IsProcessing = true;
            string key, val;
            foreach (CheckBoxEx item in Items)
            {
                key = Entity.GetValue<string>(item.Data, this.ValueMember);
                // Items without a value key keep their current state.
                if (string.IsNullOrEmpty(key)) continue;
                else val = Entity.GetValue<string>(_data, key);
                item.Checked = val == StatusTrueValue;
            }
            IsProcessing = false;
        }
        /// <summary>
        /// 保存选中状态
        /// </summary>
        /// <param name="_data"></param>
        public void SaveStatus(Object _data)
        {
            // Mirror of SetStauts(Object): writes each item's state into the member of _data named
            // by the item's value. It does not change Checked, so it needs no guard.
            if (string.IsNullOrEmpty(this.ValueMember) || _data == null) return;
            string key;
            foreach (CheckBoxEx item in Items)
            {
                key = Entity.GetValue<string>(item.Data, this.ValueMember);
                if (string.IsNullOrEmpty(key)) continue;
                else Entity.SetComplexProperty(_data, key, item.Checked ? StatusTrueValue : StatusFalseValue);
            }
        }
        /// <summary>
        /// 清除所有状态
        /// </summary>
        public void ClearAllChecked(CheckBoxEx _chk=null)
        {
            // Sets the guard so clearing does not run chk_checked, then sets it to false at the
            // end whatever it was before.
            this.IsProcessing = true;
            CheckBoxEx chk;
            foreach (CheckBoxEx item in m_items)
            {
                chk = item as CheckBoxEx;
                // The box passed in, if any, keeps its state. chk_checked uses this to leave the
                // clicked box alone.
                if (_chk == chk) continue;
                chk.ClearCheckedStatus();
            }
            if (!string.IsNullOrEmpty(this.StatusMember))
            {
                // The write-back covers every record, including the skipped box's, so callers that
                // keep a box checked must write its status again.
                foreach (CheckBoxEx item in Items)
                {
                    chk = item as CheckBoxEx;
                    Entity.SetComplexProperty(chk.Data, this.StatusMember, this.StatusFalseValue);
                }
            }
            this.IsProcessing = false;
        }
        /// <summary>
        /// 全部选定
        /// </summary>
        public void CheckAll()
        {
            foreach (CheckBoxEx item in m_items)
            {
                // Not guarded, so every box that changes runs chk_checked with its single-select
                // and write-back rules.
                item.Checked = true;
            }
        }
        /// <summary>
        /// 设置不可选定
        /// </summary>
        public void SetEnabled(bool _isEnabled)
        {
            // Also called by OnEnabledChanged. Re-enabling the panel therefore enables every item,
            // including ones built disabled through DisabledMember.
            for (int i = 0; i < Items.Count; i++)
            {
                CheckBoxEx chk = Items[i];
                chk.Enabled = _isEnabled;
            }
        }
        /// <summary>
        /// 设置不可选定
        /// </summary>
        public void SetItemEnabled(string _itemId, bool _value)
        {
            for (int i = 0; i < Items.Count; i++)
            {
                CheckBoxEx chk = Items[i];
                object obj = chk.Data;
                if (obj != null)
                {
                    // Every item whose value equals _itemId is changed. Items without Data are
                    // skipped.
                    string val = Entity.GetValue<string>(obj, ValueMember);
                    // val comes from a member lookup, which reads a null member as an empty string.
                    if (val.Equals(_itemId)) chk.Enabled = _value;
                }
            }
        }
        /// <summary>
        /// 设置不可选定
        /// </summary>
        public void SetItemEnabled(int _index, bool _value)
        {
            // An index out of range throws from the list indexer.
            m_items[_index].Enabled = _value;
        }



       
        /// <summary>
        /// 设置可见性
        /// </summary>
        /// <param name="_value"></param>
        /// <param name="_status"></param>
        public void SetVisibleByValues(string _value, bool _status)
        {
        }
        /// <summary>
        /// 取得全部内容高度
        /// </summary>
        /// <returns></returns>
        public int GetContentHeight()
        {
            int result = 0;
            foreach (CheckBoxEx item in m_items)
            {
                // Adds item heights only, without margins or padding.
                result += item.Height;                
            }
            return result;
        }
        /// <summary>
        /// 设置项文本
        /// </summary>
        /// <param name="_index"></param>
        /// <param name="_text"></param>
        public void SetItemText(int _index, string _text)
        {
            // An index past the end is ignored. A negative index throws from the indexer.
            if (_index >= Items.Count) return;
            CheckBoxEx chk = Items[_index];
            chk.Text = _text;
            // AutoSize boxes resize themselves from the new text. The others take ItemWidth and
            // ItemHeight, or their measured size when those are zero.
            if (!chk.AutoSize)
            {
                chk.Width = this.ItemWidth == 0 ? chk.GetAutoWidth() : this.ItemWidth;
                chk.Height = this.ItemHeight == 0 ? chk.GetAutoHeight() : this.ItemHeight;
            }
        }
        /// <summary>
        /// 取得显示所需的高度
        /// </summary>
        public int GetAutoHeight()
        {
            // Bottom edge of the last child plus bottom padding. Example: last child at Top 40
            // with Height 21 and Padding.Bottom 3 gives 64. With no items, the prompt label is the
            // last child.
            if (this.Controls.Count == 0) return 0;
            Control item = this.Controls[this.Controls.Count - 1];
            int result = item.Top + item.Height + this.Padding.Bottom;
            return result;
        }
        /// <summary>
        /// 刷新外观
        /// </summary>
        public void RefreshFace()
        {
            // Reapplies only the width rule, then redraws each item.
            if (m_items != null)
            {
                foreach (CheckBoxEx item in m_items)
                {
                    item.Width = this.ItemWidth == 0 ? item.GetAutoWidth() : this.ItemWidth;
                    item.Refresh();
                }
            }
        }

        #endregion

        #region 重载事件





        #region 自定义操作
        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            this.Refresh();
        }
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            // Carries the panel's enabled state down to every item.
            this.SetEnabled(this.Enabled);
            this.Refresh();
        }
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Keeps vertical-mode items as wide as the panel.
            this.ResetItemsWidth();
            this.Refresh();
        }
        #endregion


        #endregion


        #region 私有方法
        /// <summary>
        /// 创建CheckBox
        /// </summary>
        /// <param name="_text"></param>
        private void CreateCheckBox(Object _data, string _text, string _statusValue, int _idx)
        {//使用此逻辑判断，可以1=Y，1=ON
            // Exact, case-sensitive string compare. Example: StatusTrueValue "Y" checks a status
            // "Y" but not "y".
            string checkText = StatusTrueValue != null ? StatusTrueValue.ToString() : "";
            bool isDisable = false;
            if (!string.IsNullOrEmpty(DisabledMember) && !string.IsNullOrEmpty(DisabledValue))
            {
                string val = Entity.GetValue<string>(_data, DisabledMember);
                // The value is compared with DisabledValue exactly as read.
                if (val.Equals(DisabledValue)) isDisable = true;
            }
            CheckBoxEx chk = new CheckBoxEx();
            // Applies AutoSize, text and font first, because the size measurements further down
            // depend on them.
            this.SetItemFace(chk, _text, _idx,_data);
            #region 渲染参数
            chk.GetItemContentHandler = GetItemContentHandler;
            chk.TextOffsetY = this.TextOffsetY;
            chk.TextQuality = this.TextQuality;
            chk.IsFullBounds = this.IsFullBounds;
            chk.DisplayContainer = this.DisplayContainer;
            chk.BackColor = ItemBackColor;            
            chk.IsIgnoreChecked = this.IsIgnoreChecked;
            chk.MouseOverForeColor = MouseOverForeColor;
            chk.MouseOverBackColor = MouseOverBackColor;
            chk.Padding = this.ItemPadding;
            chk.Margin = this.ItemMargin;
            chk.OffsetWidth = this.ItemOffsetWidth;
            // Assigned before CheckedChanged is attached below, so the initial state runs no
            // chk_checked even without the guard.
            chk.Checked =( _statusValue== checkText ? true : false);
            chk.Enabled = !isDisable;
            chk.Cursor = this.ItemCursor;
            chk.Data = _data;
            chk.DisplayMember = this.DisplayMember;
            chk.CheckedChanged += new EventHandler(chk_checked);
            chk.AreaClick = this.AreaClick;
            chk.Click += new EventHandler(chk_click);
            #endregion
            #region 加入到容器中
            // Vertical mode wraps each box in a borderless top-docked panel that the box fills.
            // Controls then holds the panels while Items holds the boxes.
            if (this.ArrangeMode == ArrangeMode.Vertical)
            {
                Panel pane = new Panel();
                pane.BorderStyle = BorderStyle.None;
                pane.Margin =new Padding(0);
                pane.Dock = DockStyle.Top;
                pane.Width = this.Width;
                // Row height follows ItemHeight, or the box's measured height when it is zero.
                pane.Height = this.ItemHeight == 0 ? chk.GetAutoHeight() : this.ItemHeight;
                pane.Controls.Add(chk);
                this.Controls.Add(pane);
                chk.Dock = DockStyle.Fill;
                chk.Width = chk.Parent.Width;
            }
            else
            {
                // Only fixed-size boxes get an explicit size. AutoSize boxes size themselves once
                // added.
                if (!chk.AutoSize)
                {
                    chk.Width = this.ItemWidth == 0 ? chk.GetAutoWidth() : this.ItemWidth;
                    chk.Height = this.ItemHeight == 0 ? chk.GetAutoHeight() : this.ItemHeight;
                    this.Controls.Add(chk);
                }
                else
                {
                    this.Controls.Add(chk);
                }                                
            }
            #endregion
            // Items keeps data order, which the index-based methods rely on.
            m_items.Add(chk);
        }

        /// <summary>
        /// 项元素属性设置
        /// </summary>
        /// <param name="_chk"></param>
        /// <param name="_text"></param>
        private void SetItemFace(CheckBoxEx _chk, string _text, int _idx,Object _data)
        {
            _chk.CheckBoxStyle = this.ItemStyle;
            // AutoSize only when both ItemWidth and ItemHeight are zero.
            _chk.AutoSize = ((this.ItemWidth == 0 && this.ItemHeight == 0) ? true : false);
            _chk.Text = _text;
            _chk.Font = this.Font;
            _chk.Align = this.Align;
            _chk.TextAlign = ContentAlignment.MiddleCenter;
            _chk.ItemBorderColor = this.ItemBorderColor;
            _chk.ItemForeColor = ItemForeColor;
            _chk.ItemBackColor = ItemBackColor;
            if (!string.IsNullOrEmpty(ItemCheckBoxBackColorMember) && _data!=null)
            { 
                // Optional per-record background for the check glyph, read from the named member
                // and set on the box by property name.
                Object checkBoxBackObj = Entity.GetProperty(_data, ItemCheckBoxBackColorMember);
                if (checkBoxBackObj != null)
                {
                    Entity.SetComplexProperty(_chk, "ItemBoxBackColor", checkBoxBackObj);
                }
            }

            _chk.SelectedStyle = this.SelectedStyle;
            _chk.SelectedBottomLineWidth = this.SelectedBottomLineWidth;
            _chk.SelectedBottomLineOffsetY = this.SelectedBottomLineOffsetY;
            _chk.SelectedBorderColor = this.SelectedBorderColor;
            _chk.SelectedForeColor = this.SelectedForeColor;
            _chk.SelectedBackColor = this.SelectedBackColor;
            _chk.SelectedFont = this.SelectedFont;

            _chk.MouseOverForeColor = m_mouseOverForeColor;
            _chk.MouseOverBackColor = m_mouseOverBackColor;
            _chk.Items = this.RichItems;
            // When a per-row count above one is set, every item whose 1-based position is a
            // multiple of it gets no right margin. Example: a count of 3 trims items at indexes 2,
            // 5 and 8.
            if (m_lineItemCount>1 && _idx > 0 && (_idx + 1) % m_lineItemCount == 0)
            {
                _chk.Margin = new Padding(this.ItemMargin.Left, this.ItemMargin.Top, 0, this.ItemMargin.Bottom);
            }
            else
            {
              _chk.Margin = this.ItemMargin;
            }
            _chk.Padding = this.ItemPadding;
            _chk.ArcAnchor = this.ItemArcAnchor;
            _chk.Radius = this.ItemRadius;
            // Gives the box a reference back to this list.
            _chk.ParentObject = this;
        }
        /// <summary>
        /// 创建内容为空
        /// </summary>
        private void CreateEmptyPromptText()
        {
            // With items present, the panel only gets its normal back colour back.
            if (m_items.Count > 0)
            {
                this.BackColor = this.m_normalBackColor;
                return;
            }
            // Fills the panel with a prompt text. Create disposes it on the next rebuild.
            System.Windows.Forms.Label label = new Label();
            label.AutoSize = false;
            label.Dock = DockStyle.Fill;
            label.TextAlign = ContentAlignment.MiddleLeft;
            if (this.GridView != null)
            {
                label.ForeColor = this.GridView.DisableForeColor;
                this.BackColor = GridView.DisableBackColor;
            }
            else
            {
                label.ForeColor = Color.Silver;
                this.BackColor = this.m_normalBackColor;
            }
            label.Text = "没有可选的项";
            this.Controls.Add(label);
        }
        /// <summary>
        /// 重新设置宽度
        /// </summary>
        private void ResetItemsWidth()
        {
            // Only vertical mode stretches items. Each box takes the panel's width inside its
            // docked wrapper.
            if (this.ArrangeMode == ArrangeMode.Vertical)
            {
                foreach (CheckBoxEx item in m_items)
                {
                    item.Width = this.Width;
                }
            }
        }
        #endregion
    }

}
