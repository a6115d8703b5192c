/*
 * Base control for both items on a label design surface and, when the instance is a Paper, the
 * surface itself. Each instance keeps up to eight resize anchors, keyed by direction, as sibling
 * controls in its parent and moves them around its bounds; FocusAnchors limits which ones appear.
 * A left mouse down on an element records the start state and tells the designer and the paper. It
 * then toggles the anchors when Ctrl is held, or otherwise starts a work state on the paper; mouse
 * up clears those states. Showing anchors while focused fires AfterOperate directly for a Paper,
 * or schedules CallAfterSelect through UIAssistor for an element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.CSharp;
using System.Drawing;
using System.Drawing.Drawing2D;
using Microsoft.WinControls.ComModel;
using Microsoft.WinControls.Common;

namespace Microsoft.WinControls.Designers.Common
{
    public class DesignerElementBase : UserControl
    {
        /// <summary>
        /// Keys are direction names such as top or left-top. Anchors are created on first use by
        /// CreateAnchor and reused after that; Delete removes and disposes them.
        /// </summary>
        Dictionary<string, DesignerAnchor> m_anchors = new Dictionary<string, DesignerAnchor>();

        /// <summary>
        /// Invoked directly only for a Paper. For elements, only a non-null value matters, because
        /// CallAfterSelect calls SyncToConfig instead of invoking it.
        /// </summary>
        public EventHandler AfterOperate;

        private LabelDesigner m_designer;

        /// <summary>
        /// Comma-separated codes t, b, l, r, lt, rt, lb and rb. A null or empty value shows all
        /// eight anchors.
        /// </summary>
        private string _focusAnchors;

        /// <summary>
        /// Pointer position inside the element at the last left mouse down.
        /// </summary>
        private OffsetData _MouseOffset;


        private bool _IsCanMove;


        /// <summary>
        /// Location captured at the last left mouse down.
        /// </summary>
        private Point m_initPosition;

        /// <summary>
        /// Incremented on every left mouse down on an element.
        /// </summary>
        public long m_clickIndex = 0;

        private DesignerElementConfig m_config;

        public DesignerElementBase(LabelDesigner _designer)
        {
            m_designer = _designer;

            InitializeComponent();
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);//解决控件闪烁问题

        }

        public DesignerElementBase() {
            InitializeComponent();
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);//解决控件闪烁问题
        }

        private Paper Paper
        {
            get {
                // Resolves to the instance itself for a Paper, otherwise to the parent. Elements
                // are expected to sit directly on a Paper.
                return (this is Paper) ? this as Paper : this.Parent as Paper;
            }
        }

        public LabelDesigner Designer
        {
            get { return m_designer; }
            set { m_designer = value; }
        }

        public string FocusAnchors
        {
            get { return _focusAnchors; }
            set { _focusAnchors = value; }
        }

        public OffsetData MouseOffset
        {
            get { return _MouseOffset; }
            set { _MouseOffset = value; }
        }


        public bool IsFocused
        {
            get {


                // Uses the Visible flag of whichever anchor the dictionary yields first. It is
                // false before any anchor has been created.
                return m_anchors.Count > 0 && m_anchors.Values.First().Visible;
            }
        }



        public bool IsCanMove
        {
            get { return _IsCanMove; }
            set { _IsCanMove = value; }
        }

        public bool IsElement
        {
            get
            {
                return !(this is Paper);
            }
        }

        public long ClickIndex { get => m_clickIndex; set => m_clickIndex = value; }
        public Point InitPosition { get => m_initPosition; set => m_initPosition = value; }
        
        public DesignerElementConfig Config { get => m_config; set => m_config = value; }

        private void anchor_mouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Control anchor = sender as Control;

                // Starts a drag that carries the anchor control itself as the payload.
                anchor.DoDragDrop(anchor, DragDropEffects.Copy | DragDropEffects.Move);
            }
        }

        public void SetFoucs()
        {
            ShowAnchors();
        }

        internal void ShowAnchors()
        {
            ShowAnchors(true);

        }

        /// <summary>
        /// Moves and resizes anchors to follow the element without setting Visible.
        /// </summary>
        internal void RefreshAnchors() {
            ShowAnchors(false);
        }

        internal void HideAnchors()
        {
            // Anchors are repositioned first, creating any that are missing, then hidden one by
            // one and the element repainted.
            ShowAnchors(false);


            foreach (KeyValuePair<string, DesignerAnchor> control in m_anchors)
            {
                control.Value.Visible = false;
            }

            this.Refresh();
        }

        internal bool IsExistAnchor(string _key)
        {
            string focusAnchors = FocusAnchors;
            if (string.IsNullOrEmpty(focusAnchors)) return false;

            // Whole-code matching: with FocusAnchors "lt,rb", the key "t" is not found, since
            // only complete comma-separated codes are compared.
            if (!focusAnchors.Split(',').Contains(_key))
            {
                return false;
            }
            else {
                return true;
            }
        }

        /// <summary>
        /// Converts the screen point into parent coordinates and requires the whole element to fit
        /// inside the parent. Example: parent 400 wide, element 100 wide: X from 0 to 300 passes,
        /// 301 fails.
        /// </summary>
        internal bool IsValidatePosition(Point _screenPoint)
        {

            Point p = this.Parent.PointToClient(_screenPoint);

            if (p.X < 0 || p.X + this.Width > this.Parent.Width)
            {
                return false;
            }
            else if (p.Y < 0 || p.Y + this.Height > this.Parent.Height)
            {
                return false;
            }
            else
            {
                return true;
            }
        }


        /// <summary>
        /// Points that fail the check are ignored rather than clamped; on success the anchors
        /// follow the new location.
        /// </summary>
        internal void SetPosition(Point _screenPoint)
        {
            if (IsValidatePosition(_screenPoint))
            {
                this.Location = this.Parent.PointToClient(_screenPoint);
                RefreshAnchors();
            }
        }



        /// <summary>
        /// The element leaves its parent but is not disposed here. Its anchors are removed from
        /// their parent and disposed, and clearing the dictionary makes a later ShowAnchors create
        /// fresh ones.
        /// </summary>
        internal void Delete()
        {
            this.Parent.Controls.Remove(this);

            foreach (Control item in m_anchors.Values)
            {
                item.Parent.Controls.Remove(item);
                item.Dispose();
            }
            m_anchors.Clear();
        }

        /// <summary>
        /// Subclasses override this to supply their content.
        /// </summary>
        public virtual object GetContent()
        {
            return null;
        }

        public virtual void ResetAutoSize() {
        }

        protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
            // Focus is taken before the button check, so right clicks and clicks on the Paper also
            // focus it.
            Focus();//获取焦点

            if (e.Button != MouseButtons.Left || !IsElement) return;

            InitPosition =Location;

            ClickIndex++;

            // The click point is converted to screen coordinates so that the designer and the
            // paper receive it in one shared space.
            Point location = PointToScreen(e.Location);

            this.m_designer.SetMouseDownPosition(location);

            this.Paper.SetMouseDownPosition(location);

            MouseOffset = new OffsetData { OffsetX = e.X, OffsetY = e.Y };

            // Holding Ctrl only toggles this element's anchors and starts no paper work state.
            // BringToFront below runs in both branches.
            if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
            {
                if (IsFocused)
                {
                    this.HideAnchors();
                }
                else
                {
                    this.ShowAnchors();
                }
            }
            else
            {
                this.Paper.StartMouseWorkStatus(this);

            }

            this.BringToFront(); //置前
        }

        protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
        {
            // Mirrors OnMouseDown: only left-button releases on elements clear the designer and
            // paper states.
            if (e.Button != MouseButtons.Left || !IsElement) return;

            Designer.ClearMouseWorkStatus();

            this.Paper.ClearMouseWorkStatus();
            Paper.SetAssistFoucs();
            
        }
        protected override void OnSizeChanged(System.EventArgs e)
        {
             base.OnSizeChanged(e);
            // Both sides are kept at 10 pixels or more, except for a type named exactly
            // LineElement; the check is by name, so a subclass of it with another name is clamped.
            // Setting Width or Height here raises OnSizeChanged again, and that pass changes
            // nothing.
            if (this.GetType().Name != "LineElement") {
                if (this.Width < 10) this.Width = 10;
                if (this.Height < 10) this.Height = 10;
            }

            ResetAutoSize();
    }

        /// <summary>
        /// Invoked by name through UIAssistor, so renaming it breaks the string passed in
        /// ShowAnchors.
        /// </summary>
        protected void CallAfterSelect()
        {
            Focus();
            if (AfterOperate != null)
            {
                this.Paper.SyncToConfig(true);
            }
        }

        /// <summary>
        /// Edge anchors are strips along the element, IconSize thick. Corner anchors carry no size,
        /// so CreateAnchor makes them IconSize squares. Example: element at (50,40), 100x30, size
        /// 6: top at (50,34) 100x6, right at (150,40) 6x30, right-bottom at (150,70) 6x6.
        /// </summary>
        private void ShowAnchors(bool _isSetVisble)
        {
            // Anchors live in the parent's coordinate space, so nothing can be placed without a
            // parent.
            if (Parent == null) return;

            string focusAnchors = FocusAnchors;
            int size = DesignerAnchor.IconSize;

            List<AnchorData> anchorList = new List<AnchorData>();

            bool isNullAnchor = string.IsNullOrEmpty(focusAnchors);
            AnchorData anchor;
            if (isNullAnchor||IsExistAnchor("t"))
            {
                anchor = new AnchorData();
                anchor.Dictrection = "top";
                anchor.X = Bounds.X;
                anchor.Y = Bounds.Y - size;
                anchor.Width = Width;
                anchor.Height = size;
                anchor.Cursor = Cursors.SizeNS;
                anchorList.Add(anchor);
            }
            if (isNullAnchor || IsExistAnchor("b"))
            {
                anchor = new AnchorData();
                anchor.Dictrection = "bottom";
                anchor.X = Bounds.X; anchor.Y = Bounds.Y + Height;
                anchor.Width = Width;
                anchor.Height = size;
                anchor.Cursor = Cursors.SizeNS;
                anchorList.Add(anchor);
            }
            if (isNullAnchor || IsExistAnchor("l"))
            {
                anchor = new AnchorData();
                anchor.Dictrection = "left";
                anchor.X = Bounds.X - size; anchor.Y = Bounds.Y;
                anchor.Width = size;
                anchor.Height = Height;
                anchor.Cursor = Cursors.SizeWE;
                anchorList.Add(anchor);
            }
            if (isNullAnchor || IsExistAnchor("r"))
            {
                anchor = new AnchorData();
                anchor.Dictrection = "right";
                anchor.X = Bounds.X + Width; anchor.Y = Bounds.Y;
                anchor.Width = size;
                anchor.Height = Height;
                anchor.Cursor = Cursors.SizeWE;
                anchorList.Add(anchor);
            }
            if (isNullAnchor || IsExistAnchor("lt"))
            {
                anchor = new AnchorData();
                anchor.Dictrection = "left-top";
                anchor.X = Bounds.X - size; anchor.Y = Bounds.Y - size;
                anchor.Cursor = Cursors.SizeNWSE;
                anchorList.Add(anchor);
            }
            if (isNullAnchor || IsExistAnchor("rt"))
            {
                anchor = new AnchorData();
                anchor.Dictrection = "right-top";
                anchor.X = Bounds.X + Width; anchor.Y = Bounds.Y - size;
                anchor.Cursor = Cursors.SizeNESW;
                anchorList.Add(anchor);
            }
            if (isNullAnchor || IsExistAnchor("lb"))
            {
                anchor = new AnchorData();
                anchor.Dictrection = "left-bottom";
                anchor.X = Bounds.X - size; anchor.Y = Bounds.Y + Height;
                anchor.Cursor = Cursors.SizeNESW;
                anchorList.Add(anchor);
            }
            if (isNullAnchor || IsExistAnchor("rb"))
            {
                anchor = new AnchorData();
                anchor.Dictrection = "right-bottom";
                anchor.X = Bounds.X + Width; anchor.Y = Bounds.Y + Height;
                anchor.Cursor = Cursors.SizeNWSE;
                anchorList.Add(anchor);
            }



            foreach (AnchorData item in anchorList)
            {
                anchor = item;
                CreateAnchor(anchor, _isSetVisble);
            }

            // A Paper repaints itself because its anchors sit in its own parent, not on it.
            if (this is Paper)
            {
                Refresh();
            }
            // Notifies only when anchors are made visible, the element is focused and a handler
            // exists.
            if (_isSetVisble && AfterOperate != null && IsFocused)
            {
                if (this is Paper)
                {
                    AfterOperate.Invoke(this, null);
                }else
                {
                    // Elements defer the notification through UIAssistor, passing the Paper, this
                    // element, the method name and 250.
                    UIAssistor.AsyncNotRepeatCall(Paper,this, "CallAfterSelect", null, 250);
                }
                
            }
        }

        private void CreateAnchor(AnchorData _data, bool _isSetVisble)
        {
            Control parent = this.Parent;
            if (parent == null) return;

            DesignerAnchor designeranchor = null;
            // One anchor per direction; an existing one is reused and only moved and resized.
            if (!m_anchors.ContainsKey(_data.Dictrection))
            {
                designeranchor = new DesignerAnchor(_data);
                designeranchor.BackColor = Color.Transparent;

                designeranchor.Designer = Designer;
                m_anchors.Add(_data.Dictrection, designeranchor);

                // Anchors are added to the parent rather than the element so that they can sit
                // outside its bounds.
                this.Parent.Controls.Add(designeranchor);
            }
            else
            {
                designeranchor = m_anchors[_data.Dictrection];

            }


            // Edge data carries a size; corner data has zero width and height and falls back to an
            // IconSize square.
            if (_data.Width > 0 && _data.Height > 0)//有宽高重置
            {
                designeranchor.Width = _data.Width;
                designeranchor.Height = _data.Height;
            }
            else
            {
                designeranchor.Width = DesignerAnchor.IconSize;
                designeranchor.Height = DesignerAnchor.IconSize;
            }

            // With false, Visible is left as it is; a newly created control is visible by default.
            if (_isSetVisble)
            {
                designeranchor.Visible = true;
            }


            designeranchor.Left = _data.X;
            designeranchor.Top = _data.Y;
            designeranchor.Cursor = _data.Cursor;

            // Keeps the anchor above elements, including this one after its own BringToFront.
            designeranchor.BringToFront();


            // Reassigned on every call, so the anchor always points at the element that placed it
            // last.
            designeranchor.LinkElement = this;
        }

        /// <summary>
        /// Arrow keys resize by 1 pixel; Left and Up also shift the element by 1 when IsCanMove is
        /// set and it is not at 0. Example: Left 5, Width 20 with IsCanMove gives Left 4, Width 19.
        /// Right and Down grow with no upper limit. The 1-pixel floor here is raised to 10 by
        /// OnSizeChanged for non-line elements.
        /// </summary>
        private void SetSize(KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Left:

                    if (IsCanMove && Left>0)
                    {
                        Left -= 1;
                    }
                    if (Width > 1) {
                        Width -= 1;
                    }
                    
                    break;
                case Keys.Right:
                    Width += 1;
                    break;
                case Keys.Up:
                    if (IsCanMove&&Top>0)
                    {
                        Top -= 1;
                    }
                    if (Height>1)
                    {
                        Height -= 1;
                    }
                    
                    break;
                case Keys.Down:
                    Height += 1;
                    break;

            }



            // Anchors are shown and repositioned after every key, which can also fire the
            // after-operate notification.
            ShowAnchors(true);
        }



        #region Component Designer generated code

        #region 组件内部机制
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ObjectBase";
            this.ResumeLayout(false);

        }
        #endregion
        #endregion

    }
}
