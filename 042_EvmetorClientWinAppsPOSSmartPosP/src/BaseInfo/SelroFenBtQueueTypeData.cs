using System;

namespace  Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo
{
    /// <summary>
    /// Queue ticket type row; int_person1 and int_person2 are nullable, so a missing party-size
    /// bound stays null rather than zero.
    /// </summary>
    [Serializable]
    public class selrofen_bt_queuetype
    {
        /// <summary>
        /// 租户ID
        /// </summary>
        public virtual Int64 tenantid { get; set; }
        /// <summary>
        /// 门店ID
        /// </summary>
        public virtual Int64 branchid { get; set; }
        /// <summary>
        /// 类型
        /// </summary>
        public virtual String ch_typeno { get; set; }
        /// <summary>
        /// 类型名称
        /// </summary>
        public virtual String vch_name { get; set; }
        /// <summary>
        /// 类型1人数
        /// </summary>
        public virtual Int32? int_person1 { get; set; }
        /// <summary>
        /// 类型2人数
        /// </summary>
        public virtual Int32? int_person2 { get; set; }
        /// <summary>
        /// 等待时间
        /// </summary>
        public virtual Int32? int_waitmin { get; set; }
    }

    /// <summary>
    /// Queue ticket record; lower-case names mirror the stored columns, and virtual members let a
    /// persistence layer override them.
    /// </summary>
    [Serializable]
    public class t_qu_queue
    {
        /// <summary>
        /// 唯一编号
        /// </summary>
        public virtual Int32 int_flowid { get; set; }
        /// <summary>
        /// 租户ID
        /// </summary>
        public virtual Int64 tenantid { get; set; }
        /// <summary>
        /// 门店ID
        /// </summary>
        public virtual Int64 branchid { get; set; }
        /// <summary>
        /// 会员ID
        /// </summary>
        public virtual Int64 MemberId { get; set; }
        /// <summary>
        /// 类型
        /// </summary>
        public virtual String ch_type { get; set; }

        /// <summary>
        /// 类型
        /// </summary>
        public virtual String ch_queue { get; set; }
        /// <summary>
        /// 类型名称
        /// </summary>
        public virtual String vch_queuename { get; set; }
        /// <summary>
        /// 流水号
        /// </summary>
        public virtual String int_number { get; set; }
        /// <summary>
        /// 派票时间
        /// </summary>
        public virtual DateTime? dt_send { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public virtual String vch_operid { get; set; }
        /// <summary>
        /// 操作日期
        /// </summary>
        public virtual DateTime? dt_operdate { get; set; }
        /// <summary>
        /// 消费状态 
        /// </summary>
        public virtual String ch_state { get; set; }
        /// <summary>
        /// 手机
        /// </summary>
        public virtual String vch_tel { get; set; }
        /// <summary>
        /// 就餐人数
        /// </summary>
        public virtual Int32? int_person { get; set; }
        /// <summary>
        /// 是否转单
        /// </summary>
        public virtual String ch_change { get; set; }
        /// <summary>
        /// 叫号时间
        /// </summary>
        public virtual DateTime? dt_call { get; set; }
        /// <summary>
        /// 排队短信状态 0 未发送 1已发送 A发送失败
        /// </summary>
        public virtual String ch_pushmsg_flag { get; set; }

        /// <summary>
        /// Booking number linked to this ticket, kept as text.
        /// </summary>
        public virtual String ch_bookno { get; set; }

        /// <summary>
        /// Member flag stored as a string code, not a bool.
        /// </summary>
        public virtual String ch_memberflag { get; set; }

        /// <summary>
        /// Flag stored as a string code alongside the member fields.
        /// </summary>
        public virtual String ch_hqflag { get; set; }

        /// <summary>
        /// Member number as text, separate from the numeric MemberId above.
        /// </summary>
        public virtual String vch_memberno { get; set; }

        public virtual String vch_membernname { get; set; }

        public virtual String vch_cardno { get; set; }

        /// <summary>
        /// Open ID of the customer, kept as text.
        /// </summary>
        public virtual String vch_openid { get; set; }
        /// <summary>
        /// 叫号次数
        /// </summary>
        public virtual int? int_call { get; set; }

        /// <summary>
        /// Second open ID string, separate from vch_openid.
        /// </summary>
        public virtual string vch_line_openid { get; set; }

        /// <summary>
        /// Non-nullable, so an unset value reads as 0.
        /// </summary>
        public virtual int int_before { get; set; }

        /// <summary>
        /// 排队叫号ID
        /// </summary>
        public virtual int? queueid { get; set; }
    }
}
