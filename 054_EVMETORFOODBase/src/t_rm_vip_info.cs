/*
 * Holds one member record as a serializable object: identity, member type, contact details,
 * discount rate, stored-value balance, validity dates, issuing store, operator, enable flag and
 * flow number. Each property is a plain get/set with no validation, so rules such as a start date
 * before an end date are not checked here. Nullable decimals and dates leave unset values null.
 * Clone returns a shallow memberwise copy.
 */
using System;

namespace EVMETOR.FOOD.Base
{
    /// <summary>
    /// VIP信息表
    /// </summary>
    [Serializable]
    public class t_rm_vip_info:ICloneable
    {
        #region Model
        /// <summary>
        /// Every field except _flag starts null.
        /// </summary>
        private string _vip_no;
        private string _vip_name;
        private string _vip_type;
        private string _lang;
        /// <summary>
        /// Unlike dec_rate in t_bd_branch_info, which starts at 0, this discount rate has no
        /// default and stays null until set.
        /// </summary>
        private decimal? _dec_rate;
        private decimal? _balance;
        private DateTime? _birthday;
        private string _sex;
        private string _tel;
        private string _bp;
        private string _address;
        private string _zip;
        private string _email;
        private DateTime? _feild_date;
        private DateTime? _start_date;
        private DateTime? _end_date;
        private string _init_branch_no;
        private string _com_oper;
        private string _com_worker;
        /// <summary>
        /// _flag starts as "1", so a new record carries that value until the setter changes it.
        /// </summary>
        private string _flag="1";
        private string _flow_no;
        private string _memo;
        private string _gift_branchno;
        /// <summary>
        /// VIP编码
        /// </summary>
        public string vip_no
        {
            set{ _vip_no=value;}
            get{return _vip_no;}
        }
        /// <summary>
        /// VIP名称
        /// </summary>
        public string vip_name
        {
            set{ _vip_name=value;}
            get{return _vip_name;}
        }
        /// <summary>
        /// VIP类别
        /// </summary>
        public string vip_type
        {
            // vip_type is a plain string; the setter does not check it against any member-type
            // record's Type_id.
            set{ _vip_type=value;}
            get{return _vip_type;}
        }
        /// <summary>
        /// 使用语言
        /// </summary>
        public string lang
        {
            set{ _lang=value;}
            get{return _lang;}
        }
        /// <summary>
        /// 折扣率
        /// </summary>
        public decimal? dec_rate
        {
            // Null and 0 are different states here, and no range is enforced on the rate.
            set{ _dec_rate=value;}
            get{return _dec_rate;}
        }
        /// <summary>
        /// 储值金额
        /// </summary>
        public decimal? balance
        {
            // balance accepts any decimal, including negatives, as well as null.
            set{ _balance=value;}
            get{return _balance;}
        }
        /// <summary>
        /// 生日
        /// </summary>
        public DateTime? birthday
        {
            set{ _birthday=value;}
            get{return _birthday;}
        }
        /// <summary>
        /// 性别
        /// </summary>
        public string sex
        {
            set{ _sex=value;}
            get{return _sex;}
        }
        /// <summary>
        /// 家庭电话
        /// </summary>
        public string tel
        {
            set{ _tel=value;}
            get{return _tel;}
        }
        /// <summary>
        /// 手机
        /// </summary>
        public string bp
        {
            set{ _bp=value;}
            get{return _bp;}
        }
        /// <summary>
        /// 家庭地址
        /// </summary>
        public string address
        {
            set{ _address=value;}
            get{return _address;}
        }
        /// <summary>
        /// 邮编
        /// </summary>
        public string zip
        {
            set{ _zip=value;}
            get{return _zip;}
        }
        /// <summary>
        /// E-mail
        /// </summary>
        public string email
        {
            set{ _email=value;}
            get{return _email;}
        }
        /// <summary>
        /// 建档日期
        /// </summary>
        public DateTime? feild_date
        {
            set{ _feild_date=value;}
            get{return _feild_date;}
        }
        /// <summary>
        /// 开始日期
        /// </summary>
        public DateTime? start_date
        {
            // start_date and end_date are set independently, so nothing stops a start date later
            // than the end date.
            set{ _start_date=value;}
            get{return _start_date;}
        }
        /// <summary>
        /// 结束日期
        /// </summary>
        public DateTime? end_date
        {
            set{ _end_date=value;}
            get{return _end_date;}
        }
        /// <summary>
        /// 建档门店
        /// </summary>
        public string init_branch_no
        {
            // The store code is stored as text exactly as given and is not checked against any
            // branch record.
            set{ _init_branch_no=value;}
            get{return _init_branch_no;}
        }
        /// <summary>
        /// 操作员
        /// </summary>
        public string com_oper
        {
            set{ _com_oper=value;}
            get{return _com_oper;}
        }
        /// <summary>
        /// 工号
        /// </summary>
        public string com_worker
        {
            set{ _com_worker=value;}
            get{return _com_worker;}
        }
        /// <summary>
        /// 启用标志
        /// </summary>
        public string flag
        {
            // Any string may replace the default "1"; the setter does not restrict it to "0" and
            // "1".
            set{ _flag=value;}
            get{return _flag;}
        }
        /// <summary>
        /// 流水号
        /// </summary>
        public string flow_no
        {
            set{ _flow_no=value;}
            get{return _flow_no;}
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string memo
        {
            set{ _memo=value;}
            get{return _memo;}
        }
        /// <summary>
        /// 赠送门店
        /// </summary>
        public string gift_branchno
        {
            // gift_branchno is independent of init_branch_no; the two may hold the same or
            // different codes.
            set{ _gift_branchno=value;}
            get{return _gift_branchno;}
        }

        /// <summary>
        /// MemberwiseClone copies each field; strings are immutable and DateTime? and decimal? are
        /// value types, so changing the copy leaves the original unchanged.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
        #endregion Model

    }
}
