/*
 * Contract for a selection dialog tied to a WinSelect. Caller and Action identify the request,
 * Config and DataSource feed it, and the flags set its window behavior. ProcessKey, Init, Confirm
 * and Cancel drive it, while InitFaceHandler and AfterConfirm let outside code hook in.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;


namespace Microsoft.WinControls.Default.SelectControl
{
    /// <summary>
    /// 数据选择对话框接口
    /// </summary>
    public interface SelectDialogInterface
    {
        //------------消息交互属性-开始---------------------
        /// <summary>
        /// 调用者
        /// </summary>
        Object Caller
        {
            get;
            set;
        }

        string Action
        {
            get;
            set;
        }

        /// <summary>
        /// Description and Category only change how designers list this member.
        /// </summary>
        [Description("edit control"), Category("Custom")]
        WinSelect EditControl
        {
            get;
            set;
        }

        /// <summary>
        /// DefaultValue only informs designers and serializers; it never assigns the property, so
        /// implementations must start at One themselves.
        /// </summary>
        [DefaultValue(SelectMode.One)]
        SelectMode SelectMode
        {
            get;
            set;
        }

        Object Config
        {
            get;
            set;
        }
        Object DataSource
        {
            get;
            set;
        }

        bool IsDialog
        {
            get;
            set;
        }

        bool IsHideWhenDeactivate
        {
            get;
            set;
        }
        //------------消息交互属性-结束---------------------

        /// <summary>
        /// 对话框初始化触发
        /// </summary>
        InitFaceHandler InitFaceHandler
        {
            get;
            set;
        }

        AfterConfirmHandler AfterConfirm
        {
            get;
            set;
        }

        void ProcessKey(Keys _key);

        void Init(string _text, object _value);

        /// <summary>
        /// Callers bake the default of true in at compile time from this declaration, so a
        /// different default in an implementing class is ignored when calling through the
        /// interface.
        /// </summary>
        void Confirm(bool _isTriggerValueChanged = true);

        void Cancel();

    }
}
