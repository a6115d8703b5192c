using System;

namespace JalviNo.Dinner.SocketMiddleware
{
    /// <summary>
    /// 推菜功能
    /// </summary>
    public class SaleDish
    {
        /// <summary>
        /// 菜品编号
        /// </summary>
        public string dishno { get; set; }
        /// <summary>
        /// 推单Tips
        /// </summary>
        public string tips { get; set; }
        /// <summary>
        /// Quantity here is an int, unlike the decimal num_num on dish records, so fractional
        /// counts cannot be sent through this type.
        /// </summary>
        public int num_num { get; set; }
    }
    #region 微商城接口
    #region 菜品做法
    /// <summary>
    /// Preparation option for a dish. num_price is a string, not a decimal, so it must be parsed
    /// before any arithmetic.
    /// </summary>
    public class ItemOperationMethod
    {
        public string shopid { get; set; }
        public string item_no { get; set; }
        public string item_name { get; set; }
        public string branch_no { get; set; }
        public string ch_typeno { get; set; }
        public string ch_typename { get; set; }
        public string ch_memono { get; set; }
        public string vch_memo { get; set; }
        public string num_price { get; set; }
        public string ch_type { get; set; }
        public string qtyflag { get; set; }
        public string ch_memotypeno { get; set; }
        public string ch_memotypename { get; set; }
        public bool multiflag { get; set; }
        public Guid guid { get; set; }
    }
    #endregion
    #region 促销明细
    /// <summary>
    /// One promotion line, tied to its header by SheetNo. IntId orders the lines within a sheet.
    /// </summary>
    public class ItemPromotionDetail
    {
        /// <summary>
        /// 门店号，系统自动派分
        /// </summary>
        public string ShopId { get; set; }
        public string BranchNo { get; set; }
        /// <summary>
        /// 促销单号
        /// </summary>
        public string SheetNo { get; set; }
        /// <summary>
        /// 序号
        /// </summary>
        public int IntId { get; set; }
        public string ItemNo { get; set; }
        /// <summary>
        /// 菜名
        /// </summary>
        public string ItemName { get; set; }
        public string ItemSpec { get; set; }
        public decimal Num_Num { get; set; }
        public Guid Guid { get; set; }
    }
    #endregion
    #region 特价表头档
    /// <summary>
    /// Special price header. DBegin/DEnd bound the dates, and SBegin/SEnd bound the time of day
    /// within those dates.
    /// </summary>
    public class ItemPromotionMaster
    {
        /// <summary>
        /// 门店Id
        /// </summary>
        public string ShopId { get; set; }
        /// <summary>
        /// 门店号
        /// </summary>
        public string BranchNo { get; set; }
        /// <summary>
        /// 促销单号
        /// </summary>
        public string SheetNo { get; set; }
        /// <summary>
        /// 菜名
        /// </summary>
        public string ItemNo { get; set; }
        public string ItemSpec { get; set; }
        /// <summary>
        /// 特价数量
        /// </summary>
        public decimal NumAmt { get; set; }
        /// <summary>
        /// 1分段促销，2一口价促销
        /// </summary>
        public string PrompotionType { get; set; }
        /// <summary>
        /// 开始日期
        /// </summary>
        public DateTime DBegin { get; set; }
        /// <summary>
        /// 结束日期
        /// </summary>
        public DateTime DEnd { get; set; }
        /// <summary>
        /// 开始时段
        /// </summary>
        public DateTime SBegin { get; set; }
        /// <summary>
        /// 结束时段
        /// </summary>
        public DateTime SEnd { get; set; }
        /// <summary>
        /// 00（新建）10（已提交）20（已审核）80（注销）
        /// </summary>
        public string State { get; set; }
        /// <summary>
        /// 经办
        /// </summary>
        public string Auditor { get; set; }
        /// <summary>
        /// 经办时间
        /// </summary>
        public DateTime? AuditDate { get; set; }
        /// <summary>
        /// 登记人
        /// </summary>
        public string OperatorId { get; set; }
        /// <summary>
        /// 登记日期
        /// </summary>
        public DateTime OperateDate { get; set; }
        /// <summary>
        /// 停用标志N正常Y停用
        /// </summary>
        public string StopFlag { get; set; }
        /// <summary>
        /// 是否参与第二份及以后份数折扣Y是N否
        /// </summary>
        public string Trans { get; set; }
        /// <summary>
        /// 周日
        /// </summary>
        public string Sun { get; set; }
        /// <summary>
        /// 周一
        /// </summary>
        public string Mon { get; set; }
        /// <summary>
        /// 周二
        /// </summary>
        public string Tue { get; set; }
        /// <summary>
        /// 周三
        /// </summary>
        public string Wed { get; set; }
        /// <summary>
        /// 周四
        /// </summary>
        public string Thu { get; set; }
        /// <summary>
        /// 周五
        /// </summary>
        public string Fri { get; set; }
        /// <summary>
        /// 周六 
        /// </summary>
        public string Sat { get; set; }
        /// <summary>
        /// NumBase is an int count, kept apart from the decimal NumAmt quantity.
        /// </summary>
        public int NumBase { get; set; }
        /// <summary>
        /// 唯一Id
        /// </summary>
        public Guid Guid { get; set; }
    }
    #endregion
    #region 菜特价
    /// <summary>
    /// Special price per dish and spec. The weekday flags and date/time windows work as in the
    /// promotion header; WMPrice and the plus prices are strings and must be parsed.
    /// </summary>
    public class ItemSpecialPrice
    {
        public string ShopId { get; set; }
        public string BranchNo { get; set; }
        public string ItemNo { get; set; }
        public string Spec { get; set; }
        public decimal Price { get; set; }
        public string Sun { get; set; }
        public string Mon { get; set; }
        public string Tue { get; set; }
        public string Wed { get; set; }
        public string Thu { get; set; }
        public string Fri { get; set; }
        public string Sat { get; set; }
        /// <summary>
        /// These are non-nullable DateTime fields, so an absent JSON value leaves DateTime.MinValue
        /// rather than null.
        /// </summary>
        public DateTime DBegin { get; set; }
        public DateTime DEnd { get; set; }
        public DateTime SBegin { get; set; }
        public DateTime SEnd { get; set; }
        public Guid Guid { get; set; }
        public DateTime OperDate { get; set; }
        public string WMPrice { get; set; }
        public string PlusPrice { get; set; }
        public string PlusWMPrice { get; set; }
    }
    #endregion
    #region 菜品套餐
    /// <summary>
    /// Set meal content row: one dish inside the set meal named by ch_suitno.
    /// </summary>
    public class ItemSuit
    {
        /// <summary>
        ///套餐内部项目
        /// </summary>
        public int int_suititem { get; set; }
        /// <summary>
        /// 套餐号
        /// </summary>
        public string ch_suitno { get; set; }
        /// <summary>
        /// 菜谱编号
        /// </summary>
        public string ch_dishno { get; set; }
        /// <summary>
        /// 规格
        /// </summary>
        public string vch_spec { get; set; }
        /// <summary>
        /// 项目数量
        /// </summary>
        public decimal num_num { get; set; }
        /// <summary>
        /// 额外加价
        /// </summary>
        public decimal num_price_add { get; set; }
        /// <summary>
        /// 默认点单显示Y是N否
        /// </summary>
        public string ch_default { get; set; }
    }
    #endregion
    #region 菜品类型
    /// <summary>
    /// Dish category. intorder is a string, so sorting on it is textual: "10" sorts before "9".
    /// </summary>
    public class ItemType
    {
        /// <summary>
        /// 门店号，系统自动派分
        /// </summary>
        public string shopid { get; set; }
        /// <summary>
        /// 档口（分类）
        /// </summary>
        public string branch_no { get; set; }
        /// <summary>
        /// 类别编码
        /// </summary>
        public string type_no { get; set; }
        /// <summary>
        /// 类名
        /// </summary>
        public string type_name { get; set; }
        /// <summary>
        /// Y是，N否
        /// </summary>
        public string useflag { get; set; }
        /// <summary>
        /// 序号
        /// </summary>
        public string intorder { get; set; }
        /// <summary>
        /// 前端显示 0、不显示；1、菜品；2、推荐；3、特价
        /// </summary>
        public int ch_type { get; set; }
        /// <summary>
        /// 唯一标识符
        /// </summary>
        public Guid guid { get; set; }
    }
    #endregion
    #region 定额券使用情况描述
    /// <summary>
    /// 定额券使用情况描述
    /// </summary>
    public class TicketDishTypeAmt
    {
        /// <summary>
        /// 门店
        /// </summary>
        public string branchno { get; set; }
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string memberno { get; set; }
        /// <summary>
        /// 定额券编号
        /// </summary>
        public string depositno { get; set; }
        /// <summary>
        /// 菜品类型
        /// </summary>
        public string dishtypeno { get; set; }
        /// <summary>
        /// 定额券折扣金额
        /// </summary>
        public string payno { get; set; }
        /// <summary>
        /// 餐位号
        /// </summary>
        public string tableno { get; set; }
        /// <summary>
        /// 订单描述
        /// </summary>
        public string billno { get; set; }
        /// <summary>
        /// 订单金额
        /// </summary>
        public decimal num_amout { get; set; }
        /// <summary>
        /// 优惠券类型Off定额Percent百分比Ration单品状态
        /// </summary>
        public string ticket_usetype { get; set; }
    }
    #endregion
    #region 促销
    /// <summary>
    /// Promotion header. Type selects the rule, and PromotionPro rows keyed by PromotionNo hold its
    /// thresholds.
    /// </summary>
    public class Promotion
    {
        public string ShopId { get; set; }
        public string BranchNo { get; set; }
        public string PromotionNo { get; set; }
        public string SaleName { get; set; }
        public string Remark { get; set; }
        /// <summary>
        /// FAN折扣AMT满赠HALF第二份半折
        /// </summary>
        public string Type { get; set; }
        /// <summary>
        /// Y体验价格2,只能比较一个入数
        /// </summary>
        public string Mflag { get; set; }
        /// <summary>
        /// The non-nullable dates fall back to DateTime.MinValue when absent.
        /// </summary>
        public DateTime DBegin { get; set; }
        public DateTime DEnd { get; set; }
        public DateTime SBegin { get; set; }
        public DateTime SEnd { get; set; }
        public string Sun { get; set; }
        public string Mon { get; set; }
        public string Tue { get; set; }
        public string Wed { get; set; }
        public string Thu { get; set; }
        public string Fri { get; set; }
        public string Sat { get; set; }
        public string Member { get; set; }
        /// <summary>
        /// Day is an int and defaults to 0 when absent.
        /// </summary>
        public int Day { get; set; }
        public string Birthday { get; set; }
        public string StopFlag { get; set; }
        public string MemberTypeNo { get; set; }
        public string Fav { get; set; }
        public string More { get; set; }
        public string State { get; set; }
        public string OperatorId { get; set; }
        public DateTime OperateDate { get; set; }
        public string Auditor { get; set; }
        /// <summary>
        /// AuditDate is not nullable, unlike AuditDate on ItemPromotionMaster, so an unaudited
        /// promotion reads as DateTime.MinValue.
        /// </summary>
        public DateTime AuditDate { get; set; }
        public Guid Guid { get; set; }
    }
    #endregion 
    #region  促销针对于菜类
    /// <summary>
    /// Links a promotion to one dish category. A promotion may have several rows of this kind.
    /// </summary>
    public class PromotionOmType
    {
        public string ShopId { get; set; }
        public string BranchNo { get; set; }
        public string PromotionNo { get; set; }
        public string TypeNo { get; set; }
        public Guid Guid { get; set; }
    }
    #endregion
    #region 促销比较的价格与金额划分区间
    /// <summary>
    /// One threshold row of a promotion. IntId orders the rows; Amount is the level and Minus the
    /// value applied at it.
    /// </summary>
    public class PromotionPro
    {
        public string ShopId   { get;   set  ; }
        public string BranchNo   { get;   set  ; }
        public string PromotionNo   { get;   set  ; }
        public int IntId   { get;   set  ; }
        public decimal Amount   { get;   set  ; }
        public decimal Minus   { get;   set  ; }
        public string ProjectNo   { get;   set  ; }
        public Guid Guid   { get;   set  ; }
    }
    #endregion
    #region SaaS 查询（查询shopid下的店铺时使用）
    /// <summary>
    /// Shop account record returned by the SaaS lookup for a shopid.
    /// </summary>
    public class ShopInfo
    {
        /// <summary>
        /// 唯一ID
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// Modn标识
        /// </summary>
        public string dogno { get; set; }
        /// <summary>
        /// 产品名称:如餐饮、点餐宝；
        /// </summary>
        public string product { get; set; }
        /// <summary>
        /// 商户号
        /// </summary>
        public string shopid { get; set; }
        /// <summary>
        /// 客户编号
        /// </summary>
        public string cust_no { get; set; }
        /// <summary>
        /// 微信平台ID
        /// </summary>
        public string wx_id { get; set; }
        /// <summary>
        /// 签约日期
        /// </summary>
        public DateTime? oper_date { get; set; }
        /// <summary>
        /// 开通日期
        /// </summary>
        public DateTime? stat_date { get; set; }
        /// <summary>
        /// 试用结束日期
        /// </summary>
        public DateTime? end_date { get; set; }
        /// <summary>
        /// 微信公众号名
        /// </summary>
        public string shopname { get; set; }
        /// <summary>
        /// 省
        /// </summary>
        public string province { get; set; }
        /// <summary>
        /// 市
        /// </summary>
        public string city { get; set; }
        /// <summary>
        /// 详细地址
        /// </summary>
        public string address { get; set; }
        /// <summary>
        /// 联系人
        /// </summary>
        public string contacts { get; set; }
        /// <summary>
        /// 值守人手机
        /// </summary>
        public string mobile { get; set; }
        /// <summary>
        /// 值守人邮箱
        /// </summary>
        public string email { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string memo { get; set; }
        /// <summary>
        /// 公众号LOGO
        /// </summary>
        public string LogoPic { get; set; }
        /// <summary>
        /// Key material and codes are carried as plain strings on this record.
        /// </summary>
        public string randomcode { get; set; }
        public string prikey { get; set; }
        public string pubkey { get; set; }
        public string modn { get; set; }
        public string tel { get; set; }
        /// <summary>
        /// 是否已经缴费
        /// </summary>
        public bool ispay { get; set; }
        /// <summary>
        /// 应付金额
        /// </summary>
        public decimal? pay_amt { get; set; }
        /// <summary>
        /// 单据编号
        /// </summary>
        public string sale_no { get; set; }
        /// <summary>
        /// 没有微信认证
        /// </summary>
        public bool isnotmp { get; set; }
        /// <summary>
        /// 是否已经开通微会员
        /// </summary>
        public bool is_open_bosshelper { get; set; }
        /// <summary>
        /// 没有会员无法点单
        /// </summary>
        public bool isonlymember { get; set; }
        /// <summary>
        /// 会员中心提示
        /// </summary>
        public string vip_notice { get; set; }
        /// <summary>
        /// 资料填写时间
        /// </summary>
        public DateTime? ref_date { get; set; }
        /// <summary>
        /// 用户来源
        /// </summary>
        public string user_source { get; set; }
        /// <summary>
        /// 本月新增用户
        /// </summary>
        public int new_user { get; set; }
        /// <summary>
        /// 本月註销用户
        /// </summary>
        public int cancel_user { get; set; }
        /// <summary>
        /// 累计会员数
        /// </summary>
        public int cumulate_user { get; set; }
        /// <summary>
        /// 菜品风格
        /// </summary>
        public string dish_style { get; set; }
        /// <summary>
        /// 购物车模式
        /// </summary>
        public string transfer_mode { get; set; }
        /// <summary>
        /// 开通员工管理
        /// </summary>
        public bool open_employee_management { get; set; }
    }
    #endregion
    #region SaaS会员
    /// <summary>
    /// 会员
    /// </summary>
    public class EvmetorMember
    {
        /// <summary>
        /// 用户名
        /// </summary>
        public string UserName { get; set; }
        /// <summary>
        /// 密码
        /// </summary>
        public string PassWord { get; set; }
        /// <summary>
        /// 手机号
        /// </summary>
        public string PhoneNo { get; set; }
        /// <summary>
        /// 邮箱
        /// </summary>
        public string Email { get; set; }
        /// <summary>
        /// Shopid
        /// </summary>
        public string Shopid { get; set; }
        /// <summary>
        /// 记住账号信息
        /// </summary>
        public int Remember { get; set; }
        /// <summary>
        /// 充值时间
        /// </summary>
        public DateTime? operdate { get; set; }
        /// <summary>
        ///账号token
        /// </summary>
        public string Token { get; set; }
        /// <summary>
        /// 刷新token
        /// </summary>
        public string RefreshToken { get; set; }
        /// <summary>
        /// 到期时间
        /// </summary>
        public DateTime? EndTime { get; set; }
        /// <summary>
        ///认证情况（1：完整认证；2：未完全认证；3：没有购买服务；4：认证资料审核中；5：认证资料审核不通过）
        /// </summary>
        public int AuthState { get; set; }
        /// <summary>
        /// 商户产品包类型（点餐宝产品包类型：1扫码点餐3.0、2微会员3.0、3微餐厅3.0）
        /// </summary>
        public string ProductType { get; set; }
        /// <summary>
        /// 获取点餐宝产品包类型名称
        /// </summary>
        public string ProductTypeName
        {
            // Any ProductType other than "1" or "2", including null or empty, maps to the third
            // package name.
            get
            {
                // This is an ordinal string comparison, so " 1" or "01" does not match.
                if (this.ProductType == "1")
                    return "扫码点餐3.0";
                else if (this.ProductType == "2")
                    return "微会员3.0";
                else
                    return "微餐厅3.0";
            }
        }
        /// <summary>
        /// 授权微信公众号（true：已授权；false：未授权）
        /// </summary>
        public bool IsAuthorizeWx { get; set; }
        /// <summary>
        /// app锁定配置文件标识
        /// </summary>
        public string LockNo { get; set; }

        /// <summary>
        /// 代理id
        /// </summary>
        public string AgentID { get; set; }
        /// <summary>
        /// 代理名
        /// </summary>
        public string AgentName { get; set; }
    }
    /// <summary>
    /// 账号信息
    /// </summary>
    public class AccountInfo
    {
        /// <summary>
        /// Shopid
        /// </summary>
        public string Shopid { get; set; }
        /// <summary>
        /// 用户名
        /// </summary>
        public string UserName { get; set; }
        /// <summary>
        /// 手机号
        /// </summary>
        public string PhoneNo { get; set; }
        /// <summary>
        /// 邮箱
        /// </summary>
        public string Email { get; set; }
        /// <summary>
        /// 充值时间
        /// </summary>
        public DateTime? operdate { get; set; }
        /// <summary>
        /// 到期时间
        /// </summary>
        public DateTime? EndTime { get; set; }
        /// <summary>
        /// 商户产品包类型（点餐宝产品包类型：1扫码点餐3.0、2微会员3.0、3微餐厅3.0）
        /// </summary>
        public string ProductType { get; set; }
        /// <summary>
        /// app锁定配置文件标识
        /// </summary>
        public string LockNo { get; set; }
        /// <summary>
        /// 代理id
        /// </summary>
        public string AgentID { get; set; }
        /// <summary>
        /// 代理名
        /// </summary>
        public string AgentName { get; set; }
    }
    #endregion
    #region SaaS续费实体信息
    /// <summary>
    /// SaaS续费实体信息
    /// </summary>
    public class RenewInfo
    {
        /// <summary>
        /// 商户号
        /// </summary>
        public string shopid { get; set; }
        /// <summary>
        ///展期结束日期
        /// </summary>
        public DateTime defer_end_date { get; set; }
        /// <summary>
        /// 收费标志
        /// </summary>
        public string ispay { get; set; }
        /// <summary>
        /// 展期费
        /// </summary>
        public decimal pay_amt { get; set; }
        /// <summary>
        /// 展期销售流水
        /// </summary>
        public string sale_no { get; set; }
        /// <summary>
        /// 操作人
        /// </summary>
        public string oper_id { get; set; }
        /// <summary>
        /// 展期类型
        /// </summary>
        public string defer_type { get; set; }
    }
    #endregion
    #region 餐桌信息
    /// <summary>
    /// Table record. typeno links it to a TableType in the same shop and branch.
    /// </summary>
    public class TableInfo
    {
        /// <summary>
        /// 门店号，系统自动派分
        /// </summary>
        public string shopid { get; set; }
        /// <summary>
        /// 档口（分类）
        /// </summary>
        public string branch_no { get; set; }
        /// <summary>
        /// 类别编码（房间类型）
        /// </summary>
        public string typeno { get; set; }
        /// <summary>
        /// 台位
        /// </summary>
        public string tableno { get; set; }
        /// <summary>
        /// 台位名称
        /// </summary>
        public string tablename { get; set; }
        /// <summary>
        /// 唯一标识
        /// </summary>
        public Guid guid { get; set; }
    }
    /// <summary>
    /// Table category, matched to TableInfo through typeno.
    /// </summary>
    public class TableType
    {
        /// <summary>
        /// 门店号，系统自动派分
        /// </summary>
        public string shopid { get; set; }
        /// <summary>
        /// 档口（分类）
        /// </summary>
        public string branch_no { get; set; }
        /// <summary>
        /// 类别编码
        /// </summary>
        public string typeno { get; set; }
        /// <summary>
        /// 类别名称
        /// </summary>
        public string typename { get; set; }
        /// <summary>
        /// 唯一标识
        /// </summary>
        public Guid guid { get; set; }
    }
    #endregion 
    #region 无线点餐订单明细表身数据
    /// <summary>
    /// Order line as exchanged with the wireless ordering side. kd_date is not nullable, so an
    /// absent value is DateTime.MinValue; add_suit and mprice are nullable and may be missing.
    /// </summary>
    public class U_BarCodeOrderPay 
    { 
        /// <summary>
        /// 记录序号
        /// </summary>
        	public   int    int_flowID    { get;   set  ; }
        /// <summary>
        /// 门店号
        /// </summary>
            public   string    ch_shopno    { get;   set  ; }
        /// <summary>
        /// 分店号
        /// </summary>
            public   string    ch_branchno    { get;   set  ; }
        /// <summary>
        /// 订单号
        /// </summary>
            public   string    ch_billno    { get;   set  ; }
        /// <summary>
        /// 台位号
        /// </summary>
            public   string    ch_tableno    { get;   set  ; }
        /// <summary>
        /// 序号
        /// </summary>
            public   int    int_id    { get;   set  ; }
        /// <summary>
        /// 菜品编号
        /// </summary>
            public   string    ch_dishno    { get;   set  ; }
        /// <summary>
        /// 菜品名称
        /// </summary>
            public   string    ch_dishname    { get;   set  ; }
        /// <summary>
        /// 规格
        /// </summary>
            public   string    vch_spec    { get;   set  ; }
        /// <summary>
        /// 项目数量
        /// </summary>
            public   decimal    num_num    { get;   set  ; }
        /// <summary>
        /// 实际价格
        /// </summary>
            public   decimal    num_price    { get;   set  ; }
        /// <summary>
        /// 加收金额
        /// </summary>
            public   decimal    num_price_add    { get;   set  ; }
        /// <summary>
        /// 折扣
        /// </summary>
            public   int    int_discount    { get;   set  ; }
        /// <summary>
        /// 实际金额
        /// </summary>
            public   decimal    num_amt    { get;   set  ; }
        /// <summary>
        /// 点单操作号
        /// </summary>
            public   string    orderno    { get;   set  ; }
        /// <summary>
        /// 点单备注
        /// </summary>
            public   string    dishmemo    { get;   set  ; }
        /// <summary>
        /// 产生状态10产生20下单30结算
        /// </summary>
            public   string    ch_state    { get;   set  ; }
        /// <summary>
        /// 下单时间
        /// </summary>
            public   DateTime    kd_date    { get;   set  ; }
        /// <summary>
        /// 返回消息
        /// </summary>
            public   string    ret_message    { get;   set  ; }
        /// <summary>
        /// 是否能立刻支付，0不可以，1可立即支付
        /// </summary>
            public   string    ch_payflag    { get;   set  ; }
        /// <summary>
        /// 该单人数
        /// </summary>
            public   int    int_person    { get;   set  ; }
        /// <summary>
        /// 整单备注
        /// </summary>
            public   string    vch_billmemo    { get;   set  ; }
        /// <summary>
        /// 下单时成功标识
        /// </summary>
            public   string    issuccess    { get;   set  ; }
        /// <summary>
        /// 菜品备注（Json格式）
        /// </summary>
            public   string    behaviors    { get;   set  ; }
        /// <summary>
        /// 套菜加价
        /// </summary>
            public   decimal?    add_suit    { get;   set  ; }
        /// <summary>
        /// 套菜标志
        /// </summary>
            public   string    suitflag    { get;   set  ; }
        /// <summary>
        /// 套餐号
        /// </summary>
            public   string    suitno    { get;   set  ; }
        /// <summary>
        /// 会员价
        /// </summary>
            public   decimal?    mprice    { get;   set  ; }
        /// <summary>
        /// 特价标志
        /// </summary>
            public   string    special    { get;   set  ; }
        /// <summary>
        /// 行菜类型
        /// </summary>
            public   string    ch_type    { get;   set  ; }
        /// <summary>
        /// 菜品名称
        /// </summary>
            public   string    item_name    { get;   set  ; }
    }
    #endregion
    #endregion
}
