/*
 * Carries one line of a sales receipt and also serves as the object handed to the printing
 * interfaces it implements. Item data, prices, discounts, member card, promotion and print-only
 * values therefore sit together in one mutable record. Nearly every property passes straight
 * through to a private field and nothing is computed, so whoever sets money, quantity and rate
 * values must keep them consistent. Field initializers fix the state of a new line, and Clone
 * duplicates a line through MemberwiseClone.
 */
using System;

namespace EVMETOR.Renbenor.Model.Pos
{
    /// <summary>
    /// 销售小票主表
    /// </summary>
    [Serializable]
    public class t_rm_saleflow:EVMETOR.Renbenor.Model.Pos.Device.IPrintSaleExc,EVMETOR.Renbenor.Model.Pos.Device.IPrintSale
    {
        #region 隐藏字段

        /// <summary>
        /// A new line starts with flow_id 1, not 0. The setter stores whatever the caller assigns,
        /// and nothing here renumbers lines when one is added or removed.
        /// </summary>
        private decimal _flow_id = 1;
        /// <summary>
        /// Most string fields start as string.Empty, so reading them on a fresh line yields ""
        /// rather than null. The exceptions are _certNo, KitchenPrintSetting, sale_name and
        /// unit_no2, which read null until set.
        /// </summary>
        private string _flow_no = string.Empty;
        private string _branch_no = string.Empty;
        private string _item_no = string.Empty;
        private decimal _com_no;
        private decimal _source_price;
        private decimal _sale_price;
        /// <summary>
        /// _cost_price and _in_price are separate decimals. Neither is derived from the other or
        /// from the sale price.
        /// </summary>
        private decimal _cost_price;
        private decimal _sale_qnty;
        private decimal _count_qnty;
        private decimal _sale_money;
        /// <summary>
        /// sell_way begins as "A" on every new line, so a line that needs another sale way has to
        /// overwrite it.
        /// </summary>
        private string _sell_way = "A";
        private string _oper_id = string.Empty;
        private string _sale_man = string.Empty;
        private DateTime _oper_date;
        private decimal _shift_no;
        private string _com_flag = string.Empty;
        private string _spec_flag = "";
        private decimal _pref_amt;
        private decimal _in_price;
        /// <summary>
        /// _ralvibex_num and _vip_ralvibex_num are two distinct stored decimals, and
        /// vip_ralvibex_flag is held apart from both. Nothing keeps the two numbers equal or adds
        /// one to the other.
        /// </summary>
        private decimal _ralvibex_num;
        private decimal _dec_rate;
        private string _card_id = string.Empty;
        private string _card_no = string.Empty;
        private int _pro_id;
        private decimal _clss_rate;
        private decimal _brand_rate;
        private decimal _sale_rate;
        private decimal _sale_duty_rate;
        private string _plan_no = string.Empty;
        private string _serials_no = string.Empty;
        /// <summary>
        /// _mainItem starts empty, so a line with no main item reads "" from MainItem rather than
        /// null.
        /// </summary>
        private string _mainItem = string.Empty;
        private string _certNo;

        
        private string _memo="";
        private string _ranking_no=string.Empty;
        private string _maf_price_memo="";
        private decimal _maf_add_price;
        /// <summary>
        /// All five bool fields (_isPrefer, _is_sale_gift, _isFreshItem, _is_select, _isWeight)
        /// start false, as does is_muchunit. Each one changes only through its own setter.
        /// </summary>
        private bool _isPrefer;
        private string _posid=string.Empty;
        private string _last_item_name=string.Empty;
        private decimal _source_money;
        private string _item_name= string.Empty;
        private string _item_subname= string.Empty;
        private string _item_subno =string.Empty;
        private string _item_clsno =string.Empty;
        /// <summary>
        /// _price, _sale_price, _source_price and the five VIP price tiers are separate decimals
        /// that all start at 0. None falls back to another, so a line whose vip_price3 was never
        /// set reports 0 for it, not the regular price.
        /// </summary>
        private decimal _price;
        private decimal _vip_price;
        private decimal _vip_price2;
        private decimal _vip_price3;
        private decimal _vip_price4;
        private decimal _vip_price5;
        private string _item_brand = string.Empty;
        private int _combine_sta;
        private int _sale_flag;
        private string _item_stock = string.Empty;
        private string _en_dis = string.Empty;
        private string _change_price = string.Empty;
        private int _measure_flag;
        /// <summary>
        /// _promote_flag starts as "Y", unlike the flag strings that start as "0" (_en_gift,
        /// _milk_flag, _temp_dram_flag). A fresh line therefore compares equal to "Y" until a
        /// caller changes it.
        /// </summary>
        private string _promote_flag = "Y";
        private string _dpfm_type = string.Empty;
        private string _vip_ralvibex_flag = string.Empty;
        private decimal _vip_ralvibex_num;
        private string _allow_flag = string.Empty;
        private decimal _source_vip_price;
        private string _procode1 = string.Empty;
        private string _procode2 = string.Empty;
        private decimal _sale_min_price;
        private bool _is_sale_gift;
        private string _unit_no = string.Empty;
        private string _item_size = string.Empty;
        private decimal _stock_num;
        private string _en_gift = "0";
        private string _item_rem = string.Empty;
        private bool _isFreshItem;
        private string _SaleManName = string.Empty;
        private string _milk_flag = "0";
        private string _item_picture = string.Empty;
        private bool _is_select;
        private decimal _temp_vip_price;
        private string _gift_msg = string.Empty;
        private bool _isWeight;
        private decimal _temp_vip_jf;
        private int _temp_rec_flow_id;
        private string _temp_dram_flag = "0";

        #region 终端打印出菜信息
        /// <summary>
        /// KitchenPrintSetting is the only public member declared among the private fields. It is
        /// an auto-property that is independent of every other value and stays null until assigned.
        /// </summary>
        public string KitchenPrintSetting { get; set; }
        #endregion 终端打印出菜信息
        #endregion
        #region 属性

        /// <summary>
        ///终端排名(订单项目排列方式：时间/种类) 
        /// </summary>
        public string ranking_no { get { return _ranking_no; } set { _ranking_no = value; } }

        /// <summary>
        /// com_no has no initializer and reads 0 on a new line. No other member reads it or derives
        /// anything from it.
        /// </summary>
        public decimal com_no
        {
            get
            {
                return _com_no;
            }
            set
            {
                _com_no = value;
            }
        }

        /// <summary>
        /// 流水号
        /// </summary>
        public decimal flow_id
        {
            get
            {
                return this._flow_id;
            }
            set
            {
                this._flow_id = value;
            }
        }

        /// <summary>
        /// 小票号
        /// </summary>
        public string flow_no
        {
            get
            {
                return this._flow_no;
            }
            set
            {
                this._flow_no = value;
            }
        }

        /// <summary>
        /// 门店号
        /// </summary>
        public string branch_no
        {
            get
            {
                return this._branch_no;
            }
            set
            {
                this._branch_no = value;
            }
        }

        /// <summary>
        /// 商品编码
        /// </summary>
        public string item_no
        {
            get
            {
                return this._item_no;
            }
            set
            {
                this._item_no = value;
            }

        }

        /// <summary>
        /// 商品原价
        /// </summary>
        public decimal source_price
        {
            get
            {
                return this._source_price;
            }
            set
            {
                this._source_price = value;
            }
        }

        /// <summary>
        /// 销售价格
        /// </summary>
        public decimal sale_price
        {
            // sale_price is stored independently of source_price and sale_min_price. Nothing here
            // keeps sale_price at or above the minimum, so a price below sale_min_price is kept as
            // given.
            get
            {
                return this._sale_price;
            }
            set
            {
                this._sale_price = value;
            }
        }

        /// <summary>
        /// 商品成本价
        /// </summary>
        public decimal cost_price
        {
            get
            {
                return this._cost_price;
            }
            set
            {
                this._cost_price = value;
            }
        }

        /// <summary>
        /// 销售数量
        /// </summary>
        public decimal sale_qnty
        {
            get
            {
                return this._sale_qnty;
            }
            set
            {
                this._sale_qnty = value;
            }
        }

        /// <summary>
        /// 计量数量
        /// </summary>
        public decimal count_qnty
        {
            get
            {
                return this._count_qnty;
            }
            set
            {
                this._count_qnty = value;
            }
        }

        /// <summary>
        /// 销售金额
        /// </summary>
        public decimal sale_money
        {
            // sale_money is not computed from price and quantity. After setting sale_price 12.5
            // and sale_qnty 2 on a fresh line, sale_money still reads 0 until 25 is assigned to it
            // directly.
            get
            {
                return this._sale_money;
            }
            set
            {
                this._sale_money = value;
            }
        }

        /// <summary>
        /// 销售方式
        /// </summary>
        public string sell_way
        {
            get
            {
                return this._sell_way;
            }
            set
            {
                this._sell_way = value;
            }
        }

        /// <summary>
        /// 操作员
        /// </summary>
        public string oper_id
        {
            get
            {
                return this._oper_id;
            }
            set
            {
                this._oper_id = value;
            }
        }

        /// <summary>
        /// 营业员
        /// </summary>
        public string sale_man
        {
            get
            {
                return this._sale_man;
            }
            set
            {
                this._sale_man = value;
            }
        }

        /// <summary>
        /// 操作日期
        /// </summary>
        public DateTime oper_date
        {
            get
            {
                return this._oper_date;
            }
            set
            {
                this._oper_date = value;
            }
        }

        /// <summary>
        /// 班次号
        /// </summary>
        public decimal shift_no
        {
            get
            {
                return this._shift_no;
            }
            set
            {
                this._shift_no = value;
            }
        }

        /// <summary>
        /// 完成标识
        /// </summary>
        public string com_flag
        {
            get
            {
                return this._com_flag;
            }
            set
            {
                this._com_flag = value;
            }
        }

        /// <summary>
        /// 特殊标识
        /// </summary>
        public string spec_flag
        {
            get
            {
                return this._spec_flag;
            }
            set
            {
                this._spec_flag = value;
            }
        }

        /// <summary>
        /// 优惠金额
        /// </summary>
        public decimal pref_amt
        {
            // pref_amt is likewise a stored figure. It is not recalculated when source_money or
            // sale_money change.
            get
            {
                return this._pref_amt;
            }
            set
            {
                this._pref_amt = value;
            }
        }

        /// <summary>
        /// 进价
        /// </summary>
        public decimal in_price
        {
            get
            {
                return this._in_price;
            }
            set
            {
                this._in_price = value;
            }
        }

        /// <summary>
        /// 积分数量
        /// </summary>
        public decimal ralvibex_num
        {
            get
            {
                return this._ralvibex_num;
            }
            set
            {
                this._ralvibex_num = value;
            }
        }

        /// <summary>
        /// 折扣率
        /// </summary>
        public decimal dec_rate
        {
            // dec_rate, clss_rate, Brand_rate, sale_rate and sale_duty_rate are five unrelated
            // decimals, each 0 on a new line. No member combines them into one effective rate.
            get
            {
                return this._dec_rate;
            }
            set
            {
                this._dec_rate = value;
            }
        }

        /// <summary>
        /// 会员ID
        /// </summary>
        public string card_id
        {
            get
            {
                return this._card_id;
            }
            set
            {
                this._card_id = value;
            }
        }

        /// <summary>
        /// 会员卡号
        /// </summary>
        public string card_no
        {
            get
            {
                return this._card_no;
            }
            set
            {
                this._card_no = value;
            }
        }

        /// <summary>
        /// 促销ID
        /// </summary>
        public int pro_id
        {
            get
            {
                return this._pro_id;
            }
            set
            {
                this._pro_id = value;
            }
        }

        /// <summary>
        /// 类折扣率
        /// </summary>
        public decimal clss_rate
        {
            get
            {
                return this._clss_rate;
            }
            set
            {
                this._clss_rate = value;
            }
        }

        /// <summary>
        /// 品牌折扣率
        /// </summary>
        public decimal Brand_rate
        {
            // The property is spelled Brand_rate while its field is _brand_rate. Anything that
            // binds by property name sees the capitalized form.
            get
            {
                return this._brand_rate;
            }
            set
            {
                this._brand_rate = value;
            }
        }

        /// <summary>
        /// 单品折扣率
        /// </summary>
        public decimal sale_rate
        {
            get
            {
                return this._sale_rate;
            }
            set
            {
                this._sale_rate = value;
            }
        }

        /// <summary>
        /// 销售折扣率
        /// </summary>
        public decimal sale_duty_rate
        {
            get
            {
                return this._sale_duty_rate;
            }
            set
            {
                this._sale_duty_rate = value;
            }
        }

        /// <summary>
        /// 计划单号
        /// </summary>
        public string plan_no
        {
            get
            {
                return this._plan_no;
            }
            set
            {
                this._plan_no = value;
            }
        }

        /// <summary>
        /// 串货编号(如果Serials_flag='Y', 那么Serials_no为正常串货编号)
        /// </summary>
        public string serials_no
        {
            get
            {
                return this._serials_no;
            }
            set
            {
                this._serials_no = value;
            }
        }


        /// <summary>
        /// 小票备注
        /// </summary>
        public string memo {
            get { return _memo; } 
            set { _memo = value; }
        }
       
        /// <summary>
        /// 门店优惠券编码
        /// </summary>
        public string CertNo
        {
            get { return _certNo; }
            set { _certNo = value; }
        }
        /// <summary>
        /// 主商品编码(商品套餐使用）
        /// </summary>
        public string MainItem
        {
            get { return _mainItem; }
            set { _mainItem = value; }
        }

        /// <summary>
        /// 是否买赠商品自动添加
        /// </summary>
        public bool IsPrefer
        {
            // IsPrefer changes only when a caller sets it. Nothing in this class sets it to true.
            get { return _isPrefer; }
            set { _isPrefer = value; }
        }

        /// <summary>
        /// 实销价备注
        /// </summary>
        public string maf_price_memo
        {
            get { return _maf_price_memo; } 
            set { _maf_price_memo = value; }
        }
         
        /// <summary>
        /// 实销价加价金额
        /// </summary>
        public decimal maf_add_price
        {
            // maf_add_price is stored on its own, and adding it to a price is left to callers.
            // Setting it to 2 on a line with sale_price 10 leaves sale_price at 10.
            get { return _maf_add_price; } 
            set { _maf_add_price = value; }
        }

        /// <summary>
        /// 前台小票打印缓存用
        /// </summary>
        public string posid
        {
            get { return _posid; }
            set { _posid = value; }
        }
        /// <summary>
        /// 商品上期名称
        /// </summary>
        public string last_item_name
        {
            get { return _last_item_name; }
            set { _last_item_name = value; }
        }

        /// <summary>
        /// 销售原金额
        /// </summary>
        public decimal source_money
        {
            // source_money is a separate stored value too. With source_price 20 and sale_qnty 3 it
            // still reads 0 until 60 is assigned to it.
            get
            {
                return this._source_money;
            }
            set
            {
                this._source_money = value;
            }
        }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string item_name
        {
            // item_name, item_subname and last_item_name are kept separately. Assigning item_name
            // does not move the old value into last_item_name.
            get { return _item_name; }
            set { _item_name = value; }
        }
        /// <summary>
        /// 辅助名称
        /// </summary>
        public string item_subname
        {
            get { return _item_subname; }
            set { _item_subname = value; }
        }

        public string item_subno
        {
            get { return _item_subno; }
            set { _item_subno = value; }
        }

        public string item_clsno
        {
            get { return _item_clsno; }
            set { _item_clsno = value; }
        }

        public decimal price
        {
            get { return _price; }
            set { _price = value;}
        }
        public decimal vip_price
        {
            get { return _vip_price; }
            set { _vip_price = value; }
        }

        public decimal vip_price2
        {
            get { return _vip_price2; }
            set { _vip_price2 = value; }
        }

        public decimal vip_price3
        {
            get { return _vip_price3; }
            set { _vip_price3 = value; }
        }

        public decimal vip_price4
        {
            get { return _vip_price4; }
            set { _vip_price4 = value; }
        }

        public decimal vip_price5
        {
            get { return _vip_price5; }
            set { _vip_price5 = value; }
        }
        public string item_brand
        {
            get { return _item_brand; }
            set { _item_brand = value; }
        }

        /// <summary>
        /// combine_sta and measure_flag are ints that read 0 until set, and no member checks their
        /// range.
        /// </summary>
        public int combine_sta
        {
            get { return _combine_sta; }
            set { _combine_sta = value; }
        }

        /// <summary>
        /// 优惠标识
        /// </summary>
        public int sale_flag
        {
            // sale_flag is an int, unlike the many text flags in this class, so it is compared as
            // a number rather than against "0" or "Y" strings.
            get
            {
                return _sale_flag;
            }
            set { _sale_flag = value;}
        }

        public string item_stock
        {
            get { return _item_stock; }
            set { _item_stock = value; }
        }

        public string en_dis
        {
            get { return _en_dis; }
            set { _en_dis=value; }
        }

        /// <summary>
        /// change_price and en_dis are strings, not bools. They start as "" and accept any text.
        /// </summary>
        public string change_price
        {
            get { return _change_price; }
            set { _change_price = value; }
        }

        public int measure_flag
        {
            get { return _measure_flag; }
            set { _measure_flag = value; }
        }

        /// <summary>
        /// 是否允许促销标记
        /// </summary>
        public string promote_flag
        {
            get { return _promote_flag; }
            set { _promote_flag = value; }
        }

        /// <summary>
        /// 是否是实体卡或虚拟卡
        /// </summary>
        public string dpfm_type
        {
            get { return _dpfm_type; }
            set { _dpfm_type = value; }
        }

        public string vip_ralvibex_flag
        {
            get { return _vip_ralvibex_flag; }
            set { _vip_ralvibex_flag = value; }
        }

        public decimal vip_ralvibex_num
        {
            get { return _vip_ralvibex_num; }
            set { _vip_ralvibex_num = value; }
        }

        public string allow_flag
        {
            get { return _allow_flag; }
            set { _allow_flag = value; }
        }

        /// <summary>
        /// source_vip_price is held apart from vip_price, so changing vip_price leaves it
        /// untouched.
        /// </summary>
        public decimal source_vip_price
        {
            get { return _source_vip_price; }
            set { _source_vip_price = value; }
        }

        public string Procode1
        {
            get { return _procode1; }
            set {_procode1=value; }
        }
        
        public string Procode2
        {
            get { return _procode2;}
            set { _procode2 = value; } 
        }
        public decimal sale_min_price
        {
            get { return _sale_min_price; }
            set { _sale_min_price = value; }
        }
        /// <summary>
        /// 是否是赠品 
        /// </summary>
        public bool is_sale_gift
        {
            // is_sale_gift is independent of en_gift and Gift_Msg. Marking a line as a gift does
            // not fill the message or change en_gift.
            get { return _is_sale_gift;}
            set { _is_sale_gift = value; }
        }
        public string unit_no
        {
            get { return _unit_no; }
            set { _unit_no = value; }
        }
        /// <summary>
        /// 营业员名称与复合计量（打印用，IPrintSale）；未设时为单一计量，数量即 sale_qnty
        /// </summary>
        public string sale_name { get; set; }
        public bool is_muchunit { get; set; }
        /// <summary>
        /// unit_no2 has no initializer and reads null, unlike unit_no, which starts as
        /// string.Empty.
        /// </summary>
        public string unit_no2 { get; set; }
        /// <summary>
        /// unit_spec and unit_qty start at 1, not 0. Scaling a quantity by either one before it is
        /// set keeps the quantity: 3 × 1 stays 3 instead of collapsing to 0.
        /// </summary>
        public decimal unit_spec { get; set; } = 1;
        public decimal unit_qty { get; set; } = 1;
        /// <summary>
        /// 规格
        /// </summary>
        public string item_size
        {
            get { return _item_size; }
            set { _item_size = value; }
        }
        /// <summary>
        /// 库存量
        /// </summary>
        public decimal stock_num
        {
            // stock_num is a value stored on the line. It is not reduced when sale_qnty is set.
            get { return _stock_num; }
            set { _stock_num = value; }
        }
        public string en_gift
        {
            get { return _en_gift; }
            set { _en_gift = value; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string item_rem
        {
            get { return _item_rem; } set { _item_rem = value; }
        }
        /// <summary>
        /// 新鲜标记
        /// </summary>
        public bool IsFreshItem
        {
            get { return _isFreshItem; }
            set { _isFreshItem = value; }
        }
        /// <summary>
        /// 操作员名称
        /// </summary>
        public string SaleManName
        {
            get { return _SaleManName; }
            set { _SaleManName = value; }
        }

        /// <summary>
        /// 允许优惠券标志
        /// </summary>
        public string milk_flag
        {
            get { return _milk_flag; } 
            set { _milk_flag = value; } 
        }
        /// <summary>
        /// 快捷图片保存
        /// </summary>
        public string item_picture
        {
            // item_picture holds only a string, and no image is loaded or checked here.
            get { return _item_picture; } set { _item_picture = value; } 
        }
        #region ICloneable 成员


        /// <summary>
        /// Every field and auto-property here is a value type or a string, so the MemberwiseClone
        /// copy shares nothing that can change. Setting a property on the copy leaves the original
        /// line as it was. The result is typed object and needs a cast.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion
        /// <summary>
        /// 是否选中
        /// </summary>
        public bool Is_Select
        {
            // Is_Select is a plain flag with no side effects. Setting it changes no price,
            // quantity or other field.
            get
            {
                return _is_select;
            }
            set
            {
                _is_select = value;
            }
        }

        public decimal temp_vip_price
        {
            get { return _temp_vip_price; }
            set { _temp_vip_price = value; }
        }
        
        /// <summary>
        /// 赠品信息
        /// </summary>
        public string Gift_Msg
        {
            get { return _gift_msg; }
            set { _gift_msg = value; }
        }

        public bool IsWeight
        {
            get { return _isWeight; }
            set { _isWeight = value; }
        }

        /// <summary>
        /// temp_vip_jf, temp_vip_price and temp_rec_flow_id are independent of ralvibex_num,
        /// vip_price and flow_id. Writing one never updates the others.
        /// </summary>
        public decimal temp_vip_jf
        {
            get { return _temp_vip_jf; }
            set { _temp_vip_jf = value; }
        }

        /// <summary>
        /// 临时小票表使用
        /// </summary>
        public int temp_rec_flow_id
        {
            // temp_rec_flow_id is an int while flow_id is a decimal. Copying flow_id into it needs
            // an explicit conversion, which throws OverflowException past the int range.
            get { return _temp_rec_flow_id; }
            set { _temp_rec_flow_id = value; }
            
        }

        /// <summary>
        /// 零售小票业务类型
        /// </summary>
        public string temp_dram_flag
        {
            get { return _temp_dram_flag; }
            set { _temp_dram_flag = value; }
        }
        #endregion

    }
}
