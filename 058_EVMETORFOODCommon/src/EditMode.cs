namespace EVMETOR.FOOD.Common
{
    /// <summary>
    /// 编辑模式
    /// </summary>
    public enum EditMode
    {
        /// <summary>
        /// 新增
        /// </summary>
        New,
        /// <summary>
        /// 修改
        /// </summary>
        Modify,
        // 商品档案窗体的写法
        Add = New,
        Edit = Modify,
    }


}
