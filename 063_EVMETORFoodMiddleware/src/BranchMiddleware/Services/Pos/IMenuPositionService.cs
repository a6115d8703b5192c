using System.Collections.Generic;

using EVMETOR.Food.Middleware.BranchMiddleware.Models.Sys;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.Pos
{
    /// <summary>
    /// Contract for menu ordering: LoadMenuPosition applies saved position numbers to the menus and
    /// SaveMenuPosition stores them.
    /// </summary>
    public interface IMenuPositionService
    {
        /// <summary>
        /// 设置菜单序号
        /// </summary>
        /// <param name="menus"></param>
        /// <returns></returns>
        List<SysMenuModel> LoadMenuPosition(IList<SysMenuModel> menus);

        /// <summary>
        /// 保存菜单位置
        /// </summary>
        /// <param name="menus"></param>
        /// <returns></returns>
        bool SaveMenuPosition(IList<SysMenuModel> menus);
    }
}
