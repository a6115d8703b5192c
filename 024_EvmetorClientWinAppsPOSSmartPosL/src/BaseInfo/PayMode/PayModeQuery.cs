/*
 * Filter object for looking up payment methods. Unlike most query classes here, several of its
 * string fields start at non-null values, so a freshly made query already carries a code of "" and
 * both flags at "0".
 */
using System;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.PayMode
{
    /// <summary>
    /// 付款方式查询类
    /// </summary>
    [Serializable]
    public class PayModeQuery : BaseQuery
    {
        /// <summary>
        /// An int here, while PayModeData keeps the id as a long, so large ids cannot be expressed
        /// in this filter.
        /// </summary>
        private int m_payModeId;
        /// <summary>
        /// 付款方式Id
        /// </summary>
        public int PayModeId
        {
            get { return m_payModeId; }
            set { m_payModeId = value; }
        }

        /// <summary>
        /// Starts as an empty string rather than null, unlike PayModeName, so a check for null will
        /// not see it as unset.
        /// </summary>
        private string m_payModeCode = "";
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
        /// Starts at "0", so a new query holds the "not usable" value here unless the caller
        /// changes it.
        /// </summary>
        private string m_isCanApplyRecharge = "0";
        /// <summary>
        /// 是否可用于会员储值 0不可用 1可用
        /// </summary>
        public string IsCanApplyRecharge
        {
            get { return m_isCanApplyRecharge; }
            set { m_isCanApplyRecharge = value; }
        }

        /// <summary>
        /// Likewise starts at "0" instead of null.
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
