/*
 * Holds one payment line of a sale for receipt printing, as a serializable object that implements
 * IPrintPay and ICloneable. Each value sits in a private field behind a plain get/set property
 * with no checks or conversions. Instances are either filled property by property after the empty
 * constructor, or built in one step by the static factory, which reads 22 named columns of a
 * DataRow through SIString helpers. Clone hands out a member-wise copy. No call order is required,
 * and nothing is computed between properties: amounts, rates and change are stored only as they
 * are given.
 */
using System;
using System.Data;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Model.Pos.Device;

namespace EVMETOR.FOOD.Client.Modules
{
    /// <summary>
    /// IEntity for pay
    /// <remarks>该类已经过格式化</remarks>
    /// </summary>
    [Serializable]
    public class t_rm_payflowprint : IPrintPay, ICloneable
    {
        #region 字段定义
        /// <summary>
        /// Fields that neither the factory nor a caller assigns keep their type defaults: 0 for
        /// decimals, null for strings, DateTime.MinValue for the date. The exceptions are _sell_way
        /// and _vip_name below.
        /// </summary>
        private decimal _com_no;
        private decimal _flow_id;
        private string _flow_no;
        private decimal _sale_amount;
        private string _branch_no;
        private string _pay_way;
        /// <summary>
        /// Starts as "A", so an object from the empty constructor reports "A" as its sell_way until
        /// assigned. The factory always assigns this field from the sell_way column, replacing the
        /// "A".
        /// </summary>
        private string _sell_way = "A";
        private string _card_no;
        private string _card_id;
        private string _vip_no;
        /// <summary>
        /// Starts as an empty string, unlike the other string fields, which start as null. The
        /// factory never sets it, so a record built from a row keeps the empty string until a
        /// caller assigns a name.
        /// </summary>
        private string _vip_name = string.Empty;
        private string _coin_no;
        /// <summary>
        /// Kept with the scale the doc comment on coin_rate gives (decimal(18, 4)). It is never
        /// applied to pay_amount inside this class.
        /// </summary>
        private decimal _coin_rate;
        private decimal _pay_amount;
        private DateTime _oper_date;
        private string _oper_id;
        private string _counter_no;
        private string _sale_man;
        private string _cashier_no;
        private string _memo;
        private string _voucher_no;
        private string _shift_no;
        private string _com_flag;
        /// <summary>
        /// _remain_amt, _pay_name, _convert_amt, _chg_amt and _jf_flag, like _com_no and the
        /// Change_name property, are not read from the DataRow. After the factory they stay 0 or
        /// null until set by other code.
        /// </summary>
        private decimal _remain_amt;
        private string _pay_name;
        private decimal _convert_amt;
        private decimal _chg_amt;
        private string _jf_flag;
        private string _pay_remark;
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public t_rm_payflowprint()
        {
        }
        #endregion

        #region 属性声明
        /// <summary>
        /// 企业编码  char(18), not null, default ' '
        /// </summary>
        public decimal com_no
        {
            get
            {
                return this._com_no;
            }
            set
            {
                this._com_no = value;
            }
        }
        /// <summary>
        /// 流水ID  char(18), not null, default ' '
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
        /// 交易类型(销售)  char(10), not null, default ' '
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
        /// 销售金额  decimal(18, 2), not null, default 0
        /// </summary>
        public decimal sale_amount
        {
            get
            {
                return this._sale_amount;
            }
            set
            {
                this._sale_amount = value;
            }
        }
        /// <summary>
        /// 门店编号  char(6), not null, default ' '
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
        /// 支付方式  char(10), not null, default ' '
        /// </summary>
        public string pay_way
        {
            get
            {
                return this._pay_way;
            }
            set
            {
                this._pay_way = value;
            }
        }
        /// <summary>
        /// 销售方式
        /// </summary>
        public string sell_way
        {
            // Reads the field directly, so a fresh object returns "A". One built by the factory
            // returns whatever TryStr produced for the sell_way column.
            get
            {
                return _sell_way;
            }
            set
            {
                _sell_way = value;
            }
        }
        /// <summary>
        /// 顾客卡号  char(20), not null, default ' '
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
        /// 顾客卡标识  char(20), not null, default ' '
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
        /// 会员编号  char(6), not null, default ' '
        /// </summary>
        public string vip_no
        {
            get
            {
                return this._vip_no;
            }
            set
            {
                this._vip_no = value;
            }
        }
        /// <summary>
        /// No doc comment and no DataRow column. The value comes only from its setter, otherwise it
        /// stays at its empty-string start value.
        /// </summary>
        public string vip_name
        {
            get
            {
                return _vip_name;
            }
            set
            {
                _vip_name = value;
            }
        }
        /// <summary>
        /// 货币编号  char(4), not null, default ' '
        /// </summary>
        public string coin_no
        {
            get
            {
                return this._coin_no;
            }
            set
            {
                this._coin_no = value;
            }
        }
        /// <summary>
        /// 换算/汇率  decimal(18, 4), not null, default 0
        /// </summary>
        public decimal coin_rate
        {
            get
            {
                return this._coin_rate;
            }
            set
            {
                this._coin_rate = value;
            }
        }
        /// <summary>
        /// 支付金额  decimal(18, 2), not null, default 0
        /// </summary>
        public decimal pay_amount
        {
            get
            {
                return this._pay_amount;
            }
            set
            {
                this._pay_amount = value;
            }
        }
        /// <summary>
        /// 销售日期  datetime, not null, default '1900-01-01'
        /// </summary>
        public DateTime oper_date
        {
            get
            {
                return this._oper_date;
            }
            // Stored as given, with no range check. A record that is never assigned a date holds
            // DateTime.MinValue, not the '1900-01-01' default named in the column comment.
            set
            {
                this._oper_date = value;
            }
        }
        /// <summary>
        /// 销售人员  char(10), not null, default ' '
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
        /// 收款机号  char(10), not null, default ' '
        /// </summary>
        public string counter_no
        {
            get
            {
                return this._counter_no;
            }
            set
            {
                this._counter_no = value;
            }
        }
        /// <summary>
        /// 营业员编码  char(10), not null, default ' '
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
        /// 收银员  char(10), not null, default ' '
        /// </summary>
        public string cashier_no
        {
            get
            {
                return this._cashier_no;
            }
            set
            {
                this._cashier_no = value;
            }
        }
        /// <summary>
        /// 备注  char(30), not null, default ' '
        /// </summary>
        public string memo
        {
            get
            {
                return this._memo;
            }
            set
            {
                this._memo = value;
            }
        }
        /// <summary>
        /// 收款对账凭证  char(20), not null, default ' '
        /// </summary>
        public string voucher_no
        {
            get
            {
                return this._voucher_no;
            }
            set
            {
                this._voucher_no = value;
            }
        }
        /// <summary>
        /// 上缴款轮次(班次)  char(10), not null, default ' '
        /// </summary>
        public string shift_no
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
        /// Com_flag  char(1), not null, default '1'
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
        /// 浅表克隆一个单据对象
        /// </summary>
        /// <returns>克隆对象</returns>
        public object Clone()
        {
            // MemberwiseClone copies every field, including the hidden field behind Change_name.
            // All fields are decimals, a DateTime or strings, which are immutable. Assigning a
            // property on the copy therefore leaves the original unchanged, for example changing
            // pay_amount from 10 to 12 on the clone keeps 10 on the source.
            return this.MemberwiseClone();
        }
        /// <summary>
        /// A plain stored amount with no link to sale_amount or pay_amount. Its value is whatever
        /// the last setter call gave, and 0 if it is never set.
        /// </summary>
        public decimal remain_amt
        {
            get
            {
                return _remain_amt;
            }
            set
            {
                _remain_amt = value;
            }
        }
        public string pay_name
        {
            get
            {
                return _pay_name;
            }
            set
            {
                _pay_name = value;
            }
        }
        /// <summary>
        /// Not derived from pay_amount and coin_rate. With pay_amount 100 and coin_rate 0.5,
        /// convert_amt still reads 0 unless a caller writes the converted figure.
        /// </summary>
        public decimal convert_amt
        {
            get
            {
                return _convert_amt;
            }
            set
            {
                _convert_amt = value;
            }
        }
        /// <summary>
        /// A stored change amount. Nothing here subtracts or compares the other amounts to fill it.
        /// </summary>
        public decimal chg_amt
        {
            get
            {
                return _chg_amt;
            }
            set
            {
                _chg_amt = value;
            }
        }
        public string jf_flag
        {
            get
            {
                return _jf_flag;
            }
            set
            {
                _jf_flag = value;
            }
        }
        /// <summary>
        /// The factory fills this from the row's "remark" column, not from a column named
        /// pay_remark. A source table without "remark" cannot go through the factory.
        /// </summary>
        public string pay_remark
        {
            get
            {
                return _pay_remark;
            }
            set
            {
                _pay_remark = value;
            }
        }
        #endregion
        /// <summary>
        /// Builds a new record from one DataRow and does not alter the row. Each value is looked up
        /// by column name, and DataRow's string indexer throws ArgumentException when a name is not
        /// a column of the row's table. All 22 names used here (vip_no through card_id, plus
        /// remark) must therefore exist. Text columns pass through SIString.TryStr, amounts and
        /// flow_id through TryDec, and oper_date through TryDateTime.
        /// </summary>
        public static t_rm_payflowprint DataRowToIEntityForSale(DataRow row)
        {
            // The object initializer runs the parameterless constructor first, so _vip_name is the
            // empty string and _sell_way is "A" before the listed properties are assigned. Every
            // listed property then gets the converted column value, and the unlisted ones keep
            // their starting values. The date conversion is handed DateTime.Now as its second
            // argument, so that argument takes the time of this call.
            return new t_rm_payflowprint
            {
                vip_no = SIString.TryStr(row["vip_no"]),
                coin_no = SIString.TryStr(row["coin_no"]),
                coin_rate = SIString.TryDec(row["coin_rate"]),
                pay_amount = SIString.TryDec(row["pay_amount"]),
                oper_date = SIString.TryDateTime(row["oper_date"], DateTime.Now),
                oper_id = SIString.TryStr(row["oper_id"]),
                counter_no = SIString.TryStr(row["counter_no"]),
                sale_man = SIString.TryStr(row["sale_man"]),
                cashier_no = SIString.TryStr(row["cashier_no"]),
                memo = SIString.TryStr(row["memo"]),
                flow_id = SIString.TryDec(row["flow_id"]),
                voucher_no = SIString.TryStr(row["voucher_no"]),
                shift_no = SIString.TryStr(row["shift_no"]),
                com_flag = SIString.TryStr(row["com_flag"]),
                flow_no = SIString.TryStr(row["flow_no"]),
                sale_amount = SIString.TryDec(row["sale_amount"]),
                branch_no = SIString.TryStr(row["branch_no"]),
                pay_way = SIString.TryStr(row["pay_way"]),
                sell_way = SIString.TryStr(row["sell_way"]),
                card_no = SIString.TryStr(row["card_no"]), 
                card_id = SIString.TryStr(row["card_id"]),
                pay_remark = SIString.TryStr(row["remark"])
            };
        }
       
        /// <summary>找零名称 (小票打印)</summary>
        public string Change_name { get; set; }
    }
}
