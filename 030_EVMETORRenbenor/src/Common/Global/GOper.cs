/*
 * Holds the signed-in operator's identity and permissions as process-wide static state that any
 * code can read or replace through plain get/set properties, with no validation, copying or
 * locking. Nothing here loads the values, so each one keeps the default below until other code
 * assigns it. Most permissions are encoded data rather than single flags. OperRight is read by
 * character position as '0'/'1'. ItemClsDataGrant and ItemBrandDataGrant are delimited lists.
 * FuncGrantData is a table of function grants.
 */
using System.Data;

namespace EVMETOR.Renbenor.Common.Global
{
    ///<summary>
    ///操作员全局变量
    ///</summary>
    public static class GOper
    {
        /// <summary>
        /// Default is all '0' characters, so every permission starts off. Reading a position past
        /// the string's end throws, so the positions documented up to 38 need a long enough string
        /// to be assigned first.
        /// </summary>
        private static string _operRight = "000000000000000000000000";

        /// <summary>
        /// Every property in this class wraps its static field directly, so a write is seen at once
        /// by all code in the process.
        /// </summary>
        public static string OperId
        {
            get { return _operId; }
            set { _operId = value; }
        }

        /// <summary>
        /// Default id used until other code assigns the operator's real id.
        /// </summary>
        private static string _operId = "1001";

        public static string OperName
        {
            get { return _operName; }
            set { _operName = value; }
        }

        private static string _operName = "";

        public static string RightItemClsNo
        {
            get { return _rightItemClsNo; }
            set { _rightItemClsNo = value; }
        }

        private static string _rightItemClsNo = "";

        public static bool CashierFlag
        {
            get { return _cashierFlag; }
            set { _cashierFlag = value; }
        }

        private static bool _cashierFlag = false; //true:有收银权限

        public static bool IsAreaOper
        {
            get { return _isAreaOper; }
            set { _isAreaOper = value; }
        }

        private static bool _isAreaOper = false;


        public static string DataGrantType
        {
            set { _dataGrantType = value; }//1.区域2.部门3.供应商;
            get { return _dataGrantType; }
        }

        private static string _dataGrantType = "";

        /// <summary>操作员权限字符串</summary>
        /// <example>
        /// operright[0]       -- '1'目前新增商品终止按钮禁用，后续根据需要开放权限
        /// operright[1]       -- '1'商品档案的新增商品
        /// operright[2]       -- '1'商品档案的修改商品
        /// operright[3]       -- '1'商品档案的新增品类
        /// operright[4]       -- '1'商品档案的修改品类
        /// operright[5]       -- '1'商品档案的查询
        /// operright[6]       -- '1'商品档案的删除
        /// operright[7]       -- '1'商品档案的修改图片
        /// -------------------------------------
        /// operright[9]       -- '1'库存修改
        /// operright[10]      -- '1'库存补全
        /// operright[11]      -- '1'移库操作
        /// operright[12]      -- '1'库存移除
        ///-------------------------------------
        /// operright[15]      -- '1'调价操作
        /// operright[16]      -- '1'批量调价
        /// operright[17]      -- '1'百宝箱调价
        /// -------------------------------------
        /// operright[20]      -- '1'前台机构管理
        /// operright[21]      -- '操作员管理
        /// -------------------------------------
        /// operright[22]      -- '1'删除交易单
        /// operright[23]      -- '1'终止交易单
        ///-------------------------------------
        /// operright[24]      -- '1'特价退货
        /// operright[25]      -- '1'会员折上折
        /// operright[26]      -- '1'折扣
        ///-------------------------------------
        /// operright[27]      -- '1'门店订货
        /// operright[28]      -- '1'中心订货
        /// 
        /// operRight[30] -- 订货导出excel
        /// operRight[31] -- 调价导出excel
        /// operRight[32] -- 调价预估导出excel 
        /// operRight[33] -- 库存调整（单品+批量）导出excel
        /// operRight[34] -- 库盘巡店统计导出excel
        /// operRight[35] -- 库盘盘点商品导出excel
        /// operRight[36] -- 库盘盘点明细导出excel
        /// operRight[37] -- 调价预估-标签调价状态
        /// operRight[38] -- 商品档案-批量添加设置商品定价公司
        /// </example>
        public static string OperRight
        {
            get { return _operRight; }
            set { _operRight = value; }
        }

        /// <summary>
        /// Starts at 1 until assigned.
        /// </summary>
        private static decimal _rightDiscountRate = 1;

        public static decimal RightDiscountRate
        {
            get { return _rightDiscountRate; }
            set { _rightDiscountRate = value; }
        }

        private static string _priceRight = "000000";

        public static string PriceRight
        {
            get { return _priceRight; }
            set { _priceRight = value; }
        }

        ///<summary>
        ///操作员可操作的品类(逗号分开,不分直接和间接关联,例如:1000,1001,1002,1003),可通过品类查询商品
        ///</summary>
        public static string ItemClsDataGrant
        {
            get { return _itemClsDataGrant; }
            set { _itemClsDataGrant = value; }
        }

        private static string _itemClsDataGrant = "";

        //操作员可操作的品牌(根目录自动包含子目录,逗号分开,名称分开,#区分为品牌/非品牌状态,例如:1,2#3,柔美,百雀羚#莹涟)
        public static string ItemBrandDataGrant
        {
            get { return _itemBrandDataGrant; }
            set { _itemBrandDataGrant = value; }
        }

        private static string _itemBrandDataGrant = "";

        ///<summary>
        ///FuncNo,flag,AreaAll,FuncName
        ///</summary>
        public static DataTable FuncGrantData
        {
            get { return _funcGrantData; }
            set { _funcGrantData = value; }
        }

        /// <summary>
        /// Null until assigned, so readers must check for null before using the FuncNo, flag,
        /// AreaAll and FuncName columns.
        /// </summary>
        private static DataTable _funcGrantData = null;

        /// <summary>
        /// 是否需要二次授权
        /// </summary>
        public static bool Is2ndPwd
        {
            get { return _is2ndPwd; }
            set { _is2ndPwd = value; }
        }

        private static bool _is2ndPwd = false;

        /// <summary>
        /// 操作员的区域经营模式
        /// </summary>
        public static string AreaNo
        {
            get { return _AreaNo; }
            set { _AreaNo = value; }
        }

        private static string _AreaNo = "";

        /// <summary>
        /// 操作员是否为区域经理
        /// </summary>
        public static bool AreaManager
        {
            get { return _AreaManager; }
            set { _AreaManager = value; }
        }

        private static bool _AreaManager = false;

        /// <summary>
        /// 操作员是否隐藏库存
        /// <remarks>
        /// 销售排行-销售数量隐藏换成 0，每种商品隐藏最小单位；
        /// 销售排行导出 excel-导出成字符串直接拼接"****",表示隐藏；
        /// 销售流水-默认不查询商品的成本,切换汇总（品类、单品）按钮之后，隐藏换成**** ；
        /// 单品毛利查询 - 销售金额 - 换成 0 ；进销存、毛利、消耗率、库存损益、报溢、报损 - 全部金额隐藏换成 0；
        /// </remarks>
        /// </summary>
        public static bool Is_Hide_Stock
        {
            get { return _Is_Hide_Stock; }
            set { _Is_Hide_Stock = value; }
        }

        /// <summary>
        /// False by default, so amounts and quantities show unless this is set.
        /// </summary>
        private static bool _Is_Hide_Stock = false;
    }
}
