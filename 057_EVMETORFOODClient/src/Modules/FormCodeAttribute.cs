using System;

namespace EVMETOR.FOOD.Client.Modules
{
    /// <summary>
    /// 窗体编号: the code a report or module screen is known by (e.g. "FDB078F").
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class FormCodeAttribute : Attribute
    {
        public FormCodeAttribute(string code)
        {
            this.Code = code;
        }

        public string Code { get; private set; }
    }

    /// <summary>
    /// 菜单编号: the menu id (t_sys_menu) that opens the screen, with its kind.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class MenuIdAttribute : Attribute
    {
        public MenuIdAttribute(string menuId, int kind)
        {
            this.MenuId = menuId;
            this.Kind = kind;
        }

        public string MenuId { get; private set; }

        public int Kind { get; private set; }
    }
}
