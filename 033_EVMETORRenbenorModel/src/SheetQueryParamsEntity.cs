/*
 * Holds the criteria for a sheet-list query as a serializable set of optional values. Every member
 * is a plain get/set with no validation, conversion or cross-checking, so whatever a caller
 * assigns is passed on unchanged. Most strings start as null and stand for a value that was not
 * given, and the bool flags start as false. Rate starts at 1.00, BatchNo at an empty string and
 * IsDefault at true.
 */
using System;
using System.Linq;

namespace EVMETOR.Renbenor.Model
{
    //获取小票列表查询条件实体类
    /// <summary>
    /// 获取小票列表查询条件实体类
    /// </summary>
    [Serializable]
    public class SheetQueryParamsEntity
    {
        /// <summary>
        /// IsDefault is the only member the constructor sets; the field initializers for _rate and
        /// _BatchNo run before this body.
        /// </summary>
        public SheetQueryParamsEntity()
        {
            IsDefault = true;
        }
        #region Declare Variables

        /// <summary>
        /// Dates are held as strings, so no format or range is checked here, and an end date
        /// earlier than its begin date is accepted.
        /// </summary>
        private string _beginDate;

        private string _endDate;

        /// <summary>
        /// The g and l pairs are separate ranges from BeginDate/EndDate; nothing in this class
        /// links or orders them.
        /// </summary>
        private string _gBeginDate;

        private string _gEndDate;

        private string _lBeginDate;

        private string _lEndDate;

        /// <summary>
        /// Because the class is marked [Serializable], binary serialization records these private
        /// fields by name, so renaming or retyping a field changes the stored form.
        /// </summary>
        private string _sheetNo;

        private string _branchNo;

        private string _transNo;

        private string _supcustNo;

        private string _customerNo;

        /// <summary>
        /// Nullable, so an unset status (null) can be told apart from a status of 0.
        /// </summary>
        private int? _orderStatus;

        /// <summary>
        /// A string kept apart from _orderStatus; setting one does not touch the other.
        /// </summary>
        private string _orderStatus1;

        private string _approveFlag;

        /// <summary>
        /// Null means no amount was given, which is different from an amount of 0.
        /// </summary>
        private decimal? _sheetAmt;

        private string _operID;

        private string _branchFlag;

        private string _d_branchNo;

        private string _otherApprFlag;

        private string _branchArea;

        private string _customerArea;

        private string _itemClsNo;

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

        private string _query_selfVip;

        /// <summary>
        /// Starts at 1.00 rather than 0, so a caller that never sets Rate reads 1.00; the property
        /// is not nullable and has no unset state.
        /// </summary>
        private decimal _rate = 1.00m;

        private string _subbranchNo;

        private string _mobile;

        /// <summary>
        /// Starts empty instead of null, so BatchNo reads "" until it is set.
        /// </summary>
        private string _BatchNo = string.Empty;
        #endregion
        /// <summary>
        /// 卷册号
        /// </summary>
        public string SubbranchNo
        {
            get
            {
                return this._subbranchNo;
            }
            set
            {
                this._subbranchNo = value;
            }
        }

        /// <summary>
        /// Any decimal is stored as given, including 0 or a negative value.
        /// </summary>
        public decimal Rate
        {
            get { return _rate; }
            set { _rate = value; }
        }

        public string Item_subno
        {
            get
            {
                return this._item_subno;
            }
            set
            {
                this._item_subno = value;
            }
        }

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
        /// <summary>
        /// PosNo, FlowNo, SaleMan and CardID use one-line accessors but behave like the other
        /// properties and store the value as given.
        /// </summary>
        public string PosNo
        {
            get { return _posNo; }
            set { _posNo = value; }
        }

        public string FlowNo
        {
            get { return _flowNo; }
            set { _flowNo = value; }
        }
        public string SaleMan
        {
            get { return _saleMan; }
            set { _saleMan = value; }
        }
        public string CardID
        {
            get { return _cardID; }
            set { _cardID = value; }
        }
        /// <summary>
        /// 会员类型
        /// </summary>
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

        /// <summary>
        /// 会员号
        /// </summary>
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

        /// <summary>
        /// 条码
        /// </summary>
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


        /// <summary>
        /// 付款类型
        /// </summary>
        public string PayType
        {
            get { return _payType; }
            set { _payType = value; }
        }
        /// <summary>
        /// 品牌编号
        /// </summary>
        public string BrandNo
        {
            get { return _brandNo; }
            set { _brandNo = value; }
        }
        /// <summary>
        /// 商品编号
        /// </summary>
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
        /// 是否默认，如果true将会自动加入条件 (Select * from t_pm_sheet_latest) 表示根据这个表查，子账户 不根据这个表查。
        /// </summary>
        public bool IsDefault { get; set; }

        /// <summary>
        /// 开始日期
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
        /// <summary>
        /// 结束日期
        /// </summary>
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

        /// <summary>
        /// These property names start with a lower-case letter; code that refers to them by name
        /// must use gBeginDate, gEndDate, lBeginDate and lEndDate exactly.
        /// </summary>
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
        /// <summary>
        /// 单号
        /// </summary>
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
        /// <summary>
        /// 机构号
        /// </summary>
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

        /// <summary>
        /// 促销单号
        /// </summary>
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
        /// <summary>
        /// 厂编号
        /// </summary>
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
        /// <summary>
        /// Reads "" until a value is set, but assigning null stores null.
        /// </summary>
        public string BatchNo
        {
            get { return _BatchNo; }
            set { _BatchNo = value; }
        }


        /// <summary>
        /// Reads back null until it is assigned.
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

        /// <summary>
        /// 包含条件
        /// </summary>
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

        /// <summary>
        /// Flags such as ApproveFlag, BranchFlag and OtherApprFlag are strings, not bools, so any
        /// text is accepted and the meaning is left to the caller.
        /// </summary>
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

        /// <summary>
        /// Reads null until it is assigned, so a caller can tell "no amount" from 0.
        /// </summary>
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


        /// <summary>
        /// Backed by _d_branchNo; stored separately from BranchNo, and setting one does not affect
        /// the other.
        /// </summary>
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

        /// <summary>
        /// 会计日期
        /// </summary>
        public string CheckNo { get; set; }

        /// <summary>
        /// 顾客编号
        /// </summary>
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

        /// <summary>
        /// Backed by _query_selfVip, a field whose spelling differs from the property name.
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
        /// The four data-grant members are free strings with no default, so each reads null until
        /// set.
        /// </summary>
        public string DataGrantBranch { get; set; }

        public string DataGrantType { get; set; }

        public string ItemClsDataGrant { get; set; }

        public string ItemBrandDataGrant { get; set; }

        public string FeeCode { get; set; }

        /// <summary>
        /// Defaults to false like every bool flag here, since the constructor only turns on
        /// IsDefault.
        /// </summary>
        public bool ValidStock { get; set; }

        /// <summary>
        /// 其他查询条件
        /// </summary>
        public string ConditionEx { get; set; }

        /// <summary>
        /// Stored separately from OperID; the two are independent values.
        /// </summary>
        public string OperIDEqual { get; set; }

        /// <summary>
        /// 送货员
        /// </summary>
        public string SenderID { get; set; }

        /// <summary>
        /// 是否只查生鲜
        /// </summary>
        public bool IsFresh { get; set; }

        /// <summary>
        /// 是否不含淘汰商品
        /// </summary>
        public bool IsNoEliminate { get; set; }

        /// <summary>
        /// 是否包含找零（CHG）付款
        /// </summary>
        public bool IsCHG { get; set; }

        /// <summary>
        ///  是否查询冷冻小票
        /// </summary>
        public bool IsSheetKHHD { get; set; }

        /// <summary>
        /// 手机号码
        /// </summary>
        public string Mobile
        {
            // The setter is declared before the getter, which has no effect on behavior.
            set
            {
                _mobile = value;
            }
            get
            {
                return _mobile;
            }

        }
    }
}
