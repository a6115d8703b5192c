using System;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.ReturnItemLog
{
    /// <summary>
    ///  退菜信息业务模型类
    /// </summary>
    public class ReturnItemData:BaseData
    {
        /// <summary>
        /// 账单号
        /// </summary>
        private string m_billNo;
        /// <summary>
        /// 商品ID
        /// </summary>
        private  long m_itemId;
        /// <summary>
        /// 商品名称
        /// </summary>
        private string m_itemName;
        /// <summary>
        /// 单位名称
        /// </summary>
        private string m_unitName;
        /// <summary>
        /// 价格
        /// </summary>
        private decimal m_price;
        /// <summary>
        /// 数量
        /// </summary>
        private decimal m_quantity;
        /// <summary>
        /// 卡号
        /// </summary>
        private string m_cardNo;
        /// <summary>
        /// 操作员ID
        /// </summary>
        private long m_operId;
        /// <summary>
        /// 操作时间
        /// </summary>
        private string m_operDate;
        /// <summary>
        /// 退菜类型
        /// </summary>
        private ReturnItemType m_type;
        /// <summary>
        /// 退菜原因
        /// </summary>
        private string m_reason;
        /// <summary>
        /// 是否已付账
        /// </summary>
        private string m_isPaid;
        /// <summary>
        /// 服务员应支付操作备份
        /// </summary>
        private int m_flag;
        /// <summary>
        /// 数据状态
        /// </summary>
        private ReturnItemDataStatus m_dataStatus;

        /// <summary>
        /// All fields keep their defaults until set; there is no validation.
        /// </summary>
        public ReturnItemData()
        {
            
        }

        #region 属性
        /// <summary>
        /// 自增长ID
        /// </summary>
        private long m_Id;
        public long Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }


        /// <summary>
        /// 账单号
        /// </summary>
        public string BillNo
        {
            get { return m_billNo; }
            set { m_billNo = value; }
        }
        /// <summary>
        /// 商品ID
        /// </summary>
        public long ItemId
        {
            get { return m_itemId; }
            set { m_itemId = value; }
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
        /// 单位名称
        /// </summary>
        public string UnitName
        {
            get { return m_unitName; }
            set { m_unitName = value; }
        }
        /// <summary>
        /// 商品价格
        /// </summary>
        public decimal Price
        {
            get { return m_price; }
            set { m_price = value; }
        }
        /// <summary>
        /// 数量
        /// </summary>
        public decimal Quantity
        {
            get { return m_quantity; }
            set { m_quantity = value; }
        }
        /// <summary>
        /// 卡号
        /// </summary>
        public string CardNo
        {
            get { return m_cardNo; }
            set { m_cardNo = value; }
        }
        /// <summary>
        /// 操作员ID
        /// </summary>
        public long OperId
        {
            get { return m_operId; }
            set { m_operId = value; }
        }
        /// <summary>
        /// 操作时间
        /// </summary>
        public string OperDate
        {
            get { return m_operDate; }
            set { m_operDate = value; }
        }
        /// <summary>
        /// 退菜类型
        /// </summary>
        public ReturnItemType Type
        {
            get { return m_type; }
            set { m_type = value; }
        }

        /// <summary>
        /// 退菜原因
        /// </summary>
        public string Reason
        {
            get { return m_reason; }
            set { m_reason = value; }
        }

        /// <summary>
        /// 是否已付账
        /// </summary>
        public string IsPaid
        {
            get { return m_isPaid; }
            set { m_isPaid = value; }
        }

        /// <summary>
        /// 服务员应支付操作备份
        /// </summary>
        public int Flag
        {
            get { return m_flag; }
            set { m_flag = value; }
        }

        /// <summary>
        /// 数据状态
        /// </summary>
        public ReturnItemDataStatus DataStatus
        {
            get { return m_dataStatus; }
            set { m_dataStatus = value; }
        }
        #endregion   

        /// <summary>
        /// Flow ID, kept apart from the auto-increment Id.
        /// </summary>
        public long FlowId { set; get; }
        /// <summary>
        /// 退菜类型 
        /// </summary>
        public Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder.ReturnQtyType ReturnQtyType { get; set; }
        /// <summary>
        /// 商品父级id
        /// </summary>
        public long PItemId { set; get; }
        /// <summary>
        /// 加料加价
        /// </summary>
        public decimal FlavorAddAmount { get; set; }
        /// <summary>
        /// 加配料加价
        /// </summary>
        public decimal IngredientAddAmount { get; set; }
        /// <summary>
        /// 商品原价格
        /// </summary>
        public decimal OriginalPrice { get; set; }
        /// <summary>
        /// 商品类型：1堂食单品 2 做法 3 附属属性 4 独立子商品
        /// </summary> 
        public int ItemSaleType { set; get; }
        
    }


    /// <summary>
    ///  退菜信息查询条件类
    /// </summary>
    public class ReturnItemQuery:BaseQuery
    {
        #region 属性字段
        /// <summary>
        /// 自增长ID
        /// </summary>
        private long m_Id;
        /// <summary>
        /// 账单号
        /// </summary>
        private string m_billNo;
        /// <summary>
        /// 账单号
        /// </summary>
        private string m_billNos;
        /// <summary>
        /// 门店ID
        /// </summary>
        private long m_branchId;
        /// <summary>
        /// 商品ID
        /// </summary>
        private string m_itemId;
        /// <summary>
        /// 商品名称
        /// </summary>
        private string m_itemName;
        /// <summary>
        /// 商品价格
        /// </summary>
        private decimal m_price;
        /// <summary>
        /// 数量
        /// </summary>
        private decimal m_quantity;
        /// <summary>
        /// 操作时间
        /// </summary>
        private DateTime m_operDate;
        /// <summary>
        /// 退菜原因
        /// </summary>
        private string m_reason;
        /// <summary>
        /// 是否已付账
        /// </summary>
        private string m_isPaid;
        /// <summary>
        /// 服务员应支付操作备份
        /// </summary>
        private int m_flag;
        /// <summary>
        /// 全部类型
        /// </summary>
        private bool m_allType;

        /// <summary>
        /// 开始时间，
        /// </summary>
        private DateTime? m_beginDate;

        /// <summary>
        /// Return quantity type filter of the same enum type as ReturnItemData.ReturnQtyType.
        /// </summary>
        public Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder.ReturnQtyType ReturnQtyType { get; set; }
        #endregion

        #region 属性成员
        /// <summary>
        /// Auto-increment ID filter; 0 is the unset value.
        /// </summary>
        public long Id
        {

            get { return m_Id; }
            set { m_Id = value; }
        }
        /// <summary>
        /// 账单号
        /// </summary>
        public string BillNo
        {

            get { return m_billNo; }
            set { m_billNo = value; }
        }

        /// <summary>
        /// 账单号集合
        /// </summary>
        public string BillNos
        {

            get { return m_billNos; }
            set { m_billNos = value; }
        }

        /// <summary>
        /// 门店ID
        /// </summary>
        public long BranchId
        {

            get { return m_branchId; }
            set { m_branchId = value; }
        }
        /// <summary>
        /// 商品ID
        /// </summary>
        public string ItemId
        {

            // Item ID is a string here while ReturnItemData.ItemId is long; it is held as text.
            get { return m_itemId; }
            set { m_itemId = value; }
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
        /// 商品价格
        /// </summary>
        public decimal Price
        {

            get { return m_price; }
            set { m_price = value; }
        }
        /// <summary>
        /// 数量
        /// </summary>
        public decimal Quantity
        {

            get { return m_quantity; }
            set { m_quantity = value; }
        }
        /// <summary>
        /// 操作时间
        /// </summary>
        public DateTime OperDate
        {

            // Non-nullable, so an unset value is DateTime.MinValue; BeginDate is the nullable one.
            get { return m_operDate; }
            set { m_operDate = value; }   
        }
        /// <summary>
        /// 退菜原因
        /// </summary>
        public string Reason
        {

            get { return m_reason; }
            set { m_reason = value; }
        }
        /// <summary>
        /// 是否已付账
        /// </summary>
        public string IsPaid
        {

            get { return m_isPaid; }
            set { m_isPaid = value; }
        }
        /// <summary>
        /// 服务员应支付操作备份
        /// </summary>
        public int Flag
        {

            get { return m_flag; }
            set { m_flag = value; }
        }
        /// <summary>
        /// 全部类型
        /// </summary>
        public bool AllType
        {
            // Boolean filter; false is its default.
            get { return m_allType; }
            set { m_allType = value; }
        }

        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime? BeginDate
        {
            get { return m_beginDate; }
            set { m_beginDate = value; }
        } 
        #endregion
    }

}
