using EVMETOR.Food.Middleware.Models.BaseData;
using System;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;

namespace EVMETOR.Food.Middleware.Models.MemberTool
{
    /// <summary>
    /// 会员储值记录模型
    /// </summary>
    public class DepositRecord
    {
        /// <summary>
        /// Identifier of this deposit flow row; FlowNo_UUID carries a separate string key for the
        /// same record.
        /// </summary>
        public int FlowId { get; set; }

        public string MemberNo { get; set; }

        public string CardNo { get; set; }

        /// <summary>
        /// Amount credited to the card, which may exceed RealAmount when a deposit present is
        /// added.
        /// </summary>
        public decimal DepositAmount { get; set; }

        /// <summary>
        /// Money actually taken from the customer; DepositAmount minus RealAmount is the present
        /// part.
        /// </summary>
        public decimal RealAmount { get; set; }

        public string PayModeNo { get; set; }

        public string OperId { get; set; }

        public DateTime OperDate { get; set; }

        public string Remark { get; set; }

        /// <summary>
        /// Card balance after this deposit was applied, kept with the row so the history can be
        /// read without replaying earlier flows.
        /// </summary>
        public decimal CurrentBalance { get; set; }

        public string FlowNo_UUID { get; set; }
    }

    /// <summary>
    /// 会员管理设置
    /// </summary>
    public class MemberSetting
    {
        /// <summary>
        /// IC卡密码
        /// </summary>
        [Description("t_hq_m_parameter.vip_ic_password")]
        [DefaultValue("FFFFFF")]
        public string ICCardPassword { get; set; }

        /// <summary>
        /// 是否将售卡视作已发卡
        /// </summary>
        [Description("t_hq_m_parameter.send_out_card")]
        [DefaultValue(false)]
        public bool MakeAsSendCard { get; set; }

        /// <summary>
        /// 储值默认付款方式
        /// </summary>
        [Description("t_hq_m_parameter.defpay")]
        [DefaultValue("00")]
        public string DefaultPayMode { get; set; }

        /// <summary>
        /// 会员单笔储值消费限额
        /// </summary>
        [Description("t_m_parameter.m_max_deposit")]
        [DefaultValue("999999")]
        public decimal MaxRechargeLimit { get; set; }

        /// <summary>
        /// 实收金额自动计算储值金额
        /// </summary>
        [Description("t_m_parameter.m_deposit_negative")]
        public bool DepositEqualsReal { get; set; }

        /// <summary>
        /// 允许会员储值消费为0
        /// </summary>
        [Description("t_m_parameter.m_allow_zero")]
        public bool AllowZeroAmount { get; set; }

        /// <summary>
        /// 是否使用储值赠送功能
        /// </summary>
        [Description("t_hq_m_parameter.deposit_return")]
        public bool EnableDepositPresent { get; set; }

        /// <summary>
        /// 储值赠送功能计算模式
        /// </summary>
        [Description("t_hq_m_parameter.deposit_present_mode")]
        public int DepositPresentMode { get; set; }

        /// <summary>
        /// 是否使用储值赠送积分功能
        /// </summary>
        [Description("t_hq_m_parameter.rechargeGiftIntegral")]
        public bool EnableDepositPresentIntegral { get; set; }

        /// <summary>
        /// 储值赠送积分功能计算模式
        /// </summary>
        [Description("t_hq_m_parameter.giftIntegralMode")]
        public int DepositPresentIntegralMode { get; set; }

        /// <summary>
        /// 会员自由赠送
        /// </summary>
        [Description("t_hq_m_parameter.m_custom_present")]
        public bool CustPresent { get; set; }

        /// <summary>
        /// 付款方式列表
        /// </summary>
        public DataTable MemberPaymentModes { get; set; }

        /// <summary>
        /// 身份证号码区块地址（A密钥）
        /// </summary>
        public int SectorAddress
        {
            // The three block addresses are fixed constants, not settings: card number in block 0,
            // balance in block 1, ID number in block 2. Changing one moves where data is read and
            // written on every card.
            get { return 2; }
        }

        /// <summary>
        /// 卡号区块地址
        /// </summary>
        public int IdAddress
        {
            // Card number block; must stay distinct from BalanceAddress and SectorAddress.
            get { return 0; }
        }

        /// <summary>
        /// 余额区块地址（B密钥）
        /// </summary>
        public int BalanceAddress
        {
            // Balance block, opened with the B key, unlike the ID number block.
            get { return 1; }
        }

        /// <summary>
        /// 会员自定义标识
        /// </summary>
        public DataTable MemberMarkIds { get; set; }
    }

    /// <summary>
    /// 会员操作日志
    /// </summary>
    public class MemberLog : MemberToolBaseViewModel
    {

        /// <summary>
        /// Member the logged operation applies to; the operator comes from the inherited OperId.
        /// </summary>
        public string MemberNo { get; set; }

        /// <summary>
        /// 事项
        /// </summary>
        public string Matter { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Memo { get; set; }
    }

    /// <summary>
    /// Base for member view models so every operation carries the operator code.
    /// </summary>
    public class MemberToolBaseViewModel
    {
        /// <summary>
        /// 操作员代码
        /// </summary>
        public string OperId { get; set; }
    }

    /// <summary>
    /// 会员类型
    /// </summary>
    public class MemberType
    {
        /// <summary>
        /// 类型代码
        /// </summary>
        public string No { get; set; }

        /// <summary>
        /// 类型名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 属性
        /// </summary>
        public string Attribute { get; set; }

        /// <summary>
        /// 是否展开
        /// </summary>
        public bool IsExpanded { get; set; }


        /// <summary>
        /// Child types for a tree view; IsExpanded holds the node's open state. May be null for a
        /// leaf.
        /// </summary>
        public IList<MemberType> Children { get; set; }
    }

    /// <summary>
    /// 会员筛选器
    /// </summary>
    public class MemberQueryModel
    {
        /// <summary>
        /// Member code filter; null or empty fields leave that criterion unused by the caller.
        /// </summary>
        public string No { get; set; }

        public string Phone { get; set; }

        public string TypeNo { get; set; }

        public string Status { get; set; }

        /// <summary>
        /// When true the query also asks for balance figures.
        /// </summary>
        public bool IsQueryAmt { get; set; }
    }

    /// <summary>
    /// 会员视图模型
    /// </summary>
    public class MemberInfo : MemberToolBaseViewModel
    {
        /// <summary>
        /// Public backing field, so it can be set directly as well as through CardState; both paths
        /// stay in step because the property stores nothing else.
        /// </summary>
        public string _cardState = null;
        /// <summary>
        /// 会员卡状态
        /// </summary>
        public string CardState
        {
            get { return _cardState; }
            set { _cardState = value; }
        }

        /// <summary>
        /// Same pattern as _cardState: public field plus a property with no extra logic.
        /// </summary>
        public string _cardFlag = null;
        public string CardFlag
        {
            get { return _cardFlag; }
            set { _cardFlag = value; }
        }

        /// <summary>
        /// 会员代码
        /// </summary>
        public string No { get; set; }

        /// <summary>
        /// 会员卡号
        /// </summary>
        public string CardNo { get; set; }

        /// <summary>
        /// 会员姓名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 性别代码
        /// </summary>
        public string Gender { get; set; }

        /// <summary>
        /// 性别名称
        /// </summary>
        public string Sex { get; set; }

        /// <summary>
        /// 会员类型代码
        /// </summary>
        public string TypeNo { get; set; }

        /// <summary>
        /// 会员类型名称
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// 生日
        /// </summary>
        public DateTime Birth { get; set; }

        /// <summary>
        /// 固定电话
        /// </summary>
        public string Phone { get; set; }

        /// <summary>
        /// 移动电话
        /// </summary>
        public string Mobile { get; set; }

        /// <summary>
        /// 身份证号码
        /// </summary>
        public string IdNum { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// Code form of Status, which holds the display text.
        /// </summary>
        public string StatusCode { get; set; }

        /// <summary>
        /// 发卡门店
        /// </summary>
        public string MakeBranch { get; set; }

        /// <summary>
        /// 卡有效期
        /// </summary>
        public DateTime ValidDate { get; set; }

        /// <summary>
        /// 入会条件（消费额）
        /// </summary>
        public decimal MemberBaseAmount { get; set; }

        /// <summary>
        /// Kept apart from MemberBaseAmount, which is the joining threshold.
        /// </summary>
        public decimal BaseAmount { get; set; }

        /// <summary>
        /// 开户预存额
        /// </summary>
        public decimal DefaultAmount { get; set; }

        /// <summary>
        /// 会员类型属性
        /// </summary>
        public string Attribute { get; set; }

        /// <summary>
        /// 余额
        /// </summary>
        public decimal Balance { get; set; }


        /// <summary>
        /// Cash part of Balance; PresentBalance is derived from the pair.
        /// </summary>
        public decimal RealBalance { get; set; }

        /// <summary>
        /// 赠送余额，不保存数据库，只用于前端模型绑定计算
        /// </summary>
        public decimal PresentBalance
        {
            // Computed on every read and never stored. Example: Balance 150, RealBalance 100 gives
            // 50. If RealBalance exceeds Balance the result is negative.
            get { return Balance - RealBalance; }
        }

        /// <summary>
        /// The three current-recharge fields describe the recharge in progress, not the stored
        /// balance.
        /// </summary>
        public decimal CurrentRechargeAmt { get; set; }

        public decimal CurrentRechargeRealAmt { get; set; }

        public decimal CurrentRechargePresentAmt { get; set; }

        /// <summary>
        /// 操作员名称
        /// </summary>
        public string OperName { get; set; }

        /// <summary>
        /// 操作时间
        /// </summary>
        public DateTime OperDate { get; set; }

        /// <summary>
        /// 电子邮件
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        /// 住址
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// 餐饮喜好
        /// </summary>
        public string Liking { get; set; }

        /// <summary>
        /// 备注1
        /// </summary>
        public string Memo1 { get; set; }

        /// <summary>
        /// 备注2
        /// </summary>
        public string Memo2 { get; set; }

        /// <summary>
        /// 备注3
        /// </summary>
        public string Memo3 { get; set; }

        /// <summary>
        /// 积分
        /// </summary>
        public decimal Point { get; set; }

        #region 发卡视图使用

        /// <summary>
        /// 正常充值
        /// </summary>
        public string Vch_Amount { get; set; }
        /// <summary>
        /// 正常充值真实金额
        /// </summary>
        public string Vch_RealAmount { get; set; }
        /// <summary>
        /// 赠送
        /// </summary>
        public decimal DepositAmount { get; set; }

        #endregion

    }

    /// <summary>
    /// Input for issuing a card: member data plus present, recharge and point amounts.
    /// </summary>
    public class SendMemberCardModel : MemberToolBaseViewModel
    {
        /// <summary>
        /// 会员信息
        /// </summary>
        public MemberInfo Member { get; set; }

        /// <summary>
        /// 赠送限额
        /// </summary>
        public decimal SendAmt { get; set; }

        /// <summary>
        /// 赠送额
        /// </summary>
        public decimal PresentAmt { get; set; }

        /// <summary>
        /// 充值额
        /// </summary>
        public decimal RechargeAmt { get; set; }

        /// <summary>
        /// Gender choices for binding, filled once by the constructor with code/name pairs "1" and
        /// "2".
        /// </summary>
        public ObservableCollection<object> Genders { get; set; }

        public SendMemberCardModel()
        {
            Genders = new ObservableCollection<object>()
            {
                new HashObjectPattern<string,string>("1","男"),
                new HashObjectPattern<string,string>("2","女")
            };
        }

        /// <summary>
        /// 积分
        /// </summary>
        public decimal point { get; set; }

        /// <summary>
        /// 是否仅只是更新像平板发送会员信息更新卡状态
        /// </summary>
        public bool IsOnlyUpdateCardStatus { get; set; }


        /// <summary>
        /// Ticket number tied to this card issue.
        /// </summary>
        public string ticketNo { get; set; }
    }
}
