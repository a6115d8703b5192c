/*
 * Service contract with two members: one takes a menu list and returns a List, the other saves
 * menu positions.
 */
using System.Collections.Generic;
using EVMETOR.Middleware.Models.Sys;

namespace EVMETOR.Middleware.Services.Pos
{
    public interface IMenuPositionService
    {
        List<SysMenuModel> LoadMenuPosition(IList<SysMenuModel> menus);

        /// <summary>
        /// The isShowMoreItem flag is passed together with the menu list to be saved.
        /// </summary>
        bool SaveMenuPosition(IList<SysMenuModel> menus, bool isShowMoreItem);
    }
}
