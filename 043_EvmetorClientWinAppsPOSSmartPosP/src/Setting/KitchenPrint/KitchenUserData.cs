/*
 * Holds the id, code and name of the user who placed an order. KitPrintSaleOrderData exposes it as
 * OperatorData.
 */
using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.KitchenPrint
{
    /// <summary>
    /// 操作员信息
    /// </summary>
    [Serializable]
    public class KitchenUserData
    {
        /// <summary>
        /// 操作员Id
        /// </summary>
        private long m_userId;
        /// <summary>
        /// UserId is 0, and code and name are null, until set.
        /// </summary>
        public long UserId { get { return m_userId; } set { m_userId = value; } }
        /// <summary>
        /// 操作员编码
        /// </summary>
        private string m_userCode;
        public string UserCode { get { return m_userCode; } set { m_userCode = value; } }

        /// <summary>
        /// 操作员姓名
        /// </summary>
        private string m_userName;
        public string UserName { get { return m_userName; } set { m_userName = value; } }
    }
}
