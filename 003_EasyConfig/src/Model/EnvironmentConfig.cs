/*
 * Collects the general environment switches and modes as string values, each written by
 * Newtonsoft.Json under the Chinese key in its JsonProperty attribute. Each private field starts
 * at a default of "0" or "1", except the font field, which starts at a font name. Every getter
 * except the font one replaces a null or empty field with that same default and writes it back
 * before returning, so readers never get null or empty text for those settings. No setter checks
 * its value: any text, including unexpected values, is stored and returned as given.
 */
using System;
using Newtonsoft.Json; 


namespace EasyConfig.Model
{
    /// <summary>
    /// 环境相关的参数
    /// </summary>
    [Serializable]
    public class EnvironmentConfig
    {
        /// <summary>
        /// The default and the getter's fallback are the same literal; changing one without the
        /// other makes a fresh object and one cleared to empty disagree.
        /// </summary>
        private string m_eleOrderTimer = "1";
        //定时获取饿了么信息
        [JsonProperty(PropertyName = "定时获取饿了么信息")]
        public string EleOrderTimer { 
            get 
            {
                // IsNullOrEmpty covers both a JSON null and an empty string; whitespace such as "
                // " is not caught and is returned unchanged.
                if (string.IsNullOrEmpty(m_eleOrderTimer))
                {
                    m_eleOrderTimer = "1";
                }
                return m_eleOrderTimer;
            }
            set 
            { 
                // Stored as given; a later read turns null or empty back into "1" without calling
                // this setter.
                m_eleOrderTimer = value;
            }
        }

        /// <summary>
        /// Defaults to "0", so a fresh EnvironmentConfig and one whose value was cleared both
        /// report "0".
        /// </summary>
        private string m_masterPoslogin = "0";
        //主收银强制登录
        [JsonProperty(PropertyName = "主收银强制登录")]
        public string MasterPoslogin
        {
            get
            {
                if (string.IsNullOrEmpty(m_masterPoslogin))
                {
                    m_masterPoslogin = "0";
                }
                return m_masterPoslogin;
            }
            set
            {
                m_masterPoslogin = value;
            }
        }

        /// <summary>
        /// A read that finds null or empty writes "0" into the field, so a read can change the
        /// object's state before it is next serialized.
        /// </summary>
        private string m_tradeUseOnline = "0";
        //查交易优先查询后台
        [JsonProperty(PropertyName = "查交易优先查询后台")]
        public string TradeUseOnline
        {
            get
            {
                if (string.IsNullOrEmpty(m_tradeUseOnline))
                {
                    m_tradeUseOnline = "0";
                }
                return m_tradeUseOnline;
            }
            set
            {
                m_tradeUseOnline = value;
            }
        }

        private string m_forceOffline = "0";
        //强制断网
        [JsonProperty(PropertyName = "强制断网")]
        public string ForceOffline
        {
            get
            {
                if (string.IsNullOrEmpty(m_forceOffline))
                {
                    m_forceOffline = "0";
                }
                return m_forceOffline;
            }
            set
            {
                m_forceOffline = value;
            }
        }

        /// <summary>
        /// The value is a code kept as text; nothing here checks that it falls in a known set, so
        /// callers must handle any string.
        /// </summary>
        private string m_roundType = "0";
        //结账抹零方式
        [JsonProperty(PropertyName = "结账抹零方式")]
        public string RoundType
        {
            get
            {
                if (string.IsNullOrEmpty(m_roundType))
                {
                    m_roundType = "0";
                }
                return m_roundType;
            }
            set
            {
                m_roundType = value;
            }
        }

        private string m_shortCutKeyType = "1";
        //快捷键方式
        [JsonProperty(PropertyName = "快捷键方式")]
        public string ShortCutKeyType
        {
            get
            {
                // Trace: set ShortCutKeyType to "", read it, and the getter stores and returns
                // "1"; set it to "2" and "2" comes back, since only null and empty are replaced.
                if (string.IsNullOrEmpty(m_shortCutKeyType))
                {
                    m_shortCutKeyType = "1";
                }
                return m_shortCutKeyType;
            }
            set
            {
                m_shortCutKeyType = value;
            }
        }

        /// <summary>
        /// Held as a string; nothing in this class parses it into a number, so any consumer must
        /// cope with whatever text was stored.
        /// </summary>
        private string m_printerDriverChannelRowHeight = "0";
        //驱动打印设置行高
        [JsonProperty(PropertyName = "驱动打印设置行高")]
        public string PrinterDriverChannelRowHeight
        {
            get
            {
                if (string.IsNullOrEmpty(m_printerDriverChannelRowHeight))
                {
                    m_printerDriverChannelRowHeight = "0";
                }
                return m_printerDriverChannelRowHeight;
            }
            set
            {
                m_printerDriverChannelRowHeight = value;
            }
        }

        private string m_closeReceiptOldType = "1";
        //关闭小票旧打印方式
        [JsonProperty(PropertyName = "关闭小票旧打印方式")]
        public string CloseReceiptOldType
        {
            get
            {
                if (string.IsNullOrEmpty(m_closeReceiptOldType))
                {
                    m_closeReceiptOldType = "1";
                }
                return m_closeReceiptOldType;
            }
            set
            {
                m_closeReceiptOldType = value;
            }
        }

        private string m_tLDFreshWayChannel = "0";
        //托利多走指令模式
        [JsonProperty(PropertyName = "托利多走指令模式")]
        public string TLDFreshWayChannel
        {
            get
            {
                if (string.IsNullOrEmpty(m_tLDFreshWayChannel))
                {
                    m_tLDFreshWayChannel = "0";
                }
                return m_tLDFreshWayChannel;
            }
            set
            {
                m_tLDFreshWayChannel = value;
            }
        }

        /// <summary>
        /// The JSON key here is longer than the comment above it; saved files carry the key text,
        /// so editing only the comment changes nothing on disk, while editing the key makes old
        /// files fall back to "1".
        /// </summary>
        private string m_printWaitItemType = "1";
        //厨打待叫品项方式
        [JsonProperty(PropertyName = "厨打待叫显示品项方式")]
        public string PrintWaitItemType
        {
            get
            {
                if (string.IsNullOrEmpty(m_printWaitItemType))
                {
                    m_printWaitItemType = "1";
                }
                return m_printWaitItemType;
            }
            set
            {
                m_printWaitItemType = value;
            }
        }

        private string m_checkUpdateTimeBeforeUpdate = "1";
        //订单数据更新前检验更新时间
        [JsonProperty(PropertyName = "订单数据更新前检验更新时间")]
        public string CheckUpdateTimeBeforeUpdate
        {
            get
            {
                if (string.IsNullOrEmpty(m_checkUpdateTimeBeforeUpdate))
                {
                    m_checkUpdateTimeBeforeUpdate = "1";
                }
                return m_checkUpdateTimeBeforeUpdate;
            }
            set
            {
                m_checkUpdateTimeBeforeUpdate = value;
            }
        }

        /// <summary>
        /// Defaults to "1"; the getter restores "1" for null or empty, so this property can never
        /// hold an empty value as seen by readers.
        /// </summary>
        private string m_thirdSn = "1";
        //餐道外卖取第三方编号
        [JsonProperty(PropertyName = "餐道外卖取第三方编号")]
        public string ThirdSn
        {
            get
            {
                if (string.IsNullOrEmpty(m_thirdSn))
                {
                    m_thirdSn = "1";
                }
                return m_thirdSn;
            }
            set
            {
                m_thirdSn = value;
            }
        }

        /// <summary>
        /// Backs CandaoReceiptPrintOther despite its shorter name; the JSON key matches neither C#
        /// name.
        /// </summary>
        private string m_candaoPrintOther = "1";
        //餐道小票打印附加
        [JsonProperty(PropertyName = "餐道小票打印附加")]
        public string CandaoReceiptPrintOther
        {
            get
            {
                if (string.IsNullOrEmpty(m_candaoPrintOther))
                {
                    m_candaoPrintOther = "1";
                }
                return m_candaoPrintOther;
            }
            set
            {
                m_candaoPrintOther = value;
            }
        }

        private string m_candaoReceiptPrintDiscounts = "1";
        //餐道小票打印优惠活动
        [JsonProperty(PropertyName = "餐道小票打印优惠活动")]
        public string CandaoReceiptPrintDiscounts
        {
            get
            {
                if (string.IsNullOrEmpty(m_candaoReceiptPrintDiscounts))
                {
                    m_candaoReceiptPrintDiscounts = "1";
                }
                return m_candaoReceiptPrintDiscounts;
            }
            set {
                m_candaoReceiptPrintDiscounts = value;
            }
        }

        private string m_candaoItemAttachBox = "0";
        //餐道子菜附加餐盒信息
        [JsonProperty(PropertyName = "餐道子菜附加餐盒信息")]
        public string CandaoItemAttachBox
        {
            // The initializer and the fallback both use "0"; keep them equal when changing the
            // default.
            get
            {
                if (string.IsNullOrEmpty(m_candaoItemAttachBox))
                {
                    m_candaoItemAttachBox = "0";
                }
                return m_candaoItemAttachBox;
            }
            set
            {
                m_candaoItemAttachBox = value;
            }
        }

        /// <summary>
        /// Defaults to "0" as text; no numeric type or range is enforced on what is stored.
        /// </summary>
        private string m_candaoMerchantBearPrice = "0";
        //餐道商家承担金额
        [JsonProperty(PropertyName = "餐道商家承担金额")]
        public string CandaoMerchantBearPrice
        {
            get
            {
                if (string.IsNullOrEmpty(m_candaoMerchantBearPrice))
                {
                    m_candaoMerchantBearPrice = "0";
                }
                return m_candaoMerchantBearPrice;
            }
            set
            {
                m_candaoMerchantBearPrice = value;
            }
        }

        /// <summary>
        /// The JSON key differs from the comment above it; the key is what Newtonsoft.Json matches
        /// when reading a file.
        /// </summary>
        private string m_candaoReceiptPrintRealPayAmount = "1";
        //餐道小票打印使用实际支付金额
        [JsonProperty(PropertyName = "餐道小票打印用户实际支付金额")]
        public string CandaoReceiptPrintRealPayAmount
        {
            get
            {
                if (string.IsNullOrEmpty(m_candaoReceiptPrintRealPayAmount))
                {
                    m_candaoReceiptPrintRealPayAmount = "1";
                }
                return m_candaoReceiptPrintRealPayAmount;
            }
            set
            {
                m_candaoReceiptPrintRealPayAmount = value;
            }
        }

        /// <summary>
        /// A key absent from the JSON leaves this field at its initializer, because Newtonsoft.Json
        /// only calls setters for keys it finds.
        /// </summary>
        private string m_isReTakeOrder = "1";
        //是否自动重新获取数据库订单
        [JsonProperty(PropertyName = "是否自动重新获取数据库订单")]
        public string IsReTakeOrder { 
            get
            {
                if (string.IsNullOrEmpty(m_isReTakeOrder))
                {
                    m_isReTakeOrder = "1";
                }
                return m_isReTakeOrder;
            }
            set {
                m_isReTakeOrder = value;
            }
        }

        private string m_isRefreshOrder = "1";
        //是否依据标记刷新订单
        [JsonProperty(PropertyName = "是否依据标记刷新订单")]
        public string IsRefreshOrder
        {
            // Every read after a null assignment returns "1" and leaves the field at "1", so
            // serializing afterwards writes "1" instead of null.
            get
            {
                if (string.IsNullOrEmpty(m_isRefreshOrder))
                {
                    m_isRefreshOrder = "1";
                }
                return m_isRefreshOrder;
            }
            set
            {
                m_isRefreshOrder = value;
            }
        }

        private string m_isTransferSelectPrint = "1";
        //是否开启交班选择打印
        [JsonProperty(PropertyName = "是否开启交班选择打印")]
        public string IsTransferSelectPrint
        {
            get
            {
                if (string.IsNullOrEmpty(m_isTransferSelectPrint))
                {
                    m_isTransferSelectPrint = "1";
                }
                return m_isTransferSelectPrint;
            }
            set
            {
                m_isTransferSelectPrint = value;
            }
        }

        /// <summary>
        /// Defaults to "0"; an explicit JSON null sets the field to null, which the getter then
        /// turns back into "0" on the first read.
        /// </summary>
        private string m_oldMemberRechargeRule = "0";
        //使用旧储值赠送规则
        [JsonProperty(PropertyName = "使用旧储值赠送规则")]
        public string OldMemberRechargeRule
        {
            get
            {
                if (string.IsNullOrEmpty(m_oldMemberRechargeRule))
                {
                    m_oldMemberRechargeRule = "0";
                }
                return m_oldMemberRechargeRule;
            }
            set
            {
                m_oldMemberRechargeRule = value;
            }
        }

        /// <summary>
        /// Backs SystemFont; it is the only field here whose default is not "0" or "1".
        /// </summary>
        private string m_system = "微软雅黑";
        [JsonProperty(PropertyName = "系统字体")]
        public string SystemFont
        {
            // There is no fallback here: a null or empty value set through the setter or from JSON
            // is returned as is, so callers reading the font must handle null and empty
            // themselves.
            get { return m_system; }
            set
            {
                m_system = value;
            }
        }
    }
}
