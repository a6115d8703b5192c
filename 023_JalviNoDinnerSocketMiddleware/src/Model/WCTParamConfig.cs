using System.ComponentModel;

namespace JalviNo.Dinner.SocketMiddleware.Model
{
    /// <summary>
    /// Online ordering settings for one shop. Every property has a Description attribute with the
    /// same text as its summary, so any code that reads settings by description depends on these
    /// strings staying unchanged. Several flags have names that read the opposite way from their
    /// description, for example the DisplayRemark description says hide remark and NotCanRegMember
    /// says can register. Keep each name and its description as they are rather than renaming one
    /// to match the other.
    /// </summary>
    public class WCTParamConfig
    {
        /// <summary>
        /// The attribute sits above the XML summary here, unlike the rest of the class. The
        /// compiler still applies it to the property, but the doc comment is then not attached to
        /// the member.
        /// </summary>
        [Description("是否强制关注")]
        /// <summary>
        /// 是否强制关注
        /// </summary>
        public bool IsForcedAttention { get; set; }
        /// <summary>
        /// 餐位费
        /// </summary>
        [Description("餐位费")]
        public decimal waterfree { get; set; }
        /// <summary>
        /// 是否允许微信支付
        /// </summary>
        [Description("是否允许微信支付")]
        public bool IsCanWxPay { get; set; }
        /// <summary>
        /// 是否允许会员支付
        /// </summary>
        [Description("是否允许会员支付")]
        public bool IsCanMemberPay { get; set; }
        /// <summary>
        /// 会员充值是否显示输入金额框
        /// </summary>
        [Description("会员充值是否显示输入金额框")]
        public bool IsShowInput { get; set; }
        /// <summary>
        /// 线上是否只支付
        /// </summary>
        [Description("线上是否只支付")]
        public bool IsOnlyPay { get; set; }
        /// <summary>
        /// 默认支付方式
        /// </summary>
        [Description("默认支付方式")]
        public string DefaultPayWay { get; set; }
        /// <summary>
        /// 点菜界面是否显示优惠菜
        /// </summary>
        [Description("点菜界面是否显示优惠菜")]
        public bool IsShowFav { get; set; }
        /// <summary>
        /// 点菜界面是否显示推荐菜
        /// </summary>
        [Description("点菜界面是否显示推荐菜")]
        public bool IsShowRec { get; set; }
        /// <summary>
        /// 点菜界面是否菜品单位
        /// </summary>
        [Description("点菜界面是否菜品单位")]
        public bool IsShowUnit { get; set; }
        /// <summary>
        /// 多人点餐缓存自动清除间隔（分）
        /// </summary>
        [Description("多人点餐缓存自动清除间隔（分）")]
        public int WebSocktCacheTime { get; set; }
        /// <summary>
        /// 只有扫码结算的时候才显示总额
        /// </summary>
        [Description("只有扫码结算的时候才显示总额")]
        public bool IsShowTotalAmt { get; set; }
        /// <summary>
        /// 服务员认领桌台有效期（小时）
        /// </summary>
        [Description("服务员认领桌台有效期（小时）")]
        public decimal EmpBindTableCacheTime { get; set; }
        /// <summary>
        /// UI版本
        /// </summary>
        [Description("UI版本")]
        public string UIVersion { get; set; }
        /// <summary>
        /// 显示大类小类
        /// </summary>
        [Description("显示大类小类")]
        public string ShowItemType { get; set; }
        /// <summary>
        /// 点餐主题颜色
        /// </summary>
        [Description("点餐主题颜色")]
        public string ThemeColor { get; set; }
        /// <summary>
        /// 显示打包按钮
        /// </summary>
        [Description("显示打包按钮")]
        public bool IsPack { get; set; }
        /// <summary>
        /// 菜品默认图片
        /// </summary>
        [Description("菜品默认图片")]
        public string DefaultDishImg { get; set; }
        /// <summary>
        /// 门店营业时间简介
        /// </summary>
        [Description("门店营业时间简介")]
        public string BusinessHours { get; set; }
        /// <summary>
        /// 登录后才能点餐
        /// </summary>
        [Description("登录后才能点餐")]
        public bool IsMustLoginForOrder { get; set; }
        /// <summary>
        /// 充值自定义文字
        /// </summary>
        [Description("充值自定义文字")]
        public string RechangeDesc { get; set; }
        /// <summary>
        /// 特价菜品每单份数
        /// </summary>
        [Description("特价菜品每单份数")]
        public int SpecPriceCount { get; set; }
        /// <summary>
        /// 菜品类别布局
        /// </summary>
        [Description("菜品类别布局")]
        public string DishCategoryLayout { get; set; }
        /// <summary>
        /// 菜品布局
        /// </summary>
        [Description("菜品布局")]
        public string DishLayout { get; set; }
        /// <summary>
        /// 点餐顶部图片
        /// </summary>
        [Description("点餐顶部图片")]
        public string DianCanTopImg { get; set; }
        /// <summary>
        /// 点餐门店Logo
        /// </summary>
        [Description("点餐门店Logo")]
        public string DianCanLogo { get; set; }
        /// <summary>
        /// 点餐推送消息图片
        /// </summary>
        [Description("点餐推送消息图片")]
        public string DianCanWxSendImg { get; set; }
        /// <summary>
        /// 点餐充值使用门店支付账号/总部支付账号
        /// </summary>
        [Description("点餐充值使用门店支付账号/总部支付账号")]
        public string DianCanChongZhiZalreNoType { get; set; }
        /// <summary>
        /// 点餐允许充值
        /// </summary>
        [Description("点餐允许充值")]
        public string DianCanCanChongZhi { get; set; }
        /// <summary>
        /// The Description text for this flag differs from its XML summary, which omits the payment
        /// provider. Code that matches by Description sees the longer text.
        /// </summary>
        [Description("云汇Pay公众号支付")]
        /// <summary>
        /// 公众号支付
        /// </summary>
        public bool ZalreNoWxIsOpen { get; set; }
        /// <summary>
        /// 关闭点餐
        /// </summary>
        [Description("关闭点餐")]
        public bool DianCanIsRecOrder { get; set; }
        /// <summary>
        /// 是否显示会员价
        /// </summary>
        [Description("是否显示会员价")]
        public bool showMPrie { get; set; }

        /// <summary>
        /// 点餐备注
        /// </summary>
        [Description("点餐备注")]
        public string DianCanRemarkOptions { get; set; }
        /// <summary>
        /// 显示去结账按钮
        /// </summary>
        [Description("显示去结账按钮")]
        public bool ShowGotoCheckOutBtn { get; set; }
        /// <summary>
        /// 点餐首页不在线提示信息
        /// </summary>
        [Description("点餐首页不在线提示信息")]
        public string OfflineMsg { get; set; }
        /// <summary>
        /// 菜品劵最大使用数量
        /// </summary>
        [Description("菜品劵最大使用数量")]
        public int DishTicketUseMaxCount { get; set; }
        /// <summary>
        /// 显示货币符号
        /// </summary>
        [Description("显示货币符号")]
        public bool showCurrencySymbol { get; set; }
        /// <summary>
        /// 点餐页面数据刷新时间点
        /// </summary>
        [Description("点餐页面数据刷新时间点")]
        public string DishRefresTimePoint { get; set; }
        /// <summary>
        /// 积分抵扣是否默认选中
        /// </summary>
        [Description("积分抵扣是否默认选中")]
        public bool IntDucSwitchDefault { get; set; }
        /// <summary>
        /// 点餐用原价下单
        /// </summary>
        [Description("点餐用原价下单")]
        public bool IsUseOPrice { get; set; }
        /// <summary>
        /// 隐藏点餐备注
        /// </summary>
        [Description("隐藏点餐备注")]
        public bool DisplayRemark { get; set; }
        /// <summary>
        /// 点餐是否能使用会员
        /// </summary>
        [Description("点餐是否能使用会员")]
        public bool DisplayMember { get; set; }

        /// <summary>
        /// 点餐是否能注册会员
        /// </summary>
        [Description("点餐是否能注册会员")]
        public bool NotCanRegMember { get; set; }
        /// <summary>
        /// 点餐链接有效期
        /// </summary>
        [Description("点餐链接有效期")]
        public int ScanLinkTime { get; set; }
        /// <summary>
        /// 点餐界面屏蔽充值按钮
        /// </summary>
        [Description("点餐界面屏蔽充值按钮")]
        public bool DisplayRechargeBtn { get; set; }
        /// <summary>
        /// 是否允许混合支付
        /// </summary>
        [Description("是否允许混合支付")]
        public bool MultiPay { get; set; }

        /// <summary>
        /// 会员支付时不允许用劵
        /// </summary>
        [Description("会员支付时不允许用劵")]
        public string MemberPayNotCanUseCoupons { get; set; }
        /// <summary>
        /// 开始营业时间1
        /// </summary>
        [Description("开始营业时间1")]
        public string BusinessHoursStart1 { get; set; }
        /// <summary>
        /// 结束营业时间1
        /// </summary>
        [Description("结束营业时间1")]
        public string BusinessHoursEnd1 { get; set; }
        /// <summary>
        /// 开始营业时间2
        /// </summary>
        [Description("开始营业时间2")]
        public string BusinessHoursStart2 { get; set; }
        /// <summary>
        /// 结束营业时间2
        /// </summary>
        [Description("结束营业时间2")]
        public string BusinessHoursEnd2 { get; set; }
        /// <summary>
        /// 开始营业时间3
        /// </summary>
        [Description("开始营业时间3")]
        public string BusinessHoursStart3 { get; set; }
        /// <summary>
        /// 结束营业时间3
        /// </summary>
        [Description("结束营业时间3")]
        public string BusinessHoursEnd3 { get; set; }
        /// <summary>
        /// 餐后支付只能扫预打单结账码结账
        /// </summary>
        [Description("餐后支付只能扫预打单结账码结账")]
        public bool IsOnlyCanPayByJZCode { get; set; }
        /// <summary>
        /// 经营证照
        /// </summary>
        [Description("经营证照")]
        public string BusinessLicenseImg { get; set; }

        /// <summary>
        /// 扫码点餐版本
        /// </summary>
        [Description("扫码点餐版本")]
        public string ScanCodeVersion { get; set; }
    }
}
