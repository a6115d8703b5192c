/*
 * Collects the filter values for report queries in one serializable object. Callers set only the
 * criteria they need and leave the rest at their defaults, and nothing here validates or
 * cross-checks them. Most properties read and write a private field, and the rest are
 * auto-properties. Dates are strings, so their format is whatever the setter and the consumer
 * agree on. The only defaults other than a type's zero or null come from field initializers:
 * IsConn and IsDefault start true, SelectRegion starts at "0" and Rate starts at 1.00.
 */
using System;

namespace EVMETOR.Middleware.Models.Reports
{
    /// <summary>
    /// [Serializable] lets formatters that honour it store every instance field, private ones
    /// included. Renaming or removing a backing field therefore changes that stored form, even when
    /// the public property stays the same.
    /// </summary>
    [Serializable]
    public class ReportQueryParameterModel
    {
        /// <summary>
        /// The constructor body is empty, and field initializers run before it, so each new
        /// instance starts with the values set on the fields below.
        /// </summary>
        public ReportQueryParameterModel()
        {
        }

        /// <summary>
        /// Starts true, so IsDefault reads true on a new instance until a caller sets it false.
        /// </summary>
        private bool _isDefault = true;

        /// <summary>
        /// Starts true, so IsConn is on by default and must be set false explicitly to turn it off.
        /// </summary>
        private bool _isConn = true;

        /// <summary>
        /// 合并连锁总部
        /// </summary>
        public bool IsConn
        {
            get
            {
                return this._isConn;
            }
            set
            {
                this._isConn = value;
            }
        }

        /// <summary>
        /// Starts as "0", which the SelectRegion comment lists as all regions. The setter accepts
        /// any string, including null or codes outside that list.
        /// </summary>
        private string _selectRegion = "0";

        /// <summary>
        /// 区域 (0:全部 1:自营 2:加盟商 3:国内 4:国外 5:津中 6:石家庄)
        /// </summary>
        public string SelectRegion
        {
            get
            {
                return this._selectRegion;
            }
            set
            {
                this._selectRegion = value;
            }
        }
        /// <summary>
        /// 特殊处理类型
        /// </summary>
        public string SpecialType { get; set; }
        /// <summary>
        /// The three date pairs (plain, g-prefixed and l-prefixed) are independent string fields.
        /// Nothing checks that a begin date comes before its end date, or that any of them parse as
        /// dates.
        /// </summary>
        private string _beginDate;

        private string _endDate;

        private string _gBeginDate;

        private string _gEndDate;

        private string _lBeginDate;

        private string _lEndDate;

        private string _sheetNo;

        private string _branchNo;

        /// <summary>
        /// decimal(100, 0, 0, false, 2) is 100 with a scale of two, which is 1.00. Rate therefore
        /// starts at 1.00 rather than zero, and because the scale is kept it formats as "1.00".
        /// </summary>
        private decimal _rate = new decimal(100, 0, 0, false, 2);

        /// <summary>
        /// 销售统计汇总分类类别
        /// 1：门店 2：菜品 3：日期 4：营业时段
        /// </summary>
        private int _iType;

        /// <summary>
        /// 销售统计汇总分类类别
        /// 1：门店 2：菜品 3：日期 4：营业时段
        /// </summary>
        public int IType
        {
            get
            {
                return this._iType;
            }
            // Stores any int without checking it against the 1 to 4 categories listed above. A new
            // instance holds 0, which is none of them.
            set
            {
                this._iType = value;
            }
        }

        /// <summary>
        /// 单据查询 - 根据是否入账金额排序
        /// </summary>
        public bool SortByIsRealIncome { get; set; }

        private string _transNo;

        private string _supcustNo;

        private string _customerNo;

        /// <summary>
        /// Nullable, so an unset status (null) stays distinct from a status of 0. OrderStatus1 is a
        /// separate string, and nothing keeps the two in step.
        /// </summary>
        private int? _orderStatus;

        private string _orderStatus1;

        private string _approveFlag;

        /// <summary>
        /// Also nullable, so a missing amount (null) stays distinct from an amount of 0.
        /// </summary>
        private decimal? _sheetAmt;

        private string _operID;

        private string _branchFlag;

        private string _d_branchNo;

        private string _otherApprFlag;

        private string _branchArea;

        /// <summary>
        /// CheckNo is an auto-property declared among the backing fields, with no field of its own
        /// here.
        /// </summary>
        public string CheckNo { get; set; }

        private string _customerArea;

        /// <summary>
        /// _itemClsNo, _itemBigClsNo and _itemSmallClsNo back three separate properties, so setting
        /// one class number leaves the other two unchanged.
        /// </summary>
        private string _itemClsNo;
        private string _itemBigClsNo;

        private string _itemSmallClsNo;

        private string _itemNo;

        private string _brandNo;

        private string _payType;

        private string _barCode;

        private string _vipNo;

        private string _vipType;

        private string _cardID;

        private string _saleMan;

        private string _flowNo;

        private string _posNo;

        private string _payway;

        private string _item_subno;
        /// <summary>
        /// A compact one-line wrapper over _item_subno that behaves exactly like the longer get/set
        /// wrappers below.
        /// </summary>
        public string Item_subno { get { return _item_subno; } set { _item_subno = value; } }

        /// <summary>
        /// PayWay and PayType are separate properties over separate fields, so setting one leaves
        /// the other unchanged.
        /// </summary>
        public string PayWay
        {
            get
            {
                return this._payway;
            }
            set
            {
                this._payway = value;
            }
        }

        public string PosNo
        {
            get
            {
                return this._posNo;
            }
            set
            {
                this._posNo = value;
            }
        }

        public string FlowNo
        {
            get
            {
                return this._flowNo;
            }
            set
            {
                this._flowNo = value;
            }
        }

        public string SaleMan
        {
            get
            {
                return this._saleMan;
            }
            set
            {
                this._saleMan = value;
            }
        }

        public string CardID
        {
            get
            {
                return this._cardID;
            }
            set
            {
                this._cardID = value;
            }
        }

        public string VipType
        {
            get
            {
                return this._vipType;
            }
            set
            {
                this._vipType = value;
            }
        }

        public string VipNo
        {
            get
            {
                return this._vipNo;
            }
            set
            {
                this._vipNo = value;
            }
        }

        public string BarCode
        {
            get
            {
                return this._barCode;
            }
            set
            {
                this._barCode = value;
            }
        }

        public string PayType
        {
            get
            {
                return this._payType;
            }
            set
            {
                this._payType = value;
            }
        }

        public string BrandNo
        {
            get
            {
                return this._brandNo;
            }
            set
            {
                this._brandNo = value;
            }
        }

        public string ItemNo
        {
            get
            {
                return this._itemNo;
            }
            set
            {
                this._itemNo = value;
            }
        }

        /// <summary>
        /// Exposes _isDefault, which is declared near the top with a true initializer.
        /// </summary>
        public bool IsDefault
        {
            get
            {
                return this._isDefault;
            }
            set
            {
                this._isDefault = value;
            }
        }

        /// <summary>
        /// BeginDate and EndDate store exactly what is given, including null or an empty string,
        /// with no parsing or trimming.
        /// </summary>
        public string BeginDate
        {
            get
            {
                return this._beginDate;
            }
            set
            {
                this._beginDate = value;
            }
        }

        public string EndDate
        {
            get
            {
                return this._endDate;
            }
            set
            {
                this._endDate = value;
            }
        }

        public string gBeginDate
        {
            get
            {
                return this._gBeginDate;
            }
            set
            {
                this._gBeginDate = value;
            }
        }

        public string gEndDate
        {
            get
            {
                return this._gEndDate;
            }
            set
            {
                this._gEndDate = value;
            }
        }

        public string lBeginDate
        {
            get
            {
                return this._lBeginDate;
            }
            set
            {
                this._lBeginDate = value;
            }
        }

        public string lEndDate
        {
            get
            {
                return this._lEndDate;
            }
            set
            {
                this._lEndDate = value;
            }
        }

        public string SheetNo
        {
            get
            {
                return this._sheetNo;
            }
            set
            {
                this._sheetNo = value;
            }
        }

        public string BranchNo
        {
            get
            {
                return this._branchNo;
            }
            set
            {
                this._branchNo = value;
            }
        }

        public string TransNo
        {
            get
            {
                return this._transNo;
            }
            set
            {
                this._transNo = value;
            }
        }

        public string SupcustNo
        {
            get
            {
                return this._supcustNo;
            }
            set
            {
                this._supcustNo = value;
            }
        }

        public string CustomerNo
        {
            get
            {
                return this._customerNo;
            }
            set
            {
                this._customerNo = value;
            }
        }

        /// <summary>
        /// Passes the nullable int straight through, so null survives a round trip.
        /// </summary>
        public int? OrderStatus
        {
            get
            {
                return this._orderStatus;
            }
            set
            {
                this._orderStatus = value;
            }
        }

        public string OrderStatus1
        {
            get
            {
                return this._orderStatus1;
            }
            set
            {
                this._orderStatus1 = value;
            }
        }

        public string ApproveFlag
        {
            get
            {
                return this._approveFlag;
            }
            set
            {
                this._approveFlag = value;
            }
        }

        public decimal? SheetAmt
        {
            get
            {
                return this._sheetAmt;
            }
            set
            {
                this._sheetAmt = value;
            }
        }

        public string OperID
        {
            get
            {
                return this._operID;
            }
            set
            {
                this._operID = value;
            }
        }

        public string BranchFlag
        {
            get
            {
                return this._branchFlag;
            }
            set
            {
                this._branchFlag = value;
            }
        }

        public string D_branchNo
        {
            get
            {
                return this._d_branchNo;
            }
            set
            {
                this._d_branchNo = value;
            }
        }

        public string OtherApprFlag
        {
            get
            {
                return this._otherApprFlag;
            }
            set
            {
                this._otherApprFlag = value;
            }
        }

        public string BranchArea
        {
            get
            {
                return this._branchArea;
            }
            set
            {
                this._branchArea = value;
            }
        }

        public string CustomerArea
        {
            get
            {
                return this._customerArea;
            }
            set
            {
                this._customerArea = value;
            }
        }

        public string ItemClsNo
        {
            get
            {
                return this._itemClsNo;
            }
            set
            {
                this._itemClsNo = value;
            }
        }

        public string ItemBigClsNo
        {
            get
            {
                return this._itemBigClsNo;
            }
            set
            {
                this._itemBigClsNo = value;
            }
        }

        public string ItemSmallClsNo
        {
            get
            {
                return this._itemSmallClsNo;
            }
            set
            {
                this._itemSmallClsNo = value;
            }
        }

        /// <summary>
        /// 小类编号
        /// </summary>
        public string SmallClsNo
        {
            // Reads _SmallClsNo, which is declared after this property. SmallClsNo is independent
            // of ItemSmallClsNo, so filling one leaves the other null.
            get
            {
                return this._SmallClsNo;
            }
            set
            {
                this._SmallClsNo = value;
            }
        }
        private string _SmallClsNo;
        /// <summary>
        /// Backed by _computer, which is declared much further down among the auto-properties.
        /// Field order does not affect C# member lookup, so this works as written.
        /// </summary>
        public string Computer
        {
            get
            {
                return this._computer;
            }
            set
            {
                this._computer = value;
            }
        }

        private string _query_selfVip;

        /// <summary>
        /// The property and backing field names are spelled differently (QueryselfVip and
        /// _query_selfVip), so search for both when renaming.
        /// </summary>
        public string QueryselfVip
        {
            get
            {
                return this._query_selfVip;
            }

            set
            {
                this._query_selfVip = value;
            }
        }

        /// <summary>
        /// 商品部门权限
        /// </summary>
        public string DataGrantBranch { get; set; }

        /// <summary>
        /// 门店类别权限
        /// </summary>
        public string DataGrantType { get; set; }

        /// <summary>
        /// 商品类别权限
        /// </summary>
        public string ItemClsDataGrant { get; set; }

        /// <summary>
        /// 品牌权限
        /// </summary>
        public string ItemBrandDataGrant { get; set; }

        /// <summary>
        /// 费用编码
        /// </summary>
        public string FeeCode { get; set; }

        /// <summary>
        /// 是否是有效可参加折扣的菜品
        /// </summary>
        public bool ValidStock { get; set; }

        /// <summary>
        /// 折扣金额与一般商品金额比较
        /// </summary>
        public string ConditionEx { get; set; }

        /// <summary>
        /// 查询时与Operid是否相等
        /// </summary>
        public string OperIDEqual { get; set; }

        /// <summary>
        /// 预定单标识
        /// </summary>
        public bool IsSheetKHHD { get; set; }

        /// <summary>
        /// 宝宝名称
        /// </summary>
        public string BabyName { get; set; }

        /// <summary>
        /// 联系电话
        /// </summary>
        public string TelNumber { get; set; }

        /// <summary>
        /// 服务类型
        /// </summary>
        public string ServerType { get; set; }

        /// <summary>
        /// 服务项目
        /// </summary>
        public string ServerItem { get; set; }

        /// <summary>
        /// 主供应商
        /// </summary>
        public string MainSupCust { get; set; }

        /// <summary>
        /// 规格
        /// </summary>
        public string ItemSize { get; set; }

        /// <summary>
        /// 品牌
        /// </summary>
        public string ItemBrand { get; set; }
        private string _computer;
        /// <summary>
        /// A one-line wrapper over _busType, which is declared on the next line. It holds any
        /// string unchecked.
        /// </summary>
        public string BusType { get { return this._busType; } set { this._busType = value; } }
        private string _busType;

        public string Spec
        {
            get
            {
                return this._spec;
            }
            set
            {
                this._spec = value;
            }
        }

        private string _spec;

        public string BusMode
        {
            get
            {
                return this._busMode;
            }
            set
            {
                this._busMode = value;
            }
        }

        private string _busMode;

        public string QueryType
        {
            get
            {
                return this._queryType;
            }
            set
            {
                this._queryType = value;
            }
        }

        private string _queryType;

        /// <summary>
        /// Returns the 1.00 default until set. The setter accepts any decimal, including zero or
        /// negative values, without checking it.
        /// </summary>
        public decimal Rate
        {
            get
            {
                return this._rate;
            }
            set
            {
                this._rate = value;
            }
        }

        /// <summary>
        /// IsNormalDay and the auto-properties after it have no initializers, so they start false
        /// or null.
        /// </summary>
        public bool IsNormalDay { get; set; }

        /// <summary>
        /// 分公司
        /// </summary>
        public string BranchNo1 { get; set; }

        /// <summary>
        /// 分公司
        /// </summary>
        public string BranchNo2 { get; set; }

        /// <summary>
        /// 门店
        /// </summary>
        public string BranchNo3 { get; set; }

        /// <summary>
        /// 分公司
        /// </summary>
        public string DeptNo { get; set; }

        /// <summary>
        /// 门店
        /// </summary>
        public string MDeptNo { get; set; }

        /// <summary>
        /// 1仅分类汇总
        /// </summary>
        public string SummaryType { get; set; }
    }
}
