/*
 * A selection popup built on FlatBase with the shadow turned on, made top-most when it loads. It
 * holds the state that a caller passes to and from a selector: the bound WinSelect editor, data
 * source, config, return object and callbacks. Escape hides it. It is dismissed either through
 * DialogResult when used as a dialog, or by returning focus to the editor. Activation marks the
 * editor focused. Deactivation hides the popup at once or after a delay, depending on the editor's
 * SearchMode.
 */
using System;
using System.ComponentModel;

using System.Windows.Forms;
using Microsoft.WinControls.Base;
using Microsoft.WinControls.Common;
 
using Microsoft.WinControls;

namespace Microsoft.WinControls.Default.SelectControl
{
    public enum SelectMode//选择器的使用模式
    {
        Truncation = 0,   //截断选择器，即允许在里面尽情的操作过滤，改变选择结果和选择框数据，它将不会反馈回选择框,使用单选框形式
        One = 1,              //只能选择一个
        Multi = 2                 //可以选择多个
    }

    /// <summary>
    /// SelectDialogBase 
    /// 实现了最基础的选择器外观
    /// </summary>
     public partial class SelectDialogBase : FlatBase, SelectDialogInterface
    {
         /// <summary>
         /// 选择器对应的编辑器
         /// </summary>
         private WinSelect m_editControl = null;

        /// <summary>
         /// 数据源
        /// </summary>
         private object m_dataSource = null;

        /// <summary>
        /// Caller, Action, Config and ReturnObject are general slots that callers read and write.
        /// This class assigns them no meaning.
        /// </summary>
        private object m_caller = null;
        private string m_action;

        private Microsoft.WinControls.Default.SelectControl.SelectMode m_selectMode;

        private object m_config;

        private bool m_isDialog = false;

        private object m_returnObject;

        /// <summary>
        /// Callbacks that this class only stores and never invokes itself.
        /// </summary>
        private InitFaceHandler m_initCallback;

        private AfterConfirmHandler m_afterConfirm;

        public SelectDialogBase()
        {
            InitializeComponent();
            this.IsShowShadow = true;   
        }

        public object Caller { get { return m_caller; } set { m_caller = value; } }

        public string Action { get { return m_action; } set { m_action = value; } }
        [Description("edit control")]
        [Category("Custom")]
        public WinSelect EditControl
        {
            get
            {
                return m_editControl;
            }
            set
            {
                m_editControl = value;
            }
        }
        /// <summary>
        /// 显示模式
        /// </summary>
        [DefaultValue(SelectMode.One)]
        public Microsoft.WinControls.Default.SelectControl.SelectMode SelectMode {get{return m_selectMode;}set{m_selectMode = value;}}

        /// <summary>
        /// 前端的资料
        /// </summary>
        public object DataSource {
            get
            {
                return m_dataSource;
            }
            set
            {
                m_dataSource = value;
            }
        }

        public object Config { get { return m_config; } set { m_config = value; } }

        public bool IsDialog { get { return m_isDialog; } set { m_isDialog = value; } }

        public object ReturnObject { get { return m_returnObject; } set { m_returnObject = value; } }

        public InitFaceHandler InitFaceHandler { get { return m_initCallback; } set { m_initCallback = value; } }

        public AfterConfirmHandler AfterConfirm { get { return m_afterConfirm; } set { m_afterConfirm = value; } }
        #region 重写
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Set on load, so the popup stays above other windows, including the form that owns
            // the editor.
            this.TopMost = true;
 
                
        }





        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            Keys key = e.KeyCode;
            // The designer sets KeyPreview to true, so Escape reaches this handler even when a
            // child control has focus.
            switch (key)
            {
                case Keys.Escape:
                    this.Visible = false;
                    // Pending messages from the hide are processed before focus moves back to the
                    // editor.
                    Application.DoEvents();
                    if (!IsDialog)
                    {
                        EditControl.SetFocus(false);
                    }
                    else
                    {
                        DialogResult = System.Windows.Forms.DialogResult.Cancel;
                    }
                    break;
            }
          

        }


        #endregion
        
        #region 公共方法
        /// <summary>
        /// An empty virtual hook that derived selectors override to load their initial text and
        /// value.
        /// </summary>
        public virtual void Init(string _text, object _value)
        {
           
        }
      
        
        public virtual void Confirm(bool _isTriggerValueChanged = true)
        {
            // DialogResult is set before focus returns to the editor. On a form shown with
            // ShowDialog, setting it closes the form.
            DialogResult = System.Windows.Forms.DialogResult.OK;
            if (EditControl != null)
                EditControl.SetFocus(false);
        }

        public virtual void Cancel()
        {
            // The form is hidden only when an editor is bound. The DialogResult is set either way.
            if (this.EditControl != null) this.Visible = false;
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            if (EditControl == null) return;
            EditControl.SetFocus(true);
        }

        protected override void OnDeactivate(EventArgs e)
        {
            // The FlatBase handling runs first, so with IsDelayLeave false it may already have
            // hidden the form and raised AfterDeactivate before SearchMode is checked.
            base.OnDeactivate(e);
            if (EditControl == null) return;
            switch (EditControl.SearchMode)
            {
                case SearchDialogPresentMode.Static:
                    this.Visible = false;
                    break;
                case SearchDialogPresentMode.Dynamic:
                    EditControl.IsFocused = false;
                    
                    // The method is passed by its name string, so renaming HideWindow would break
                    // this call. The editor's focus flag is cleared first, so the popup is hidden
                    // only if nothing sets the flag back to true within the 200 delay.
                    UIAssistor.AsyncCall(this, "HideWindow", null, 200);//延时隐藏
                    break;
            }
           
        }

        private void HideWindow()
        {
            if (!EditControl.IsFocused)
            {
                this.Visible = false;
            }
        }



        #endregion
    }
}
