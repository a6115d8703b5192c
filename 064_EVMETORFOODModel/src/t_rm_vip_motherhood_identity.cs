/*
 * Holds profile data for one card: a card_id, a group of baby fields and five motherhood_identity
 * strings, each a plain property over its own field. Unlike the other entities here it derives
 * from no base class and has no Serializable attribute, no Clone method and no IsNew flag. Nearly
 * every string starts as string.Empty rather than null, so callers can join or compare them
 * without null checks. The exceptions are baby_sex, which starts as "1", and the birthday, which
 * starts as null.
 */
using System;

namespace EVMETOR.FOOD.Model
{
    public class t_rm_vip_motherhood_identity
    {
        /// <summary>
        /// Empty string by default, so a card_id that was never assigned is "" rather than null.
        /// </summary>
        private string _card_id = string.Empty;
        public string card_id
        {
            set { _card_id = value; }
            get { return _card_id; }
        }

        #region 宝宝属性

        /// <summary>
        /// Starts as "1" instead of an empty string, and the class places no limit on other values.
        /// </summary>
        private string _baby_sex = "1";
        /// <summary>
        /// 性别
        /// </summary>
        public string baby_sex
        {
            get { return _baby_sex; }
            set { _baby_sex = value; }
        }

        /// <summary>
        /// The only nullable field. It stays null until assigned, so any date arithmetic by callers
        /// needs a HasValue check first.
        /// </summary>
        private DateTime? _baby_birthday_date = null;
        public DateTime? baby_birthday_date
        {
            get { return _baby_birthday_date; }
            set { _baby_birthday_date = value; }
        }

        /// <summary>
        /// brand1 and brand2 are independent strings; nothing requires them to differ or to be
        /// filled in order.
        /// </summary>
        private string _brand1 = string.Empty;
        /// <summary>
        /// 品牌1
        /// </summary>
        public string brand1
        {
            get { return _brand1; }
            set { _brand1 = value; }
        }

        private string _brand2 = string.Empty;
        /// <summary>
        /// 品牌2
        /// </summary>
        public string brand2
        {
            get { return _brand2; }
            set { _brand2 = value; }
        }

        private string _baby_name = string.Empty;
        /// <summary>
        /// 姓名
        /// </summary>
        public string baby_name
        {
            get { return _baby_name; }
            set { _baby_name = value; }
        }

        /// <summary>
        /// baby_rem and baby_property1 to baby_property3 accept any text, and the class gives them
        /// no format.
        /// </summary>
        private string _baby_rem = string.Empty;
        public string baby_rem
        {
            get { return _baby_rem; }
            set { _baby_rem = value; }
        }

        private string _baby_property1 = string.Empty;
        public string baby_property1
        {
            get { return _baby_property1; }
            set { _baby_property1 = value; }
        }

        private string _baby_property2 = string.Empty;
        public string baby_property2
        {
            get { return _baby_property2; }
            set { _baby_property2 = value; }
        }

        private string _baby_property3 = string.Empty;
        public string baby_property3
        {
            get { return _baby_property3; }
            set { _baby_property3 = value; }
        }
        #endregion

        #region 自身信息
        /// <summary>
        /// The five motherhood_identity strings are stored separately, with no rule that only one
        /// of them may be non-empty. Each starts as string.Empty, so a new object has all five
        /// empty.
        /// </summary>
        private string _motherhood_identity_1 = string.Empty;
        /// <summary>
        /// 待孕
        /// </summary>
        public string motherhood_identity_1
        {
            get { return _motherhood_identity_1; }
            set { _motherhood_identity_1 = value; }
        }

        private string _motherhood_identity_2 = string.Empty;
        /// <summary>
        /// 孕妇
        /// </summary>
        public string motherhood_identity_2
        {
            get { return _motherhood_identity_2; }
            set { _motherhood_identity_2 = value; }
        }

        private string _motherhood_identity_3 = string.Empty;
        /// <summary>
        /// 辅食
        /// </summary>
        public string motherhood_identity_3
        {
            get { return _motherhood_identity_3; }
            set { _motherhood_identity_3 = value; }
        }

        private string _motherhood_identity_4 = string.Empty;
        /// <summary>
        /// 哺乳
        /// </summary>
        public string motherhood_identity_4
        {
            get { return _motherhood_identity_4; }
            set { _motherhood_identity_4 = value; }
        }

        private string _motherhood_identity_5 = string.Empty;
        /// <summary>
        /// 进阶
        /// </summary>
        public string motherhood_identity_5
        {
            get { return _motherhood_identity_5; }
            set { _motherhood_identity_5 = value; }
        }
        #endregion
    }
}
