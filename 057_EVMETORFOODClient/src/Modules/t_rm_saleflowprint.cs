/*
 * Holds one sale-flow line for receipt printing and implements IPrintSale, storing item, price,
 * quantity, discount, card, promotion and unit data in plain property-over-field members.
 * DataRowToIEntityForSale fills an instance by reading a fixed set of named columns from a DataRow
 * through SIString conversion helpers. It then derives the multi-unit flag from unit_no2 and
 * rescales two prices by the unit ratio. Properties it does not read, such as the VIP prices,
 * brand, class, posid, memo and the promotion codes, keep their field defaults. The class is
 * marked serializable, so whole instances, private fields included, can be serialized.
 */
using System;
using EVMETOR.Renbenor.Util;
using System.Data;

namespace EVMETOR.FOOD.Client.Modules
{
    /// <summary>
    /// The attribute marks every instance field for runtime serialization, including the
    /// compiler-generated backing fields of the auto-properties; adding a field of a type that is
    /// not serializable would make serializing an instance throw.
    /// </summary>
    [Serializable]
    public class t_rm_saleflowprint : EVMETOR.Renbenor.Model.Pos.Device.IPrintSale
    {
        #region IEntity 成员

        /// <summary>
        /// These fields back the unit properties declared after the factory method; unit_qty and
        /// unit_spec start at 1, so an instance built with new instead of the factory has an
        /// unscaled ratio.
        /// </summary>
        private string _sale_name = string.Empty;
        private string _unit_no2 = string.Empty;
        private string _item_unitcode = string.Empty;
        private decimal _unit_qty = 1;
        private decimal _unit_spec = 1;

        /// <summary>
        /// Not read by the factory, so it keeps its empty-string default unless a caller sets it.
        /// </summary>
        public string sale_name
        {
            get { return _sale_name; }
            set { _sale_name = value; }
        }
        private decimal _com_no;
        public decimal com_no
        {
            get { return _com_no; }
            set { _com_no = value; }
        }
        private decimal _flow_id;
        public decimal flow_id
        {
            get { return _flow_id; }
            set { _flow_id = value; }
        }
        private string _flow_no;
        public string flow_no
        {
            get { return _flow_no; }
            set { _flow_no = value; }
        }
        private string _branch_no;
        public string branch_no
        {
            get { return _branch_no; }
            set { _branch_no = value; }
        }
        private string _item_no;
        public string item_no
        {
            get { return _item_no; }
            set { _item_no = value; }
        }
        private decimal _source_price;
        public decimal source_price
        {
            get { return _source_price; }
            set { _source_price = value; }
        }
        private decimal _sale_price;
        public decimal sale_price
        {
            get { return _sale_price; }
            set { _sale_price = value; }
        }
        private decimal _cost_price;
        public decimal cost_price
        {
            get { return _cost_price; }
            set { _cost_price = value; }
        }
        private decimal _sale_qnty;
        public decimal sale_qnty
        {
            get { return _sale_qnty; }
            set { _sale_qnty = value; }
        }
        private decimal _sale_money;
        public decimal sale_money
        {
            get { return _sale_money; }
            set { _sale_money = value; }
        }
        /// <summary>
        /// Starts as "A" only for instances built directly; the factory always overwrites it with
        /// the converted sell_way column.
        /// </summary>
        private string _sell_way ="A" ;
        public string sell_way
        {
            get { return _sell_way; }
            set { _sell_way = value; }
        }
        private string _oper_id;
        public string oper_id
        {
            get { return _oper_id; }
            set { _oper_id = value; }
        }
        private string _sale_man;
        public string sale_man
        {
            get { return _sale_man; }
            set { _sale_man = value; }
        }
        private DateTime _oper_date;
        public DateTime oper_date
        {
            get { return _oper_date; }
            set { _oper_date = value; }
        }
        private decimal _shift_no;
        public decimal shift_no
        {
            get { return _shift_no; }
            set { _shift_no = value; }
        }
        private string _com_flag;
        public string com_flag
        {
            get { return _com_flag; }
            set { _com_flag = value; }
        }
        /// <summary>
        /// spec_flag starts as an empty string rather than null, while most other string fields
        /// here stay null until assigned.
        /// </summary>
        private string _spec_flag = "";
        public string spec_flag
        {
            get { return _spec_flag; }
            set { _spec_flag = value; }
        }
        private decimal _pref_amt;
        public decimal pref_amt
        {
            get { return _pref_amt; }
            set { _pref_amt = value; }
        }
        private decimal _in_price;
        public decimal in_price
        {
            get { return _in_price; }
            set { _in_price = value; }
        }
        private decimal _ralvibex_num;
        public decimal ralvibex_num
        {
            get { return _ralvibex_num; }
            set { _ralvibex_num = value; }
        }
        private decimal _dec_rate;
        public decimal dec_rate
        {
            get { return _dec_rate; }
            set { _dec_rate = value; }
        }
        private string _card_id;
        public string card_id
        {
            get { return _card_id; }
            set { _card_id = value; }
        }
        private string _card_no;
        public string card_no
        {
            get { return _card_no; }
            set { _card_no = value; }
        }
        /// <summary>
        /// The only int column read by the factory, converted with SIString.TryInt instead of
        /// TryDec.
        /// </summary>
        private int _pro_id;
        public int pro_id
        {
            get { return _pro_id; }
            set { _pro_id = value; }
        }
        private decimal _clss_rate;
        public decimal clss_rate
        {
            get { return _clss_rate; }
            set { _clss_rate = value; }
        }
        private decimal _brand_rate;
        public decimal Brand_rate
        {
            get { return _brand_rate; }
            set { _brand_rate = value; }
        }
        private decimal _sale_rate;
        public decimal sale_rate
        {
            get { return _sale_rate; }
            set { _sale_rate = value; }
        }
        private decimal _sale_duty_rate;
        public decimal sale_duty_rate
        {
            get { return _sale_duty_rate; }
            set { _sale_duty_rate = value; }
        }
        private string _plan_no;
        public string plan_no
        {
            get { return _plan_no; }
            set { _plan_no = value; }
        }
        private string _serials_no;
        public string serials_no
        {
            get { return _serials_no; }
            set { _serials_no = value; }
        }
        /// <summary>
        /// An auto-property with a null default; it is separate from unit_no2 and is not filled by
        /// DataRowToIEntityForSale.
        /// </summary>
        public string unit_no { get; set; }
        private string _posid;
        public string posid
        {
            get { return _posid; }
            set { _posid = value; }
        }
        /// <summary>
        /// Neither last_item_name nor source_money is read by the factory; last_item_name starts as
        /// an empty string and source_money as 0.
        /// </summary>
        private string _last_item_name = string.Empty;
        public string last_item_name
        {
            get { return _last_item_name; }
            set { _last_item_name = value; }
        }

        private decimal _source_money;
        public decimal source_money
        {
            get { return _source_money; }
            set { _source_money = value; }
        }
        private string _item_name;
        public string item_name
        {
            get { return _item_name; }
            set { _item_name = value; }
        }
        private string _item_subname;
        public string item_subname
        {
            get { return _item_subname; }
            set { _item_subname = value; }
        }
        private string _item_subno;
        public string item_subno
        {
            get { return _item_subno; }
            set { _item_subno = value; }
        }
        /// <summary>
        /// None of the properties from item_clsno through allow_flag is read by the factory, so
        /// after DataRowToIEntityForSale they hold null, 0 or their field default, such as "Y" for
        /// promote_flag, unless a caller sets them.
        /// </summary>
        private string _item_clsno;
        public string item_clsno
        {
            get { return _item_clsno; }
            set { _item_clsno = value; }
        }
        private decimal _price;
        public decimal price
        {
            get { return _price; }
            set { _price = value; }
        }
        private decimal _vip_price;
        public decimal vip_price
        {
            get { return _vip_price; }
            set { _vip_price = value; }
        }
        private decimal _vip_price2;
        public decimal vip_price2
        {
            get { return _vip_price2; }
            set { _vip_price2 = value; }
        }
        private decimal _vip_price3;
        public decimal vip_price3
        {
            get { return _vip_price3; }
            set { _vip_price3 = value; }
        }
        private decimal _vip_price4;
        public decimal vip_price4
        {
            get { return _vip_price4; }
            set { _vip_price4 = value; }
        }
        private decimal _vip_price5;
        public decimal vip_price5
        {
            get { return _vip_price5; }
            set { _vip_price5 = value; }
        }
        private string _item_brand;
        public string item_brand
        {
            get { return _item_brand; }
            set { _item_brand = value; }
        }
        private int _combine_sta;
        public int combine_sta
        {
            get { return _combine_sta; }
            set { _combine_sta = value; }
        }
        private int _sale_flag;
        public int sale_flag
        {
            get { return _sale_flag; }
            set { _sale_flag = value; }
        }
        private string _item_stock;
        public string item_stock
        {
            get { return _item_stock; }
            set { _item_stock = value; }
        }
        private string _en_dis;
        public string en_dis
        {
            get { return _en_dis; }
            set { _en_dis = value; }
        }
        private string _change_price;
        public string change_price
        {
            get { return _change_price; }
            set { _change_price = value; }
        }
        private int _measure_flag;
        public int measure_flag
        {
            get { return _measure_flag; }
            set { _measure_flag = value; }
        }
        //类型标志C促销1商品A最终
        private string _promote_flag = "Y";
        public string promote_flag
        {
            get{ return _promote_flag; }
            set{ _promote_flag = value; }
        }

        private string _dpfm_type;
        public string dpfm_type
        {
            get { return _dpfm_type; }
            set { _dpfm_type = value; }
        }
        private string _vip_ralvibex_flag;
        public string vip_ralvibex_flag
        {
            get { return _vip_ralvibex_flag; }
            set { _vip_ralvibex_flag = value; }
        }
        private decimal _vip_ralvibex_num;
        public decimal vip_ralvibex_num
        {
            get { return _vip_ralvibex_num; }
            set { _vip_ralvibex_num = value; }
        }
        private string _allow_flag;
        public string allow_flag
        {
            get { return _allow_flag; }
            set { _allow_flag = value; }
        }
        /// <summary>
        /// source_vip_price and is_had_valiad are auto-properties that the factory leaves at 0 and
        /// false.
        /// </summary>
        public decimal source_vip_price { get; set; }
        /// <summary>
        /// 是否已经做了相关验证，用于避免同一个商品，反复输入，无法标识为已经验证的问题
        /// </summary>
        public bool is_had_valiad{ get; set; }

        //标记商品促销名称
        private string _procode1= string.Empty;
        public string Procode1
        {
            get { return _procode1; }
            set { _procode1 = value; }
        }
        //标记商品促销名称
        private string _procode2= string.Empty;
        public string Procode2
        {
            get { return _procode2; }
            set { _procode2 = value; }
        }
        #endregion

        /// <summary>
        /// Every listed column must exist in the row's table, because the DataRow string indexer
        /// throws ArgumentException for an unknown column name; how DBNull or badly formed values
        /// turn out depends on the SIString helpers. The assignments run in the order shown, and
        /// the unit block at the end depends on unit_no2 and unit_spec having been read first.
        /// </summary>
        public static t_rm_saleflowprint DataRowToIEntityForSale(DataRow row)
        {

            t_rm_saleflowprint item = new t_rm_saleflowprint();

            item.com_no = SIString.TryDec(row["com_no"]);
            item.sale_money = SIString.TryDec(row["sale_money"]);
            item.sell_way = SIString.TryStr(row["sell_way"]);
            item.oper_id = SIString.TryStr(row["oper_id"]);
            item.sale_man = SIString.TryStr(row["sale_man"]);
            // DateTime.Now is evaluated once per call and passed as TryDateTime's second argument.
            item.oper_date = SIString.TryDateTime(row["oper_date"], DateTime.Now);
            item.shift_no = SIString.TryDec(row["shift_no"]);
            item.com_flag = SIString.TryStr(row["com_flag"]);
            item.spec_flag = SIString.TryStr(row["spec_flag"]);
            item.pref_amt = SIString.TryDec(row["pref_amt"]);
            item.in_price = SIString.TryDec(row["in_price"]);
            item.flow_id = SIString.TryDec(row["flow_id"]);
            item.ralvibex_num = SIString.TryDec(row["ralvibex_num"]);
            item.dec_rate = SIString.TryDec(row["dec_rate"]);
            item.card_id = SIString.TryStr(row["card_id"]);
            item.card_no = SIString.TryStr(row["card_no"]);
            item.pro_id = SIString.TryInt(row["pro_id"]);
            item.clss_rate = SIString.TryDec(row["clss_rate"]);
            item.Brand_rate = SIString.TryDec(row["Brand_rate"]);
            item.sale_rate = SIString.TryDec(row["sale_rate"]);
            item.sale_duty_rate = SIString.TryDec(row["sale_duty_rate"]);
            item.plan_no = SIString.TryStr(row["plan_no"]);
            item.flow_no = SIString.TryStr(row["flow_no"]);
            item.branch_no = SIString.TryStr(row["branch_no"]);
            item.item_no = SIString.TryStr(row["item_no"]);
            item.source_price = SIString.TryDec(row["source_price"]);
            item.sale_price = SIString.TryDec(row["sale_price"]);
            item.cost_price = SIString.TryDec(row["cost_price"]);
            item.sale_qnty = SIString.TryDec(row["sale_qnty"]);
            item.item_name = SIString.TryStr(row["item_name"]);
            item.item_subname = SIString.TryStr(row["item_subname"]);
            item.item_subno = SIString.TryStr(row["item_subno"]);
            item.item_unitcode = SIString.TryStr(row["item_unitcode"]);
            item.unit_no2 = SIString.TryStr(row["unit_no2"]);
            // A non-empty unit_no2 is the only test for a multi-unit line; an empty string leaves
            // is_muchunit false and both prices as read.
            item.is_muchunit = item.unit_no2.Length>0;
            item.unit_qty = SIString.TryDec(row["unit_qty"]);
            item.unit_spec = SIString.TryDec(row["unit_spec"]);
            // A ratio of 0 is replaced by 1 so that the scaling below cannot zero both prices; a
            // negative ratio is kept as read.
            if (item.unit_spec == 0) item.unit_spec = 1;
            // Only source_price and sale_price are multiplied; cost_price, in_price, sale_money
            // and sale_qnty stay as read. Example: unit_no2 "BOX", unit_spec 12 and sale_price
            // 2.50 give sale_price 30.00, while with unit_spec 0 the ratio is first reset to 1 and
            // 2.50 stays 2.50.
            if (item.is_muchunit)//如果是多单位，则相关单价要折算成小单位的价格
            {
                item.source_price *= item.unit_spec;
                item.sale_price *= item.unit_spec;
            }
            // Each call returns a new instance filled with converted values, not a view onto the
            // row.
            return item;
        }

        /// <summary>
        /// Defaults to false on a new instance; the factory sets it from the length of unit_no2
        /// before the price scaling.
        /// </summary>
        public bool is_muchunit { get; set; }
        public string unit_no2
        {
            get { return _unit_no2; }
            set { _unit_no2 = value; }
        }
        public string item_unitcode
        {
            get { return _item_unitcode; }
            set { _item_unitcode = value; }
        }
        /// <summary>
        /// Read straight from the unit_qty column and not combined with sale_qnty by the factory; a
        /// directly built instance starts at 1.
        /// </summary>
        public decimal unit_qty //数量
        {
            get { return _unit_qty; }
            set { _unit_qty = value; }
        }
        /// <summary>
        /// Following the comment's rule, a quantity of 2 at ratio 12 gives 24 small units; the
        /// factory keeps this at 1 when the row supplies 0.
        /// </summary>
        public decimal unit_spec //换算比例，即数量×换算比例=小计算量
        {
            get { return _unit_spec; }
            set { _unit_spec = value; }
        }
        /// <summary>营业员名称 (小票打印)</summary>
        public string SaleManName { get; set; }
        /// <summary>加价</summary>
        public decimal maf_add_price { get; set; }
        /// <summary>
        /// memo, like SaleManName and maf_add_price above it, is never read from the row, so after
        /// the factory returns they are null, null and 0.
        /// </summary>
        public string memo { get; set; }
    }
}
