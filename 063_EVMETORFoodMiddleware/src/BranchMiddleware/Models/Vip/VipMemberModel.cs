using System;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Vip
{
	/// <summary>
	/// Root member model; it holds the stored member row plus display, balance and rule data
	/// gathered for one operation.
	/// </summary>
	[Serializable]
	public class VipMemberModel
	{
	    /// <summary>
	    /// The change flags start false so that a member loaded fresh is not treated as having
	    /// changed number, ID or phone.
	    /// </summary>
	    public VipMemberModel()
	    {
	        // IsKzYMember and IsPreSwipeMember also start false; only code that creates a member
	        // from those sources should set them.
	        IsKzYMember = false;
	        IsPreSwipeMember = false;
	        MemberNoChange = false;
	        IdNoChange = false;
	        HandtelNoChange = false;
	    }

        #region MyRegion

        /// <summary>
        ///  会员编号
        /// </summary>
        public virtual string Memberno { get; set; }

        /// <summary>
        ///  姓名
        /// </summary>
        public virtual string Member { get; set; }
		
		 /// <summary>
        ///  原始会员编号
        /// </summary>
        public virtual string MemberOri { get; set; }

	    /// <summary>
	    /// 会员编号是否发生变化
	    /// </summary>
	    public virtual bool MemberNoChange { get; set; }
        /// <summary>
        ///  会员类型
        /// </summary>
        public virtual string Typeno { get; set; }

        /// <summary>
        ///  身份证号
        /// </summary>
        public virtual string Id { get; set; }
		
		 /// <summary>
        ///  原始
        /// </summary>
        public virtual string IdOri { get; set; }

	    /// <summary>
	    /// 身份证发生变化
	    /// </summary>
	    public virtual bool IdNoChange { get; set; }
       
        /// <summary>
        ///  出生年月
        /// </summary>
        public virtual Nullable<System.DateTime> Birthday { get; set; }
        /// <summary>
        ///  住宅电话
        /// </summary>
        public virtual string Tel { get; set; }
        /// <summary>
        ///  手机号码
        /// </summary>
        public virtual string Handtel { get; set; }

        /// <summary>
        /// 原手机号
        /// </summary>
        public virtual string HandtelOri { get; set; }
        /// <summary>
        /// 手机号是否发生变化
        /// </summary>
	    public virtual bool HandtelNoChange { get; set; }
        /// <summary>
        ///  地址
        /// </summary>
        public virtual string Address { get; set; }
        /// <summary>
        ///  失效日期
        /// </summary>
        public virtual System.Nullable<System.DateTime> dt_Limit { get; set; }

        /// <summary>
        /// 会员状态(1正常；2止付；3挂失；4.作废)
        /// </summary>
        public virtual string State { get; set; }

        /// <summary>
        /// 会员金额控制额
        /// </summary>
        public virtual System.Nullable<decimal> num_Limit { get; set; }
        /// <summary>
        /// 卡标志(Y已发卡 I已制卡 O无卡)
        /// </summary>
        public virtual string Cardflag { get; set; }
        /// <summary>
        /// ` 卡号
        /// </summary>
        public virtual string Cardno { get; set; }
        /// <summary>
        /// ` 密码
        /// </summary>
        public virtual string Password { get; set; }

        /// <summary>
        /// 操作员编码(操作员代码)
        /// </summary>
        public virtual string OperID { get; set; }

        /// <summary>
        /// 操作日期
        /// </summary>
        public virtual Nullable<System.DateTime> Operdate { get; set; }

        /// <summary>
        /// DBL_BD 数据同步时间
        /// </summary>
        public virtual Nullable<System.DateTime> Lastupdatetime { get; set; }

        /// <summary>
        /// 0本机数据 1基础数据
        /// </summary>
        public virtual Nullable<int> Basedata { get; set; }

        /// <summary>
        /// 发卡时间（web）
        /// </summary>
        public virtual Nullable<System.DateTime> Sendtime { get; set; }

        /// <summary>
        /// 发卡门店（web）
        /// </summary>
        public virtual string SendBranchno { get; set; }

        /// <summary>
        /// 上传标识
        /// </summary>
        public virtual string Upflag { get; set; }
        /// <summary>
        /// 性别(1男2女)
        /// </summary>
        public virtual string Sex { get; set; }
        /// <summary>
        /// 生日标记(1阳历 2阴历)
        /// </summary>
        public virtual string BthFlag { get; set; }
        /// <summary>
        /// 入会时间
        /// </summary>
        public virtual Nullable<System.DateTime> Build { get; set; }
        /// <summary>
        /// 公司编号
        /// </summary>
        public virtual string Guestid { get; set; }
        /// <summary>
        /// 喜好(用逗号隔开)
        /// 未保留
        /// </summary>
        public virtual string Liking { get; set; }
        /// <summary>
        /// 会员备注(收银时输入备注，打印到小票上.会员结账时该备注也跟着给到结账单)
        /// </summary>
        public virtual string Memo1 { get; set; }
        /// <summary>
        /// 未保留
        /// </summary>
        public virtual string Memo2 { get; set; }
        /// <summary>
        /// 未保留
        /// </summary>
        public virtual string Memo3 { get; set; }
        /// <summary>
        /// 会员类别
        /// </summary>
        public virtual string Kind { get; set; }
        /// <summary>
        /// 电子邮箱
        /// </summary>
        public virtual string Email { get; set; }
        /// <summary>
        /// 卡记号
        /// </summary>
        public virtual string MarkId { get; set; }
        /// <summary>
        /// 储值金额存储方式(店储值金额存储方式:单店储值会员可在本店或集团任意门店使用，集团储值会员所有门店通用;)
        /// </summary>
        public virtual string multiMP { get; set; }
        /// <summary>
        /// 微信扫码微信号
        /// </summary>
        public virtual string wx_openid { get; set; }
        /// <summary>
        /// 微信人脸
        /// </summary>
        public virtual string wx_face_id { get; set; }
        /// <summary>
        /// 支付宝人脸
        /// </summary>
        public virtual string ali_face_id { get; set; }
        /// <summary>
        /// 人脸相关，预留备注
        /// </summary>
        public virtual string face_memo1 { get; set; }
        /// <summary>
        /// 人脸相关，预留备注
        /// </summary>
        public virtual string face_memo2 { get; set; }
        /// <summary>
        /// 优惠计划
        /// </summary>
        public virtual string PMID { get; set; }
        /// <summary>
        /// 总消费额
        /// </summary>
        public virtual decimal PurchaseAmount { get; set; }


        /// <summary>
        /// 开卡备注
        /// </summary>
        public virtual string memo { get; set; }
        /// <summary>
        /// 卡失效时间
        /// </summary>
        public virtual Nullable<System.DateTime> InvalidTime { get; set; }

        ///<summary>
        ///状态(Y可用，N不可用)
        /// </summary>
        public virtual string Status { get; set; }

        /// <summary>
        /// 是否依照云mis接口数据
        /// </summary>
        public virtual bool IsKzYMember { get; set; }

        /// <summary>
        /// 是否预刷卡创建的
        /// </summary>
        public virtual System.Boolean IsPreSwipeMember { get; set; }

        /// <summary>
        /// 流水号UUID
        /// </summary>
        public virtual string FlowNo_UUID { get; set; }
        #endregion

        /// <summary>
        /// 本次操作相关的会员优惠券
        /// </summary>
        public List<VipDishTicketModel> DishTickets { get; set; }


        #region 自定义

        /// <summary>
        /// Maps the State code to a display name: null or empty gives an empty string, codes 1 to 4
        /// give their names, and any other code gives the unknown label.
        /// </summary>
        public string StateName
        {
            get
            {
                // State is already a string, so ToString here only returns the same value; the
                // check handles null before the switch runs.
                if (State == null || State.ToString() == "")
                    return "";
                switch (State)
                {
                    case "1": return "正常";
                    case "2": return "止付";
                    case "3": return "挂失";
                    case "4": return "作废";
                    default: return "未知";
                }
            }
        }

        /// <summary>
        /// Display form of Sex: only "1" maps to male, and null or empty also falls back to male,
        /// while every other value, including codes outside 1 and 2, shows as female.
        /// </summary>
        public string m_Sex
        {
            get
            {
                if (Sex == null || Sex.ToString() == "")
                    return "男";
                switch (Sex)
                {
                    case "1": return "男";
                    default: return "女";
                }
            }
        }
        /// <summary>
        /// 会员类型名称
        /// </summary>
        public string MemberType { set; get; }

        /// <summary>
        /// 卡状态名称
        /// </summary>
        public string CardType
        {
            // A null or unknown Cardflag falls to the default label, which is neither of the three
            // documented states.
            get
            {
                switch (Cardflag)
                {
                    case "Y":
                        return "已发卡";
                    case "I":
                        return "已制卡";
                    case "O":
                        return "无卡";
                    default:
                        return "未制卡";
                }
            }
        }

        /// <summary>
        /// 发卡门店名称
        /// </summary>
        public string SendBranchName { set; get; }

        /// <summary>
        /// 查询时是否新增
        /// </summary>
        public string IsNew { set; get; }

        /// <summary>
        /// 会员类型表
        /// </summary>
        public VipMemberTypeModel MType { set; get; }

        /// <summary>
        /// 会员金额
        /// </summary>
        public VipMemberCuramountModel MCurAmount { set; get; }

        /// <summary>
        /// 会员日志
        /// </summary>
        public List<VipMemberLogModel> ListLog { set; get; }

        /// <summary>
        /// 会员其他信息
        /// </summary>
        public List<VipMemberOtherModel> ListOther { set; get; }

        /// <summary>
        /// 会员销售人员信息
        /// </summary>
        public List<VipMemberSaleSetModel> ListSaleSet { set; get; }

        /// <summary>
        /// 存值信息(退卡)
        /// </summary>
        public List<VipMemberPayModel> ListPay { set; get; }

        /// <summary>
        /// 付款金额
        /// </summary>
        public decimal PayAmount { get; set; }
        /// <summary>
        /// ` 激活标记
        /// </summary>
        public decimal Mcount { get; set; }
        /// <summary>
        /// 积分i
        /// </summary>
        public decimal Point { get; set; }

        ///<summary>
        ///会员金额
        ///</summary>
        public decimal Num_Amount { get; set; }

        /// <summary>
        /// 挂单金额
        /// </summary>
        public decimal Hungamount { get; set; }

        /// <summary>
        /// 会员金额格式化后数据
        /// </summary>
        public string Vch_Amount { set; get; }

        /// <summary>
        /// 合并支付金额
        /// </summary>
        public decimal RealAmount { get; set; }
        /// <summary>
        /// 合并支付格式化后数据
        /// </summary>
        public string Vch_RealAmount { set; get; }
         
        /// <summary>
        /// 充值的实际金额
        /// </summary>
        public decimal ReallyMoney { set; get; }

        /// <summary>
        /// 充值金额
        /// </summary>
        public decimal CZMoney { set; get; }

        /// <summary>
        /// 是否显示卡号
        /// </summary>
        public bool IsCardNoShow { set; get; }

        /// <summary>
        /// 操作人名称
        /// </summary>
        public string OpertorName { set; get; }

        /// <summary>
        /// 是否真实使用
        /// </summary>
        public bool IsTrueUse { set; get; }

        /// <summary>
        /// Branch_NumLimit is a plain decimal, so an unset limit reads as zero, not null as
        /// num_Limit would.
        /// </summary>
        public decimal Branch_NumLimit { set; get; }

        /// <summary>
        /// 机号
        /// </summary>
        public virtual string Computer { get; set; }

        /// <summary>
        /// 优惠方案编号
        /// </summary>
        public virtual string VipMemberDiscountProjectNo { set; get; }

        /// <summary>
        /// 储值赠送金额是否开启  【"Y"开启  其他不开启】
        /// </summary>
        public bool IsOpenZSMoney { set; get; }
        /// <summary>
        /// 储值赠送金额类型  F定额 R定比 【fix按照充值定额计算 rate按照充值定比计算】
        /// </summary>
        public string ZSMoneyType { set; get; }
        /// <summary>
        /// 储值赠送金额 数值
        /// </summary>
        public decimal ZSMoney { set; get; }
        /// <summary>
        /// 储值赠送积分是否开启  【"Y"开启  其他不开启】
        /// </summary>
        public bool IsOpenZSPoint { set; get; }
        /// <summary>
        /// 储值赠送积分类型  F定额 R定比 【fix 按照充值定额计算 rate 会员当前积分，按照充值定比计算】
        /// </summary>
        public string ZSPointType { set; get; }
        /// <summary>
        /// 储值赠送积分 数值
        /// </summary>
        public decimal ZSPoint { set; get; }

        /// <summary>
        /// 优惠设置中的"SPECCALC"		特价菜是否参与优惠 0不参与1参与
        /// </summary>
        public string SpecCalc { set; get; }

        /// <summary>
        /// 优惠设置中的"INT_CALC_TIME" 行级优惠次数
        /// </summary>
        public Nullable<int> INT_CALC_TIME { set; get; }

        /// <summary>
        /// 标识会员是否启用了会员专享积分活动
        /// </summary>
        public bool IsStartNewPointPay { get; set; }

        /// <summary>
        /// 积分专享活动规则集合
        /// </summary>
        public PointPayRules NewPointPayRules { get; set; }

        #endregion
    }

    /// <summary>
    /// 积分专享活动规则集合
    /// </summary>
    [Serializable]
    public class PointPayRules
    {
        /// <summary>
        /// List fields here are not created by a constructor, so they stay null until filled.
        /// </summary>
        public List<string> NoPointPayDishPrentType { get; set; }

        /// <summary>
        /// One branch-wide rule, with per-dish overrides in BranchDishPointPayRuleList.
        /// </summary>
        public BranchPointPayRule BranchPointPayRuleModel { get; set; }

        /// <summary>
        /// Each dish rule is keyed by DishNo and Spec and carries its own active period.
        /// </summary>
        public List<BranchDishPointPayRule> BranchDishPointPayRuleList { get; set; }
    }

    /// <summary>
    /// 积分专享活动门店规则
    /// </summary>
    [Serializable]
    public class BranchPointPayRule
    {
        /// <summary>
        /// 规则生效开始时间
        /// </summary>
        public DateTime Dt_Stime { get; set; }
        /// <summary>
        /// 规则生效结束时间
        /// </summary>
        public DateTime Dt_Etime { get; set; }
        /// <summary>
        /// 积分消费百分比
        /// </summary>
        public decimal Num_PointPayRate { get; set; }
        /// <summary>
        /// 正常付款百分比
        /// </summary>
        public decimal Num_PayRate { get; set; }
    }

    /// <summary>
    /// 积分专享活动菜品规则
    /// </summary>
    [Serializable]
    public class BranchDishPointPayRule
    {
        /// <summary>
        /// 规则生效开始时间
        /// </summary>
        public DateTime Dt_Stime { get; set; }
        /// <summary>
        /// 规则生效结束时间
        /// </summary>
        public DateTime Dt_Etime { get; set; }
        /// <summary>
        /// 菜品编号 
        /// </summary>
        public string DishNo { get; set; }
        /// <summary>
        /// 规格 
        /// </summary>
        public string Spec { get; set; }
        /// <summary>
        /// 积分消费百分比
        /// </summary>
        public decimal Num_PointPayRate { get; set; }
        /// <summary>
        /// 正常付款百分比
        /// </summary>
        public decimal Num_PayRate { get; set; }
    }
}
