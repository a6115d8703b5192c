namespace Microsoft.WinControls.Default.KeyBoard
{
    #region 键盘类型

    /// <summary>
    /// 键盘类型
    /// </summary>
    public enum KeyBoarType
    {
        /// <summary>
        /// 纯数字键盘
        /// </summary>
        Numeric,

        /// <summary>
        /// 金额键盘
        /// </summary>
        Money,

        /// <summary>
        /// 键盘
        /// </summary>
        Default,

        /// <summary>
        /// 手功录入（可空）
        /// </summary>
        Mnemonic,

        /// <summary>
        /// 全键盘（Default 的另一名称）
        /// </summary>
        Full = Default,

        /// <summary>
        /// 金额键盘（Money 的另一名称）
        /// </summary>
        KeyBoardMoney = Money,

        /// <summary>
        /// 带小数点的数字键盘（Money 的另一名称）
        /// </summary>
        DecimalKeyBoard = Money,

        /// <summary>
        /// 横排的数字键盘（Numeric 的另一名称）
        /// </summary>
        Horizontal = Numeric,

        /// <summary>
        /// 全键盘（Default 的另一名称）
        /// </summary>
        JKeyBoarType = Default,
    }
    #endregion

    #region 键盘外观枚举

    /// <summary>
    /// 设置键盘外观枚举
    /// </summary>
    public enum KeyBoardStyle
    {
        /// <summary>
        /// None applies no preset look; the members with numeric suffixes are variants of the same
        /// base colour with custom font, colour or key colours.
        /// </summary>
        None,

        /// <summary>
        /// 白色
        /// </summary>
        White,

        /// <summary>
        /// 白色,自定义字体和颜色
        /// </summary>
        White01,

        /// <summary>
        /// 蓝色
        /// </summary>
        Blue,

        /// <summary>
        /// 深蓝色
        /// </summary>
        DeepBlue,

        /// <summary>
        /// 银色
        /// </summary>
        Silver,

        /// <summary>
        /// 灰色
        /// </summary>
        Gray,

        /// <summary>
        /// 黑色
        /// </summary>
        Black,

        /// <summary>
        /// 浅红色
        /// </summary>
        LightRed,

        /// <summary>
        /// 浅红色,自定义字体和颜色
        /// </summary>
        LightRed01,

        /// <summary>
        /// 浅红色,特殊按键颜色与其它按键颜色相同
        /// </summary>
        LightRed02,

        /// <summary>
        /// 黄色
        /// </summary>
        Yellow,

        /// <summary>
        /// 橙色
        /// </summary>
        Orange,

        /// <summary>
        /// 橙色，自定义字体和颜色
        /// </summary>
        Orange02,

        /// <summary>
        /// 绿色
        /// </summary>
        Green,

        /// <summary>
        /// 隐藏的键（与空键编码一起使用）
        /// </summary>
        HideButton,

        /// <summary>
        /// 不用预设外观，按键按设置的颜色绘制（None 的另一名称）
        /// </summary>
        Normal = None,
        // the member exchange keyboard's key styles (keys drawn in the colours set)
        generalKeyPlacement = None,
        generalKeyPlacementWidth5 = None,
        generalKeyPlacementHeight16 = None,

        /// <summary>
        /// 按键以设置的背景色填充（与 None 同样按颜色绘制）
        /// </summary>
        Fill = None,

        /// <summary>
        /// 以下名称同样不用预设外观，按设置的颜色绘制（None 的另一名称）
        /// </summary>
        Default = None,
        Custom = None,
        Rect = None,
        RoundRect = None,
        EnterColor = None,
        NoEvent = None,

        /// <summary>
        /// 确认键、删除键的外观：按设置的颜色画（None 的另一名称）
        /// </summary>
        Confirm = None,
        Delete = None,
        DeleteBackword = None
    }

    #endregion
}
