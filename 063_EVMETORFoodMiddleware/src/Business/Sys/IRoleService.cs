using EVMETOR.Core.Data;
using System.Collections.Generic;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.Sys;



namespace EVMETOR.Food.Middleware.Business.Sys
{
    /// <summary>
    /// 角色服务接口.
    /// </summary>
    public interface IRoleService
    {
        /// <summary>
        /// 获取所有角色
        /// </summary>
        IList<RoleModel> GetAllRoles();
        /// <summary>
        /// 获取角色列表
        /// </summary>
        /// <param name="request">请求</param>
        IList<RoleModel> FindRoles(WebRequestModel request);
        /// <summary>
        /// 获取角色
        /// </summary>
        /// <param name="roleNo">角色编码</param>
        RoleModel GetRoleByNo(string roleNo);

        /// <summary>
        /// 添加角色
        /// </summary>
        /// <param name="model">模型</param>
        [CacheRemoveable]
        [Log]
        WebResponseModel AddRole(RoleModel model);


        /// <summary>
        /// 修改角色
        /// </summary>
        /// <param name="model">模型</param>
        [CacheRemoveable]
        [Log]
        WebResponseModel ModifyRole(RoleModel model);

        /// <summary>
        /// 删除角色
        /// </summary>
        /// <param name="model">模型</param>
        [CacheRemoveable]
        [Log]
        WebResponseModel DeleteRole(RoleModel model);

        /// <summary>
        /// 获取分公司权限
        /// </summary>
        /// <param name="roleNo">角色编号</param>
        BranchPurviewModel GetBranchPurviewModel(string roleNo);
        /// <summary>
        /// 获取角色菜单权限(显示权限配置树到sysmaintain)
        /// </summary>
        /// <param name="roleNo">角色编号</param>
        IList<MenuModel> GetRolePermission(string roleNo, string SystemType);
        /// <summary>
        /// Takes an old and a new role number plus operator and system type; permissions are
        /// resolved against both roles, unlike GetRolePermission, which takes one.
        /// </summary>
        IList<MenuModel> GetRolePermissionNew(string old_role_no, string new_role_no, string oper_id, string system_type);

        /// <summary>
        /// 更新权限范围
        /// </summary>
        /// <param name="model">模型</param>
        [Log]
        WebResponseModel UpdateRolePurview(BranchPurviewModel model);

        /// <summary>
        /// 更新角色权限
        /// </summary>
        /// <param name="model">模型</param>
        [Log]
        WebResponseModel UpdateRolePermission(PermissionModel model);

        /// <summary>
        /// 把角色权限同步到操作员菜单权限&&更新操作员分公司权限
        /// </summary>
        /// <param name="roleId">角色ID</param>
        /// <param name="isForceSync">是否需要强制全部操作员同步更新</param>
        [Log]
        WebResponseModel SysncRoleMenuToOperMenu(string roleId,bool isForceSync=false);

        /// <summary>
        /// 把角色权限同步到操作员分公司权限
        /// </summary>
        /// <param name="roleId">角色ID</param>
        /// <param name="isForceSync">是否需要强制全部操作员同步更新</param>
        [Log]
        WebResponseModel SysncRoleBranchMenuToOperMenu(string roleId, bool isForceSync = false);
    }
}
