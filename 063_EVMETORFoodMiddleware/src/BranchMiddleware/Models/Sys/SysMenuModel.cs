/*
 * Defines one menu entry. Entries form a tree through ParentId and are ordered by Order, and they
 * carry display, dialog, online and permission flags plus an optional image and shortcut text. The
 * constructor and two field initialisers supply the defaults a new entry starts with.
 */
using System;
using System.Drawing;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Sys
{
    /// <summary>
    /// 菜单定义表
    /// </summary>
    [Serializable]
    public class SysMenuModel
    {
        /// <summary>
        /// A new entry starts with Order 0, IsCoverForm false and IsDialog true. The field
        /// initialisers add PosFunc "N" and ManagerGrant true, while IsMenuShow and IsOnline keep
        /// the bool default of false.
        /// </summary>
        public SysMenuModel()
        {
            Order = 0;
            IsCoverForm = false;
            IsDialog = true;
        }
        /// <summary>
        ///菜单编号
        /// </summary>
        public virtual string Id
        {
            get;
            set;
        }
        /// <summary>
        ///菜单名称
        /// </summary>
        public virtual string Name
        {
            get;
            set;
        }
        /// <summary>
        ///菜单显示名称
        /// </summary>
        public virtual string DisplayName
        {
            get;
            set;
        }
        /// <summary>
        /// 菜单显示子名称
        /// </summary>
        public virtual string SubName
        {
            get;
            set;
        }
        /// <summary>
        ///父菜单编号
        /// </summary>
        public virtual string ParentId
        {
            get;
            set;
        }
        /// <summary>
        ///是否在菜单上显示
        /// </summary>
        public virtual bool IsMenuShow
        {
            get;
            set;
        }
        /// <summary>
        ///打开菜单传入的参数
        /// </summary>
        public virtual string OpenParameters
        {
            get;
            set;
        }
        /// <summary>
        ///菜单显示顺序
        /// </summary>
        public virtual int Order
        {
            get;
            set;
        }
        /// <summary>
        ///是否以对话框方式打开
        /// </summary>
        public virtual bool IsDialog
        {
            get;
            set;
        }
        /// <summary>
        ///主菜单
        /// </summary>
        public string _posFunc = "N";
        /// <summary>
        /// PosFunc is backed by the public field _posFunc, so writing either the field or the
        /// property changes the same value.
        /// </summary>
        public string PosFunc
        {
            get { return _posFunc; }
            set { _posFunc = value; }
        }

        /// <summary>
        /// 权限类型
        /// </summary>
        public virtual string GrantType { get; set; }

        /// <summary>
        /// 是否联网操作
        /// </summary>
        public virtual bool IsOnline { get; set; }
        public bool _managerGrant = true;
        /// <summary>
        /// ManagerGrant wraps the public field _managerGrant in the same way, and it starts as true
        /// unless it is set otherwise.
        /// </summary>
        public bool ManagerGrant
        {
            get { return _managerGrant; }
            set { _managerGrant = value; }
        }

        public int Index { get; set; }


        /// <summary>
        /// Image holds a System.Drawing.Image, which implements IDisposable. This model has no
        /// dispose logic of its own, so releasing the image rests with whoever created it.
        /// </summary>
        public Image Image { get; set; }

        public bool IsCoverForm { get; set; }

        /// <summary>
        /// 菜单快捷键
        /// </summary>
        public string ShortCutText { get; set; }


    }

}
