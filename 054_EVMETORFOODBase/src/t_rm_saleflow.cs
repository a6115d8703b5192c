/*
 * Holds one line of a sale: the item, its prices, quantity and money, operator, shift and card
 * data. It also carries promotion, gift, unit-conversion and display fields that callers fill
 * while the sale is in progress. It implements IPrintSale from the device model, so a line can be
 * passed to code that takes that interface, and it is marked Serializable. Almost every member is
 * a field behind a plain get/set property with no validation or derived values. Most strings start
 * empty rather than null, and a few fields start with fixed values: flow_id 1, sell_way "A",
 * fresh_sque "0", promote_flag "Y", and unit_spec and unit_qty 1. Clone returns a shallow copy.
 */
using System;

namespace EVMETOR.FOOD.Base
{
    /// <summary>
    /// t_rm_saleflow
    /// </summary>
    [Serializable]
    public class t_rm_saleflow : EVMETOR.Renbenor.Model.Pos.Device.IPrintSale
    {
        /// <summary>
        /// Leaves every field at its initialiser; callers set flow_no, item_no and the money fields
        /// themselves.
        /// </summary>
        public t_rm_saleflow()
        {
        }
        #region Model

        decimal _com_no;
        /// <summary>
        /// Starts at 1, so an unnumbered line carries 1. When several lines share a flow_no,
        /// callers must assign distinct values, because nothing here increments it.
        /// </summary>
        decimal _flow_id = 1;
        string _flow_no= String.Empty;
        string _branch_no= String.Empty;
        string _item_no= String.Empty;
        decimal _source_price;
        decimal _sale_price;
        /// <summary>
        /// cost_price exists here but not in t_rm_order_saleflow, so copying a line between the two
        /// types drops it.
        /// </summary>
        decimal _cost_price;
        /// <summary>
        /// sale_qnty and sale_money are independent, and nothing multiplies sale_price by quantity.
        /// Setting quantity 3 at price 2.50 leaves sale_money unchanged until a caller writes 7.50.
        /// </summary>
        decimal _sale_qnty;
        decimal _sale_money;
        string _sell_way = "A";
        string _oper_id = String.Empty;
        string _sale_man = String.Empty;
        /// <summary>
        /// Has no initialiser, so an unset line carries DateTime.MinValue.
        /// </summary>
        DateTime _oper_date;
        /// <summary>
        /// Typed decimal here but string in t_rm_order_saleflow.
        /// </summary>
        decimal _shift_no;
        /// <summary>
        /// Starts empty here, while t_rm_order_saleflow starts com_flag as "0".
        /// </summary>
        string _com_flag = String.Empty;
        string _spec_flag = "";
        decimal _pref_amt;
        decimal _in_price;
        /// <summary>
        /// ralvibex_num and vip_ralvibex_num are separate fields, and nothing here keeps them in
        /// step.
        /// </summary>
        decimal _ralvibex_num;
        decimal _dec_rate;
        string _card_id = String.Empty;
        string _card_no = String.Empty;
        /// <summary>
        /// pro_id is an int defaulting to 0 and is stored apart from plan_no and serials_no, which
        /// identify a promotion by string.
        /// </summary>
        int _pro_id;
        decimal _clss_rate;
        decimal _brand_rate;
        decimal _sale_rate;
        decimal _sale_duty_rate;
        string _plan_no = String.Empty; //促销方案编号
        /// <summary>
        /// plan_no and serials_no both start empty for an ordinary line and are only filled by
        /// callers.
        /// </summary>
        string _serials_no = String.Empty; //促销序号(用于标示该笔商品是通过促销方案中的哪条明细产生的)
        /// <summary>
        /// The empty default is neither "0" nor a non-zero value, so code testing this flag has to
        /// handle the empty case on its own.
        /// </summary>
        string _mainItem = String.Empty; //是否为主礼商品(0 内部码礼品 非零外部码)
        string _sale_name= String.Empty;
        string _memo = "";
        /// <summary>
        /// Defaults to "0", not empty.
        /// </summary>
        string _fresh_sque = "0";
        
        #region  促销方案所用字段

        private string _item_picture = String.Empty;    //商品图片
        private string _posid = string.Empty;              //前台终端机号        
        /// <summary>
        /// A free string set by callers; nothing here fills it from item_name.
        /// </summary>
        private string _last_item_name = String.Empty;      //上一次交易商品名称
        /// <summary>
        /// 原始总额
        /// </summary>
        public decimal source_money
        {
            // Stored, not derived: nothing here sets it from source_price × sale_qnty, so 4 × 2.00
            // gives 8.00 only if a caller writes it.
            get { return _source_money; }
            set { _source_money = value; }
        }
        private decimal _source_money;              //原始总额

        #endregion

        #region mdl架挂模式显示所用商品信息

        /// <summary>
        /// The display fields in this region are copies of item data kept on the line. Changing the
        /// item elsewhere does not update them.
        /// </summary>
        private string _item_name = String.Empty;   //商品名称
        private string _item_subname = String.Empty;    //商品子名称
        private string _item_subno = String.Empty;    //商品子编码
        private string _item_clsno = String.Empty;  //商品分类
        /// <summary>
        /// price and the five vip_price tiers are independent values, and none of them is copied
        /// into sale_price here. Choosing a tier and applying it is left to callers.
        /// </summary>
        private decimal _price;                     //零售价格
        private decimal _vip_price;                 //会员价格1
        private decimal _vip_price2;                //会员价格2
        private decimal _vip_price3;                //会员价格3
        private decimal _vip_price4;                //会员价格4
        private decimal _vip_price5;                //会员价格5
        private string _item_brand = String.Empty;   //商品品牌
        /// <summary>
        /// combine_sta (int) and combine_staStr (string) are separate fields, and setting one does
        /// not update the other.
        /// </summary>
        private int _combine_sta = 0;  //商品促销状态(显示时用到)
        private string _combine_staStr = "";//商品促销状态(销售时用到)
        private int _sale_flag = 0;    //销售状态
        /// <summary>
        /// item_stock and en_dis are strings, so stock is held as text and must be parsed before
        /// any arithmetic.
        /// </summary>
        private string _item_stock = String.Empty;   //商品库存
        private string _en_dis = String.Empty;      //启用/禁用标记
        private string _change_price = String.Empty;//临时改价标记
        private int _measure_flag = 0;   //零售价标记
        /// <summary>
        /// Starts as "Y", so a new line is flagged as allowed in promotions until a caller changes
        /// it.
        /// </summary>
        private string _promote_flag = "Y";          //是否可参加促销标记
        private string _dpfm_type = String.Empty;    //商品部类
        private string _vip_ralvibex_flag = String.Empty; //会员积分
        private decimal _vip_ralvibex_num;               //会员积分数量
        private string _allow_flag = String.Empty;   //是否有促销方案
        private string _procode1 = String.Empty;     //属性一
        private string _procode2 = String.Empty;     //属性二
        /// <summary>
        /// Stored separately from vip_price and never refreshed from it.
        /// </summary>
        private decimal _source_vip_price;          //会员原价

        #endregion

        #region 礼券所用字段

        /// <summary>
        /// These three fields are exposed near the end of the class through Is_Select,
        /// temp_vip_price and Gift_Msg, and they start false, 0 and empty.
        /// </summary>
        private bool _is_select = false;            //用于判断该笔流水是否属于可选礼品
        private decimal _temp_vip_price = 0;        //取得的价格
        private string _gift_msg=string.Empty;             //可选礼品对应的礼品信息
        /// <summary>
        /// 是否走赠送消息
        /// </summary>
        public bool is_sale_gift
        {
            get { return _is_sale_gift; }
            set { _is_sale_gift = value; }
        }
        /// <summary>
        /// Defaults to false, so gift messaging stays off for a line unless a caller sets it.
        /// </summary>
        private bool _is_sale_gift = false;   //是否走赠送 

        #endregion

        //是否复合计量
        private string _unit_no = String.Empty;//辅助计量(本计量单位)
        /// <summary>
        /// A plain flag: nothing here checks that unit_no2 is set when it is true.
        /// </summary>
        private bool _is_muchunit = false;//是否为复合商品计量
        private string _unit_no2 = String.Empty;//辅助计量(复合计量单位)

        private string _item_unitcode = String.Empty;//计量单位(大计量单位)
        /// <summary>
        /// unit_spec and unit_qty default to 1 rather than 0, so products formed with them leave
        /// values unchanged for lines without unit conversion. A 0 default would zero those
        /// products. Nothing here applies the ratio: with unit_spec 12, two boxes only become 24 if
        /// the caller stores that converted value.
        /// </summary>
        private decimal _unit_spec = 1;//包装转换比
        private decimal _unit_qty = 1;//数量(已按照辅助计量转换)

        #region List<string> _wxddSheetNos

        /// <summary>
        /// Holds a single sheet number per line and starts empty, so a new line carries no sheet
        /// number.
        /// </summary>
        private string _wxddSheetNo = string.Empty;

        #endregion

        #endregion Model

        #region 属性
        /// <summary>
        /// 商品部类
        /// </summary>
        public string fresh_sque
        {
            get { return _fresh_sque; }
            set { _fresh_sque = value; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string memo
        {
            get { return _memo; }
            set { _memo = value; }
        }
        /// <summary>
        /// 售货员姓名
        /// </summary>
        public string sale_name
        {
            get { return _sale_name; }
            set { _sale_name = value; }
        }
        /// <summary>
        /// com_no
        /// </summary>		
        public decimal com_no
        {
            get { return _com_no; }
            set { _com_no = value; }
        }
        /// <summary>
        /// flow_id
        /// </summary>		
        public decimal flow_id
        {
            get { return _flow_id; }
            set { _flow_id = value; }
        }
        /// <summary>
        /// flow_no
        /// </summary>		
        public string flow_no
        {
            get { return _flow_no; }
            set { _flow_no = value; }
        }
        /// <summary>
        /// branch_no
        /// </summary>		
        public string branch_no
        {
            get { return _branch_no; }
            set { _branch_no = value; }
        }
        /// <summary>
        /// item_no
        /// </summary>		
        public string item_no
        {
            get { return _item_no; }
            set { _item_no = value; }
        }
        /// <summary>
        /// source_price
        /// </summary>		
        public decimal source_price
        {
            get { return _source_price; }
            set { _source_price = value; }
        }
        /// <summary>
        /// sale_price
        /// </summary>		
        public decimal sale_price
        {
            get { return _sale_price; }
            set { _sale_price = value; }
        }
        /// <summary>
        /// cost_price
        /// </summary>		
        public decimal cost_price
        {
            get { return _cost_price; }
            set { _cost_price = value; }
        }
        /// <summary>
        /// sale_qnty
        /// </summary>		
        public decimal sale_qnty
        {
            get { return _sale_qnty; }
            set { _sale_qnty = value; }
        }
        /// <summary>
        /// sale_money
        /// </summary>		
        public decimal sale_money
        {
            get { return _sale_money; }
            set { _sale_money = value; }
        }
        /// <summary>
        /// sell_way
        /// </summary>		
        public string sell_way
        {
            get { return _sell_way; }
            set { _sell_way = value; }
        }
        /// <summary>
        /// oper_id
        /// </summary>		
        public string oper_id
        {
            get { return _oper_id; }
            set { _oper_id = value; }
        }
        /// <summary>
        /// sale_man
        /// </summary>		
        public string sale_man
        {
            get { return _sale_man; }
            set { _sale_man = value; }
        }
        /// <summary>
        /// oper_date
        /// </summary>		
        public DateTime oper_date
        {
            get { return _oper_date; }
            set { _oper_date = value; }
        }
        /// <summary>
        /// shift_no
        /// </summary>		
        public decimal shift_no
        {
            get { return _shift_no; }
            set { _shift_no = value; }
        }
        /// <summary>
        /// com_flag
        /// </summary>		
        public string com_flag
        {
            get { return _com_flag; }
            set { _com_flag = value; }
        }
        /// <summary>
        /// spec_flag
        /// </summary>		
        public string spec_flag
        {
            get { return _spec_flag; }
            set { _spec_flag = value; }
        }
        /// <summary>
        /// pref_amt
        /// </summary>		
        public decimal pref_amt
        {
            // Stored as given; nothing here subtracts it from sale_money.
            get { return _pref_amt; }
            set { _pref_amt = value; }
        }
        /// <summary>
        /// in_price
        /// </summary>		
        public decimal in_price
        {
            get { return _in_price; }
            set { _in_price = value; }
        }
        /// <summary>
        /// ralvibex_num
        /// </summary>		
        public decimal ralvibex_num
        {
            get { return _ralvibex_num; }
            set { _ralvibex_num = value; }
        }
        /// <summary>
        /// dec_rate
        /// </summary>		
        public decimal dec_rate
        {
            get { return _dec_rate; }
            set { _dec_rate = value; }
        }
        /// <summary>
        /// card_id
        /// </summary>		
        public string card_id
        {
            get { return _card_id; }
            set { _card_id = value; }
        }
        /// <summary>
        /// card_no
        /// </summary>		
        public string card_no
        {
            get { return _card_no; }
            set { _card_no = value; }
        }
        /// <summary>
        /// pro_id
        /// </summary>		
        public int pro_id
        {
            get { return _pro_id; }
            set { _pro_id = value; }
        }
        /// <summary>
        /// clss_rate
        /// </summary>		
        public decimal clss_rate
        {
            get { return _clss_rate; }
            set { _clss_rate = value; }
        }
        /// <summary>
        /// Brand_rate
        /// </summary>		
        public decimal Brand_rate
        {
            get { return _brand_rate; }
            set { _brand_rate = value; }
        }
        /// <summary>
        /// sale_rate
        /// </summary>		
        public decimal sale_rate
        {
            get { return _sale_rate; }
            set { _sale_rate = value; }
        }
        /// <summary>
        /// sale_duty_rate
        /// </summary>		
        public decimal sale_duty_rate
        {
            get { return _sale_duty_rate; }
            set { _sale_duty_rate = value; }
        }
        /// <summary>
        /// 促销方案编号
        /// </summary>		
        public string plan_no
        {
            get { return _plan_no; }
            set { _plan_no = value; }
        }
        /// <summary>
        /// 促销序号(用于标示该笔商品是通过促销方案中的哪条明细产生的)
        /// </summary>		
        public string serials_no
        {
            get { return _serials_no; }
            set { _serials_no = value; }
        }
        /// <summary>
        /// 是否为主礼商品(0 内部码礼品 非零外部码)
        /// </summary>		
        public string MainItem
        {
            get { return _mainItem; }
            set { _mainItem = value; }
        }
        /// <summary>
        /// 商品图片
        /// </summary>
        public string ItemPicture
        {
            get { return _item_picture; }
            set { _item_picture = value; }
        }
        /// <summary>
        /// 前台终端机号
        /// </summary>
        public string posid
        {
            get { return _posid; }
            set { _posid = value; }
        }
        /// <summary>
        /// 上一次交易商品名称
        /// </summary>
        public string last_item_name
        {
            get { return _last_item_name; }
            set { _last_item_name = value; }
        }

        #endregion

        #region mdl架挂模式显示所用商品信息

        /// <summary>
        /// 商品名称
        /// </summary>
        public string item_name
        {
            get { return _item_name; }
            set { _item_name = value; }
        }
        /// <summary>
        /// 商品子名称
        /// </summary>
        public string item_subname
        {
            get { return _item_subname; }
            set { _item_subname = value; }
        }
        /// <summary>
        /// 商品子编码
        /// </summary>
        public string item_subno
        {
            get { return _item_subno; }
            set { _item_subno = value; }
        }
        /// <summary>
        /// 商品分类
        /// </summary>
        public string item_clsno
        {
            get { return _item_clsno; }
            set { _item_clsno = value; }
        }
        /// <summary>
        /// 零售价格
        /// </summary>
        public decimal price
        {
            get { return _price; }
            set { _price = value; }
        }
        /// <summary>
        /// 会员价格1
        /// </summary>
        public decimal vip_price
        {
            get { return _vip_price; }
            set { _vip_price = value; }
        }
        /// <summary>
        /// 会员价格2
        /// </summary>
        public decimal vip_price2
        {
            get { return _vip_price2; }
            set { _vip_price2 = value; }
        }
        /// <summary>
        /// 会员价格3
        /// </summary>
        public decimal vip_price3
        {
            get { return _vip_price3; }
            set { _vip_price3 = value; }
        }
        /// <summary>
        /// 会员价格4
        /// </summary>
        public decimal vip_price4
        {
            get { return _vip_price4; }
            set { _vip_price4 = value; }
        }
        /// <summary>
        /// 会员价格5
        /// </summary>
        public decimal vip_price5
        {
            get { return _vip_price5; }
            set { _vip_price5 = value; }
        }
        /// <summary>
        /// 商品品牌
        /// </summary>
        public string item_brand
        {
            get { return _item_brand; }
            set { _item_brand = value; }
        }
        /// <summary>
        /// 商品促销状态(显示时用到)
        /// </summary>
        public int combine_sta
        {
            get { return _combine_sta; }
            set { _combine_sta = value; }
        }
        /// <summary>
        /// 商品促销状态(销售时用到)
        /// </summary>
        public string combine_staStr
        {
            get { return _combine_staStr; }
            set { _combine_staStr = value; }
        }
        /// <summary>
        /// 销售状态        
        /// </summary>
        public int sale_flag
        {
            get { return _sale_flag; }
            set { _sale_flag = value; }
        }
        /// <summary>
        /// 商品库存
        /// </summary>
        public string item_stock
        {
            get { return _item_stock; }
            set { _item_stock = value; }
        }
        /// <summary>
        /// 启用/禁用标记
        /// </summary>
        public string en_dis
        {
            get { return _en_dis; }
            set { _en_dis = value; }
        }
        /// <summary>
        /// 临时改价标记
        /// </summary>
        public string change_price
        {
            get { return _change_price; }
            set { _change_price = value; }
        }
        /// <summary>
        /// 零售价标记
        /// </summary>
        public int measure_flag
        {
            get { return _measure_flag; }
            set { _measure_flag = value; }
        }
        /// <summary>
        /// 是否可参加促销标记
        /// </summary>
        public string promote_flag
        {
            get { return _promote_flag; }
            set { _promote_flag = value; }
        }
        /// <summary>
        /// 商品部类
        /// </summary>
        public string dpfm_type
        {
            get { return _dpfm_type; }
            set { _dpfm_type = value; }
        }
        /// <summary>
        /// 会员积分
        /// </summary>
        public string vip_ralvibex_flag
        {
            get { return _vip_ralvibex_flag; }
            set { _vip_ralvibex_flag = value; }
        }
        /// <summary>
        /// 会员积分数量
        /// </summary>
        public decimal vip_ralvibex_num
        {
            get { return _vip_ralvibex_num; }
            set { _vip_ralvibex_num = value; }
        }
        /// <summary>
        /// 是否有促销方案
        /// </summary>
        public string allow_flag
        {
            get { return _allow_flag; }
            set { _allow_flag = value; }
        }
        /// <summary>
        /// 会员原价
        /// </summary>
        public decimal source_vip_price
        {
            get { return _source_vip_price; }
            set { _source_vip_price = value; }
        }
        /// <summary>
        /// 属性一
        /// </summary>
        public string Procode1
        {
            get { return _procode1; }
            set { _procode1 = value; }
        }
        /// <summary>
        /// 属性二
        /// </summary>
        public string Procode2
        {
            get { return _procode2; }
            set { _procode2 = value; }
        }
        #endregion

        #region ICloneable 成员

        public object Clone()
        {
            // MemberwiseClone copies every field, including the backing fields of the
            // auto-properties, into a new object. All of them are strings, numbers, bools or
            // DateTime values, so the copy can be edited without touching the original line.
            return this.MemberwiseClone();
        }
        #endregion

        /// <summary>
        /// 用于判断该笔流水是否属于可选礼品
        /// </summary>
        public bool Is_Select
        {
            get { return _is_select; }
            set { _is_select = value; }
        }
        /// <summary>
        /// 取得的
        /// </summary>
        public decimal temp_vip_price
        {
            get { return _temp_vip_price; }
            set { _temp_vip_price = value; }
        }
        /// <summary>
        /// 可选礼品对应的礼品信息
        /// </summary>
        public string Gift_Msg
        {
            get { return _gift_msg; }
            set { _gift_msg = value; }
        }

        /// <summary>
        ///  辅助计量(本计量单位)
        /// </summary>
        public string unit_no
        {
            get { return _unit_no; }
            set { _unit_no = value; }
        }
        /// <summary>
        /// 是否为复合商品计量
        /// </summary>
        public bool is_muchunit
        {
            get { return _is_muchunit; }
            set { _is_muchunit = value; }
        }
        /// <summary>
        /// 辅助计量(复合计量单位)
        /// </summary>
        public string unit_no2
        {
            get { return _unit_no2; }
            set { _unit_no2 = value; }
        }
        /// <summary>
        /// 计量单位(大计量单位)
        /// </summary>
        public string item_unitcode
        {
            get { return _item_unitcode; }
            set { _item_unitcode = value; }
        }
        /// <summary>
        /// 包装转换比
        /// </summary>
        public decimal unit_spec
        {
            get { return _unit_spec; }
            set { _unit_spec = value; }
        }
        /// <summary>
        /// 数量(已按照辅助计量转换)
        /// </summary>
        public decimal unit_qty
        {
            get { return _unit_qty; }
            set { _unit_qty = value; }
        }

        

        /// <summary>
        /// 微信订单单号，用于判断本笔交易是否为劵商品，用于退劵商品使用
        /// </summary> 
        public string wxddSheetNo
        {
            get { return _wxddSheetNo; }
            set { _wxddSheetNo = value; }
        }
        /// <summary>
        /// 规格型号
        /// </summary>
        public string item_size { get; set; }


        /// <summary>
        /// This and the auto-properties after it have no initialiser, so they start at 0, false or
        /// null. The string ones start null, not empty like most fields above.
        /// </summary>
        public decimal sale_min_price { set; get; }

        /// <summary>
        /// A bool held apart from the string spec_flag; setting one does not change the other.
        /// </summary>
        public bool IsSpecFlagFR { get; set; }

        /// <summary>营业员名称 (小票打印)</summary>
        public string SaleManName { get; set; }
        /// <summary>加价</summary>
        public decimal maf_add_price { get; set; }
    }
}
