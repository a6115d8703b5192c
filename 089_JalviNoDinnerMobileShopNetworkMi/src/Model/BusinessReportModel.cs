using System;
using System.Collections.Generic;

namespace JalviNo.Dinner.MobileShop.NetworkMiddleware.Model
{
    #region 订单数据模型
    /// <summary>
    /// 订单退款数据模型
    /// </summary>
    public class ReturnPayOrder
    {
        /// <summary>
        /// Details is the only collection the constructor fills, so a new refund starts with an
        /// empty detail list; otherPayInfo and orderAddRess stay null until set.
        /// </summary>
        public ReturnPayOrder()
        {
            // Code that adds lines straight to Details depends on this list being present; a
            // deserializer may still replace it with null if the payload carries null.
            Details = new List<ReturnOrderDetailInfo>();
        }

        /// <summary>
        /// Typed as object, so any shape of member data passes through unchecked and readers must
        /// cast or re-serialize it themselves.
        /// </summary>
        public object MemberInfo
        { set; get; }

        public string memo
        { set; get; }

        public string orderno
        { set; get; }

        public int personnum
        { set; get; }

        public string shopid
        { set; get; }

        public string branchno
        { set; get; }

        public string openid
        { set; get; }

        public string wx_sub_openid
        { set; get; }

        /// <summary>
        /// Amounts here are decimal to keep currency sums exact; mixing in double values would
        /// bring rounding drift.
        /// </summary>
        public decimal total_cost
        { set; get; }

        public DateTime operdate
        { set; get; }

        public string tableno
        { set; get; }

        public string tablewayno
        { set; get; }

        public string payflag
        { set; get; }

        public string paymode
        { set; get; }

        public string card_id
        { set; get; }

        /// <summary>
        /// card_remain and card_realremain are separate balances on the card and are not derived
        /// from each other here.
        /// </summary>
        public decimal card_remain
        { set; get; }

        public decimal card_realremain
        { set; get; }

        public string on_linepayno
        { set; get; }

        public string billno
        { set; get; }

        public string payno
        { set; get; }

        public decimal num_point_remain
        { set; get; }

        /// <summary>
        /// Each entry carries its own issuccess and ret_message, so a refund can succeed for some
        /// lines and fail for others.
        /// </summary>
        public List<ReturnOrderDetailInfo> Details
        {
            set; get;
        }

        public string ticketno
        {
            set; get;
        }


        public decimal ticketamt
        {
            set; get;
        }

        public int address_id
        {
            set; get;
        }

        public string dt_deliver
        {
            set; get;
        }

        /// <summary>
        /// Stays null unless set; delivery handling has to check it before use, as with address_id
        /// and dt_deliver.
        /// </summary>
        public OrderAddRess orderAddRess
        {
            set; get;
        }

        /// <summary>
        /// 免单金额
        /// </summary>
        public decimal mlje
        {
            set; get;
        }

        /// <summary>
        /// 买单金额
        /// </summary>
        public decimal num_buyprice
        {
            set; get;
        }
        /// <summary>
        /// 找零金额
        /// </summary>
        public string sk
        {
            set; get;
        }

        /// <summary>
        /// 节假日消费活动id
        /// </summary>
        public string intducid
        {
            set; get;
        }


        /// <summary>
        /// 节假日消费活动抵现金额
        /// </summary>
        public decimal intducamt
        {
            set; get;
        }


        /// <summary>
        /// 节假日消费活动抵积分
        /// </summary>
        public decimal intducpoint
        {
            set; get;
        }

        /// <summary>
        ///其它支付方式 [{"payModeNo":"10001","payModeName":介质消费,"payCostAmount":100},{"payModeNo":10004,"payModeName":优惠券支付, "payCostAmount":50}]
        /// </summary>
        public List<OtherPayMode> otherPayInfo
        {
            set; get;
        }

        /// <summary>
        /// 点菜流水的菜品优惠(结账前更新)
        /// </summary>
        public List<OrderDishDishFav> orderDishDishFavs { set; get; }

    }

    /// <summary>
    /// One entry per extra payment method in otherPayInfo, shaped like the sample JSON in that
    /// property's comment.
    /// </summary>
    public class OtherPayMode
    {
        public string payModeNo { get; set; }
        public string payModeName { get; set; }
        /// <summary>
        /// The sample JSON gives this amount as a number, so a quoted value may fail to bind to
        /// decimal.
        /// </summary>
        public decimal payCostAmount { get; set; }
        public string payMemo { get; set; }
        public string isDeposit { get; set; }
    }

    /// <summary>
    /// 退款订单明细数据模型
    /// </summary>
    public class ReturnOrderDetailInfo
    {

        /// <summary>
        /// Kept as a string rather than bool, so callers compare it against whatever flag text the
        /// service returns.
        /// </summary>
        public string issuccess
        {
            set; get;
        }

        public string ret_message
        {
            set; get;
        }
        public string ch_billno
        { set; get; }

        public string ch_tableno
        { set; get; }

        public string ch_dishno
        { set; get; }

        public string ch_dishname
        { set; get; }
        public string ch_seriesno
        { set; get; }

        public string vch_seriesname
        {

            set; get;

        }

        public string vch_spec
        { set; get; }

        public string ch_typeno
        { set; get; }

        public string vch_typename
        {

            set; get;
        }
        public decimal num_num
        { set; get; }

        public decimal num_price
        { set; get; }

        public decimal num_price_org1
        { set; get; }

        public decimal num_price_org
        { set; get; }

        public decimal num_price_add
        { set; get; }

        /// <summary>
        /// Decimal here but int on ScanCodeOrderDetailModel, so copying between the two can lose a
        /// fractional discount.
        /// </summary>
        public decimal int_discount
        {

            set; get;
        }

        public decimal num_amt
        {

            set; get;
        }

        public decimal num_amt_org
        {

            set; get;

        }

        public string dishmemo
        { set; get; }

        public int int_person
        { set; get; }

        public string vch_billmemo
        { set; get; }

        public string ch_type
        { set; get; }

        public string kd_date
        {

            set; get;
        }

        public decimal present_amt
        {

            set; get;
        }

        public int int_id
        { set; get; }
        public int int_flowid_tmp
        { set; get; }

        public string ch_consult
        {
            set; get;
        }

        public string disfav
        {
            get; set;
        }

        /// <summary>
        /// Works with dishfavticket, which stays null when no dish voucher applies.
        /// </summary>
        public bool iscanusedishticket
        {
            get; set;
        }

        public DishFavTicket dishfavticket
        {
            get; set;
        }

        public string payno
        {
            get; set;
        }

        public bool dish_must{set; get;}

        /// <summary>
        /// A string, unlike the decimal amounts around it, so it must be parsed before any
        /// arithmetic.
        /// </summary>
        public string ticket_amt { set; get; }

    }


    /// <summary>
    /// Shared by refund and scan orders as the delivery address attached to an order.
    /// </summary>
    public class OrderAddRess
    {
        public int Id { set; get; }

        public int IsDefault
        {
            get;
            set;
        }

        public int Type
        {
            get;
            set;
        }


        public string Name { set; get; }

        public string Mobile { set; get; }

        public string AddRess { set; get; }

        public string JalviNoId { set; get; }

        public string deliveryTime { set; get; }

        public string addressNumbers { set; get; }

        public string addressLocation { set; get; }

    }
    #endregion

    #region 库存入库数据模型
    /// <summary>
    /// 调拨单数据对象
    /// </summary>
    [Serializable]
    public class RkMaster
    {   /// <summary>
        /// 单号
        /// </summary>
        public string SheetNo { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Memo { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public string OperId { get; set; }
        /// <summary>
        /// 库存入库部门号
        /// </summary>
        public string Deptno { get; set; }
        /// <summary>
        /// 供应商
        /// </summary>
        public string ProviderNo { get; set; }
        /// <summary>
        /// 会计月
        /// </summary>
        public string Month { get; set; }

        /// <summary>
        /// Not created by any constructor, so it is null until a caller or deserializer fills it.
        /// </summary>
        public IList<RkDetail> Details { get; set; }
    }

    /// <summary>
    /// 调拨单明细数据对象
    /// </summary>
    public class RkDetail
    {
        /// <summary>
        /// 单号
        /// </summary>
        public string SheetNo { get; set; }
        /// <summary>
        /// 物料号
        /// </summary>
        public string Materialno { get; set; }
        /// <summary>
        /// 系统库存
        /// </summary>
        public decimal? SysNum { get; set; }
        /// <summary>
        /// 实盘数量
        /// </summary>
        public decimal? CheckNum { get; set; }
        /// <summary>
        /// 价格
        /// </summary>
        public decimal? Price { get; set; }
        /// <summary>
        /// 金额
        /// </summary>
        public decimal? Amount { get; set; }

        /// <summary>
        /// 用时方单位
        /// </summary>
        public string Unit { get; set; }

        /// <summary>
        /// 用时方单位号
        /// </summary>
        public string UnitNo { get; set; }

        /// <summary>
        /// 换算比率
        /// </summary>
        public string UnitRate { get; set; }

        /// <summary>
        /// 采购方单位
        /// </summary>
        public string PurUnitName { get; set; }

        /// <summary>
        /// 采购方单位号
        /// </summary>
        public string PurUnitNo { get; set; }

        /// <summary>
        /// 换算后方单位
        /// </summary>
        public string PresentUnitName { get; set; }

        /// <summary>
        /// 换算后方单位号
        /// </summary>
        public string PresentUnitNo { get; set; }
    }
    #endregion

    #region 扫码下单数据模型

    /// <summary>
    /// Members marked JsonIgnore are neither written nor read by Newtonsoft.Json, so they stay at
    /// their defaults after deserialization and only carry values set in process.
    /// </summary>
    public class ScanCodeOrderMasterModel
    {
        /// <summary>
        /// 抖音流水号，判断唯一拉取订单
        /// </summary>
        public string UID { set; get; }
        /// <summary>
        /// 抖音门店ID
        /// </summary>
        public int Id { set; get; }
        /// <summary>
        /// 操作员号
        /// </summary>
        public string operId { set; get; }
        /// <summary>
        /// 门店号
        /// </summary>
        public string branchno { set; get; }
        /// <summary>
        ///会员卡号
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string card_id { set; get; }
        /// <summary>
        /// 会员余额
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public decimal? card_remain { set; get; }
        /// <summary>
        /// 会员积分
        /// </summary>
        public decimal? num_point_remain { set; get; }
        /// <summary>
        /// 交付时间
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string deliverdate { set; get; }
        /// <summary>
        /// 订单菜品名字
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string dishinfo { set; get; }
        /// <summary>
        /// 是否已下载
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string isdownload { set; get; }
        /// <summary>
        /// 备注
        /// </summary>
        public string memo { set; get; }
        /// <summary>
        /// 微信openid
        /// </summary>
        public string openid { set; get; }
        /// <summary>
        /// 手机号
        /// </summary>
        public string phoneno { set; get; }
        /// <summary>
        /// 下单时间
        /// </summary>
        public DateTime? operdate { set; get; }
        /// <summary>
        /// 菜品名称列表
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string orderdish_name_list { set; get; }
        /// <summary>
        /// 菜品openid
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string orderdish_openid_list { set; get; }
        /// <summary>
        /// 订单号
        /// </summary>
        public string orderno { set; get; }
        //付款状态
        public string payflag { set; get; }
        //付款类型
        [Newtonsoft.Json.JsonIgnore]
        public string paymode { set; get; }
        //订单人数
        public int? personnum { set; get; }
        //门店id
        public string shopid { set; get; }
        /// <summary>
        /// 订单的状态  08 表示线上点菜的订单
        /// </summary>
        public string state { set; get; }
        /// <summary>
        /// 台位号
        /// </summary>
        public string tableno { set; get; }
        /// <summary>
        /// 台位方式
        /// </summary>
        public string wayno { set; get; }
        /// <summary>
        /// 先付款的订单的台位账单号
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string tableorderno { set; get; }
        /// <summary>
        /// 订单总价
        /// </summary>
        public decimal? total_cost { set; get; }
        /// <summary>
        /// 上传状态  00上传 01未上传
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string upflag { set; get; }
        /// <summary>
        /// Left out of the JSON, like the other JsonIgnore fields.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string waiterno { set; get; }
        [Newtonsoft.Json.JsonIgnore]
        public string wxpayno { set; get; }

        /// <summary>
        /// No constructor creates this list, so it is null unless the payload or a caller provides
        /// it.
        /// </summary>
        public List<ScanCodeOrderDetailModel> Details { set; get; }

        /// <summary>
        /// 账单号
        /// </summary>
        public string billno { set; get; }

        /// <summary>
        /// 是否已支付  根据这个bool 判断付完单之后，是否需要传给后台老系统进行架台
        /// true是已付  false是未付
        /// </summary>
        public bool paid { set; get; }

        /// <summary>
        /// 三方交易号
        /// </summary>
        public string outtradeno { set; get; }

        /// <summary>
        /// Unlike waiterno, this field is not JsonIgnore and so travels in the JSON.
        /// </summary>
        public string empno { set; get; }


        public int address_id { set; get; }


        public string dt_deliver { set; get; }


        public OrderAddRess orderAddRess { set; get; }

        /// <summary>
        /// Has the same name as the original argument of the table-opening calls, to which it may
        /// be passed.
        /// </summary>
        public string original { set; get; }



        /// <summary>
        /// 是否类型确认  来判断菜单是否优惠
        /// </summary>
        public string confirm_order_type
        {
            set; get;
        }

        public string lsc_suit_spec
        {
            set; get;
        }

        public decimal lsc_suit_price
        {
            set; get;
        }

        //此参数是添加其他餐吧是否可多点  扫码下单写死为false
        public string is_multi_table_oper
        {
            set; get;
        }
        /// <summary>
        /// 是否需要菜品重复验证
        /// </summary>
        public string is_need_repeat_check
        {
            set; get;
        }


    }

    /// <summary>
    /// One line of a scan order; the JsonIgnore members exist only in process memory.
    /// </summary>
    public class ScanCodeOrderDetailModel
    {
        public ScanCodeOrderDetailModel()
        {
            // Defaults to 100 so that a line with no explicit discount keeps its full price, for
            // example 100 with a saleprice of 38 still gives 38.
            int_discount = 100;
        }
        /// <summary>
        /// 抖音菜品ID
        /// </summary>
        public int Id { set; get; }
        /// <summary>
        /// 账单号
        /// </summary>
        public string billno { set; get; }
        /// <summary>
        /// 买赠标志
        /// </summary>
        public decimal? add_suit { set; get; }
        /// <summary>
        /// 门店号
        /// </summary>
        public string branch_no { set; get; }
        /// <summary>
        /// 是否属于套餐
        /// </summary>
        public string suitflag { set; get; }
        /// <summary>
        /// 菜品名字
        /// </summary>
        public string item_name { set; get; }
        /// <summary>
        /// 菜品规格
        /// </summary>
        public string item_spec { set; get; }
        /// <summary>
        /// 菜品单位
        /// </summary>
        public string item_unit { set; get; }
        /// <summary>
        /// 菜品内码
        /// </summary>
        public string itemid { set; get; }
        /// <summary>
        /// 菜品编码
        /// </summary>
        public string itemno { set; get; }
        /// <summary>
        /// 微信openid
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string openid { set; get; }
        /// <summary>
        /// 订单日期
        /// </summary>
        public DateTime? operdate { set; get; }
        /// <summary>
        /// 订单号
        /// </summary>
        public string orderno { set; get; }
        /// <summary>
        /// 菜品数量
        /// </summary>
        public decimal? ordernum { set; get; }
        /// <summary>
        /// 菜品价格  实付价格   记得计算
        /// </summary>
        public decimal? saleprice { set; get; }
        /// <summary>
        /// 菜品原价格   点菜原价
        /// </summary>
        public decimal? saleprice_org { set; get; }
        /// <summary>
        /// 门店id
        /// </summary>
        public string shopid { set; get; }
        /// <summary>
        /// 特性
        /// </summary>
        public string special { set; get; }
        /// <summary>
        /// 套餐菜品 标识
        /// </summary>
        public string suitno { set; get; }
        /// <summary>
        /// 类型
        /// </summary>
        public string type { set; get; }
        /// <summary>
        /// 等cugn菜
        /// </summary>
        public string vch_dish_memo { set; get; }

        /// <summary>
        /// 订单人数
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public int person { set; get; }
        /// <summary>
        /// 订单备注
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string billmemo { set; get; }

        /// <summary>
        /// //订单返回的信息
        /// </summary>
        public string message { set; get; }

        /// <summary>
        /// 半份菜菜品价格
        /// </summary>
        public string half { set; get; }
        /// <summary>
        /// 折扣类型(人员折扣,会员折扣,套餐折扣等等)
        /// </summary>
        public string behaviors { set; get; }
        /// <summary>
        /// 返回成功失败
        /// </summary>
        public string issuccess { set; get; }
        //菜品营销价格
        public decimal? mprice { set; get; }

        /// <summary>
        /// 切块转项
        /// </summary>
        public string ch_type { set; get; }

        /// <summary>
        /// 菜品金额
        /// </summary>
        public decimal num_amt { set; get; }

        /// <summary>
        /// 是否请起
        /// </summary>
        public string hangUp{ set; get; }

        /// <summary>
        /// 原菜对应的对应规格内码
        /// </summary>
        public string ordishno{ set; get; }

        /// <summary>
        /// 原菜对应的对应规格内码
        /// </summary>
        public string ordishspec{ set; get; }

        /// <summary>
        /// 点菜的时候  是否需要称重
        /// </summary>
        public string isweighing { set; get; }

        /// <summary>
        /// 称重重量
        /// </summary>
        public string weigh { set; get; }
        
        /// <summary>
        /// 通过ajax转换的  菜谱备注
        /// </summary>
        public string memo { set; get; }

        /// <summary>
        /// 做法加价
        /// </summary>
        public decimal memo_price_add { set; get; }

        /// <summary>
        /// 类别代码
        /// </summary>
        public string seriesNo { set; get; }

        /// <summary>
        /// 菜品类型
        ///ds 代表牌价菜
        ///tj,ts 代表时价菜
        ///bc   代表服务菜
        ///bp 为奔跑菜  
        ///zq  代表赠汤
        ///lp    礼品菜
        ///tc 代表套餐菜
        ///qz 代表减版菜
        ///sp 随配菜
        ///tcms 套菜明细
        /// </summary>
        public string typeNo { set; get; }

        /// <summary>
        /// 折扣
        ///   int_discount
        /// </summary>
        public int int_discount { set; get; }

        /// <summary>
        /// ch_consult
        /// </summary>
        public string ch_consult { set; get; }

        /// <summary>
        /// 退菜原因
        /// </summary>
        public string reason { set; get; }

        /// <summary>
        /// 打印方案ID
        /// </summary>

        public string printProjectId
        {
            // Set with this line's other print and production fields such as isProduced and
            // fixedYH.
            set; get;
        }
        /// <summary>
        /// 是否未出品
        /// </summary>

        public bool isProduced
        {
            set;
            get;
        }
        /// <summary>
        /// 是否为固定要货菜品
        /// </summary>

        public string fixedYH
        {
            set;
            get;
        }
        /// <summary>
        /// 加工方式
        /// </summary>
        public string eat_way_flag
        {
            set; get;
        }
        /// <summary>
        /// 加工方式用量关系
        /// </summary>
        public string eat_way_main_dishno
        {
            set; get;
        }
        /// <summary>
        /// 菜品赠送方式
        /// </summary>
        public string presentFlag
        {
            set; get;
        }
    }

    #endregion
   
    #region 报损数据模型
    /// <summary>
    /// 报损单
    /// </summary>
    [Serializable]
    public class ShMaster
    {
        /// <summary>
        /// 单号
        /// </summary>
        public string SheetNo { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Memo { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public string OperId { get; set; }
        /// <summary>
        /// 部门
        /// </summary>
        public string DeptNo { get; set; }
        /// <summary>
        /// 会计月
        /// </summary>
        public string Month { get; set; }

        /// <summary>
        /// Null unless assigned, since ShMaster has no constructor.
        /// </summary>
        public IList<ShDetail> Details { get; set; }
    }


    /// <summary>
    /// One line of a loss sheet; SysNum and CheckNum both use the consumer unit according to their
    /// comments.
    /// </summary>
    public class ShDetail
    {
        /// <summary>
        /// 报损单号
        /// </summary>
        public string SheetNo { get; set; }
        /// <summary>
        /// 物料号
        /// </summary>
        public string Materialno { get; set; }
        /// <summary>
        /// 报损数量（单位为使用方）
        /// </summary>
        public decimal SysNum { get; set; }
        /// <summary>
        /// 报损数量（这里和SysNum一样改为单位为使用方的）
        /// </summary>
        public decimal CheckNum { get; set; }
        /// <summary>
        /// 价格
        /// </summary>
        public decimal Price { get; set; }
        /// <summary>
        /// 金额
        /// </summary>
        public decimal? Amount { get; set; }
        /// <summary>
        /// 部门
        /// </summary>
        public string Deptno { get; set; }
    }

    /// <summary>
    /// One stored-wine line; stored, taken and carried-out counts are whole numbers.
    /// </summary>
    public class StoringWineDetial
    {
        /// <summary>
        /// 窖藏ID
        /// </summary>
        public int IntId { set; get; }
     
        /// <summary>
        /// 存酒菜品编号
        /// </summary>
        public string DishNo { set; get;}

        /// <summary>
        /// 存酒菜品名称
        /// </summary>
        public string DishName { set; get;}

        /// <summary>
        /// 规格
        /// </summary>
        public string Spec { set; get;}

        /// <summary>
        /// 存酒数量
        /// </summary>
        public int SaveWineNum { set; get;}

        /// <summary>
        /// 已取数量
        /// </summary>
        public int AlreadyWineNum { set; get;}

        /// <summary>
        /// 外带数量
        /// </summary>
        public int TakeOutNum { set; get;}

        /// <summary>
        /// 有效期
        /// </summary>
        public string ValidityDate { set; get;}

        /// <summary>
        /// 预估金额
        /// </summary>
        public decimal ForecastAmount { set; get;}

        /// <summary>
        /// 应收款
        /// </summary>
        public decimal ShouldFee { set; get;}

        /// <summary>
        /// 实收款
        /// </summary>
        public decimal ActualFee { set;get; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Memo { set;get; }
       /// <summary>
       /// 取酒数量
       /// </summary>
        public int TakeNum { set; get;}
    }
        #endregion
    #region 兑换券数据模型
    /// <summary>
    /// 抖音券模型-pos使用
    /// </summary>
    [Serializable]
    public class TCTicketModel
    {
        /// <summary>
        /// Selected, IsUsed and IsCanceled are plain flags; the date fields are strings and need
        /// parsing before any comparison.
        /// </summary>
        public int Id { set; get; }
        /// <summary>
        /// 用于判断选择
        /// </summary>
        public bool Selected { set; get; }

        /// <summary>
        /// 抖音券订单号
        /// </summary>
        public string OrderBarcode { set; get; }
        /// <summary>
        /// Carries no comment of its own and sits next to OrderBarcode as a separate value.
        /// </summary>
        public string TicketBarcode
        {
            set; get;
        }
        /// <summary>
        /// 抖音券ID
        /// </summary>
        public string RetailSku { set; get; }
        /// <summary>
        /// 抖音券名称
        /// </summary>
        public string RetailName
        {
            set; get;
        }
        /// <summary>
        /// 抖音抖音券数量
        /// </summary>
        public int RetailQty { set; get; }
        /// <summary>
        /// 抖音抖音券单价
        /// </summary>
        public decimal RetailUnitPrice { set; get; }
        /// <summary>
        /// 抖音券生效日期
        /// </summary>
        public string ValidStartDate { set; get; }
        /// <summary>
        /// 抖音券失效日期
        /// </summary>
        public string ValidEndDate { set; get; }
        /// <summary>
        /// 组门店ID
        /// </summary>
        public string StoreIds { set; get; }
        /// <summary>
        /// 是否已用
        /// </summary>
        public bool IsUsed { set; get; }
        /// <summary>
        /// 使用时间
        /// </summary>
        public string UseDatetime
        {
            set; get;
        }
        /// <summary>
        /// 是否取消
        /// </summary>
        public bool IsCanceled { set; get; }
        /// <summary>
        /// 取消时间
        /// </summary>
        public string CancelDatetime { set; get; }
        /// <summary>
        /// 加入云端时间
        /// </summary>
        public string Created { set; get; }
    }

    /// <summary>
    /// 抖音券模型-pos使用
    /// </summary>
    [Serializable]
    public class TiktokVoucherParamModel
    {
        /// <summary>
        /// org_data keeps the raw verification results and djq_data the flattened voucher rows; the
        /// two lists are filled independently.
        /// </summary>
        public List<TikTokResultDataModel_MobileShop> org_data { set; get; }
        public List<TikTokDjqDataModel_MobileShop> djq_data { set; get; }
    }
     

    /// <summary>
    /// 抖音劵核销模型-基类
    /// </summary>
    [Serializable]
    public class TikTokResultDataModel_MobileShop
    {
        /// <summary>
        /// Matches FlowID on TikTokDjqDataModel_MobileShop by name.
        /// </summary>
        public string FlowID { set; get; }
        public string Code { set; get; }

        /// <summary>
        /// 抖音状态值 0.待核销 1.已核销 2.已结算  3.已退款  4.已撤销 5.已过期 6.已失效
        /// </summary>
        public string state { set; get; }
        //抖音劵编号
        public string TicketNo { get; set; }
        //验券token
        public string verify_token { get; set; }

        /// <summary>
        /// 券验密加密code,注意该code不能用于门店验券使用，
        /// 如有验券需求，请调用验券参数加密接口预先加密该code后再使用
        /// </summary>
        public string encrypted_code { set; get; }

        /// <summary>
        /// Null until filled; readers must check it before reading the amounts.
        /// </summary>
        public TicketAmountData_MobileShop Amount { set; get; }
    }
    /// <summary>
    /// 金额信息
    /// </summary>
    [Serializable]
    public class TicketAmountData_MobileShop
    {
        /// <summary>
        /// Each figure is separate, so a total is not implied; for example pay_amount may differ
        /// from original_amount.
        /// </summary>
        public decimal original_amount { get; set; }
        public decimal pay_amount { get; set; }
        public decimal ticket_amount { get; set; }
        public decimal merchant_ticket_amount { get; set; }
        public decimal payment_discount_amount { get; set; }
        public decimal coupon_pay_amount { get; set; }
    }

    /// <summary>
    /// 券基础数据模型
    /// </summary>
    [Serializable]
    public class TikTokDjqDataModel_MobileShop
    {
        /// <summary>
        /// A UI selection flag carried along with the voucher data.
        /// </summary>
        public bool Selected { set; get; }
        /// <summary>
        /// 核销状态
        /// </summary>
        public string VerifyStatus { set; get; }
        /// <summary>
        /// 	抖音券编号
        /// </summary>
        public string TicketNo { set; get; }

        /// <summary>
        /// 抖音act值
        /// </summary>
        public string FlowID { set; get; }

        /// <summary>
        /// 抖音流水号
        /// </summary>
        public string Code { set; get; }
        /// <summary>
        /// 	券面额
        /// </summary>
        public decimal TicketFaceAmt { set; get; }
        /// <summary>
        /// 	券结算价
        /// </summary>
        public decimal TicketPayAmt { set; get; }
        /// <summary>
        /// 	券实际抵扣金额
        /// </summary>
        public decimal TicketAmt { set; get; }
        /// <summary>
        /// 	商家券补贴
        /// </summary>
        public decimal MerchantTicketAmount { set; get; }
        /// <summary>
        /// 券验密加密code
        /// </summary>
        public string EncryptedCode { set; get; }
        /// <summary>
        /// 验券token
        /// </summary>
        public string VerifyToken { set; get; }


    }

    #endregion
    #region 会员评论模块
    /// <summary>
    /// 营销列表模型
    /// </summary>
    public class t_comment_marketing_page
    {
        /// <summary>
        /// 总记录数
        /// </summary>
        public int total { set; get; }

        /// <summary>
        /// 营销列表
        /// </summary>
        public List<t_comment_marketing> data { set; get; }
    }

    /// <summary>
    /// One marketing rule. Type2 selects whether Day1 and Day2 or BeginDate and EndDate apply, and
    /// branchnos is a comma-separated list.
    /// </summary>
    public class t_comment_marketing
    {
        /// <summary>
        /// 编号
        /// </summary>
        public int id { set; get; }

        /// <summary>
        /// 营销名称
        /// </summary>
        public string name { set; get; }

        /// <summary>
        /// 是否启用
        /// </summary>
        public bool state { set; get; }

        /// <summary>
        /// 开始日期
        /// </summary>
        public DateTime starttime { set; get; }

        /// <summary>
        /// 结束日期
        /// </summary>
        public DateTime endtime { set; get; }

        /// <summary>
        /// 字符长度条件
        /// </summary>
        public int lengthcondition { set; get; }

        /// <summary>
        /// 是否包含图片
        /// </summary>
        public bool imgcondition { set; get; }

        /// <summary>
        /// 是否分享至朋友圈
        /// </summary>
        public bool sharecondition { set; get; }

        /// <summary>
        /// 门店号
        /// </summary>
        public string shopid { set; get; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime createtime { set; get; }

        /// <summary>
        /// 类型
        /// </summary>
        public int type { set; get; }

        /// <summary>
        /// 优惠券编码
        /// </summary>
        public string voucherid { set; get; }

        /// <summary>
        /// 会员积分
        /// </summary>
        public string point { set; get; }

        /// <summary>
        /// 适用门店号，多个用逗号分隔
        /// </summary>
        public string branchnos { set; get; }

        /// <summary>
        /// 生效时间开始
        /// </summary>
        public string BeginTime2 { set; get; }

        /// <summary>
        /// 生效时间结束
        /// </summary>
        public string EndTime2 { set; get; }

        /// <summary>
        /// 有效时间生效类型，1：按天，2：按日期
        /// </summary>
        public int Type2 { set; get; }

        /// <summary>
        /// 有效天数开始时间
        /// </summary>
        public int Day1 { set; get; }

        /// <summary>
        /// 有效天数结束时间
        /// </summary>
        public int Day2 { set; get; }

        /// <summary>
        /// 有效日期开始时间
        /// </summary>
        public DateTime? BeginDate { set; get; }

        /// <summary>
        /// 有效日期结束时间
        /// </summary>
        public DateTime? EndDate { set; get; }
    }
    /// <summary>
    /// 会员评论
    /// </summary>
    public class t_comment
    {
        /// <summary>
        /// 编号
        /// </summary>
        public int id { set; get; }

        /// <summary>
        /// 门店号
        /// </summary>
        public string shopid { set; get; }

        /// <summary>
        /// 分店门店号
        /// </summary>
        public string branchno { set; get; }

        /// <summary>
        /// 订单号
        /// </summary>
        public string orderno { set; get; }

        /// <summary>
        /// 会员编号
        /// </summary>
        public string sxid { set; get; }

        /// <summary>
        /// 微信OPEN_ID
        /// </summary>
        public string openid { set; get; }

        /// <summary>
        /// 手机号
        /// </summary>
        public string phone { set; get; }

        /// <summary>
        /// 会员卡号
        /// </summary>
        public string memberno { set; get; }

        /// <summary>
        /// 会员名称
        /// </summary>
        public string name { set; get; }

        /// <summary>
        /// 会员头像
        /// </summary>
        public string headpic { set; get; }

        /// <summary>
        /// 视觉评分
        /// </summary>
        public int score1 { set; get; }

        /// <summary>
        /// 味觉评分
        /// </summary>
        public int score2 { set; get; }

        /// <summary>
        /// 嗅觉评分
        /// </summary>
        public int score3 { set; get; }

        /// <summary>
        /// 口感评分
        /// </summary>
        public int score4 { set; get; }

        /// <summary>
        /// 平均分数
        /// </summary>
        public decimal avgscore { set; get; }

        /// <summary>
        /// 评论内容
        /// </summary>
        public string content { set; get; }

        /// <summary>
        /// 是否审核通过
        /// </summary>
        public bool isaudit { set; get; }

        /// <summary>
        /// 是否隐藏
        /// </summary>
        public bool ishide { set; get; }

        /// <summary>
        /// 评论时间
        /// </summary>
        public DateTime createtime { set; get; }

        /// <summary>
        /// 店家回复
        /// </summary>
        public string reply { set; get; }

        /// <summary>
        /// 回复时间
        /// </summary>
        public DateTime? replytime { set; get; }

        /// <summary>
        /// 评论图片列表
        /// </summary>
        public string imgurls { set; get; }

        /// <summary>
        /// 是否分享过
        /// </summary>
        public bool isshare { set; get; }

        /// <summary>
        /// 评论图片列表
        /// </summary>
        public List<string> imglist { set; get; }

        /// <summary>
        /// 奖励物品列表
        /// </summary>
        public List<t_comment_give> gifts { set; get; }

        /// <summary>
        /// 消费金额
        /// </summary>
        public decimal amount { set; get; }

        /// <summary>
        /// 记录数量
        /// </summary>
        public int count { set; get; }
    }

    /// <summary>
    /// type chooses whether point or voucherid is the payload: 0 for points and 1 for a voucher.
    /// </summary>
    public class t_comment_give
    {
        /// <summary>
        /// 编号
        /// </summary>
        public int ID { set; get; }

        /// <summary>
        /// 评论编号
        /// </summary>
        public int commentid { set; get; }

        /// <summary>
        /// 类型
        ///0:积分，1：优惠券
        /// </summary>
        public int type { set; get; }

        /// <summary>
        /// 会员积分
        /// </summary>
        public int point { set; get; }

        /// <summary>
        /// 优惠券编号
        /// </summary>
        public string voucherid { set; get; }

        /// <summary>
        /// 优惠券名称
        /// </summary>
        public string vouchername { set; get; }

        /// <summary>
        /// 发放时间
        /// </summary>
        public DateTime createtime { set; get; }

        /// <summary>
        /// 营销活动编号
        /// </summary>
        public int marketingid { set; get; }

        /// <summary>
        /// 0:本次发放，1：首次通过
        /// </summary>
        public int givetype { set; get; }

        /// <summary>
        /// 可用门店号，多个用逗号分隔
        /// </summary>
        public string branchnos { set; get; }
    }

    /// <summary>
    /// 会员评论分页结果模型
    /// </summary>
    public class t_comment_page
    {
        /// <summary>
        /// 总记录数
        /// </summary>
        public int total { set; get; }

        /// <summary>
        /// 评论列表
        /// </summary>
        public List<t_comment> data { set; get; }
    }

    /// <summary>
    /// 会员评论详细-添加门店信息
    /// </summary>
    public class t_comment_info: t_comment
    {
        /// <summary>
        /// 门店名称
        /// </summary>
        public string branch_name { set; get; }

        /// <summary>
        /// 门店地址
        /// </summary>
        public string branch_address { set; get; }

        /// <summary>
        /// 门店评分
        /// </summary>
        public decimal branch_score { set; get; }

        /// <summary>
        /// 门店图片
        /// </summary>
        public string branch_imgsrc { set; get; }

        /// <summary>
        /// 评价优化标识
        /// </summary>
        public string commentcustomtext3 { set; get; }
    }

    /// <summary>
    /// 星级评论需要的统计数据
    /// </summary>
    public class t_comment_count
    {
        /// <summary>
        /// A per-member count used for the star statistics.
        /// </summary>
        public string sxid { set; get; }

        public int count { set; get; }
    }

    /// <summary>
    /// The amount, score and count bounds are strings, so the receiver has to parse them and decide
    /// what empty means.
    /// </summary>
    public class AnalysisParam
    {
        //门店id
        public string shopid { set; get; }
        //日期
        public DateTime sdate { set; get; }
        /// <summary>
        /// Paired with sdate as the date range.
        /// </summary>
        public DateTime edate { set; get; }
        //人均消费金额
        public string startamt { set; get; }
        /// <summary>
        /// Paired with startamt.
        /// </summary>
        public string endamt { set; get; }
        //总体评分
        public string startscore { set; get; }
        /// <summary>
        /// Paired with startscore.
        /// </summary>
        public string endscore { set; get; }
        //会员评论数量  创建时间 
        public string startcount { set; get; }
        /// <summary>
        /// Paired with startcount.
        /// </summary>
        public string endcount { set; get; }
    }



    #endregion
    #region 要货验货数据模型
    /// <summary>
    /// One requisition line; StockPrice and NewStockPrice hold the prices before and after the
    /// update.
    /// </summary>
    public class YhDetail
    {
        /// <summary>
        /// 单号
        /// </summary>
        public string SheetNo { get; set; }
        /// <summary>
        /// 物料号
        /// </summary>
        public string MaterialNo { get; set; }
        /// <summary>
        /// 退货单ID
        /// </summary>
        public int Id { set; get; }
        /// <summary>
        /// 库存价格
        /// </summary>
        public decimal StockPrice { get; set; }
        /// <summary>
        /// 更新后的库存价格
        /// </summary>
        public decimal NewStockPrice { get; set; }
        /// <summary>
        /// 库存
        /// </summary>
        public decimal Inventory { get; set; }
        /// <summary>
        /// 申请
        /// </summary>
        public decimal Apply { get; set; }
    }

    /// <summary>
    /// 调拨单
    /// </summary>
    [Serializable]
    public class YhMaster
    {   
        /// <summary>
        /// 单号
        /// </summary>
        public string SheetNo { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Memo { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public string OperId { get; set; }
        /// <summary>
        /// 要货日期
        /// </summary>
        public string YhDate { get; set; }

        /// <summary>
        /// Null unless assigned.
        /// </summary>
        public IList<YhDetail> Details { get; set; }
    }
    #endregion
    #region 同步PC后台数据模型
    /// <summary>
    /// A kitchen line synced to the PC back office.
    /// </summary>
    [Serializable]
    public class PosDishModel
    {
        /// <summary>
        /// 菜品号
        /// </summary>
        public string ChDishno { set; get; }
        /// <summary>
        /// 厨房收菜数量
        /// </summary>
        public decimal CheckNum { set; get; }
        /// <summary>
        /// 转换比率 ,用于判断菜品规格出品不同份量厨打出来顺序
        /// </summary>
        public string IntSpecRate { set; get; }
    }
    #endregion
}
