/*
 * Holds one sale-line record in the form the receipt printer consumes through IPrintSale. The
 * properties are plain get/set pairs or auto-properties with no checks, and nothing in the class
 * derives one value from another. DataRowToIEntityForSale is the only builder shown. It copies 27
 * columns from a DataRow by name through the Try* conversions, and every other property keeps its
 * initializer or type default until the caller sets it. Unlike the pay record, this class has no
 * Clone.
 */
using System;
using System.Data;
using EVMETOR.Renbenor.Model.Pos.Device;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.Common
{
    /// <summary>
    /// t_rm_saleflow
    /// </summary>
    [Serializable()]
    public class t_rm_saleflow_print : IPrintSale
    {
        #region 属性

        /// <summary>
        /// com_no is read by the mapper here, while the pay record's mapper leaves it at 0.
        /// </summary>
        private decimal _com_no;
        public decimal com_no
        {
            set { _com_no = value; }
            get { return _com_no; }
        }
        private decimal _flow_id;
        public decimal flow_id
        {
            set { _flow_id = value; }
            get { return _flow_id; }
        }
        private string _flow_no;
        public string flow_no
        {
            set { _flow_no = value; }
            get { return _flow_no; }
        }
        private string _branch_no;
        public string branch_no
        {
            set { _branch_no = value; }
            get { return _branch_no; }
        }
        private string _item_no;
        public string item_no
        {
            set { _item_no = value; }
            get { return _item_no; }
        }
        /// <summary>
        /// The mapper reads source_price, sale_price, cost_price and in_price from the row; price
        /// and the vip_price properties further down are not read.
        /// </summary>
        private decimal _source_price;
        public decimal source_price
        {
            set { _source_price = value; }
            get { return _source_price; }
        }
        private decimal _sale_price;
        public decimal sale_price
        {
            set { _sale_price = value; }
            get { return _sale_price; }
        }
        private decimal _cost_price;
        public decimal cost_price
        {
            set { _cost_price = value; }
            get { return _cost_price; }
        }
        /// <summary>
        /// sale_qnty and sale_money are both copied straight from the row, and neither is computed
        /// from a price here.
        /// </summary>
        private decimal _sale_qnty;
        public decimal sale_qnty
        {
            set { _sale_qnty = value; }
            get { return _sale_qnty; }
        }
        private decimal _sale_money;
        public decimal sale_money
        {
            set { _sale_money = value; }
            get { return _sale_money; }
        }
        /// <summary>
        /// The "A" default only survives for objects created directly, because the mapper
        /// overwrites it from the row.
        /// </summary>
        private string _sell_way = "A";
        public string sell_way
        {
            set { _sell_way = value; }
            get { return _sell_way; }
        }
        private string _oper_id;
        public string oper_id
        {
            set { _oper_id = value; }
            get { return _oper_id; }
        }
        private string _sale_man;
        public string sale_man
        {
            set { _sale_man = value; }
            get { return _sale_man; }
        }
        private DateTime _oper_date;
        public DateTime oper_date
        {
            set { _oper_date = value; }
            get { return _oper_date; }
        }
        /// <summary>
        /// shift_no is a decimal here, unlike the pay record's string shift_no, so the mapper
        /// converts it with TryDec.
        /// </summary>
        private decimal _shift_no;
        public decimal shift_no
        {
            set { _shift_no = value; }
            get { return _shift_no; }
        }
        private string _com_flag;
        public string com_flag
        {
            set { _com_flag = value; }
            get { return _com_flag; }
        }
        /// <summary>
        /// Starts as an empty string rather than null; the mapper replaces it with the row's
        /// spec_flag.
        /// </summary>
        private string _spec_flag = "";
        public string spec_flag
        {
            set { _spec_flag = value; }
            get { return _spec_flag; }
        }
        private decimal _pref_amt;
        public decimal pref_amt
        {
            set { _pref_amt = value; }
            get { return _pref_amt; }
        }
        private decimal _in_price;
        public decimal in_price
        {
            set { _in_price = value; }
            get { return _in_price; }
        }
        /// <summary>
        /// The mapper reads ralvibex_num, but the separate vip_ralvibex_num and vip_ralvibex_flag
        /// further down are not read.
        /// </summary>
        private decimal _ralvibex_num;
        public decimal ralvibex_num
        {
            set { _ralvibex_num = value; }
            get { return _ralvibex_num; }
        }
        private decimal _dec_rate;
        public decimal dec_rate
        {
            set { _dec_rate = value; }
            get { return _dec_rate; }
        }
        private string _card_id;
        public string card_id
        {
            set { _card_id = value; }
            get { return _card_id; }
        }
        private string _card_no;
        public string card_no
        {
            set { _card_no = value; }
            get { return _card_no; }
        }
        /// <summary>
        /// pro_id is an int converted with TryInt, while most numeric fields in this class are
        /// decimals.
        /// </summary>
        private int _pro_id;
        public int pro_id
        {
            set { _pro_id = value; }
            get { return _pro_id; }
        }
        /// <summary>
        /// The mapper sets none of clss_rate, Brand_rate, sale_rate or sale_duty_rate, so mapped
        /// records carry 0 for all four.
        /// </summary>
        private decimal _clss_rate;
        public decimal clss_rate
        {
            set { _clss_rate = value; }
            get { return _clss_rate; }
        }
        private decimal _brand_rate;
        public decimal Brand_rate
        {
            set { _brand_rate = value; }
            get { return _brand_rate; }
        }
        private decimal _sale_rate;
        public decimal sale_rate
        {
            set { _sale_rate = value; }
            get { return _sale_rate; }
        }
        private decimal _sale_duty_rate;
        public decimal sale_duty_rate
        {
            set { _sale_duty_rate = value; }
            get { return _sale_duty_rate; }
        }
        /// <summary>
        /// plan_no, serials_no and posid are not read from the row and stay null until set.
        /// </summary>
        private string _plan_no;
        public string plan_no
        {
            set { _plan_no = value; }
            get { return _plan_no; }
        }
        private string _serials_no;
        public string serials_no
        {
            set { _serials_no = value; }
            get { return _serials_no; }
        }
        private string _posid;
        public string posid
        {
            set { _posid = value; }
            get { return _posid; }
        }

        //销售流水的上一条记录的名称,用于计算TOKEN
        private string _last_item_name = string.Empty;
        /// <summary>
        /// Starts empty and is never filled by the mapper.
        /// </summary>
        public string last_item_name
        {
            set { _last_item_name = value; }
            get { return _last_item_name; }
        }

        /// <summary>
        /// source_money is not read from the row, so a mapped record keeps 0 even when source_price
        /// is set.
        /// </summary>
        private decimal _source_money;
        public decimal source_money
        {
            set { _source_money = value; }
            get { return _source_money; }
        }

        /// <summary>
        /// The mapper reads item_name, item_subname and item_subno; item_clsno and item_brand are
        /// not read and stay null.
        /// </summary>
        private string _item_name;
        public string item_name
        {
            set { _item_name = value; }
            get { return _item_name; }
        }
        private string _item_subname;
        public string item_subname
        {
            set { _item_subname = value; }
            get { return _item_subname; }
        }
        private string _item_subno;
        public string item_subno
        {
            set { _item_subno = value; }
            get { return _item_subno; }
        }
        private string _item_clsno;
        public string item_clsno
        {
            set { _item_clsno = value; }
            get { return _item_clsno; }
        }
        /// <summary>
        /// price and vip_price through vip_price5 are not read by the mapper, so each starts at 0.
        /// </summary>
        private decimal _price;
        public decimal price
        {
            set { _price = value; }
            get { return _price; }
        }
        private decimal _vip_price;
        public decimal vip_price
        {
            set { _vip_price = value; }
            get { return _vip_price; }
        }
        private decimal _vip_price2;
        public decimal vip_price2
        {
            set { _vip_price2 = value; }
            get { return _vip_price2; }
        }
        private decimal _vip_price3;
        public decimal vip_price3
        {
            set { _vip_price3 = value; }
            get { return _vip_price3; }
        }
        private decimal _vip_price4;
        public decimal vip_price4
        {
            set { _vip_price4 = value; }
            get { return _vip_price4; }
        }
        private decimal _vip_price5;
        public decimal vip_price5
        {
            set { _vip_price5 = value; }
            get { return _vip_price5; }
        }
        private string _item_brand;
        public string item_brand
        {
            set { _item_brand = value; }
            get { return _item_brand; }
        }
        /// <summary>
        /// combine_sta, sale_flag and measure_flag are ints the mapper never sets, so mapped
        /// records hold 0 for each.
        /// </summary>
        private int _combine_sta;
        public int combine_sta
        {
            set { _combine_sta = value; }
            get { return _combine_sta; }
        }
        private int _sale_flag;
        public int sale_flag
        {
            set { _sale_flag = value; }
            get { return _sale_flag; }
        }
        private string _item_stock;
        public string item_stock
        {
            set { _item_stock = value; }
            get { return _item_stock; }
        }
        /// <summary>
        /// en_dis, change_price, item_stock, dpfm_type, allow_flag and memo are not read from the
        /// row and stay null.
        /// </summary>
        private string _en_dis;
        public string en_dis
        {
            set { _en_dis = value; }
            get { return _en_dis; }
        }
        private string _change_price;
        public string change_price
        {
            set { _change_price = value; }
            get { return _change_price; }
        }
        private int _measure_flag;
        public int measure_flag
        {
            set { _measure_flag = value; }
            get { return _measure_flag; }
        }
        /// <summary>
        /// The mapper does not read promote_flag, so every mapped record keeps the "Y" default.
        /// </summary>
        private string _promote_flag = "Y";
        public string promote_flag
        {
            set { _promote_flag = value; }
            get { return _promote_flag; }
        }
        private string _dpfm_type;
        public string dpfm_type
        {
            set { _dpfm_type = value; }
            get { return _dpfm_type; }
        }
        private string _vip_ralvibex_flag;
        public string vip_ralvibex_flag
        {
            set { _vip_ralvibex_flag = value; }
            get { return _vip_ralvibex_flag; }
        }
        private decimal _vip_ralvibex_num;
        public decimal vip_ralvibex_num
        {
            set { _vip_ralvibex_num = value; }
            get { return _vip_ralvibex_num; }
        }
        private string _allow_flag;
        public string allow_flag
        {
            set { _allow_flag = value; }
            get { return _allow_flag; }
        }
        private string _memo;
        public string memo
        {
            set { _memo = value; }
            get { return _memo; }
        }
        /// <summary>
        /// maf_add_price and source_vip_price are not set by the mapper and stay 0.
        /// </summary>
        private decimal _maf_add_price;
        public decimal maf_add_price
        {
            set { _maf_add_price = value; }
            get { return _maf_add_price; }
        }

        public decimal source_vip_price { get; set; }
        /// <summary>
        /// Procode1 and Procode2 start as empty strings rather than null and are not filled from
        /// the row.
        /// </summary>
        private string _procode1 = string.Empty;
        public string Procode1
        {
            set { _procode1 = value; }
            get { return _procode1; }
        }
        private string _procode2 = string.Empty;
        public string Procode2
        {
            set { _procode2 = value; }
            get { return _procode2; }
        }
        /// <summary>
        /// 判断是否判断过取整规则
        /// </summary>
        public bool is_had_valiad { get; set; }
        /// <summary>
        /// SaleManName is separate from sale_man: the mapper fills only sale_man, and SaleManName
        /// stays empty until set.
        /// </summary>
        private string _SaleManName = string.Empty;
        public string SaleManName
        {
            set { _SaleManName = value; }
            get { return _SaleManName; }
        }

        /// <summary>
        /// 营业员名称与复合计量（IPrintSale）；本线的小票按单一计量打印
        /// </summary>
        public string sale_name { get; set; }
        /// <summary>
        /// is_muchunit defaults to false and unit_spec and unit_qty to 1; the mapper sets none of
        /// them, so mapped records keep these values.
        /// </summary>
        public bool is_muchunit { get; set; }
        public string unit_no { get; set; }
        public string unit_no2 { get; set; }
        public decimal unit_spec { get; set; } = 1;
        public decimal unit_qty { get; set; } = 1;
        #endregion

        /// <summary>
        /// Builds a sale-line record from one row by column name. The row's table must contain all
        /// 27 columns listed, because DataRow's string indexer throws ArgumentException for a
        /// missing column. As in the pay record, oper_date falls back to the current time when its
        /// value does not convert.
        /// </summary>
        public static t_rm_saleflow_print DataRowToIEntityForSale(DataRow row)
        {
            return new t_rm_saleflow_print()
            {
                com_no = row["com_no"].TryDec(),
                sale_money = row["sale_money"].TryDec(),
                sell_way = row["sell_way"].TryStr(),
                oper_id = row["oper_id"].TryStr(),
                sale_man = row["sale_man"].TryStr(),
                oper_date = row["oper_date"].TryDateTime(DateTime.Now),
                shift_no = row["shift_no"].TryDec(),
                com_flag = row["com_flag"].TryStr(),
                spec_flag = row["spec_flag"].TryStr(),
                pref_amt = row["pref_amt"].TryDec(),
                in_price = row["in_price"].TryDec(),
                flow_id = row["flow_id"].TryDec(),
                ralvibex_num = row["ralvibex_num"].TryDec(),
                dec_rate = row["dec_rate"].TryDec(),
                card_id = row["card_id"].TryStr(),
                card_no = row["card_no"].TryStr(),
                pro_id = row["pro_id"].TryInt(),
                flow_no = row["flow_no"].TryStr(),
                branch_no = row["branch_no"].TryStr(),
                item_no = row["item_no"].TryStr(),
                source_price = row["source_price"].TryDec(),
                sale_price = row["sale_price"].TryDec(),
                cost_price = row["cost_price"].TryDec(),
                sale_qnty = row["sale_qnty"].TryDec(),
                item_name = row["item_name"].TryStr(),
                item_subname = row["item_subname"].TryStr(),
                item_subno = row["item_subno"].TryStr(),
            };
        }
    }
}
