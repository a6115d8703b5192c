/*
 * Provides a small label used as a draggable anchor on a designer surface, plus the AnchorData
 * that sizes and describes it. The constructor stores the data, sizes the label from it and sets
 * the anchor image. A left press then records the press offset when the anchor is linked to a
 * DesignerElementBase, asks the LabelDesigner to show its cross pointer, and starts a move drag
 * with the anchor itself as the data.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Design;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Drawing.Printing;

using System.Runtime.CompilerServices;
using System.Security.Permissions;

using Microsoft.WinControls.ComModel;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Properties;


namespace Microsoft.WinControls.Designers.Common
{
    //锚点
    public class DesignerAnchor : System.Windows.Forms.Label
    {
        /// <summary>
        /// Default side length used when the AnchorData gives no positive size; IconSize exposes it
        /// read-only.
        /// </summary>
        private static int m_anchorSize = 7;
        public DesignerAnchor(AnchorData _cfg)
        {
            InitFace(_cfg);
        }

        AnchorData m_config;
        LabelDesigner m_designer;
        public LabelDesigner Designer
        {
            get { return m_designer; }
            set { m_designer = value; }
        }

        Control m_linkElement;
        public Control LinkElement
        {
            get { return m_linkElement; }
            set { m_linkElement = value; }
        }

        OffsetData m_mouseOffset;
        public OffsetData MouseOffset
        {
            get { return m_mouseOffset; }
            set { m_mouseOffset = value; }
        }


        public AnchorData Config
        {
            get { return m_config; }
            set { m_config = value; }
        }



        public static int IconSize
        {
            get { return DesignerAnchor.m_anchorSize; }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            // Designer and Parent are dereferenced below, so both must be set before the anchor
            // takes a left press.
            if (e.Button != MouseButtons.Left) return;
            if (this.LinkElement != null&&this.LinkElement is DesignerElementBase)
            {
                // Without a DesignerElementBase link, MouseOffset is left as it was, which may be
                // null.
                MouseOffset = new OffsetData() { OffsetX = e.X, OffsetY = e.Y };
            }
            this.Designer.ShowCrossPointer(this);

            if (this.Parent.Name == "workcc")
            {
                this.Designer.paper.Enabled = false;
            }
            
            // DoDragDrop runs until the drag ends, so this handler returns only after the drop.
            this.DoDragDrop(this, DragDropEffects.Move);

        }

        void InitFace(AnchorData _cfg)
        {
            m_config = _cfg;
            this.AutoSize = false;
            // Both sizes must be positive to be used: Width 10 and Height 12 give a 10x12 label,
            // but Width 10 with Height 0 falls back to 7x7.
            if (_cfg.Width > 0 && _cfg.Height > 0)
            {
                this.Width = _cfg.Width;
                this.Height = _cfg.Height;
            }
            else
            {
                this.Width = m_anchorSize;
                this.Height = m_anchorSize;
            }

            this.Image = GraphicsTool.GetTransparentBackgroundImage(Resources.anchor);
            this.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // Tag holds the same AnchorData as Config, but setting Config later does not update
            // Tag.
            this.Tag = _cfg;
        }
    }

    public class AnchorData
    {
        string m_dictrection;
        public string Dictrection
        {
            get { return m_dictrection; }
            set { m_dictrection = value; }
        }

        int m_x;
        public int X
        {
            get { return m_x; }
            set { m_x = value; }
        }

        int m_y;
        public int Y
        {
            get { return m_y; }
            set { m_y = value; }
        }

        int m_width;
        public int Width
        {
            get { return m_width; }
            set { m_width = value; }
        }

        int m_height;
        public int Height
        {
            get { return m_height; }
            set { m_height = value; }
        }


        Cursor m_cur;

        public Cursor Cursor
        {
            get { return m_cur; }
            set { m_cur = value; }
        }

    }
}
