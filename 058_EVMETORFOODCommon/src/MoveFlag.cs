namespace EVMETOR.FOOD.Common
{
    /// <summary>
    /// 移动方向
    /// </summary>
    public enum MoveFlag
    {
        /// <summary>
        /// 向上移动
        /// </summary>
        Up,
        /// <summary>
        /// 向下移动
        /// </summary>
        Down,
        /// <summary>
        /// 向左移动
        /// </summary>
        Left,
        /// <summary>
        /// 向右移动
        /// </summary>
        Right,
        /// <summary>
        /// 菜单切换：子菜单回到主菜单、主菜单进入子菜单，主菜单/子菜单横向滑入
        /// </summary>
        SubMenu2Menu,
        Menu2SubMenu,
        DownHidng,
        UpHidng,
    }
}
