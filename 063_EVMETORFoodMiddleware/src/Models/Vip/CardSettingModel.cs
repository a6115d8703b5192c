/*
 * Holds the card-management business settings: IC card reader setup (port, baud, model and
 * read/write passwords), recharge gift and gift-point rules, the point cap, birthday push time,
 * e-ticket reminders, recharge red packets and the operator list. The constructor gives every
 * property this class declares a default, so a new instance can be shown or saved without null
 * checks. Switches are strings, and many numeric settings (point cap, ratios, reminder counts,
 * validity) are strings too, so callers parse them before arithmetic. Each [Description] repeats
 * the Chinese caption in a form that reflection or TypeDescriptor can read. Many settings mirror
 * VipSettingModel, but several defaults differ.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using EVMETOR.Food.Middleware.Models.Sys;

namespace EVMETOR.Food.Middleware.Models.Vip
{
    /// <summary>
    /// 卡管理营业设置
    /// </summary>
    [Serializable]
    public class CardSettingModel : BaseViewModel
    {
        /// <summary>
        /// 设置实体
        /// </summary>
        public CardSettingModel()
        {
            // Switches are strings, not bools. Of the single-letter defaults below, only
            // AllowAlterIcCardPd gets "Y" and the rest get "N", so comparisons must match those
            // exact letters.
            auto_member_up = "N";
            vip_card_type = "";
            vip_ic_machine = "";
            vip_ic_model = "";
            // The reader connection defaults to port name COM3 at 9600 baud. The baud is the one
            // reader field stored as an int, and neither value is checked against real hardware
            // when set.
            vip_ic_port = "COM3";
            vip_ic_baud = 9600;
            // The three reader passwords start with the same string but are separate properties,
            // so changing one leaves the others as they were.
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
            // defpay is a payment-mode code string starting at "00", not a switch.
            defpay = "00";
            deposit_present_mode = 0;
            send_check_pwd = "N";
            // The operator list is created empty so callers can add to it or iterate it without a
            // null check. A caller or deserializer can still replace it with null.
            ListOperator = new List<OperatorModel>();
            // person_amountmode starts at 1, while deposit_present_mode and giftIntegralMode start
            // at 0. All three are ints, so a value outside the documented 0/1 is accepted without
            // complaint.
            person_amountmode = 1;

            vip_is_max_point = "N";
            // The point cap is kept as the string "5000" next to its "N" switch, so callers must
            // parse it before any numeric comparison.
            vip_max_point = "5000";
            // DataBaseName starts empty here, whereas VipSettingModel starts it with a fixed
            // non-empty name.
            DataBaseName = "";
            // Timer is a time of day held as an hh:mm:ss string, not a TimeSpan, so its format is
            // not checked when it is set.
            Timer = "10:00:00";

            rechargeGiftIntegral = "N";
            giftIntegralMode = 0;
            AllowAlterIcCardPd = "Y";
            start_recharge_red = "N";
            // m_custom_present starts at "1", not the "N" that VipSettingModel uses for the same
            // setting, so the two models do not share one default for it.
            m_custom_present = "1";
            m_float_recharge = "N";
            // The float ratio, minimum recharge amount and present ratio all start as the string
            // "0" and need parsing before any arithmetic.
            m_float_ratio = "0";
            m_min_rechargeAmount = "0";
            m_present_ratio = "0";
            redpag_balance_way = "0";
            // wctRedio starts at "Y" and branRedio at "N"; VipSettingModel starts both at "N".
            wctRedio = "Y";
            branRedio = "N";

            ticketRemind = "N";
            // The reminder cycle and frequency both start at "3" as strings, while the
            // ticketRemind switch itself stays "N".
            eTicketRemindCycle = "3";
            eTicketRemindFre = "3";
            saleup_sendbranch = "N";
            // The default card validity is the string "360", and member_print_tel starts at "N".
            limitTime = "360";
            member_print_tel = "N";
        }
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
        /// 按积分自动升级
        /// </summary>
        [Description("按积分自动升级")]
        public string auto_member_up { get; set; }
        /// <summary>
        /// 卡类型1(充值卡类型)
        /// </summary>
        [Description("卡类型1(充值卡类型)")]
        public string vip_card_type { get; set; }
        /// <summary>
        /// 读卡器接口
        /// </summary>
        [Description("读卡器接口")]
        public string vip_ic_port { get; set; }
        /// <summary>
        /// IC卡读写器
        /// </summary>
        [Description("IC卡读写器")]
        public string vip_ic_machine { get; set; }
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
        /// 卡类型2(优惠卡类型)
        /// </summary>
        [Description("卡类型2(优惠卡类型)")]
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
        /// 充值赠送积分模式(1按比例,0按金)
        /// </summary>
        [Description("充值赠送积分模式(1按比例,0按金")]
        public int giftIntegralMode { get; set; }

        /// <summary>
        /// 启会用员卡密码检测
        /// </summary>
        [Description("启会用员卡密码检测")]
        public string send_check_pwd { get; set; }

        /// <summary>
        /// 会员充值赠送模式
        /// </summary>
        [Description("会员充值赠送模式")]
        public int person_amountmode { get; set; }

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
        /// The operator list carries no [Description], so it has no caption for reflection; the
        /// constructor gives it an empty list.
        /// </summary>
        public List<OperatorModel> ListOperator { get; set; }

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
        /// 首次消费(充值)更新交易门店为发卡门店
        /// </summary>
        [Description("首次消费(充值)更新交易门店为发卡门店")]
        public string saleup_sendbranch { get; set; }
        /// <summary>
        /// wctRedio and branRedio have no summary and no [Description], so neither exposes a
        /// caption.
        /// </summary>
        public string wctRedio { get; set; }
        public string branRedio { get; set; }
        /// <summary>
        /// 会员发卡默认有效期
        /// </summary>
        [Description("会员发卡默认有效期")]
        public string limitTime { get; set; }
        /// <summary>
        /// 会员小票打印会员手机号
        /// </summary>
        [Description("会员小票打印会员手机号")]
        public string member_print_tel { get; set; }
    }
}
