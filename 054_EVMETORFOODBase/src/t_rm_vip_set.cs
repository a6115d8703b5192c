/*
 * Serializable, cloneable record of one membership points rule. It holds the member type, the
 * points calculation type, an item class, an amount range, a conversion rate and count, a memo and
 * a new-record flag. Each property simply stores its own private field.
 */
using System;

namespace EVMETOR.FOOD.Base
{
	/// <summary>
	/// 实体类t_rm_vip_set 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
    [Serializable]
    public class t_rm_vip_set : ICloneable
    {
        #region Model

        private string _vip_type;
        private string _jf_type;
        private string _vip_item_cls;
        /// <summary>
        /// Both amount bounds are nullable and start as null, so either one may be absent.
        /// </summary>
        private decimal? _low_amt;
        private decimal? _high_amt;
        /// <summary>
        /// vip_amt is a plain decimal that starts at 0, while vip_num is a nullable int that starts
        /// as null.
        /// </summary>
        private decimal _vip_amt;
        private int? _vip_num;
        private string _memo;
        /// <summary>
        /// _isNew starts false and changes only through IsNew.
        /// </summary>
        private bool _isNew;


        /// <summary>
        /// 会员类型
        /// </summary>
        public string vip_type
        {
            set { _vip_type = value; }
            get { return _vip_type; }
        }
        /// <summary>
        /// 积分计算方式
        /// </summary>
        public string jf_type
        {
            set { _jf_type = value; }
            get { return _jf_type; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string vip_item_cls
        {
            set { _vip_item_cls = value; }
            get { return _vip_item_cls; }
        }
        /// <summary>
        /// 起始金额
        /// </summary>
        public decimal? low_amt
        {
            set { _low_amt = value; }
            get { return _low_amt; }
        }
        /// <summary>
        /// 截止金额
        /// </summary>
        public decimal? high_amt
        {
            set { _high_amt = value; }
            get { return _high_amt; }
        }
        /// <summary>
        /// 兑换比例，积分类型1：兑现1积分
        /// </summary>
        public decimal vip_amt
        {
            set { _vip_amt = value; }
            get { return _vip_amt; }
        }
        /// <summary>
        /// 积分类型2：兑现
        /// </summary>
        public int? vip_num
        {
            set { _vip_num = value; }
            get { return _vip_num; }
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
        /// 
        /// </summary>
        public Boolean IsNew
        {
            set { _isNew = value; }
            get { return _isNew; }
        }
        #endregion Model

        #region ICloneable 成员

        /// <summary>
        /// Shallow copy made by MemberwiseClone; the nullable bounds and count are copied by value.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
        #endregion
    }
}
