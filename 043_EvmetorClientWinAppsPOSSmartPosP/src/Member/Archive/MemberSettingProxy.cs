/*
 * Exposes member-related system parameters as read-only properties. Each property calls
 * SystemParmProxy.GetValue with a key, a default and -1 every time it is read; this class does no
 * caching. Flag properties are true only for the exact text "Y". Numeric ones parse the text and
 * give 0 when it does not parse, and two string settings are lowercased and trimmed.
 * GetPrivacyMessage reads the PrivacyMode setting to decide whether and how to star out parts of a
 * text, with a separate pattern for 11-character values.
 */
using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Member.Archive
{
    /// <summary>
    /// 会员设置代理类
    /// </summary>
    public class MemberSettingProxy
    {
        public MemberSettingProxy()
        {

        }
        /// <summary>
        /// 会员充值口令控制
        /// </summary>
        public string RFRWPASS
        {
            get
            {
                // Returned as stored, without the trimming or lowercasing that SavingGiftMode and
                // PrivacyMode apply.
                return SystemParm.SystemParmProxy.GetValue("RFRWPASS", string.Empty, -1);
            }
        }
        /// <summary>
        /// 积分满多少元，明细客显示的时候显示为多少抵现,以返卡后计算为主
        /// </summary>
        public int ScoreCardinal
        {
            get
            {
                int _ScoreCardinal = 0;
                // Reads the ScoreCardinal parameter; a value that does not parse gives 0.
                int.TryParse(SystemParm.SystemParmProxy.GetValue("ScoreCardinal", "0", -1), out _ScoreCardinal);
                return _ScoreCardinal;
            }
        }
        /// <summary>
        /// 是否为储值卡
        /// </summary>
        public bool IsMemberSavingOpen
        {
            get
            {
                // The comparison is case-sensitive and untrimmed, so "y" or " Y" counts as off.
                return SystemParm.SystemParmProxy.GetValue("IsMemberSavingOpen", "N", -1) == "Y";
            }
        }

        /// <summary>
        /// 是否允许积分抵值
        /// </summary>
        public bool IsAllowScorePaying
        {
            get
            {
                return SystemParm.SystemParmProxy.GetValue("IsAllowScorePaying", "N", -1) == "Y";
            }
        }

        /// <summary>
        /// 现金抵值的积分数
        /// </summary>
        public int ExchangeScoreForPaying
        {
            get
            {
                int _ExchangeScoreForPaying = 0;
                // Non-numeric or out-of-range text gives 0, because TryParse writes 0 when it
                // fails.
                int.TryParse(SystemParm.SystemParmProxy.GetValue("ExchangeScoreForPaying", "0", -1), out _ExchangeScoreForPaying);
                return _ExchangeScoreForPaying;
            }
        }

        /// <summary>
        /// 抵现的积分数对应兑换的金额
        /// </summary>
        public decimal ExchangeScoreWorthAmount
        {
            get
            {
                decimal _ExchangeScoreWorthAmount = 0;
                // decimal.TryParse uses the current culture here, so the decimal separator in the
                // stored value must match the machine's culture, or the result is 0.
                decimal.TryParse(SystemParm.SystemParmProxy.GetValue("ExchangeScoreWorthAmount", "0", -1), out _ExchangeScoreWorthAmount);
                return _ExchangeScoreWorthAmount;
            }
        }

        /// <summary>
        /// (积分大于0，抵现后仍然算积分)积分抵值不算积分 
        /// </summary>
        public bool IsScorePayingNoScoring
        {
            get
            {
                return SystemParm.SystemParmProxy.GetValue("IsScorePayingNoScoring", "N", -1) == "Y";
            }
        }

        /// <summary>
        /// 会员通用
        /// </summary>
        public bool IsMemberCommonUsed
        {
            get
            {
                return SystemParm.SystemParmProxy.GetValue("IsMemberCommonUsed", "N", -1) == "Y";
            }
        }
        /// <summary>
        /// 是否允许离线登记会员
        /// </summary>
        public bool IsOfflineMember
        {
            get
            {
                return SystemParm.SystemParmProxy.GetValue("IsOfflineMember", "N", -1) == "Y";
            }
        }
        /// <summary>
        /// 允许离线登记的会员折扣
        /// </summary>
        public int OfflineMemberDiscount
        {
            get
            {
                int _OfflineMemberDiscount = 0;
                // Any text that is not a whole number, for example "9.5", gives 0.
                int.TryParse(SystemParm.SystemParmProxy.GetValue("OfflineMemberDiscount", "0", -1), out _OfflineMemberDiscount);
                return _OfflineMemberDiscount;
            }
        }

        /// <summary>
        /// 储值卡积分赠送方式：All=除调价的所有商品；PayAmount =按实际支付金额
        /// </summary>
        public string SavingGiftMode
        {
            get
            {
                // The value is lowercased, so comparisons must use "all" or "payamount", not the
                // mixed-case names in the summary.
                return SystemParm.SystemParmProxy.GetValue("SavingGiftMode", "All", -1).ToLower().Trim();
            }
        }
        /// <summary>
        /// 隐私模式
        /// </summary>
        public string PrivacyMode
        {
            get
            {
                // The default "1" turns masking on in GetPrivacyMessage.
                return SystemParm.SystemParmProxy.GetValue("PrivacyMode", "1", -1).ToLower().Trim();
            }
        }

        /// <summary>
        /// With hideMode 0 and an 11-character value, keeps the first 3 and last 4 characters:
        /// "12345678901" becomes "123****8901". With any other hideMode, keeps only the first and
        /// last characters around one star, so "ABCDE" becomes "A*E" and "AB" becomes "A*". With
        /// hideMode 0 and any other length, roughly half of the text is starred instead, so "ABCDE"
        /// becomes "A**DE".
        /// </summary>
        public string GetPrivacyMessage(string oldMessage, int hideMode)
        {
            string result = oldMessage;
            // Only modes "1" and "2" mask. Any other mode, and null or empty input, returns the
            // text unchanged.
            switch (PrivacyMode)
            {
                case "1":
                case "2":
                    if (string.IsNullOrEmpty(oldMessage))
                    {
                        break;
                    }
                    if (hideMode == 0 && oldMessage.Length == 11)
                    {
                        if (oldMessage.Length == 11)
                        {
                            // Three leading characters, then four stars, then the last four
                            // characters from index 7.
                            result = oldMessage.Substring(0, 3) + "****";
                            result = result + oldMessage.Substring(7);
                        }
                    }
                    else
                    {
                        // Reached for any nonzero hideMode, and for hideMode 0 when the length is
                        // not 11.
                        if (oldMessage.Length == 2)
                        {
                            result = oldMessage.Substring(0, 1) + "*";
                        }
                        else if (oldMessage.Length > 2)
                        {
                            int _stCount = 1;
                            // With _stCount 1, PadLeft yields one star, so the middle shrinks to a
                            // single star whatever the length.
                            result = oldMessage.Substring(0, _stCount) + "*".PadLeft(_stCount, '*');
                            result = result + oldMessage.Substring(oldMessage.Length - _stCount);
                        }
                        // For hideMode 0, this recomputes the result and discards the one built
                        // just above.
                        if (hideMode == 0 && oldMessage.Length != 11)
                        {
                            // Worked for length 5: hide 2, show 3, start 1, tail 2, so "A" is
                            // padded to "A**" and then "DE" is added. Length 6 gives "A***EF",
                            // length 2 gives "*B", and a single character comes back unchanged.
                            int _hideCount = (int)Math.Floor(oldMessage.Length / 2d);
                            int _showCount = oldMessage.Length - _hideCount;
                            int _stCount = (int)Math.Floor(_showCount / 2d);
                            int _edCount = _stCount;
                            int _othCount = _showCount - _edCount;
                            result = oldMessage.Substring(0, _stCount).PadRight(_edCount + _hideCount, '*') + oldMessage.Substring(oldMessage.Length - _othCount, _othCount);
                        }
                    }
                    break;
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// 非线上会员卡不允许手工录入
        /// </summary>
        public bool IsMemberCardNotManualInput
        {
            get
            {
                return SystemParm.SystemParmProxy.GetValue("IsMemberCardNotManualInput", "N", -1) == "Y";
            }
        }
        /// <summary>
        /// 非线上储值卡不允许手工录入
        /// </summary>
        public bool IsSavingCardNotManualInput
        {
            get
            {
                return SystemParm.SystemParmProxy.GetValue("IsSavingCardNotManualInput", "N", -1) == "Y";
            }
        }
        /// <summary>
        /// 使用会员卡支付
        /// </summary>
        public bool IsThisMemberCardPay
        {
            get
            {
                // Like the other flags, this is on only when the stored value is exactly "Y".
                return SystemParm.SystemParmProxy.GetValue("IsThisMemberCardPay", "N", -1) == "Y";
            }
        }
    }
}
