using System;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Models.Sys
{
    /// <summary>
    /// 公告
    /// </summary>
    [Serializable]
    public class AfficheModel : BaseViewModel
    {
        /// <summary>
        /// New notices start as not sent.
        /// </summary>
        public AfficheModel()
        {
            // TransFlag "N" means the notice still has to be sent.
            TransFlag = "N";
        }

        /// <summary>
        /// 公告编号
        /// </summary>
        public virtual string No { get; set; }
        
        /// <summary>
        /// 公告标题
        /// </summary>
        public virtual string Title { get; set; }

        /// <summary>
        /// 录入时间
        /// </summary>
        public virtual DateTime? OperDate { get; set; }

        /// <summary>
        /// 内容
        /// </summary>
        public virtual string Memo { get; set; }

        /// <summary>
        /// 录入人
        /// </summary>
        public virtual string OperId { get; set; }

        /// <summary>
        /// 接受人
        /// </summary>
        public virtual string Addressee { get; set; }

        /// <summary>
        /// 标志是否传送
        /// </summary>
        public virtual string TransFlag { get; set; }

        /// <summary>
        /// 操作员
        /// </summary>
        public string OperName { get; set; }

        /// <summary>
        /// 类型
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// 录入人权限连锁标识（总部/连锁/片区/门店）
        /// </summary>
        public virtual string OperAddressee { get; set; }

        /// <summary>
        /// 已通知门店
        /// </summary>
        public virtual string ReadAddress { get; set; }

        /// <summary>
        /// Whether the current user has read this notice. It is not one of the virtual mapped
        /// fields.
        /// </summary>
        public virtual bool CurrentReaded { get; set; }
    }

    /// <summary>
    /// 角色分店功能
    /// </summary>
    [Serializable]
    public class BranchFuncModel : BaseViewModel
    {
        /// <summary>
        /// 功能编号
        /// </summary>
        public virtual string FuncNo { get; set; }

        /// <summary>
        /// 功能名称
        /// </summary>
        public virtual string FuncName { get; set; }

        /// <summary>
        /// 类型:(sys)系统管理、基础数据、其他应用...(base)系统管理、基础数据、其他应用、服务台...(branch)分店子功能
        /// </summary>
        public virtual string Type { get; set; }

        /// <summary>
        /// 模块编号
        /// </summary>
        public virtual string Module { get; set; }

        /// <summary>
        /// 0未选中 1选中
        /// </summary>
        public bool Flag { get; set; }
    }

    /// <summary>
    ///  门店权限Model
    /// </summary>
    [Serializable]
    public class BranchPurviewModel
    {
        /// <summary>
        /// Operator id; used when the permission belongs to an operator.
        /// </summary>
        public string OperId { get; set; }
        /// <summary>
        /// When this is null the entry is taken to be a role.
        /// </summary>
        public OperatorModel Operator { get; set; }
        /// <summary>
        /// Shows the operator name, or the role name when no operator is set.
        /// </summary>
        public string Name
        {
            // If Operator and Role are both null this throws, so one of them must always be set.
            get { return Operator == null ? Role.RoleName : Operator.OperatorName; }
        }
        /// <summary>
        /// Role for entries that belong to a role.
        /// </summary>
        public RoleModel Role { get; set; }
        /// <summary>
        /// Branch functions for this operator or role.
        /// </summary>
        public IList<BranchFuncModel> Funcs { get; set; }

        /// <summary>
        /// Funcs starts as an empty list, so callers can add to it without a null check.
        /// </summary>
        public BranchPurviewModel()
        {
            // Empty list of functions.
            Funcs = new List<BranchFuncModel>();
        }

        /// <summary>
        /// 拥有哪些分店权限,主要用于Ajax，因中文会乱码，所以拆分Name
        /// </summary>
        public string Purviews { get; set; }
    }
}
