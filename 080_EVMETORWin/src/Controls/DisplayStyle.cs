using System;

namespace EVMETOR.Win.Controls
{
    /// <summary>
    /// How a button lays out its icon and text.
    /// </summary>
    public enum DisplayStyle
    {
        None,    //图标和文字都不显示
        Item,      //显示图标和文字，图标显示在左侧
        Func,     //按钮显示图标和文字，图标显示在上方
        Menu      //菜单样式
    }
}
