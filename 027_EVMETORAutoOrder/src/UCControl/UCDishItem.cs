/*
 * Shows one dish as a tile. Setting CurrentDish fills the name label, the price-per-unit label and
 * the saleout overlay. It also loads the picture from a .jpg named after the trimmed dish number
 * in the configured picture folder, or uses the built-in default image when that file is absent.
 * RefreshDishWarnInfo later updates only the warn number and the overlay. Clicks on the picture or
 * either label go to FrmClickEvent when a handler is attached; otherwise, with IsDishSelect set,
 * they toggle the green check mark. IsDishSelect must be set before the control loads.
 */
using EVMETOR.AutoOrder.Properties;
using EVMETOR.Middleware.Models.BaseData;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace EVMETOR.AutoOrder.UCControl
{
    /// <summary>
    /// 菜品列表项
    /// </summary>
    public partial class UCDishItem : UserControl
    {
        public UCDishItem()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 图片文件路径
        /// </summary>
        public string _pathPic = AutoAppContext._autoSetting.SlePicturePath;

        public event EventHandler<EventArgs> FrmClickEvent;

        private DishModel _currentDish = null;
        /// <summary>
        /// 菜品信息
        /// </summary>		
        public DishModel CurrentDish
        {
            get { return _currentDish; }
            set
            {
                this._currentDish = value;
                // A null dish is stored, but the labels, overlay and picture keep showing the
                // previous dish.
                if (this._currentDish == null) { return; }

                //菜品名称
                lbDishName.Text = this._currentDish.VchDishname;
                //菜品价格
                lbPriceAndUnit.Text = this._currentDish.NumPrice1.ToString("0.00") + "/" + this._currentDish.UnitName;

                //估清
                if (this._currentDish.SaleWarnNumber == -1)
                {
                    // Only the exact value -1 shows the overlay; any other number, including 0,
                    // hides it.
                    this.picSaleout.Visible = true;
                }
                else
                {
                    this.picSaleout.Visible = false;
                }

                //图片信息
                var _picPath = Path.Combine(_pathPic, _currentDish.ChDishno.Trim() + ".jpg");
                // The dish number is trimmed before .jpg is added, so a number padded with spaces
                // still finds its file.
                if (File.Exists(_picPath))
                {
                    FileStream fs = new FileStream(_picPath, FileMode.Open, FileAccess.Read);
                    // The decoded image is copied into a new Bitmap before it is disposed, so
                    // picDish holds its own copy that does not depend on the stream closed next.
                    using (Image img = Image.FromStream(fs)) { picDish.Image = new Bitmap(img); }
                    fs.Close();
                    fs.Dispose();
                }
                else
                {
                    // Without a matching file, the default resource replaces any picture left from
                    // an earlier dish.
                    picDish.Image = Resources.defaultDishImage;
                }
            }
        }


        /// <summary>
        /// 是否显示菜品,不再显示时必选菜，去掉价格信息
        /// </summary>
        public bool IsDishSelect { get; set; } = false;

        /// <summary>
        /// 是否选中标识【套餐菜时使用】
        /// </summary>
        public bool IsSelected
        {
            // The check mark's visibility is the selection state itself; no separate field stores
            // it.
            get { return lbSelected.Visible; }
            set { lbSelected.Visible = value; }
        }

        /// <summary>
        /// 更新估清信息
        /// </summary>
        public void RefreshDishWarnInfo(decimal saleWarnNumber)
        {
            Middleware.Logger.AutoOrderLog($"【UCDishItem--RefreshDishWarnInfo】估清信息刷新:{this._currentDish.dishNoAndSpec}，{saleWarnNumber}");

            // The number is written into the dish object held by CurrentDish, so later reads of
            // that object see it too.
            this._currentDish.SaleWarnNumber = saleWarnNumber;

            if (this._currentDish.SaleWarnNumber == -1)
            {
                this.picSaleout.Visible = true;
            }
            else
            {
                this.picSaleout.Visible = false;
            }
        }

        private void UCDishItem_Load(object sender, EventArgs e)
        {
            // This runs on load only, so changing IsDishSelect afterwards does not remove or
            // restore the price label.
            if (this.IsDishSelect)
            {
                this.lbPriceAndUnit.Visible = false;
                this.panelLow.Controls.Remove(this.lbPriceAndUnit);
                // At design size the 74-pixel bottom panel loses the 33-pixel price label and
                // shrinks to 41, leaving only the name line.
                this.panelLow.Height -= this.lbPriceAndUnit.Height;
            }
        }

        private void Frm_Click(object sender, EventArgs e)
        {
            if (this.FrmClickEvent != null)
            {
                // The return means an attached handler replaces the built-in toggle entirely.
                this.FrmClickEvent.Invoke(this, e);
                return;
            }

            if (IsDishSelect)
            {
                this.IsSelected = !this.IsSelected;
            }
        }
    }
}
