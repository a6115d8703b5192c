/*
 * Ordering-related settings, each a string stored under a Chinese JSON key through JsonProperty.
 * Each getter turns a null or empty backing field into that property's default, stores the default
 * in the field and returns it, so absent keys and empty values both read and save as the default.
 * Defaults are mostly "0" or "1", with "3" and "-1" as exceptions. No property checks range or
 * format, so any other string passes through unchanged.
 */
using Newtonsoft.Json;
using System;

namespace EasyConfig.Model
{
    [Serializable]
    public class Wct3Config
    {
        /// <summary>
        /// 显示订单的提示框类型
        /// </summary>
        [JsonProperty(PropertyName = "提示框类型")]
        public String ShowTipType
        {
            get { return string.IsNullOrEmpty(m_showTipType) ? m_showTipType = "1" : m_showTipType; }
            set { m_showTipType = value; }
        }
        /// <summary>
        /// The initializer repeats the getter's default; changing only one of them would make a
        /// fresh instance and an emptied value disagree.
        /// </summary>
        private String m_showTipType = "1";
        /// <summary>
        /// 微餐厅下单前是否确认
        /// </summary>
        [JsonProperty(PropertyName = "下单前确认")]
        public String ConfirmBeforeMakeOrder
        {
            get { return string.IsNullOrEmpty(m_confirmBeforeMakeOrder) ? m_confirmBeforeMakeOrder = "0" : m_confirmBeforeMakeOrder; }
            set { m_confirmBeforeMakeOrder = value; }
        }
        private String m_confirmBeforeMakeOrder = "0";

        /// <summary>
        /// 开启微餐厅
        /// </summary>
        [JsonProperty(PropertyName = "开启微餐厅")]
        public String OpenWct
        {
            // OpenWct, IsWctLocked and WctMergeOrder start at "1", while ConfirmBeforeMakeOrder
            // and WctErrorTip start at "0".
            get { return string.IsNullOrEmpty(m_openWct) ? m_openWct = "1" : m_openWct; }
            set { m_openWct = value; }
        }
        private String m_openWct = "1";

        /// <summary>
        /// 启用微餐厅锁
        /// </summary>
        [JsonProperty(PropertyName = "启用微餐厅锁")]
        public String IsWctLocked
        {
            get { return string.IsNullOrEmpty(m_isWctLocked) ? m_isWctLocked = "1" : m_isWctLocked; }
            set { m_isWctLocked = value; }
        }
        private String m_isWctLocked = "1";

        /// <summary>
        /// 微餐厅锁时间
        /// </summary>
        [JsonProperty(PropertyName = "微餐厅锁时间")]
        public String WctLockedTime
        {
            get { return string.IsNullOrEmpty(m_wctLockedTime) ? m_wctLockedTime = "0" : m_wctLockedTime; }
            set { m_wctLockedTime = value; }
        }
        private String m_wctLockedTime = "0";

        /// <summary>
        /// 微餐厅是否合单
        /// </summary>
        [JsonProperty(PropertyName = "微餐厅是否合单")]
        public String WctMergeOrder
        {
            get { return string.IsNullOrEmpty(m_wctMergeOrder) ? m_wctMergeOrder = "1" : m_wctMergeOrder; }
            set { m_wctMergeOrder = value; }
        }
        private String m_wctMergeOrder = "1";

        /// <summary>
        /// 微餐厅pc提示错误
        /// </summary>
        [JsonProperty(PropertyName = "微餐厅PC端提示所有错误")]
        public String WctErrorTip
        {
            get { return string.IsNullOrEmpty(m_wctErrorTip) ? m_wctErrorTip = "0" : m_wctErrorTip; }
            set { m_wctErrorTip = value; }
        }
        private String m_wctErrorTip = "0";

        /// <summary>
        /// 微餐厅未接单保存时间
        /// </summary>
        [JsonProperty(PropertyName = "微餐厅未接单保存时间")]
        public String WctUnReceiveTime
        {
            // Kept as a string; nothing here checks that it parses as a number, so "abc" would be
            // returned unchanged.
            get { return string.IsNullOrEmpty(m_wctUnReceiveTime) ? m_wctUnReceiveTime = "3" : m_wctUnReceiveTime; }
            set { m_wctUnReceiveTime = value; }
        }
        private String m_wctUnReceiveTime = "3";

        /// <summary>
        /// 断开后重连时间
        /// </summary>
        [JsonProperty(PropertyName = "断开后重连时间")]
        public String WctReStartTime
        {
            // The default is "-1"; an explicitly stored "-1" is likewise kept, since only null or
            // empty triggers the fallback.
            get { return string.IsNullOrEmpty(m_wctReStartTime) ? m_wctReStartTime = "-1" : m_wctReStartTime; }
            set { m_wctReStartTime = value; }
        }
        private String m_wctReStartTime = "-1";

        /// <summary>
        /// 微外卖 API 方式
        /// </summary>
        [JsonProperty(PropertyName = "微外卖接口方式")]
        public String WwmApiResetDB
        {
            // A JSON null passed through the setter leaves m_wwmApiResetDB null only until the
            // next read, which stores "1".
            get { return string.IsNullOrEmpty(m_wwmApiResetDB) ? m_wwmApiResetDB = "1" : m_wwmApiResetDB; }
            set { m_wwmApiResetDB = value; }
        }
        private String m_wwmApiResetDB = "1";
    }
}
