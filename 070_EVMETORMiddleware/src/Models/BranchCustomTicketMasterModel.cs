/*
 * View model for a branch's ticket print layout header: number, name, type, margins, width, copy
 * count and price list. It inherits BaseViewModel's empty rule list and mapping lookup, and is
 * serializable.
 */
using System;
using EVMETOR.Core.BusinessRules;
using Newtonsoft.Json;

namespace EVMETOR.Middleware.Models
{
    /// <summary>
    /// 分店小票配置
    /// </summary>
    [Serializable]
    public class BranchCustomTicketMasterModel : BaseViewModel
    {
        /// <summary>
        /// Only chains to the base constructor, which records the runtime type and creates the rule
        /// list.
        /// </summary>
        public BranchCustomTicketMasterModel() : base()
        {

        }

        /// <summary>
        /// 小票编号
        /// </summary>		
        public virtual String Ft_no
        {
            get;
            set;
        }
        /// <summary>
        /// 小票名称
        /// </summary>		
        public virtual String Ft_name
        {
            get;
            set;
        }
        /// <summary>
        /// 小票类型
        /// </summary>		
        public virtual String Ft_type
        {
            get;
            set;
        }
        /// <summary>
        /// 可用标识
        /// </summary>		
        public virtual String Ft_enabled
        {
            get;
            set;
        }
        /// <summary>
        /// 设置自定义公告栏信息
        /// </summary>		
        public virtual String Ft_init
        {
            get;
            set;
        }
        /// <summary>
        /// 左边距
        /// </summary>		
        public virtual Decimal? Ft_left
        {
            // Decimal? keeps an unset left margin as null, not zero, so callers can tell the two
            // apart.
            get;
            set;
        }
        /// <summary>
        /// 小票宽度
        /// </summary>		
        public virtual Decimal? Ft_width
        {
            // Nullable like Ft_left: a null width means none was supplied, not a width of zero.
            get;
            set;
        }
        /// <summary>
        /// 表头标识
        /// </summary>		
        public virtual String Ft_head
        {
            get;
            set;
        }
        /// <summary>
        /// 打印联数
        /// </summary>		
        public virtual Int32? int_num
        {
            // Int32? lets the copy count be absent. Callers that print must choose a default when
            // it is null.
            get;
            set;
        }
        /// <summary>
        /// 价目表号
        /// </summary>		
        public virtual String Ft_base_no
        {
            get;
            set;
        }
        /// <summary>
        /// 价目表名称
        /// </summary>		
        public virtual String Ft_base_name
        {
            get;
            set;
        }
    }
}
