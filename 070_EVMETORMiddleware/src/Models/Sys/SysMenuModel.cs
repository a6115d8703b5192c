using EVMETOR.Middleware.Services.Sys;
using System;

namespace EVMETOR.Middleware.Models.Sys
{
    /// <summary>
    /// 系统菜单
    /// </summary>
    [Serializable]
    public class SysMenuModel
    {
        private string _posFunc = "N";
        private bool _managerGrant = true;

        /// <summary>
        /// Defaults: order 0, not a cover form, modal dialog, and an empty middle-area status,
        /// which IsShowInMiddle reads as shown.
        /// </summary>
        public SysMenuModel()
        {
            Order = 0;
            IsCoverForm = false;
            IsDialog = true;
            ShowInMiddleStatus = "";
        }

        /// <summary>
        /// 菜单ID
        /// </summary>
        public virtual string Id { get; set; }

        /// <summary>
        /// 菜单名称
        /// </summary>
        public virtual string Name { get; set; }

        /// <summary>
        /// 显示名称
        /// </summary>
        public virtual string DisplayName { get; set; }

        /// <summary>
        /// 副标题
        /// </summary>
        public virtual string SubName { get; set; }

        /// <summary>
        /// 父菜单ID
        /// </summary>
        public virtual string ParentId { get; set; }

        /// <summary>
        /// 菜单显示
        /// </summary>
        public virtual bool IsMenuShow { get; set; }

        /// <summary>
        /// 在中间窗口区域显示：1;不显示：0
        /// </summary>
        public virtual string ShowInMiddleStatus { get; set; }

        /// <summary>
        /// Only the exact value "0" hides the menu from the middle area; null, empty or any other
        /// text counts as shown, so a new menu is shown unless "0" is stored.
        /// </summary>
        public bool IsShowInMiddle
        {
            get
            {
                if (ShowInMiddleStatus == "0")
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// 打开参数
        /// </summary>
        public virtual string OpenParameters { get; set; }

        /// <summary>
        /// 排序
        /// </summary>
        public virtual int Order { get; set; }

        /// <summary>
        /// 是否模态窗口
        /// </summary>
        public virtual bool IsDialog { get; set; }

        /// <summary>
        /// 业务功能[Y=是; N=否]
        /// </summary>
        public string PosFunc
        {
            // PosFunc starts as "N", so a menu is not a business function until set otherwise.
            get { return _posFunc; }
            set { _posFunc = value; }
        }

        /// <summary>
        /// 配置授权类型[0=通过菜单控制; 1=不配置授权]
        /// </summary>
        public virtual string GrantType { get; set; }

        /// <summary>
        /// 是否联网
        /// </summary>
        public virtual bool IsOnline { get; set; }

        /// <summary>
        /// 菜单管理员授权
        /// </summary>
        public bool ManagerGrant
        {
            // ManagerGrant starts as true, so a new menu asks for manager grant unless cleared.
            get { return _managerGrant; }
            set { _managerGrant = value; }
        }

        /// <summary>
        /// 图片显示列编号
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// Image is not serialisable by default, so binary serialisation of this [Serializable]
        /// type depends on what is assigned here.
        /// </summary>
        public System.Drawing.Image Image { get; set; }

        /// <summary>
        /// 是否是覆盖窗体
        /// </summary>
        public bool IsCoverForm { get; set; }

        /// <summary>
        /// 快捷键
        /// </summary>
        public string ShortCutText { get; set; }
    }
}
