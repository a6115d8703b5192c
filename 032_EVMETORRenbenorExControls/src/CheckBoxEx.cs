/*
 * A check box whose constructors run InitializeComponent, which sets a transparent background and
 * turns off UseVisualStyleBackColor so that color is actually used; the container overload first
 * adds the control to the given container.
 */
using System.Drawing;
using System.Windows.Forms;

namespace EVMETOR.Renbenor.ExControls
{
    public class CheckBoxEx : System.Windows.Forms.CheckBox
    {

        #region 构造函数
        public CheckBoxEx()
        {
            InitializeComponent();
        }
        public CheckBoxEx(System.ComponentModel.IContainer container)
        {
            // Windows.Forms 类撰写设计器支持所必需的
            container.Add(this);
            InitializeComponent();
        }


        #endregion

        #region 描述：析构

        /// <summary>
        /// The designer container is disposed only when disposing from code and the field holds a
        /// container; the base class then releases the control itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // CheckBoxEx
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.UseVisualStyleBackColor = false;
            this.ResumeLayout(false);

        }

        #endregion

    }
}
