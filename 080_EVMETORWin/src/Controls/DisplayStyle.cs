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
        Menu,      //菜单样式
        Text,         //只显示文字
        TextOnly,     //只显示文字
        MiddleText,   //文字居中，不显示图标
        Font,         //只显示文字(按MyFont)
        Image,        //只显示图标
        ImageAndText, //图标和文字
        TextPic,      //文字和图片
        GradientColor, //渐变底色，图标和文字
        // 029 前台按钮的写法：金额键、商品键（名称和价格）只显示文字
        MoneyKey = Text,
        PriceText = Text,
        // 线B前台按钮的写法：图标和文字、图标在上文字在下、只显示文字
        ImageText = ImageAndText,
        UpText = Func,
        OnlyText = TextOnly
    }
}
