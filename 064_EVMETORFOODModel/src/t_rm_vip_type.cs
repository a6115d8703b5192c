/*
 * Holds one VIP type record as get/set properties over private fields, with no validation, no
 * limits and no derived values. A caller gets back exactly what it assigned, including negative or
 * out-of-range numbers. Clone returns a shallow MemberwiseClone copy that includes IsNew.
 */
using System;
using BaseEntity = EVMETOR.Renbenor.Model.BaseEntity;

namespace EVMETOR.FOOD.Model
{
    /// <summary>
    /// t_rm_vip_type:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class t_rm_vip_type : BaseEntity, ICloneable
    {
        #region Model

        /// <summary>
        /// The string flags ralvibex_flag, saving_flag and item_flag start as "0"; the other strings
        /// start as null.
        /// </summary>
        public t_rm_vip_type()
        { }

        private string _type_id;

        public string type_id
        {
            set { _type_id = value; }
            get { return _type_id; }
        }

        private string _type_name;

        public string type_name
        {
            set { _type_name = value; }
            get { return _type_name; }
        }

        private string _sale_way;

        public string sale_way
        {
            set { _sale_way = value; }
            get { return _sale_way; }
        }

        /// <summary>
        /// Non-nullable and starts at 0. Nothing here checks the range of the value or how a caller
        /// is to apply it, so values such as 0, 1 and 100 are all accepted unchanged.
        /// </summary>
        private decimal _discount;

        public decimal discount
        {
            set { _discount = value; }
            get { return _discount; }
        }

        private string _oper_id;

        public string oper_id
        {
            set { _oper_id = value; }
            get { return _oper_id; }
        }

        /// <summary>
        /// Nullable, so a type created in memory and never saved reads null here.
        /// </summary>
        private DateTime? _oper_date;

        public DateTime? oper_date
        {
            set { _oper_date = value; }
            get { return _oper_date; }
        }

        private string _ralvibex_flag = "0";//默认为0

        public string ralvibex_flag
        {
            set { _ralvibex_flag = value; }
            get { return _ralvibex_flag; }
        }

        /// <summary>
        /// ralvibex_amt and sale_amt are non-nullable and start at 0, while update_ralvibex and update_amt
        /// are nullable and start as null; readers must handle both kinds.
        /// </summary>
        private decimal _ralvibex_amt;

        public decimal ralvibex_amt
        {
            set { _ralvibex_amt = value; }
            get { return _ralvibex_amt; }
        }

        private decimal _sale_amt;

        public decimal sale_amt
        {
            set { _sale_amt = value; }
            get { return _sale_amt; }
        }

        /// <summary>
        /// Nullable decimal with no initializer, so an unset limit reads null; a caller comparing a
        /// count against it must decide what null means, because any comparison with null in C#
        /// yields false.
        /// </summary>
        private decimal? _limit_times;

        public decimal? limit_times
        {
            set { _limit_times = value; }
            get { return _limit_times; }
        }

        private string _card_type;

        public string card_type
        {
            set { _card_type = value; }
            get { return _card_type; }
        }

        /// <summary>
        /// card_type and ic_type are free strings with no check that they agree.
        /// </summary>
        private string _ic_type;

        public string ic_type
        {
            set { _ic_type = value; }
            get { return _ic_type; }
        }

        private string _saving_flag = "0";//默认为0

        public string saving_flag
        {
            set { _saving_flag = value; }
            get { return _saving_flag; }
        }

        private string _memo;

        public string memo
        {
            set { _memo = value; }
            get { return _memo; }
        }

        /// <summary>
        /// Nullable int starting as null; no check limits it to any set of values.
        /// </summary>
        private int? _price_type;

        public int? price_type
        {
            set { _price_type = value; }
            get { return _price_type; }
        }

        private string _item_flag = "0";//默认为0

        public string item_flag
        {
            set { _item_flag = value; }
            get { return _item_flag; }
        }

        /// <summary>
        /// Neither update_ralvibex nor update_amt is derived from ralvibex_amt or sale_amt; each
        /// holds only what a caller assigns.
        /// </summary>
        private decimal? _update_ralvibex;

        public decimal? update_ralvibex
        {
            set { _update_ralvibex = value; }
            get { return _update_ralvibex; }
        }

        private decimal? _update_amt;

        public decimal? update_amt
        {
            set { _update_amt = value; }
            get { return _update_amt; }
        }

        /// <summary>
        /// 判断是否是新增实体对象
        /// </summary>
        private bool _isNew;
        /// <summary>
        /// False on construction; this class never sets it.
        /// </summary>
        public bool IsNew
        {
            get { return _isNew; }
            set { _isNew = value; }
        }
        #endregion Model
        /// <summary>
        /// Clone
        /// </summary>
        public object Clone()
        {
            // The copy carries IsNew and every amount; the fields declared here are strings and
            // value types, so reassigning a property on the copy leaves the original unchanged.
            return this.MemberwiseClone();
        }

    }
}
