/*
 * Holds the "more settings" options as plain get/set properties, each backed by a private field
 * whose initializer supplies the default. The bool options carry a SettingEnabled attribute that
 * names the group "MoreSettingEnabled" and the property's own name. The string and int options
 * carry System.ComponentModel's Description attribute, whose text is again the property's own name
 * and can be read through reflection. Several string options hold "Y" or "N" text instead of a
 * bool, and no setter in the class checks or converts what it is given.
 */
using System.ComponentModel;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Attributes;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.More
{
    /// <summary>
    /// 更多设置
    /// </summary>
    public class MoreSettingData
    {
        /// <summary>
        /// The constructor does nothing, so every default comes from the field initializers, which
        /// run before it.
        /// </summary>
        public MoreSettingData()
        { }
        /// <summary>
        /// 绑定模糊交易
        /// </summary>
        private bool m_isTradeVague = false;

        [SettingEnabled("MoreSettingEnabled", "IsTradeVague")]
        public bool IsTradeVague
        {
            get { return m_isTradeVague; }
            set { m_isTradeVague = value; }
        }

        /// <summary>
        /// 是否自助点餐
        /// </summary>
        private bool m_isOrderingSys = false;
        [SettingEnabled("MoreSettingEnabled", "IsOrderingSys")]
        public bool IsOrderingSys
        {
            get { return m_isOrderingSys; }
            set { m_isOrderingSys = value; }
        }

        /// <summary>
        /// 默认货币
        /// </summary>
        private string m_currencySymbol = "￥";
        /// <summary>
        /// Defaults to "￥". The setter accepts any string, including null or empty, and stores it
        /// unchanged.
        /// </summary>
        [Description("CurrencySymbol")]
        public string CurrencySymbol
        {
            get { return m_currencySymbol; }
            set { m_currencySymbol = value; }
        }

        /// <summary>
        /// 打印字体
        /// </summary>
        private string m_receiptFont = "宋体";

        /// <summary>
        /// Defaults to the font name "宋体". Because it is kept as text, a name that matches no
        /// installed font is still stored.
        /// </summary>
        [Description("ReceiptFont")]
        public string ReceiptFont
        {
            get { return m_receiptFont; }
            set { m_receiptFont = value; }
        }

        /// <summary>
        /// 消费先设置会员[外卖,自取支持]
        /// </summary>
        private bool m_isSaleFirstSetMember = false;
        [SettingEnabled("MoreSettingEnabled", "IsSaleFirstSetMember")]
        public bool IsSaleFirstSetMember
        {
            get { return m_isSaleFirstSetMember; }
            set { m_isSaleFirstSetMember = value; }
        }

        /// <summary>
        /// 智能POS暂结支付
        /// </summary>
        private string m_isTemporaryPay = "Y";
        /// <summary>
        /// Kept as text with the default "Y". Code that compares it has to match the exact string,
        /// so "y" or "Yes" would not equal "Y".
        /// </summary>
        [Description("IsTemporaryPay")]
        public string IsTemporaryPay
        {
            get { return m_isTemporaryPay; }
            set { m_isTemporaryPay = value; }
        }

        /// 是否新厨打方案[Y/N]
        private string m_isNewKitchenDesignScheme = "N";

        /// <summary>
        /// Unlike the Y/N option before it, this one defaults to "N".
        /// </summary>
        [Description("IsNewKitchenDesignScheme")]
        public string IsNewKitchenDesignScheme
        {
            get { return m_isNewKitchenDesignScheme; }
            set { m_isNewKitchenDesignScheme = value; }
        }

        /// <summary>
        /// 是否往相似菜品里添加
        /// </summary>
        private string m_isAddSameItem = "Y";

        [Description("IsAddSameItem")]
        public string IsAddSameItem
        {
            get { return m_isAddSameItem; }
            set { m_isAddSameItem = value; }
        }

        /// <summary>
        /// 是否存在下一张订单时停留在当前订单界面
        /// </summary>
        private string m_isJumpCurrentPage = "N";

        [Description("IsJumpCurrentPage")]
        public string IsJumpCurrentPage
        {
            get { return m_isJumpCurrentPage; }
            set { m_isJumpCurrentPage = value; }
        }

        /// <summary>
        /// 是否开启语音播报
        /// </summary>
        private string m_isRunVoice = "Y";

        [Description("IsRunVoice")]
        public string IsRunVoice
        {
            get { return m_isRunVoice; }
            set { m_isRunVoice = value; }
        }
        //PDA扫码参数

        //是否判断扫码参数
        private bool m_isCheckScannerInputRule = true;
        /// <summary>
        /// Defaults to true, and it is the only bool option in this class that starts on.
        /// </summary>
        [SettingEnabled("MoreSettingEnabled", "IsCheckScannerInputRule")]
        public bool IsCheckScannerInputRule
        {
            get { return m_isCheckScannerInputRule; }
            set { m_isCheckScannerInputRule = value; }
        }

        //多次扫码间隔最大值
        private int m_scannerInputRuleValue = 30;
        /// <summary>
        /// Defaults to 30. The setter allows zero or negative values and stores them as given.
        /// </summary>
        [Description("ScannerInputRuleValue")]
        public int ScannerInputRuleValue
        {
            get { return m_scannerInputRuleValue; }
            set { m_scannerInputRuleValue = value; }
        }
    }
}
