/*
 * A thumbnail tile that builds an ImageInstanceData from Data.Content, which may be a file path
 * (optionally under Path), a byte array or an Image. It paints that data inside a rounded border,
 * with an error text and an optional footer. It opens the full image in a reused FrmOrginalImage
 * on click or double-click. InitFace must run after Data and the size settings are set, because
 * OnPaint and ShowOrginalImage read only the m_instance it caches. The close label asks for
 * confirmation before raising ItemClosing and does nothing further itself.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Windows.Forms;

using Microsoft.WinControls.Properties;

using Microsoft.WinControls.Common;


namespace Microsoft.WinControls.Default.PictureBrowser
{
    public class pictureItem : UserControl
    {
        private Color m_itemBorderColor = Color.Silver;

        private Color m_itemForeColor = Color.Black;

        private Color m_itemBackColor = Color.White;

        private Color m_selectedItemForeColor = Color.FromArgb(108, 139, 211);

        private Color m_selectedItemBackColor = Color.White;

        /// <summary>
        /// Width of the bordered picture box. The setter raises values below 16 to 16. GetImage
        /// asks for a scaled image 6 pixels narrower, which OnPaint draws 3 pixels inside the
        /// border.
        /// </summary>
        private int m_pictureWidth = 80;

        private int m_pictureHeight = 80;

        private int m_footerHeight = 0;

        /// <summary>
        /// Vertical offset of the picture box from the tile's top edge. OnPaint also subtracts it
        /// from the width when centring the footer.
        /// </summary>
        private int m_zoomMargin = 12;

        private int m_index = 0;

        /// <summary>
        /// Folder that a string Content is combined with in GetImage; when empty, the string is
        /// used as the path on its own.
        /// </summary>
        private string m_path = null;

        private bool m_isShowCloseButton = false;

        private bool m_isShowFooter = false;

        private bool m_isChecked = false;

        /// <summary>
        /// Created with the tile and exposed read-only, so callers fill in its Content and Footer
        /// rather than replacing it.
        /// </summary>
        private PictureItemData m_data = new PictureItemData();

        /// <summary>
        /// Holds the result of the last InitFace. It stays null until then, so OnPaint draws only
        /// the border.
        /// </summary>
        private ImageInstanceData m_instance = null;

        private ShowOrginalTriggerMode m_showOrginalTriggerMode = ShowOrginalTriggerMode.Click;

        /// <summary>
        /// Created on the first ShowOrginalImage call and reused by every later call.
        /// </summary>
        private FrmOrginalImage m_popupForm = null;

        public pictureItem()
        {
            InitializeComponent();
        }

        public Color ItemBorderColor
        {
            get
            {
                return m_itemBorderColor;
            }
            set
            {
                m_itemBorderColor = value;
            }
        }

        public Color ItemForeColor
        {
            get
            {
                return m_itemForeColor;
            }
            set
            {
                m_itemForeColor = value;
            }
        }

        public Color ItemBackColor
        {
            get
            {
                return m_itemBackColor;
            }
            set
            {
                m_itemBackColor = value;
            }
        }

        public Color SelectedItemForeColor
        {
            get
            {
                return m_selectedItemForeColor;
            }
            set
            {
                m_selectedItemForeColor = value;
            }
        }

        public Color SelectedItemBackColor
        {
            get
            {
                return m_selectedItemBackColor;
            }
            set
            {
                m_selectedItemBackColor = value;
            }
        }

        public int PictureWidth
        {
            get
            {
                return m_pictureWidth;
            }
            set
            {
                // The border uses the new size at once, but the scaled image keeps the old size
                // until the next InitFace, because GetImage copies this value into ScaleWidth.
                m_pictureWidth = value >= 16 ? value : 16;
                this.Refresh();
            }
        }

        public int PictureHeight
        {
            get
            {
                return m_pictureHeight;
            }
            set
            {
                m_pictureHeight = value >= 16 ? value : 16;
                this.Refresh();
            }
        }

        public int FooterHeight
        {
            get
            {
                return m_footerHeight;
            }
            set
            {
                m_footerHeight = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// 缩放边距
        /// </summary>
        public int ZoomMargin
        {
            get
            {
                return m_zoomMargin;
            }
            set
            {
                m_zoomMargin = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// 显示原始图像的触发方式
        /// </summary>
        public ShowOrginalTriggerMode ShowOrginalTriggerMode
        {
            get
            {
                return m_showOrginalTriggerMode;
            }
            set
            {
                m_showOrginalTriggerMode = value;
            }
        }

        /// <summary>
        /// 图像项标示索引
        /// </summary>
        public int Index
        {
            get
            {
                return m_index;
            }
            set
            {
                m_index = value;
            }
        }

        /// <summary>
        /// 获取或设置图片集对应的文件夹位置
        /// </summary>
        public string Path
        {
            get
            {
                return m_path;
            }
            set
            {
                m_path = value;
            }
        }

        public bool IsShowCloseButton
        {
            get
            {
                return m_isShowCloseButton;
            }
            set
            {
                m_isShowCloseButton = value;
            }
        }

        public bool IsShowFooter
        {
            get
            {
                return m_isShowFooter;
            }
            set
            {
                m_isShowFooter = value;
            }
        }

        public ImageInstanceData Instance
        {
            get
            {
                return m_instance;
            }
        }

        public bool Checked
        {
            get
            {
                return m_isChecked;
            }
            set
            {
                m_isChecked = value;
            }
        }

        public PictureItemData Data
        {
            get
            { 
                return m_data; 
            }
        }

        #region interior event
        private void tabHeaderControl_load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Raises ItemClick before opening the popup. The popup shows whatever m_instance held at
        /// that moment.
        /// </summary>
        private void pictureItem_click(object sender, EventArgs e)
        {
            if (this.ItemClick != null)
            {
                this.ItemClick(this, e);
            }

            if (this.ShowOrginalTriggerMode == ShowOrginalTriggerMode.Click)
            {
                this.ShowOrginalImage();
            }
        }

        private void pictureItem_doubleClick(object sender, EventArgs e)
        {
            if (this.ShowOrginalTriggerMode == ShowOrginalTriggerMode.DoubleClick)
            {
                this.ShowOrginalImage();
            }
        }

        /// <summary>
        /// Any answer other than Yes leaves the tile untouched. On Yes, the tile takes focus before
        /// ItemClosing is raised.
        /// </summary>
        private void btnClose_click(object sender, EventArgs e)
        {
            DialogResult result = MessageBox.Show("真的删除吗？", "系统提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result != DialogResult.Yes)
            {
                return;
            }


            this.Focus();

            if (this.ItemClosing != null)
            {
                this.ItemClosing(this, e);
            }
        }
        #endregion

        #region interior method
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;

            int x = 0;
            int y = 0;
 
            x = 0;
            y = this.m_zoomMargin;

            // The picture box sits at (0, ZoomMargin) and is exactly PictureWidth by
            // PictureHeight.
            int width = this.PictureWidth;
            int height = this.PictureHeight;

            Rectangle rectfull = new Rectangle(x, y, width, height);
            BorderTool.DrawArcBorder(g, rectfull, this.ItemBorderColor, 8, 1);

            var img = this.m_instance;
            if (img != null && img.ScaleImage != null)
            {
                g.DrawImage(img.ScaleImage, x + 3, y + 3);
            }

            if (img != null && string.IsNullOrEmpty(img.ErrMessage) == false)
            {
                string txt = img.ErrMessage;

                SolidBrush br = new SolidBrush(Color.Silver);

                SizeF s = g.MeasureString(txt, this.Font);

                // The cast applies to the difference before halving. For example, a box 80 wide
                // with text 50.4 wide gives (int)29.6 / 2 = 14. Text wider than the box is clamped
                // to start at the box edge.
                int a = (int)(rectfull.Width - s.Width) / 2;
                int b = (int)(rectfull.Height - s.Height) / 2;

                if (a < 0) a = 0;
                if (b < 0) b = 0;

                g.DrawString(img.ErrMessage, this.Font, br, x + a, y + b);
                br.Dispose();
            }

            if (this.IsShowFooter == true)
            {
                string targetString = Data.Footer;
                var second = g.MeasureString(targetString, this.Font);
                // The footer is centred across the width less ZoomMargin, and vertically in the
                // space below the box. For example, Height 120, box top 12, box height 80 and text
                // height 14 give ys = 92 + 7 = 99.
                float xs = (this.Width - second.Width - m_zoomMargin) / 2;
                float ys = (rectfull.Top + rectfull.Height) + (this.Height - rectfull.Top - rectfull.Height - second.Height) / 2;
                if (xs < 0) xs = 0;
                if (ys < 0) ys = 0;
                var br = new SolidBrush(ItemForeColor);
                g.DrawString(targetString, this.Font, br, xs, ys);
                br.Dispose();
            }
        }

        public virtual void InitFace()
        {
            // Rebuilds the cached image on every call, so changes to Data or to the picture size
            // take effect here.
            var img = this.m_instance = this.GetImage();

            if (IsShowCloseButton)
            {
                this.btnClose.Top = 0;
                // Pins the close label to the tile's top-right corner using the tile's current
                // width.
                this.btnClose.Left = this.Width - this.btnClose.Width;
                this.btnClose.Visible = true;
            }
            else
            {
                this.btnClose.Visible = false;
            }

            // GetImage never returns null here, because Data is always set. A default footer such
            // as 1024×768 is filled in only when the footer is empty and an image was loaded.
            if (IsShowFooter && string.IsNullOrEmpty(Data.Footer) && img.Image!=null)
            {
                Data.Footer = string.Format("{0}×{1}", img.Image.Size.Width, img.Image.Size.Height); 
            }

            this.Refresh();
        }

        public virtual void SetStatus(bool _checked)
        {
        }

        public void ShowOrginalImage()
        {
            var hd = this.m_instance;
            // Requires InitFace to have run, since hd is used without a null check. When IsNotNull
            // is false, the call returns without showing anything.
            if (hd.IsNotNull == false) return;

            var fm = this.m_popupForm;
            if (fm == null) fm = this.m_popupForm = new FrmOrginalImage();

            int width = hd.Image.Width;
            int height = hd.Image.Height;

            // The popup is sized to the original image's pixel dimensions and positioned relative
            // to this tile by UIAssistor.
            fm.SetSize(width, height);
            fm.Location = UIAssistor.GetPopupFormPosition(this, fm);
            fm.ShowIcon = false;
            fm.Show();
            fm.BringToFront();

            fm.Picture = hd.Image;
            fm.Refresh();
        }
        #endregion

        #region Private Method

        /// <summary>
        /// Content must be non-null, because its GetType is called. Each failure path leaves image
        /// null and sets the error text that OnPaint centres in the box.
        /// </summary>
        private ImageInstanceData GetImage()
        {
            if (Data == null)
            {
                var instance1 = new ImageInstanceData();
                instance1.ErrMessage = "图片未设置";
                return instance1;
            }

            string errMsg = "";
            Image image = null;

            var instanceContent = Data.Content;

            // The switch matches on the exact runtime type name. "String" and "Byte[]" are handled
            // directly, and the default branch accepts Image and any subclass of it.
            switch (instanceContent.GetType().Name)
            {
                case "String":
                    var _path = instanceContent as string;
                    // A relative content path is joined to Path; for example, pics and a.jpg give
                    // pics\a.jpg. Path.Combine returns a rooted content path unchanged.
                    if (string.IsNullOrEmpty(this.Path) == false) _path = System.IO.Path.Combine(this.Path, _path);
                    if (File.Exists(_path) == true)
                    {
                        try
                        {
                            // FileName and Bytes are recorded only when the bitmap opens without
                            // error; any exception becomes the invalid-file message.
                            image = new Bitmap(_path);
                            Data.FileName = _path;
                            Data.Bytes = image.GetBytes();
                        }
                        catch
                        {
                            errMsg = "文件无效！";
                        }
                    }
                    else
                    {
                        errMsg = "文件丢失！";
                    }
                    break;
                case "Byte[]":
                    var par = instanceContent as byte[];
                    // The stream is left open, as GDI+ requires for an image read from a stream.
                    // Bytes keeps the raw array even when decoding fails.
                    var ms = new MemoryStream(par);
                    try
                    {
                        image = Image.FromStream(ms, true);
                    }
                    catch
                    {
                        errMsg = "数据无效！";
                    }
                    Data.Bytes = par;
                    break;
                default:
                    if (instanceContent is Image)
                    {
                        image = Data.Content as Image;
                        Data.Bytes = image.GetBytes();
                    }
                    else
                    {
                        errMsg = "类型无效！";
                    }
                    break;
            }

            // Image and ErrMessage travel together. For a failed load, Image is null and the
            // message is set. The scale size is the picture size minus 6; for example, 80 becomes
            // 74.
            var instance = new ImageInstanceData()
            {
                Image = image,
                ScaleWidth = m_pictureWidth - 6,
                ScaleHeight = m_pictureHeight - 6,
                ErrMessage = errMsg
            };

            return instance;
        }

        #endregion

        #region Event
        /// <summary>
        /// Raised from a click on the tile before any popup appears.
        /// </summary>
        public event EventHandler ItemClick;

        /// <summary>
        /// Raised only after the user confirms deletion in the message box.
        /// </summary>
        public event EventHandler ItemClosing;

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// A label used as the close button. InitFace shows or hides it and places it according to
        /// IsShowCloseButton.
        /// </summary>
        private System.Windows.Forms.Label btnClose;

        private System.Windows.Forms.ToolTip toolTip1;

        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            this.btnClose = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClose.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClose.Image = global::Microsoft.WinControls.Properties.Resources.btnClose1;
            this.btnClose.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.btnClose.Location = new System.Drawing.Point(120, -2);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(28, 28);
            this.btnClose.TabIndex = 0;
            this.btnClose.Click += new System.EventHandler(this.btnClose_click);
            // 
            // pictureItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.btnClose);
            this.Name = "pictureItem";
            this.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.toolTip1.SetToolTip(this, "点击可显示\"原图\"");
            this.Click += new System.EventHandler(this.pictureItem_click);
            this.DoubleClick += new System.EventHandler(this.pictureItem_doubleClick);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
