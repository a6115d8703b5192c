/*
 * User control that shows a function icon with a caption and passes clicks on to its host form.
 * Whenever ImageICO is assigned, the picture is refreshed through ImageManage.GetMainImg. FuncName
 * reads and writes the caption label, and FuncID is an identifier string kept for the host. On a
 * click the control hands itself to the parent FrmBase's CustomFunction, which can then read those
 * properties.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Util;
using System.Drawing.Drawing2D;


namespace EVMETOR.Renbenor.Client.UControl.FlowDiagram
{
    /// <summary>
    /// 定义功能ICO图标的用户控件
    /// </summary>
    public partial class UCFunctionICO : UserControl
    {
        private string _funcID = "";

        private ImageModel _imageICO;
        public ImageModel ImageICO
        {
            get { return _imageICO; }
            set
            {
                _imageICO = value;
                // Each assignment reloads the picture, even when the same model is assigned again.
                picICO.Image = ImageManage.GetMainImg(_imageICO);
            }
        }


        public UCFunctionICO()
        {
            InitializeComponent();
            // _imageICO is still null here, so the first picture comes from GetMainImg called with
            // null.
            picICO.Image = ImageManage.GetMainImg(_imageICO);
        }

        #region  公共属性

        /// <summary>
        /// 获取或设置控件的Name
        /// </summary>
        public String FuncName
        {
            get { return this.lblName.Text; }
            set { this.lblName.Text = value; }
        }

        /// <summary>
        /// 作为菜单功能ID的全局属性
        /// </summary>
        public String FuncID
        {
            get { return _funcID; }
            set { _funcID = value; }
        }

        #endregion

        #region  事件

        /// <summary>
        /// 鼠标进入控件时所触发的方法
        /// </summary>
        /// <param name="sender">对象实例</param>
        /// <param name="e">参数实例</param>
        private void picICO_MouseEnter(object sender, EventArgs e)
        {
            // The hand cursor over the picture shows it can be clicked; MouseLeave puts the arrow
            // back.
            this.Cursor = System.Windows.Forms.Cursors.Hand;
        }

        /// <summary>
        /// 鼠标离开控件时发生的事件
        /// </summary>
        /// <param name="sender">对象实例</param>
        /// <param name="e">参数实例</param>
        private void picICO_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.Arrow;
        }

        
        /// <summary>
        /// 鼠标点击控件时发生的事件
        /// </summary>
        /// <param name="sender">对象实例</param>
        /// <param name="e">参数实例</param>
        private void picICO_Click(object sender, EventArgs e)
        {
            FrmBase form = null;
            // The control must sit on an FrmBase, because any other parent form makes this cast
            // throw.
            form = (FrmBase)this.ParentForm;
            form.CustomFunction(this);
        }
        #endregion
    }
}
