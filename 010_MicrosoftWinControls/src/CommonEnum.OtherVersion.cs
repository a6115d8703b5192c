using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.WinControls
{
    /// <summary>
    /// 选择图标样式
    /// </summary>
    public enum SelectButtonStyle
    {
        /// <summary>
        /// 无样式
        /// </summary>
        None,

        /// <summary>
        /// 放大镜
        /// </summary>
        Search,

        /// <summary>
        /// 大默认样式
        /// </summary>
        SearchLarge,

        /// <summary>
        /// 三点组成的按钮
        /// </summary>
        DotButton,

        /// <summary>
        /// 下拉箭头
        /// </summary>
        Arrow,

        /// <summary>
        /// 小箭头
        /// </summary>
        ArrowSmall,

        /// <summary>
        /// 更小
        /// </summary>
        ArrowSmaller,

        /// <summary>
        /// 字符
        /// </summary>
        CharArrowDown,

        /// <summary>
        /// 字符大
        /// </summary>
        CharArrowDownLarge,

        /// <summary>
        /// 系统样式
        /// </summary>
        System,

        /// <summary>
        /// 平滑
        /// </summary>
        SysFlat,

        /// <summary>
        /// 弹出
        /// </summary>
        SysPopup,

        /// <summary>
        /// 标准
        /// </summary>
        SysStandard

    }

    /// <summary>
    /// 尺寸增加调节按钮样式
    /// </summary>
    public enum NumeriButtonStyle
    {
        /// <summary>
        /// 无样式
        /// </summary>
        None,

        /// <summary>
        /// 默认样式
        /// </summary>
        Default,

        /// <summary>
        /// 圆形样式
        /// </summary>
        Circle
    }

    /// <summary>
    /// 遮罩样式
    /// </summary>
    public enum CellDisableMode
    {
        /// <summary>
        /// 默认样式
        /// </summary>
        Default,

        /// <summary>
        /// 遮蔽成圆形
        /// </summary>
        MaskCircle
    }

    /// <summary>
    /// 复选框列样式
    /// </summary>
    public enum DataGridViewColumnCheckBoxStyle
    {
        /// <summary>
        /// 默认样式
        /// </summary>
        Default,

        /// <summary>
        /// 字符勾选样式
        /// </summary>
        CheckChar,
    }

    /// <summary>
    /// 自定义按钮
    /// </summary>
    /// <param name="_cell">当前单元格</param>
    /// <param name="_button"></param>
    /// <param name="_lastIndex">-1</param>
    public delegate void CellButtonClickHandler(DataGridViewCell _cell, Button _button, int _lastIndex);

    /// <summary>
    /// 单元格内按钮的鼠标事件
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    /// <param name="_button"></param>
    public delegate void CustomDataGridViewCellMouseEventHandler(object sender, DataGridViewCellMouseEventArgs e, Button _button);

    /// <summary>
    /// 绑定单元格获取单元格的内容
    /// </summary>
    /// <param name="_data">当前传递的单元格数据</param>
    /// <param name="_defaultText">单元格呈现的文本</param>
    /// <param name="_cfg"></param>
    /// <param name="e"></param>
    /// <returns></returns>
    public delegate string GetCellContentHandler(object _data, string _defaultText, object _cfg, DataGridViewCellPaintingEventArgs e);

    /// <summary>
    /// 获取单元格中某一项的内容
    /// </summary>
    /// <param name="_g"></param>
    /// <param name="_column"></param>
    /// <param name="_cell"></param>
    /// <param name="_item"></param>
    /// <param name="_rowData"></param>
    /// <param name="_cellData"></param>
    /// <param name="_defaultValue"></param>
    /// <param name="_defaultRowCount"></param>
    /// <param name="_referBounds"></param>
    /// <returns></returns>
    public delegate object GetCellItemContentHandler(Graphics _g, DataGridViewColumn _column, DataGridViewCell _cell, Microsoft.WinControls.Common.RichLabelItem _item, object _rowData, object _cellData, object _defaultValue, int _defaultRowCount, Rectangle _referBounds);

    /// <summary>
    /// 自定义默认单元格列绘制的回调函数，自定义数据
    /// </summary>
    /// <param name="_data"></param>
    /// <param name="_e"></param>
    /// <param name="_defaultValue"></param>
    /// <returns></returns>
    public delegate object GetDefaultCellContentHandler(object _data, DataGridViewCellPaintingEventArgs _e, object _defaultValue);

    /// <summary>
    /// 自定义获取单元格边框颜色
    /// </summary>
    /// <param name="_cell"></param>
    /// <param name="_defaultColor"></param>
    /// <param name="_data"></param>
    /// <returns></returns>
    public delegate Color GetCellBorderColorHandler(DataGridViewCell _cell, object _data, Color _defaultColor);
}
