/*
 * Shows a module picture above a caption in a three-column table and highlights itself on hover.
 * Moving the mouse over the control or over its picture sets the control's background to the
 * select image, and leaving either clears it. Only the picture also switches the cursor to a hand.
 * A click on the picture is raised as the control's own Click.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Client.Properties;

namespace EVMETOR.Renbenor.Client.UControls.FlowDiagram
{
    /// <summary>
    /// 结算流程图模块
    /// </summary>
    public partial class UCModel : UserControl
    {
        #region 公共属性
        /// <summary>
        /// 模块图
        /// </summary>
        public Image ModelImg
        {
            set { picModel.BackgroundImage = value; }
            get { return picModel.BackgroundImage; }
        }

        /// <summary>
        /// 模块信息
        /// </summary>
        public string ModelText
        {
            set
            {
                // A null caption is stored as an empty string, so ModelText never returns null.
                if (value == null) lbInfo.Text = string.Empty;
                else lbInfo.Text = value;
            }
            get { return lbInfo.Text; }
        }

        #endregion

        #region 构造函数
        public UCModel()
        {
            InitializeComponent();
        }
        #endregion

        #region 鼠标事件
        private void UCModel_MouseMove(object sender, MouseEventArgs e)
        {
            this.BackgroundImage = Resources.model_select;
        }
        private void UCModel_MouseLeave(object sender, EventArgs e)
        {
            this.BackgroundImage = null;
        }

        private void picModel_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
            this.BackgroundImage = null;
        }

        private void picModel_MouseMove(object sender, MouseEventArgs e)
        {
            this.Cursor = Cursors.Hand;
            this.BackgroundImage = Resources.model_select;
        }

        private void picModel_Click(object sender, EventArgs e)
        {
            // Re-raises the click on the UserControl so that subscribers to UCModel.Click also see
            // presses on the picture.
            OnClick(e);
        }
        #endregion
    }
}
