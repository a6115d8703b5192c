using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using EVMETOR.Food.Middleware.Models.BaseData;
namespace EVMETOR.Food.Middleware.Models.Vip
{
    #region 会员表-VipMember
    /// <summary>
    /// Member profile with balances, status, card state and related lists used across the back
    /// office.
    /// </summary>
    [Serializable]
    public class VipMemberModel : BaseViewModel
    {
        /// <summary>
        /// Defaults for a new member: active state "1", card not made "N", expiry two years from
        /// creation time, zero balances, and empty lists so callers can add without null checks.
        /// </summary>
        public VipMemberModel()
        {
            // Fixed placeholder birthday so a new member never has a null birthday by default.
            Birthday = DateTime.Parse("2001-01-01");
            Cardflag = "N";
            State = "1";
            // Expiry is computed from the local clock when the object is built, not when it is
            // saved.
            dt_Limit = DateTime.Now.AddYears(2);
            num_Limit = 0;
            SendBranchno = "";
            Sex = "1";
            Flag = "1";
            // ListPay is not initialised here and stays null until assigned.
            ListLog = new List<VipMemberLogModel>();
            ListOther = new List<VipMemberOtherModel>();
            ListSaleSet = new List<VipMemberSaleSetModel>();
            Kind = "0";
            Basedata = 0;
            DepositNo = "";
            DepositMemo = "";
            beneficialowner = "";
            Amount = decimal.Zero;
            Point = decimal.Zero;
            RealAmount = decimal.Zero;
        }
        /// <summary>
        /// Initialised to empty string in the constructor.
        /// </summary>
        public virtual string beneficialowner { get; set; }
        #region Model
        /// <summary>
        /// 卡号
        ///</summary>
        public virtual string Memberno { get; set; }
        /// <summary>
        /// 会员姓名
        ///</summary>
        public virtual string Member { get; set; }

        /// <summary>
        /// 会员姓名(名文)
        ///</summary>
        public virtual string MemberPlain { get; set; }

        /// <summary>
        /// 会员姓名(密文)
        ///</summary>
        public virtual string MemberOri { get; set; }
        /// <summary>
        /// 会员姓名(明文)
        /// </summary>
        public virtual string plainMember { get; set; }

        #region 一卡通字段
        /// <summary>
        /// 一卡通的卡号
        ///</summary>
        public virtual string yktCardid { get; set; }
        /// <summary>
        /// 一卡通的用户名
        ///</summary>
        public virtual string yktUserName { get; set; }
        /// <summary>
        /// 一卡通的用户电话
        ///</summary>
        public virtual string yktPhone { get; set; }
        /// <summary>
        /// 一卡通的卡余额
        ///</summary>
        public virtual decimal yktCardBalance { get; set; }
        #endregion

        /// <summary>
        /// 会员类型
        ///</summary>
        public virtual string Typeno { get; set; }
        /// <summary>
        /// 身份证
        ///</summary>
        public virtual string Id { get; set; }
        /// <summary>
        /// 生日
        ///</summary>
        public virtual DateTime? Birthday { get; set; }

        /// <summary>
        /// Invalidation time, no doc comment; separate from dt_Limit, the expiry date.
        /// </summary>
        public virtual DateTime? InvalidTime { get; set; }
        /// <summary>
        /// 电话
        ///</summary>
        public virtual string Tel { get; set; }
        /// <summary>
        /// 移动电话
        ///</summary>
        public virtual string Handtel { get; set; }
        /// <summary>
        /// 移动电话(明文)
        ///</summary>
        public virtual string HandtelPlain { get; set; }

        /// <summary>
        /// 移动电话(密文)
        ///</summary>
        public virtual string HandtelOri { get; set; }
        /// <summary>
        /// 地址
        ///</summary>
        public virtual string Address { get; set; }
        /// <summary>
        /// 到期日期
        ///</summary>
        public virtual DateTime? dt_Limit { get; set; }
        /// <summary>
        /// 状态(1正常 2止付 3挂失 4作废)
        ///</summary>
        public virtual string State { get; set; }
        /// <summary>
        /// 剩余金额
        ///</summary>
        public virtual decimal? num_Limit { get; set; }
        /// <summary>
        /// 是否制卡
        ///</summary>
        public virtual string Cardflag { get; set; }
        /// <summary>
        /// 卡代码
        ///</summary>
        public virtual string Cardno { get; set; }
        /// <summary>
        /// 卡代码(密文)
        ///</summary>
        public virtual string CardnoOri { get; set; }
        /// <summary>
        /// 加密字符
        ///</summary>
        public virtual string Password { get; set; }
        /// <summary>
        /// 操作员
        ///</summary>
        public virtual string OperID { get; set; }
        /// <summary>
        /// 操作时间
        ///</summary>
        public virtual DateTime Operdate { get; set; }
        /// <summary>
        /// 最后修改时间
        ///</summary>
        public virtual DateTime? Lastupdatetime { get; set; }
        /// <summary>
        /// 会员基数(真实)
        ///</summary>
        public virtual int? Basedata { get; set; }
        /// <summary>
        /// 发行时间
        ///</summary>
        public virtual DateTime? Sendtime { get; set; }
        /// <summary>
        /// 号发行门店
        ///</summary>
        public virtual string SendBranchno { get; set; }
        /// <summary>
        /// 是否上传
        ///</summary>
        public virtual string Upflag { get; set; }
        /// <summary>
        /// 性别(1男2女)
        ///</summary>
        public virtual string Sex { get; set; }
        /// <summary>
        /// 会员有效标志
        ///</summary>
        public virtual string Flag { get; set; }
        /// <summary>
        /// 注卡日期
        ///</summary>
        public virtual DateTime? Build { get; set; }
        /// <summary>
        /// 客人编号
        ///</summary>
        public virtual string Guestid { get; set; }
        /// <summary>
        /// 爱好
        ///</summary>
        public virtual string Liking { get; set; }
        /// <summary>
        /// 备注1
        ///</summary>
        public virtual string Memo1 { get; set; }
        /// <summary>
        /// 备注2
        ///</summary>
        public virtual string Memo2 { get; set; }
        /// <summary>
        /// 备注3
        ///</summary>
        public virtual string Memo3 { get; set; }
        /// <summary>
        /// 券来源
        ///</summary>
        public virtual string Kind { get; set; }
        /// <summary>
        /// 会员邮箱
        ///</summary>
        public virtual string Email { get; set; }
        /// <summary>
        /// 会员状态编号
        ///</summary>
        public virtual string MarkId { get; set; }
        /// <summary>
        /// 会员状态名称
        ///</summary>
        public virtual string MarkName { get; set; }
        /// <summary>
        /// 有效点突号
        ///</summary>
        public virtual string DepositNo { get; set; }
        /// <summary>
        /// 有效点突备注
        ///</summary>
        public virtual string DepositMemo { get; set; }

        /// <summary>
        /// 微信支付宝绑定openid
        ///</summary>
        public virtual string wx_openid { get; set; }

        /// <summary>
        /// 微信支付宝绑定openid
        ///</summary>
        public virtual string wx_sub_openid { get; set; }

        /// <summary>
        /// 充值金额
        /// </summary>
        public virtual decimal Amount { get; set; }

        #endregion Model

        /// <summary>
        /// 会员设置
        /// </summary>
        public string MTypeAttribute { get; set; }
        /// <summary>
        /// 基础计划编号
        /// </summary>
        public string BasicPlanNo { get; set; }
        /// <summary>
        /// 系列营销计划编号
        /// </summary>
        public string MarketingPlanNo { get; set; }
        /// <summary>
        /// 密码
        /// </summary>
        public string PayCode { get; set; }
        /// <summary>
        /// 收银员名称,用于导出会员信息
        /// </summary>
        public string OpertorName { get; set; }
        /// <summary>
        /// 会员过期剩余天数
        /// </summary>
        public int RemainDay { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public string StateName
        {
            // Maps State codes 1 to 4 to names; null or empty gives an empty string and any other
            // code gives "未知".
            get
            {
                if (State == null || State.ToString() == "")
                    return "";
                else
                {
                    // Only the four codes listed on State are recognised.
                    switch (State)
                    {
                        case "1":
                            return "正常";

                        case "2":
                            return "止付";

                        case "3":
                            return "挂失";

                        case "4":
                            return "作废";
                    }
                    return "未知";
                }
            }
        }

        /// <summary>
        /// 状态
        /// </summary>
        public string StateText
        {
            // Settable text supplied by the caller; not derived from State like StateName.
            get;
            set;
        }
        /// <summary>
        /// 性别
        /// </summary>
        public string SexText
        {
            get;
            set;
        }
        /// <summary>
        /// 标志
        /// </summary>
        public string FlagText
        {
            get;
            set;
        }
        /// <summary>
        /// 积分
        /// </summary>
        public string LimitText
        {
            get;
            set;
        }

        /// <summary>
        /// 会员性别
        /// </summary>
        public string m_Sex
        {

            // Only "1" maps to male; null or empty also gives male, and every other value gives
            // female.
            get
            {
                if (Sex == null || Sex.ToString() == "")
                    return "男";
                else
                {

                    switch (Sex)
                    {
                        case "1":
                            return "男";
                    }
                    return "女";
                }
            }
        }

        /// <summary>
        /// Salutation for messages; blank or whitespace Sex gives the male form, anything but "1"
        /// the female form.
        /// </summary>
        public string sex_description
        {
            get
            {
                if (string.IsNullOrWhiteSpace(Sex))
                {
                    return "先生";
                }
                else
                {
                    switch (Sex)
                    {
                        case "1":
                            return "先生";
                    }
                    return "女士";
                }

            }
        }

        /// <summary>
        /// 会员等级名称
        /// </summary>
        public string MemberType { get; set; }
        /// <summary>
        /// 卡类型名称
        /// </summary>
        public string CardTypeText { get; set; }

        /// <summary>
        /// 卡类型
        /// </summary>
        public string CardType
        {
            // Cardflag is uppercased first so lower-case flags match; a null Cardflag throws here,
            // though the constructor sets "N".
            get
            {
                switch (Cardflag.ToUpper())
                {
                    //Y:已发卡 I:已制卡 O:无卡 N:未制卡
                    case "Y":
                        return "已发卡";
                    case "I":
                        return "已制卡";
                    case "O":
                        return "无卡";
                    case "N":
                        return "未制卡";
                    // Unknown flags read as not made, the same as "N".
                    default:
                        return "未制卡";
                }
            }
        }
        /// <summary>
        /// 发卡门店
        /// </summary>                                   
        public string SendBranchName { get; set; }

        /// <summary>
        /// 是否新增(提示保存对话框用)
        /// </summary>                                   
        public string IsNew { get; set; }

        /// <summary>
        /// 会员类型
        /// </summary>
        public VipMemberTypeModel MType { get; set; }

        /// <summary>
        /// 实际累计金额
        /// </summary>
        public VipMemberCuramountModel MCurAmount { get; set; }

        /// <summary>
        /// 会员日志
        /// </summary>
        public List<VipMemberLogModel> ListLog { get; set; }
        /// <summary>
        /// 会员信息(门店支付卡用)
        /// </summary>
        public List<VipMemberOtherModel> ListOther { get; set; }

        /// <summary>
        /// 会员信息(门店支付卡使用情况)
        /// </summary>
        public List<VipMemberSaleSetModel> ListSaleSet { get; set; }

        /// <summary>
        /// 会员支付列表
        /// </summary>
        public List<VipMemberPayModel> ListPay { get; set; }
        /// <summary>
        /// 最后消费时间
        /// </summary>
        public DateTime LastUseTime { get; set; }
        /// <summary>
        /// Amount paid, no doc comment; separate from Amount, the top-up value.
        /// </summary>
        public decimal PayAmount { get; set; }
        /// <summary>
        /// 消费次数
        /// </summary>
        public decimal Mcount { get; set; }
        /// <summary>
        /// 积分
        /// </summary>
        public decimal Point { get; set; }
        /// <summary>
        /// 剩余金额
        /// </summary>
        public decimal Num_Amount { get; set; }
        /// <summary>
        /// 当前冻结金额
        /// </summary>
        public decimal Hungamount { get; set; }
        /// <summary>
        /// 当前冻结时间
        /// </summary>
        public DateTime Operdate_Curamount { get; set; }
        /// <summary>
        /// 实际累计
        /// </summary>
        public string Vch_Amount { get; set; }
        /// <summary>
        /// 充值
        /// </summary>
        public decimal RealAmount { get; set; }
        /// <summary>
        /// 充值
        /// </summary>
        public string Vch_RealAmount { get; set; }
        /// <summary>
        /// 本次金额
        /// </summary>
        public decimal ReallyMoney { get; set; }
        /// <summary>
        /// 储值金额
        /// </summary>
        public decimal CZMoney { get; set; }
        /// <summary>
        /// 本金金额
        /// </summary>
        public decimal BBMoney { get; set; }
        /// <summary>
        /// 赠送金额
        /// </summary>
        public decimal ZSMoney { get; set; }
        /// <summary>
        /// 消费赠送积分
        /// </summary>
        public decimal ZSPoint { get; set; }

        /// <summary>
        /// 赠送优惠编码
        /// </summary>
        public string ZSDispontNo { get; set; }

        /// <summary>
        /// 是否显示卡号
        /// </summary>
        public bool IsCardNoShow { get; set; }
        /// <summary>
        /// 是否启用超额判断
        /// </summary>
        public bool IsTrueUse { get; set; }
        /// <summary>
        /// 门店超额
        /// </summary>
        public decimal Branch_NumLimit { get; set; }

        /// <summary>
        /// Workstation name recorded with the operation.
        /// </summary>
        public virtual string Computer { get; set; }
        /// <summary>
        /// 卡号2
        /// </summary>
        public string MemberNo2 { get { return Memberno; } }
        /// <summary>
        /// 会员2
        /// </summary>
        public string MemberName2 { get { return Member; } }

        /// <summary>
        /// 新会员充值单备注
        /// </summary>
        public virtual string RechargeMemo { get; set; }

        /// <summary>
        /// 充值支付方式
        /// </summary>
        public virtual string PayModeNo { get; set; }

        /// <summary>
        /// 是否合法(用于判断从界面选中的会员是否真实有效)
        /// </summary>
        public virtual bool IsValid { get; set; }

        /// <summary>
        /// 多储值列表
        /// </summary>
        public IList<VipTypeDepositModel> ListTypeDeposit { get; set; }

        /// <summary>
        /// 充值最低限额
        /// </summary>
        public CardSettingModel CardSetting { get; set; }
        /// <summary>
        /// 会员设置相关参数
        /// </summary>
        public GeneralSettingModel GeneralSetting { get; set; }

    }

    #endregion
}
