/*
 * Stores a held bill's number, staff codes and member details as one serializable object. Every
 * field except vip_point has an explicit initializer, so string properties start as empty strings
 * or fixed codes rather than null, and vip_discount starts at 1. [Serializable] allows the whole
 * object to be written out and read back by .NET runtime serialization.
 */
using System;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Device;
using EVMETOR.Renbenor.ExControls;

namespace EVMETOR.FOOD.Base
{
    /// <summary>
    /// 挂单集合的类
    /// </summary>
    [Serializable]
    public class t_rm_hungbill
    {
        /// <summary>
        /// Fixed initial values are in place before any assignment, so a fresh instance can be read
        /// without null checks.
        /// </summary>
        private string _flow_no = "";
        private string _sale_man = "9999";
        private string _counter_no = "9999";
        private string _vip_mode = "0";
        private string _vip_cardid = "";
        private string _vip_saleway = "1";
        /// <summary>
        /// Starts at 1, not at the decimal default of 0.
        /// </summary>
        private decimal _vip_discount = 1;
        private string _vip_sex = "";
        private string _vip_level = "";
        private string _vip_levelCode = "";
        private string _vip_birthday = "";
        private string _vip_discountflag = "";
        private string _vip_mobile = "";
        private string _vip_name = "";
        /// <summary>
        /// The only field without an initializer, so it starts at 0.
        /// </summary>
        private int _vip_point;

        /// <summary>
        /// 流水号
        /// </summary>
        public string flow_no { get { return _flow_no; } set { _flow_no = value; } }
        /// <summary>
        /// 售货员
        /// </summary>
        public string sale_man { get { return _sale_man; } set { _sale_man = value; } }
        /// <summary>
        /// 收银员
        /// </summary>
        public string counter_no { get { return _counter_no; } set { _counter_no = value; } }
        /// <summary>
        /// 会员的 方式 
        /// </summary>
        public string vip_mode { get { return _vip_mode; } set { _vip_mode = value; } }
        /// <summary>
        /// 顾客ID
        /// </summary>
        public string vip_cardid { get { return _vip_cardid; } set { _vip_cardid = value; } }
        /// <summary>
        /// 顾客销售方式
        /// </summary>
        public string vip_saleway { get { return _vip_saleway; } set { _vip_saleway = value; } }
        /// <summary>
        /// 某次单据折扣
        /// </summary>
        public decimal vip_discount { get { return _vip_discount; } set { _vip_discount = value; } }
        /// <summary>
        /// 顾客性别
        /// </summary>
        public string vip_sex { get { return _vip_sex; } set { _vip_sex = value; } }
        /// <summary>
        /// 会员级别
        /// </summary>
        public string vip_level { get { return _vip_level; } set { _vip_level = value; } }
        /// <summary>
        /// 级别代码
        /// </summary>
        public string vip_levelCode { get { return _vip_levelCode; } set { _vip_levelCode = value; } }
        /// <summary>
        /// 生日
        /// </summary>
        public string vip_birthday { get { return _vip_birthday; } set { _vip_birthday = value; } }
        /// <summary>
        /// 折扣标识
        /// </summary>
        public string vip_discountflag { get { return _vip_discountflag; } set { _vip_discountflag = value; } }
        /// <summary>
        /// 顾客电话号码
        /// </summary>
        public string vip_mobile { get { return _vip_mobile; } set { _vip_mobile = value; } }
        /// <summary>
        /// 顾客姓名
        /// </summary>
        public string vip_name { get { return _vip_name; } set { _vip_name = value; } }
        /// <summary>
        /// 积分
        /// </summary>
        public int vip_point { get { return _vip_point; } set { _vip_point = value; } }
    }
}
