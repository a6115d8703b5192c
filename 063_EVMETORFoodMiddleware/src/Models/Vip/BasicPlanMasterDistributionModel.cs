using System;
using System.Collections.Generic;
using EVMETOR.Food.Middleware.Models.BaseData;

namespace EVMETOR.Food.Middleware.Models.Vip
{
    /// <summary>
    /// 会员基本方案总部可配发模型
    /// </summary>
    public class BasicPlanDetailDistributionModel : BaseViewModel
    {
        /// <summary>
        /// 名 OtherPresentID
        /// </summary>
        public int OtherPresentID { get; set; }
        /// <summary>
        /// Unlike BasicPlanDetailModel, here PresentAmount is non-nullable and PresentScore is
        /// decimal, so a missing value reads as 0 instead of null.
        /// </summary>
        public string BasicPlanNo { get; set; }
        public decimal RechargeAmount { get; set; }
        public decimal PresentAmount { get; set; }
        public decimal PresentScore { get; set; }
        public string other { get; set; }

        /// <summary>
        /// Distribution method; the master model documents "1" as by execution time and "2" as
        /// coupon on joining.
        /// </summary>
        public string DistributionType { get; set; }

        /// <summary>
        /// Kept separate from PresentAmount; nothing here ties the two values together.
        /// </summary>
        public decimal PresentMoney { get; set; }
    }

    /// <summary>
    /// Flags whether a member's ticket is an old coupon or a bundled-gift coupon, by the DZorCP
    /// code.
    /// </summary>
    public class MemberDZorCPModel//判断是否为老券或包赠券
    {
        /// <summary>
        /// Raw code string; its values are interpreted by the callers.
        /// </summary>
        public string DZorCP { get; set; }
        public string ch_ticketno { get; set; }
        public int int_id { get; set; }
        public string vch_memberno { get; set; }
        public string ch_flag { get; set; }
    }

    /// <summary>
    /// Configuration for one independently franchised store that members can use.
    /// </summary>
    [Serializable]
    public class MemberIndependentFranchiseesModel//会员独立加盟门店配置实体
    {
        public MemberIndependentFranchiseesModel()
        {
            // Member card-type sync defaults to "N", so syncing stays off unless it is set to
            // something else.
            IsSynchronousBranchForMemberType = "N";
        }
        public string FranchiseesNo { get; set; }//门店号
        public string FranchiseesName { get; set; }//门店名称
        /// <summary>
        /// Several card types can be chosen and are held in this one string.
        /// </summary>
        public string MemberTypeEx { get; set; }//会员卡段（多选）
        public string JalvinoPayAccount { get; set; }//近遇支付子账号
        public string WeiXinAccount { get; set; }//微信公众平台AppID
        public string WctShopId { get; set; }////微生活店铺ID
        public string UserName { get; set; }//快餐门户账号
        /// <summary>
        /// The portal password is held as plain text in this model.
        /// </summary>
        public string PassWord { get; set; }//快餐门户密码
        public string PhoneNo { get; set; }//门店电话
        public string Tag { get; set; }
        public string UseBranchNo { get; set; }//使用门店
        public string IsSynchronousBranchForMemberType { get; set; }//是否同步门店会员卡段
    }

    /// <summary>
    /// Member record with every field, amounts and birthday included, held as raw strings.
    /// </summary>
    public class MemberOriginal
    {
        public string vch_memberno { get; set; }
        public string vch_cardno { get; set; }
        public string vch_member { get; set; }
        public string ch_typeno { get; set; }
        public string dt_birthday { get; set; }
        public string vch_id { get; set; }
        public string vch_handtel { get; set; }
        public string vch_tel { get; set; }
        public string vch_address { get; set; }
        /// <summary>
        /// The balance is kept as a raw string; MemberJiemiModel holds the decoded decimal values.
        /// </summary>
        public string vch_amount { get; set; }
        public string vch_amount2 { get; set; }
    }

    /// <summary>
    /// 会员参数设置模型
    /// </summary>
    [Serializable]
    public class MemberParameterModel : BaseViewModel
    {
        /// <summary>
        /// 参数名称
        /// </summary>
        public virtual string vch_parameter { get; set; }
        /// <summary>
        /// 参数值
        /// </summary>
        public virtual string vch_value { get; set; }
        /// <summary>
        /// 说明
        /// </summary>
        public virtual string vch_explain { get; set; }
    }

    /// <summary>
    /// One ticket or score reward line inside a pull-new or member promotion.
    /// </summary>
    public class MemberPullNewDZCPModel : BaseViewModel
    {
        /// <summary>
        /// Explicit empty constructor; it sets nothing, so every list and nullable member starts
        /// null.
        /// </summary>
        public MemberPullNewDZCPModel() { }
        /// <summary>
        /// 序列流水号
        /// </summary>
        public int SeqID { get; set; }
        /// <summary>
        /// 类型
        /// </summary>
        public string Type { get; set; }
        /// <summary>
        /// 券 PresentType
        /// </summary>
        public string ticketType { get; set; }
        /// <summary>
        /// 券序列号
        /// </summary>
        public string ch_ticketNO { get; set; }
        /// <summary>
        /// 券名
        /// </summary>
        public string vch_ticketName { get; set; }
        /// <summary>
        /// 可送券数量
        /// </summary>
        public int num_ticket { get; set; }
        /// <summary>
        /// 添加操作人
        /// </summary>
        public string vch_operID { get; set; }
        /// <summary>
        /// 送积分数量
        /// </summary>
        public decimal? num_amt { get; set; }
        /// <summary>
        /// 送券数量
        /// </summary>
        public decimal? num_ticket_amt { get; set; }
        /// <summary>
        /// 送券描述
        /// </summary>
        public string vch_message { get; set; }
        /// <summary>
        /// 可使用开始日期
        /// </summary>
        public string date_begin { get; set; }
        /// <summary>
        /// 可使用结束日期
        /// </summary>
        public string date_end { get; set; }
        /// <summary>
        /// 可使用开始日期 时间
        /// </summary>
        public string time_begin { get; set; }
        /// <summary>
        /// 可使用结束日期 时间
        /// </summary>
        public string time_end { get; set; }
        /// <summary>
        /// 券的格式
        /// </summary>
        public int format { get; set; }
        /// <summary>
        /// 券的使用时间 日期
        /// </summary>
        public int? behindDay { get; set; }
        /// <summary>
        /// 券提前多少天有效
        /// </summary>
        public int? beforeDay { get; set; }
        /// <summary>
        /// 券描述
        /// </summary>
        public string TicketDescription { get { return vch_message; } }
        /// <summary>
        /// 使用门店
        /// </summary>
        public string UseBranchNo { get; set; }
        /// <summary>
        /// keyCode
        /// </summary>
        public string keyCode { get; set; }
        /// <summary>
        /// 起始日期
        /// </summary>
        public DateTime? DateBegin { get; set; }
        /// <summary>
        /// 截至日期
        /// </summary>
        public DateTime? DateEnd { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public string status { get; set; }
        /// <summary>
        /// 星期几 
        /// </summary>
        public string week { get; set; }
        /// <summary>
        /// 券的使用环境
        /// </summary>
        public string use_env { get; set; }
    }

    /// <summary>
    /// 会员基本方案总部可配发模型
    /// </summary>
    public class BasicPlanMasterDistributionModel : BaseViewModel
    {
        /// <summary>
        /// 名 BasicPlanNo
        /// </summary>
        public string BasicPlanNo { get; set; }
        /// <summary>
        /// 名 会员编号
        /// </summary>
        public string vch_memberno { get; set; }
        /// <summary>
        /// 配发的方式 1执行时间 2入会送券
        /// </summary>
        public string DistributionType { get; set; }
        /// <summary>
        /// 是否开启该活动
        /// </summary>
        public string IsOpen { get; set; }
        /// <summary>
        /// 入会送券开关
        /// </summary>
        public string IsOpen05 { get; set; }
        /// <summary>
        /// 执行时间
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// 入会送券
        /// </summary>
        public string Description05 { get; set; }
        /// <summary>
        /// 生效方式
        /// </summary>
        public string TakeEffect { get; set; }
        /// <summary>
        /// 生效时间段
        /// </summary>
        public DateTime CommencementDate { get; set; }
        /// <summary>
        /// 生机时间需天
        /// </summary>
        public int EffectiveDays { get; set; }
        /// <summary>
        /// 单笔消费满多少
        /// </summary>
        public decimal BiggestAmount { get; set; }
        /// <summary>
        /// 累计消费多少
        /// </summary>
        public decimal NumAmt { get; set; }
        /// <summary>
        /// 积分价值 0 硬币 1现金
        /// </summary>
        public string IntegralValueType { get; set; }
        /// <summary>
        /// 有价电子券价值
        /// </summary>
        public string SecuritiesValueType { get; set; }
        /// <summary>
        /// 活动类型
        /// </summary>
        public IList<BasicPlanDetailDistributionModel> ListBPDetail { get; set; }

        /// <summary>
        /// Plain settable text here, unlike MemberPullNewDZCPModel, where TicketDescription just
        /// returns vch_message.
        /// </summary>
        public string TicketDescription { get; set; }
        /// <summary>
        /// 使用门店
        /// </summary>
        public string UseBranchNo_value_OldBringNew { get; set; }

        /// <summary>
        /// 使用门店中文
        /// </summary>
        public string UseBranchNo_name_OldBringNew { get; set; }
        /// <summary>
        /// Read-only alias of UseBranchNo_value_OldBringNew; to change it, set that property
        /// instead.
        /// </summary>
        public string UseBranchNo_value { get { return UseBranchNo_value_OldBringNew; } }
        /// <summary>
        /// TXMinMoney and TXMaxMoney are a pair of bounds; nothing here checks that the minimum
        /// does not exceed the maximum.
        /// </summary>
        public decimal TXMinMoney { get; set; }
        public decimal TXMaxMoney { get; set; }

        /// <summary>
        /// 使用环境
        /// </summary>
        public string use_env { get; set; }
    }

    /// <summary>
    /// Settings for several promotions in one record: the base activity, periodic score gifts (02)
    /// and birthday gifts (04). Each group has its own switch and date strings.
    /// </summary>
    [Serializable]
    public class MemberPullNewModel : BaseViewModel
    {
        /// <summary>
        /// 活动开关（Y/N）
        /// </summary>
        public string Type { get; set; }
        /// <summary>
        /// 按周期赠送发送优惠券开关
        /// </summary>
        public string IsOpen { get; set; }
        /// <summary>
        /// 描述
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// 开始时间
        /// </summary>
        public string BeginDate { get; set; }
        /// <summary>
        /// 结束时间
        /// </summary>
        public string EndDate { get; set; }
        /// <summary>
        /// presentScore
        /// </summary>
        public int presentScore { get; set; }

        /// <summary>
        /// ticket种类
        /// </summary>
        public IList<MemberPullNewDZCPModel> ListTicket { get; set; }

        /// <summary>
        /// 是否使用新的优惠券赠送规则
        /// </summary>
        public Nullable<int> activePush { get; set; }
        

        #region 按周期赠送发送积分


        /// <summary>
        /// 按周期赠送发送积分开关
        /// </summary>
         public string IsOpen02 { get; set; }
        /// <summary>
        /// 描述
        /// </summary>
         public string Description02 { get; set; }
        /// <summary>
        /// 开始时间
        /// </summary>
         public string BeginDate02 { get; set; }
        /// <summary>
        /// 结束时间
        /// </summary>
         public string EndDate02 { get; set; }
        /// <summary>
        /// presentScore
        /// </summary>
         public int presentScore02 { get; set; }
        /// <summary>
        /// 是否使用新的优惠券赠送规则
        /// </summary>
         public Nullable<int> activePush02 { get; set; }
        #endregion
        #region 生日赠送

        /// <summary>
        /// 开关
        /// </summary>
        public string IsOpen04 { get; set; }
        /// <summary>
        /// 描述
        /// </summary>
        public string Description04 { get; set; }
        /// <summary>
        /// 开始时间
        /// </summary>
        public string BeginDate04 { get; set; }
        /// <summary>
        /// 结束时间
        /// </summary>
        public string EndDate04 { get; set; }
        /// <summary>
        /// presentScore
        /// </summary>
        public int presentScore04 { get; set; }

        /// <summary>
        /// 是否使用新的优惠券赠送规则
        /// </summary>
        public Nullable<int> activePush04 { get; set; }
        #endregion
    }
}
