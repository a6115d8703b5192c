/*
 * Defines the member record and its column mapping. VipMember is a plain serializable data holder:
 * each public virtual property reads and writes one private backing field, with no checks or
 * derived values. VipMemberMap binds those properties to columns of t_hq_m_member, one fluent
 * chain per property, and then calls the base AddToEntityMapping. Changing a property here means
 * matching the chain in VipMemberMap, since the class and the map are linked only by the property
 * lambdas.
 */
using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Vip
{
    /// <summary>
    /// With this attribute, runtime serialization captures the private fields below rather than the
    /// properties, so renaming a field changes the serialized shape even if the property name stays
    /// the same.
    /// </summary>
    [Serializable()]
    public class VipMember : BaseEntity
    {
        #region Model
        /// <summary>
        /// One backing field per property. The dates, the balance and Basedata use nullable value
        /// types, so an empty column can stay null instead of becoming DateTime.MinValue or zero.
        /// </summary>
        private string _memberno;
        private string _member;
        private string _typeno;
        private string _id;
        private DateTime? _birthday;
        private string _tel;
        private string _handtel;
        private string _address;
        private DateTime? _dt_limit;
        private string _state;
        private decimal? _num_limit;
        private string _cardflag;
        private string _cardno;
        private string _password;
        private string _operid;
        private DateTime? _operdate;
        private DateTime? _lastupdatetime;
        private int? _basedata;
        private DateTime? _sendtime;
        private string _send_branchno;
        private string _upflag;
        private string _sex;
        private string _bth_flag;
        private DateTime? _build;
        private string _guestid;
        private string _liking;
        private string _memo1;
        private string _memo2;
        private string _memo3;
        private string _kind;
        private string _email;
        private string _markId;
        private string _wx_openid;
        private string _wx_face_id;
        private string _ali_face_id;
        private string _face_memo1;
        private string _face_memo2;
        private DateTime? _invalidtime;
        private string _pmid;
        private string _status;
        /// <summary>
        /// 会员卡号
        /// </summary>
        public virtual string Memberno
        {
            // Memberno is the primary key in VipMemberMap and uses the column name vch_memberno,
            // the same name VipLocalPointLogMap gives its Memberno column.
            get { return _memberno; }
            set { _memberno = value; }
        }
        /// <summary>
        /// 会员姓名
        /// </summary>
        public virtual string Member
        {
            // Member is the only column besides the key that the map marks required, and it allows
            // at most 40 characters.
            get { return _member; }
            set { _member = value; }
        }
        /// <summary>
        /// 类型代号
        /// </summary>
        public virtual string Typeno
        {
            get { return _typeno; }
            set { _typeno = value; }
        }
        /// <summary>
        /// 证件号
        /// </summary>
        public virtual string Id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// 生日
        /// </summary>
        public virtual DateTime? Birthday
        {
            get { return _birthday; }
            set { _birthday = value; }
        }
        /// <summary>
        /// 电话
        /// </summary>
        public virtual string Tel
        {
            get { return _tel; }
            set { _tel = value; }
        }
        /// <summary>
        /// 手机
        /// </summary>
        public virtual string Handtel
        {
            get { return _handtel; }
            set { _handtel = value; }
        }
        /// <summary>
        /// 地址
        /// </summary>
        public virtual string Address
        {
            get { return _address; }
            set { _address = value; }
        }

        /// <summary>
        /// 有效期
        /// </summary>
        public virtual DateTime? dt_Limit
        {
            // Keeps its lowercase-prefixed name as it stands; the map binds it to dt_limit, and
            // null stands for an empty column value.
            get { return _dt_limit; }
            set { _dt_limit = value; }
        }
        /// <summary>
        /// 未发布/正常/挂失/作废
        /// </summary>
        public virtual string State
        {
            // The summary lists four states, but the map limits ch_state to one character, so each
            // state is stored as a single-character code.
            get { return _state; }
            set { _state = value; }
        }
        /// <summary>
        /// 余额
        /// </summary>
        public virtual decimal? num_Limit
        {
            // Nullable decimal holding the amount named in the summary; unlike the string columns,
            // the map gives num_limit no maximum length.
            get { return _num_limit; }
            set { _num_limit = value; }
        }
        /// <summary>
        /// 制卡
        /// </summary>
        public virtual string Cardflag
        {
            get { return _cardflag; }
            set { _cardflag = value; }
        }
        /// <summary>
        /// 卡号
        /// </summary>
        public virtual string Cardno
        {
            get { return _cardno; }
            set { _cardno = value; }
        }
        /// <summary>
        /// 密码
        /// </summary>
        public virtual string Password
        {
            // Mapped to vch_password with a maximum of 20 characters; the getter and setter pass
            // the value through unchanged.
            get { return _password; }
            set { _password = value; }
        }
        /// <summary>
        /// 操作员
        /// </summary>
        public virtual string OperID
        {
            get { return _operid; }
            set { _operid = value; }
        }
        /// <summary>
        /// 操作时间
        /// </summary>
        public virtual DateTime? Operdate
        {
            get { return _operdate; }
            set { _operdate = value; }
        }
        /// <summary>
        /// 最近修改
        /// </summary>
        public virtual DateTime? Lastupdatetime
        {
            get { return _lastupdatetime; }
            set { _lastupdatetime = value; }
        }
        /// <summary>
        /// 标识
        /// </summary>
        public virtual int? Basedata
        {
            // Basedata is the only int? property in this class; it maps to int_basedata.
            get { return _basedata; }
            set { _basedata = value; }
        }
        /// <summary>
        /// 数据发送分店返回时间
        /// </summary>
        public virtual DateTime? Sendtime
        {
            get { return _sendtime; }
            set { _sendtime = value; }
        }
        /// <summary>
        /// 发送数据分店
        /// </summary>
        public virtual string SendBranchno
        {
            get { return _send_branchno; }
            set { _send_branchno = value; }
        }
        /// <summary>
        /// 是否上传总部
        /// </summary>
        public virtual string Upflag
        {
            // Upflag uses the same column name, ch_upflag, and the same one-character limit as the
            // Upflag column in the point log map.
            get { return _upflag; }
            set { _upflag = value; }
        }
        /// <summary>
        /// 性别
        /// </summary>
        public virtual string Sex
        {
            // Sex maps to a vch_ column but is limited to one character, the same as the ch_ flag
            // columns.
            get { return _sex; }
            set { _sex = value; }
        }
        /// <summary>
        /// 生日标记
        /// </summary>
        public virtual string BthFlag
        {
            get { return _bth_flag; }
            set { _bth_flag = value; }
        }
        /// <summary>
        /// 建卡日期
        /// </summary>
        public virtual DateTime? Build
        {
            get { return _build; }
            set { _build = value; }
        }
        /// <summary>
        /// 对应会员系统会员记录号
        /// </summary>
        public virtual string Guestid
        {
            get { return _guestid; }
            set { _guestid = value; }
        }
        /// <summary>
        /// 喜好
        /// </summary>
        public virtual string Liking
        {
            get { return _liking; }
            set { _liking = value; }
        }
        /// <summary>
        /// 备注1
        /// </summary>
        public virtual string Memo1
        {
            get { return _memo1; }
            set { _memo1 = value; }
        }
        /// <summary>
        /// 备注2
        /// </summary>
        public virtual string Memo2
        {
            get { return _memo2; }
            set { _memo2 = value; }
        }
        /// <summary>
        /// 备注3
        /// </summary>
        public virtual string Memo3
        {
            get { return _memo3; }
            set { _memo3 = value; }
        }
        /// <summary>
        /// Kind has no summary; VipMemberMap binds it to ch_kind with a one-character limit.
        /// </summary>
        public virtual string Kind
        {
            get { return _kind; }
            set { _kind = value; }
        }
        /// <summary>
        /// 填发邮件
        /// </summary>
        public virtual string Email
        {
            get { return _email; }
            set { _email = value; }
        }
        /// <summary>
        /// 会员ID
        /// </summary>
        public virtual string MarkId
        {
            get { return _markId; }
            set { _markId = value; }
        }
        /// <summary>
        /// 微信openid
        /// </summary>
        public virtual string wx_openid
        {
            // The WeChat openid column allows 50 characters, while the two face IDs and the two
            // face memo fields each allow 200.
            get { return _wx_openid; }
            set { _wx_openid = value; }
        }
        /// <summary>
        /// 微信人脸ID
        /// </summary>
        public virtual string wx_face_id
        {
            get { return _wx_face_id; }
            set { _wx_face_id = value; }
        }
        /// <summary>
        /// 支付宝人脸识别ID
        /// </summary>
        public virtual string ali_face_id
        {
            get { return _ali_face_id; }
            set { _ali_face_id = value; }
        }
        public virtual string face_memo1
        {
            get { return _face_memo1; }
            set { _face_memo1 = value; }
        }
        public virtual string face_memo2
        {
            get { return _face_memo2; }
            set { _face_memo2 = value; }
        }
        /// <summary>
        /// InvalidTime and PMID map to columns with exactly their own names and no type prefix;
        /// PMID is capped at four characters.
        /// </summary>
        public virtual DateTime? InvalidTime
        {
            get { return _invalidtime; }
            set { _invalidtime = value; }
        }
        public virtual string PMID
        {
            get { return _pmid; }
            set { _pmid = value; }
        }
        public virtual string Status
        {
            get { return _status; }
            set { _status = value; }
        }
        #endregion
    }


    /// <summary>
    /// Column mapping for VipMember: the constructor does all the work, naming the table,
    /// configuring each property in turn and calling the base AddToEntityMapping last.
    /// </summary>
    public class VipMemberMap : EntityMappingConfiguration<VipMember>
    {
        public VipMemberMap()
        {
            Table("t_hq_m_member");
            // Marked primary key without HasIdentity, unlike FlowID in the point log map, so this
            // mapping does not flag the member number as database-generated.
            this.Property(entity => entity.Memberno).HasColumnName("vch_memberno").HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.Member).HasColumnName("vch_member").HasRequired(true).HasMaxLength(40).AddToEntityMapping();
            this.Property(entity => entity.Typeno).HasColumnName("ch_typeno").HasRequired(false).HasMaxLength(2).AddToEntityMapping();
            this.Property(entity => entity.Id).HasColumnName("vch_id").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
            this.Property(entity => entity.Birthday).HasColumnName("dt_birthday").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Tel).HasColumnName("vch_tel").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
            this.Property(entity => entity.Handtel).HasColumnName("vch_handtel").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
            this.Property(entity => entity.Address).HasColumnName("vch_address").HasRequired(false).HasMaxLength(50).AddToEntityMapping();
            // The lambdas refer to the property names exactly as declared, including dt_Limit and
            // num_Limit, so renaming one of those properties means changing it here too.
            this.Property(entity => entity.dt_Limit).HasColumnName("dt_limit").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.State).HasColumnName("ch_state").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.num_Limit).HasColumnName("num_limit").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Cardflag).HasColumnName("ch_cardflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            // The card number here is capped at 20 characters, while the point log map allows 25
            // for its vch_cardno column.
            this.Property(entity => entity.Cardno).HasColumnName("vch_cardno").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
            this.Property(entity => entity.Password).HasColumnName("vch_password").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
            this.Property(entity => entity.OperID).HasColumnName("vch_operID").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            this.Property(entity => entity.Operdate).HasColumnName("dt_operdate").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Lastupdatetime).HasColumnName("dt_lastupdatetime").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Basedata).HasColumnName("int_basedata").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Sendtime).HasColumnName("dt_sendtime").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.SendBranchno).HasColumnName("ch_send_branchno").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
            this.Property(entity => entity.Upflag).HasColumnName("ch_upflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Sex).HasColumnName("vch_sex").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            // BthFlag maps to bth_flag, one of the few columns whose name has no vch_, ch_, dt_ or
            // int_ prefix.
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
            this.Property(entity => entity.wx_openid).HasColumnName("wx_openid").HasRequired(false).HasMaxLength(50).AddToEntityMapping();
            this.Property(entity => entity.wx_face_id).HasColumnName("wx_face_id").HasRequired(false).HasMaxLength(200).AddToEntityMapping();
            this.Property(entity => entity.ali_face_id).HasColumnName("ali_face_id").HasRequired(false).HasMaxLength(200).AddToEntityMapping();
            this.Property(entity => entity.face_memo1).HasColumnName("face_memo1").HasRequired(false).HasMaxLength(200).AddToEntityMapping();
            this.Property(entity => entity.face_memo2).HasColumnName("face_memo2").HasRequired(false).HasMaxLength(200).AddToEntityMapping();
            // PMID and InvalidTime are configured in the reverse of their declaration order; the
            // chains do not have to follow the order of the properties.
            this.Property(entity => entity.PMID).HasColumnName("PMID").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
            this.Property(entity => entity.InvalidTime).HasColumnName("InvalidTime").HasRequired(false).AddToEntityMapping();

            // Called once after all property chains, matching the pattern in the point log map.
            base.AddToEntityMapping();
        }
    }
}
