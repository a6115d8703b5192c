using System;
using EVMETOR.Core.Data;

namespace EVMETOR.Food.Middleware.Entities.Sys
{
    /// <summary>
    /// 日志
    /// </summary>
    [Serializable]
    public class Journal : BaseEntity
    {
        /// <summary>
        /// 流水账号
        /// </summary>
        public virtual int FlowId { get; set; }

        /// <summary>
        /// 模块
        /// </summary>
        public virtual string Module { get; set; }

        /// <summary>
        /// 功能
        /// </summary>
        public virtual string Function { get; set; }

        /// <summary>
        /// 描述
        /// </summary>
        public virtual string Description { get; set; }

        /// <summary>
        /// 单据类型
        /// </summary>
        public virtual string BusinessType { get; set; }

        /// <summary>
        /// 单据编号
        /// </summary>
        public virtual string BusinessKey { get; set; }

        /// <summary>
        /// 操作员代码
        /// </summary>
        public virtual string OperId { get; set; }

        /// <summary>
        /// 权限模版号
        /// </summary>
        public virtual string PowerId { get; set; }

        /// <summary>
        /// 操作日期
        /// </summary>
        public virtual DateTime OperDate { get; set; }

        /// <summary>
        /// 终端机
        /// </summary>
        public virtual string Client { get; set; }

    }
}
