/*
 * Serializable record of one returned item: which product, how many, at what unit price, for what
 * refund amount and reason, who handled it and when, and which source document it came from. All
 * properties read and write their fields directly except SaleMoney, whose getter returns the
 * stored refund negated. Returns therefore read as negative money while Quantity and SalePrice
 * keep the sign they were given. Unset strings are null, numbers zero and OperDate is
 * DateTime.MinValue.
 */
using System;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Common.ComBase;


namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Sale.SaleOrder
{
    /// <summary>
    /// 退货信息
    /// </summary>
    [Serializable]
    public class ReturnInfoData : BaseData
    {

        #region 成员变量

        private long m_itemId;                                              //商品Id     
        private string m_itemCode;                                          //商品Code
        private string m_itemName;                                          //商品名称
        private string m_saleFlag;                                          //销售标记
        /// <summary>
        /// Kept as given and not negated, unlike the refund amount: for 2 units at 15.00 with
        /// SaleMoney set to 30.00, the object reads Quantity 2, SalePrice 15.00 and SaleMoney
        /// -30.00.
        /// </summary>
        private decimal m_quantity;                                         //退货数量
        private decimal m_saleMoney;                                        //退款金额
        private decimal m_salePrice;                                        //退货单价
        private string m_reason;                                            //退货原因
        private string m_operCode;                                          //操作员编号
        private string m_operName;                                          //操作员名称
        /// <summary>
        /// Reads DateTime.MinValue until assigned, so an unset date can be detected by comparing
        /// against it.
        /// </summary>
        private DateTime m_operDate;                                        //操作日期
        private string m_sourceBillNo;                                      //源单据号
        #endregion

        #region 构造函数

        public ReturnInfoData()
        {
        }

        #endregion

        #region 属性

        /// <summary>
        /// 商品Id
        /// </summary>
        public long ItemId
        {
            get { return m_itemId; }
            set { m_itemId = value; }
        }

        /// <summary>
        /// 商品Code
        /// </summary>
        public string ItemCode
        {
            get { return m_itemCode; }
            set { m_itemCode = value; }
        }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string ItemName
        {
            get { return m_itemName; }
            set { m_itemName = value; }
        }

        /// <summary>
        /// 销售标记
        /// </summary>
        public string SaleFlag
        {
            get { return m_saleFlag; }
            set { m_saleFlag = value; }
        }

        /// <summary>
        /// 退货数量
        /// </summary>
        public decimal Quantity
        {
            get { return m_quantity; }
            set { m_quantity = value; }
        }

        /// <summary>
        /// 退款金额
        /// </summary>
        public decimal SaleMoney
        {
            // Negates on read: after SaleMoney = 30.00 the getter yields -30.00, and setting 0
            // reads back 0. Because the setter does not negate, copying one instance's SaleMoney
            // into another, or writing x.SaleMoney = x.SaleMoney, flips the stored sign each time.
            // A value read from here must be negated again before it is assigned back.
            get { return m_saleMoney * -1; }
            set { m_saleMoney = value; }
        }

        /// <summary>
        /// 退货单价
        /// </summary>
        public decimal SalePrice
        {
            get { return m_salePrice; }
            set { m_salePrice = value; }
        }

        /// <summary>
        /// 退货原因
        /// </summary>
        public string Reason
        {
            get { return m_reason; }
            set { m_reason = value; }
        }

        /// <summary>
        /// 操作员编号
        /// </summary>
        public string OperCode
        {
            get { return m_operCode; }
            set { m_operCode = value; }
        }

        /// <summary>
        /// 操作员名称
        /// </summary>
        public string OperName
        {
            get { return m_operName; }
            set { m_operName = value; }
        }

        /// <summary>
        /// 操作日期
        /// </summary>
        public DateTime OperDate
        {
            get { return m_operDate; }
            set { m_operDate = value; }
        }

        /// <summary>
        /// 源单据号
        /// </summary>
        public string SourceBillNo
        {
            get { return m_sourceBillNo; }
            set { m_sourceBillNo = value; }
        }
        #endregion
    }
}
