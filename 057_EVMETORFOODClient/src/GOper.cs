using System.Data;

namespace EVMETOR.FOOD.Client
{
    /// <summary>
    /// 描述系统登录操作员的全局变量，是GVar的扩展
    /// </summary>
    public static class GOper
    {
        /// <summary>
        /// Rights strings are held as fixed-length character strings; the defaults have 24 and 6
        /// characters, all "0". Code reading a position should expect a value of these lengths.
        /// </summary>
        private static string _operRight = "000000000000000000000000";
        /// <summary>
        /// Starts at 1, so before login is applied the operator discount rate leaves amounts
        /// unchanged.
        /// </summary>
        private static decimal _rightDiscountRate = 1;
        private static string _priceRight = "000000";
        private static string _itemClsDataGrant = "";//商品类数据权限
        private static string _itemBrandDataGrant = "";//商品品牌数据权限
        private static string _dataGrantType = "";//数据权限类型

        /// <summary>
        /// Holds "1001" until login sets it, so code reading OperId before login sees that value,
        /// not an empty string.
        /// </summary>
        private static string _operId = "1001";
        private static string _operName = "";
        private static string _rightItemClsNo = "";
        private static bool _cashierFlag = false;
        private static bool _isAreaOper = false;
        /// <summary>
        /// Null until assigned; readers must handle the table being absent.
        /// </summary>
        private static DataTable _funcGrantData = null;
        /// <summary>
        /// 当前操作员操作员
        /// </summary>
        public static string OperId
        {
            get { return _operId; }
            set { _operId = value; }
        }
        /// <summary>
        /// 当前操作员姓名
        /// </summary>
        public static string OperName
        {
            get { return _operName; }
            set { _operName = value; }
        }
        /// <summary>
        /// 当前操作员商品类别限制
        /// </summary>
        public static string RightItemClsNo
        {
            get { return _rightItemClsNo; }
            set { _rightItemClsNo = value; }
        }
        public static bool CashierFlag
        {
            get { return _cashierFlag; }
            set { _cashierFlag = value; }
        }
        /// <summary>
        /// 区域操作员标志
        /// </summary>
        public static bool IsAreaOper
        {
            get { return _isAreaOper; }
            set { _isAreaOper = value; }
        }
        /// <summary>
        /// 数据权限分配类型：部门-O，区域-A，门店-B，品牌-2，物品-3；
        ///         只允许是某个部门 R      全选 I      允许某两类 E          不允许进某类 D
        /// 操作员：        R 
        /// 商品管理：物品    R           部门 I          品牌 E          类别 E      供应商 D    产地 E
        /// 供应商：供应商    R           部门 I          品牌 E          类别 E      供应商 I    产地 E
        /// 促销管理：促销方案R                           促销品牌I（促销商品，按商品类可以，不单独区分）
        /// 营业管理：门店销售R                           基本选项和查询商品品牌
        ///           总部销售R           部门 I          品牌 E          类别 E      供应商 D    产地 E
        /// 财务管理：统计    R           部门 I          品牌 E          类别 E      供应商 D    产地 E
        /// 数据管理：数据备份R
        /// </summary>
        public static string DataGrantType
        {
            get { return _dataGrantType; }
            set { _dataGrantType = value; }
        }
        /// <summary>
        /// 当前操作员权原
        /// </summary>
        public static string OperRight
        {
            get { return _operRight; }
            set { _operRight = value; }
        }
        /// <summary>
        /// 当前操作员折扣率
        /// </summary>
        public static decimal RightDiscountRate
        {
            get { return _rightDiscountRate; }
            set { _rightDiscountRate = value; }
        }
        /// <summary>
        /// 当前操作员售价类别权限
        /// </summary>
        public static string PriceRight
        {
            get { return _priceRight; }
            set { _priceRight = value; }
        }
        /// <summary>
        /// 操作员商品类数据权限
        /// </summary>
        public static string ItemClsDataGrant
        {
            get { return _itemClsDataGrant; }
            set { _itemClsDataGrant = value; }
        }
        /// <summary>
        /// 操作员商品品牌数据权限
        /// </summary>
        public static string ItemBrandDataGrant
        {
            get { return _itemBrandDataGrant; }
            set { _itemBrandDataGrant = value; }
        }
        public static DataTable FuncGrantData
        {
            get { return _funcGrantData; }
            set { _funcGrantData = value; }
        }
    }
}
