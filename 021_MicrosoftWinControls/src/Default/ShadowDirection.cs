namespace Microsoft.WinControls.Default
{
    /// <summary>
    /// 阴影方向
    /// </summary>
    public enum ShadowDirection
    {
        None,
        Middle,
        All,
        Left,
        Top,
        Right,
        Bottom,
        LeftTop,
        TopLeft,
        LeftDown,
        BottomRight,
        RightBottom,
        DefaultRightDown
    }
}
