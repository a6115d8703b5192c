/*
 * Collects the filter values for a search over offline orders: store, bill number or numbers,
 * temporary order number, card, order source, order type, pay mode, date range, upload status and
 * frequency, plus switches for sorting, fuzzy matching, missing detail and paging. It only stores
 * values; each getter returns exactly what was set, and how each value narrows a search is left to
 * the code that reads it. The defaults differ by member. FromType and OrderType start at their
 * Empty members, the date and pay-mode strings start empty, IsAscOrderBy starts as "0", and
 * BillNo, BillNos, CardNo and TemporayOrderNo start null.
 */
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Offline
{
    /// <summary>
    /// OfflineOrder 查询条件
    /// </summary>
    public class OfflineOrderQuery : BaseQuery
    {
        /// <summary>
        /// Both enum filters start at their Empty member rather than being left at the enum's
        /// default.
        /// </summary>
        private OrderFromType m_fromType = OrderFromType.Empty;
        private OrderType m_orderType = OrderType.Empty;
        private long m_branchId;
        private string m_payModeCode = "";
        private string m_fromDate = "";
        private string m_toDate = "";
        /// <summary>
        /// BillNo and BillNos have no initializer and are null on a new query, unlike FromDate and
        /// ToDate, which start empty; a reader checking for "no bill number" has to handle null as
        /// well as empty.
        /// </summary>
        private string m_billNo; 
        private string m_billNos;
        private int m_status;
        private int m_frequency;
        private string m_cardNo;
        /// <summary>
        /// The ascending flag is a string that starts as "0"; nothing here limits it to particular
        /// values.
        /// </summary>
        private string m_isOnAscOrderBy = "0";
        private bool m_isTradeVague;//是否是 交易模糊查询，用于卡交易 使用，正常查询   '*ALL' // 模糊查询 '*CON'/'*LIKE'
        private bool m_NoHavSaleFlow;//是否有 表头数据无商品明细 这里是 要查询没有明细数据的单据

        /// <summary>
        /// IsPage, PageSize and PageIndex are public fields, not properties. Tools that bind or
        /// reflect over properties only do not see them, though Newtonsoft.Json includes public
        /// fields by default.
        /// </summary>
        public bool IsPage;
        public int PageSize;
        public int PageIndex;
        public bool NoHavSaleFlow
        {
            get
            {
                return m_NoHavSaleFlow;
            }
            set
            {
                m_NoHavSaleFlow = value;
            }
        }
        public string IsAscOrderBy
        {
            get
            {
                return m_isOnAscOrderBy;
            }
            set
            {
                m_isOnAscOrderBy = value;
            }
        }
        public bool IsTradeVague
        {
            get
            {
                return m_isTradeVague;
            }
            set
            {
                m_isTradeVague = value;
            }
        }
        /// <summary>
        /// 门店ID
        /// </summary>
        public long BranchId
        {
            get
            {
                return m_branchId;
            }
            set
            {
                m_branchId = value;
            }
        }

        /// <summary>
        /// 交易/单据号
        /// </summary>
        public string BillNo
        {
            get
            {
                return m_billNo;
            }

            set
            {
                m_billNo = value;
            }
        }

        /// <summary>
        /// 单据单号s
        /// </summary>
        public string BillNos
        {
            get { return m_billNos; }
            set { m_billNos = value; }
        }

        /// <summary>
        ///  操作单号
        /// </summary>
        public string TemporayOrderNo { get; set; }

        public string CardNo
        {
            get
            {
                return m_cardNo;
            }

            set
            {
                m_cardNo = value;
            }
        }

        /// <summary>
        /// 交易来源
        /// </summary>
        public OrderFromType FromType
        {
            get
            {
                return m_fromType;
            }
            set
            {
                m_fromType = value;
            }
        }

        /// <summary>
        /// 交易日期时间段
        /// </summary>
        public string FromDate
        {
            // FromDate and ToDate are free text with no parsing or ordering check, so a FromDate
            // later than ToDate is stored as given.
            get
            {
                return m_fromDate;
            }
            set
            {
                m_fromDate = value;
            }
        }

        public string ToDate
        {
            get
            {
                return m_toDate;
            }
            set
            {
                m_toDate = value;
            }
        }

        /// <summary>
        /// 交易类型
        /// </summary>
        public OrderType OrderType
        {
            get
            {
                return m_orderType;
            }
            set
            {
                m_orderType = value;
            }
        }

        public string PayModeCode
        {
            get
            {
                return m_payModeCode;
            }
            set
            {
                m_payModeCode = value;
            }
        }

        /// <summary>
        /// 上传状态
        /// </summary>
        public int Status
        {
            // An int, whereas OfflineOrderData.UploadStatus is an UploadState enum, so comparing
            // them needs a cast; it starts at 0.
            get { return m_status; }
            set { m_status = value; }
        }

        /// <summary>
        /// 交易次数
        /// </summary>
        public int Frequency
        {
            get { return m_frequency; }
            set { m_frequency = value; }
        }
    }
}
