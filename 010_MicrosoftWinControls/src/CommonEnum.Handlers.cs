using System.Drawing;
using System.Windows.Forms;
using Microsoft.WinControls;



namespace Microsoft.WinControls
{
    /// <summary>
    /// 遮罩窗体模式
    /// </summary>
    public enum MaskFormMode
    {
        /// <summary>
        /// 默认样式
        /// </summary>
        Normal,

        /// <summary>
        /// 及时通信组件
        /// </summary>
        Dialog,
    }


    /// <summary>
    /// 选项按钮样式
    /// </summary>
    public enum OptionStyle
    {

        /// <summary>
        /// No option control is drawn in this style.
        /// </summary>
        None,

        /// <summary>
        /// 系统样式，Radio样式
        /// </summary>
        SystemRadio,

        /// <summary>
        ///默认样式，Radio样式
        /// </summary>
        DefaultRadio,

        /// <summary>
        /// 系统样式，Check样式
        /// </summary>
        SystemCheckBox,


        /// <summary>
        /// 默认样式，Check样式
        /// </summary>
        DefaultCheckBox
    }


    /// <summary>
    /// 确认后的事件
    /// </summary>
    /// <param name="_sender"></param>
    /// <param name="_data"></param>
    public delegate void AfterConfirmHandler(object _sender, object _data);

    /// <summary>
    /// 设置是否可见
    /// </summary>
    /// <param name="_isVisible"></param>
    public delegate void SetVisibleHandler(bool _isVisible);

    /// <summary>
    /// 显示提示消息
    /// </summary>
    /// <param name="_message"></param>
    /// <param name="_width"></param>
    /// <param name="_offsetY"></param>
    /// <param name="_container"></param>
    /// <param name="_backColor"></param>
    /// <param name="_isShowBorder"></param>
    public delegate void ShowHandler(string _message, int _width, int _offsetY, Control _container, Color _backColor, bool _isShowBorder = true);

}

namespace Microsoft.WinControls.Base
{

    /// <summary>
    /// 数据类型发生改变时
    /// </summary>
    public delegate void PropertyValueChanged(object _sender, object _value);

}
