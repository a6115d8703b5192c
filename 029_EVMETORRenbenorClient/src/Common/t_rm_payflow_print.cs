/*
 * Holds one payment-flow record in the form the receipt printer consumes through IPrintPay. Every
 * property is a plain get/set pair over a private field with no checks or derived values.
 * DataRowToIEntityForSale builds an instance from a DataRow, copying 21 columns by name through
 * the Try* conversions. The other properties keep their defaults until the caller sets them. Clone
 * gives an independent copy, so one record can be reused and changed for another printed line.
 */
using System;
using System.Data;
using EVMETOR.Renbenor.Model.Pos.Device;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.Common
{
    /// <summary>
    /// t_rm_payflow:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable()]
    public class t_rm_payflow_print : IPrintPay, ICloneable
    {
        #region 属性
        /// <summary>
        /// DataRowToIEntityForSale does not read com_no, so records built there keep 0.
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
        private decimal _sale_amount;
        public decimal sale_amount
        {
            set { _sale_amount = value; }
            get { return _sale_amount; }
        }
        private string _branch_no;
        public string branch_no
        {
            set { _branch_no = value; }
            get { return _branch_no; }
        }
        private string _pay_way;
        public string pay_way
        {
            set { _pay_way = value; }
            get { return _pay_way; }
        }
        /// <summary>
        /// Defaults to "A" only for objects created directly; DataRowToIEntityForSale replaces it
        /// with whatever TryStr returns for the row's sell_way.
        /// </summary>
        private string _sell_way = "A";
        public string sell_way
        {
            set { _sell_way = value; }
            get { return _sell_way; }
        }
        private string _card_no;
        public string card_no
        {
            set { _card_no = value; }
            get { return _card_no; }
        }
        private string _card_id;
        public string card_id
        {
            set { _card_id = value; }
            get { return _card_id; }
        }
        private string _vip_no;
        public string vip_no
        {
            set { _vip_no = value; }
            get { return _vip_no; }
        }
        private string _coin_no;
        public string coin_no
        {
            set { _coin_no = value; }
            get { return _coin_no; }
        }
        private decimal _coin_rate;
        public decimal coin_rate
        {
            set { _coin_rate = value; }
            get { return _coin_rate; }
        }
        private decimal _pay_amount;
        public decimal pay_amount
        {
            set { _pay_amount = value; }
            get { return _pay_amount; }
        }
        /// <summary>
        /// When the row's value does not convert, the mapper stores the current time, because
        /// DateTime.Now is evaluated when the mapper runs.
        /// </summary>
        private DateTime _oper_date;
        public DateTime oper_date
        {
            set { _oper_date = value; }
            get { return _oper_date; }
        }
        private string _oper_id;
        public string oper_id
        {
            set { _oper_id = value; }
            get { return _oper_id; }
        }
        private string _counter_no;
        public string counter_no
        {
            set { _counter_no = value; }
            get { return _counter_no; }
        }
        private string _sale_man;
        public string sale_man
        {
            set { _sale_man = value; }
            get { return _sale_man; }
        }
        private string _cashier_no;
        public string cashier_no
        {
            set { _cashier_no = value; }
            get { return _cashier_no; }
        }
        private string _memo;
        public string memo
        {
            set { _memo = value; }
            get { return _memo; }
        }
        private string _voucher_no;
        public string voucher_no
        {
            set { _voucher_no = value; }
            get { return _voucher_no; }
        }
        /// <summary>
        /// shift_no is a string here, while the sale record keeps it as a decimal.
        /// </summary>
        private string _shift_no;
        public string shift_no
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
        private string _vip_name = string.Empty;            // 卡号对应的会员名称,整单只记录一个
        /// <summary>
        /// 卡号对应的会员名称,整单只记录一个
        /// </summary>
        public string vip_name
        {
            get { return _vip_name; }
            set { _vip_name = value; }
        }
        /// <summary>
        /// The mapper fills none of remain_amt, pay_name, Change_name, convert_amt, chg_amt or
        /// jf_flag, so the code that builds the print list must set them. The decimals start at 0,
        /// Change_name and vip_name start empty, and pay_name and jf_flag start null.
        /// </summary>
        private decimal _remain_amt;
        public decimal remain_amt
        {
            set { _remain_amt = value; }
            get { return _remain_amt; }
        }
        private string _pay_name;
        public string pay_name
        {
            set { _pay_name = value; }
            get { return _pay_name; }
        }

        /// <summary>
        /// The backing field is spelled differently from the property Change_name, so code inside
        /// the class must use _chang_name.
        /// </summary>
        private string _chang_name = string.Empty;
        public string Change_name
        {
            get { return _chang_name; }
            set { _chang_name = value; }
        }

        private decimal _convert_amt;
        public decimal convert_amt
        {
            set { _convert_amt = value; }
            get { return _convert_amt; }
        }

        private decimal _chg_amt;
        public decimal chg_amt
        {
            set { _chg_amt = value; }
            get { return _chg_amt; }
        }
        private string _jf_flag;
        public string jf_flag
        {
            set { _jf_flag = value; }
            get { return _jf_flag; }
        }

        #endregion

        #region ICloneable 成员

        /// <summary>
        /// MemberwiseClone copies every field. Every field here is a decimal, a DateTime or an
        /// immutable string, so changing the copy never affects the source.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion

        /// <summary>
        /// Builds a print record from one row by column name. The row's table must contain all 21
        /// columns named here, because DataRow's string indexer throws ArgumentException for a
        /// missing column. Each value goes through a Try* conversion rather than a direct cast.
        /// </summary>
        public static t_rm_payflow_print DataRowToIEntityForSale(DataRow row)
        {
            return new t_rm_payflow_print()
            {
                vip_no = row["vip_no"].TryStr(),
                coin_no = row["coin_no"].TryStr(),
                coin_rate = row["coin_rate"].TryDec(),
                pay_amount = row["pay_amount"].TryDec(),
                oper_date = row["oper_date"].TryDateTime(DateTime.Now),
                oper_id = row["oper_id"].TryStr(),
                counter_no = row["counter_no"].TryStr(),
                sale_man = row["sale_man"].TryStr(),
                cashier_no = row["cashier_no"].TryStr(),
                memo = row["memo"].TryStr(),
                flow_id = row["flow_id"].TryDec(),
                voucher_no = row["voucher_no"].TryStr(),
                shift_no = row["shift_no"].TryStr(),
                com_flag = row["com_flag"].TryStr(),
                flow_no = row["flow_no"].TryStr(),
                sale_amount = row["sale_amount"].TryDec(),
                branch_no = row["branch_no"].TryStr(),
                pay_way = row["pay_way"].TryStr(),
                sell_way = row["sell_way"].TryStr(),
                card_no = row["card_no"].TryStr(),
                card_id = row["card_id"].TryStr(),
            };
        }

    }
}
