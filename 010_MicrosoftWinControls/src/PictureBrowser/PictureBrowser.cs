/*
 * Shows pictures as a flow of tiles after a fixed add tile and keeps them tied to a bound
 * DataSource. Create clears the tiles and makes one per row of a DataTable, or per element of a
 * list, reading ImageMember from each. The add tile opens a file dialog, makes a tile from the
 * chosen path, appends a new row or object to the source through ModifySource, then raises
 * AfterAdd. m_items mirrors the tiles in icc except btnAdd. Closing a tile removes it from both
 * and raises AfterDelete, and GetImageList returns each remaining tile's Instance.
 */
using Microsoft.Common;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using Microsoft.WinControls.Common;

namespace Microsoft.WinControls.Default.PictureBrowser
{
    public class PictureBrowser : UserControl
    {
        private Color m_itemBorderColor = Color.Silver;
        private Color m_itemForeColor = Color.Black;
        private Color m_itemBackColor = Color.White;
        private Color m_selectedItemForeColor = Color.FromArgb(108, 139, 211);
        private Color m_selectedItemBackColor = Color.White;
        /// <summary>
        /// Tiles are PictureWidth + m_zoomMargin wide and PictureHeight + FooterHeight +
        /// m_zoomMargin high; with the defaults that is 80 + 12 = 92 both ways.
        /// </summary>
        private int m_pictureWidth = 80;
        private int m_pictureHeight = 80;
        private int m_footerHeight = 0;
        private int m_zoomMargin = 12;
        /// <summary>
        /// Tiles in creation order; btnAdd is never in this list.
        /// </summary>
        private List<pictureItem> m_items = new List<pictureItem>();
        /// <summary>
        /// Field behind PictureSaveMethod; it decides whether ModifySource stores a file name or
        /// bytes.
        /// </summary>
        public PictureSaveMethod m_pictureSaveMethod = PictureSaveMethod.File;

        public PictureBrowser()
        {
            InitializeComponent();
        }
        public Color ItemBorderColor
        {
            get { return m_itemBorderColor; }
            set { m_itemBorderColor = value; }
        }
        public Color ItemForeColor
        {
            get { return m_itemForeColor; }
            set { m_itemForeColor = value; }
        }
        public Color ItemBackColor
        {
            get { return m_itemBackColor; }
            set { m_itemBackColor = value; }
        }
        public Color SelectedItemForeColor
        {
            get { return m_selectedItemForeColor; }
            set { m_selectedItemForeColor = value; }
        }
        public Color SelectedItemBackColor
        {
            get { return m_selectedItemBackColor; }
            set { m_selectedItemBackColor = value; }
        }
        public int PictureWidth
        {
            get { return m_pictureWidth; }
            set
            {
                // Values below 16 become 16, so 10 is stored as 16. Tiles already built and the
                // add tile keep their size, because sizes are copied only when a tile is created
                // and in RefreshFace on Load.
                m_pictureWidth = value >= 16 ? value : 16;
                this.Refresh();
            }
        }
        public int PictureHeight
        {
            get { return m_pictureHeight; }
            set
            {
                m_pictureHeight = value >= 16 ? value : 16;
                this.Refresh();
            }
        }
        public int FooterHeight
        {
            get { return m_footerHeight; }
            // No refresh here; the value is used only by tiles created later and by RefreshFace.
            set { m_footerHeight = value; }
        }
        public bool IsShowCloseButton
        {
            get;
            set;
        }
        public bool IsShowFooter
        {
            get;
            set;
        }
        public string ImagePath
        {
            get;
            set;
        }
        public object DataSource
        {
            get;
            set;
        }
        public string ImageMember
        {
            get;
            set;
        }
        public string FooterMember
        {
            get;
            set;
        }
        public PictureSaveMethod PictureSaveMethod
        {
            get { return m_pictureSaveMethod; }
            set { m_pictureSaveMethod = value; }
        }
        /// <summary>
        /// Raised after a file is added, with the new DataRow or data object as sender, or null
        /// when DataSource or ImageMember is null.
        /// </summary>
        public event EventHandler AfterAdd;
        /// <summary>
        /// Raised after a tile closes, with this control as sender.
        /// </summary>
        public event EventHandler AfterDelete;
        private void pictureBrowser_load(object sender, EventArgs e)
        {
            // Sizes the add tile once, from the picture and footer sizes current at load.
            RefreshFace();
        }
        private void btnAdd_click(object sender, EventArgs e)
        {
            this.Focus();
            OpenFileDialog.Filter = "(*.jpg,*.png,*.jpeg,*.bmp,*.gif)|*.jpg;*.png;*.jpeg;*.bmp;*.gif";
            if (OpenFileDialog.ShowDialog() == DialogResult.OK)
            {
                string imgPath = OpenFileDialog.FileName;
                // The tile's Content is the chosen path string, whatever PictureSaveMethod is.
                pictureItem item = CreateItem(imgPath);
                object obj = ModifySource(item);
                // The footer is read only after AfterAdd, so values a handler writes into obj show
                // in the new tile's footer.
                if (AfterAdd != null) { AfterAdd(obj, e); }
                if (this.DataSource != null
                    && !string.IsNullOrEmpty(this.FooterMember))
                {
                    item.Data.Footer = Microsoft.Common.Entity.GetValue<string>(obj, this.FooterMember);
                    item.Refresh();
                }
            }
        }
        private void btnAdd_paint(object sender, PaintEventArgs e)
        {
            Graphics gh = e.Graphics;
            int x = 0;
            // The border starts at x = 0 and y = m_zoomMargin and takes the picture size.
            int y = m_zoomMargin;
            int width = this.PictureWidth;
            int height = this.PictureHeight;
            Rectangle rect = new Rectangle(x, y, width, height);
            BorderTool.DrawArcBorder(gh, rect, ItemBorderColor, 8, 1);
            SolidBrush fcb = new SolidBrush(Color.Gray);
            Font font = new Font("微软雅黑", 30, FontStyle.Bold);
            SizeF sizeF = gh.MeasureString("+", font);
            // Centres the plus sign: if it measures 40 by 53 in an 80 by 80 area, x = 20 and y =
            // 12 + 13 - 1 = 24, with the cast truncating before the halving.
            x += (int)(width - sizeF.Width) / 2;
            y = y + (int)(height - sizeF.Height) / 2 - 1;
            gh.DrawString("+", font, fcb, x, y);
            font.Dispose();
            fcb.Dispose();
        }
        private void item_click(object sender, EventArgs e)
        {
        }
        private void item_colsing(object sender, EventArgs e)
        {
            // Only the tile and its m_items entry are removed; the DataSource is left unchanged
            // here.
            icc.Controls.Remove(sender as Control);
            m_items.Remove(sender as pictureItem);
            if (AfterDelete != null) AfterDelete(this, e);
        }
        public void Create()
        {
            // Hiding icc and suspending layout keeps the panel from relaying out after each added
            // tile; both are restored on the early return too.
            icc.Visible = false;
            this.SuspendLayout();
            Clear();
            if (DataSource == null
                || string.IsNullOrEmpty(ImageMember))
            {
                this.ResumeLayout();
                icc.Visible = true;
                return;
            }
            Graphics gh = this.CreateGraphics();
            object dataSource = this.DataSource;
            // Matched by exact runtime type name, so a class derived from DataTable under another
            // name takes the list branch.
            if (dataSource.GetType().Name == "DataTable")
            {
                DataTable dt = dataSource as DataTable;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow dr = dt.Rows[i];
                    // The column check runs for each row; without an ImageMember column no tile is
                    // made.
                    if (dt.Columns.Contains(ImageMember))
                    {
                        CreateItem(dr[ImageMember]);
                    }
                }
            }
            else
            {
                // Other sources go through Entity.ConvertObjectToList, and each element's
                // ImageMember value becomes a tile's Content.
                List<object> dataSourceList = Microsoft.Common.Entity.ConvertObjectToList<object>(dataSource);
                for (int i = 0; i < dataSourceList.Count; i++)
                {
                    object item = dataSourceList[i];
                    object data = Microsoft.Common.Entity.GetValue<object>(item, ImageMember);
                    CreateItem(data);
                }
            }
            gh.Dispose();
            this.ResumeLayout();
            icc.Visible = true;
        }
        public void Clear()
        {
            // Removing a control shifts the later ones down, so i steps back to check the same
            // index again. With [tile, btnAdd], the tile goes from index 0, and index 0 is then
            // checked again; it is now btnAdd, which stays.
            for (int i = 0; i < icc.Controls.Count; i++)
            {
                Control control = this.icc.Controls[i];
                if (control.Name != "btnAdd")
                {
                    icc.Controls.Remove(control);
                    control.Dispose();
                    i--;
                }
            }
            // Removed tiles were disposed above; the list is emptied to match.
            m_items.Clear();
        }
        public List<ImageInstanceData> GetImageList()
        {
            List<ImageInstanceData> list = new List<ImageInstanceData>();
            foreach (pictureItem pic in m_items)
            {
                // Order follows m_items, which is creation order minus closed tiles.
                list.Add(pic.Instance);
            }
            return list;
        }
        #region Protected Option Fuctions
        private void RefreshFace()
        {
            this.btnAdd.Cursor = Cursors.Hand;
            // Uses the same size formula as the tiles in SetItemAttributes, so the add tile lines
            // up with them.
            this.btnAdd.Width = this.PictureWidth + m_zoomMargin;
            this.btnAdd.Height = this.PictureHeight + this.FooterHeight + m_zoomMargin;
        }
        private pictureItem CreateItem(object _data)
        {
            // _data must not be null, since GetType is called on it first.
            string type = _data.GetType().Name;
            pictureItem item = new pictureItem();
            item.Data.Content = _data;
            this.icc.Controls.Add(item);
            SetItemAttributes(item);
            // SendToBack moves the tile to the end of icc.Controls, and the flow panel lays out in
            // that order, so tiles follow btnAdd in creation order.
            item.SendToBack();
            // InitFace runs only after every setting has been copied onto the tile.
            item.InitFace();
            m_items.Add(item);
            return item;
        }
        /// <summary>
        /// Copies a snapshot of the current settings, so later changes to this control's properties
        /// do not reach tiles already made; each tile's click and closing events are also wired
        /// here.
        /// </summary>
        private void SetItemAttributes(pictureItem _item)
        {
            int margin = m_zoomMargin;
            _item.Font = this.Font;
            _item.Path = this.ImagePath;
            _item.Width = this.PictureWidth + margin;
            _item.Height = this.PictureHeight + this.FooterHeight + margin;
            _item.PictureWidth = this.PictureWidth;
            _item.PictureHeight = this.PictureHeight;
            _item.FooterHeight = this.FooterHeight;
            _item.ZoomMargin = m_zoomMargin;
            _item.ItemBorderColor = this.ItemBorderColor;
            _item.ItemForeColor = this.ItemForeColor;
            _item.ItemBackColor = this.ItemBackColor;
            _item.SelectedItemForeColor = this.SelectedItemForeColor;
            _item.SelectedItemBackColor = this.SelectedItemBackColor;
            _item.IsShowCloseButton = IsShowCloseButton;
            _item.IsShowFooter = IsShowFooter;
            _item.ItemClick += new EventHandler(item_click);
            _item.ItemClosing += new EventHandler(item_colsing);
        }
        private object ModifySource(pictureItem _item)
        {
            // Returns null without touching the source when nothing is bound.
            if (this.DataSource == null || this.ImageMember == null) return null;
            object dataSource = this.DataSource;
            object instance = null;
            if (dataSource.GetType().Name == "DataTable")
            {
                DataTable dt = dataSource as DataTable;
                DataRow dr = dt.NewRow();
                // File mode stores _item.Data.FileName in the ImageMember column; the other mode
                // stores _item.Data.Bytes.
                if (this.PictureSaveMethod == Microsoft.WinControls.Default.PictureBrowser.PictureSaveMethod.File)
                {
                    dr[this.ImageMember] = _item.Data.FileName;
                }
                else
                {
                    dr[this.ImageMember] = _item.Data.Bytes;
                }
                // The row is added to the bound table itself, which grows by one.
                dt.Rows.Add(dr);
                instance = dr;
            }
            else
            {
                List<object> dataSourceList = Microsoft.Common.Entity.ConvertObjectToList<object>(dataSource);
                // Creates an instance of the element type of the list that ConvertObjectToList
                // returns, fills ImageMember on it and adds it to that list.
                object data = Microsoft.Common.Assemble.CreateInstance(dataSourceList.GetType().GetGenericArguments()[0]);
                if (this.PictureSaveMethod == Microsoft.WinControls.Default.PictureBrowser.PictureSaveMethod.File)
                {
                    Microsoft.Common.Entity.SetProperty(data, this.ImageMember, _item.Data.FileName);
                }
                else
                {
                    Microsoft.Common.Entity.SetProperty(data, this.ImageMember, _item.Data.Bytes);
                }
                dataSourceList.Add(data);
                instance = data;
            }
            return instance;
        }
        #endregion
        #region 自动生成代码
        private System.Windows.Forms.FlowLayoutPanel icc;
        private System.Windows.Forms.Label btnAdd;
        private System.Windows.Forms.OpenFileDialog OpenFileDialog;
        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Puts btnAdd as the first child of icc, docks icc to fill the control and hooks Load to
        /// pictureBrowser_load, which sizes btnAdd.
        /// </summary>
        private void InitializeComponent()
        {
            this.icc = new System.Windows.Forms.FlowLayoutPanel();
            this.btnAdd = new System.Windows.Forms.Label();
            this.OpenFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.icc.SuspendLayout();
            this.SuspendLayout();
            // 
            // icc
            // 
            this.icc.Controls.Add(this.btnAdd);
            this.icc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.icc.Location = new System.Drawing.Point(0, 0);
            this.icc.Margin = new System.Windows.Forms.Padding(0);
            this.icc.Name = "icc";
            this.icc.Size = new System.Drawing.Size(653, 119);
            this.icc.TabIndex = 0;
            // 
            // btnAdd
            // 
            this.btnAdd.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAdd.Font = new System.Drawing.Font("微软雅黑", 30F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAdd.Location = new System.Drawing.Point(3, 3);
            this.btnAdd.Margin = new System.Windows.Forms.Padding(3);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(80, 80);
            this.btnAdd.TabIndex = 1;
            this.btnAdd.Tag = "";
            this.btnAdd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_click);
            this.btnAdd.Paint += new System.Windows.Forms.PaintEventHandler(this.btnAdd_paint);
            // 
            // PictureBrowser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.icc);
            this.Name = "PictureBrowser";
            this.Size = new System.Drawing.Size(653, 119);
            this.Load += new System.EventHandler(this.pictureBrowser_load);
            this.icc.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
