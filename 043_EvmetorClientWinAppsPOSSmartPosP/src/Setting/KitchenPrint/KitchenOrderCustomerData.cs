/*
 * Holds an order's customer and delivery contact text: name, phone, address, delivery note and
 * courier name. Each getter maps a stored null to "", so printing code can join or measure these
 * values without null checks. Setters store what they are given.
 */
using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.KitchenPrint
{
    /// <summary>
    /// 订单客户信息
    /// </summary>
    [Serializable]
    public class KitchenOrderCustomerData
    {
        /// <summary>
        /// 客户姓名
        /// </summary>
        private string m_customerName = "";
        /// <summary>
        /// For example, after CustomerName = null, reading it gives "" while the field holds null.
        /// </summary>
        public string CustomerName { get { return m_customerName==null? "" : m_customerName; } set { m_customerName = value; } }
        /// <summary>
        /// 联系电话
        /// </summary>
        private string m_telephone = "";
        /// <summary>
        /// Same null-to-empty rule as CustomerName.
        /// </summary>
        public string Telephone { get { return m_telephone == null ? "" : m_telephone; } set { m_telephone = value; } }
        /// <summary>
        /// 送餐地址
        /// </summary>
        private string m_arriveAddress = "";
        public string ArriveAddress { get { return m_arriveAddress == null ? "" : m_arriveAddress; } set { m_arriveAddress = value; } }
        /// <summary>
        /// 送餐备注
        /// </summary>
        private string m_arriveNote = "";
        public string ArriveNote { get { return m_arriveNote == null ? "" : m_arriveNote; } set { m_arriveNote = value; } }
        /// <summary>
        /// 送餐员名称
        /// </summary>
        private string m_sendName = "";
        /// <summary>
        /// Same null-to-empty rule. The field also starts as "".
        /// </summary>
        public string SendName { get { return m_sendName == null ? "" : m_sendName; } set { m_sendName = value; } }
    }
}
