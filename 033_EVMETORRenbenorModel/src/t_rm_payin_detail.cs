/*
 * Represents one payment-way line of a pay-in sheet, linked to its header by sheet_no. It holds a
 * count, a par value and a rate, along with a memo and POS id. Values are stored as given, and the
 * class never multiplies amount, par_value and rate into a total. IsNew is set by the caller, and
 * Clone makes a shallow copy.
 */
using System;
using System.Data.Common;

namespace EVMETOR.Renbenor.Model
{
    /// <summary>
    /// 实体类t_rm_payin_detail 。(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class t_rm_payin_detail: BaseEntity, ICloneable
    {
        private decimal _flow_id;
        private string _sheet_no;
        private string _pay_way;
        /// <summary>
        /// A new line starts with amount 1, par_value 0 and rate 1, so a caller computing amount ×
        /// par_value × rate gets 0 until a par value is set. After par_value is set to 50, the
        /// result is 1 × 50 × 1 = 50.
        /// </summary>
        private int? _amount=1;
        private decimal? _par_value=0;
        private decimal? _rate=1;
        private string _memo;
        private string _casher_id;
        /// <summary>
        /// 流水号
        /// </summary>
        public decimal flow_id
        {
            set { _flow_id = value; }
            get { return _flow_id; }
        }
        /// <summary>
        /// 上缴单号
        /// </summary>
        public string sheet_no
        {
            set { _sheet_no = value; }
            get { return _sheet_no; }
        }
        /// <summary>
        /// 付款方式
        /// </summary>
        public string pay_way
        {
            set { _pay_way = value; }
            get { return _pay_way; }
        }
        /// <summary>
        /// 份数
        /// </summary>
        public int? amount
        {
            set { _amount = value; }
            get { return _amount; }
        }
        /// <summary>
        /// 面值
        /// </summary>
        public decimal? par_value
        {
            set { _par_value = value; }
            get { return _par_value; }
        }
        /// <summary>
        /// 汇率
        /// </summary>
        public decimal? rate
        {
            set { _rate = value; }
            get { return _rate; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string memo
        {
            set { _memo = value; }
            get { return _memo; }
        }
        /// <summary>
        /// POS机号
        /// </summary>
        public string casher_id
        {
            set { _casher_id = value; }
            get { return _casher_id; }
        }

        private bool _isNew;

        /// <summary>
        /// 是否新增
        /// </summary>
        public bool IsNew
        {
            get { return _isNew; }
            set { _isNew = value; }
        }

        /// <summary>
        /// 实现Clone
        /// </summary>
        /// <returns>返回Object对象</returns>
        public object Clone()
        {
            // The clone carries the same IsNew value as the original, and changing its nullable
            // values leaves the original unchanged.
            return this.MemberwiseClone();
        }

    }
}
