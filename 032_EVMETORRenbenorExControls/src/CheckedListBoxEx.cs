/*
 * A checked list box that adds only designer plumbing: both constructors create an empty
 * components container, the second after adding itself to the caller's container, and Dispose
 * releases that container before the base control.
 */
using System.Windows.Forms;

namespace EVMETOR.Renbenor.ExControls
{
    public class CheckedListBoxEx : System.Windows.Forms.CheckedListBox
    {

        #region 析构
        /// <summary>
        /// 析构
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region 控件自动生成代码
        private System.ComponentModel.IContainer components;


        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

        }


        #endregion

        public CheckedListBoxEx()
        {
            InitializeComponent();
        }
        /// <summary>
        /// container must not be null, since Add is called on it before any setup.
        /// </summary>
        public CheckedListBoxEx(System.ComponentModel.IContainer container)
        {
			// Windows.Forms 类撰写设计器支持所必需的
            container.Add(this);
            InitializeComponent();
        }

    }
}
