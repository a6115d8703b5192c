/*
 * Defines the member-module settings and records. GeneralSettingModel gathers switches for
 * recharge, payment, printing, points, coupons and privacy; its constructor sets most switches to
 * "N" and most numbers to 0, and nearly every property carries a Description attribute with a
 * Chinese label. VipMemberSaleModel and VipMemberSaleSetModel are small course and class-time
 * records. VipPointLogModel is a point-change record whose TypeName turns its Type code into a
 * label. VipMemberTypeModel describes a member type; its constructor fills in defaults and empty
 * child lists, and its name properties turn codes into display text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
namespace EVMETOR.Food.Middleware.Models.Vip
{
    [Serializable]
    public class GeneralSettingModel : BaseViewModel
    {
        /// <summary>
        /// 默认设置
        /// </summary>
        public GeneralSettingModel()
        {
            // The switches are strings, not bools, with "Y" and "N" as the usual values. The
            // constructor gives most of them "N", so those features read as off on a new instance
            // until they are set.
            this.deposit_inputmemno = "N";
            this.member_print = "N";
            this.m_deposit_negative = "N";
            // m_card_paydiscount and m_hang_paydiscount are separate switches for the two card
            // kinds, and both start off.
            this.m_card_paydiscount = "N";//充值卡会员付款时自动折扣 1996
            this.m_hang_paydiscount = "N";//挂账卡会员付款时自动折扣 1996
            // This decimal limit starts at 0, and nothing here enforces a lower or upper bound on
            // it.
            this.m_max_deposit = 0;//最大充值金额
            this.discount_view = "N";
            // deposit_pay_all and deposit_pay_YEall are independent switches; setting one does not
            // change the other.
            this.deposit_pay_all = "N";//充值卡付款需全单满付
            this.deposit_pay_YEall = "N";//充值卡付款需余额满付 1542
            this.uptype_point = "N";//会员升级扣积分
            this.m_depositpay_message = "N";//会员充值消费是否发送短信
            // m_allow_zero starts as "N", and nothing in this model compares the recharge and
            // received amounts itself.
            this.m_allow_zero = "N";//会员充值金额或实收金额是否允许为0
            this.local_member_select = "N";//启用本地会员营业时查卡
            this.local_member_hung = "N";//启用本地挂账客户营业时查卡
            // deposit_print_time is an int copy count and starts at 1 rather than 0.
            this.deposit_print_time = 1;
            this.m_birthawoke = "N";//会员生日前提醒 1542
            this.handtel_cant_repeat = "N";//会员手机号不允许重复 1542
            this.m_qt_unlook = "N";//前台会员号不可见 1542
            this.m_fetch_base = "N";//可取保本金额 1542
            // The two protected-base switches, one for withdrawing and one for card return, are
            // independent and both start off.
            this.m_back_base = "N";//退卡退保本金额 1542
            this.m_bk_limitzero = "N";//补卡时新卡存在余额可进行补卡 1542
            this.m_pay_part = "N";//会员刷卡部分付款 1542
            this.IsBackPay = "N";//是否退单(反结账)时提醒 1542
            this.member_right_query = "N";//前台会员刷卡精确查询  1542
            this.member_noCopy = "N";//前台刷卡禁止复制粘贴 1542
            // Both SMS verification switches default to "N". mpay_sms_skip_verify is set on its
            // own and is not forced by memberpay_sms_verify.
            this.memberpay_sms_verify = "N";
            this.mpay_sms_skip_verify = "N";
            this.Enble_EditType = "N";//允许门店修改会员类型 1542
            this.member_ticket_send = "N";//会员消费发电子券 1542
            this.IsPointExchangeRate = "N";//积分兑换规则开关(1:开启积分兑换规则,0:关闭积分兑换规则) 1542
            this.attentionMember = "N";//关注微信公众号即会员（微餐厅） 1672
            this.start_recharge_red = "N";//启用充值红包 1671 默认不选中
            // redpag_balance_way holds a code rather than Y/N, and it starts at "0".
            this.redpag_balance_way = "0";//红包充值结账方式 1671 默认储值卡
            // wctRedio is the only switch in this constructor that starts as "Y"; branRedio beside
            // it starts as "N".
            this.wctRedio = "Y";//微餐厅积分阈值 1868
            this.branRedio = "N";//门店积分阈值
            this.saleup_sendbranch = "N";//首次消费（充值）更新交易门店为发卡门店 1755
            this.useMore_ticket = "N";//启用电子券消费可多选功能 1761
            // PointExchangeType is a code string rather than a Y/N switch, and its default is
            // "E1".
            this.PointExchangeType = "E1";//积分付款计算规则

            // show_privacy and click_show_privacy are separate switches, both off by default, and
            // nothing here makes one depend on the other.
            this.show_privacy = "N";//会员隐私信息显示
            this.click_show_privacy = "N";//会员隐私信息点击显示

            // Not every property is set in this constructor: member_defaultsendty,
            // member_ticket_send_a and pointExchangeRate stay null until assigned.
            this.m_recharge_first_new = "N";//前台充值仅显示最新方案 1972
            // The gift settings are numbers, not switches. Both type fields and both percentages
            // are ints starting at 0, while m_gift_sale_amt and m_gift_card_amt are nullable
            // decimals set to 0 here, so they are non-null on a new instance.
            this.m_gift_amt_type = 0;
            this.m_gift_pay_type = 0;
            this.m_gift_sale_amt = 0;
            this.m_gift_card_amt = 0;
            this.m_gift_card_percent = 0;
            this.m_gift_sale_percent = 0;
        }
        #region Model

        /// <summary>
        /// 积分付款计算规则
        /// </summary>
        [Description("积分付款计算规则")]
        public string PointExchangeType { get; set; }

        /// <summary>
        ///充值时手工录入卡号(Y/N)
        /// </summary>
        [Description("充值时手工录入卡号")]
        public string deposit_inputmemno { get; set; }

        /// <summary>
        /// 会员充值卡付款打印
        /// </summary>
        [Description("会员充值卡付款打印")]
        public string member_print { get; set; }

        /// <summary>
        /// 充值与实收金额必须相等
        /// </summary>
        [Description("充值与实收金额必须相等")]
        public string m_deposit_negative { get; set; }

        /// <summary>
        /// 充值卡会员付款时自动折扣
        /// </summary>
        [Description("充值卡会员付款时自动折扣")]
        public string m_card_paydiscount { get; set; }

        /// <summary>
        /// 挂账卡会员付款时自动折扣
        /// </summary>
        [Description("挂帐卡会员付款时自动折扣")]
        public string m_hang_paydiscount { get; set; }
        /// <summary>
        /// 最大充值金额	
        /// </summary>
        [Description("最大充值金额")]
        public decimal m_max_deposit { get; set; }

        /// <summary>
        /// 折扣时显示会员折扣详情
        /// </summary>
        [Description("折扣时显示会员折扣详情")]
        public string discount_view { get; set; }

        /// <summary>
        /// 充值卡付款需全单满付
        /// </summary>
        [Description("充值卡付款需全单满付")]
        public string deposit_pay_all { get; set; }

        /// <summary>
        /// 充值卡付款需余额满付
        /// </summary>
        [Description("充值卡付款需余额满付")]
        public string deposit_pay_YEall { get; set; }

        /// <summary>
        /// 升级扣积分
        /// </summary>
        [Description("升级扣积分")]
        public string uptype_point { get; set; }

        /// <summary>
        /// 会员充值消费是否发送短信
        /// </summary>
        [Description("会员充值消费是否发送短信")]
        public string m_depositpay_message { get; set; }

        /// <summary>
        /// 会员充值和实收金额可为0
        /// </summary>
        [Description("会员充值和实收金额可为0")]
        public string m_allow_zero { get; set; }

        /// <summary>
        /// 启用本地会员营业时查卡
        /// </summary>
        [Description("启用本地会员营业时查卡")]
        public string local_member_select { get; set; }

        /// <summary>
        /// 启用挂账客户营业时查卡
        /// </summary>
        [Description("启用挂账客户营业时查卡")]
        public string local_member_hung { get; set; }
        /// <summary>
        /// 充值时连续打印份数
        /// </summary>
        [Description("充值时连续打印份数")]
        public int deposit_print_time { get; set; }
        /// <summary>
        /// 会员生日前提醒
        /// </summary>
        [Description("会员生日提醒")]
        public string m_birthawoke { get; set; }
        /// <summary>
        /// 会员手机号不允许重复
        /// </summary>
        [Description("会员手机号不允许重复")]
        public string handtel_cant_repeat { get; set; }
        /// <summary>
        /// 前台会员号不可见
        /// </summary>
        [Description("前台会员号不可见")]
        public string m_qt_unlook { get; set; }
        /// <summary>
        /// 可取保本金额
        /// </summary>
        [Description("可取保本金额")]
        public string m_fetch_base { get; set; }
        /// <summary>
        /// 退卡退保本金额
        /// </summary>
        [Description("退卡退保本金额")]
        public string m_back_base { get; set; }
        /// <summary>
        /// 补卡时新卡存在余额可进行补卡
        /// </summary>
        [Description("补卡时新卡存在余额可进行补卡")]
        public string m_bk_limitzero { get; set; }
        /// <summary>
        /// 会员刷卡部分付款
        /// </summary>
        [Description("会员刷卡部分付款")]
        public string m_pay_part { get; set; }
        /// <summary>
        /// 是否退单(反结账)时提醒
        /// </summary>
        [Description("退单/反结账时提醒")]
        public string IsBackPay { get; set; }

        /// <summary>
        /// 前台会员刷卡精确查询
        /// </summary>
        [Description("前台会员刷卡精确查询")]
        public string member_right_query { get; set; }
        /// <summary>
        /// 前台刷卡禁止复制粘贴
        /// </summary>
        [Description("前台刷卡禁止复制粘贴")]
        public string member_noCopy { get; set; }
        /// <summary>
        /// These two switches have neither a summary nor a Description attribute, unlike most
        /// properties in this class; wctRedio and branRedio are the other properties without
        /// Description.
        /// </summary>
        public string memberpay_sms_verify { get; set; }
        public string mpay_sms_skip_verify { get; set; }

        /// <summary>
        /// 允许门店修改会员类型
        /// </summary>
        [Description("允许门店修改会员类型")]
        public string Enble_EditType { get; set; }

        /// <summary>
        /// 前台虚拟发卡默认会员类型
        /// </summary>
        [Description("前台虚拟发卡默认会员类型")]
        public string member_defaultsendty { get; set; }
        /// <summary>
        /// 会员消费发电子券
        /// </summary>
        [Description("会员消费发电子券")]
        public string member_ticket_send { get; set; }
        /// <summary>
        /// 允许发券面额大于可发券额
        /// </summary>
        [Description("允许发券面额大于可发券额")]
        public string member_ticket_send_a { get; set; }
        /// <summary>
        /// 品项大类或小类兑换积分比率
        /// </summary>
        [Description("品项大类或小类兑换积分比率")]
        public string pointExchangeRate { get; set; }

        /// <summary>
        /// 积分兑换规则开关(1:开启积分兑换规则,0:关闭积分兑换规则)
        /// </summary>
        [Description("积分兑换规则开关(1:开启积分兑换规则,0:关闭积分兑换规则)")]
        public string IsPointExchangeRate { get; set; }
        
        /// <summary>
        /// 关注即会员（微餐厅）
        /// </summary>
        [Description("关注即会员（微餐厅）")]
        public string attentionMember { get; set; }

        /// <summary>
        /// 启用充值红包
        /// </summary>
        [Description("启用充值红包")]
        public string start_recharge_red { get; set; }

        /// <summary>
        /// 红包充值结账方式
        /// </summary>
        [Description("红包充值结账方式")]
        public string redpag_balance_way { get; set; }
        /// <summary>
        /// 首次消费（充值）更新交易门店为发卡门店
        /// </summary>
        [Description("首次消费（充值）更新交易门店为发卡门店")]
        public string saleup_sendbranch { get; set; }

        /// <summary>
        /// 可用微餐厅积分阈值
        /// </summary>
        public string wctRedio { get; set; }
        /// <summary>
        /// 可用门店积分阈值
        /// </summary>
        public string branRedio { get; set; }

        /// <summary>
        /// 电子券消费可多选
        /// </summary>
        [Description("电子券消费可多选")]
        public string useMore_ticket { get; set; }

        /// <summary>
        /// 会员隐私信息显示 1781
        /// </summary>
        [Description("会员隐私信息显示")]
        public string show_privacy { get; set; }

        /// <summary>
        /// 会员隐私信息点击显示 1781
        /// </summary>
        [Description("会员隐私信息点击显示")]
        public string click_show_privacy { get; set; }


        /// <summary>
        /// 前台充值仅显示最新方案
        /// </summary>
        [Description("前台充值仅显示最新方案")]
        public string m_recharge_first_new { get; set; }

        /// <summary>
        /// 储值赠送金额使用条件
        /// </summary>
        [Description("储值赠送金额使用条件")]
        public int m_gift_amt_type { get; set; }
        /// <summary>
        /// 按储值卡付款金额
        /// </summary>
        [Description("按储值卡付款金额")]
        public decimal? m_gift_card_amt { get; set; }
        /// <summary>
        /// 按小票金额满
        /// </summary>
        [Description("按小票金额满")]
        public decimal? m_gift_sale_amt { get; set; }
        /// <summary>
        /// 储值赠送金额使用方式
        /// </summary>
        [Description("储值赠送金额使用方式")]
        public int m_gift_pay_type { get; set; }

        /// <summary>
        /// 按储值支付金额比例
        /// </summary>
        [Description("按储值支付金额比例")]
        public int m_gift_card_percent { get; set; }
        /// <summary>
        /// 按小票金额比例
        /// </summary>
        [Description("按小票金额比例")]
        public int m_gift_sale_percent { get; set; }
        #endregion Model

       
    }

    /// <summary>
    /// A pair of strings: a course code in No and its text in Sale. There is no constructor, so
    /// both start null.
    /// </summary>
    [Serializable]
    public class VipMemberSaleModel
    {
        #region "Attributes"

        /// <summary>
        /// 课程编号
        /// </summary>
        public virtual String No
        {
            get;
            set;
        }

        /// <summary>
        /// 教学
        /// </summary>
        public virtual String Sale
        {
            get;
            set;
        }

        #endregion
    }
    /// <summary>
    /// Links a member code to a course code and the saved class time; No carries the same
    /// course-code label as VipMemberSaleModel.No. SaleName is not virtual, unlike the other three
    /// properties.
    /// </summary>
    [Serializable]
    public class VipMemberSaleSetModel
    {
        #region "Attributes"

        /// <summary>
        /// 会员编号
        /// </summary>
        public virtual String MemberNo
        {
            get;
            set;
        }
        /// <summary>
        /// 课程编号
        /// </summary>
        public virtual String No
        {
            get;
            set;
        }

        /// <summary>
        /// 保存上课时间
        /// </summary>
        public virtual DateTime? SaleDate
        {
            get;
            set;
        }

        /// <summary>
        /// 课程
        /// </summary>
        public String SaleName { get; set; }

        #endregion
    }

    /// <summary>
    /// One point-change record: the member, the Type code, the order number, the point amount and
    /// money amount, the operator, the store and the upload flag. Only TypeName computes anything.
    /// </summary>
    [Serializable]
    public class VipPointLogModel : BaseViewModel
    {
        #region "Attributes"

        /// <summary>
        /// 会员流水号
        /// </summary>
        public virtual Int32 Flowid
        {
            // Flowid is a non-nullable int, so it reads 0 until set.
            get;
            set;
        }

        /// <summary>
        /// 会员编码
        /// </summary>
        public virtual String Memberno
        {
            get;
            set;
        }

        /// <summary>
        /// 交易类型（1售货积分2充值积分3抵购积分4兑换礼品5手工充积分6手工减积分7初始化8充值积分转储值）
        /// </summary>
        public virtual String Type
        {
            // Type holds the codes 1 to 8 listed in its summary, stored as text, and nothing here
            // checks the value.
            get;
            set;
        }

        /// <summary>
        /// 单号
        /// </summary>
        public virtual String Payno
        {
            get;
            set;
        }

        /// <summary>
        /// 积分
        /// </summary>
        public virtual Decimal? Point
        {
            // Point is a nullable decimal with no default, so a new record reads null here rather
            // than 0.
            get;
            set;
        }

        /// <summary>
        /// 备注 类型25交易变更说明、控制台操作说明
        /// </summary>
        public virtual String Memo
        {
            get;
            set;
        }

        /// <summary>
        /// 操作员
        /// </summary>
        public virtual String Operid
        {
            get;
            set;
        }

        /// <summary>
        /// 操作日期
        /// </summary>
        public virtual DateTime? Operdate
        {
            get;
            set;
        }

        /// <summary>
        /// 交易门店编码
        /// </summary>
        public virtual String Branchno
        {
            get;
            set;
        }

        /// <summary>
        /// 是否上传
        /// </summary>
        public virtual String Upflag
        {
            get;
            set;
        }

        /// <summary>
        /// 卡号
        /// </summary>
        public virtual String Cardno
        {
            get;
            set;
        }

        /// <summary>
        /// 发生金额
        /// </summary>
        public virtual Decimal? Amt
        {
            get;
            set;
        }

        /// <summary>
        /// 积分交易类型名称
        /// </summary>
        public virtual string TypeName
        {
            // TypeName has only a getter, so unlike the display properties of VipMemberCalcModel
            // it cannot be assigned at all.
            get
            {
                // Only codes "2", "4", "5", "6" and "8" have names; "1", "3", "7", null and any
                // other text all return 未知. Here code "2" is labeled 充值付款积分 and "8" 积分转储值, wording
                // that differs from the Type summary.
                switch (Type)
                {
                    case "2":
                        return "充值付款积分";
                    case "4":
                        return "兑换礼品";
                    case "5":
                        return "手工充积分";
                    case "6":
                        return "手工减积分";
                    case "8":
                        return "积分转储值";
                    default:
                        return "未知";
                }
            }
        }

        /// <summary>
        /// 交易门店name
        /// </summary>
        public virtual String BranchName { get; set; }

        #endregion
    }


    /// <summary>
    /// Describes one member type: its pricing, discount and point rules, its franchisee, and the
    /// child lists for counted dishes, dish-series points, deposits, usage and integral rules.
    /// </summary>
    [Serializable]
    public class VipMemberTypeModel : BaseViewModel
    {
        /// <summary>
        /// 无参默认构造
        /// </summary>
        public VipMemberTypeModel()
        {
            // Favourable "4" makes FavourableName read 无, and Attribute "N" makes AttributeName
            // read 充值卡, because only "1" means 优惠卡.
            this.Favourable = "4";
            // Discount starts at 100 and DayUsedNum at 0; both are nullable ints that the
            // constructor makes non-null.
            this.Discount = 100;
            this.DayUsedNum = 0;
            // Calctype starts at "1", which its summary lists as the ordinary rule, and Calcunit
            // and Cardbaseamount start at 0.
            this.Calctype = "1";
            this.Calcunit = 0;
            this.Cardbaseamount = 0;
            // Areaflag and Area both start at "0", so AreaflagName reads 不积分 on a new instance.
            this.Areaflag = "0";
            this.Attribute = "N";
            this.Levelpoint = 0;
            this.PointMinAmt = 0;
            this.PointExchange = 0;
            this.Defamt = 0;
            // Pointchange and Int_Calc start at 1, while Levelpoint, PointMinAmt, PointExchange
            // and Defamt start at 0.
            this.Pointchange = 1;
            this.Area = "0";
            this.Int_Calc = 1;
            // Pricekind starts at "1", which its summary lists as the retail price.
            this.Pricekind = "1";
            // All seven Count switches start as "N".
            this.Countallowance = "N";
            this.Countdouble = "N";
            this.Countfaviurable = "N";
            this.Countpointchange = "N";
            this.Countpresent = "N";
            this.Countpriceoff = "N";
            this.Countspecial = "N";
            // The five typed child lists get fresh empty List instances, so a new type can be
            // filled with Add without a null check. ListTypes, ListProject and
            // WCTPointDeductionList are not set here and stay null.
            this.ListCountDish = new List<MemberTypeCountDishModel>();
            this.ListDishSeriesCalc = new List<DishSeriesCalcModel>();
            this.ListTypeDeposit = new List<MemberTypeDepositModel>();
            this.ListTypeUse = new List<MemberTypeUseModel>();
            // MemberCalcModel takes its defaults from the VipMemberCalcModel constructor,
            // including its own Areaflag of "0". Nothing here copies TypeNo into its Typeno or
            // keeps the two Areaflag values in step.
            this.MemberCalcModel = new VipMemberCalcModel();
            this.ListTypeGI = new List<MemberTypeIntegralModel>();
            // FranchiseesNo "00" is non-blank, so both franchisee display strings start out
            // containing it.
            this.FranchiseesNo = "00";
            // IsGZ uses "0" while IsReturnCard, canContinueCharge and IsBackMoney use "N", so
            // these flags do not share one coding.
            this.IsGZ = "0";
            this.IsReturnCard = "N";
            this.canContinueCharge = "N";
            this.IsBackMoney = "N";
        }

        #region "Attributes"


        /// <summary>
        /// 会员类型编码
        /// </summary>
        public virtual String TypeNo
        {
            // TypeNo and TypeName have no default and stay null on a new instance.
            get;
            set;
        }

        /// <summary>
        /// 会员类型名称
        /// </summary>
        public virtual String TypeName
        {
            get;
            set;
        }

        /// <summary>
        /// 类型属性标志储值卡/优惠卡(N储值卡、1优惠卡)
        /// </summary>
        public virtual String Attribute
        {
            get;
            set;
        }

        /// <summary>
        /// 是否允许续充(Y是N否)
        /// </summary>
        public virtual String canContinueCharge
        {
            get;
            set;
        }

        /// <summary>
        /// 优惠类型(1会员价2固定折扣3方案折扣4无（为1或2时，启用下面的业务处理方式）)
        /// </summary>
        public virtual String Favourable
        {
            get;
            set;
        }

       
        /// <summary>
        /// 价格类型（1零售价2批发价3会员价）
        /// </summary>
        public virtual String Pricekind
        {
            get;
            set;
        }

        /// <summary>
        /// 统一折扣
        /// </summary>
        public virtual Int32? Discount
        {
            get;
            set;
        }

        /// <summary>
        /// 当日消费限额
        /// </summary>
        public virtual Int32? DayUsedNum
        {
            get;
            set;
        }

        /// <summary>
        /// 优惠方案
        /// </summary>
        public virtual String Projectno
        {
            get;
            set;
        }

        /// <summary>
        /// 统一积分系数
        /// </summary>
        public virtual String Ch_calc
        {
            get;
            set;
        }

        /// <summary>
        /// 计算规则类型：1普通2充值
        /// </summary>
        public virtual String Calctype
        {
            get;
            set;
        }

        /// <summary>
        /// 积分金额基准
        /// </summary>
        public virtual Int32? Calcunit
        {
            get;
            set;
        }

        /// <summary>
        /// 计算返现比率
        /// </summary>
        public virtual Int32? Backcashrate
        {
            get;
            set;
        }

        /// <summary>
        /// 积分卡基础金额
        /// </summary>
        public virtual Int32? Cardbaseamount
        {
            get;
            set;
        }

        /// <summary>
        /// 积分区间标志(0不积分 1按消费金额积分 2按付款方式积分 3按品项大类积分 4按消费次数积分 5按品项小类积分)
        /// </summary>
        public virtual String Areaflag
        {
            get;
            set;
        }

        /// <summary>
        /// 末次更新时间
        /// </summary>
        public virtual DateTime? Lastupdatetime
        {
            get;
            set;
        }

        /// <summary>
        /// 积分区间基准
        /// </summary>
        public virtual Decimal? Levelpoint
        {
            get;
            set;
        }

        /// <summary>
        /// 最低消费额可以积分
        /// </summary>
        public virtual Decimal? PointMinAmt
        {
            get;
            set;
        }

        /// <summary>
        /// 一个积分可兑换金额
        /// </summary>
        public virtual Decimal? PointExchange
        {
            get;
            set;
        }

        /// <summary>
        /// Defamt has no summary, and the constructor gives it 0.
        /// </summary>
        public virtual Decimal? Defamt { get; set; }

        /// <summary>
        /// 统一积分倍数
        /// </summary>
        public virtual Decimal? Pointchange
        {
            get;
            set;
        }

        /// <summary>
        /// 计算积分基数
        /// </summary>
        public virtual Int32? Int_Calc
        {
            get;
            set;
        }

        /// <summary>
        /// 统一为赠送送
        /// </summary>
        public virtual String Favourablesn
        {
            get;
            set;
        }

        /// <summary>
        /// 赠送价格类型
        /// </summary>
        public virtual String Pricekindsn
        {
            get;
            set;
        }

        /// <summary>
        /// 赠送折扣
        /// </summary>
        public virtual Int32? Discountsn
        {
            get;
            set;
        }

        /// <summary>
        /// 赠送优惠方案
        /// </summary>
        public virtual String Projectnosn
        {
            get;
            set;
        }

        /// <summary>
        /// 积分区间标志
        /// </summary>
        public virtual String Area
        {
            get;
            set;
        }

        /// <summary>
        /// 累计消费送赠品
        /// </summary>
        public virtual String Countpresent
        {
            get;
            set;
        }

        /// <summary>
        /// 累计消费兑换积分
        /// </summary>
        public virtual String Countpointchange
        {
            get;
            set;
        }

        /// <summary>
        /// 累计消费单项优惠
        /// </summary>
        public virtual String Countpriceoff
        {
            get;
            set;
        }

        /// <summary>
        /// 累计消费积分翻倍
        /// </summary>
        public virtual String Countdouble
        {
            get;
            set;
        }

        /// <summary>
        /// 累计消费特殊日翻倍
        /// </summary>
        public virtual String Countspecial
        {
            get;
            set;
        }

        /// <summary>
        /// 累计消费积分折扣
        /// </summary>
        public virtual String Countallowance
        {
            get;
            set;
        }

        /// <summary>
        /// 累计消费整单优惠
        /// </summary>
        public virtual String Countfaviurable
        {
            get;
            set;
        }

        /// <summary>
        /// 升级卡类型
        /// </summary>
        public virtual String Uptypeno
        {
            // Uptypeno is a free string with no default, and nothing here checks that it names
            // another type.
            get ; set;
        }

        /// <summary>
        /// 积分抵微信积分阈值
        /// </summary>
        public virtual String WCTpointChange { get; set; }

        /// <summary>
        /// 积分金额抵微信积分比
        /// </summary>
        public virtual String WCTchangeNum { get; set; }

        /// <summary>
        /// 加盟商编号
        /// </summary>
        public virtual String FranchiseesNo { get; set; }
        /// <summary>
        /// 加盟商名称
        /// </summary>
        public virtual String FranchiseesName { get; set; }

        /// <summary>
        /// Joins the code and the name as "code:name", skipping any part that is null, empty or
        /// whitespace. With FranchiseesNo "00" and FranchiseesName "A" it gives "00:A"; with only
        /// the name it gives "A"; with neither it gives an empty string.
        /// </summary>
        public string FranchiseesNoAndName
        {
            get
            {
                string val = "";
                if (!string.IsNullOrWhiteSpace(this.FranchiseesNo))
                {
                    val += this.FranchiseesNo;
                }
                if (!string.IsNullOrWhiteSpace(this.FranchiseesName))
                {
                    // val is non-blank here only when FranchiseesNo was appended, and that decides
                    // whether the colon is added.
                    if (!string.IsNullOrWhiteSpace(val))
                    {
                        val = val + ":" + this.FranchiseesName;
                    }
                    else
                    {
                        val += this.FranchiseesName;
                    }
                }
                return val;
            }
        }
        /// <summary>
        /// Uses the same parts in the other order, with the code in parentheses: "A(00)" for name
        /// "A" and code "00", and just "00" when the name is blank.
        /// </summary>
        public string FranchiseesNameAndNo
        {
            get
            {
                string val = "";
                if (!string.IsNullOrWhiteSpace(this.FranchiseesName))
                {
                    val += this.FranchiseesName;
                }
                if (!string.IsNullOrWhiteSpace(this.FranchiseesNo))
                {
                    if (!string.IsNullOrWhiteSpace(val))
                    {
                        // The code is wrapped in parentheses only when a name came before it.
                        val += String.Format("({0})", this.FranchiseesNo);
                    }
                    else
                    {
                        val += this.FranchiseesNo;
                    }
                }
                return val;
            }
        }
        /// <summary>
        /// 是否挂账
        /// </summary>
        public virtual String IsGZ { get; set; }

        /// <summary>
        /// 是否允许退圈存卡
        /// </summary>
        public virtual String IsReturnCard { get; set; }

        /// <summary>
        /// 退卡是否退余额
        /// </summary>
        public virtual String IsBackMoney { get; set; }

        /// <summary>
        /// 父级id
        /// </summary>
        public string ParentId { get; set; }
        #endregion

        /// <summary>
        /// 属性名称
        /// </summary>
        public string AttributeName {
            get
            {
                // The comparison is exact: only "1" gives 优惠卡, while "N", null, empty or any other
                // value gives 充值卡.
                if (this.Attribute=="1")
                {
                    return "优惠卡";
                }
                else 
                {
                    return "充值卡";
                }

            }
            
        }


        /// <summary>
        /// 优惠类型名称
        /// </summary>
        public string FavourableName
        {
            get
            {
                // Codes "1" to "3" have names; "4", null and anything else give 无.
                if (this.Favourable == "1")
                {
                    return "会员价";
                }
                else if (this.Favourable == "2")
                {
                    return "固定折扣";

                }
                else if (this.Favourable == "3")
                {
                    return "方案折扣";

                }
                else
                {
                    return "无";
                }

            }

        }
        
        /// <summary>
        /// 积分区间标志名称
        /// </summary>
        public virtual string AreaflagName
        {
            get
            {
                // Only codes "0" to "5" have labels here. Codes "6" to "8", which
                // VipMemberCalcModel.AreaFlagName names, and null all return 无, whereas that
                // property returns 不积分 for null.
                if (this.Areaflag == "0")
                {
                    return "不积分";
                }
                else if (this.Areaflag == "1")
                {
                    return "按消费金额";
                }
                else if (this.Areaflag == "2")
                {
                    return "按付款方式";

                }
                else if (this.Areaflag == "3")
                {
                    return "按品项大类";

                }
                else if (this.Areaflag == "4")
                {
                    return "按消费次数";

                }
                else if (this.Areaflag == "5")
                {
                    return "按品项小类";

                }
                else
                {
                    return "无";
                }
            }
        }

        /// <summary>
        /// ListTypes and ListProject are untyped IList properties with no default, so they are null
        /// until assigned, and their element types are not fixed here.
        /// </summary>
        public IList ListTypes
        {
            get;
            set;
        }

        /// <summary>
        /// The constructor also leaves WCTPointDeductionList null, unlike the typed lists below it.
        /// </summary>
        public IList<WCTPointDeductionSetting> WCTPointDeductionList { get; set; }
        public IList ListProject
        {
            get;
            set;
        }

        /// <summary>
        /// The constructor always sets this, but the setter accepts null, so code that reads it
        /// after it has been reassigned cannot assume a value.
        /// </summary>
        public VipMemberCalcModel MemberCalcModel
        {
            get;
            set;
        }

        public IList<MemberTypeCountDishModel> ListCountDish
        {
            get;
            set;
        }

        public IList<DishSeriesCalcModel> ListDishSeriesCalc
        {
            get;
            set;
        }

        public IList<MemberTypeUseModel> ListTypeUse
        {
            get;
            set;
        }

        public IList<MemberTypeDepositModel> ListTypeDeposit
        {
            get;
            set;
        }

        public IList<MemberTypeIntegralModel> ListTypeGI
        {
            get;
            set;
        }
    }
}
