/*
 * Shows one function as a large picture with a caption and passes clicks on the picture to the
 * hosting form. ImageICO turns an ImageModel into a picture through ImageManage.GetMainImg.
 * FuncName is kept only in the label, and FuncID is a plain string. A click hands this tile to
 * FrmBase.CustomFunction.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.Client.FormBase;

namespace EVMETOR.FOOD.Client.UControl.FlowDiagram
{
    /// <summary>
    /// 主窗口大图标功能类
    /// </summary>
    public partial class UCBigFunc : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// 功能ICO
        /// </summary>
        private ImageModel _imageICO;

        /// <summary>
        /// 功能ICO
        /// </summary>
        public ImageModel ImageICO
        {
            get { return this._imageICO; }
            set
            {
                this._imageICO = value;
                // The picture is reloaded on every assignment, so it always matches the stored
                // ImageModel.
                this.picICO.Image = ImageManage.GetMainImg(this._imageICO);
            }
        }
        /// <summary>
        /// 功能ID
        /// </summary>
        private string _funcID = "";

        /// <summary>
        /// 构造类
        /// </summary>
        public UCBigFunc()
        {
            InitializeComponent();

            // Loads the picture for the field's default value, so the tile shows an image before
            // ImageICO is set.
            this.picICO.Image = ImageManage.GetMainImg(this._imageICO);
        }

        /// <summary>
        /// 功能名称
        /// </summary>
        public string FuncName
        {
            get
            {
                // There is no backing field, so this returns the label text, which is "功能名称" until
                // it is set.
                return this.lblName.Text;
            }
            set
            {
                this.lblName.Text = value;
            }
        }
        /// <summary>
        /// 功能ID
        /// </summary>
        public string FuncID
        {
            get { return this._funcID; }
            set { this._funcID = value; }
        }
        private void picICO_MouseEnter(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Hand;
        }

        private void picICO_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Arrow;
        }

        private void picICO_Click(object sender, EventArgs e)
        {
            FrmBase frm = null;
            // The tile must sit on an FrmBase form. Any other form type fails the cast, and with
            // no parent form frm stays null.
            frm = (FrmBase)this.ParentForm;
            frm.CustomFunction(this);
        }
    }
}
