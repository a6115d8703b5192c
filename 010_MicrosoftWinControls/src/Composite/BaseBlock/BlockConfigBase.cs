using System.ComponentModel;
using System.Drawing;

namespace Microsoft.WinControls.Composite.BaseBlock
{
    /// <summary>
    /// 区块样式：标题栏、内容区与是否填满剩余高度
    /// </summary>
    public class BlockConfigBase
    {
        private BlockHeaderConfig m_header = new BlockHeaderConfig();
        private BlockBodyConfig m_body = new BlockBodyConfig();

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public BlockHeaderConfig Header
        {
            get { return m_header; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public BlockBodyConfig Body
        {
            get { return m_body; }
        }

        /// <summary>
        /// 标题文字
        /// </summary>
        public string Title { get; set; } = "";

        /// <summary>
        /// 是否填满导航中其余区块留下的高度
        /// </summary>
        public bool IsAutoFill { get; set; }
    }

    /// <summary>
    /// 区块标题栏样式
    /// </summary>
    public class BlockHeaderConfig
    {
        public Color BackColor { get; set; } = SystemColors.Control;
        public Color ForeColor { get; set; } = Color.Black;
        public Font Font { get; set; } = new Font("宋体", 9F);
        public int Height { get; set; } = 35;
        /// <summary>
        /// 标题文字的横向缩进
        /// </summary>
        public int Indent { get; set; }
        /// <summary>
        /// 标题文字的纵向偏移
        /// </summary>
        public int OffsetY { get; set; }
    }

    /// <summary>
    /// 区块内容区样式
    /// </summary>
    public class BlockBodyConfig
    {
        public Color BackColor { get; set; } = SystemColors.Control;
        public Color ForeColor { get; set; } = Color.Black;
        public Color BorderColor { get; set; } = Color.Silver;
        public Font Font { get; set; } = new Font("宋体", 9F);
        /// <summary>
        /// 内容区每一项的高度
        /// </summary>
        public int Height { get; set; } = 35;
    }
}
