/*
 * Maps the SMS flow record MemberMsg onto table mess_t_mess_flow. MemberMsgMap registers one
 * column for each of the sixteen properties, with flow_id as the identity key and every other
 * column optional. Flowid, Messid and Planid are kept as decimal rather than int, so code that
 * needs an integer must convert them explicitly. Operdate and Senddate are nullable DateTime
 * values, and Region and Inouttype are one-character codes.
 */
using System;

namespace EVMETOR.Food.Middleware.Entities.Vip
{
    #region  using

    using EVMETOR.Core.Data;
    using EVMETOR.Core.Data.Mapping;

    #endregion

    /// <summary>
    /// Each Property call pairs a lambda naming the member with the column text. The lambda follows
    /// a property rename, but the column string does not, so it has to be kept equal to the table's
    /// column by hand.
    /// </summary>
    public class MemberMsgMap : EntityMappingConfiguration<MemberMsg>
    {
        public MemberMsgMap()
        {
            Table("mess_t_mess_flow");
            // flow_id is the only key. Because Flowid is a non-nullable decimal, a MemberMsg that
            // has been built but not yet assigned carries 0 here.
            Property(entity => entity.Flowid)
                .HasColumnName("flow_id").HasMaxLength(9).HasPrimaryKey().HasIdentity();
            Property(entity => entity.Custno)
                .HasColumnName("cust_no").HasRequired(false).HasMaxLength(20);
            Property(entity => entity.Groupno)
                .HasColumnName("group_no").HasRequired(false).HasMaxLength(4);
            Property(entity => entity.Mobile)
                .HasColumnName("mobile").HasRequired(false).HasMaxLength(20);
            Property(entity => entity.Operid)
                .HasColumnName("oper_id").HasRequired(false).HasMaxLength(6);
            Property(entity => entity.Operdate)
                .HasColumnName("oper_date").HasRequired(false).HasMaxLength(8);
            Property(entity => entity.Senddate)
                .HasColumnName("send_date").HasRequired(false).HasMaxLength(8);
            Property(entity => entity.Mess)
                .HasColumnName("mess").HasRequired(false).HasMaxLength(200);
            // region and inout_type are each one character wide. Codes like the 1 and 2 that
            // Inouttype uses fit, but a longer code exceeds the declared length.
            Property(entity => entity.Region)
                .HasColumnName("region").HasRequired(false).HasMaxLength(1);
            // mess_id and plan_id map to nullable decimals, so a message with no template or
            // session keeps null rather than 0.
            Property(entity => entity.Messid)
                .HasColumnName("mess_id").HasRequired(false).HasMaxLength(9);
            Property(entity => entity.Memo)
                .HasColumnName("memo").HasRequired(false).HasMaxLength(100);
            Property(entity => entity.Custname)
                .HasColumnName("cust_name").HasRequired(false).HasMaxLength(20);
            Property(entity => entity.Planid)
                .HasColumnName("plan_id").HasRequired(false).HasMaxLength(9);
            Property(entity => entity.Inouttype)
                .HasColumnName("inout_type").HasRequired(false).HasMaxLength(1);
            // branch_no is declared 10 wide here. That is wider than the 4 used for ch_branchno in
            // the other maps in this namespace, so a branch code taken from this table may not fit
            // those columns.
            Property(entity => entity.Branchno)
                .HasColumnName("branch_no").HasRequired(false).HasMaxLength(10);
            // error keeps up to 200 characters of failure text, the same width as the mess body,
            // so longer messages exceed the declared length.
            Property(entity => entity.Error)
                .HasColumnName("error").HasRequired(false).HasMaxLength(200);
        }
    }

    /// <summary>
    /// 会员短信主表
    /// </summary>
    [Serializable]
    public class MemberMsg : BaseEntity
    {
        /// <summary>
        /// 短信程序流水
        /// </summary>
        public virtual decimal Flowid { get; set; }

        /// <summary>
        /// 卡号
        /// </summary>
        public virtual string Custno { get; set; }

        /// <summary>
        /// 会员类型编码
        /// </summary>
        public virtual string Groupno { get; set; }

        /// <summary>
        /// 手机号码
        /// </summary>
        public virtual string Mobile { get; set; }

        /// <summary>
        /// 操作员
        /// </summary>
        public virtual string Operid { get; set; }

        /// <summary>
        /// 操作日期
        /// </summary>
        public virtual DateTime? Operdate { get; set; }

        /// <summary>
        /// 生成短信日期
        /// </summary>
        public virtual DateTime? Senddate { get; set; }

        /// <summary>
        /// 短信内容
        /// </summary>
        public virtual string Mess { get; set; }

        /// <summary>
        /// 地区
        /// </summary>
        public virtual string Region { get; set; }

        /// <summary>
        /// 模板流水
        /// </summary>
        public virtual decimal? Messid { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Memo { get; set; }

        /// <summary>
        /// 会员名称
        /// </summary>
        public virtual string Custname { get; set; }

        /// <summary>
        /// 会话ID
        /// </summary>
        public virtual decimal? Planid { get; set; }

        /// <summary>
        /// 1已发送2已接收
        /// </summary>
        public virtual string Inouttype { get; set; }

        /// <summary>
        /// 门店编码
        /// </summary>
        public virtual string Branchno { get; set; }

        /// <summary>
        /// 错误描述
        /// </summary>
        public virtual string Error { get; set; }
    }
}
