namespace Microsoft.WinControls.Composite.BaseBlock
{
    /// <summary>
    /// 导航中一个区块的设置：样式、区块类型与数据的显示方式
    /// </summary>
    public class BlockConfig : BlockConfigBase
    {
        public BlockType BlockType { get; set; }

        /// <summary>
        /// 项显示文字的属性名
        /// </summary>
        public string DisplayMember { get; set; }

        /// <summary>
        /// 树形区块中子项列表的属性名
        /// </summary>
        public string ChildMember { get; set; }
    }
}
