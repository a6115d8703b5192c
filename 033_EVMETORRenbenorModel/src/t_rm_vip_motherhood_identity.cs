/*
 * Holds one member's baby and expectant-mother profile keyed by card_id. It has baby sex,
 * birthday, name and note, two slots named brand1 and brand2, three baby product slots, five
 * expectant-mother slots and an expected due date. Text fields start as empty strings and baby_sex
 * as "1", while both dates start null, so a date reads null until it is set. Properties store
 * values without checks.
 */
using System;

namespace EVMETOR.Renbenor.Model
{
    /// <summary>
    /// 宝宝识点及预产期
    /// </summary>
    public class t_rm_vip_motherhood_identity
    {
        private string _card_id = string.Empty;
        /// <summary>
        /// baby_sex starts as "1", its meaning is not defined here, and other values are not
        /// rejected.
        /// </summary>
        private string _baby_sex = "1";
        /// <summary>
        /// An explicit null is the same as the default for a nullable DateTime, so callers must
        /// test HasValue before using the date.
        /// </summary>
        private DateTime? _baby_birthday_date = null; 
        /// <summary>
        /// brand1 and brand2 start empty and are independent slots with no link between them.
        /// </summary>
        private string _brand1 = string.Empty;
        private string _brand2 = string.Empty;
        private string _baby_name = string.Empty;
        private string _baby_rem = string.Empty;
        private string _baby_property1 = string.Empty;
        private string _baby_property2 = string.Empty;
        private string _baby_property3 = string.Empty;
        private string _motherhood_identity_1 = string.Empty;
        private string _motherhood_identity_2 = string.Empty;
        private string _motherhood_identity_3 = string.Empty;
        private string _motherhood_identity_4 = string.Empty;
        private string _motherhood_identity_5 = string.Empty;
        /// <summary>
        /// Like baby_birthday_date, Yc_date is nullable, so an unknown due date is null rather than
        /// DateTime.MinValue.
        /// </summary>
        private DateTime? _Yc_date = null;

        /// <summary>
        /// 会员卡号
        /// </summary>
        public string card_id
        {
            // A null assigned here replaces the empty default, so later readers must not assume
            // card_id is non-null.
            set { _card_id = value; }
            get { return _card_id; }
        }

        /// <summary>
        /// 性别
        /// </summary>
        public string baby_sex
        {
            set { _baby_sex = value; }
            get { return _baby_sex; }
        }

        /// <summary>
        /// 宝宝生日
        /// </summary>
        public DateTime? baby_birthday_date
        {
            set { _baby_birthday_date = value; }
            get { return _baby_birthday_date; }
        }
        /// <summary>
        /// 宝宝识点1
        /// </summary>
        public string brand1
        {
            set { _brand1 = value; }
            get { return _brand1; }
        }

        /// <summary>
        /// 宝宝识点2
        /// </summary>
        public string brand2
        {
            set { _brand2 = value; }
            get { return _brand2; }
        }

        /// <summary>
        /// 宝宝姓名
        /// </summary>
        public string baby_name
        {
            set { _baby_name = value; }
            get { return _baby_name; }
        }

        /// <summary>
        /// 宝宝备注
        /// </summary>
        public string baby_rem
        {
            set { _baby_rem = value; }
            get { return _baby_rem; }
        }
        /// <summary>
        /// 宝宝产品信息1
        /// </summary>
        public string baby_property1
        {
            set { _baby_property1 = value; }
            get { return _baby_property1; }
        }

        /// <summary>
        /// 宝宝产品信息2
        /// </summary>
        public string baby_property2
        {
            set { _baby_property2 = value; }
            get { return _baby_property2; }
        }

        /// <summary>
        /// 宝宝产品信息3
        /// </summary>
        public string baby_property3
        {
            set { _baby_property3 = value; }
            get { return _baby_property3; }
        }

        /// <summary>
        /// 准妈妈识点1
        /// </summary>
        public string motherhood_identity_1
        {
            // The five numbered slots are independent strings, and nothing here fills them in
            // order or rejects repeated values.
            set { _motherhood_identity_1 = value; }
            get { return _motherhood_identity_1; }
        }

        /// <summary>
        /// 准妈妈识点2
        /// </summary>
        public string motherhood_identity_2
        {
            set { _motherhood_identity_2 = value; }
            get { return _motherhood_identity_2; }
        }

        /// <summary>
        /// 准妈妈识点3
        /// </summary>
        public string motherhood_identity_3
        {
            set { _motherhood_identity_3 = value; }
            get { return _motherhood_identity_3; }
        }

        /// <summary>
        /// 准妈妈识点4
        /// </summary>
        public string motherhood_identity_4
        {
            set { _motherhood_identity_4 = value; }
            get { return _motherhood_identity_4; }
        }

        /// <summary>
        /// 准妈妈识点5
        /// </summary>
        public string motherhood_identity_5
        {
            set { _motherhood_identity_5 = value; }
            get { return _motherhood_identity_5; }
        }

        /// <summary>
        /// 预产期
        /// </summary>
        public DateTime? Yc_date
        {
            set { _Yc_date= value; }
            get { return _Yc_date; }
        }    
    }
}
