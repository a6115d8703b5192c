/*
 * A popup that lists the items of a data source as clickable labels in the flow panel icc, which
 * sits inside the panel occ. ShowData stores the source and binding, Create rebuilds the labels,
 * and ResetSize fits the form's height to the bottom of the last label. Clicking a label hides the
 * form and raises AfterSelect with the label as sender; the label's Tag holds the row. When
 * IsDelayLeave is set, deactivation does not hide the form at once. Instead DelayLeave runs 50 ms
 * later. ScrollPage pages through the labels by switching their visibility.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WinControls.Base;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.ComModel;

namespace Microsoft.WinControls.Default.ScrollNavigate
{
    /// <summary>
    /// 滚动导航弹出菜单
    /// </summary>
    public partial class ScrollNavigatorChildForm : FlatPopupBase
    {
        /// <summary>
        /// 面体扩展
        /// </summary>
        private FormFaceExtensionData m_faceExtesionData = new FormFaceExtensionData();
        /// <summary>
        /// 绑定配置
        /// </summary>
        private BindConfig m_binder = new BindConfig();
        /// <summary>
        /// 列表
        /// </summary>
        private List<SysLabel> m_items = new List<SysLabel>();
        /// <summary>
        /// ShowData sets this field. It is either a DataTable or any object that
        /// Entity.ConvertObjectToList can turn into a list.
        /// </summary>
        private object m_dataSource;
        private bool m_isInited = false;

        /// <summary>
        /// 选择后
        /// </summary>
        public EventHandler AfterSelect;

        public ScrollNavigatorChildForm()
        {
            InitializeComponent();
            // DelayLeave checks this flag before it hides the form.
            IsHideWhenDeactivate = true;

        }
        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Form.Deactivate"/> event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs"/> that contains the event data.</param>
        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
            if (IsDelayLeave)
            {
                // IsFocused is cleared before the delayed call is queued. DelayLeave hides the
                // form only while IsFocused is still false, so anything that sets it back within
                // the 50 ms keeps the popup open.
                IsFocused = false;
                ///延迟隐藏，当配合动作钮时使用
                UIAssistor.AsyncCall(this, "DelayLeave", null, 50);
            }
        }

        #region Events



        /// <summary>
        /// select
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void navigator_afterSelect(object sender, EventArgs e)
        {
            // This handler hides the form even when AfterSelect has no subscriber, whereas
            // item_click does not.
            this.Visible = false;
            if (null != AfterSelect)
            {
                AfterSelect(sender, e);
            }
        }
        /// <summary>
        /// Buttons click
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        void buttons_click(object sender, EventArgs e)
        {
            // ResetSize recomputes the height from the labels now in icc.
            ResetSize();
        }
        /// <summary>
        /// item点击
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        void item_click(object sender, EventArgs e)
        {
            // The form is hidden only when AfterSelect has a subscriber. The sender is the clicked
            // SysLabel, whose Tag holds the bound row and whose Index holds its position.
            if (null != AfterSelect)
            {
                this.Visible = false;
                AfterSelect(sender, e);
            }

        }

        #endregion


        #region Methods

        /// <summary>
        /// 初始化分面页
        /// </summary>
        public override void InitDefaultFace()
        {
            // The base call may replace a Control back colour with White inside FaceExtensionData,
            // so icc takes the resulting colour. FaceExtensionData must be non-null here, because
            // this line reads it directly.
            base.InitDefaultFace();
            icc.BackColor = FaceExtensionData.BackColor;

        }
        /// <summary>
        /// Shows the data.
        /// </summary>
        /// <param name="_source">The _source.</param>
        public void ShowData(object _source,BindConfig _bindConfig)
        {
            // The caller's BindConfig replaces the current one and must be non-null, because
            // Create reads its DisplayMember.
            m_dataSource = _source;
            m_binder = _bindConfig;
            // Layout is suspended so that rebuilding the labels and resizing the form do not each
            // start their own layout pass.
            SuspendLayout();
            Create();
            occ.BackColor = FaceExtensionData.BackColor;
            // ResetSize has to run after Create, because it reads the Bottom of the last label
            // that Create added.
            ResetSize();
            ResumeLayout();
            SetEnabled();

        }
        /// <summary>
        /// 创建项集合
        /// </summary>
        public void Create()
        {
            // icc stays hidden while it is rebuilt. The old labels are disposed before the
            // controls are cleared, and the list is replaced with an empty one.
            contentPanel.Refresh();
            icc.Visible = false;
            foreach (SysLabel oldItem in m_items)
                oldItem.Dispose();
            icc.Controls.Clear();
            m_items = new List<SysLabel>();
            // A null source or an empty DisplayMember leaves the list empty. Because this return
            // skips the line that shows icc again, icc also stays hidden.
            if (null == m_dataSource || string.IsNullOrEmpty(m_binder.DisplayMember)) return;
            // This Graphics is disposed once all items have been created.
            Graphics graphics = CreateGraphics();
            // DataTable rows read their text by column name. If the display column is missing,
            // every row still gets a label, but with empty text.
            if (m_dataSource.GetType().Name == "DataTable")
            {
                System.Data.DataTable dtDataSource = m_dataSource as System.Data.DataTable;
                for (int i = 0; i < dtDataSource.Rows.Count; i++)
                {
                    System.Data.DataRow row = dtDataSource.Rows[i];
                    string rowTextValue = "";
                    if (dtDataSource.Columns.Contains(m_binder.DisplayMember))
                        rowTextValue = row[m_binder.DisplayMember].ToString();
                    CreateItem(graphics, row, i, rowTextValue);
                }
            }
            else
            {
                // Any other source is converted into a list of objects, and each item's text is
                // read by member name through Entity.GetValue.
                List<object> sourceList = Microsoft.Common.Entity.ConvertObjectToList<object>(m_dataSource);
                for (int i = 0; i < sourceList.Count; i++)
                {
                    object row = sourceList[i];
                    string rowTextValue = Microsoft.Common.Entity.GetValue<string>(row, m_binder.DisplayMember);
                    CreateItem(graphics, row, i, rowTextValue);
                }

            }
           
            graphics.Dispose();
            icc.Visible = true;
        }

        /// <summary>
        /// 创建项
        /// </summary>
        /// <param name="_g">The _g.</param>
        /// <param name="_data">The _data.</param>
        /// <param name="_index">The _index.</param>
        /// <param name="_text">The _text.</param>
        private void CreateItem(Graphics _g, object _data, int _index, string _text)
        {
            // Each label sizes itself to its text plus ItemPadding, and icc lays the labels out in
            // flow order. CustomClick sends the click to item_click.
            SysLabel label = new SysLabel();
            label.AutoSize = true;
            label.Text = _text;
            label.Font = FaceExtensionData.Font;
            label.ForeColor = FaceExtensionData.ItemForeColor;
            label.TextRenderingHint = FaceExtensionData.TextRenderingHint;
            label.Padding = FaceExtensionData.ItemPadding;
            label.Cursor = Cursors.Hand;
            label.Index = _index;
            label.Tag = _data;
            label.CustomClick = new EventHandler(item_click);
            // Each label is added both to icc, which lays it out, and to m_items, whose order
            // ScrollPage uses for paging.
            icc.Controls.Add(label);
            m_items.Add(label);
        }

        /// <summary>
        /// Sets the enabled.
        /// </summary>
        private void SetEnabled()
        {

        }

        /// <summary>
        /// 滚动页
        /// </summary>
        /// <param name="_action">The _action.</param>
        private void ScrollPage(string _action)
        {
            // Only the string "down" pages forward; any other value pages back.
            if (_action == "down")
            {
                // Paging down starts just after the last visible item. Earlier items are hidden.
                // Items are then shown one by one until one's bottom passes occ's height; that one
                // is hidden and the loop stops. For example, with items 0 to 3 visible, paging
                // starts at 4.
                int firstItem = GetNextFirstItem();
                icc.Visible = false;
                for (int i = 0; i < m_items.Count; i++)
                {
                    SysLabel item = m_items[i];
                    if (i >= firstItem)
                    {
                        item.Visible = true;
                        if (item.Top + item.Height > occ.Height)
                        {
                            item.Visible = false;
                            break;
                        }
                    }
                    else
                    {
                        item.Visible = false;
                    }
                }
            }
            else
            {

                // Paging back starts just before the first visible item. Any visible items after
                // it are hidden, up to the first one already hidden, and then items are shown
                // walking backwards.
                int endItemIndex = GetPreviousEndItem();
                SysLabel item = m_items[endItemIndex];
                for (int i = endItemIndex + 1; i < m_items.Count; i++)
                {
                    if (!m_items[i].Visible)
                    {
                        break;
                    }
                    m_items[i].Visible = false;
                }
                icc.Visible = false;
                for (int i = endItemIndex; i >= 0; i--)
                {
                    SysLabel prevItem = m_items[i];
                    prevItem.Visible = true;
                    if (item.Top + item.Height > occ.Height)
                    {
                        prevItem.Visible = false;
                        break;
                    }
                }
            }
            icc.Visible = true;
            SetEnabled();
        }

        /// <summary>
        /// 获取下一个展示第一个项
        /// </summary>
        /// <returns></returns>
        private int GetNextFirstItem()
        {
            // The scan runs from the end of the list and returns one past the last visible item;
            // with none visible it returns 0. For example, if items 0 to 3 of 10 are visible, it
            // returns 4.
            int i = 0;
            for (i = 0; i < m_items.Count; i++)
            {
                int index = m_items.Count - i - 1;
                SysLabel item = m_items[index];
                if (item.Visible)
                {
                    return index + 1;
                }
            }
            return 0;
        }
        /// <summary>
        /// 获取上一个展示的末尾项
        /// </summary>
        /// <returns></returns>
        private int GetPreviousEndItem()
        {
            // This returns the index just before the first visible item, for example 3 when item 4
            // is the first visible one. With no visible item it returns 0.
            int i = 0;
            for (i = 0; i < m_items.Count; i++)
            {
                SysLabel item = m_items[i];
                if (item.Visible)
                {
                    return i - 1;
                }
            }
            return 0;
        }

        /// <summary>
        /// Resets the size.
        /// </summary>
        private void ResetSize()
        {
            // The content height is the Bottom of the last label in icc, or 0 when icc has no
            // labels.
            int itemHeight = icc.Controls.Count > 0 ? icc.Controls[icc.Controls.Count - 1].Bottom : 0;
            // Worked example: ArrowHeight 20 and ShadowWidth 3 give an arrow consumption of 26, a
            // top padding of 25 and side and bottom paddings of 8. If the last label's bottom is
            // 100, the panel height becomes 136 and the form height 141.
            int arrowHeightConsume = FaceExtensionData.ArrowHeight + FaceExtensionData.ShadowWidth * 2;
            int paddingHConsume = FaceExtensionData.ShadowWidth;
            int paddingTopConsume = FaceExtensionData.ShadowWidth + FaceExtensionData.ArrowHeight + 2;
            int paddingOther = paddingHConsume + 5;

            // Drawing is suspended on both the form and the panel while the padding and heights
            // change, and resumed before Refresh, so the final size is painted in one pass.
            this.isSupspendDrawing = true;
            this.contentPanel.IsSupspendDrawing = true;
            contentPanel.Padding = new Padding(paddingOther, paddingTopConsume, paddingOther, paddingOther);
            contentPanel.Height = itemHeight + arrowHeightConsume + 10;
            this.Height = itemHeight + arrowHeightConsume + 15;

            this.contentPanel.IsSupspendDrawing = false;
            this.isSupspendDrawing = false;
            this.Refresh();
            // The mask panel, which the designer lays over the whole content area, is hidden once
            // the size has been set.
            maskPanel.Visible = false;
        }

        /// <summary>
        /// 延迟离开
        /// </summary>
        private void DelayLeave()
        {
            // The form is hidden only when hide-on-deactivate is on and focus has not come back.
            // AfterDeactivate is raised in both cases, with null event arguments.
            if (IsHideWhenDeactivate && !IsFocused)
            {
                this.Visible = false;
            }
            if (null != AfterDeactivate)
            {
                AfterDeactivate(this, null);
            }
        }
        #endregion

    }

}
