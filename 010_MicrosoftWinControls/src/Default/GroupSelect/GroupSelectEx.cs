/*
 * Shows a vertical stack of Group controls built from a caller's list of group data objects, and
 * pages through that stack by moving its own Top inside its parent. ShowData discards the old
 * groups and asks GetGroupConfigHandler for each item's config, skipping items that have none. It
 * measures the header text to find title and tail widths shared by every group, then sizes this
 * control to the total group height and applies those widths to each header. The handlers set on
 * this control are passed to each group when it is created. Paging works on the item controls
 * inside each group's ckList, converting their positions into this control's client coordinates.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using Microsoft.Common;
using Microsoft.WinControls.Base;
using Microsoft.WinControls.Common;

#endregion

namespace Microsoft.WinControls.Default.GroupSelect
{
    public partial class GroupSelectEx : UserControl
    {
        #region public field

        public GetGroupSelectConfigHandler GetGroupConfigHandler;
        public SetControlPropertiesHandler SetGroupHandler;
        public SetControlPropertiesHandler SetGroupTitleHandler;
        public EventHandler AfterItemClick;
        public HotAreaClickHandler AreaClick;
        public GetRichItemContentHandler GetItemContentHandler { get; set; }

        #endregion

        #region private field

        /// <summary>
        /// Holds the groups in creation order, which is also their top-to-bottom order. The paging
        /// searches rely on that order.
        /// </summary>
        private List<Group> m_groupList = new List<Group>();
        private TextRenderingHint m_textQuality = TextRenderingHint.SystemDefault;
        private int m_lastTop = 0;

        #endregion

        #region contsructor

        public GroupSelectEx()
        {
            InitializeComponent();
        }

        #endregion

        #region public prop map

        public TextRenderingHint TextQuality
        {
            get { return m_textQuality; }
            set { m_textQuality = value; }
        }

        private object DataSource { get; set; }

        #endregion

        #region public method

        public void ShowData<T>(List<T> _groupList) where T : class
        {
            this.Visible = false;
            foreach (Group group in m_groupList) group.Dispose();
            this.Controls.Clear();
            m_groupList.Clear();
            this.Top = 0;
            // Collects the largest title and tail widths across all groups, so every header gets
            // the same column widths.
            HeaderParameters pars = new HeaderParameters();
            foreach (T item in _groupList)
            {
                CreateGroup(item, pars);
            }

            int height = 0;

            foreach (Group group in m_groupList)
            {
                // Each group's height is recomputed before summing, so the control's height
                // matches the groups it contains after docking.
                group.ResetHeight();
                height += group.Height;
            }

            this.Height = height + this.Padding.Top + this.Padding.Bottom;
            foreach (Group group in m_groupList)
            {
                group.Header.Width = pars.TitleWidth + pars.TailWidth;
                group.Title.Width = pars.TitleWidth;
                group.Tail.Width = pars.TailWidth;
            }
            this.Visible = true;
            GC.Collect();
        }

        public List<T> GetCheckedItems<T>() where T : class
        {
            List<T> result = new List<T>();
            // A null list yields an empty result. Items are gathered group by group, in group
            // order.
            if (m_groupList == null) return result;
            foreach (Group group in m_groupList)
            {
                List<T> _checkedItems = group.GetCheckedItems<T>();
                foreach (T item in _checkedItems)
                {
                    result.Add(item);
                }
            }
            return result;
        }

        public void ClearCheckedItems()
        {
            foreach (Group group in m_groupList)
            {
                group.ClearCheckedItems();
            }
            this.Refresh();
        }

        public void ClearData()
        {
            foreach (Group group in m_groupList) group.Dispose();
            this.Controls.Clear();
            m_groupList.Clear();
            GC.Collect();
        }

        public void PageUp()
        {
            // A result of 0 means no earlier page was found, which puts the stack back at its
            // start.
            int top = GetPreviousPageTop();
            if (top <= 0)
            {
                this.Top = top;
            }
            Application.DoEvents();
            this.Refresh();
        }

        public void PageDown()
        {
            // A result of -99 means no partly shown item exists, so nothing moves. Otherwise the
            // item's Y becomes the new negative Top, bringing it to the parent's upper edge.
            int top = GetNextPageTop(); ;
            if (top < 0)
                return;
            m_lastTop = this.Top;
            this.Top = -top;
            this.Refresh();
        }

        public bool IsCanPageUp()
        {
            return this.Top < 0;
        }

        public bool IsCanPageDown()
        {
            // Requires a strictly positive offset; an item already at Y 0 would not move the
            // stack.
            int next = GetNextPageTop();
            return next > 0;
        }


        #endregion

        #region protected

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        #endregion

        #region private method

        private void CreateGroup(object _groupData, HeaderParameters _paras)
        {
            GroupConfig _cfg = null;
            if (GetGroupConfigHandler != null)
            {
                _cfg = GetGroupConfigHandler(_groupData);
            }
            // Items without a config get no group, so m_groupList can be shorter than the list
            // passed to ShowData.
            if (_cfg == null)
                return;

            // A Graphics from this control is used only to measure header text and is disposed
            // right after.
            using (Graphics g = this.CreateGraphics())
            {
                CalculateGroupHeaderParameters(g, _groupData, _cfg, _paras);
            }
            Group group = new Group(_cfg, _groupData);
            group.Dock = DockStyle.Top;
            group.Padding = _cfg.Padding;
            group.TextQuality = this.TextQuality;
            group.SetGroupTitleHandler = this.SetGroupTitleHandler;
            group.AfterItemClick = AfterItemClick;
            group.AreaClick = AreaClick;
            group.GetItemContentHandler = GetItemContentHandler;
            if (SetGroupHandler != null)
            {
                SetGroupHandler(group);
            }
            // Padding is captured after SetGroupHandler has run and is written back after Add, so
            // the value in effect is the one set before the group joined Controls.
            Padding _padding = group.Padding;
            this.Controls.Add(group);
            group.Padding = _padding;
            // With DockStyle.Top, the control at the front of the z-order is docked last and
            // therefore sits lowest. Bringing each new group to the front keeps the groups in list
            // order from top to bottom.
            group.BringToFront();
            group.Create();
            this.m_groupList.Add(group);
        }

        private void CalculateGroupHeaderParameters(Graphics _g, object _groupData, GroupConfig _cfg, HeaderParameters _para)
        {
            int liWidth = 0;
            int twWidth = 0;
            string title = Entity.GetValue<string>(_groupData, _cfg.HeaderStyle.DisplayMember);
            object owner = Entity.GetValue<object>(_groupData, _cfg.HeaderStyle.OwnerMember);
            string ownerStr = "";
            if (owner != null)
            {
                ownerStr = Entity.GetValue<string>(owner, _cfg.HeaderStyle.DisplayMember);
            }
            // With no owner text, only the title column is measured and the tail width stays 0.
            // Otherwise the owner text fills the title column in TitleFont, and the group's own
            // title fills the tail in TailFont.
            if (string.IsNullOrEmpty(ownerStr))
            {
                SizeF titleSize = _g.MeasureString(title, _cfg.HeaderStyle.TitleFont);
                if (titleSize.Width > liWidth) liWidth = (int)titleSize.Width;
            }
            else
            {
                SizeF titleSize = _g.MeasureString(ownerStr, _cfg.HeaderStyle.TitleFont);
                if (titleSize.Width > liWidth) liWidth = (int)titleSize.Width;
                titleSize = _g.MeasureString(title, _cfg.HeaderStyle.TailFont);
                if (titleSize.Width > twWidth) twWidth = (int)titleSize.Width;
            }

            // Each width grows by its padding plus 6 and is kept only if it beats the running
            // maximum. Example: a text width of 80 with padding 4 and 4 gives 94, replacing a
            // stored 90.
            if (liWidth + _cfg.HeaderStyle.TitlePadding.Left + _cfg.HeaderStyle.TitlePadding.Right + 6 > _para.TitleWidth) _para.TitleWidth = liWidth + _cfg.HeaderStyle.TitlePadding.Left + _cfg.HeaderStyle.TitlePadding.Right + 6;
            if (twWidth + _cfg.HeaderStyle.TailPadding.Left + _cfg.HeaderStyle.TailPadding.Right + 6 > _para.TailWidth) _para.TailWidth = twWidth + _cfg.HeaderStyle.TailPadding.Left + _cfg.HeaderStyle.TailPadding.Right + 6;
        }

        private int GetPreviousPageTop()
        {
            Control _firstItem = null;
            foreach (Group group in m_groupList)
            {
                _firstItem = group.GetFirstFullItem();
                if (_firstItem != null)
                {
                    break;
                }
            }
            if (_firstItem == null)
                return 0;
            List<Control> allItems = GetAllItems();
            // -99 marks that the first full item was not found in GetAllItems.
            int _lastInd = -99;
            for (int i = 0; i < allItems.Count; i++)
            {
                Control item = allItems[allItems.Count - i - 1];
                if (item == _firstItem)
                {
                    _lastInd = allItems.Count - i - 1;
                    break;
                }
            }
            // Index 0 means the first item of all is already fully visible, so there is no earlier
            // page.
            if (_lastInd == 0 || _lastInd == -99)
                return 0;

            Control _p = this.Parent;
            Point _pPoint = _p.PointToScreen(new Point(0, 0));
            // _py is the parent's top edge in this control's coordinates, which is the
            // scrolled-off height.
            int _py = this.PointToClient(_pPoint).Y;
            Control _lastItem = null;
            // Walks backward and keeps the earliest item that lies within one parent height above
            // the visible top. Example: Top -300, parent height 200, items at 80, 120, 200 and
            // 260. Items 260, 200 and 120 pass, and 80 fails (80+200 < 300), so the result is
            // -120.
            for (int i = _lastInd - 1; i >= 0; i--)
            {
                Control item = allItems[i];
                int _pos = this.PointToClient(item.Parent.PointToScreen(item.Location)).Y + this.Parent.Height;
                if (_pos < _py)
                {
                    break;
                }
                _lastItem = item;
            }
            if (_lastItem != null)
            {
                _pPoint = this.PointToClient(_lastItem.Parent.PointToScreen(_lastItem.Location));
                return -_pPoint.Y;
            }
            return 0;
        }

        private int GetNextPageTop()
        {
            Control _firstItem = null;
            foreach (Group group in m_groupList)
            {
                _firstItem = group.GetFirstHalfItem();
                if (_firstItem != null)
                {
                    break;
                }
            }
            if (_firstItem == null)
                return -99;

            // The item's location is mapped through screen coordinates, so the Y is measured from
            // this control's top, not from its own group.
            int result = this.PointToClient(_firstItem.Parent.PointToScreen(_firstItem.Location)).Y;

            return result;
        }

        private List<Control> GetAllItems()
        {
            // Collects every item from every group's ckList in order, so a lower index means an
            // item higher in the stack.
            List<Control> result = new List<Control>();
            foreach (Group group in m_groupList)
            {
                foreach (Control item in group.ckList.Controls)
                {
                    result.Add(item);
                }
            }
            return result;
        }
        #endregion
    }
}
