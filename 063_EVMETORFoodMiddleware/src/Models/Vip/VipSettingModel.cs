/*
 * Holds the member business settings: IC card reader setup, recharge and gift rules, payment and
 * discount behaviour, printing, SMS and privacy switches, the point cap and exchange rule,
 * e-ticket options, and the operator and ticket lists. The constructor gives defaults to most
 * properties, so a new instance describes a baseline configuration. It leaves eTicketRemindFre,
 * eTicketRemindCycle, vip_ic_remark, CouponMemberCount, RechargeMemberCount, ListTicket and isWCT3
 * at null or 0. Each [Description] gives a caption that reflection or TypeDescriptor can read. The
 * model overlaps CardSettingModel but is a separate type with some different defaults.
 */
using System.Collections.Generic;
using System.ComponentModel;
using EVMETOR.Food.Middleware.Models.Sys;
namespace EVMETOR.Food.Middleware.Models.Vip
{
    /// <summary>
    /// 会员设置
    /// </summary>
    public class VipSettingModel : BaseViewModel
    {
        /// <summary>
        /// 设置实体
        /// </summary>
        public VipSettingModel()
        {
            // Of the single-letter defaults set here, only AllowAlterIcCardPd gets "Y" and every
            // other one gets "N", so code must compare against those exact letters.
            deposit_inputmemno = "N";
            auto_member_up = "N";
            vip_card_type = "";
            vip_ic_machine = "";
            vip_ic_model = "";
            // The reader connection defaults to port name COM3 at 9600 baud. The port is a string
            // and the baud an int, and neither is checked against real hardware on assignment.
            vip_ic_port = "COM3";
            vip_ic_baud = 9600;
            // The three reader passwords start with the same string but are separate properties,
            // so changing one leaves the others untouched.
            vip_ic_password = "FFFFFF";
            Z7vip_ic_password = "FFFFFF";
            xy_vip_ic_password = "FFFFFF";
            input_memberno = "N";
            deposit_return = "N";
            vip_card_type2 = "";
            input_memberno2 = "N";
            vippass_update = "N";
            send_out_card = "N";
            vip_verification = "N";
            // defpay is a payment-mode code string starting at "00". deposit_present_mode is an
            // int, so values beyond the documented 0 and 1 are accepted.
            defpay = "00";
            deposit_present_mode = 0;
            send_check_pwd = "N";
            // ListOperator is created empty so it can be filled without a null check; ListTicket
            // gets no such list and stays null.
            ListOperator = new List<OperatorModel>();
            member_print = "N";
            m_deposit_negative = "N";
            m_card_paydiscount = "N";
            m_hang_paydiscount = "N";
            // The maximum recharge amount starts at 0 as a decimal, unlike the point cap, which is
            // kept as a string.
            m_max_deposit = 0;
            discount_view = "N";
            // deposit_pay_all and deposit_pay_YEall are independent switches, so both can be "Y"
            // at once; the model does not reconcile them.
            deposit_pay_all = "N";
            deposit_pay_YEall = "N";
            uptype_point = "N";
            m_depositpay_message = "N";
            m_allow_zero = "N";
            // local_member_select and local_member_hung are separate switches for local members
            // and hang customers, so turning on one leaves the other as set.
            local_member_select = "N";
            local_member_hung = "N";
            // The recharge print count is an int starting at one copy; nothing here stops 0 or a
            // negative value from being assigned.
            deposit_print_time = 1;
            m_birthawoke = "N";
            // handtel_cant_repeat only stores the switch; this class performs no duplicate-phone
            // check of its own.
            handtel_cant_repeat = "N";
            m_qt_unlook = "N";
            // m_fetch_base, m_back_base, m_bk_limitzero and m_pay_part are independent switches,
            // each starting at "N".
            m_fetch_base = "N";
            m_back_base = "N";
            m_bk_limitzero = "N";
            m_pay_part = "N";

            vip_is_max_point = "N";
            // The point cap is the string "5000" alongside vip_is_max_point "N", so it must be
            // parsed before any numeric comparison.
            vip_max_point = "5000";
            IsBackPay = "N";

            member_right_query = "N";
            member_noCopy = "N";

            // memberpay_sms_verify and mpay_sms_skip_verify both start at "N". They have no
            // summary or [Description], so they expose no caption.
            memberpay_sms_verify = "N";
            mpay_sms_skip_verify = "N";
            member_ticket_send = "N";
            member_ticket_send_a = "N";

            // DataBaseName starts with a fixed non-empty name here, while CardSettingModel starts
            // it empty. Timer is an hh:mm:ss string, so its format is not checked on assignment.
            DataBaseName = "isshsk9";
            Timer = "10:00:00";

            attentionMember = "N";
            rechargeGiftIntegral = "N";
            giftIntegralMode = 0;
            AllowAlterIcCardPd = "Y";
            start_recharge_red = "N";
            // m_custom_present starts at "N" here but at "1" in CardSettingModel. The ratio and
            // minimum-amount settings below are "0" strings that need parsing before arithmetic.
            m_custom_present = "N";
            m_float_recharge = "N";
            m_float_ratio = "0";
            m_min_rechargeAmount = "0";
            m_present_ratio = "0";
            redpag_balance_way = "0";
            // wctRedio starts at "N" here, whereas CardSettingModel starts it at "Y"; isWCT3 gets
            // no default and stays null.
            wctRedio = "N";
            branRedio = "N";
            // ticketRemind is set, but eTicketRemindCycle and eTicketRemindFre are not, so they
            // stay null. In CardSettingModel both start at "3".
            ticketRemind = "N";
            saleup_sendbranch = "N";
            Enble_EditType = "N";
            // member_defaultsendty starts as an empty string and holds no type code until it is
            // set.
            member_defaultsendty = "";
            useMore_ticket = "N";
            // PointExchangeType is a code string, not a switch, and starts at "E1".
            PointExchangeType = "E1";
            // limitTime is the string "360". show_privacy and click_show_privacy are separate
            // switches, both starting at "N".
            limitTime = "360";
            show_privacy = "N";
            click_show_privacy = "N";
            member_print_tel = "N";
            m_recharge_first_new = "N";
            // The gift-amount and gift-pay type codes start at 0 as ints; this class defines no
            // meaning for each code.
            m_gift_amt_type = 0;
            m_gift_pay_type = 0;
            // m_gift_sale_amt and m_gift_card_amt are nullable decimals set to 0, so a new
            // instance reads 0 rather than null; null appears only if assigned later.
            m_gift_sale_amt = 0;
            m_gift_card_amt = 0;
            // Both percent settings are ints, so a fractional share such as 12.5 cannot be stored;
            // both start at 0.
            m_gift_card_percent = 0;
            m_gift_sale_percent = 0;
        }
        /// <summary>
        /// // 积分付款计算规则
        /// </summary>
        [Description("积分付款计算规则")]
        public string PointExchangeType { get; set; }

        /// <summary>
        /// 电子券提醒频次
        /// </summary>
        public string eTicketRemindFre { get; set; }
        /// <summary>
        /// 电子券提醒天数
        /// </summary>
        public string eTicketRemindCycle { get; set; }
        /// <summary>
        /// 启用会员电子券到期提醒
        /// </summary>
        public string ticketRemind { get; set; }
        /// <summary>
        /// 充值赠送百分比
        /// </summary>
        public string m_present_ratio { get; set; }
        /// <summary>
        /// 充值赠送最低充值金额
        /// </summary>
        public string m_min_rechargeAmount { get; set; }
        /// <summary>
        /// 充值赠送浮动比例
        /// </summary>
        public string m_float_ratio { get; set; }
        /// <summary>
        /// 是否启用浮动比例充值
        /// </summary>
        public string m_float_recharge { get; set; }
        /// <summary>
        /// 允许充值时会员手动修改赠送金额
        /// </summary>
        public string m_custom_present { get; set; }
        /// <summary>
        /// 充值时手工录入卡号
        /// </summary>
        [Description("充值时手工录入卡号")]
        public string deposit_inputmemno { get; set; }
        /// <summary>
        /// 按积分自动升级
        /// </summary>
        [Description("按积分自动升级")]
        public string auto_member_up { get; set; }
        /// <summary>
        /// 卡类型1
        /// </summary>
        [Description("卡类型1")]
        public string vip_card_type { get; set; }
        /// <summary>
        /// IC卡读写器
        /// </summary>
        [Description("IC卡读写器")]
        public string vip_ic_machine { get; set; }
        /// <summary>
        /// 读卡器接口
        /// </summary>
        [Description("读卡器接口")]
        public string vip_ic_port { get; set; }
        /// <summary>
        /// IC卡类型
        /// </summary>
        [Description("IC卡类型")]
        public string vip_ic_model { get; set; }
        /// <summary>
        /// IC卡波特率
        /// </summary>
        [Description("IC卡波特率")]
        public int vip_ic_baud { get; set; }
        /// <summary>
        /// IC卡读写密码
        /// </summary>
        [Description("IC卡读写密码")]
        public string vip_ic_password { get; set; }
        /// <summary>
        /// 思迅商锐线一卡通IC卡读写密码
        /// </summary>
        [Description("思迅商锐线一卡通IC卡读写密码")]
        public string Z7vip_ic_password { get; set; }
        /// <summary>
        /// 小象IC卡读写密码
        /// </summary>
        [Description("小象IC卡读写密码")]
        public string xy_vip_ic_password { get; set; }
        /// <summary>
        /// 手动输入会员卡号
        /// </summary>
        [Description("手动输入会员卡号")]
        public string input_memberno { get; set; }
        /// <summary>
        /// 启用充值赠送
        /// </summary>
        [Description("启用充值赠送")]
        public string deposit_return { get; set; }
        /// <summary>
        /// 启用充值赠送积分
        /// </summary>
        [Description("启用充值赠送积分")]
        public string rechargeGiftIntegral { get; set; }
        /// <summary>
        /// 充值赠送积分模式(1按比例,0按金)
        /// </summary>
        [Description("充值赠送积分模式(1按比例,0按金")]
        public int giftIntegralMode { get; set; }
        /// <summary>
        /// 卡类型2
        /// </summary>
        [Description("卡类型2")]
        public string vip_card_type2 { get; set; }
        /// <summary>
        /// 手动输入会员卡号
        /// </summary>
        [Description("手动输入会员卡号")]
        public string input_memberno2 { get; set; }
        /// <summary>
        /// IC卡密码已经修改
        /// </summary>
        [Description("IC卡密码已经修改")]
        public string vippass_update { get; set; }
        /// <summary>
        /// 制卡时发卡
        /// </summary>
        [Description("制卡时发卡")]
        public string send_out_card { get; set; }
        /// <summary>
        /// 交易核验会员身份
        /// </summary>
        [Description("交易核验会员身份")]
        public string vip_verification { get; set; }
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
        /// 默认付款方式
        /// </summary>
        [Description("默认付款方式")]
        public string defpay { get; set; }
        /// <summary>
        /// 会员充值赠送模式(1按比例,0按金)
        /// </summary>
        [Description("会员充值赠送模式(1按比例,0按金")]
        public int deposit_present_mode { get; set; }

        /// <summary>
        /// 启会用员卡密码检测
        /// </summary>
        [Description("启会用员卡密码检测")]
        public string send_check_pwd { get; set; }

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
        /// 挂帐卡会员付款时自动折扣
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
        /// 充值卡付款需余额全单满付
        /// </summary>
        [Description("充值卡付款需余额全单满付")]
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
        /// 会员生日提醒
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
        /// IC卡备注
        /// </summary>
        public string vip_ic_remark { get; set; }
        /// <summary>
        /// The operator list is created empty by the constructor and carries no [Description].
        /// </summary>
        public List<OperatorModel> ListOperator { get; set; }
        /// <summary>
        /// 电子券消费可多选
        /// </summary>
        [Description("电子券消费可多选")]
        public string useMore_ticket { get; set; }

        /// <summary>
        /// CouponMemberCount and RechargeMemberCount are ints that the constructor leaves at 0, and
        /// they carry no caption.
        /// </summary>
        public int CouponMemberCount { get; set; }
        public int RechargeMemberCount { get; set; }

        /// <summary>
        /// 是否开启会员积分上限
        /// </summary>
        [Description("是否开启会员积分上限")]
        public string vip_is_max_point { get; set; }

        /// <summary>
        /// 前台会员消费积分上限
        /// </summary>
        [Description("前台会员消费积分上限")]
        public string vip_max_point { get; set; }

        /// <summary>
        /// 退单/反结账时提醒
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

        public string memberpay_sms_verify { get; set; }

        public string mpay_sms_skip_verify { get; set; }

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
        /// ListTicket holds MemberSaleTicketSetModel entries. The constructor does not create it,
        /// so it is null on a new instance and needs a null check before iterating.
        /// </summary>
        public System.Collections.Generic.List<MemberSaleTicketSetModel> ListTicket { get; set; }

        /// <summary>
        /// 数据库名称
        /// </summary>
        [Description("数据库名称")]
        public string DataBaseName { get; set; }

        /// <summary>
        /// 会员生日微信推送时间
        /// </summary>
        [Description("会员生日微信推送时间")]
        public string Timer { get; set; }

        /// <summary>
        /// 关注即会员（微餐厅）
        /// </summary>
        [Description("关注即会员（微餐厅）")]
        public string attentionMember { get; set; }

        /// <summary>
        /// 允许修改初始化出厂密码
        /// </summary>
        [Description("允许修改初始化出厂密码")]
        public string AllowAlterIcCardPd { get; set; }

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
        /// wctRedio and branRedio have no caption, and the constructor starts both at "N".
        /// </summary>
        public string wctRedio { get; set; }
        public string branRedio { get; set; }
        /// <summary>
        /// isWCT3 has no caption and no default, so it is null on a new instance.
        /// </summary>
        public string isWCT3 { get; set; }

        /// <summary>
        /// 会员发卡默认有效期
        /// </summary>
        [Description("会员发卡默认有效期")]
        public string limitTime { get; set; }
        /// <summary>
        /// 会员隐私信息显示
        /// </summary>
        [Description("会员隐私信息显示")]
        public string show_privacy { get; set; }

        /// <summary>
        /// 会员小票打印会员手机号
        /// </summary>
        [Description("会员小票打印会员手机号")]
        public string member_print_tel { get; set; }

        /// <summary>
        /// 会员隐私信息点击显示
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
    }
}
