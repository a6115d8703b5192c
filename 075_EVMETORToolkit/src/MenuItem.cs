using System.Collections.Generic;
using EVMETOR.Toolkit.PageTransitions;

namespace EVMETOR.Toolkit
{
    /// <summary>
    /// 菜单项：主窗口的页签与弹出菜单、菜单页的按钮
    /// </summary>
    public class MenuItem
    {
        /// <summary>
        /// 菜单编号（与处理类的 MenuFlagAttribute.Id 对应）
        /// </summary>
        public string Id { get; set; }

        public string Text { get; set; }

        /// <summary>
        /// 图标在入口程序集中的资源路径；为空时用默认图标
        /// </summary>
        public string IconPath { get; set; }

        public string FontName { get; set; }

        /// <summary>
        /// 页签切换的动画
        /// </summary>
        public PageTransitionType TransitionType { get; set; }

        public IList<MenuItem> Children { get; set; }
    }
}
