/*
 * A waiting overlay. The constructor docks the panel to fill the given form, adds a waiting image
 * and a title label, attaches itself to the form and brings itself to the front, so creating one
 * is enough to cover the form. Title, TitleFont and TitleForeColor pass straight through to the
 * label.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace EVMETOR.ExControls
{
    public class PanelFull : Panel
    {
        private System.Windows.Forms.Label lblTitle;
        private System.ComponentModel.IContainer components;
        public string Title 
        {
            get
            {
                return lblTitle.Text;
            }
            set
            {
                lblTitle.Text = value;
            }
        }
        public Font TitleFont
        {
            get
            {
                return lblTitle.Font;
            }
            set
            {
                lblTitle.Font = value;
            }
        }
        public Color TitleForeColor
        {
            get
            {
                return lblTitle.ForeColor;
            }
            set
            {
                  lblTitle.ForeColor = value;
            }
        }
        public PanelFull(System.Windows.Forms.Form form)
        {
            InitializeComponent();
            this.Dock = DockStyle.Fill;

            PictureBox img = new PictureBox();
            Bitmap bhimage = Properties.Resources.control_waiting;
            img.Image = bhimage;
            img.Width = bhimage.Width;
            img.Height = bhimage.Height;
            img.Visible = true;
            this.Controls.Add(img);

            // The title properties read this label, so it must exist before they are used; it is
            // created here in the constructor.
            lblTitle = new System.Windows.Forms.Label()
            {
                Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point),
                Text = "正在加载数据，请稍侯...",
                ForeColor = Color.Black
                };

            lblTitle.AutoSize = true;
            lblTitle.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left)));
            this.Controls.Add(lblTitle);
            // The label sits at the panel's top-left corner.
            lblTitle.Location = new System.Drawing.Point(0, 0);
     
            // The panel is added to the form before the image is centred, so the fill docking
            // sizes the panel first and the centring uses the form's area. The position is
            // computed once and does not change on later resizes.
            form.Controls.Add(this);
            this.BringToFront();


            img.Location = new Point((this.Width - img.Width) / 2,(this.Height - img.Height) / 2);
            this.BackColor = Color.Black;
        }
    
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);          
        }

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
            components = new System.ComponentModel.Container();
        }
    }
}
