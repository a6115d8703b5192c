/*
 * A function tile that shows an icon and a caption, and on click passes itself to the parent
 * form's CustomFunction. Setting ImageICO stores the model and turns it into the displayed picture
 * through ImageManage.GetMainImg. FuncName reads and writes the label text directly, while FuncID
 * is kept in a field for whoever handles the click. Hovering the icon switches the cursor to a
 * hand, and leaving it restores the arrow.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.FormBase;


namespace EVMETOR.Renbenor.Client.UControl.FlowDiagram
{
    public partial class UCBigFunc : UserControl
    {
        private ImageModel _imageICO;

        //菜单ICON
        public ImageModel ImageICO
        {
            get
            {
                return _imageICO;
            }
            set
            {
                _imageICO = value;
                // The picture is rebuilt from the model on every assignment; the getter returns
                // the model, not the image.
                this.picICO.Image = ImageManage.GetMainImg(_imageICO);
            }
        }

        #region============构器============
        /// <summary>
        /// Starts as an empty string, so FuncID never reads as null until a caller assigns null.
        /// </summary>
        private string _funcID = "";
        public UCBigFunc()
        {
            InitializeComponent();

            // No ImageICO has been assigned yet, so GetMainImg gets the field's default value
            // here; a later ImageICO assignment replaces this picture.
            picICO.Image = ImageManage.GetMainImg(_imageICO);
        }
        #endregion

        #region============公共属性============
        /// <summary>
        /// 功能名称
        /// </summary>
        public string FuncName
        {
            get
            {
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
            get
            {
                return _funcID;
            }
            set
            {
                _funcID = value;
            }   
        }
        #endregion

        #region============鼠标事件============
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
            //加载系统相关定制内容
            FrmBase Parent = null;
            Parent = (FrmBase)this.ParentForm;
            // The tile must sit on a FrmBase: on any other form the cast throws, and with no
            // parent form the call throws.
            Parent.CustomFunction(this);
        }
        #endregion

    }
}
