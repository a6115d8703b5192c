namespace Evmetor.Client.WinApps.POS.SmartPos.Properties
{
    /// <summary>
    /// 强类型资源类：界面图片（资源文件里是空白占位图）
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        /// <summary>
        /// 资源管理器
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("Evmetor.Client.WinApps.POS.SmartPos.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// 区域
        /// </summary>
        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>
        /// 图片 HandWrite（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap HandWrite
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("HandWrite", resourceCulture); }
        }

        /// <summary>
        /// 图片 Restore（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap Restore
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Restore", resourceCulture); }
        }

        /// <summary>
        /// 图片 arrowBack（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap arrowBack
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("arrowBack", resourceCulture); }
        }

        /// <summary>
        /// 图片 arrow_back_white（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap arrow_back_white
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("arrow_back_white", resourceCulture); }
        }

        /// <summary>
        /// 图片 arrow_s0_down（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap arrow_s0_down
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("arrow_s0_down", resourceCulture); }
        }

        /// <summary>
        /// 图片 arrow_s0_up（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap arrow_s0_up
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("arrow_s0_up", resourceCulture); }
        }

        /// <summary>
        /// 图片 background（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap background
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("background", resourceCulture); }
        }

        /// <summary>
        /// 图片 barcode2（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap barcode2
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("barcode2", resourceCulture); }
        }

        /// <summary>
        /// 图片 bespoke（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap bespoke
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("bespoke", resourceCulture); }
        }

        /// <summary>
        /// 图片 cloud_beifen（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap cloud_beifen
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("cloud_beifen", resourceCulture); }
        }

        /// <summary>
        /// 图片 corn_checked1（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap corn_checked1
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("corn_checked1", resourceCulture); }
        }

        /// <summary>
        /// 图片 corn_checked4（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap corn_checked4
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("corn_checked4", resourceCulture); }
        }

        /// <summary>
        /// 图片 hline（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap hline
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("hline", resourceCulture); }
        }

        /// <summary>
        /// 图片 hongYQ（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap hongYQ
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("hongYQ", resourceCulture); }
        }

        /// <summary>
        /// 图片 huiYQ（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap huiYQ
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("huiYQ", resourceCulture); }
        }

        /// <summary>
        /// 图片 ico_edit（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap ico_edit
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ico_edit", resourceCulture); }
        }

        /// <summary>
        /// 图片 keyboardn（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap keyboardn
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("keyboardn", resourceCulture); }
        }

        /// <summary>
        /// 图片 logo_top（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap logo_top
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("logo_top", resourceCulture); }
        }

        /// <summary>
        /// 图片 member_add（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap member_add
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("member_add", resourceCulture); }
        }

        /// <summary>
        /// 图片 menu_member（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap menu_member
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("menu_member", resourceCulture); }
        }

        /// <summary>
        /// 图片 menu_member_select（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap menu_member_select
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("menu_member_select", resourceCulture); }
        }

        /// <summary>
        /// 图片 menu_more（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap menu_more
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("menu_more", resourceCulture); }
        }

        /// <summary>
        /// 图片 menu_more_select（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap menu_more_select
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("menu_more_select", resourceCulture); }
        }

        /// <summary>
        /// 图片 menu_report（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap menu_report
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("menu_report", resourceCulture); }
        }

        /// <summary>
        /// 图片 menu_report_select（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap menu_report_select
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("menu_report_select", resourceCulture); }
        }

        /// <summary>
        /// 图片 menu_saleDefault（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap menu_saleDefault
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("menu_saleDefault", resourceCulture); }
        }

        /// <summary>
        /// 图片 menu_saleDefault_select（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap menu_saleDefault_select
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("menu_saleDefault_select", resourceCulture); }
        }

        /// <summary>
        /// 图片 menu_saleDesk（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap menu_saleDesk
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("menu_saleDesk", resourceCulture); }
        }

        /// <summary>
        /// 图片 menu_saleDesk_select（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap menu_saleDesk_select
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("menu_saleDesk_select", resourceCulture); }
        }

        /// <summary>
        /// 图片 menu_saleOrder（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap menu_saleOrder
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("menu_saleOrder", resourceCulture); }
        }

        /// <summary>
        /// 图片 menu_saleOrder_select（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap menu_saleOrder_select
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("menu_saleOrder_select", resourceCulture); }
        }

        /// <summary>
        /// 图片 menu_sellOff（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap menu_sellOff
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("menu_sellOff", resourceCulture); }
        }

        /// <summary>
        /// 图片 menu_sellOff_select（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap menu_sellOff_select
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("menu_sellOff_select", resourceCulture); }
        }

        /// <summary>
        /// 图片 menu_setting（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap menu_setting
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("menu_setting", resourceCulture); }
        }

        /// <summary>
        /// 图片 menu_setting_select（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap menu_setting_select
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("menu_setting_select", resourceCulture); }
        }

        /// <summary>
        /// 图片 menu_trade（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap menu_trade
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("menu_trade", resourceCulture); }
        }

        /// <summary>
        /// 图片 menu_trade_select（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap menu_trade_select
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("menu_trade_select", resourceCulture); }
        }

        /// <summary>
        /// 图片 menu_transferShift（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap menu_transferShift
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("menu_transferShift", resourceCulture); }
        }

        /// <summary>
        /// 图片 menu_transferShift_select（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap menu_transferShift_select
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("menu_transferShift_select", resourceCulture); }
        }

        /// <summary>
        /// 图片 more_log（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap more_log
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("more_log", resourceCulture); }
        }

        /// <summary>
        /// 图片 more_storage（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap more_storage
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("more_storage", resourceCulture); }
        }

        /// <summary>
        /// 图片 nav_backstage（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap nav_backstage
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("nav_backstage", resourceCulture); }
        }

        /// <summary>
        /// 图片 outsale（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap outsale
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("outsale", resourceCulture); }
        }

        /// <summary>
        /// 图片 pay_alipay（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap pay_alipay
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("pay_alipay", resourceCulture); }
        }

        /// <summary>
        /// 图片 pay_bank（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap pay_bank
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("pay_bank", resourceCulture); }
        }

        /// <summary>
        /// 图片 pay_cash（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap pay_cash
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("pay_cash", resourceCulture); }
        }

        /// <summary>
        /// 图片 pay_custom（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap pay_custom
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("pay_custom", resourceCulture); }
        }

        /// <summary>
        /// 图片 pay_evmetor（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap pay_evmetor
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("pay_evmetor", resourceCulture); }
        }

        /// <summary>
        /// 图片 pay_jianghanglong（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap pay_jianghanglong
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("pay_jianghanglong", resourceCulture); }
        }

        /// <summary>
        /// 图片 pay_score（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap pay_score
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("pay_score", resourceCulture); }
        }

        /// <summary>
        /// 图片 pay_sixunpay（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap pay_sixunpay
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("pay_sixunpay", resourceCulture); }
        }

        /// <summary>
        /// 图片 pay_storeCard（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap pay_storeCard
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("pay_storeCard", resourceCulture); }
        }

        /// <summary>
        /// 图片 pay_weixin（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap pay_weixin
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("pay_weixin", resourceCulture); }
        }

        /// <summary>
        /// 图片 pay_wxpay（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap pay_wxpay
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("pay_wxpay", resourceCulture); }
        }

        /// <summary>
        /// 图片 pay_yizhifu（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap pay_yizhifu
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("pay_yizhifu", resourceCulture); }
        }

        /// <summary>
        /// 图片 pay_zhongxinzhifu（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap pay_zhongxinzhifu
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("pay_zhongxinzhifu", resourceCulture); }
        }

        /// <summary>
        /// 图片 pay_zifubao（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap pay_zifubao
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("pay_zifubao", resourceCulture); }
        }

        /// <summary>
        /// 图片 set_doubleScreen（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap set_doubleScreen
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("set_doubleScreen", resourceCulture); }
        }

        /// <summary>
        /// 图片 set_cashBox（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap set_cashBox
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("set_cashBox", resourceCulture); }
        }

        /// <summary>
        /// 图片 set_scalePrice（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap set_scalePrice
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("set_scalePrice", resourceCulture); }
        }

        /// <summary>
        /// 图片 set_ticketPrint（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap set_ticketPrint
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("set_ticketPrint", resourceCulture); }
        }

        /// <summary>
        /// 图片 set_appdown（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap set_appdown
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("set_appdown", resourceCulture); }
        }

        /// <summary>
        /// 图片 set_keyboard（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap set_keyboard
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("set_keyboard", resourceCulture); }
        }

        /// <summary>
        /// 图片 set_scaleBar（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap set_scaleBar
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("set_scaleBar", resourceCulture); }
        }

        /// <summary>
        /// 图片 set_labelPrint（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap set_labelPrint
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("set_labelPrint", resourceCulture); }
        }

        /// <summary>
        /// 图片 set_cookPrint（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap set_cookPrint
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("set_cookPrint", resourceCulture); }
        }

        /// <summary>
        /// 图片 set_pos（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap set_pos
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("set_pos", resourceCulture); }
        }

        /// <summary>
        /// 图片 set_Other（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap set_Other
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("set_Other", resourceCulture); }
        }

        /// <summary>
        /// 图片 set_cardReader（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap set_cardReader
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("set_cardReader", resourceCulture); }
        }

        /// <summary>
        /// 图片 spchar12（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap spchar12
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("spchar12", resourceCulture); }
        }

        /// <summary>
        /// 图片 start_logo（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap start_logo
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("start_logo", resourceCulture); }
        }

        /// <summary>
        /// 图片 sxunlogo（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap sxunlogo
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("sxunlogo", resourceCulture); }
        }

        /// <summary>
        /// 图片 time（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap time
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("time", resourceCulture); }
        }

        /// <summary>
        /// 图片 waiting（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap waiting
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("waiting", resourceCulture); }
        }

        /// <summary>
        /// 图片 上下传（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap 上下传
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("上下传", resourceCulture); }
        }

        /// <summary>
        /// 图片 锁屏（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap 锁屏
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("锁屏", resourceCulture); }
        }

        /// <summary>
        /// 图片 钱箱（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap 钱箱
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("钱箱", resourceCulture); }
        }

        /// <summary>
        /// 图片 键盘（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap 键盘
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("键盘", resourceCulture); }
        }

        /// <summary>
        /// 图片 切换模式（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap 切换模式
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("切换模式", resourceCulture); }
        }

        /// <summary>
        /// 图片 计价秤（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap 计价秤
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("计价秤", resourceCulture); }
        }

        /// <summary>
        /// 图片 最小化（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap 最小化
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("最小化", resourceCulture); }
        }

        /// <summary>
        /// 图片 最大化（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap 最大化
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("最大化", resourceCulture); }
        }

        /// <summary>
        /// 图片 关闭（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap 关闭
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("关闭", resourceCulture); }
        }

        /// <summary>
        /// 图片 信号强（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap 信号强
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("信号强", resourceCulture); }
        }

        /// <summary>
        /// 图片 问题（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap 问题
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("问题", resourceCulture); }
        }

        /// <summary>
        /// 图片 绑定账号（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap 绑定账号
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("绑定账号", resourceCulture); }
        }

        /// <summary>
        /// 图片 修改密码（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap 修改密码
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("修改密码", resourceCulture); }
        }

        /// <summary>
        /// 图片 续费（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap 续费
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("续费", resourceCulture); }
        }

        /// <summary>
        /// 图片 pay_reward（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap pay_reward
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("pay_reward", resourceCulture); }
        }

        /// <summary>
        /// 图片 pay_discount（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap pay_discount
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("pay_discount", resourceCulture); }
        }

        /// <summary>
        /// 图片 pay_member（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap pay_member
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("pay_member", resourceCulture); }
        }

        /// <summary>
        /// 图片 pay_package（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap pay_package
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("pay_package", resourceCulture); }
        }

        /// <summary>
        /// 图片 promotionpay（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap promotionpay
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("promotionpay", resourceCulture); }
        }

        /// <summary>
        /// 图片 pay_bill（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap pay_bill
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("pay_bill", resourceCulture); }
        }
    }
}
