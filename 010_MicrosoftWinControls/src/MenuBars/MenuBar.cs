/*
 * A horizontal bar that, on Load, replaces its child controls with the MenuIcon entries of Items.
 * It docks each entry to the left and routes clicks on each to the IconClick delegate.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using mm = Microsoft.WinControls.Common;



namespace Microsoft.WinControls.Default.MenuBars
{
    public class MenuBar : UserControl
    {
        private System.ComponentModel.IContainer components = null;

        private MenuIconCollection m_items = new MenuIconCollection();

        /// <summary>
        /// A public delegate field rather than an event. Only the handlers assigned before Load
        /// reach the icons.
        /// </summary>
        public EventHandler IconClick;

        public MenuBar()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Content serialization lets the designer persist the entries of the collection rather
        /// than replacing the collection object.
        /// </summary>
        [NotifyParentProperty(true), Description("icon集合"), Category("Custom")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public MenuIconCollection Items
        {
            get { return m_items; }
            set { m_items = value; }
        }

        private void MenuBar_Load(object sender, EventArgs e)
        {
            // Removes any existing child controls, so the bar shows only the entries of Items.
            this.Controls.Clear();

            // Every entry is cast to MenuIcon with as, so the entries are expected to be MenuIcon
            // instances.
            foreach (var sender1 in Items)
            {


                var mst = sender1 as MenuIcon;
                this.Controls.Add(mst);
                mst.Dock = DockStyle.Left;
                // Attaches IconClick as it stands at load time, to clicks on the icon's image and
                // caption (CustomClick) and on its background (Click). Handlers added to it
                // afterwards do not reach icons that are already wired.
                mst.Click += this.IconClick;
                mst.CustomClick += this.IconClick;
                // Bringing each icon to the front makes it dock inside the icons added before it.
                // As a result, Items shows left to right in collection order.
                mst.BringToFront();
            }
        }

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // MenuBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "MenuBar";
            this.Size = new System.Drawing.Size(635, 65);
            this.Load += new System.EventHandler(this.MenuBar_Load);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
