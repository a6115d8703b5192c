/*
 * Hosts a label layout editor: a ruler, a Paper canvas and two one-pixel guide lines sit inside
 * the scrolling workcc panel. Drag events on workcc move elements and resize the canvas or its
 * elements. Drag enter records what is dragged and where the mouse went down; drag over moves the
 * guide lines and a MoveBox outline and sets DragDropEffects.None when the target is out of
 * bounds; drag drop applies the change, resets anchors and syncs Paper to its config. InitFace
 * must run before any member that touches paper or the guide lines. IsModify compares the current
 * data with a copy taken by ShowData or ResetInitConfig.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WinControls.Base;
using Microsoft.WinControls.Base.Extensions;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.ComModel;
using Microsoft.WinControls.Designers.Common;

namespace Microsoft.WinControls.Designers {
    /// <summary>
    /// 标签设计器类型。
    /// </summary>
    public partial class LabelDesigner: UserControl {
        /// <summary>
        /// 标尺。
        /// </summary>
        private Ruler ruler;
        /// <summary>
        /// 画布。
        /// </summary>
        public Paper paper;
        /// <summary>
        /// 当前拖拽的锚点。
        /// </summary>
        private DesignerAnchor curAnchor;
        /// <summary>
        /// 当前拖拽的元素。
        /// </summary>
        private DesignerElementBase curElement;
        /// <summary>
        /// 当前拖拽的对象。
        /// </summary>
        private Control curObject;
        /// <summary>
        /// 操作时，节点的高亮框。
        /// </summary>
        private Control moveBox;
        /// <summary>
        /// 水平指示线。
        /// </summary>
        public Panel horizontalPointer;
        /// <summary>
        /// 垂直指示线。
        /// </summary>
        public Panel verticalPointer;

        /// <summary>
        /// Read only once, in InitFace, where the delegate is copied into paper.AfterOperate;
        /// handlers assigned to this field after InitFace never reach the paper.
        /// </summary>
        public EventHandler AfterOperate;
        /// <summary>
        /// 工作区。
        /// </summary>
        private Panel workcc = null;
        private Button assistorButton;
        /// <summary>
        /// 标尺的宽度。
        /// </summary>
        private int m_ruleWidth = 22;
        /// <summary>
        /// 初始数据
        /// </summary>
        private PaperConfig m_initConfig = new PaperConfig();
        /// <summary>
        /// 当前画布数据。
        /// </summary>
        private PaperConfig m_paperConfig = new PaperConfig();
        /// <summary>
        /// 鼠标按下的位置。
        /// </summary>
        private Point m_mouseDownPosition = new Point(-1, -1);


        /// <summary>
        /// 标签设计器构造函数。
        /// </summary>
        public LabelDesigner() {
            // InitializeComponent creates workcc and assistorButton and wires workcc's drag, paint
            // and mouse-move events to the handlers below.
            this.InitializeComponent();
            this.workcc.AllowDrop = true;
            // Double buffering and full repaint on resize apply to this UserControl itself, not to
            // the workcc panel inside it.
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        /// <summary>
        /// 是否对数据进行了修改。
        /// </summary>
        public bool IsModify {
            // Each read calls GetData, which rebuilds paper.PaperConfig.ElementList from the
            // paper's child controls, so reading this property also rewrites that list.
            get {
                return this.GetModifyStatus();
            }
        }
        /// <summary>
        /// 重置填充值。
        /// </summary>
        private Padding df;
        /// <summary>
        /// 重置填充值。
        /// </summary>
        [ReadOnly(true)]
        [Browsable(false)]
        public new Padding Padding {
            // Hides the inherited Padding: reads and writes only touch df and do not affect
            // layout. The real layout padding is set through base.Padding in OnLoad.
            get { return this.df; }
            set { this.df = value; }
        }
        /// <summary>
        /// 鼠标拖拽进入。
        /// </summary>
        /// <param name="sender">发送者。</param>
        /// <param name="e">拖拽参数。</param>
        private void workcc_dragEnter(object sender, DragEventArgs e) {
            // Drags that carry a ToolStripItem are left alone here, so no current object is
            // recorded for them.
            if(this.IsToolbarButton(e)) return;
            this.SetCurrentObjects(e);
            // (-1, -1) is the "not set" marker. A position already stored by SetMouseDownPosition
            // is kept, so the resize delta in ResetPaperSize is measured from the real press
            // point.
            if(this.m_mouseDownPosition.X == -1 || this.m_mouseDownPosition.Y == -1) {
                this.m_mouseDownPosition = new Point(e.X, e.Y);
            }
        }
        /// <summary>
        /// 鼠标拖拽过程。
        /// </summary>
        /// <param name="sender">发送者。</param>
        /// <param name="e">拖拽参数。</param>
        private void workcc_dragOver(object sender, DragEventArgs e) {
            if(this.curObject == null) return;
            // Drag event coordinates are in screen space; converting them gives the point relative
            // to workcc, which is the space the guide lines and move box are positioned in.
            var curPoint = this.workcc.PointToClient(new Point(e.X, e.Y));
            // The type is matched by its exact name, so only objects whose runtime type is named
            // DesignerAnchor take the anchor path; anything else is handled as an element.
            if(this.curObject.GetType().Name == "DesignerAnchor") {
                this.MoveCrossPointer_Anchor(curPoint, e);
            } else {
                this.MoveCrossPointer_Element(curPoint, e);
            }
            // The synchronous refresh on every drag-over step redraws workcc at once, so the guide
            // lines and move box do not leave trails.
            this.workcc.Refresh();
        }
        /// <summary>
        /// 鼠标离开设计区域。
        /// </summary>
        /// <param name="sender">发送者。</param>
        /// <param name="e">拖拽参数。</param>
        private void workcc_dragLeave(object sender, EventArgs e) {
            this.ClearMouseWorkStatus();
        }
        /// <summary>
        /// 数据拖拽完成。
        /// </summary>
        /// <param name="sender">发送者。</param>
        /// <param name="e">拖拽参数。</param>
        private void workcc_dragDrop(object sender, DragEventArgs e) {
            // Nothing was recorded at drag enter, for example a toolbar item, so the drop is
            // ignored.
            if(this.curObject == null) return;
            // The case is picked in order: a canvas resize anchor, then an element resize anchor,
            // else a moved element. IsPaperAnchor already excludes element anchors, so at most one
            // branch applies.
            if(this.IsPaperAnchor()) {
                this.ResetPaperSize(e);
            } else if(this.IsElementAnchor()) {
                this.paper.ResetElementSize(e);
            } else {
                this.ResetCurrentObjectPosition(e);
            }
            // After any of the three cases, anchors are re-laid out, drag mode is cleared and the
            // paper writes its face state back into its config.
            this.paper.ResetAnchors();
            this.paper.DragWorkMode = DragWorkMode.None;
            this.paper.SyncToConfig(true);
            this.HideCrossPointer();
        }
        /// <summary>
        /// 鼠标移动。
        /// </summary>
        /// <param name="sender">发送者。</param>
        /// <param name="e">拖拽参数。</param>
        private void workcc_mouseMove(object sender, MouseEventArgs e) {
            // While the paper is in MoveMutil mode, the cursor over workcc shows that dropping is
            // not allowed.
            if(this.paper != null && this.paper.DragWorkMode == DragWorkMode.MoveMutil) {
                this.workcc.Cursor = Cursors.No;
            }
        }
        /// <summary>
        /// 绘制辅助线。
        /// </summary>
        /// <param name="sender">事件发送者。</param>
        /// <param name="e">事件参数。</param>
        private void workcc_paint(object sender, PaintEventArgs e) {
            // While either guide line is shown, the shadow is not redrawn, because DrawShadow
            // fills the whole panel and would paint over the lines.
            if((this.verticalPointer != null && verticalPointer.Visible) || (this.horizontalPointer != null && horizontalPointer.Visible)) {
                //不覆盖指示线。
            } else UIAssistor.AsyncNotRepeatCall(this, this, "DrawShadow", new object[] { e }, 250);
        }
        /// <summary>
        /// 绘制画布虚线。
        /// </summary>
        /// <param name="e"></param>
        private void DrawShadow(PaintEventArgs e) {
            // Draws through its own Graphics from workcc rather than the one in e. The background
            // fill below wipes the whole panel before the paper's edge shadow is drawn again.
            var g = this.workcc.CreateGraphics();
            var erasePen = new Pen(Color.FromArgb(0, 0, 0));
            var clearRect = new Rectangle(0, 0, this.workcc.Bounds.Width, this.workcc.Bounds.Height);
            using(var clearBrush = new SolidBrush(this.workcc.BackColor)) {
                g.FillRectangle(clearBrush, clearRect);
            }

            // r and b are the last pixel column and row of workcc. For example, a 942×690 panel
            // gives r = 941 and b = 689, where the black right and bottom border lines go.
            var r = clearRect.Width - 1;
            var b = clearRect.Height - 1;
            //右
            g.DrawLine(erasePen, r, 0, r, b);
            //下
            g.DrawLine(erasePen, 0, b, r, b);

            var x = this.paper.Bounds.Left;
            var y = this.paper.Bounds.Top;
            var width = this.paper.Bounds.Width;
            var height = this.paper.Bounds.Height;
            // The right shadow starts one pixel below the paper's top. The bottom shadow starts
            // one pixel right of its left edge and runs one pixel past its right edge, so the two
            // strokes meet at the corner.
            var lineStart = new Point(x + width, y + 1);    // 线画到右侧差1个点。
            var lineEnd = new Point(x + width, y + height);
            BorderTool.DrawShadowLine(g, lineStart, lineEnd, Color.Empty, Color.Black, 4, SplitShadowType.Line_Shadow, 1);
            lineStart = new Point(x + 1, y + height);
            lineEnd = new Point(x + width + 1, y + height);
            BorderTool.DrawShadowLine(g, lineStart, lineEnd, Color.Empty, Color.Black, 4, SplitShadowType.Line_Shadow, 1);
            erasePen.Dispose();
            g.Dispose();
        }

        /// <summary>
        /// The Padding assignment uses base.Padding, so the 22-pixel ruler band on the left and top
        /// is real layout padding, unlike the hiding Padding property.
        /// </summary>
        protected override void OnLoad(EventArgs e) {
            if(this.ParentForm != null) {
                //开启客户端窗口键盘的KeyDown事件。
                this.ParentForm.KeyPreview = true;
            }
            base.Padding = new Padding(this.m_ruleWidth, this.m_ruleWidth, 0, 0);
            base.OnLoad(e);
        }
        /// <summary>
        /// horizontalPointer and verticalPointer are created together in InitFace, so checking one
        /// for null covers both. They are kept one pixel shorter than workcc.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e) {
            base.OnSizeChanged(e);
            if(this.horizontalPointer != null) {
                this.horizontalPointer.Width = this.workcc.Width - 1;
                this.verticalPointer.Height = this.workcc.Height - 1;
            }
            if(this.ruler != null) {
                this.ruler.DrawFace();
            }
        }
        /// <summary>
        /// The ruler is redrawn so its face follows the enabled state.
        /// </summary>
        protected override void OnEnabledChanged(EventArgs e) {
            base.OnEnabledChanged(e);
            if(this.ruler != null) {
                this.ruler.DrawFace();
            }
        }

        /// <summary>
        /// 初始化设计器界面。
        /// </summary>
        public void InitFace() {
            // 添加标尺。
            this.ruler = new Ruler(this);
            //添加绘图面板。
            var paper = this.paper = new Paper(this);
            // The delegate's current value is copied here, so AfterOperate has to be assigned
            // before InitFace is called.
            paper.AfterOperate = this.AfterOperate;
            this.workcc.Controls.Add(paper);
            // 初始化绘图面板。
            paper.InitFace(null);

            Panel hor;
            hor = horizontalPointer = new Panel();
            hor.Padding = new Padding(0);
            hor.Top = this.workcc.Top;
            // This reads the hiding Padding property, which is df, not the ruler padding set in
            // OnLoad, so the line starts at df.Left (0 unless Padding was assigned).
            hor.Left = this.Padding.Left;
            hor.Height = 1;
            hor.BackColor = Color.FromArgb(255, 128, 255);
            hor.BorderStyle = BorderStyle.None;
            hor.Visible = false;
            this.workcc.Controls.Add(hor);
            // Both guide lines are brought in front of the paper so they stay visible over its
            // elements while dragging.
            hor.BringToFront();

            Panel vor;
            vor = verticalPointer = new Panel();
            vor.Padding = new Padding(0);
            vor.Top = this.workcc.Top;
            vor.Left = this.workcc.Left;
            vor.Width = 1;
            vor.BackColor = Color.FromArgb(255, 128, 255);
            vor.Visible = false;
            this.workcc.Controls.Add(vor);
            vor.BringToFront();

            // 添加键盘捕获。
            Form frm = this.ParentForm;
            // ParentForm must already exist when InitFace runs; on a control not yet placed on a
            // form this line throws NullReferenceException.
            frm.KeyPreview = true;
            // 初始化标尺
            this.ruler.DrawFace();
        }
        /// <summary>
        /// 重置初始配置项。
        /// </summary>
        public void ResetInitConfig() {
            // A serialized copy of the paper's config is the baseline for IsModify, so later edits
            // to the live config do not change it.
            this.m_initConfig = Microsoft.Common.Serial.Copy(this.paper.PaperConfig) as PaperConfig;
        }
        /// <summary>
        /// 显示数据。
        /// </summary>
        /// <param name="_data">数据。</param>
        public void ShowData(PaperConfig _data) {
            // With null, the paper's items are cleared before the baseline copy is taken and the
            // paper is shown the null data.
            if(_data == null) {
                this.paper.DeleteItems();
            }
            this.m_initConfig = Microsoft.Common.Serial.Copy(_data) as PaperConfig;
            this.paper.ShowData(_data);
        }
        /// <summary>
        /// 获取数据。
        /// </summary>
        /// <returns>数据。</returns>
        public PaperConfig GetData() {
            // The paper's own config object is returned, not a copy. Its element list is refilled
            // from the paper's DesignerElementBase children in Controls order, so callers get the
            // live instance and see element order as the z-order of the controls.
            var o = this.paper.PaperConfig;
            o.ElementList.Clear();
            //这里有点复杂，因为使用paper.PaperConfig.ElementList.Clear(),再使用paper.PaperConfig.ElementList.Add()是不生效的。
            foreach(var item in this.paper.Controls) {
                if(item is DesignerElementBase) {
                    o.ElementList.Add((item as DesignerElementBase).Config);
                }
            }
            return o;
        }
        /// <summary>
        /// 清除数据。
        /// </summary>
        public void ClearData() {
            // Both configs are set to null, so IsModify reports true until ShowData or
            // ResetInitConfig sets a baseline again.
            this.paper.DeleteItems();
            this.m_initConfig = null;
            this.m_paperConfig = null;
        }

        /// <summary>
        /// 处理键盘事件。
        /// </summary>
        /// <param name="_keys">按键信息。</param>
        public void ProcessKeys(Keys _keys) {
            // Keys is a flags enum, so a combination such as Control+Left prints as "Left,
            // Control"; removing spaces and lowering gives "left,control" for the cases below.
            // Combinations that are not listed, such as those with Shift, do nothing.
            var keyData = _keys.ToString().Replace(" ", "").ToLower();
            switch(keyData) {
                case "left":
                case "right":
                case "up":
                case "down":
                    this.MoveElements(keyData);
                    break;
                case "left,control":
                case "right,control":
                case "up,control":
                case "down,control":
                    // Ctrl plus an arrow resizes the selected elements; the modifier is removed so
                    // the paper gets only the direction, for example "left".
                    this.ResetElementsSize(keyData.Replace(",control", ""));
                    break;
                case "delete":
                    this.paper.DeleteSelectedItems();
                    break;
                case "a,control":
                    this.paper.SelectAll();
                    break;
                case "c,control":
                    this.paper.Copy();
                    break;
                case "v,control":
                    this.paper.Paste(null);
                    break;
            }
        }
        /// <summary>
        /// 对齐选中的对象。
        /// </summary>
        public void SetAlign(AlignDirection _direction) {
            this.paper.SetAlign(_direction);
        }
        /// <summary>
        /// 对齐选中的对象。
        /// </summary>
        public void SetAlign(string _direction) {
            if(string.IsNullOrEmpty(_direction)) return;
            // Only the first letter is raised to upper case, for example "left" becomes "Left",
            // because Enum.Parse here is case-sensitive. A name that AlignDirection does not
            // define makes Enum.Parse throw ArgumentException.
            _direction = _direction.Substring(0, 1).ToUpper() + _direction.Substring(1);
            var o = Enum.Parse(typeof(AlignDirection), _direction);
            if(o != null) {
                this.paper.SetAlign((AlignDirection)o);
            }
        }
        /// <summary>
        /// 统一选中元素的大小。
        /// </summary>
        /// <param name="_type">统一的类型。</param>
        public void AdjustSize(AdjustSizeType _type) {
            this.paper.AdjustToSameSize(_type);
        }
        /// <summary>
        /// 统一选中元素的大小。
        /// </summary>
        /// <param name="_type">统一的类型。</param>
        public void AdjustSize(string _type) {
            if(string.IsNullOrEmpty(_type)) return;
            // Same conversion as SetAlign: "width" becomes "Width", then it is parsed as
            // AdjustSizeType, and unknown names throw.
            _type = _type.Substring(0, 1).ToUpper() + _type.Substring(1);
            var o = Enum.Parse(typeof(AdjustSizeType), _type);
            if(o != null) {
                this.paper.AdjustToSameSize((AdjustSizeType)o);
            }
        }
        /// <summary>
        /// 删除选中的对象。
        /// </summary>
        public void DeleteSelectedItems() {
            this.paper.DeleteSelectedItems();
        }
        // 复制。
        public void Copy() {
            this.paper.Copy();
        }
        // 粘贴。
        public void Paste() {
            this.paper.Paste(null);
        }
        /// <summary>
        /// 设置背景图片。
        /// </summary>
        /// <param name="_fileName">图片路径。</param>
        public void SetBackgroundImage(string _fileName) {
            // A path that does not exist is ignored without error.
            if(!System.IO.File.Exists(_fileName)) return;
            var o = Image.FromFile(_fileName);
            // The image is scaled to the paper's current size, and the same instance is stored in
            // the config and shown as the paper's background.
            o = GraphicsTool.Zoom(o, this.paper.Width, this.paper.Height);
            this.paper.PaperConfig.Background.Image = o;
            this.paper.BackgroundImage = o;
        }
        /// <summary>
        /// 刷新面板。
        /// </summary>
        public void RefreshFace() {
            this.paper.SyncToFace();
        }
        /// <summary>
        /// 设置输入焦点。
        /// </summary>
        public void SetFocus() {
            this.paper.SetFoucs();
        }
        /// <summary>
        /// 获取选中的对象(目前用于获取格式)。
        /// </summary>
        /// <returns>选中的对象。</returns>
        public object GetSelectedObjects() {
            // Callers get either the Paper itself, when the canvas has focus, or a List of
            // selected elements, and must check which type they received.
            if(this.paper.IsFocused) {
                return this.paper;
            } else {
                var o = new List<DesignerElementBase>();
                o = this.paper.GetSelectedElements();
                return o;
            }
        }

        /// <summary>
        /// 显示十字指示线。
        /// </summary>
        /// <param name="_anchor">拖拽的锚点。</param>
        internal void ShowCrossPointer(DesignerAnchor _anchor = null) {
            // Both lines are first stretched across the whole of workcc, then only the ones that
            // fit the drag are shown.
            this.horizontalPointer.Left = 0;
            this.horizontalPointer.Width = this.workcc.Width;
            this.verticalPointer.Top = 0;
            this.verticalPointer.Height = this.workcc.Height;
            //
            if(_anchor == null) {
                this.verticalPointer.Visible = true;
                this.horizontalPointer.Visible = true;
                this.SetMoveLayer();
            } else {
                var o = _anchor.Tag as AnchorData;
                // An edge anchor resizes along one axis only: top or bottom shows just the
                // horizontal line, left or right just the vertical one. Any other direction shows
                // both.
                switch(o.Dictrection) {
                    case "top":
                    case "bottom":
                        this.verticalPointer.Visible = false;
                        this.horizontalPointer.Visible = true;
                        break;
                    case "left":
                    case "right":
                        this.verticalPointer.Visible = true;
                        this.horizontalPointer.Visible = false;
                        break;
                    default:
                        this.verticalPointer.Visible = true;
                        this.horizontalPointer.Visible = true;
                        break;
                }
                this.SetMoveLayer();
            }
        }
        /// <summary>
        /// 隐藏指示线。
        /// </summary>
        internal void HideCrossPointer() {
            this.verticalPointer.Visible = false;
            this.horizontalPointer.Visible = false;
            // Paper content is re-enabled each time the pointers are hidden, which ends the drag
            // state set on the paper's children.
            this.paper.SetContentEnable(true);
        }
        /// <summary>
        /// 设置拖拽的xy坐标。
        /// </summary>
        /// <param name="e"></param>
        internal void SetCrossPointerLocation(DragEventArgs e, OffsetData _offset = null) {
            Point movePoint;
            if(_offset != null) {
                // The offset is taken off in screen coordinates before the conversion. For
                // example, screen point (400, 300) with offset (10, 5) places the lines at the
                // client position of (390, 295).
                movePoint = this.workcc.PointToClient(new Point(e.X - _offset.OffsetX, e.Y - _offset.OffsetY));
            } else {
                movePoint = this.workcc.PointToClient(new Point(e.X, e.Y));
            }
            //
            this.verticalPointer.Left = movePoint.X;
            this.horizontalPointer.Top = movePoint.Y;
        }
        /// <summary>
        /// 获取十字指示线idepostion的屏幕坐标。
        /// </summary>
        /// <returns></returns>
        internal Point GetCrossPointerScreenPoint() {
            var x = this.verticalPointer.Left;
            var y = this.horizontalPointer.Top;
            // This is the inverse of SetCrossPointerLocation: the lines' client crossing point is
            // turned back into screen coordinates.
            var o = this.workcc.PointToScreen(new Point(x, y));
            return o;
        }
        /// <summary>
        /// 设置鼠标按下的位置。
        /// </summary>
        /// <param name="_screenPoint"></param>
        internal void SetMouseDownPosition(Point _screenPoint) {
            // The position is stored in screen coordinates, as drag events report them.
            this.m_mouseDownPosition = _screenPoint;
        }
        /// <summary>
        /// Resets every piece of drag state to its starting value, including the (-1, -1)
        /// mouse-down marker, so the next drag enter records a fresh press point.
        /// </summary>
        internal void ClearMouseWorkStatus() {
            this.curAnchor = null;
            this.curElement = null;
            this.curObject = null;
            this.m_mouseDownPosition = new Point(-1, -1);
            this.paper.Enabled = true;
            this.horizontalPointer.Visible = false;
            this.verticalPointer.Visible = false;
            this.paper.SetContentEnable(true);
            if(this.moveBox != null)
                this.moveBox.Visible = false;
            this.HideCrossPointer();
            this.workcc.Cursor = Cursors.Default;
        }

        /// <summary>
        /// 设置当前操作的属性。
        /// </summary>
        /// <param name="e">拖拽参数。</param>
        private void SetCurrentObjects(DragEventArgs e) {
            this.curAnchor = null;
            this.curElement = null;
            this.curObject = null;
            // The anchor is read from the drag data while an element comes from the drag source.
            // Any other source leaves curObject null, so drag over and drop do nothing.
            var objSource = e.GetSource();
            if(objSource is DesignerAnchor) {
                this.curAnchor = e.Data.GetData(typeof(DesignerAnchor)) as DesignerAnchor;
                this.curObject = this.curAnchor;
            } else if(objSource is DesignerElementBase) {
                this.curElement = objSource as DesignerElementBase;
                this.curObject = this.curElement;
            }
            e.Effect = DragDropEffects.Move;
        }
        /// <summary>
        /// 移动锚点指示线。
        /// </summary>
        /// <param name="_p"></param>
        private void MoveCrossPointer_Anchor(Point _p, DragEventArgs _e) {
            var anchor = this.curObject as DesignerAnchor;
            this.ShowCrossPointer(anchor);
            this.verticalPointer.Left = _p.X;
            this.horizontalPointer.Top = _p.Y;
            //控符锚点越界检测。
            if(anchor.LinkElement != null && anchor.LinkElement.Parent is Paper && !this.IsInPaper(_e)) {
                _e.Effect = DragDropEffects.None;
                this.ShowAreaStatus(true);
            } else {
                _e.Effect = DragDropEffects.Move;
                this.ShowAreaStatus(false);
            }
        }
        /// <summary>
        /// 移动元素指示线。
        /// </summary>
        /// <param name="_p"></param>
        private void MoveCrossPointer_Element(Point _p, DragEventArgs _e) {
            this.verticalPointer.Visible = true;
            this.horizontalPointer.Visible = true;
            // The lines mark the element's top-left corner, not the cursor. For example, client
            // point (150, 80) with a mouse offset of (10, 5) gives (139, 74).
            var locationPoint = new Point(_p.X - this.curElement.MouseOffset.OffsetX - 1, _p.Y - this.curElement.MouseOffset.OffsetY - 1);
            this.verticalPointer.Left = locationPoint.X;
            this.horizontalPointer.Top = locationPoint.Y;
            //移动中的盒子边框线。
            if(this.moveBox == null) {
                // The move box is created lazily on the first element drag and then reused, shown
                // and hidden for later drags.
                this.CreateMoveBox();
            }
            this.moveBox.Visible = true;
            this.moveBox.Left = locationPoint.X;
            this.moveBox.Top = locationPoint.Y;
            this.moveBox.Width = this.curObject.Width;
            this.moveBox.Height = this.curObject.Height;
            //移动元素越界检测。
            var screenPoint = this.workcc.PointToScreen(this.moveBox.Location);
            if(this.curElement.IsValidatePosition(screenPoint)) {
                _e.Effect = DragDropEffects.Move;
                this.ShowAreaStatus(false);
            } else {
                _e.Effect = DragDropEffects.None;
                this.ShowAreaStatus(true);
            }
        }
        /// <summary>
        /// 创建移动盒。
        /// </summary>
        private void CreateMoveBox() {
            var c = this.curObject;
            var box = new MoveBox();
            box.ForeColor = Color.Red;
            box.AutoSize = false;
            box.Top = c.Top;
            box.Left = c.Left;
            box.Width = c.Width;
            box.Height = c.Height;
            box.BorderStyle = BorderStyle.None;
            box.BackColor = this.paper.BackColor;
            // 解决盒子在圆角下，显示有残影，总是重现上次的位置。
            box.Enabled = false;
            this.moveBox = box;
            this.workcc.Controls.Add(box);
            box.BringToFront();
            this.horizontalPointer.BringToFront();
            this.verticalPointer.BringToFront();
            // After the guide lines are raised, the box is raised again, so it ends up above the
            // lines.
            box.BringToFront();
        }
        /// <summary>
        /// 移动十字指示线时，显示到该图层之前。
        /// </summary>
        private void SetMoveLayer() {
            this.verticalPointer.BringToFront();
            this.horizontalPointer.BringToFront();
            if(this.moveBox != null) this.moveBox.BringToFront();
        }
        /// <summary>
        /// 检测点是否在画布中。
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        private bool IsInPaper(DragEventArgs e) {
            // The check uses strict inequality against the paper's top-left and a corner two
            // pixels inside its bottom-right. For example, a 300×200 paper at (20, 10) accepts
            // screen points strictly inside the screen images of (20, 10) and (318, 208).
            var p = new Point(e.X, e.Y);
            var p1 = this.paper.Parent.PointToScreen(this.paper.Location);
            var p2 = this.paper.Parent.PointToScreen(new Point(this.paper.Left + this.paper.Width - 2, this.paper.Top + this.paper.Height - 2));
            if(p.X > p1.X && p.X < p2.X && p.Y > p1.Y && p.Y < p2.Y) {
                return true;
            } else return false;
        }
        /// <summary>
        /// 是否是工具栏按钮。
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        private bool IsToolbarButton(DragEventArgs e) {
            return !(e.Data.GetData(typeof(ToolStripItem)) == null);
        }
        /// <summary>
        /// 是否操作的画布锚点。
        /// </summary>
        /// <returns></returns>
        private bool IsPaperAnchor() {
            // A DesignerAnchor that is not an element anchor is treated as the paper's own resize
            // anchor.
            return this.curObject.GetType().Name == "DesignerAnchor" && !this.IsElementAnchor();
        }
        /// <summary>
        /// 是否是元素锚点。
        /// </summary>
        /// <returns></returns>
        private bool IsElementAnchor() {
            // An anchor counts as an element anchor when its linked element's parent is the Paper.
            if(this.curObject != null && this.curObject is DesignerAnchor
                && (this.curObject as DesignerAnchor).LinkElement.Parent is Paper) {
                return true;
            } else return false;
        }
        /// <summary>
        /// 是否是画布中的元素。
        /// </summary>
        /// <returns></returns>
        private bool IsPaperElement() {
            return this.curObject != null && this.curObject is DesignerElementBase && !(this.curElement == this.paper);
        }
        /// <summary>
        /// 重置当前对象的位置。
        /// </summary>
        /// <param name="e">拖拽参数。</param>
        private void ResetCurrentObjectPosition(DragEventArgs e) {
            // The element is placed where the move box was last drawn, so this relies on
            // MoveCrossPointer_Element having created and positioned moveBox during the drag.
            var screenPoint = this.workcc.PointToScreen(this.moveBox.Location);
            this.curElement.SetPosition(screenPoint);
            this.paper.HideAnchors();
            this.ClearMouseWorkStatus();
            this.workcc.Refresh();
        }
        /// <summary>
        /// 重置画布大小。
        /// </summary>
        /// <param name="e">拖拽参数。</param>
        private void ResetPaperSize(DragEventArgs e) {
            // The paper grows by how far the mouse moved since the press. For example, a press at
            // screen (500, 300) and a drop at (540, 320) make a 300×200 paper 340×220; moving up
            // or left shrinks it.
            var walked = e.X - this.m_mouseDownPosition.X;
            var heighted = e.Y - this.m_mouseDownPosition.Y;
            var newWidth = this.paper.Width + walked;
            var newHeight = this.paper.Height + heighted;
            this.paper.ResetSize(newWidth, newHeight);
            this.ClearMouseWorkStatus();
            this.workcc.Refresh();
        }
        /// <summary>
        /// 移动元素。
        /// </summary>
        /// <param name="_direction">方向。</param>
        private void MoveElements(string _direction) {
            this.paper.MoveElements(_direction);
        }
        /// <summary>
        /// 放大选中的元素。
        /// </summary>
        /// <param name="_direction">方向。</param>
        private void ResetElementsSize(string _direction) {
            this.paper.ResetSize(_direction);
            // The new sizes are written back into the config right away, as the drop handler does
            // after a mouse resize.
            this.paper.SyncToConfig(true);
        }
        /// <summary>
        /// 显示指示线状态。
        /// </summary>
        /// <param name="_isOver"></param>
        private void ShowAreaStatus(bool _isOver) {
            if(this.moveBox != null) {
                this.moveBox.ForeColor = Color.Red;
                // A warning text is shown inside the move box while the position is out of bounds,
                // and cleared again when it is valid.
                this.moveBox.Text = _isOver ? "已超出" : "";
            }
        }

        /// <summary>
        /// 获得数据的修改状态。
        /// </summary>
        private bool GetModifyStatus() {
            // Checks run from cheap to detailed: a missing baseline or a different element count,
            // then canvas size, background margins and image, then each element by index.
            // Reordering elements therefore counts as a change.
            PaperConfig initConfig = this.m_initConfig;
            PaperConfig curConfig = this.GetData();
            // After ClearData the baseline is null, so this returns true.
            if(initConfig == null || curConfig.ElementList.Count != initConfig.ElementList.Count) return true;
            else if(initConfig.Width != curConfig.Width || initConfig.Height != curConfig.Height) {
                return true;
            } else if(initConfig.Background.Margin.Left != curConfig.Background.Margin.Left
                || initConfig.Background.Margin.Right != curConfig.Background.Margin.Right
                || initConfig.Background.Margin.Top != curConfig.Background.Margin.Top
                || initConfig.Background.Margin.Bottom != curConfig.Background.Margin.Bottom
                || initConfig.Background.Image != curConfig.Background.Image) {
                return true;
            } else {
                for(int i = 0; i < curConfig.ElementList.Count; i++) {
                    var curElement = curConfig.ElementList[i];
                    var initElement = initConfig.ElementList[i];
                    // Only the listed fields are compared. Font is compared by size alone, and
                    // background images with != on Image, which compares references rather than
                    // pixels.
                    if(curElement.AutoSize != initElement.AutoSize
                        || curElement.Bold != initElement.Bold
                        || curElement.ElementType != initElement.ElementType
                        || curElement.FieldName != initElement.FieldName
                        || curElement.Font.Size != initElement.Font.Size
                        || curElement.Height != initElement.Height
                        || curElement.Text != initElement.Text
                        || curElement.TextLength != initElement.TextLength
                        || curElement.Top != initElement.Top
                        || curElement.Left != initElement.Left
                        || curElement.Width != initElement.Width
                        || curElement.Background.Image != initElement.Background.Image

                        ) {
                        return true;
                    }

                }
                return false;
            }
        }
    }

}
