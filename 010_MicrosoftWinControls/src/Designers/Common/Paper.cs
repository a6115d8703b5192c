/*
 * A white WinForms design surface that holds DesignerElementBase children and edits them with the
 * mouse, keyboard-style nudges and a context menu. Toolbar buttons dropped on it create elements,
 * and dragged anchors resize them. A mouse press held past a short delay becomes a rubber-band
 * selection, and pressing an element starts a move. Selection is shown by an element's anchors,
 * with IsFocused read as "selected". DragWorkMode, the recorded mouse points and the cur* drag
 * fields are the state shared between the mouse, drag and delayed handlers, and
 * ClearMouseWorkStatus resets it. Most edits end in SyncToConfig, which rebuilds PaperConfig from
 * the child controls and raises Designer.AfterOperate.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Web.UI.Design;
using Microsoft.WinControls.ComModel;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Base;
using Microsoft.WinControls.Base.Extensions;
using Microsoft.WinControls.Designers.Common;
using Microsoft.WinControls.Properties;

namespace Microsoft.WinControls.Designers.Common
{
    /// <summary>
    /// The paper is itself a DesignerElementBase, so it has its own anchors; selecting the paper
    /// hides the children's anchors, and selecting a child hides the paper's.
    /// </summary>
    public class Paper : DesignerElementBase
    {
        /* 当前选中的对象 */
        private ToolStripButton curButton;
        /// <summary>
        /// Set only while an anchor drag is over the paper; ResetElementSize reads it on drop.
        /// </summary>
        private DesignerAnchor curAnchor;
        /// <summary>
        /// Holds whichever of curButton or curAnchor the current drag carries; paper_dragDrop
        /// chooses its action from this object's runtime type name.
        /// </summary>
        private Object curObject;

        /* 拖动区域相关属性 */
        public DragWorkMode m_dragWorkMode = DragWorkMode.None;
        /// <summary>
        /// Client coordinates of the last press; Point.Empty means "not set" for the rubber-band
        /// test in OnPaint.
        /// </summary>
        private Point m_mouseDownPosition = Point.Empty;
        /// <summary>
        /// Latest mouse point while a mode is active; it is the second corner of the rubber band.
        /// </summary>
        private Point m_mouseMovePosition = Point.Empty;
        /// <summary>
        /// Last point applied by the mouse version of MoveElements, so each move event shifts
        /// elements only by the distance since the previous event.
        /// </summary>
        private Point m_previousMovePosition = Point.Empty;

        private PaperConfig m_paperConfig = new PaperConfig();
        /// <summary>
        /// Null until Copy runs once; it holds references to the live elements, so Paste uses their
        /// position and size at paste time, not at copy time.
        /// </summary>
        private List<DesignerElementBase> m_copyList = null;

        /* 界面控件 */
        private ContextMenuStrip contextMenu;
        private ToolStripMenuItem miCopy;
        private ToolStripMenuItem miPaste;
        private ToolStripMenuItem miSelectAll;
        private ToolStripSeparator toolStripSeparator1;
        /// <summary>
        /// A 1x1 borderless button at (-1,-1) that serves as a focus target for the paper.
        /// </summary>
        public Button assistorButton;
        private IContainer components = null;

        #region 构造方法

        /// <summary>
        /// Sets up the menu, assistor button and drag handlers, then enables double buffering and
        /// redraw on resize so the rubber band repainted on every move does not flicker.
        /// </summary>
        public Paper(LabelDesigner _designer)
            : base(_designer)
        {
            InitializeComponent();

            //设置焦点时应处理的方向
            this.FocusAnchors = "r,rb,b";

            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        /// <summary>
        /// Same setup as the other constructor without passing a designer to the base.
        /// </summary>
        public Paper()
        {
            InitializeComponent();

            //设置焦点时应处理的方向
            this.FocusAnchors = "r,rb,b";

            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        #endregion

        #region 属性

        /// <summary>
        /// 边距 暂时只用于展示
        /// </summary>
        private int Offset
        {
            // Used by InitFace to place the paper; with an offset of 10 the paper sits at Left 10,
            // Top 9.
            get { return DesignerEnvironment.PaperOfffset; }
        }

        /// <summary>
        /// 画纸配置
        /// </summary>
        [Browsable(false)]
        public PaperConfig PaperConfig
        {
            get { return m_paperConfig; }
            set { m_paperConfig = value; }
        }

        /// <summary>
        /// 当前是否为多个对象选中状态
        /// </summary>
        internal bool IsMutilFocused
        {
            // Counts focused DesignerElementBase children and returns as soon as a second one is
            // found; other child controls such as assistorButton are never counted.
            get
            {
                int length = 0;
                foreach (Control item in this.Controls)
                {
                    var designerItem = item as DesignerElementBase;
                    if (designerItem != null && designerItem.IsFocused)
                    {
                        length++;
                        if (length > 1) return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Checks every child control, including assistorButton and anchors; it becomes true while
        /// SetContentEnable(false) is in effect during a multi-element move.
        /// </summary>
        internal bool IsDisableContent
        {
            get
            {
                foreach (Control item in this.Controls)
                {
                    if (!item.Enabled) return true;
                }

                return false;
            }
        }

        public DragWorkMode DragWorkMode
        {
            get { return m_dragWorkMode; }
            set { m_dragWorkMode = value; }
        }

        /// <summary>
        /// Arguments of the last mouse press, kept so a Paste chosen from the context menu lands
        /// where the right click happened; cleared after any menu item is clicked.
        /// </summary>
        MouseEventArgs m_mouseArgs = null;
        /// <summary>
        /// True while no button is held; StartCatch reads it after its delay, so a quick click
        /// never enters rubber-band mode.
        /// </summary>
        private bool m_isDisposeMouse = true;
        /// <summary>
        /// Set during CatchElements so OnPaint draws nothing while anchors are being shown and
        /// hidden in bulk.
        /// </summary>
        private bool m_isProcessing = false;

        #endregion

        #region 拖拽事件处理

        /// <summary>
        /// Only toolbar buttons and anchors belonging to this paper are accepted; any other data
        /// leaves Effect unchanged, so the drop is refused.
        /// </summary>
        private void paper_dragEnter(object sender, DragEventArgs e)
        {
            /* 工具栏按钮，锚点的拖拽进入时，设置可拖入状态 */
            if (!IsToolbarButton(e) && !IsPaperAnchor(e)) return;

            // Clears leftovers of an earlier drag before recording the new drag object.
            ClearMouseWorkStatus();
            SetCurrentObjects(e);
            e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// Only anchor drags are tracked; the cross pointer is shown with an offset so it follows
        /// the anchor's grabbed point rather than the raw cursor, and the paper repaints on every
        /// move.
        /// </summary>
        private void paper_dragOver(object sender, DragEventArgs e)
        {
            if (curObject == null || !(curObject is DesignerAnchor)) return;

            var anchor = (curObject as DesignerAnchor);
            Designer.ShowCrossPointer(anchor);

            var offset = GetCrossPointerOffset(curObject as DesignerAnchor);

            Designer.SetCrossPointerLocation(e, offset);

            this.Refresh();
        }

        private void paper_dragDrop(object sender, DragEventArgs e)
        {
            if (curObject == null) return;

            var type = curObject.GetType().Name;

            // The comparison is on the exact type name, so a subclass of either type matches
            // neither case and the drop only resets state.
            switch (type)
            {
                case "ToolStripButton":
                    CreateElement(e);
                    break;

                case "DesignerAnchor":
                    ResetElementSize(e);
                    break;
            }

            // Runs for every drop, so the cursor, enable state and mode return to idle whatever
            // happened.
            ClearMouseWorkStatus();
            this.Focus();
            this.DragWorkMode = DragWorkMode.None;
        }

        /// <summary>
        /// Only a toolbar-button drag is reset on leave; an anchor drag that leaves keeps curAnchor
        /// and its mode.
        /// </summary>
        private void paper_dragLeave(object sender, EventArgs e)
        {
            if (curButton == null) return;
            ClearMouseWorkStatus();
        }

        #endregion

        #region 右击菜单处理

        private void contextMenu_itemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            var name = e.ClickedItem.Name;

            // Items are matched by their Name, which InitializeComponent sets to these same
            // strings.
            switch (name)
            {
                case "miSelectAll":
                    SelectAll();
                    break;

                case "miCopy":
                    Copy();
                    break;

                case "miPaste":
                    // m_mouseArgs is the press that opened the menu, so pasted items are placed
                    // relative to that point; if it is null, Paste falls back to a +10,+10 shift.
                    Paste(m_mouseArgs);
                    break;
            }

            m_mouseArgs = null;
        }

        /// <summary>
        /// Runs on both show and hide; Paste is enabled once any Copy has run, even if it copied
        /// nothing.
        /// </summary>
        private void contextMenu_visibleChanged(object sender, EventArgs e)
        {
            miPaste.Enabled = m_copyList != null;
            miCopy.Enabled = IsExistFocused();
        }

        #endregion

        #region 基类事件处理

        /// <summary>
        /// AllowDrop must be on for the four drag handlers to fire.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            this.AllowDrop = true;
            this.BackgroundImageLayout = ImageLayout.Center;
        }

        /// <summary>
        /// Focus moves to the assistor button first; a left press then makes the paper itself the
        /// selection by hiding the children's anchors and showing its own.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            assistorButton.Focus();
            m_mouseArgs = e;

            if (e.Button == MouseButtons.Left)
            {
                HideContentAnchors();
                ShowAnchors();
            }

            // Marks the button as held so the delayed StartCatch below can tell whether the press
            // is still going on.
            m_mouseDownPosition = new Point(e.X, e.Y);
            m_isDisposeMouse = false;

            // After 250 ms StartCatch switches to rubber-band mode, but only if the button is
            // still down by then.
            UIAssistor.AsyncCall(this, "StartCatch", new object[] { e }, 250);
        }

        /// <summary>
        /// Mouse moves matter only in an active mode; CatchElements just repaints the band,
        /// MoveMutil also shifts elements, and MoveOne is handled by the OLE drag started in
        /// StartOneDrag.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (DragWorkMode == DragWorkMode.None) return;

            m_mouseMovePosition = new Point(e.X, e.Y);

            switch (DragWorkMode)
            {
                case DragWorkMode.MoveMutil:
                    MoveElements(e);
                    break;
            }

            this.Refresh();
        }

        /// <summary>
        /// Ends the current gesture: a rubber band selects elements, any other release notifies
        /// AfterOperate with the paper as sender, and the state is then reset.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            m_isDisposeMouse = true;

            if (DragWorkMode == DragWorkMode.CatchElements)
            {
                // CatchElements resets the state itself, so on this path ClearMouseWorkStatus runs
                // twice.
                CatchElements();
            }
            else if (Designer.AfterOperate != null)
            {
                Designer.AfterOperate(this, null);
            }

            ClearMouseWorkStatus();
        }

        /// <summary>
        /// The clip rectangle is filled with BackColor first, then the configured background is
        /// scaled to fit inside its margins and drawn at the top-left margin.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            var brush = new SolidBrush(BackColor);
            g.FillRectangle(brush, e.ClipRectangle);
            brush.Dispose();

            if (PaperConfig.Background.Image == null) return;

            int left = PaperConfig.Background.Margin.Left;
            int top = PaperConfig.Background.Margin.Top;
            var image = GetBackgroundImage();

            g.DrawImage(image, left, top);
            // GraphicsTool.Zoom may return a new image; only such a scaled copy is disposed, so
            // the configured image stays usable for later paints.
            if (image != PaperConfig.Background.Image) image.Dispose();
        }

        /// <summary>
        /// Nothing is drawn while CatchElements is running, which avoids repainting half-updated
        /// anchors.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (m_isProcessing) return;

            base.OnPaint(e);
            Graphics g = e.Graphics;

            /* 当在使用鼠标捕捉选择区域时，Paper需绘制选中框 */
            var isCatchAble = DragWorkMode == DragWorkMode.CatchElements;
            // Both corners must be set; after ClearMouseWorkStatus the move point is empty, so the
            // band disappears on the next paint.
            var isChooseArea = m_mouseDownPosition != Point.Empty && m_mouseMovePosition != Point.Empty;
            if (isCatchAble && isChooseArea)
            {
                // Four dotted lines join the two corners, so the band is right for any drag
                // direction; a press at (10,20) moved to (50,5) outlines x 10 to 50, y 5 to 20.
                var pen = new Pen(Color.Black);
                pen.DashPattern = new float[] { 1, 1 };
                var p1 = m_mouseDownPosition;
                var p2 = m_mouseMovePosition;

                g.DrawLine(pen, p1.X, p1.Y, p1.X, p2.Y);
                g.DrawLine(pen, p1.X, p1.Y, p2.X, p1.Y);
                g.DrawLine(pen, p2.X, p2.Y, p1.X, p2.Y);
                g.DrawLine(pen, p2.X, p2.Y, p2.X, p1.Y);
                pen.Dispose();
            }
        }

        #endregion

        #region 方法

        /// <summary>
        /// 当在其他窗体中进行快捷操作（改变某些属性）后，需将光标转移到此按钮上
        /// </summary>
        internal void SetAssistFoucs()
        {
            /* 将光标转移到按钮上，完成属性插入值得计算 */
            assistorButton.Focus();
            // Focuses now and again after 500 ms, so the button ends up focused even if focus
            // moves elsewhere in between.
            UIAssistor.AsyncCall(assistorButton, "Focus", null, 500);
        }

        /// <summary>
        /// 显示绑定数据到界面
        /// </summary>
        /// <param name="_cfg"></param>
        public void ShowData(PaperConfig _cfg)
        {
            // Lays out the paper from the given config; child elements are not created here.
            InitFace(_cfg);
        }

        /// <summary>
        /// 初始化界面属性
        /// 此方法还用于重设大小时进行第一时间处理，防止拖不住问题
        /// </summary>
        /// <param name="_cfg">配置信息</param>
        internal void InitFace(PaperConfig _cfg = null)
        {
            // The argument is stored first and a fresh config replaces it only when it is null;
            // Width and Height then come from that config.
            PaperConfig = _cfg;
            if (PaperConfig == null)
                _cfg = PaperConfig = new PaperConfig();

            Top = Offset - 1;
            Left = Offset;
            Width = _cfg.Width;
            Height = _cfg.Height;

            BackColor = Color.White;
        }

        /// <summary>
        /// 开始鼠标按下拖拽时的处理
        /// </summary>
        internal void StartMouseWorkStatus(DesignerElementBase _src)
        {
            // Pressing an element that is part of a multi-selection moves the whole group through
            // OnMouseMove; the children are disabled so they stop handling the mouse while the
            // paper moves them.
            if (_src.IsFocused && IsMutilFocused)
            {
                DragWorkMode = DragWorkMode.MoveMutil;
                SetContentEnable(false);
            }
            else
            {
                // An unselected element is selected first, clearing the other selections unless
                // Ctrl is held.
                if (!_src.IsFocused) SetElementFocus(_src);

                DragWorkMode = DragWorkMode.MoveOne;
                // The OLE drag starts after 150 ms and only if the mode is still MoveOne, so a
                // quick click selects without dragging.
                UIAssistor.AsyncCall(this, "StartOneDrag", new object[] { _src }, 150);
            }

            Cursor = Cursors.SizeAll;
        }

        internal void SetMouseDownPosition(Point _screenPoint)
        {
            // Converts a screen point to paper coordinates, the same space OnMouseMove uses.
            m_mouseDownPosition = PointToClient(_screenPoint);
        }

        /// <summary>
        /// 设置所有的子控件及锚点是否可用
        /// </summary>
        /// <param name="_val"></param>
        internal void SetContentEnable(bool _val)
        {
            // Only elements and anchors are touched; assistorButton and any other controls keep
            // their state.
            foreach (Control item in Controls)
            {
                if (item is DesignerElementBase || item is DesignerAnchor)
                {
                    item.Enabled = _val;
                }
            }
        }

        /// <summary>
        /// With Ctrl held, clicking a child adds it to the current selection; without Ctrl it
        /// becomes the only selected child, and the paper's own anchors are always hidden.
        /// </summary>
        internal void SetElementFocus(DesignerElementBase _element)
        {
            _element.ShowAnchors();
            if (_element != this)
            {
                HideAnchors();

                //单击其他控件时，未按住ctrl则取消其他选中的
                var isCtrl = (ModifierKeys & Keys.Control) == Keys.Control;
                if (!isCtrl)
                {
                    HideContentAnchors(_element);
                }
            }
            else
            {
                // Selecting the paper itself clears every child selection.
                HideContentAnchors();
            }
        }

        /// <summary>
        /// 当拖动锚点时，对元素进行伸缩处理
        /// </summary>
        internal void ResetElementSize(DragEventArgs e)
        {
            // Called on an anchor drop; the anchor's Tag gives the edges it controls, and
            // LinkElement is the element being resized.
            if (curAnchor == null) return;

            var anchor = curAnchor;

            var tag = anchor.Tag as AnchorData;
            var dictrection = tag.Dictrection;      //标识所属的控制范围
            var element = anchor.LinkElement as DesignerElementBase;    //元素对象
            var offset = anchor.MouseOffset;

            // Distance from the grabbed point inside the anchor to the drop point, both in screen
            // coordinates; for a right anchor grabbed at screen x 300 and dropped at 320, moveX is
            // 20 and Width grows by 20.
            int moveX = e.X - (anchor.Parent.PointToScreen(new Point(anchor.Left + offset.OffsetX, anchor.Top + offset.OffsetY)).X);
            int moveY = e.Y - (anchor.Parent.PointToScreen(new Point(anchor.Left + offset.OffsetX, anchor.Top + offset.OffsetY)).Y);

            // The cross pointer's position, turned into paper coordinates, becomes the new top or
            // left edge.
            var p1 = Designer.GetCrossPointerScreenPoint();
            var p2 = this.PointToClient(p1);
            var p3 = this.PointToClient(new Point(e.X, e.Y));

            #region 视角调整

            // Direction strings are matched by substring, so a corner direction containing both
            // "top" and "left" moves both edges.
            if (dictrection.IndexOf("top") >= 0)
            {
                element.Top = p2.Y;
            }

            if (dictrection.IndexOf("left") >= 0)
            {
                element.Left = p2.X;
            }

            if (dictrection.IndexOf("top") >= 0)
            {
                // Moving the top edge down by moveY shrinks the height by the same amount, keeping
                // the bottom edge in place.
                element.Height = element.Height - moveY;
            }

            if (dictrection.IndexOf("bottom") >= 0)
            {
                element.Height = element.Height + moveY;
            }

            if (dictrection.IndexOf("left") >= 0)
            {
                element.Width = element.Width - moveX;
            }

            if (dictrection.IndexOf("right") >= 0)
            {
                element.Width = element.Width + moveX;
            }

            #endregion

            // Anchors are repositioned to the new bounds and the element comes to the front before
            // the result is written to the config.
            element.RefreshAnchors();
            element.BringToFront();

            Designer.HideCrossPointer();

            /* 写入配置 */
            SyncToConfig();
        }

        /// <summary>
        /// 重新定位锚点
        /// </summary>
        internal void ResetAnchors()
        {
            // Refreshes the paper's anchors and those of every child, selected or not;
            // RefreshContentAnchors covers only selected children.
            RefreshAnchors();
            foreach (var item in Controls)
            {
                if (item is DesignerElementBase)
                    (item as DesignerElementBase).RefreshAnchors();
            }
        }

        /// <summary>
        /// 清空当前鼠标操作状态
        /// </summary>
        internal void ClearMouseWorkStatus()
        {
            // m_mouseDownPosition is kept, so a later mouse move still has a start point.
            DragWorkMode = DragWorkMode.None;
            m_mouseMovePosition = Point.Empty;
            m_previousMovePosition = Point.Empty;
            curButton = null;
            curAnchor = null;
            curObject = null;

            // Re-enables the paper, which StartOneDrag disables for the length of a single-element
            // drag.
            Enabled = true;
            SetContentEnable(true);
            Cursor = Cursors.Default;

            SetContentEnable(true);

            // The designer gets the same reset, for example of its cross pointer state.
            Designer.ClearMouseWorkStatus();
        }

        /// <summary>
        /// 进行元素的移动
        /// </summary>
        /// <param name="_direction">往哪个方向移动</param>
        internal void MoveElements(string _direction)
        {
            // Nudges each selected element by one pixel, clamped to the paper: with a Width of
            // 400, an element at Left 350 and Width 50 cannot move right because 400 is not less
            // than 400.
            foreach (var item in Controls)
            {
                var control = item as DesignerElementBase;
                if (control == null || !control.IsFocused) continue;

                switch (_direction)
                {
                    case "left":
                        if (control.Left > 0)
                            control.Left -= 1;
                        break;
                    case "right":
                        if (control.Left + control.Width < Width)
                            control.Left += 1;
                        break;
                    case "up":
                        if (control.Top > 0)
                            control.Top -= 1;
                        break;
                    case "down":
                        if (control.Top + control.Height < Height)
                            control.Top += 1;
                        break;
                }
            }

            // Any other direction string moves nothing, but anchors are refreshed and the config
            // is still synced.
            RefreshContentAnchors();
            SyncToConfig();
        }

        /// <summary>
        /// 进行元素的移动
        /// </summary>
        /// <param name="e">鼠标事件参数</param>
        internal void MoveElements(MouseEventArgs e)
        {
            // The first move after a press measures from the press point; later moves measure from
            // the previous move.
            if (m_previousMovePosition == Point.Empty)
            {
                m_previousMovePosition = m_mouseDownPosition;
            }

            var p2 = m_previousMovePosition;
            var offset = new OffsetData();

            // A press at (100,100) followed by a move to (105,98) shifts every selected element by
            // +5,-2; a next move to (107,98) adds +2,0. No clamping to the paper is applied here.
            offset.OffsetX = e.X - p2.X;
            offset.OffsetY = e.Y - p2.Y;

            /* 移动当前被选中的控件 */
            foreach (var item in Controls)
            {
                var control = item as DesignerElementBase;
                if (control == null || !control.IsFocused) continue;

                control.Top = control.Top + offset.OffsetY;
                control.Left = control.Left + offset.OffsetX;
                control.RefreshAnchors();
            }

            m_previousMovePosition = new Point(e.X, e.Y);

            SyncToConfig();
        }

        /// <summary>
        /// 设置上右下左对齐
        /// </summary>
        /// <param name="_direction"></param>
        internal void SetAlign(AlignDirection _direction)
        {
            // The reference is the selected element with the lowest ClickIndex; if none is
            // selected the loop finds nothing to align.
            var last = GetFirstFocusElement();
            foreach (var item in Controls)
            {
                var control = item as DesignerElementBase;
                if (control == null || !control.IsFocused) continue;

                switch (_direction)
                {
                    case AlignDirection.Top:
                        control.Top = last.Top;
                        break;
                    case AlignDirection.Bottom:
                        // Bottom alignment puts the bottom edges level; with the reference at Top
                        // 20 and Height 40, an element 10 high gets Top 50.
                        control.Top = last.Top + last.Height - control.Height;
                        break;
                    case AlignDirection.Left:
                        control.Left = last.Left;
                        break;
                    case AlignDirection.Right:
                        control.Left = last.Left + last.Width - control.Width;
                        break;
                }

                control.RefreshAnchors();
            }

            SyncToConfig();
        }

        /// <summary>
        /// 重新设置大小
        /// </summary>
        /// <param name="_w">宽</param>
        /// <param name="_h">高</param>
        internal void ResetSize(int _w, int _h)
        {
            // Each side has a minimum of 25, so ResetSize(10, 300) gives a 25 x 300 paper.
            Width = _w >= 25 ? _w : 25;
            Height = _h >= 25 ? _h : 25;
            RefreshAnchors();

            SyncToConfig();
        }

        /// <summary>
        /// 重新设置大小
        /// </summary>
        /// <param name="_direction">调大小的方向</param>
        internal void ResetSize(string _direction)
        {
            // When the paper itself is selected it is resized, down to a floor of 50 and up to one
            // pixel short of its parent's edge; this branch does not write to the config.
            if (IsFocused)
            {
                switch (_direction)
                {
                    case "left":
                        if (Width > 50) Width -= 1;
                        break;
                    case "right":
                        if (Left + Width + 1 < Parent.Width) Width += 1;
                        break;
                    case "up":
                        if (Height > 50) Height -= 1;
                        break;
                    case "down":
                        if (Top + Height + 1 < Parent.Height) Height += 1;
                        break;
                }

                RefreshAnchors();
            }
            else
            {
                // Otherwise each selected child is resized by one pixel, down to a floor of 16 and
                // only while it stays inside the paper.
                foreach (var item in Controls)
                {
                    var control = item as DesignerElementBase;
                    if (control == null || !control.IsFocused) continue;

                    switch (_direction)
                    {
                        case "left":
                            if (control.Width > 16) control.Width -= 1;
                            break;
                        case "right":
                            if (control.Left + control.Width + 1 < Width)
                                control.Width += 1;
                            break;
                        case "up":
                            if (control.Height > 16) control.Height -= 1;
                            break;
                        case "down":
                            if (control.Top + control.Height + 1 < Height)
                                control.Height += 1;
                            break;
                    }

                    control.RefreshAnchors();
                }

                SyncToConfig();
            }
        }

        /// <summary>
        /// 调整位置到相同宽高
        /// </summary>
        /// <param name="_type">类型</param>
        internal void AdjustToSameSize(AdjustSizeType _type)
        {
            // All selected elements copy the width and/or height of the selected element with the
            // lowest ClickIndex, which keeps its own size.
            DesignerElementBase last = GetFirstFocusElement();
            foreach (var item in Controls)
            {
                var control = item as DesignerElementBase;
                if (control == null || !control.IsFocused) continue;

                switch (_type)
                {
                    case AdjustSizeType.Width:
                        control.Width = last.Width;
                        break;
                    case AdjustSizeType.Height:
                        control.Height = last.Height;
                        break;
                    case AdjustSizeType.Size:
                        control.Width = last.Width;
                        control.Height = last.Height;
                        break;
                }

                control.RefreshAnchors();
            }

            SyncToConfig();
        }

        /// <summary>
        /// 删除当前选中的元素
        /// </summary>
        internal void DeleteSelectedItems()
        {
            // The selected elements are gathered first and deleted afterwards, so Controls is not
            // being enumerated if Delete removes an element from it.
            var list = new List<DesignerElementBase>();
            foreach (var item in Controls)
            {
                var control = item as DesignerElementBase;
                if (control == null || !control.IsFocused)
                    continue;

                list.Add(control);
            }

            foreach (var item in list)
            {
                var element = item as DesignerElementBase;
                element.Delete();
            }
        }

        /// <summary>
        /// 删除画布中所有的元素
        /// </summary>
        internal void DeleteItems()
        {
            // Deletes every element child; assistorButton and other non-element controls remain.
            var list = new List<DesignerElementBase>();
            foreach (var item in Controls)
            {
                var control = item as DesignerElementBase;
                if (control != null)
                {
                    list.Add(control);
                }
            }

            foreach (var item in list)
            {
                var element = item as DesignerElementBase;
                element.Delete();
            }
        }

        /// <summary>
        /// 全选
        /// </summary>
        internal void SelectAll()
        {
            // Selection means showing anchors, so every element child becomes selected; the
            // paper's own anchors are left as they are.
            foreach (var item in Controls)
            {
                var control = item as DesignerElementBase;
                if (control == null) continue;

                control.ShowAnchors();
            }
        }

        /// <summary>
        /// 复制
        /// </summary>
        internal void Copy()
        {
            // Each call replaces the earlier list; with nothing selected it stores an empty list,
            // which still enables Paste.
            m_copyList = new List<DesignerElementBase>();
            foreach (var item in Controls)
            {
                var control = item as DesignerElementBase;
                if (control == null || !control.IsFocused) continue;

                m_copyList.Add(control);
            }
        }

        /// <summary>
        /// 粘贴
        /// </summary>
        internal void Paste(MouseEventArgs e = null)
        {
            // Does nothing until Copy has run at least once.
            if (m_copyList == null) return;

            // Smallest Left and smallest Top over the copied elements, used to keep the group's
            // layout when pasting at a point.
            var referPoint = GetPasteReferPosition();

            // Clears every current selection so only the pasted elements end up selected.
            HideAnchors();
            HideContentAnchors();
            for (int i = 0; i < m_copyList.Count; i++)
            {
                var oldElement = m_copyList[i];
                var newElement = ElementAssistor.CopyElement(this, oldElement);
                // Without mouse arguments each copy sits 10 px right and below its source, and
                // pasting again without arguments lands in the same place.
                if (e == null)
                {
                    newElement.Left = oldElement.Left + 10;
                    newElement.Top = oldElement.Top + 10;
                    newElement.Size = oldElement.Size;
                }
                else
                {
                    // The group's reference corner goes to the click point: sources at (30,40) and
                    // (60,50) pasted at (200,100) land at (200,100) and (230,110).
                    newElement.Left = e.X + (oldElement.Left - referPoint.X);
                    newElement.Top = e.Y + (oldElement.Top - referPoint.Y);
                    newElement.Size = oldElement.Size;
                }

                Controls.Add(newElement);
                newElement.BringToFront();
                newElement.ShowAnchors();
            }

            SyncToConfig();
        }

        /// <summary>
        /// 取得选中的对象
        /// </summary>
        /// <returns></returns>
        public List<DesignerElementBase> GetSelectedElements()
        {
            // Returns the selected elements in Controls order.
            var list = new List<DesignerElementBase>();
            foreach (var item in Controls)
            {
                var control = item as DesignerElementBase;
                if (control == null || !control.IsFocused) continue;
                list.Add(control);
            }

            return list;
        }

        /// <summary>
        /// 同步属性到配置对象
        /// </summary>
        /// <param name="_isCallEvent"></param>
        public void SyncToConfig(bool _isCallEvent = true)
        {
            // The paper's own properties are written first, then ElementList is cleared and
            // rebuilt in Controls order, which is z-order with the front-most control first.
            ElementAssistor.SyncToConfig(this);
            var cfg = PaperConfig;
            cfg.ElementList.Clear();
            foreach (var item in Controls)
            {
                if (item is DesignerElementBase)
                {
                    var element = item as DesignerElementBase;
                    ElementAssistor.SyncToConfig(element);
                    cfg.ElementList.Add(element.Config);
                }
            }

            // Callers pass false to update the config without raising AfterOperate.
            if (Designer.AfterOperate != null && _isCallEvent)
            {
                Designer.AfterOperate(Designer, null);
            }
        }

        /// <summary>
        /// 更新UI显示
        /// </summary>
        public void SyncToFace()
        {
            // The reverse of SyncToConfig: pushes the config values of the paper and each element
            // child back onto the controls.
            ElementAssistor.SyncToFace(this);
            foreach (var item in Controls)
            {
                if (item is DesignerElementBase)
                {
                    ElementAssistor.SyncToFace(item as DesignerElementBase);
                }
            }
        }

        #endregion

        #region 私有方法

        /// <summary>
        /// 创建对象
        /// </summary>
        /// <param name="e"></param>
        private DesignerElementBase CreateElement(DragEventArgs e = null)
        {
            var location = Point.Empty;
            if (e != null) location = PointToClient(new Point(e.X, e.Y));

            // The element's config comes from the drag data, and the element is placed at the drop
            // point in paper coordinates.
            var info = e.GetData() as DesignerElementConfig;
            var element = ElementAssistor.CreateElement(this, info);
            if (e != null)
            {
                element.Location = PointToClient(new Point(e.X, e.Y));
            }

            // The element reuses this paper's AfterOperate handler, is added, and is selected
            // through SetElementFocus, so Ctrl decides whether older selections stay.
            element.AfterOperate = AfterOperate;
            Controls.Add(element);
            SetElementFocus(element);

            return element;
        }

        /// <summary>
        /// 设置拖拽过程中的对象
        /// </summary>
        /// <param name="e"></param>
        private void SetCurrentObjects(DragEventArgs e)
        {
            // A toolbar item is checked first; if that item is not a ToolStripButton, curButton
            // and curObject stay null and the drop does nothing.
            if (e.Data.GetData(typeof(ToolStripItem)) != null)
            {
                curButton = e.Data.GetData(typeof(ToolStripItem)) as ToolStripButton;
                curObject = curButton;
            }
            else if (e.Data.GetData(typeof(DesignerAnchor)) != null)
            {
                curAnchor = e.Data.GetData(typeof(DesignerAnchor)) as DesignerAnchor;
                curObject = curAnchor;
            }
        }

        /// <summary>
        /// 根据锚点所属不同坐标点的偏移量
        /// </summary>
        /// <param name="_anchor"></param>
        /// <returns></returns>
        private OffsetData GetCrossPointerOffset(DesignerAnchor _anchor)
        {
            // For top or left anchors the offset is taken from the far side of the anchor: an
            // anchor 8 wide grabbed at x 3 on a left edge gives offsetX -(8-3) = -5; other anchors
            // keep the grab offset.
            var tag = _anchor.Tag as AnchorData;
            var offset = _anchor.MouseOffset;

            var offsetX = offset.OffsetX;
            var offsetY = offset.OffsetY;

            if (tag.Dictrection.IndexOf("top") >= 0)
            {
                offsetY = -(_anchor.Height - offset.OffsetY);
            }

            if (tag.Dictrection.IndexOf("left") >= 0)
            {
                offsetX = -(_anchor.Width - offset.OffsetX);
            }

            return new OffsetData(offsetX, offsetY);
        }

        /// <summary>
        /// 当前拖拽的对象是否为工具栏按钮
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        private bool IsToolbarButton(DragEventArgs e)
        {
            return e.Data.GetData(typeof(ToolStripItem)) != null;
        }

        /// <summary>
        /// 当前拖拽的对象是否为锚点
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        private bool IsPaperAnchor(DragEventArgs e)
        {
            // An anchor whose parent is another container is rejected.
            var anchor = e.Data.GetData(typeof(DesignerAnchor)) as DesignerAnchor;
            return anchor != null && anchor.Parent == this;
        }

        /// <summary>
        /// 刷新锚点
        /// </summary>
        public void RefreshContentAnchors()
        {
            // Only selected children have their anchors repositioned.
            foreach (var item in Controls)
            {
                var control = item as DesignerElementBase;
                if (control == null || !control.IsFocused) continue;

                control.RefreshAnchors();
            }
        }

        /// <summary>
        /// 隐藏内容图像上的锚点
        /// </summary>
        /// <param name="_ignoreItem"></param>
        public void HideContentAnchors(DesignerElementBase _ignoreItem = null)
        {
            // Hides the anchors of every element child except the one passed in, which keeps its
            // current state.
            foreach (var item in Controls)
            {
                if (item is DesignerElementBase && item != (object)_ignoreItem)
                {
                    (item as DesignerElementBase).HideAnchors();
                }
            }
        }

        /// <summary>
        /// 取得最早拖入的元素
        /// </summary>
        /// <returns></returns>
        private DesignerElementBase GetFirstFocusElement()
        {
            // The lowest ClickIndex wins and ties keep the earlier control in Controls order; it
            // returns null when nothing selected has a ClickIndex below 9999.
            DesignerElementBase last = null;
            long order = 9999;
            foreach (var item in Controls)
            {
                var control = item as DesignerElementBase;
                if (control == null || !control.IsFocused)
                    continue;
                else
                {
                    if (control.ClickIndex < order)
                    {
                        last = control;
                        order = control.ClickIndex;
                    }
                }
            }

            return last;
        }

        private Point GetPasteReferPosition()
        {
            // Left and Top are minimised separately, so the result can combine the left edge of
            // one element with the top edge of another.
            int left = 999999;
            int top = 999999;
            foreach (var item in m_copyList)
            {
                var element = item as DesignerElementBase;
                if (element.Left < left) left = element.Left;
                if (element.Top < top) top = element.Top;
            }

            return new Point(left, top);
        }

        /// <summary>
        /// 取得画纸背景图片
        /// </summary>
        /// <returns></returns>
        private Image GetBackgroundImage()
        {
            // The image is scaled to the paper minus its margins; a 400 x 300 paper with 10 px
            // margins all round gives 380 x 280.
            var cfg = PaperConfig;
            var margin = cfg.Background.Margin;
            var image = cfg.Background.Image;
            int w = Width - margin.Left - margin.Right;
            int h = Height - margin.Top - margin.Bottom;

            image = GraphicsTool.Zoom(image, w, h);
            return image;
        }

        private void StartOneDrag(DesignerElementBase _src)
        {
            // Runs after the delay set in StartMouseWorkStatus; if the mouse was released
            // meanwhile, ClearMouseWorkStatus has reset the mode and no drag starts.
            if (DragWorkMode != DragWorkMode.MoveOne) return;

            // The paper stays disabled until ClearMouseWorkStatus runs after the drop.
            Enabled = false;

            Designer.ShowCrossPointer(null);
            _src.DoDragDrop(_src, DragDropEffects.Copy | DragDropEffects.Move);
        }

        private void StartCatch(MouseEventArgs e)
        {
            // A release before the delay ends means this was a click, not a rubber-band drag.
            if (m_isDisposeMouse) return;
            DragWorkMode = DragWorkMode.CatchElements;
        }

        private void CatchElements()
        {
            // Layout and painting are held back while anchors are shown and hidden for every
            // element.
            m_isProcessing = true;
            SuspendLayout();
            /********************计算处于选择区域的控件***************/
            int x1 = m_mouseDownPosition.X < m_mouseMovePosition.X ? m_mouseDownPosition.X : m_mouseMovePosition.X;
            int x2 = m_mouseDownPosition.X > m_mouseMovePosition.X ? m_mouseDownPosition.X : m_mouseMovePosition.X;
            int y1 = m_mouseDownPosition.Y < m_mouseMovePosition.Y ? m_mouseDownPosition.Y : m_mouseMovePosition.Y;
            int y2 = m_mouseDownPosition.Y > m_mouseMovePosition.Y ? m_mouseDownPosition.Y : m_mouseMovePosition.Y;
            /********************计算处于选择区域的控件***************/

            bool flag = false;
            foreach (var item in Controls)
            {
                var control = item as DesignerElementBase;
                if (control == null) continue;

                var p1 = new Point(control.Left, control.Top);
                var p2 = new Point(control.Left + control.Width, control.Top);
                var p3 = new Point(control.Left, control.Top + control.Height);
                var p4 = new Point(control.Left + control.Width, control.Top + control.Height);
                var points = new[] { p1, p2, p3, p4 };

                // An element is caught when any of its four corners lies strictly inside the band,
                // so an element wider than the band on every side is not caught.
                bool isSelect = false;
                foreach (var item2 in points)
                {
                    if (item2.X > x1 && item2.X < x2 && item2.Y > y1 && item2.Y < y2)
                    {
                        isSelect = true;
                        break;
                    }
                }

                if (isSelect)
                {
                    control.ShowAnchors();
                    flag = true;
                }
                else
                {
                    control.HideAnchors();
                }
            }

            // When anything is caught, the paper's own anchors, shown on the mouse press, are
            // hidden so only the caught elements look selected.
            if (flag)
            {
                HideAnchors();
            }

            ClearMouseWorkStatus();
            ResumeLayout();
            m_isProcessing = false;
            Refresh();
        }

        /// <summary>
        /// True once any element child is selected; it decides whether the Copy menu item is
        /// enabled.
        /// </summary>
        private bool IsExistFocused()
        {
            foreach (var item in this.Controls)
            {
                var control = item as DesignerElementBase;
                if (control == null || !control.IsFocused) continue;

                return true;
            }

            return false;
        }

        #endregion

        #region 组件设计器生成的代码

        /// <summary>
        /// Disposing components also disposes the context menu created with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The menu item Names set here are the keys contextMenu_itemClicked matches on, so
        /// renaming an item breaks its action.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.contextMenu = new ContextMenuStrip(this.components);
            this.miSelectAll = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.miCopy = new ToolStripMenuItem();
            this.miPaste = new ToolStripMenuItem();
            this.assistorButton = new Button();
            this.contextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new ToolStripItem[] {
                this.miSelectAll,
                this.toolStripSeparator1,
                this.miCopy,
                this.miPaste});
            this.contextMenu.Name = "contextMenuStrip1";
            this.contextMenu.Size = new Size(146, 76);
            this.contextMenu.ItemClicked += new ToolStripItemClickedEventHandler(this.contextMenu_itemClicked);
            this.contextMenu.VisibleChanged += new EventHandler(this.contextMenu_visibleChanged);
            // 
            // miSelectAll
            // 
            this.miSelectAll.Name = "miSelectAll";
            this.miSelectAll.Size = new Size(145, 22);
            this.miSelectAll.Text = "全选(Ctrl+A)";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(142, 6);
            // 
            // miCopy
            // 
            this.miCopy.Image = Resources.copy1;
            this.miCopy.Name = "miCopy";
            this.miCopy.Size = new Size(145, 22);
            this.miCopy.Text = "复制(Ctrl+C)";
            // 
            // miPaste
            // 
            this.miPaste.Image = Resources.paste1;
            this.miPaste.Name = "miPaste";
            this.miPaste.Size = new Size(145, 22);
            this.miPaste.Text = "粘贴(Ctrl+V)";
            // 
            // assistorButton
            // 
            this.assistorButton.FlatAppearance.BorderSize = 0;
            this.assistorButton.FlatStyle = FlatStyle.Flat;
            this.assistorButton.Location = new Point(-1, -1);
            this.assistorButton.Name = "assistorButton";
            this.assistorButton.Size = new Size(1, 1);
            this.assistorButton.TabIndex = 2;
            this.assistorButton.UseVisualStyleBackColor = true;
            // 
            // Paper
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.ContextMenuStrip = this.contextMenu;
            this.Controls.Add(this.assistorButton);
            this.Name = "Paper";
            this.Padding = new Padding(0, 0, 6, 6);
            this.Size = new Size(428, 236);
            this.DragDrop += new DragEventHandler(this.paper_dragDrop);
            this.DragEnter += new DragEventHandler(this.paper_dragEnter);
            this.DragOver += new DragEventHandler(this.paper_dragOver);
            this.DragLeave += new EventHandler(this.paper_dragLeave);
            this.contextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }

}
