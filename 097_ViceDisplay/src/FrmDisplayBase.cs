/*
 * Base form that gives subclasses a loaded flag read under a lock, and a virtual Execut hook for
 * ViceCmd commands that does nothing here; the component container is created in
 * InitializeComponent and released when the form is disposed.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
namespace ViceDisplay
{
    public class FrmDisplayBase : Form
    {
        /// <summary>
        /// Subclasses set _isLoaded, and IsLoaded reads it under this lock so that callers on other
        /// threads get the value through one guarded path.
        /// </summary>
        protected object _isLoadedLock = new object();
        protected bool _isLoaded = false;
        /// <summary>
        /// 窗体是否加载
        /// </summary>
        public bool IsLoaded
        {
            get
            {
                bool isLoad = false;
                lock (_isLoadedLock)
                {
                    isLoad = _isLoaded;
                }
                return isLoad;
            }
        }
        private System.ComponentModel.IContainer components = null;
        public FrmDisplayBase()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 执行ViceCmd命令
        /// </summary>
        /// <param name="cmd"></param>
        internal virtual void Execut(ViceController.ViceCmd cmd)
        { 
        }
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            } 
            base.Dispose(disposing);
        }
        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 初始化必要方法
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "FrmDisplayBase";
        }
        #endregion
    }
}
