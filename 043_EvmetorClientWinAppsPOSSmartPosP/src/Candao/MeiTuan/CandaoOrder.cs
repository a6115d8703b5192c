/*
 * Carries one takeaway order as a flat set of properties: identifiers, store and brand, customer
 * contact, timing, payment, invoice, a price breakdown, discounts, products and delivery details.
 * Most properties just store and return a field, but a few getters derive a value. extOrderId and
 * extOrderNo fall back along a chain to orderId, subStoreId falls back to storeId, and
 * businessType never returns null. The collections and userExtInfo are created with the object, so
 * a fresh order has empty lists, though any setter can still replace them with null.
 */
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway;
using System;
using System.Collections.Generic;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL;
using Evmetor.Client.WinApps.POS.SmartLog;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Candao.MeiTuan
{
  /// <summary>
  /// Nothing here keeps the price fields consistent with each other; price, originPrice,
  /// discountPrice and the fee fields are stored independently, so totals must be computed and
  /// checked by the caller.
  /// </summary>
  public class CandaoOrder
  {
    /// <summary>
    /// Root of the identifier fallback: extOrderNo copies this value when it has none of its own,
    /// and extOrderId then copies extOrderNo.
    /// </summary>
    private string m_orderId;
    private string m_extOrderId;
    private string m_extOrderNo;
    private string m_orderNo;
    /// <summary>
    /// sn and thirdSn are independent strings; neither falls back to the other.
    /// </summary>
    private string m_sn;
    private string m_thirdSn;
    private string m_storeId;
    /// <summary>
    /// Read through subStoreId, which substitutes storeId whenever this is null or empty.
    /// </summary>
    private string m_subStoreId;
    private string m_storeName;
    /// <summary>
    /// An integer, while storeId and menuId are text, so the id types cannot be mixed without
    /// conversion.
    /// </summary>
    private int m_brandId;
    private string m_brandName;
    private string m_menuId;
    /// <summary>
    /// Float, so fractional counts are allowed.
    /// </summary>
    private float m_counts;
    /// <summary>
    /// Coordinates are kept as strings; parse them before any distance calculation.
    /// </summary>
    private string m_longitude;
    private string m_latitude;
    private string m_name;
    private string m_phone;
    /// <summary>
    /// Stored separately from phone; the class never derives one from the other.
    /// </summary>
    private string m_hiddenPhone;
    private string m_takeNo;
    private string m_tableNum;
    private string m_address;
    /// <summary>
    /// Starts at "1" so a new order has a business type even if the source omits it; the getter
    /// also maps a later null back to "1".
    /// </summary>
    private string m_businessType = "1";
    /// <summary>
    /// Enum-typed fields hold the enum's 0 value until set, whether or not a named member has that
    /// value.
    /// </summary>
    private TakeawayCandaoOrderType m_orderType;
    /// <summary>
    /// An int rather than a bool, stored exactly as given.
    /// </summary>
    private int m_book;
    /// <summary>
    /// Nullable, so an absent time stays null instead of becoming DateTime.MinValue; the same holds
    /// for the other DateTime? fields.
    /// </summary>
    private DateTime? m_sendTime;
    private string m_fromType;
    private TakeawayCandaoOrderStatus m_orderStatus;
    private DateTime? m_orderTime;
    private DateTime? m_finishTime;
    private DateTime? m_orderDate;
    private string m_userNote;
    private TakeawayCandaoPayType m_payType;
    private bool m_isPayed;
    private string m_currency;
    /// <summary>
    /// Created empty with the order so callers can add or iterate without a null check, as long as
    /// nothing assigns null through the setter.
    /// </summary>
    private List<CandaoPaymentDetail> m_paymentDetails = new List<CandaoPaymentDetail>();
    private bool m_isInvoice;
    private TakeawayCandaoInvoiceType m_invoiceType;
    private string m_invoice;
    private string m_taxNo;
    private int m_peopleNum;
    private float m_weight;
    private bool m_isThirdDistribute;
    private string m_distributeTypeCode;
    /// <summary>
    /// All price and fee fields below are float, so adding several of them can carry binary
    /// rounding error; round when totaling or displaying.
    /// </summary>
    private float m_price;
    private float m_originPrice;
    private float m_productPrice;
    private float m_realTimeProductPrice;
    private float m_deliveryFee;
    private float m_mealFee;
    private float m_discountPrice;
    private float m_merchantBearPrice;
    private float m_thirdPlatformBearPrice;
    private float m_agentBearPrice;
    private float m_commission;
    private float m_allowanceServiceFee;
    private float m_baseLogisticsServiceFee;
    private float m_distanceIncreaseFee;
    private float m_timeIntervalMarkUpFee;
    private float m_merchantPrice;
    private string m_userChannel;
    private string m_thirdUserId;
    private int m_userId;
    private string m_registerPhone;
    private bool m_isStoreFirstOrder;
    private bool m_isBrandFirstOrder;
    /// <summary>
    /// Created with the order, so userExtInfo is non-null until a setter assigns null.
    /// </summary>
    private CandaoOrderUserExtInfo m_userExtInfo = new CandaoOrderUserExtInfo();
    private List<CandaoOrderDiscount> m_discounts = new List<CandaoOrderDiscount>();
    private List<CandaoOrderProduct> m_products = new List<CandaoOrderProduct>();
    private string m_deliverySysType;
    private string m_deliverySysName;
    private TakeawayCandaoDriverStatus m_driverStatus;
    private string m_deliveryOrderNo;
    private List<CandaoOrderDriver> m_orderDrivers = new List<CandaoOrderDriver>();
    /// <summary>
    /// A price-like value kept as a string, unlike the float price fields, so it must be parsed
    /// before use; virtualCommission is the same.
    /// </summary>
    private string m_virtualMerchantPrice;
    private string m_virtualCommission;

    public CandaoOrder()
    {
    }

    public string orderId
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

    /// <summary>
    /// The getter may write. When the stored value is null or empty it copies extOrderNo into the
    /// field, and extOrderNo may first copy orderId. Example: with only orderId = "A1" set, the
    /// first read stores "A1" in both m_extOrderNo and m_extOrderId and returns "A1". If orderId
    /// later changes to "B2", extOrderId still returns "A1" because the copied value is now
    /// non-empty. If orderId is also null, nothing is kept and the lookup repeats on every read.
    /// </summary>
    public string extOrderId
    {
      get
      {
        // Reads the extOrderNo property, not its field, so the orderId fallback there runs first.
        if (string.IsNullOrEmpty(this.m_extOrderId))
          this.m_extOrderId = this.extOrderNo;
        return this.m_extOrderId;
      }
      set
      {
        this.m_extOrderId = value;
      }
    }

    /// <summary>
    /// The same caching fallback one level down: a null or empty value is replaced by orderId and
    /// kept, so later changes to orderId do not reach it.
    /// </summary>
    public string extOrderNo
    {
      get
      {
        if (string.IsNullOrEmpty(this.m_extOrderNo))
          this.m_extOrderNo = this.m_orderId;
        return this.m_extOrderNo;
      }
      set
      {
        this.m_extOrderNo = value;
      }
    }

    public string orderNo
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

    public string sn
    {
      get
      {
        return this.m_sn;
      }
      set
      {
        this.m_sn = value;
      }
    }

    public string thirdSn
    {
      get
      {
        return this.m_thirdSn;
      }
      set
      {
        this.m_thirdSn = value;
      }
    }

    public string storeId
    {
      get
      {
        return this.m_storeId;
      }
      set
      {
        this.m_storeId = value;
      }
    }

    /// <summary>
    /// Unlike the identifier chain above, this fallback is never stored, so the result follows
    /// storeId until a non-empty subStoreId is set. Example: storeId "S1" with subStoreId unset
    /// returns "S1"; after storeId becomes "S2" it returns "S2".
    /// </summary>
    public string subStoreId
    {
      get
      {
        // Tests both null and empty, so assigning "" also falls back to storeId.
        if (string.IsNullOrEmpty(this.m_subStoreId))
          return this.m_storeId;
        return this.m_subStoreId;
      }
      set
      {
        this.m_subStoreId = value;
      }
    }

    public string storeName
    {
      get
      {
        return this.m_storeName;
      }
      set
      {
        this.m_storeName = value;
      }
    }

    public int brandId
    {
      get
      {
        return this.m_brandId;
      }
      set
      {
        this.m_brandId = value;
      }
    }

    public string brandName
    {
      get
      {
        return this.m_brandName;
      }
      set
      {
        this.m_brandName = value;
      }
    }

    public string menuId
    {
      get
      {
        return this.m_menuId;
      }
      set
      {
        this.m_menuId = value;
      }
    }

    public float counts
    {
      get
      {
        return this.m_counts;
      }
      set
      {
        this.m_counts = value;
      }
    }

    public string longitude
    {
      get
      {
        return this.m_longitude;
      }
      set
      {
        this.m_longitude = value;
      }
    }

    public string latitude
    {
      get
      {
        return this.m_latitude;
      }
      set
      {
        this.m_latitude = value;
      }
    }

    public string name
    {
      get
      {
        return this.m_name;
      }
      set
      {
        this.m_name = value;
      }
    }

    public string phone
    {
      get
      {
        return this.m_phone;
      }
      set
      {
        this.m_phone = value;
      }
    }

    public string hiddenPhone
    {
      get
      {
        return this.m_hiddenPhone;
      }
      set
      {
        this.m_hiddenPhone = value;
      }
    }

    public string takeNo
    {
      get
      {
        return this.m_takeNo;
      }
      set
      {
        this.m_takeNo = value;
      }
    }

    public string tableNum
    {
      get
      {
        return this.m_tableNum;
      }
      set
      {
        this.m_tableNum = value;
      }
    }

    public string address
    {
      get
      {
        return this.m_address;
      }
      set
      {
        this.m_address = value;
      }
    }

    /// <summary>
    /// The ?? replaces only null; assigning an empty string makes the getter return "", not "1".
    /// </summary>
    public string businessType
    {
      get
      {
        return this.m_businessType ?? "1";
      }
      set
      {
        this.m_businessType = value;
      }
    }

    public TakeawayCandaoOrderType orderType
    {
      get
      {
        return this.m_orderType;
      }
      set
      {
        this.m_orderType = value;
      }
    }

    public int book
    {
      get
      {
        return this.m_book;
      }
      set
      {
        this.m_book = value;
      }
    }

    public DateTime? sendTime
    {
      get
      {
        return this.m_sendTime;
      }
      set
      {
        this.m_sendTime = value;
      }
    }

    public string fromType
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

    /// <summary>
    /// Stored as given; no order of status changes is enforced here.
    /// </summary>
    public TakeawayCandaoOrderStatus orderStatus
    {
      get
      {
        return this.m_orderStatus;
      }
      set
      {
        this.m_orderStatus = value;
      }
    }

    public DateTime? orderTime
    {
      get
      {
        return this.m_orderTime;
      }
      set
      {
        this.m_orderTime = value;
      }
    }

    public DateTime? finishTime
    {
      get
      {
        return this.m_finishTime;
      }
      set
      {
        this.m_finishTime = value;
      }
    }

    public DateTime? orderDate
    {
      get
      {
        return this.m_orderDate;
      }
      set
      {
        this.m_orderDate = value;
      }
    }

    public string userNote
    {
      get
      {
        return this.m_userNote;
      }
      set
      {
        this.m_userNote = value;
      }
    }

    public TakeawayCandaoPayType payType
    {
      get
      {
        return this.m_payType;
      }
      set
      {
        this.m_payType = value;
      }
    }

    /// <summary>
    /// Independent of paymentDetails; nothing cross-checks the flag against the recorded payments.
    /// </summary>
    public bool isPayed
    {
      get
      {
        return this.m_isPayed;
      }
      set
      {
        this.m_isPayed = value;
      }
    }

    public string currency
    {
      get
      {
        return this.m_currency;
      }
      set
      {
        this.m_currency = value;
      }
    }

    /// <summary>
    /// The setter replaces the list instance; assigning null discards the empty default, and every
    /// reader then needs a null check.
    /// </summary>
    public List<CandaoPaymentDetail> paymentDetails
    {
      get
      {
        return this.m_paymentDetails;
      }
      set
      {
        this.m_paymentDetails = value;
      }
    }

    /// <summary>
    /// invoiceType, invoice and taxNo are stored whether or not this flag is set, so readers decide
    /// whether to honor them.
    /// </summary>
    public bool isInvoice
    {
      get
      {
        return this.m_isInvoice;
      }
      set
      {
        this.m_isInvoice = value;
      }
    }

    public TakeawayCandaoInvoiceType invoiceType
    {
      get
      {
        return this.m_invoiceType;
      }
      set
      {
        this.m_invoiceType = value;
      }
    }

    public string invoice
    {
      get
      {
        return this.m_invoice;
      }
      set
      {
        this.m_invoice = value;
      }
    }

    public string taxNo
    {
      get
      {
        return this.m_taxNo;
      }
      set
      {
        this.m_taxNo = value;
      }
    }

    public int peopleNum
    {
      get
      {
        return this.m_peopleNum;
      }
      set
      {
        this.m_peopleNum = value;
      }
    }

    public float weight
    {
      get
      {
        return this.m_weight;
      }
      set
      {
        this.m_weight = value;
      }
    }

    /// <summary>
    /// Stored separately from distributeTypeCode and the delivery fields; the class does not derive
    /// one from another.
    /// </summary>
    public bool isThirdDistribute
    {
      get
      {
        return this.m_isThirdDistribute;
      }
      set
      {
        this.m_isThirdDistribute = value;
      }
    }

    public string distributeTypeCode
    {
      get
      {
        return this.m_distributeTypeCode;
      }
      set
      {
        this.m_distributeTypeCode = value;
      }
    }

    public float price
    {
      get
      {
        return this.m_price;
      }
      set
      {
        this.m_price = value;
      }
    }

    public float originPrice
    {
      get
      {
        return this.m_originPrice;
      }
      set
      {
        this.m_originPrice = value;
      }
    }

    public float productPrice
    {
      get
      {
        return this.m_productPrice;
      }
      set
      {
        this.m_productPrice = value;
      }
    }

    public float realTimeProductPrice
    {
      get
      {
        return this.m_realTimeProductPrice;
      }
      set
      {
        this.m_realTimeProductPrice = value;
      }
    }

    public float deliveryFee
    {
      get
      {
        return this.m_deliveryFee;
      }
      set
      {
        this.m_deliveryFee = value;
      }
    }

    public float mealFee
    {
      get
      {
        return this.m_mealFee;
      }
      set
      {
        this.m_mealFee = value;
      }
    }

    public float discountPrice
    {
      get
      {
        return this.m_discountPrice;
      }
      set
      {
        this.m_discountPrice = value;
      }
    }

    public float merchantBearPrice
    {
      get
      {
        return this.m_merchantBearPrice;
      }
      set
      {
        this.m_merchantBearPrice = value;
      }
    }

    public float thirdPlatformBearPrice
    {
      get
      {
        return this.m_thirdPlatformBearPrice;
      }
      set
      {
        this.m_thirdPlatformBearPrice = value;
      }
    }

    public float agentBearPrice
    {
      get
      {
        return this.m_agentBearPrice;
      }
      set
      {
        this.m_agentBearPrice = value;
      }
    }

    public float commission
    {
      get
      {
        return this.m_commission;
      }
      set
      {
        this.m_commission = value;
      }
    }

    public float allowanceServiceFee
    {
      get
      {
        return this.m_allowanceServiceFee;
      }
      set
      {
        this.m_allowanceServiceFee = value;
      }
    }

    public float baseLogisticsServiceFee
    {
      get
      {
        return this.m_baseLogisticsServiceFee;
      }
      set
      {
        this.m_baseLogisticsServiceFee = value;
      }
    }

    public float distanceIncreaseFee
    {
      get
      {
        return this.m_distanceIncreaseFee;
      }
      set
      {
        this.m_distanceIncreaseFee = value;
      }
    }

    public float timeIntervalMarkUpFee
    {
      get
      {
        return this.m_timeIntervalMarkUpFee;
      }
      set
      {
        this.m_timeIntervalMarkUpFee = value;
      }
    }

    public float merchantPrice
    {
      get
      {
        return this.m_merchantPrice;
      }
      set
      {
        this.m_merchantPrice = value;
      }
    }

    public string userChannel
    {
      get
      {
        return this.m_userChannel;
      }
      set
      {
        this.m_userChannel = value;
      }
    }

    public string thirdUserId
    {
      get
      {
        return this.m_thirdUserId;
      }
      set
      {
        this.m_thirdUserId = value;
      }
    }

    public int userId
    {
      get
      {
        return this.m_userId;
      }
      set
      {
        this.m_userId = value;
      }
    }

    public string registerPhone
    {
      get
      {
        return this.m_registerPhone;
      }
      set
      {
        this.m_registerPhone = value;
      }
    }

    public bool isStoreFirstOrder
    {
      get
      {
        return this.m_isStoreFirstOrder;
      }
      set
      {
        this.m_isStoreFirstOrder = value;
      }
    }

    public bool isBrandFirstOrder
    {
      get
      {
        return this.m_isBrandFirstOrder;
      }
      set
      {
        this.m_isBrandFirstOrder = value;
      }
    }

    /// <summary>
    /// Replacing this object also replaces the default instance, so a null assignment makes later
    /// member access fail.
    /// </summary>
    public CandaoOrderUserExtInfo userExtInfo
    {
      get
      {
        return this.m_userExtInfo;
      }
      set
      {
        this.m_userExtInfo = value;
      }
    }

    /// <summary>
    /// Same default-empty rule as paymentDetails: non-null until a caller assigns null.
    /// </summary>
    public List<CandaoOrderDiscount> discounts
    {
      get
      {
        return this.m_discounts;
      }
      set
      {
        this.m_discounts = value;
      }
    }

    /// <summary>
    /// Same default-empty rule: an order created here starts with zero products, not a null list.
    /// </summary>
    public List<CandaoOrderProduct> products
    {
      get
      {
        return this.m_products;
      }
      set
      {
        this.m_products = value;
      }
    }

    public string deliverySysType
    {
      get
      {
        return this.m_deliverySysType;
      }
      set
      {
        this.m_deliverySysType = value;
      }
    }

    public string deliverySysName
    {
      get
      {
        return this.m_deliverySysName;
      }
      set
      {
        this.m_deliverySysName = value;
      }
    }

    /// <summary>
    /// Kept apart from orderDrivers and deliveryOrderNo; the class does not keep them consistent.
    /// </summary>
    public TakeawayCandaoDriverStatus driverStatus
    {
      get
      {
        return this.m_driverStatus;
      }
      set
      {
        this.m_driverStatus = value;
      }
    }

    public string deliveryOrderNo
    {
      get
      {
        return this.m_deliveryOrderNo;
      }
      set
      {
        this.m_deliveryOrderNo = value;
      }
    }

    /// <summary>
    /// Same default-empty rule; each entry holds one driver's name and phone.
    /// </summary>
    public List<CandaoOrderDriver> orderDrivers
    {
      get
      {
        return this.m_orderDrivers;
      }
      set
      {
        this.m_orderDrivers = value;
      }
    }

    /// <summary>
    /// A string, while merchantPrice is a float; the two are separate values, and neither is
    /// derived from the other.
    /// </summary>
    public string virtualMerchantPrice
    {
      get
      {
        return this.m_virtualMerchantPrice;
      }
      set
      {
        this.m_virtualMerchantPrice = value;
      }
    }

    public string virtualCommission
    {
      get
      {
        return this.m_virtualCommission;
      }
      set
      {
        this.m_virtualCommission = value;
      }
    }
  }
}
