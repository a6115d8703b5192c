/*
 * Plain serializable record for one payment method, joining its own id, code and name with the
 * currency it is taken in and that currency's rate. Two string flags default to "0" and are stored
 * as text, not bool, so callers compare them against string values. No property validates or
 * converts anything; each getter returns its private field unchanged.
 */
using System;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.PayMode
{
    /// <summary>
    /// 付款方式数据类
    /// </summary>
    [Serializable]
    public class PayModeData : BaseData
    {
        /// <summary>
        /// Kept only for a matching shape with the cashier system; nothing here reads or sets it
        /// apart from the property.
        /// </summary>
        private int m_group;
        /// <summary>
        /// 组别，保留，利用收银系统接口统一
        /// </summary>
        public int Group
        {
            get { return m_group; }
            set { m_group = value; }
        }

        /// <summary>
        /// A long here, while PayModeQuery filters on an int id.
        /// </summary>
        private long m_payModeId;
        /// <summary>
        /// 付款方式Id
        /// </summary>
        public long PayModeId
        {
            get { return m_payModeId; }
            set { m_payModeId = value; }
        }

        private string m_payModeCode;
        /// <summary>
        /// 付款方式编码
        /// </summary>
        public string PayModeCode
        {
            get { return m_payModeCode; }
            set { m_payModeCode = value; }
        }

        private string m_payModeName;
        /// <summary>
        /// 付款方式名称
        /// </summary>
        public string PayModeName
        {
            get { return m_payModeName; }
            set { m_payModeName = value; }
        }

        private long m_currencyId;
        /// <summary>
        /// 币种id
        /// </summary>
        public long CurrencyId
        {
            get { return m_currencyId; }
            set { m_currencyId = value; }
        }

        private string m_currencyCode;
        /// <summary>
        /// 币种编码
        /// </summary>
        public string CurrencyCode
        {
            get { return m_currencyCode; }
            set { m_currencyCode = value; }
        }

        private string m_currencyName;
        /// <summary>
        /// 币种名称
        /// </summary>
        public string CurrencyName
        {
            get { return m_currencyName; }
            set { m_currencyName = value; }
        }

        /// <summary>
        /// Starts at 0 like any decimal field, and nothing here applies it to an amount; callers
        /// that convert with it get 0 until it is set.
        /// </summary>
        private decimal m_currencyRate;
        /// <summary>
        /// 汇率
        /// </summary>
        public decimal CurrencyRate
        {
            get { return m_currencyRate; }
            set { m_currencyRate = value; }
        }

        /// <summary>
        /// A plain int, so an unset sort number reads as 0 and cannot be told apart from a real 0.
        /// </summary>
        private int m_sortNo;
        /// <summary>
        /// 排序号
        /// </summary>
        public int SortNo
        {
            get { return m_sortNo; }
            set { m_sortNo = value; }
        }

        /// <summary>
        /// A text flag starting at "0"; PayModeQuery documents "0" as not usable and "1" as usable
        /// for member recharge.
        /// </summary>
        private string m_isCanApplyRecharge = "0";
        /// <summary>
        /// 是否可用于会员储值
        /// </summary>
        public string IsCanApplyRecharge
        {
            get { return m_isCanApplyRecharge; }
            set { m_isCanApplyRecharge = value; }
        }

        /// <summary>
        /// Also a text flag starting at "0", so a new record counts as not visible until set
        /// otherwise.
        /// </summary>
        private string m_isVisible = "0";
        /// <summary>
        /// 是否指定为在多门店销售的门店，以便下载付款方式
        /// </summary>
        public string IsVisible
        {
            get { return m_isVisible; }
            set { m_isVisible = value; }
        }
    }
}
