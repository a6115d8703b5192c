using System.Drawing;

namespace Microsoft.WinControls.Common
{
    /// <summary>
    /// 可点击的热区：范围、动作名及所属配置
    /// </summary>
    public class HotArea
    {
        private bool m_enable = true;

        /// <summary>
        /// 热区范围
        /// </summary>
        public Rectangle Bounds { get; set; }

        /// <summary>
        /// 动作名（点击时交给处理方）
        /// </summary>
        public string Action { get; set; }

        /// <summary>
        /// 热区所属的配置（如RichLabelItem）
        /// </summary>
        public object Config { get; set; }

        /// <summary>
        /// 鼠标是否在热区内
        /// </summary>
        public bool IsIn { get; set; }

        public bool Enable
        {
            get { return m_enable; }
            set { m_enable = value; }
        }
    }
}
