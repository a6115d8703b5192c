/*
 * Defines serializable data carriers for a member record and for member data sync records.
 * VipMemberModel holds a member's card, personal, balance, ticket and payment fields, and derives
 * three display texts, StateName, m_Sex and CardType, from the stored State, Sex and Cardflag
 * codes on every read. It reaches the sync data through memberInfoHYGY, which wraps a
 * PersonalMemberItem in the generic CommonOperationResultWithTag envelope with an error code and
 * message. PersonalMemberItem in turn lists its ValueCardItem entries in ValueCards. No member
 * here validates input or keeps related fields in step; callers set every value.
 */
using System;
using System.Collections.Generic;

namespace EVMETOR.Middleware.Models.Vip
{
    [Serializable]
    public class VipMemberModel
    {
        /// <summary>
        /// Sets the five flags to false explicitly, which matches their default. Nothing else is
        /// initialised, so MType, MCurAmount, every list and DishTickets start as null and must be
        /// assigned before use.
        /// </summary>
        public VipMemberModel() 
        {
            IsKzYMember = false;
            IsPreSwipeMember = false;
            MemberNoChange = false;
            IdNoChange = false;
            HandtelNoChange = false;
        }
        /// <summary>
        /// 会员卡号
        /// </summary>
        public virtual string Memberno
        {
            get; set; }

        /// <summary>
        /// 会员姓名
        /// </summary>
        public virtual string Member
        {
            get; set; }
        /// <summary>
        /// 原会员姓名
        /// </summary>
        public virtual string MemberOri
        {
            // MemberOri, IdOri and HandtelOri hold pre-edit values beside Member, Id and Handtel.
            // This class never compares the pairs, so MemberNoChange, IdNoChange and
            // HandtelNoChange reflect only what callers set.
            get; set; }
        /// <summary>
        /// 销售会员的时候，会员卡号是否做过修改
        /// </summary>
        public virtual bool MemberNoChange
        {
            // Starts false from the constructor; nothing in this class sets it true.
            get; set; }
        
        /// <summary>
        /// 会员类别
        /// </summary>
        public virtual string Typeno
        {
            get; set; }

        /// <summary>
        /// 身份证号
        /// </summary>
        public virtual string Id
        {
            get; set; }
        /// <summary>
        /// 原身份证号
        /// </summary>
        public virtual string IdOri
        {
            get; set; }
        /// <summary>
        /// 销售会员的时候，会员身份证号是否做过修改
        /// </summary>
        public virtual bool IdNoChange
        {
            get; set; }

        /// <summary>
        /// 生日
        /// </summary>
        public virtual Nullable<DateTime> Birthday
        {
            get; set; }

        /// <summary>
        /// 固定电话
        /// </summary>
        public virtual string Tel
        {
            get; set; }

        /// <summary>
        /// 手机
        /// </summary>
        public virtual string Handtel
        {
            get; set; }
        /// <summary>
        /// 更改前的手机号
        /// </summary>
        public virtual string HandtelOri
        {
            get; set; }
        /// <summary>
        /// 销售会员的时候，会员手机号是否做过修改
        /// </summary>
        public virtual bool HandtelNoChange
        {
            get; set; }
        /// <summary>
        /// 地址
        /// </summary>
        public virtual string Address
        {
            get; set; }

        /// <summary>
        /// 有效日期
        /// </summary>
        public virtual Nullable<DateTime> dt_Limit
        {
            get; set; }

        /// <summary>
        /// 卡态
        ///1是正常，2是止付，3是挂失，4是作废
        /// </summary>
        public virtual string State
        {
            get; set; }

        public virtual Nullable<decimal> num_Limit
        {
            get; set; }
        
        /// <summary>
        /// Maps State on each read: null or empty gives empty text, "1" to "4" give 正常, 止付, 挂失 and
        /// 作废, and anything else gives 未知.
        /// </summary>
        public string StateName
        {
            get
            {
                // State is already a string, so ToString returns the same text; whitespace is not
                // trimmed, so " " falls through to 未知.
                if (State == null || State.ToString() == "")
                {
                    return "";
                }
                else if (State == "1") {
                    return "正常";
                }
                else if (State == "2") {
                    return "止付";
                }
                else if (State == "3") {
                    return "挂失";
                }
                else if (State == "4") {
                    return "作废";
                }
                else {
                    // Reached by any other code, e.g. "5" or "01", since the comparisons are exact
                    // ordinal matches.
                    return "未知";
                }
            }
        }

        /// <summary>
        /// 卡种:
        /// M计数卡
        /// K会员储值卡
        /// D打折卡
        /// G会员积分卡
        /// L(新)现金返续卡
        /// T(新) 次票卡
        /// Q(新)金额代用券
        /// S(新)会员代用券
        /// I(新)录入菜品券
        /// </summary>
        public virtual string Kind
        {
            get; set; }

        public virtual string Email
        {
            get; set; }

        public virtual string MarkId
        {
            get; set; }

        public virtual string multiMP
        {
            get; set; }

        /// <summary>
        /// Sex defaults to 男 when null or empty. Only "1" also gives 男; every other value,
        /// including "2" and unexpected codes such as "0", gives 女.
        /// </summary>
        public string m_Sex
        {
            get
            {
                if (Sex == null || Sex.ToString() == "")
                {
                    return "男";
                }
                else if (Sex == "1") {
                    return "男";
                }
                else return "女";
            }
        }

        /// <summary>
        /// A plain string kept apart from Typeno and MType; nothing here fills one from another.
        /// </summary>
        public string MemberType { get; set; }

        /// <summary>
        /// 性别
        /// 1是男，2是女
        /// </summary>
        public virtual string Sex
        {
            get; set; }

        public virtual string BthFlag
        {
            get; set; }

        public virtual Nullable<DateTime> Build
        {
            get; set; }

        public virtual string Guestid
        {
            get; set; }

        public virtual string Liking
        {
            get; set; }

        public virtual string Memo1
        {
            get; set; }

        public virtual string Memo2
        {
            get; set; }

        public virtual string Memo3
        {
            get; set; }

        /// <summary>
        ///  o未制卡N已制卡Y已发卡I已丢失
        /// </summary>
        public virtual string Cardflag
        {
            get; set; }

        public virtual string Cardno
        {
            get; set; }

        /// <summary>
        /// Maps Cardflag with a case-sensitive switch: "Y" gives 已发卡, "I" gives 已制卡, "O" gives 无卡,
        /// and every other value, including "N", lowercase "o" and null, gives 未制卡.
        /// </summary>
        public string CardType
        {
            get
            {
                switch (Cardflag)
                {
                    case "Y":
                        return "已发卡";
                    case "I":
                        return "已制卡";
                    case "O":
                        // Only uppercase "O" reaches this case.
                        return "无卡";
                    default:
                        // A null Cardflag also lands here, since a string switch sends null to
                        // default.
                        return "未制卡";
                }
            }
        }

        /// <summary>
        /// 密码
        /// </summary>
        public virtual string Password
        {
            get; set; }

        /// <summary>
        /// 操作员
        /// </summary>
        public virtual string OperID
        {
            get; set; }

        /// <summary>
        /// 发卡时间
        /// </summary>
        public virtual Nullable<DateTime> Operdate
        {
            get; set; }

        /// <summary>
        /// E最后更新时间新增
        /// </summary>
        public virtual Nullable<DateTime> Lastupdatetime
        {
            get; set; }

        /// <summary>
        /// 0个人 1单位
        /// </summary>
        public virtual Nullable<int> Basedata
        {
            get; set; }

        /// <summary>
        /// 上传/发送时间
        /// </summary>
        public virtual Nullable<DateTime> Sendtime
        {
            get; set; }

        public string SendBranchName
        {
            get; set; }

        /// <summary>
        /// 发送营业部门
        /// </summary>
        public virtual string SendBranchno
        {
            get; set; }

        /// <summary>
        /// 上传/发送标志
        /// N未在下载或上传中
        /// Y于下载或上传中
        /// </summary>
        public virtual string Upflag
        {
            get; set; }



        /// <summary>
        /// 标记会员类型，新会员 或者 老会员充值
        /// </summary>
        public string IsNew { get; set; }

        /// <summary>
        /// Nested records stay null until a caller assigns them.
        /// </summary>
        public VipMemberTypeModel MType { get; set; }
        public VipMemberCuramountModel MCurAmount { get; set; }
        /// <summary>
        /// Null until assigned, so check for null before enumerating.
        /// </summary>
        public List<VipMemberLogModel> ListLog { get; set; }
        public List<VipMemberOtherModel> ListOther { get; set; }
        public List<VipMemberSaleSetModel> ListSaleSet { get; set; }
        public List<VipMemberPayModel> ListPay { get; set; }
        public decimal PayAmount { get; set; }
        public decimal Mcount { get; set; }

        public decimal Point { get; set; }
        public decimal Num_Amount { get; set; }
        public decimal Hungamount { get; set; }
        /// <summary>
        /// Vch_Amount is a string beside the decimal Num_Amount, and Vch_RealAmount beside
        /// RealAmount; no conversion happens here, so each pair holds only what callers put in it.
        /// </summary>
        public string Vch_Amount { get; set; }
        public decimal RealAmount { get; set; }
        public string Vch_RealAmount { get; set; }
        /// <summary>
        /// 实收金额
        /// </summary>
        public decimal ReallyMoney { get; set; }
        /// <summary>
        /// 充值金额
        /// </summary>
        public decimal CZMoney { get; set; }

        /// <summary>
        /// 是否显示菜品抵用券卡号【微会员和会员端显示，收银端不显示卡号，只显示条码码数】
        /// </summary>
        public bool IsCardNoShow { get; set; }
        /// <summary>
        /// 操作员姓名
        /// </summary>
        public string OpertorName { get; set; }
        public bool IsTrueUse { get; set; }
        public decimal Branch_NumLimit { get; set; }

        public virtual string Computer { get; set; }
        //点选会员折扣方案
        public virtual string VipMemberDiscountProjectNo { get; set; }

        //会员消费送某菜品赠送指定菜品(赠送积分或赠送积分)
        public bool IsOpenZSMoney { get; set; }
        /// <summary>
        /// IsOpenZSMoney, ZSMoneyType and ZSMoney are stored independently; no check here ties the
        /// amount to the flag. The ZSPoint trio below works the same way.
        /// </summary>
        public string ZSMoneyType { get; set; }
        public decimal ZSMoney { get; set; }

        public bool IsOpenZSPoint { get; set; }
        public string ZSPointType { get; set; }
        public decimal ZSPoint { get; set; }

        public virtual string wx_openid { get; set; }
        public virtual string wx_face_id { get; set; }
        public virtual string ali_face_id { get; set; }
        public virtual string face_memo1 { get; set; }
        public virtual string face_memo2 { get; set; }
        public virtual string PMID { get; set; }



        public virtual decimal PurchaseAmount { get; set; }//会员近期累计消费
        //特殊计算规则
        public string SpecCalc { get; set; }//菜品特殊计算规则

        //记忆会员的单次积分或金额计算次数
        public int? INT_CALC_TIME { get; set; }//特殊计算会员积分或金额会员累计次数

        public virtual string memo { get; set; }

        public virtual DateTime? InvalidTime { get; set; }//生效时间 固定码二维码折扣方案精度控制到秒

        /// <summary>
        /// Separate from State; StateName reads only State.
        /// </summary>
        public virtual string Status { get; set; }

        /// <summary>
        /// Starts false from the constructor.
        /// </summary>
        public virtual bool IsKzYMember { get; set; }  //是否是快照会员

        public bool IsStartNewPointPay { get; set; } //对接的积分兑换接口开启状态

        public PointPayRules NewPointPayRules { get; set; }

        /// <summary>
        /// Starts false from the constructor.
        /// </summary>
        public virtual bool IsPreSwipeMember { get; set; }  //是否是刷脸预刷的会员

        /// <summary>
        /// MemberRechargeSubmitModel has a FlowNo_UUID of the same name; nothing here copies
        /// between them. The same holds for MarkId and multiMP.
        /// </summary>
        public virtual string FlowNo_UUID { get; set; }  //open_id可能是flowno_uuid

        public virtual bool IsLoadFromScanCodeOrFace { get; set; }  //会员是否刷码或刷脸进来的

        public bool IsZ7Member { get; set; }  //是否Z7会员

        /// <summary>
        /// Null until assigned.
        /// </summary>
        public List<VipDishTicketModel> DishTickets { get; set; }//会员包含所有单品菜品消费券

        #region 一卡通消费相关字段
        /// <summary>
        /// One card's values; a fresh instance holds null strings and a zero yktCardBalance.
        /// </summary>
        public virtual string yktCardid { get; set; }
        public virtual string yktUserName { get; set; }
        public virtual string yktPhone { get; set; }
        public virtual decimal yktCardBalance { get; set; }
        public virtual string yktSn { get; set; }
        public virtual string yktUserCode { get; set; }
        public virtual string yktKey { get; set; }
        public virtual string yktTransUrl { get; set; }
        #endregion
        #region "会员回滚余额"

        /// <summary>会员交易失败自动回滚余额
        /// 
        /// </summary>
        public CommonOperationResultWithTag<PersonalMemberItem> memberInfoHYGY { get; set; }

        #endregion "会员回滚余额"

        /// <summary>客户号(查询会员券用)</summary>
        public virtual string CustomerNo { get; set; }
    }


    /// <summary>
    /// Generic envelope carrying an integer error code, a message and a payload of type T; errcode
    /// starts at 0 and tag at default(T).
    /// </summary>
    [Serializable]
    public class CommonOperationResultWithTag<T>
    {
        public int errcode { get; set; }

        public string errmsg { get; set; }

        public T tag { get; set; }
    }

    #region 会员数据同步

    /// <summary>
    /// Flattened member profile from the sync source. The members up to BindingCurstomerName carry
    /// DataMember; the Select members below hold one card's values beside the ValueCards list.
    /// </summary>
    [Serializable]
    public class PersonalMemberItem
    {
        //系统用户ID	Vip_User	int	10	N			
        //微信名	WechatName	Vip_User	varchar	50	Y			
        //微信OPENID	WechatOpenId	Vip_User	varchar	50	Y			
        //电子邮箱	EMail	Vip_User	varchar	50	Y			
        //注册时间	RegistTime	Vip_User	datetime	23,3	Y			
        //备用字段1	Reserve1	Vip_User	varchar	50	Y			
        //备用字段2	Reserve2	Vip_User	varchar	50	Y			
        //备用字段3	Reserve3	Vip_User	varchar	50	Y			
        //会员等级ID	MemberLevelId	Vip_User	tinyint	3	Y			
        //当前积分值	CurrentValuePoint	Vip_User	int	10	Y			
        //最后积分刷新时间	LastestValuePointRefreshTime	Vip_User	datetime	23,3	Y			
        //会员等级	MemberLevel	Vip_MemberLevel	char	10	N			
        //储值卡数量	ValueCardCount	Vip_User	int	10	Y			
        //年卡数量	YearCardCount	Vip_User	int	10	Y			
        //是否主账户	IsMainAccount	Vip_User	char	1	Y			
        //主账户ID	MainAccountId	Vip_User	long	19	N			
        //客户编码	IndexCode	Vip_User	varchar	50	Y			
        //绑定客户类型	BindingCustomerType	Vip_User	varchar	50	Y			
        //绑定客户ID	BindingCurstomerId	Vip_User	varchar	50	Y			
        //绑定客户名称	BindingCurstomerName	Vip_User	varchar	50	Y			


        //储值卡号	CardNoSelect	Vip_ValueCard	char	10	N			
        //持有人名称	OwnerNameSelect	Vip_ValueCard	varchar	20	N			
        //手机号	MobileSelect	Vip_ValueCard	varchar	20	N			
        //累计充值	TotalRechargeSelect	Vip_ValueCard	decimal	11,3	N			
        //累计消费	TotalSpendSelect	Vip_ValueCard	decimal	11,3	N			
        //剩余金额	SurplusSelect	Vip_ValueCard	decimal	11,3	N			
        //密码启用状态	PayByPasswordSelect	Vip_ValueCard	char	1	N	1-启用 0-关闭		
        //储值卡交易密码	passwardSelect	Vip_ValueCard	char	6	N			
        [System.Runtime.Serialization.DataMember()]
        public IList<ValueCardItem> ValueCards { get; set; }

        /// <summary>
        /// A long, the same type as ValueCardItem.MemberId, so the two compare directly.
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public long MemberId { get; set; }

        [System.Runtime.Serialization.DataMember()]
        public string MermberUserName { get; set; }

        [System.Runtime.Serialization.DataMember()]
        public string Mobile { get; set; }

        [System.Runtime.Serialization.DataMember()]
        public string FName { get; set; }

        [System.Runtime.Serialization.DataMember()]
        public string Sex { get; set; }

        [System.Runtime.Serialization.DataMember()]
        public string CertiCardType { get; set; }

        [System.Runtime.Serialization.DataMember()]
        public string CertiCardCode { get; set; }

        [System.Runtime.Serialization.DataMember()]
        public string Nation { get; set; }

        [System.Runtime.Serialization.DataMember()]
        public string PosAddress { get; set; }

        [System.Runtime.Serialization.DataMember()]
        public string EnabledStatus { get; set; }

        [System.Runtime.Serialization.DataMember()]
        public string QQCode { get; set; }

        [System.Runtime.Serialization.DataMember()]
        public string WechatName { get; set; }


        [System.Runtime.Serialization.DataMember()]
        public string WechatOpenId { get; set; }

        [System.Runtime.Serialization.DataMember()]
        public string EMail { get; set; }
        /// <summary>
        /// Kept as text, though the table above lists datetime; this class does no parsing, so the
        /// format is whatever the sender supplies.
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public string RegistTime { get; set; }

        [System.Runtime.Serialization.DataMember()]
        public string Reserve1 { get; set; }

        [System.Runtime.Serialization.DataMember()]
        public string Reserve2 { get; set; }

        [System.Runtime.Serialization.DataMember()]
        public string Reserve3 { get; set; }

        /// <summary>
        /// A byte, covering the 0 to 255 range of the tinyint listed in the table above.
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public byte MemberLevelId { get; set; }
        /// <summary>
        /// The blank line does not detach the attribute; it still applies to CurrentValuePoint.
        /// </summary>
        [System.Runtime.Serialization.DataMember()]

        public int CurrentValuePoint { get; set; }
        /// <summary>
        /// Text, like RegistTime, with no parsing here.
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public string LastestValuePointRefreshTime { get; set; }
        [System.Runtime.Serialization.DataMember()]
        public string MemberLevel { get; set; }

        [System.Runtime.Serialization.DataMember()]
        public int ValueCardCount { get; set; }
        [System.Runtime.Serialization.DataMember()]
        public int YearCardCount { get; set; }
        /// <summary>
        /// Text, matching the one-character column in the table above.
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public string IsMainAccount { get; set; }
        [System.Runtime.Serialization.DataMember()]
        public long MainAccountId { get; set; }
        [System.Runtime.Serialization.DataMember()]
        public string IndexCode { get; set; }
        [System.Runtime.Serialization.DataMember()]
        public string BindingCustomerType { get; set; }

        [System.Runtime.Serialization.DataMember()]
        public string BindingCurstomerId { get; set; }
        [System.Runtime.Serialization.DataMember()]
        public string BindingCurstomerName { get; set; }


        /// <summary>
        /// These Select members carry no DataMember, unlike those above.
        /// </summary>
        public string CardNoSelect { get; set; }

        public string OwnerNameSelect { get; set; }

        public string MobileSelect { get; set; }

        /// <summary>
        /// Nullable, so an unread amount is null rather than 0; ValueCardItem keeps the matching
        /// amounts as non-nullable decimals.
        /// </summary>
        public decimal? TotalRechargeSelect { get; set; }

        public decimal? TotalSpendSelect { get; set; }

        public decimal? SurplusSelect { get; set; }

        public string PayByPasswordSelect { get; set; }
        public string passwardSelect { get; set; }

        //【取值会员第三方积分传输过来的积分，用于积分换菜和构造消费保存会员日志中】
        public decimal originalAmount { get; set; }
        //传入round查询时的会员卡号
        public string originalMemberNO { get; set; }

        public decimal? YHTotal { get; set; }
        /// <summary>
        /// 优惠券
        /// </summary>
        public string couponList { get; set; }
        /// <summary>
        /// 优惠券数量
        /// </summary>
        public int QNum { get; set; }
        public string dishNO { get; set; }
    }

    /// <summary>
    /// One stored-value card, with every property marked DataMember; PersonalMemberItem collects
    /// these in ValueCards.
    /// </summary>
    [Serializable]
    public class ValueCardItem
    {

        [System.Runtime.Serialization.DataMember()]
        public string CardNo { get; set; }

        [System.Runtime.Serialization.DataMember()]
        public long MemberId { get; set; }

        [System.Runtime.Serialization.DataMember()]
        public string OwnerName { get; set; }

        [System.Runtime.Serialization.DataMember()]
        public string IdentityCardType { get; set; }

        [System.Runtime.Serialization.DataMember()]
        public string IdentityCardNo { get; set; }

        [System.Runtime.Serialization.DataMember()]
        public string Mobile { get; set; }

        [System.Runtime.Serialization.DataMember()]
        public string SerialId { get; set; }

        [System.Runtime.Serialization.DataMember()]
        public string PayByPassword { get; set; }

        [System.Runtime.Serialization.DataMember()]
        public string RegistTime { get; set; }

        [System.Runtime.Serialization.DataMember()]
        public string Status { get; set; }

        [System.Runtime.Serialization.DataMember()]
        public decimal TotalRecharge { get; set; }

        [System.Runtime.Serialization.DataMember()]
        public decimal TotalSpend { get; set; }

        /// <summary>
        /// Not derived: with TotalRecharge 100 and TotalSpend 30, Surplus stays whatever was set
        /// rather than 70.
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public decimal Surplus { get; set; }

        [System.Runtime.Serialization.DataMember()]
        public string Memory { get; set; }
        [System.Runtime.Serialization.DataMember()]
        public string Reserve1 { get; set; }
        [System.Runtime.Serialization.DataMember()]
        public string Reserve2 { get; set; }
    }
    #endregion  
}
