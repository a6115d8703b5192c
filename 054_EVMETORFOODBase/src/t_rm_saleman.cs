/*
 * A serializable, cloneable record for one sales person: branch, id, name, status, memo, a return
 * rate, a duty and its rate, and a new-record flag. Each is a plain get and set over a private
 * field. Clone gives a shallow MemberwiseClone copy.
 */
using System;

namespace EVMETOR.FOOD.Base
{
    [Serializable]
    public class t_rm_saleman : ICloneable
    {
        /// <summary>
        /// 门店号
        /// </summary>
        public string branch_no
        {
            get { return _branch_no; }
            set { _branch_no = value; }
        }
        /// <summary>
        /// branch_no starts as the string 0 rather than null.
        /// </summary>
        private string _branch_no = "0";
        /// <summary>
        /// 导购员号
        /// </summary>
        public string sale_id
        {
            get { return _sale_id; }
            set { _sale_id = value; }
        }
        private string _sale_id;

        /// <summary>
        /// 导购员名称
        /// </summary>
        public string sale_name
        {
            get { return _sale_name; }
            set { _sale_name = value; }
        }
        private string _sale_name;

        /// <summary>
        /// 导购员状态
        /// </summary>
        public string sale_status
        {
            get { return _sale_status; }
            set { _sale_status = value; }
        }
        /// <summary>
        /// A new record carries the status text written here until another value is assigned.
        /// </summary>
        private string _sale_status = "正常";

        /// <summary>
        /// 备注
        /// </summary>
        public string memo
        {
            get { return _memo; }
            set { _memo = value; }
        }
        private string _memo;
        /// <summary>
        /// 除佣扣率
        /// </summary>
        public decimal return_rate
        {
            get { return _return_rate; }
            set { _return_rate = value; }
        }
        /// <summary>
        /// The rate fields default to 0 when unset.
        /// </summary>
        private decimal _return_rate;

        /// <summary>
        /// 导购员职务
        /// </summary>
        public string sale_duty
        {
            get { return _sale_duty; }
            set { _sale_duty = value; }
        }
        private string _sale_duty;
        /// <summary>
        /// 职务提成比例
        /// </summary>
        public decimal sale_duty_rate
        {
            get { return _sale_duty_rate; }
            set { _sale_duty_rate = value; }
        }
        private decimal _sale_duty_rate;


        /// <summary>
        /// 是否是新增
        /// </summary>
        public bool IsNew
        {
            get
            {
                return _isNew;
            }

            set
            {
                _isNew = value;
            }
        }
        /// <summary>
        /// Defaults to false; nothing in this class sets it.
        /// </summary>
        private bool _isNew;

        public object Clone()
        {
            // All fields are strings, decimals or a bool, so the copy can be changed without
            // affecting the original.
            return MemberwiseClone();
        }
    }
}
