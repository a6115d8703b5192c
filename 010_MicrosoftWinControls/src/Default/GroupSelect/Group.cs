/*
 * Builds one selectable group: a left header with a title label and a tail label, and a
 * CheckBoxListEx body that holds the group's items. The constructor only stores the config and the
 * data object. Create must be called afterwards. It styles and fills the header, then copies the
 * item style, binding members and click delegates from the config onto the list, and then has the
 * list build its items. CreateGroupContent and the two item-locating methods read this.Parent, so
 * the group must already be placed inside a parent first. The locating methods also use its
 * grandparent as the visible viewport.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Text;
using System.Reflection;
using Microsoft.WinControls;
using Microsoft.WinControls.Base;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Default.CheckBoxList;

namespace Microsoft.WinControls.Default.GroupSelect
{
    public partial class Group : UserControl
    {
        #region fields
        #region private
        /// <summary>
        /// Copied to the item list only inside CreateGroupContent, so a later change takes effect
        /// only when Create runs again.
        /// </summary>
        private TextRenderingHint m_textQuality = TextRenderingHint.SystemDefault;
        private GroupConfig cfg;
        private object groupData;
        /// <summary>
        /// Handed to the item list as its content callback when the content is created.
        /// </summary>
        private GetRichItemContentHandler getItemContentHandler;
        #endregion

        #region public
        /// <summary>
        /// AreaClick and AfterItemClick are copied to the list during Create, so they must be
        /// assigned beforehand. SetGroupTitleHandler is called with this group after the default
        /// title text is set.
        /// </summary>
        public HotAreaClickHandler AreaClick;
        public Microsoft.WinControls.Base.SetControlPropertiesHandler SetGroupTitleHandler;
        public EventHandler AfterItemClick;
        #endregion

        #endregion
        #region control opration
        /// <summary>
        /// Nothing is drawn or bound here. Call Create once the group has a parent.
        /// </summary>
        public Group(GroupConfig _cfg, object _dataSource)
        {
            InitializeComponent();
            Config = _cfg;
            DataSource = _dataSource;
        }
        public GroupConfig Config { get { return cfg; } set { cfg = value; } }
        public object DataSource { get { return groupData; } set { groupData = value; } }
        public Control Header { get { return header; } }
        public Label Title { get { return lblTitle; } }
        public Label Tail { get { return lblTail; } }
        /// <summary>
        /// 设定标签的呈现质量
        /// </summary>
        public TextRenderingHint TextQuality
        {
            get
            {
                return m_textQuality;
            }
            set
            {
                m_textQuality = value;
            }
        }
        public GetRichItemContentHandler GetItemContentHandler { get { return getItemContentHandler; } set { getItemContentHandler = value; } }

        /// <summary>
        /// The header comes first, then the item list. Both read Config and DataSource, and the
        /// list also takes the delegate fields as they stand at this moment.
        /// </summary>
        public void Create()
        {
            CreateGroupTitle(DataSource, Config);
            CreateGroupContent(DataSource, Config);
        }
        /// <summary>
        /// The height is the list's auto height plus the vertical padding. For example, a list
        /// height of 120 with padding 5 and 5 gives 130. That value is both assigned and returned,
        /// so a container can stack groups.
        /// </summary>
        public int ResetHeight()
        {
            int wholeHeight = ckList.GetAutoHeight() + this.Padding.Top + this.Padding.Bottom;
            this.Height = wholeHeight;
            return wholeHeight;
        }
        public List<T> GetCheckedItems<T>() where T : class
        {
            return ckList.GetCheckedItems<T>();
        }
        public void ClearCheckedItems()
        {
            // Passing null clears every check on the list.
            ckList.ClearAllChecked(null);
        }
        /// <summary>
        /// 取GroupSelect中最靠近最上面的能显示全的项
        /// </summary>
        /// <returns></returns>
        public Control GetFirstFullItem()
        {
            // Maps the grandparent's top-left corner into the parent's coordinates, so the visible
            // top edge and the item positions are compared in the same space.
            Control parentControl = this.Parent.Parent;
            Point newPoint = parentControl.PointToScreen(new Point(0, 0));
            int clientY = this.Parent.PointToClient(newPoint).Y;
            // Items are scanned in the list's control order. The first one whose top lies strictly
            // below the visible top is returned. For example, with the visible top at 200, items
            // at 180 and 220 give the one at 220. The result is null if none qualifies.
            foreach (Control item in ckList.Controls)
            {
                newPoint = item.Parent.PointToScreen(item.Location);
                int checkY = this.Parent.PointToClient(newPoint).Y;
                if (checkY > clientY)
                {
                    return item;
                }
            }
            return null;
        }
        /// <summary>
        /// 取GroupSelect元素中最上面的能显示的非全显示的元素
        /// </summary>
        /// <returns></returns>
        public Control GetFirstHalfItem()
        {
            Control parentControl = this.Parent.Parent;
            // Uses the grandparent's bottom edge (y equals its Height) as the limit instead of its
            // top.
            Point newPoint = parentControl.PointToScreen(new Point(0, parentControl.Height));
            int clientY = this.Parent.PointToClient(newPoint).Y;
            foreach (Control item in ckList.Controls)
            {
                newPoint = item.Parent.PointToScreen(item.Location);
                // Adding the item's height tests the item's bottom edge. For example, with the
                // visible bottom at 400, an item whose top is at 370 with height 40 gives 410 >
                // 400, so it is the first item that does not fit.
                int checkY = this.Parent.PointToClient(newPoint).Y + item.Height;
                if (checkY > clientY)
                {
                    return item;
                }
            }
            return null;
        }
        #endregion

        #region private
        /// <summary>
        /// create group title control
        /// </summary>
        /// <param name="_groupData"></param>
        /// <param name="_cfg"></param>
        private void CreateGroupTitle(object _groupData, GroupConfig _cfg)
        {
            // set the size of the control
            this.header.Width = _cfg.HeaderStyle.Width;
            // set control appearance
            header.BackColor = _cfg.HeaderStyle.TitleBackColor;
            // Title and tail appearance comes entirely from the config's HeaderStyle. The header
            // width is set above.
            lblTitle.Font = _cfg.HeaderStyle.TitleFont;
            lblTitle.ForeColor = _cfg.HeaderStyle.TitleForeColor;
            lblTitle.Width = _cfg.HeaderStyle.TitleWidth;
            lblTitle.Padding = _cfg.HeaderStyle.TitlePadding;
            lblTitle.Format = _cfg.HeaderStyle.TitleFormat;
            lblTitle.BorderParameters = _cfg.HeaderStyle.TitleBorder;

            lblTail.Font = _cfg.HeaderStyle.TailFont;
            lblTail.ForeColor = _cfg.HeaderStyle.TailForeColor;
            lblTail.Padding = _cfg.HeaderStyle.TailPadding;
            // set control content
            if (!string.IsNullOrEmpty(_cfg.HeaderStyle.DisplayMember))
            {
                // The title text is read from the group data by the property name in
                // DisplayMember. When no member is given, the text is left as it was.
                lblTitle.Text = Microsoft.Common.Entity.GetValue<string>(_groupData, _cfg.HeaderStyle.DisplayMember);
            }
            // Runs after the default styling and text, so whatever the handler changes wins.
            if (SetGroupTitleHandler != null)
            {
                SetGroupTitleHandler(this);
            }
            // Docking is laid out from the back of the z-order to the front. This order places the
            // left-docked title first, and the fill-docked tail then takes the remaining width.
            lblTitle.BringToFront();
            lblTail.BringToFront();
        }
        private void CreateGroupContent(object _group, GroupConfig _cfg)
        {
            CheckBoxListEx ckList = this.ckList;

            // get CheckBoxList control binding container
            if (this.Parent.Parent != null)
            {
                // The grandparent, when present, becomes the list's display container. this.Parent
                // itself must be non-null to reach this line.
                ckList.DisplayContainer = this.Parent.Parent;
            }

            // The group's font, back colour and text quality are copied once here. Later changes
            // to the group do not reach the list.
            ckList.TextQuality = this.TextQuality;
            // set the group style
            ckList.IsFullBounds = false;
            // Selection rules come from the config and replace the designer's single-select,
            // no-empty defaults.
            ckList.IsOnlySelectOne = _cfg.IsOnlySelectOne;
            ckList.IsAllowEmpty = _cfg.IsAllowEmpty;
            ckList.ItemStyle = CheckBoxList.CheckBoxCustomStyle.None;
            // default item style
            ckList.Font = this.Font;
            ckList.BackColor = this.BackColor;
            // Item geometry and the normal, selected and hover colours all come from the config's
            // ItemStyle.
            ckList.ItemArcAnchor = _cfg.ItemStyle.ArcAnchor;
            ckList.ItemRadius = _cfg.ItemStyle.Radius;
            ckList.ItemMargin = _cfg.ItemStyle.Margin;
            ckList.ItemPadding = _cfg.ItemStyle.Padding;
            ckList.ItemWidth = _cfg.ItemStyle.Width;
            ckList.ItemHeight = _cfg.ItemStyle.Height;
            ckList.ItemBorderColor = _cfg.ItemStyle.BorderColor;
            ckList.ItemForeColor = _cfg.ItemStyle.ForeColor;
            ckList.ItemBackColor = _cfg.ItemStyle.BackColor;
            ckList.SelectedFont = _cfg.ItemStyle.SelectedFont;
            ckList.SelectedBorderColor = _cfg.ItemStyle.SelectedBorderColor;
            ckList.SelectedForeColor = _cfg.ItemStyle.SelectedForeColor;
            ckList.SelectedBackColor = _cfg.ItemStyle.SelectedBackColor;
            ckList.MouseOverForeColor = _cfg.ItemStyle.MouseOverForeColor;
            ckList.MouseOverBackColor = _cfg.ItemStyle.MouseOverBackColor;
            ckList.DisplayMember = _cfg.ItemStyle.DisabledMember;
            ckList.ValueMember = _cfg.ItemStyle.ValueMember;
            ckList.StatusMember = _cfg.ItemStyle.StatusMember;
            ckList.StatusTrueValue = _cfg.ItemStyle.StatusTrueValue;
            ckList.StatusFalseValue = _cfg.ItemStyle.StatusFalseValue;
            ckList.DisabledMember = _cfg.ItemStyle.DisabledMember;
            ckList.DisabledValue = _cfg.ItemStyle.DisabledValue;
            // RichItems and the content callback are set before DataSource and Create.
            ckList.RichItems = _cfg.ChildItems;
            ckList.GetItemContentHandler = GetItemContentHandler;

            // load data
            if (!string.IsNullOrEmpty(_cfg.ItemDataSourceMember))
            {
                // The item collection is read from the group object by property name. With an
                // empty member name, DataSource keeps its earlier value.
                ckList.DataSource = Microsoft.Common.Entity.GetProperty(_group, _cfg.ItemDataSourceMember);
            }
            // set binding configuration
            ckList.DisplayMember = _cfg.ItemStyle.DisplayMember;
            // The binding members are assigned again after DataSource, just before the list builds
            // its items.
            ckList.ValueMember = _cfg.ItemStyle.ValueMember;
            ckList.StatusMember = _cfg.ItemStyle.StatusMember;
            ckList.StatusTrueValue = _cfg.ItemStyle.StatusTrueValue;
            ckList.StatusFalseValue = _cfg.ItemStyle.StatusFalseValue;

            // set event handler
            ckList.AfterChecked = this.AfterItemClick;
            // The delegates are copied by value here, so reassigning the group's fields after
            // Create does not reach the list.
            ckList.AreaClick = this.AreaClick;

            // The list builds its item controls from the settings assigned above.
            ckList.Create();
        }
        #endregion
    }
}
