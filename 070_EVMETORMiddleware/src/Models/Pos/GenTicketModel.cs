using System;
using System.Collections.Generic;

namespace EVMETOR.Middleware.Models.Pos
{
    /// <summary>
    /// 券头设置
    /// </summary>
    [Serializable]
    public class GenTicketModel
    {
        public virtual string Genticketno { get; set; }
        /// <summary>
        /// 代券编号
        /// </summary>
        public virtual string Ticketno { get; set; }
        /// <summary>
        /// Faceamt is a decimal, while Putcount and Quantity are ints and hold whole numbers only.
        /// </summary>
        public virtual decimal Faceamt { get; set; }
        /// <summary>
        /// 有效期开始日期
        /// </summary>
        public virtual DateTime BeginValid { get; set; }
        /// <summary>
        /// 有效期结束日期
        /// </summary>
        public virtual DateTime EndValid { get; set; }
        /// <summary>
        /// 操作时间（创建券头的时间）
        /// </summary>
        public virtual DateTime Operdate { get; set; }
        /// <summary>
        /// 操作员（创建券头的员工编号）
        /// </summary>
        public virtual string Operid { get; set; }
        /// <summary>
        /// 代金券号特征前缀
        /// </summary>
        public virtual string PrefixCode { get; set; }
        /// <summary>
        /// 代金券号起始编号
        /// </summary>
        public virtual string Snum { get; set; }
        /// <summary>
        /// 代金券号截止编号
        /// </summary>
        public virtual string Enum { get; set; }
        /// <summary>
        /// 序号直接相差的数值
        /// </summary>
        public virtual string Jumplist { get; set; }
        /// <summary>
        /// 派券总金额
        /// </summary>
        public virtual int Putcount { get; set; }
        /// <summary>
        /// 代金券发行数量
        /// </summary>
        public virtual int Quantity { get; set; }
        /// <summary>
        /// 启用后总金额
        /// </summary>
        public virtual decimal? Busamt { get; set; }
        /// <summary>
        /// 产生方式（值为对用户分发付款中的ticketflag字段值（0权限产生，1二维码扫描产生）、1手动录入）
        /// </summary>
        public virtual string ControlFlag { get; set; }
        /// <summary>
        /// 代金券名称
        /// </summary>
        public virtual string TicketName { get; set; }
        /// <summary>
        /// 拼音简码
        /// </summary>
        public virtual string Spell { get; set; }
        /// <summary>
        /// 启用标识（值域0、1，0启用、1不启用）
        /// </summary>
        public virtual string Validflag { get; set; }
        /// <summary>
        /// 派券码规则标识（值域0、1，0随机码、1序列码）
        /// </summary>
        public virtual string Randomflag { get; set; }
        /// <summary>
        /// Gets or sets 明细档
        ///  
        /// </summary>
        public List<GenTicketAddtionModel> Details
        {
            // Details is not virtual and never initialised here, so it is null until a caller
            // assigns the list.
            get;
            set;
        }
        /// <summary>
        /// NumLength is stored as a string, so parse it before using it as a length.
        /// </summary>
        public virtual string NumLength
        {
            get;
            set;
        }

        /// <summary>
        /// UseBeginTime and UseEndTime are strings and need parsing before comparison.
        /// RealTicketQty is a non-nullable int that reads 0 when unset.
        /// </summary>
        public virtual string UseBeginTime { get; set; }
        public virtual string UseEndTime { get; set; }
        public virtual string RealTicketNo { get; set; }
        public virtual int RealTicketQty { get; set; }
        public virtual string OverFlag { get; set; }
        /// <summary>
        /// Mapping by name depends on the lowercase-underscore spelling of these two names. A null
        /// use_ticket_amt is distinct from 0.
        /// </summary>
        public virtual string use_week { get; set; }
        public virtual decimal? use_ticket_amt { get; set; }
    }


}
