/*
 * Describes one grid column for the controls in this namespace: which data field it binds, its
 * header, width, alignment, visibility, read-only and enabled flags, and extra settings for
 * totals, number format, price grain, status text, drop-down rows and calculated columns. The
 * class only stores values and computes nothing. Its many constructors differ mainly in which
 * flags they set and which they leave at the field defaults. Those defaults are visible, width
 * 100, printed, not read-only and not enabled, with the alignment left at its enum default unless
 * a constructor assigns it. Because the class is [Serializable], binary serialization writes every
 * field, the DtData table included, so any value stored here must itself be serializable.
 */
using System;
using System.Data;
namespace EVMETOR.ExControls
{
    [Serializable]
    public class DataColumnParm
    {
        private string _columnName;
        private string _headText;
        /// <summary>
        /// Starts true, so constructors that never mention visibility still give a visible column;
        /// the drop-down and status forms are examples.
        /// </summary>
        private bool _isVisiable=true;
        /// <summary>
        /// The width used whenever a constructor takes no width, for example the parameterless form
        /// and (columnName, headText).
        /// </summary>
        private  int _width =100;
        /// <summary>
        /// Defaults to false. Most constructors without a read-only argument set it to true, but
        /// the drop-down, status and (columnName, headText, width, isVisiable) forms leave it
        /// false, so those columns come out editable.
        /// </summary>
        private bool _isReadonly;
        private AlignmentMethod _direction;
        private bool _isSum;
        /// <summary>
        /// Shared by ColumnCtl and ColumnType; both properties read and write this one field.
        /// </summary>
        private ColumnControl _columnCtl;
        /// <summary>
        /// Rows for a drop-down column. It is null when the column has no list, as in the
        /// (columnName, headText, width, columnCtl) form, which passes null.
        /// </summary>
        private DataTable _dtData;
        private bool _isNewColumn;
        private string _calculateType;
        private bool _isStatus;
        private string _statusText;
        /// <summary>
        /// Only stored here. Nothing in this class adds up the column, so the value is whatever a
        /// caller last assigned.
        /// </summary>
        private decimal _sumDec;
        private GlobalFormatType _globalFormat;
        private string _globalFormatString;
        private PriceGrantType _priceGrant;
        /// <summary>
        /// Stays false in every constructor except the three that take an enabled argument.
        /// </summary>
        private bool _enabled;
        /// <summary>
        /// 要显示或取值的字段列名
        /// </summary>
        public string ColumnName
        {
            get { return _columnName; }
            set { _columnName = value; }
        }
        /// <summary>
        /// 显示的头部名称
        /// </summary>
        public string HeadText
        {
            get { return _headText; }
            set { _headText = value; }
        }
        /// <summary>
        /// 是否可见
        /// </summary>
        public bool IsVisiable
        {
            get { return _isVisiable; }
            set { _isVisiable = value; }
        }
        /// <summary>
        /// 是否只读
        /// </summary>
        public bool IsReadonly
        {
            get { return _isReadonly; }
            set { _isReadonly = value; }
        }
        /// <summary>
        /// 列宽
        /// </summary>
        public int Width
        {
            get { return _width; }
            set { _width = value; }
        }
        /// <summary>
        /// 排列方向
        /// </summary>
        public AlignmentMethod Direction
        {
            get { return _direction; }
            set { _direction = value; }
        }
        /// <summary>
        /// 是否统计
        /// </summary>
        public bool IsSum
        {
            get { return _isSum; }
            set { _isSum = value; }
        }
        /// <summary>
        /// 列控件类型
        /// </summary>
        public ColumnControl ColumnCtl
        {
            get { return _columnCtl; }
            set { _columnCtl = value; }
        }
        /// <summary>
        /// Combox可选数据
        /// </summary>
        public DataTable DtData
        {
            get { return _dtData; }
            set { _dtData = value; }
        }
        /// <summary>
        /// 计算列
        /// </summary>
        public bool IsNewColumn
        {
            get { return _isNewColumn; }
            set { _isNewColumn = value; }
        }
        /// <summary>
        /// 计算类型
        /// </summary>
        public string CalculateType
        {
            get { return _calculateType; }
            set { _calculateType = value; }
        }
        /// <summary>
        /// 是否状态列
        /// </summary>
        public bool IsStatus
        {
            get { return _isStatus; }
            set { _isStatus = value; }
        }
        /// <summary>
        /// 状态文字,这个应用于多种状态
        /// </summary>
        public string StatusText
        {
            get { return _statusText; }
            set { _statusText = value; }
        }
        /// <summary>
        /// 统计数
        /// </summary>
        public decimal SumDec
        {
            get { return _sumDec; }
            set { _sumDec = value; }
        }
        /// <summary>
        /// 全局格式化类型
        /// </summary>
        public GlobalFormatType GlobalFormat
        {
            get { return _globalFormat; }
            set { _globalFormat = value; }
        }
        /// <summary>
        /// 自定义的格式化类型
        /// </summary>
        public string GlobalFormatString
        {
            get { return _globalFormatString; }
            set { _globalFormatString = value; }
        }
        /// <summary>
        /// 价格颗粒
        /// </summary>
        public PriceGrantType PriceGrant
        {
            get { return _priceGrant; }
            set { _priceGrant = value; }
        }
        /// <summary>
        /// 控件是否可用
        /// </summary>
        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }
        /// <summary>
        /// 是否打印该列（列设置里保存的打印标志，默认打印）
        /// </summary>
        public bool IsPrint { get; set; } = true;

        /// <summary>
        /// The column of DtData a drop-down column shows (empty: its second column).
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// The column's control kind under the name line A's forms use (the same value as ColumnCtl).
        /// </summary>
        public ColumnControl ColumnType
        {
            get { return ColumnCtl; }
            set { ColumnCtl = value; }
        }

        /// <summary>
        /// Leaves every field at its initializer or type default: visible, width 100, editable, not
        /// enabled, and with no name or header.
        /// </summary>
        public DataColumnParm()
        {
        }
        /// <summary>
        /// Gives a read-only, visible, left-aligned column at the default width of 100.
        /// </summary>
        public DataColumnParm(string columnName, string headText)
        {
            _columnName = columnName;
            _headText = headText;
            _isVisiable = true;
            _isReadonly = true;
            _direction = AlignmentMethod.Left;
        }
        /// <summary>
        /// Same as the two-argument form, then overrides only visibility, so the column stays
        /// read-only and left-aligned.
        /// </summary>
        public DataColumnParm(string columnName, string headText, bool isVisiable)
            : this(columnName, headText)
        {
            _isVisiable = isVisiable;
        }
        /// <summary>
        /// Unlike (columnName, headText, width), this form never sets read-only, so the column is
        /// editable. For example, width 80 with true gives a visible, editable, left-aligned column
        /// 80 wide.
        /// </summary>
        public DataColumnParm(string columnName, string headText, int width,bool isVisiable)
        {
            _columnName = columnName;
            _headText = headText;
            _width = width;
            _isVisiable = isVisiable;
            _direction = AlignmentMethod.Left;

        }  
        /// <summary>
        /// Chains to the four-argument form, then applies the read-only flag, which that form left
        /// false.
        /// </summary>
        public DataColumnParm(string columnName, string headText, int width, bool isVisiable, bool isReadonly)
            : this(columnName, headText, width, isVisiable)
        {
            _isReadonly = isReadonly;
        }
        /// <summary>
        /// Visible, read-only and left-aligned; only the width differs from the two-argument form.
        /// </summary>
        public DataColumnParm(string columnName, string headText, int width)
        {
            _columnName = columnName;
            _headText = headText;
            _width = width;
            _isVisiable = true;
            _isReadonly = true;
            _direction = AlignmentMethod.Left;
        }
        /// <summary>
        /// A call with exactly these four arguments binds here rather than to the form whose
        /// trailing parameters are optional, because C# prefers an overload that needs no defaults
        /// filled in. That form is reached only with extra or named arguments. This one keeps the
        /// given alignment and forces the column visible and read-only.
        /// </summary>
        public DataColumnParm(string columnName, string headText, int width,AlignmentMethod direction)
        {
            _columnName = columnName;
            _headText = headText;
            _width = width;
            _direction = direction;
            _isVisiable = true;
            _isReadonly = true;
        }
        public DataColumnParm(string columnName, string headText, int width,AlignmentMethod direction,bool isVisiable,bool isReadonly)
        {
            _columnName = columnName;
            _headText = headText;
            _width = width;
            _direction = direction;
            _isVisiable = isVisiable;
            _isReadonly = isReadonly;
        }
        /// <summary>
        /// A positional call that ends with a price grain binds here, not to the optional-parameter
        /// form. The column is read-only and visible, with no format and no total.
        /// </summary>
        public DataColumnParm(string columnName, string headText, int width, AlignmentMethod direction,PriceGrantType priceGrantType)
        {
            _columnName = columnName;
            _headText = headText;
            _width = width;
            _direction = direction;
            _isVisiable = true;
            _isReadonly = true;
            _priceGrant = priceGrantType;
        }
        /// <summary>
        /// Visible, with alignment and read-only taken from the caller.
        /// </summary>
        public DataColumnParm(string columnName, string headText, int width, AlignmentMethod direction,bool isReadonly)
        {
            _columnName = columnName;
            _headText = headText;
            _width = width;
            _direction = direction;
            _isVisiable = true;
            _isReadonly = isReadonly;
        }
        /// <summary>
        /// Forces the column visible and read-only. The shorter format forms below chain here with
        /// isSum false, so they inherit the read-only setting.
        /// </summary>
        public DataColumnParm(string columnName, string headText, int width, AlignmentMethod direction,bool isSum,GlobalFormatType formatType,PriceGrantType priceGrantType)
        {
            _columnName = columnName;
            _headText= headText;
            _width = width;
            _direction = direction;
            _isSum = isSum;
            _isVisiable = true;
            _isReadonly = true;
            _globalFormat = formatType;
            _priceGrant = priceGrantType;
        }
        /// <summary>
        /// Through the chain, isSum becomes false and the column is read-only and visible.
        /// </summary>
        public DataColumnParm(string columnName, string headText, int width, AlignmentMethod direction, GlobalFormatType formatType, PriceGrantType priceGrantType)
            : this(columnName, headText, width, direction, false, formatType, priceGrantType)
        {
        }
        /// <summary>
        /// Chains to the price-grain form, so the column is read-only, then overrides visibility.
        /// Compare the format-plus-price form with a visibility flag, which passes read-only false.
        /// </summary>
        public DataColumnParm(string columnName, string headText, int width, AlignmentMethod direction, PriceGrantType priceGrantType, bool isVisiable)
            : this(columnName, headText, width, direction, priceGrantType)
        {
            _isVisiable = isVisiable;
        }
        /// <summary>
        /// Passes isReadonly false to the full form, so this column is editable. The same arguments
        /// without isVisiable give a read-only column.
        /// </summary>
        public DataColumnParm(string columnName, string headText, int width, AlignmentMethod direction, GlobalFormatType formatType, PriceGrantType priceGrantType, bool isVisiable)
            : this(columnName, headText, width, direction, false, formatType, priceGrantType, isVisiable, false)
        {
        }
        public DataColumnParm(string columnName, string headText, int width, AlignmentMethod direction, GlobalFormatType formatType, PriceGrantType priceGrantType, bool isVisiable, bool isReadonly)
            : this(columnName, headText, width, direction, false, formatType, priceGrantType, isVisiable, isReadonly)
        {
        }
        /// <summary>
        /// The till forms' (029 POS) forms: a format with no price grant, and a trailing read-only
        /// flag (the quantity the cashier types is false, the shown ones true).
        /// </summary>
        public DataColumnParm(string columnName, string headText, int width, AlignmentMethod direction, GlobalFormatType formatType)
            : this(columnName, headText, width, direction, false, formatType, default(PriceGrantType))
        {
        }
        /// <summary>
        /// Leaves the price grain at its enum default and forces the column visible.
        /// </summary>
        public DataColumnParm(string columnName, string headText, int width, AlignmentMethod direction, GlobalFormatType formatType, bool isReadonly)
            : this(columnName, headText, width, direction, false, formatType, default(PriceGrantType), true, isReadonly)
        {
        }
        /// <summary>
        /// Reaches the seven-argument form, so the column is read-only and visible whatever isSum
        /// is.
        /// </summary>
        public DataColumnParm(string columnName, string headText, int width, AlignmentMethod direction, bool isSum, GlobalFormatType formatType)
            : this(columnName, headText, width, direction, isSum, formatType, default(PriceGrantType))
        {
        }
        /// <summary>
        /// A trailing flag after the price grant is whether the column shows (as in the longer form,
        /// which gives the read-only flag after it): the sheets' typed columns pass true (预盘单's 货号
        /// and counts, the settlement's 实收/优惠金额), a hidden one false (预盘单's 自编码).
        /// </summary>
        public DataColumnParm(string columnName, string headText, int width, AlignmentMethod direction, bool isSum, GlobalFormatType formatType, PriceGrantType priceGrantType, bool isVisiable)
            : this(columnName, headText, width, direction, isSum, formatType, priceGrantType, isVisiable, false)
        {
        }
        /// <summary>
        /// The main form that most shorter constructors forward to. It sets every layout, total,
        /// format and grain value, but leaves the calculated-column settings and Enabled at their
        /// defaults.
        /// </summary>
        public DataColumnParm(string columnName, string headText, int width, AlignmentMethod direction, bool isSum, GlobalFormatType formatType, PriceGrantType priceGrantType,bool isVisiable,bool isreadOnly)
        {
            _columnName = columnName;
            _headText = headText;
            _isVisiable = isVisiable;
            _isReadonly = isreadOnly;
            _width = width;
            _direction = direction;
            _isSum = isSum;
            _globalFormat = formatType;
            _priceGrant = priceGrantType;
        }
        /// <summary>
        /// Adds the calculated-column flag and its method string. Apart from those two fields, the
        /// resulting values match the nine-argument form.
        /// </summary>
        public DataColumnParm(string columnName, string headText, int width, AlignmentMethod direction, bool isSum, GlobalFormatType formatType,PriceGrantType priceGrantType, bool isVisiable, bool isReadonly, bool isCalculateColumn,string calculateMethod)
        {
            _columnName = columnName;
            _headText = headText;
            _isReadonly = isReadonly;
            _width = width;
            _direction = direction;
            _isNewColumn=isCalculateColumn;
            _calculateType = calculateMethod;
            _isVisiable = isVisiable;
            _isReadonly = isReadonly;
            _isSum = isSum;
            _globalFormat = formatType;
            _priceGrant = priceGrantType;
            _direction = direction;
        }
        /// <summary>
        /// Passes a null DtData, so the control kind is set with no list rows and the column is
        /// editable.
        /// </summary>
        public DataColumnParm(string columnName, string headText, int width, ColumnControl columnCtl)
            : this(columnName, headText, width, columnCtl, null)
        {
        }
        /// <summary>
        /// Sets no alignment, so Direction keeps its enum default; visibility comes from the field
        /// initializer.
        /// </summary>
        public DataColumnParm(string columnName, string headText, int width,ColumnControl columnCtl,DataTable dtData)
        {
            _columnName = columnName;
            _headText = headText;
            _width = width;
            _columnCtl = columnCtl;
            _dtData = dtData;
            _isReadonly = false;
        }
        /// <summary>
        /// Like the previous form, but with the read-only flag supplied by the caller.
        /// </summary>
        public DataColumnParm(string columnName, string headText, int width, ColumnControl columnCtl, DataTable dtData,bool isreadOnly)
        {
            _columnName = columnName;
            _headText = headText;
            _width = width;
            _columnCtl = columnCtl;
            _dtData = dtData;
            _isReadonly = isreadOnly;
        }
        /// <summary>
        /// One of the few forms that sets Enabled; the others leave it false.
        /// </summary>
        public DataColumnParm(string columnName, string headText, int width, ColumnControl columnCtl, DataTable dtData, bool isreadOnly,bool enabled)
        {
            _columnName = columnName;
            _headText = headText;
            _width = width;
            _columnCtl = columnCtl;
            _dtData = dtData;
            _isReadonly = isreadOnly;
            _enabled = enabled;
        }
        /// <summary>
        /// A status column. Read-only stays false because this form never sets it, and visibility
        /// comes from the field initializer.
        /// </summary>
        public DataColumnParm(string columnName, string headText, int width, AlignmentMethod direction,bool isStatus,string statusText)
        {
            _columnName = columnName;
            _headText = headText;
            _width = width;
            _direction = direction;
            _isStatus = isStatus;
            _statusText = statusText;
        }
        /// <summary>
        /// The form called with named arguments (enGlobalFormatType, enPriceGrantType, enEditStatus):
        /// a visible column, read-only when enEditStatus is false.
        /// </summary>
        public DataColumnParm(string columnName, string headText, int width, AlignmentMethod direction, PriceGrantType enPriceGrantType = default(PriceGrantType), GlobalFormatType enGlobalFormatType = default(GlobalFormatType), bool enEditStatus = true)
            : this(columnName, headText, width, direction, false, enGlobalFormatType, enPriceGrantType, true, !enEditStatus)
        {
        }
        /// <summary>
        /// A calculated column that also sets Enabled, applied after the chained form has set
        /// everything else.
        /// </summary>
        public DataColumnParm(string columnName, string headText, int width, AlignmentMethod direction, bool isSum, GlobalFormatType formatType, PriceGrantType priceGrantType, bool isVisiable, bool isReadonly, bool isCalculateColumn, string calculateMethod, bool enabled)
            : this(columnName, headText, width, direction, isSum, formatType, priceGrantType, isVisiable, isReadonly, isCalculateColumn, calculateMethod)
        {
            _enabled = enabled;
        }
        /// <summary>
        /// The nine-argument form plus Enabled, with no calculated-column settings.
        /// </summary>
        public DataColumnParm(string columnName, string headText, int width, AlignmentMethod direction, bool isSum, GlobalFormatType formatType, PriceGrantType priceGrantType, bool isVisiable, bool isreadOnly,bool enabled)
        {
            _columnName = columnName;
            _headText = headText;
            _isVisiable = isVisiable;
            _isReadonly = isreadOnly;
            _width = width;
            _direction = direction;
            _isSum = isSum;
            _globalFormat = formatType;
            _priceGrant = priceGrantType;
            _enabled = enabled;
        }

    }
}
