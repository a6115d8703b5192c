/*
 * Tile control made of an image and a centred caption that reports a click on any of its parts
 * through one callback. OnLoad wires Click from the panel, the label and the picture to Clicks,
 * which invokes the stored handler with the tile itself as sender.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Report.Common
{
    public partial class ButtonItem : UserControl
    {
        EventHandler eventHandler;

        public CSharpCustomPanelControl.CustomPanel customPanel1;

        /// <summary>
        /// Holds one delegate; callers that use += on this property combine handlers through the
        /// getter and setter.
        /// </summary>
        public EventHandler EventHandler
        {
            get { return eventHandler;}
            set{eventHandler=value;}
        }

        public string ItemText { get { return this.lblText.Text; } set { this.lblText.Text = value; 
        Point l = this.lblText.Location;
        // Centres the label using the tile's width at the moment the text is set. At the design
        // width of 222 with a 42-wide label, this gives 222/2 - 42/2 = 90. A later resize does not
        // re-centre it.
        l.X = this.Width /2 - lblText.Width/2;
        this.lblText.Location = l;
        } }
        public int PictureHeight { get { return pictureioc.Height; } set { pictureioc.Height = value;} }
        public Image PictureImage { get { return pictureioc.Image; } set { pictureioc.Image = value; } }

        public CSharpCustomPanelControl.CustomPanel customPanel
        {
            get{return customPanel1;}
            set{customPanel1=value;}
        }
        public ButtonItem()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
 	         base.OnLoad(e);

             this.customPanel1.MouseLeave+=this.MouseLeaves;
             this.lblText.MouseLeave+=this.MouseLeaves;
            this.pictureioc.MouseLeave+=this.MouseLeaves;

            this.customPanel1.MouseMove+=this.MouseMoves;
             this.lblText.MouseMove+=this.MouseMoves;
             this.pictureioc.MouseMove+=this.MouseMoves;

            this.customPanel1.Click+=this.Clicks;
            this.lblText.Click+=this.Clicks;
             this.pictureioc.Click+=this.Clicks;
        }

        private void MouseMoves(object sender, MouseEventArgs e)
        {
        }

        private void MouseLeaves(object sender, EventArgs e)
        {
        }

        private void Clicks(object sender, EventArgs e)
        {
            if (this.eventHandler!=null) this.eventHandler(this, e);
        }
    }
}
