/*
 * Defines the VipMember record, a flat set of nullable text, date, decimal and integer properties,
 * and VipMemberMap, which binds those properties to columns of table t_hq_m_member. The map's
 * constructor registers one property chain per statement. Each chain gives the column name,
 * whether a value is required and, for text columns, a maximum length. Once every property has
 * been added, the constructor calls AddToEntityMapping on the configuration. Memberno is the key,
 * Member is marked required, and every property mapped after those two uses HasRequired(false).
 */
using System;
using Castle.DynamicProxy;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.Vip
{
    /// <summary>
    /// The class is marked Serializable, and every property is virtual with an auto-implemented
    /// getter and setter, so a proxy subclass, such as one built with Castle DynamicProxy, can
    /// override any of them.
    /// </summary>
    [Serializable]
    public class VipMember : BaseEntity
    {

        /// <summary>
        ///会员编号
        /// </summary>
        public virtual string Memberno { get; set; }
        /// <summary>
        ///会员
        /// </summary>
        public virtual string Member { get; set; }
        /// <summary>
        ///种类
        /// </summary>
        public virtual string Typeno { get; set; }
        /// <summary>
        ///证件号码
        /// </summary>
        public virtual string Id { get; set; }
        /// <summary>
        ///生日
        /// </summary>
        public virtual DateTime? Birthday { get; set; }
        /// <summary>
        ///电话
        /// </summary>
        public virtual string Tel { get; set; }
        /// <summary>
        ///手机
        /// </summary>
        public virtual string Handtel { get; set; }
        /// <summary>
        ///住址
        /// </summary>
        public virtual string Address { get; set; }
        /// <summary>
        ///有效期
        /// </summary>
        public virtual DateTime? dt_Limit { get; set; }
        /// <summary>
        ///状态    “E”回复正常   “D”停用会员
        /// </summary>
        public virtual string State { get; set; }
        /// <summary>
        ///增值额度
        /// </summary>
        public virtual decimal? num_Limit { get; set; }
        /// <summary>
        ///内外卡
        /// </summary>
        public virtual string Cardflag { get; set; }
        /// <summary>
        ///会员卡号
        /// </summary>
        public virtual string Cardno { get; set; }
        /// <summary>
        ///密码
        /// </summary>
        public virtual string Password { get; set; }
        /// <summary>
        ///操作员
        /// </summary>
        public virtual string OperID { get; set; }
        /// <summary>
        ///建档时间
        /// </summary>
        public virtual DateTime? Operdate { get; set; }
        /// <summary>
        ///更新时间
        /// </summary>
        public virtual DateTime? Lastupdatetime { get; set; }
        /// <summary>
        ///基础数据
        /// </summary>
        public virtual int? Basedata { get; set; }
        /// <summary>
        ///提交时间
        /// </summary>
        public virtual DateTime? Sendtime { get; set; }
        /// <summary>
        ///上传成功            ——仓储机构
        /// </summary>
        public virtual string SendBranchno { get; set; }
        /// <summary>
        ///上传标志
        /// </summary>
        public virtual string Upflag { get; set; }
        /// <summary>
        ///性别
        /// </summary>
        public virtual string Sex { get; set; }
        /// <summary>
        ///庆生标志
        /// </summary>
        public virtual string BthFlag { get; set; }
        /// <summary>
        ///建卡日期
        /// </summary>
        public virtual DateTime? Build { get; set; }
        /// <summary>
        ///社区编号
        /// </summary>
        public virtual string Guestid { get; set; }
        /// <summary>
        ///介绍人
        /// </summary>
        public virtual string Liking { get; set; }
        /// <summary>
        ///备注1
        /// </summary>
        public virtual string Memo1 { get; set; }
        /// <summary>
        ///备注2
        /// </summary>
        public virtual string Memo2 { get; set; }
        /// <summary>
        ///备注3
        /// </summary>
        public virtual string Memo3 { get; set; }
        /// <summary>
        ///		证件种类D/M/F
        /// </summary>
        public virtual string Kind { get; set; }
        /// <summary>
        ///		电子邮箱
        /// </summary>
        public virtual string Email { get; set; }
        /// <summary>
        ///		印花编码
        /// </summary>
        public virtual string MarkId { get; set; } 

        /// <summary>
        ///  微信openid
        /// </summary>
        public virtual string wx_openid { get; set; }

        /// <summary>
        ///  微信华南通刷脸id
        /// </summary>
        public virtual string wx_face_id { get; set; } 

        /// <summary>
        ///  支付宝刷脸id
        /// </summary>
        public virtual string ali_face_id { get; set; } 

        /// <summary>
        ///  华南通刷脸扩展字段
        /// </summary>
        public virtual string face_memo1 { get; set; } 

        /// <summary>
        ///  支付宝刷脸扩展字段
        /// </summary>
        public virtual string face_memo2 { get; set; }
        /// <summary>
        ///  会员失效时间
        /// </summary>
        public virtual DateTime? InvalidTime { get; set; }
        /// <summary>
        ///  推荐人编码
        /// </summary>
        public virtual string PMID { get; set; } 

        /// <summary>
        ///储值卡会员卡状态 停用（D），正常（N）
        /// </summary>
        public virtual string Status { get; set; }
    }

    /// <summary>
    /// Holds the column mapping for VipMember. The entity class carries no mapping attributes, so
    /// column names and lengths are set only here.
    /// </summary>
    public class VipMemberMap : EntityMappingConfiguration<VipMember>
    {
        /// <summary>
        /// All mapping calls are made in this constructor, one statement per property.
        /// </summary>
        public VipMemberMap()
        {
            this.Table("t_hq_m_member");

            // Memberno is marked HasPrimaryKey but, unlike FlowID in the point log map, not
            // HasIdentity. It has neither HasRequired nor HasMaxLength, while the point log's
            // vch_memberno column caps the same number at 20 characters.
            this.Property(entity => entity.Memberno).HasColumnName("vch_memberno").HasPrimaryKey().AddToEntityMapping();
            // Member is the one property mapped with HasRequired(true), and it is capped at 40
            // characters.
            this.Property(entity => entity.Member).HasColumnName("vch_member").HasRequired(true).HasMaxLength(40).AddToEntityMapping();
            // Typeno allows 2 characters, so a two-character type code fits but a three-character
            // one exceeds the declared length.
            this.Property(entity => entity.Typeno).HasColumnName("ch_typeno").HasRequired(false).HasMaxLength(2).AddToEntityMapping();
            this.Property(entity => entity.Id).HasColumnName("vch_id").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
            // Birthday and the other date properties are DateTime? and get no HasMaxLength call;
            // apart from Memberno, only text columns carry a length in this map.
            this.Property(entity => entity.Birthday).HasColumnName("dt_birthday").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Tel).HasColumnName("vch_tel").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
            this.Property(entity => entity.Handtel).HasColumnName("vch_handtel").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
            this.Property(entity => entity.Address).HasColumnName("vch_address").HasRequired(false).HasMaxLength(50).AddToEntityMapping();
            // dt_Limit and num_Limit map to the lower-case columns dt_limit and num_limit. A date
            // and a decimal share the word limit and are told apart only by their prefix.
            this.Property(entity => entity.dt_Limit).HasColumnName("dt_limit").HasRequired(false).AddToEntityMapping();
            // A width of 1 fits the one-letter codes E and D documented on the State property; a
            // two-letter code would exceed it.
            this.Property(entity => entity.State).HasColumnName("ch_state").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.num_Limit).HasColumnName("num_limit").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Cardflag).HasColumnName("ch_cardflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            // vch_cardno allows 20 characters, while the point log map allows 25 for its card
            // number column. A 25-character card number therefore fits a point log row but not a
            // member row.
            this.Property(entity => entity.Cardno).HasColumnName("vch_cardno").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
            this.Property(entity => entity.Password).HasColumnName("vch_password").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
            // OperID keeps the same 6-character width as vch_operID in the point log map.
            this.Property(entity => entity.OperID).HasColumnName("vch_operID").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            this.Property(entity => entity.Operdate).HasColumnName("dt_operdate").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Lastupdatetime).HasColumnName("dt_lastupdatetime").HasRequired(false).AddToEntityMapping();
            // Basedata is the only int? property, and it maps to int_basedata with no length.
            this.Property(entity => entity.Basedata).HasColumnName("int_basedata").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Sendtime).HasColumnName("dt_sendtime").HasRequired(false).AddToEntityMapping();
            // SendBranchno's 4 characters match the width of ch_branchno in the point log map.
            this.Property(entity => entity.SendBranchno).HasColumnName("ch_send_branchno").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
            this.Property(entity => entity.Upflag).HasColumnName("ch_upflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            // Sex, BthFlag and Kind are one-character columns; each of Kind's documented codes D,
            // M and F fits in that width.
            this.Property(entity => entity.Sex).HasColumnName("vch_sex").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.BthFlag).HasColumnName("bth_flag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Build).HasColumnName("dt_build").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Guestid).HasColumnName("ch_guestid").HasRequired(false).HasMaxLength(12).AddToEntityMapping();
            this.Property(entity => entity.Liking).HasColumnName("vch_liking").HasRequired(false).HasMaxLength(50).AddToEntityMapping();
            this.Property(entity => entity.Memo1).HasColumnName("vch_memo1").HasRequired(false).HasMaxLength(50).AddToEntityMapping();
            this.Property(entity => entity.Memo2).HasColumnName("vch_memo2").HasRequired(false).HasMaxLength(50).AddToEntityMapping();
            this.Property(entity => entity.Memo3).HasColumnName("vch_memo3").HasRequired(false).HasMaxLength(50).AddToEntityMapping();
            this.Property(entity => entity.Kind).HasColumnName("ch_kind").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Email).HasColumnName("vch_email").HasRequired(false).HasMaxLength(40).AddToEntityMapping();
            this.Property(entity => entity.MarkId).HasColumnName("vch_markId").HasRequired(false).HasMaxLength(16).AddToEntityMapping();
            // The WeChat and Alipay identifier columns reuse the property names as column names.
            // wx_openid allows 50 characters and each of the four face columns allows 200.
            this.Property(entity => entity.wx_openid).HasColumnName("wx_openid").HasRequired(false).HasMaxLength(50).AddToEntityMapping();
            this.Property(entity => entity.wx_face_id).HasColumnName("wx_face_id").HasRequired(false).HasMaxLength(200).AddToEntityMapping();
            this.Property(entity => entity.ali_face_id).HasColumnName("ali_face_id").HasRequired(false).HasMaxLength(200).AddToEntityMapping();
            this.Property(entity => entity.face_memo1).HasColumnName("face_memo1").HasRequired(false).HasMaxLength(200).AddToEntityMapping();
            this.Property(entity => entity.face_memo2).HasColumnName("face_memo2").HasRequired(false).HasMaxLength(200).AddToEntityMapping();
            // PMID allows only 4 characters, and both PMID and InvalidTime use their property
            // names as column names.
            this.Property(entity => entity.PMID).HasColumnName("PMID").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
            this.Property(entity => entity.InvalidTime).HasColumnName("InvalidTime").HasRequired(false).AddToEntityMapping();

            // This final call on the configuration itself comes after every property chain has
            // been added with its own AddToEntityMapping.
            this.AddToEntityMapping();
        }
    }
}
