/*
 * Holds the values used to look payment methods up: id, code, name, sort number and two string
 * flags. Its defaults match PayModeData for the flags they share, "0" for recharge and visibility,
 * but its id is an int where PayModeData uses a long, so a PayModeId above int.MaxValue cannot be
 * held here without an explicit, lossy cast.
 */
using System;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.PayMode
{
    /// <summary>
    /// 支付方式查询对象模型
    /// </summary>
    [Serializable]
    public class PayModeQuery:BaseQuery
    {
        /// <summary>
        /// 支付方式ID
        /// </summary> 
        private int m_payModeId;
        /// <summary>
        /// 支付方式代码
        /// </summary>
        private string m_payModeCode = "";
        /// <summary>
        /// 支付方式名称
        /// </summary>
        private string m_payModeName;
        /// <summary>
        /// 排序编号
        /// </summary>
        private int m_sortNo;
        /// <summary>
        /// 是否允许挂账应用的充值
        /// </summary>
        private string m_isCanApplyRecharge = "0";
        /// <summary>
        /// 是否排除显示
        /// </summary>
        private string m_isVisible = "0"; 
        /// <summary>
        /// Leaves PayModeId and SortNo at 0, PayModeName null and PayModeCode empty.
        /// </summary>
        public PayModeQuery()
        {
        }

        public int PayModeId
        {
            get { return m_payModeId; }
            set { m_payModeId = value; }
        }

        /// <summary>
        /// 支付方式代码
        /// </summary>
        public string PayModeCode
        {
            // Starts as an empty string rather than null, unlike PayModeName.
            get { return m_payModeCode; }
            set { m_payModeCode = value; }
        }

        /// <summary>
        /// 支付方式名称
        /// </summary>
        public string PayModeName
        {
            get { return m_payModeName; }
            set { m_payModeName = value; }
        }

        public int SortNo
        {
            get { return m_sortNo; }
            set { m_sortNo = value; }
        }
        /// <summary>
        /// 是否允许挂账应用的充值
        /// </summary>
        public string IsCanApplyRecharge
        {
            // Starts at "0"; PayModeData's deposit, turnover and income flags have no counterpart
            // in this query.
            get { return m_isCanApplyRecharge; }
            set { m_isCanApplyRecharge = value; }
        }
        /// <summary>
        /// 是否排除显示
        /// </summary>
        public string IsVisible
        {
            get { return m_isVisible; }
            set { m_isVisible = value; }
        }
    }
}
