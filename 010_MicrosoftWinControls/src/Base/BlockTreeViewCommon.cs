using Microsoft.WinControls.Default.CheckBoxList;

namespace Microsoft.WinControls.Base
{
    /// <summary>
    /// 展开折叠图标类型
    /// </summary>
    public enum CollapseIconType
    {
        /// <summary>
        /// 无图标
        /// </summary>
        None,

        /// <summary>
        /// 火柴人方框图标
        /// </summary>
        CharArrow,

        /// <summary>
        /// 默认三角箭头图标
        /// </summary>
        DefaultArrow,
    }

    /// <summary>
    /// 展开折叠图标位置
    /// </summary>
    public enum CollapseIconPosition
    {
        /// <summary>
        /// 左边对齐
        /// </summary>
        Left,

        /// <summary>
        /// 右边对齐
        /// </summary>
        Right,
    }

    /// <summary>
    /// 标记图标类型
    /// </summary>
    public enum BlockTitleIconType
    {
        /// <summary>
        /// 无图表
        /// </summary>
        None,
        /// <summary>
        /// 默认小图标样式
        /// </summary>
        ItemDefault
    }


    /// <summary>
    /// 自定义线条的样式
    /// </summary>
    public enum CustomLineStyle
    {
        /// <summary>
        /// 空白
        /// </summary>
        none,

        /// <summary>
        /// 一个的短线
        /// </summary>
        dot,

    }

    /// <summary>
    /// 边距样式
    /// </summary>
    internal struct MARGINS
    {
        /// <summary>
        /// 左边界大小
        /// </summary>
        public int leftWidth;
        /// <summary>
        /// 右边界的大小
        /// </summary>
        public int rightWidth;

        /// <summary>
        /// 上边界大小
        /// </summary>
        public int topHeight;

        /// <summary>
        /// 下边界大小
        /// </summary>
        public int bottomHeight;
    }

    /// <summary>
    /// 设置控件的属性,可用于关联实体属性
    /// </summary>
    /// <param name="_control"></param>
    public delegate void SetControlPropertiesHandler(System.Windows.Forms.Control _control);



    /// <summary>
    /// 显示前的事件
    /// </summary>
    /// <param name="_form">要显示的窗口</param>
    /// <param name="_data">通过该窗口，可以获取传递的</param>
    public delegate bool BeforeShowDialog(System.Windows.Forms.Form _form, object _data);

    /// <summary>
    /// 面板的停靠样式
    /// </summary>
    public enum PanelDockStyle
    {
        /// <summary>
        /// 左侧
        /// </summary>
        Left,

        /// <summary>
        /// 中间
        /// </summary>
        Center,

        /// <summary>
        /// 右侧
        /// </summary>
        Right,

        /// <summary>
        /// 顶部（水平居中）
        /// </summary>
        Top,
    }

}

namespace Microsoft.WinControls.Default.CheckBoxList
{

    /// <summary>
    /// checkBox图片样式
    /// </summary>
    public enum CheckBoxCustomStyle
    {

        /// <summary>
        /// 不显示
        /// </summary>
        None,

        /// <summary>
        /// 系统样式
        /// </summary>
        System,

        /// <summary>
        /// 火柴人样式
        /// </summary>
        Default,

        /// <summary>
        /// 独立复选框系列1 (0、1、2、3)
        /// </summary>
        RadioDefault,

        /// <summary>
        /// 独立复选框系列2(4、5、6、7)
        /// </summary>
        Radio1,

        /// <summary>
        /// 饼状复选框系列(8、9)
        /// </summary>
        CornChecked,

        /// <summary>
        /// 开关样式，画成复选框
        /// </summary>
        Switch,

        /// <summary>
        /// 全圆角项，画成复选框
        /// </summary>
        AllArc,

        /// <summary>
        /// 跳转样式，画成复选框
        /// </summary>
        Junp,

        /// <summary>
        /// 警示样式，画成复选框
        /// </summary>
        Warning,

        /// <summary>
        /// 简单样式（系统复选框，System 的另一名称）
        /// </summary>
        Simple = System,

        /// <summary>
        /// 复选框样式（System 的另一名称）
        /// </summary>
        CheckBoxStyle = System,
        CheckBoxAndText = System,

        /// <summary>
        /// 圆形（RadioDefault 的另一名称）
        /// </summary>
        Circle = RadioDefault,

        /// <summary>
        /// 单选图标（RadioDefault 的另一名称）
        /// </summary>
        RadioIcon = RadioDefault,

        /// <summary>
        /// 图标样式（Default 的另一名称）
        /// </summary>
        Icon = Default,

        /// <summary>
        /// 开关样式（Switch 的另一名称）
        /// </summary>
        ON_OFF = Switch,

        /// <summary>
        /// 等宽页签，不显示复选框（None 的另一名称）
        /// </summary>
        SameWidth = None,

        /// <summary>
        /// 按钮样式；选中时整块填充
        /// </summary>
        Button = 10,
        MaxiFill = 11,
        Full = Default,
        /// <summary>四角圆弧（AllArc 的另一名称）</summary>
        Arc = AllArc,
    }

}
