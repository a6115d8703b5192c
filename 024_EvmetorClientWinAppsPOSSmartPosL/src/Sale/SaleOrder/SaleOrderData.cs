/*
 * Models one sale order. It extends BaseData with header fields (type, source, state, pay state,
 * dates, discount settings, member, desks, operator) and lists of sale items, payments,
 * stored-value items and return info. Read-only totals are recomputed on every read from ItemList
 * or PayList, and item lines whose ProgressState is Return or ReturnPrinted are skipped.
 * SaleAmount is stored, and DiscountAmount is derived from it and OriginalAmount. SaleStatus and
 * DeskList fill themselves on read, and every list field starts empty, so a new order can be
 * filled without null checks.
 */
namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Sale.SaleOrder
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using Newtonsoft.Json;
    using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Authorize.User;
    using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.Desk;
    using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.SaleMan;
    using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BizCom;
    using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Common;
    using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Common.ComBase;
    using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Member.Archive;

    [Serializable]
    public class SaleOrderData : BaseData
    {
        /// <summary>
        /// SaleAmount is stored rather than computed. DiscountAmount subtracts it from
        /// OriginalAmount, so the discount only reflects item changes once SaleAmount is set again.
        /// </summary>
        private decimal m_saleAmount;
        private OrderFromType m_fromType;
        private string m_billDate;
        private string m_endBillDate;
        /// <summary>
        /// CustomerInfo, SaleManData and OperatorData start as fresh objects, MemberInfo starts
        /// null, and every setter accepts null.
        /// </summary>
        private OrderCustomerData m_customerInfo = new OrderCustomerData();
        private Decimal m_discountRate;
        private string m_discountScheme;
        private DiscountType m_discountType;
        private bool m_isPackage;
        /// <summary>
        /// A new order starts in the Place state with upload status confirm, ConsumerCount 1,
        /// IsMaster "0", and empty strings for memo, numbers, source and delete fields.
        /// </summary>
        private OrderState m_state = OrderState.Place;
        private OrderPayState m_payState;
        private string m_memo = "";
        private long m_memberId;
        private long m_deskId;
        private MemberData m_memberInfo;
        private OrderType m_saleType;
        private SaleManData m_saleManData = new SaleManData();
        private string m_cardNo = "";
        private SaleItemProgressStatus m_progressState;
        private List<DeskData> m_deskList = new List<DeskData>();
        private UserData m_operatorData = new UserData();
        private string m_orderNo = "";
        private int m_consumerCount = 1;
        private string m_flowNo = "";
        private string m_thirdFlowNo = "";
        private List<ReturnInfoData> m_returnInfoList = new List<ReturnInfoData>();
        private string m_sourceBillNo = "";
        /// <summary>
        /// This field stays null until the SaleStatus getter caches "1" in it or a caller assigns a
        /// value.
        /// </summary>
        private string m_saleStatus;
        private string m_orderId;
        private List<SaleItemData> m_itemList = new List<SaleItemData>();
        private List<PayItemData> m_payList = new List<PayItemData>();
        private List<StoreValueItem> m_storeList = new List<StoreValueItem>();
        private string m_timeSegment;
        private string m_returnReason = "";
        private string m_sourceBillId = "";
        private string m_sourceIds = "";
        private string m_sourceNos = "";
        private string m_deleteNos = "";
        private UploadState m_uploadStatus = UploadState.confirm;
        private string m_isMaster = "0";

        public SaleOrderData()
        {
        }

        public OrderType SaleType
        {
            get
            {
                return this.m_saleType;
            }
            set
            {
                this.m_saleType = value;
            }
        }

        public string OrderId
        {
            get
            {
                return this.m_orderId;
            }
            set
            {
                this.m_orderId = value;
            }
        }

        public string OrderNo
        {
            get
            {
                return this.m_orderNo;
            }
            set
            {
                this.m_orderNo = value;
            }
        }

        public string FlowNo
        {
            get
            {
                return this.m_flowNo;
            }
            set
            {
                this.m_flowNo = value;
            }
        }

        public string ThirdFlowNo
        {
            get
            {
                return this.m_thirdFlowNo;
            }
            set
            {
                this.m_thirdFlowNo = value;
            }
        }

        public string SourceBillNo
        {
            get
            {
                return this.m_sourceBillNo;
            }
            set
            {
                this.m_sourceBillNo = value;
            }
        }

        public string SourceBillId
        {
            get
            {
                return this.m_sourceBillId;
            }
            set
            {
                this.m_sourceBillId = value;
            }
        }

        public OrderFromType FromType
        {
            get
            {
                return this.m_fromType;
            }
            set
            {
                this.m_fromType = value;
            }
        }

        public OrderState State
        {
            get
            {
                return this.m_state;
            }
            set
            {
                this.m_state = value;
            }
        }

        public string StateName
        {
            get
            {
                // The text is looked up from State alone. The pay-state argument is always
                // OrderPayState.Empty, so PayState never affects it.
                return SaleOrderTool.GetStateText(this.State, OrderPayState.Empty);
            }
        }

        public OrderPayState PayState
        {
            get
            {
                return this.m_payState;
            }
            set
            {
                this.m_payState = value;
            }
        }

        public SaleItemProgressStatus ProgressState
        {
            get
            {
                return this.m_progressState;
            }
            set
            {
                this.m_progressState = value;
            }
        }

        public string BillDate
        {
            get
            {
                return this.m_billDate;
            }
            set
            {
                this.m_billDate = value;
            }
        }

        public string TimeSegment
        {
            get
            {
                return this.m_timeSegment;
            }
            set
            {
                this.m_timeSegment = value;
            }
        }
        public string EndBillDate
        {
            get
            {
                return this.m_endBillDate;
            }
            set
            {
                this.m_endBillDate = value;
            }
        }

        public decimal OriginalAmount
        {
            get
            {
                decimal result = 0;
                // For each line not in Return or ReturnPrinted state, this adds OriginalAmount,
                // OriginalAttcahAmount and OriginalChildAttcahAmount. For example, a line of
                // 10+2+1 and a returned line of 5 give 13. ItemList is read without a null check,
                // and an empty list gives 0.
                foreach (SaleItemData item in this.ItemList)
                {
                    if (item.ProgressState == SaleItemProgressStatus.Return || item.ProgressState == SaleItemProgressStatus.ReturnPrinted) continue;
                    result += item.OriginalAmount + item.OriginalAttcahAmount + item.OriginalChildAttcahAmount;
                }
                return result;
            }
        }

        public decimal SaleAmount
        {
            get
            {
                return this.m_saleAmount;
            }
            set
            {
                this.m_saleAmount = value;
            }
        }

        public decimal DiscountAmount
        {
            get
            {
                // For example, OriginalAmount 13 and SaleAmount 11 give 2. If SaleAmount is
                // larger, the result is negative because no clamping is done.
                return this.OriginalAmount - this.SaleAmount;
            }
        }

        public decimal PayAmount
        {
            get
            {
                // A null PayList yields 0 instead of throwing.
                if (this.PayList == null)
                    return 0;
                decimal result = 0;
                foreach (PayItemData item in this.PayList)
                {
                    // Only payments whose PayAction is SaleMoney and not Round are added, and
                    // every other action is skipped. For example, SaleMoney payments of 50 and 20
                    // plus a payment with another action of 5 give 70.
                    if (item.PayAction != PayAction.SaleMoney || item.PayAction == PayAction.Round) continue;
                    result += item.PayAmount;
                }
                return result;
            }
        }

        public decimal OrginalItemAmount
        {
            get
            {
                decimal result = 0;
                foreach (SaleItemData item in this.ItemList)
                {
                    // Like OriginalAmount, but this counts only each line's OriginalAmount and
                    // leaves out the Attcah amounts. Returned lines are skipped in the same way.
                    if (item.ProgressState == SaleItemProgressStatus.Return || item.ProgressState == SaleItemProgressStatus.ReturnPrinted) continue;
                    result += item.OriginalAmount;
                }
                return result;
            }
        }

        public decimal OrginalSpecAmount
        {
            get
            {
                decimal result = 0;
                foreach (SaleItemData item in this.ItemList)
                {
                    // Sums OriginalSpecAmount over every line not in Return or ReturnPrinted
                    // state.
                    if (item.ProgressState == SaleItemProgressStatus.Return || item.ProgressState == SaleItemProgressStatus.ReturnPrinted) continue;
                    result += item.OriginalSpecAmount;
                }
                return result;
            }
        }

        public decimal AllowDiscountAmount
        {
            get
            {
                // Sum of the two discountable subtotals below, one over item amounts and one over
                // spec amounts. For example, 40 + 6 = 46.
                return this.AllowDiscounItemAmount + this.AllowDiscountSpecAmount;
            }
        }


        public decimal AllowDiscounItemAmount
        {
            get
            {
                decimal result = 0.0M;
                foreach (SaleItemData item in this.ItemList)
                {
                    if (item.ProgressState == SaleItemProgressStatus.Return || item.ProgressState == SaleItemProgressStatus.ReturnPrinted) continue;
                    // A line is discountable when it has no ItemData, or when its CategoryId is
                    // non-zero and its DefaultOptionData is missing or has IsAllowDiscount other
                    // than "N". A line with ItemData and CategoryId 0 never counts. The comparison
                    // is case-sensitive, so "n" still counts as allowed.
                    if (item.ItemData == null || (item.ItemData.CategoryId != 0 && (item.ItemData.DefaultOptionData == null || item.ItemData.DefaultOptionData.IsAllowDiscount != "N" )))
                        result += item.OriginalAmount;
                }
                return result;
            }
        }

        /// <summary>
        /// 增加限制允许折扣计算 
        /// </summary>
        public decimal AllowDiscountSpecAmount
        {
            get
            {
                decimal result = 0.0M;
                foreach (SaleItemData item in this.ItemList)
                {
                    if (item.ProgressState == SaleItemProgressStatus.Return
                        || item.ProgressState == SaleItemProgressStatus.ReturnPrinted)
                        continue;
                    // Uses the same discountable test as AllowDiscounItemAmount, applied to
                    // OriginalSpecAmount, so both subtotals agree on which lines qualify.
                    if (item.ItemData == null
                        || (item.ItemData.CategoryId != 0
                        && (item.ItemData.DefaultOptionData == null || item.ItemData.DefaultOptionData.IsAllowDiscount != "N")))
                        result += item.OriginalSpecAmount;
                }
                return result;
            }
        }

        public string DiscountScheme
        {
            get
            {
                return this.m_discountScheme;
            }
            set
            {
                this.m_discountScheme = value;
            }
        }
        public DiscountType DiscountType
        {
            get
            {
                return this.m_discountType;
            }
            set
            {
                this.m_discountType = value;
            }
        }

        /// <summary>
        /// DiscountRate is a decimal here but an int in SynBillData, so converting between them
        /// needs explicit rounding or truncation.
        /// </summary>
        public decimal DiscountRate
        {
            get
            {
                return this.m_discountRate;
            }
            set
            {
                this.m_discountRate = value;
            }
        }

        public UserData OperatorData
        {
            get
            {
                return this.m_operatorData;
            }
            set
            {
                this.m_operatorData = value;
            }
        }

        public SaleManData SaleManData
        {
            get
            {
                return this.m_saleManData;
            }
            set
            {
                this.m_saleManData = value;
            }
        }

        public OrderCustomerData CustomerInfo
        {
            get
            {
                return this.m_customerInfo;
            }
            set
            {
                this.m_customerInfo = value;
            }
        }

        public MemberData MemberInfo
        {
            get
            {
                return this.m_memberInfo;
            }
            set
            {
                this.m_memberInfo = value;
            }
        }

        public string CardNo
        {
            get
            {
                return this.m_cardNo;
            }
            set
            {
                this.m_cardNo = value;
            }
        }

        public DeskData DeskData
        {
            get
            {
                // The first entry of DeskList is taken as the order's desk, and an empty list
                // gives null.
                if (this.DeskList != null && this.DeskList.Count > 0)
                {
                    return this.DeskList[0];
                }
                return null;
            }
        }

        public List<DeskData> DeskList
        {
            get
            {
                // A list set to null is replaced by a new empty list on the next read, so this
                // getter never returns null.
                if (this.m_deskList == null)
                {
                    this.m_deskList = new List<DeskData>();
                }
                return this.m_deskList;
            }
            set
            {
                this.m_deskList = value;
            }
        }

        public int ConsumerCount
        {
            get
            {
                return this.m_consumerCount;
            }
            set
            {
                this.m_consumerCount = value;
            }
        }
        /// <summary>
        /// 商品明细是不需要序列化的。
        /// </summary>
        [JsonIgnore]
        public List<SaleItemData> ItemList
        {
            // Newtonsoft skips ItemList, so an order rebuilt from JSON keeps the empty list from
            // the field initializer, and item-based totals read 0 on that copy. PayList and
            // StoreList are still written. JsonIgnore does not affect binary serialization, which
            // still includes m_itemList.
            get
            {
                return this.m_itemList;
            }
            set
            {
                this.m_itemList = value;
            }
        }
        public List<PayItemData> PayList
        {
            get
            {
                // Unlike DeskList, a null written here is kept as is; PayAmount treats it as 0.
                return this.m_payList;
            }
            set
            {
                this.m_payList = value;
            }
        }

        public List<StoreValueItem> StoreList
        {
            get
            {
                return this.m_storeList;
            }
            set
            {
                this.m_storeList = value;
            }
        }

        public string Memo
        {
            get
            {
                return this.m_memo;
            }
            set
            {
                this.m_memo = value;
            }
        }
        public string ReturnReason
        {
            get
            {
                return this.m_returnReason;
            }
            set
            {
                this.m_returnReason = value;
            }
        }

        public List<ReturnInfoData> ReturnInfoList
        {
            get
            {
                return this.m_returnInfoList;
            }
            set
            {
                this.m_returnInfoList = value;
            }
        }

        /// <summary>
        /// IsPackage is a bool here, whereas SynBillData carries it as an int.
        /// </summary>
        public bool IsPackage
        {
            get
            {
                return this.m_isPackage;
            }
            set
            {
                this.m_isPackage = value;
            }
        }

        public long MemberId
        {
            get
            {
                return this.m_memberId;
            }
            set
            {
                this.m_memberId = value;
            }
        }

        /// <summary>
        /// DeskId is stored independently of DeskList and DeskData, and setting one does not update
        /// the others.
        /// </summary>
        public long DeskId
        {
            get
            {
                return this.m_deskId;
            }
            set
            {
                this.m_deskId = value;
            }
        }
        /// <summary>
        /// AssistDeskId is a separate auto-property that defaults to 0 and is not tied to DeskId or
        /// DeskList.
        /// </summary>
        public long AssistDeskId { get; set; }
        public string SourceIds
        {
            get
            {
                // SourceIds, SourceNos and DeleteNos start as empty strings, and this class
                // imposes no format on what they hold.
                return m_sourceIds;
            }
            set
            {
                m_sourceIds = value;
            }
        }
        public string SourceNos
        {
            get
            {
                return m_sourceNos;
            }
            set
            {
                m_sourceNos = value;
            }
        }

        public string DeleteNos
        {
            get { return m_deleteNos; }
            set { m_deleteNos = value; }
        }

        public UploadState UploadStatus
        {
            get { return m_uploadStatus; }
            set { m_uploadStatus = value; }
        }

        /// <summary>
        /// 0：主单，1：子单 默认为0
        /// </summary>
        public string IsMaster
        {
            get
            {
                return m_isMaster;
            }
            set
            {
                m_isMaster = value;
            }
        }

        public string SaleStatus
        {
            get
            {
                // When no value is held, this scans ItemList and caches "1" as soon as a line has
                // ActionType RETURN or a positive ReturnQuantity; for example, quantities 0, 0 and
                // 2 give "1". If nothing matches, the field stays null or empty and the scan
                // repeats on every read. A non-empty value is returned without scanning, so a
                // cached "1" remains even after returned lines are removed.
                if (string.IsNullOrEmpty(m_saleStatus))
                {
                    foreach (var item in ItemList)
                    {
                        if (item.ActionType == SeleItemActionType.RETURN || item.ReturnQuantity > 0)
                        {
                            m_saleStatus = "1";
                            break;
                        }
                    }
                }
                return m_saleStatus;
            }
            set
            {
                m_saleStatus = value;
            }
        }
    }
}
