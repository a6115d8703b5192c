/*
 * Serializable set of delivery-area customer details: name, telephone, destination address and a
 * note for arrival. Every property reads and writes its own string field with no trimming, format
 * check or length limit, so a telephone number is stored exactly as typed. A freshly constructed
 * instance holds null in all four fields, not empty strings, so callers must null-check before
 * concatenating or printing them.
 */
using System;

namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Sale.SaleOrder
{
    /// <summary>
    /// 外卖区顾客信息
    /// </summary>
    [Serializable]
    public class OrderCustomerData
    {
        #region 成员变量
        private string m_customerName;          //顾客名
        private string m_telephone;             //顾客电话
        private string m_arriveAddress;         //到达地址
        private string m_arriveNote;            //到达备注
        #endregion

        #region 构造函数
        public OrderCustomerData()
        { }
        #endregion

        #region 属性
        /// <summary>
        /// 顾客名
        /// </summary>
        public string CustomerName
        {
            get { return m_customerName; }
            set { m_customerName = value; }
        }

        /// <summary>
        ///  顾客电话
        /// </summary>
        public string Telephone
        {
            get { return m_telephone; }
            set { m_telephone = value; }
        }

        /// <summary>
        /// 到达地址
        /// </summary>
        public string ArriveAddress
        {
            get { return m_arriveAddress; }
            set { m_arriveAddress = value; }
        }
        
        /// <summary>
        /// 到达备注
        /// </summary>
        public string ArriveNote
        {
            get { return m_arriveNote; }
            set { m_arriveNote = value; }
        }
        #endregion
    }
}
