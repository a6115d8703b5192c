using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.wct3
{
    public class MemberInfo
    {
        /// <summary>
        /// A discount of 100 means full price, so a member with no loaded discount gets none. A
        /// value of 90 would mean 90 percent.
        /// </summary>
        public MemberInfo()
        {
            vip_discount = 100;
        }
        /// <summary>
        /// 卡类型号
        /// </summary>
        public string typeno { get; set; }
      
        /// <summary>
        /// 卡类型名称
        /// </summary>
        public string typename { get; set; }
        /// <summary>
        /// 内卡号
        /// </summary>
        public string memberCard { get; set; }
        /// <summary>
        /// 会员编号
        /// </summary>
        public string memberNo { get; set; }
        /// <summary>
        /// 积分
        /// </summary>
        public decimal point { get; set; }
        /// <summary>
        /// 余额
        /// </summary>
        public string money { get; set; }
        /// <summary>
        /// 可使用券数量
        /// </summary>
        public int ticketCount { get; set; }
        /// <summary>
        /// 总消费
        /// </summary>
        public decimal amount { get; set; }
        /// <summary>
        /// 折扣后金额
        /// </summary>
        public string vch_realamount { get; set; }
        /// <summary>
        /// 折扣后金额
        /// </summary>
        public decimal realamount { get; set; }
        /// <summary>
        /// 折扣
        /// </summary>
        public int vip_discount { get; set; }
        /// <summary>
        /// 优惠方式
        /// </summary>
        public string ch_favourable { get; set; }

        /// <summary>
        /// 时价类型
        /// </summary>
        public string mprice_type { get; set; }

        /// <summary>
        /// 会员姓名
        /// </summary>
        public string vip_name { get; set; }
        /// <summary>
        /// 属性
        /// </summary>
        public string ch_attribute { get; set; }
        /// <summary>
        /// 属性编码
        /// </summary>
        public string ch_projectno { get; set; }
        /// <summary>
        ///  生日 
        /// </summary>
        public DateTime? dt_birthday { get; set; }
        /// <summary>
        /// 生日类型
        /// </summary>
        public string bth_flag { get; set; }
        /// <summary>
        /// 区域会员标志
        /// </summary>
        public string ch_area_flag { get; set; }
        /// <summary>
        /// 计算方式1
        /// </summary>
        public string ch_calc_type { get; set; }
        /// <summary>
        /// 是否有条件2
        /// </summary>
        public string ch_int_calc { get; set; }
        /// <summary>
        /// 条件金额 2
        /// </summary>
        public int int_calc_time { get; set; }
        /// <summary>
        /// 金额3
        /// </summary>
        public decimal num_amount { get; set; }
        /// <summary>
        /// 额度 3
        /// </summary>
        public int int_calc { get; set; }
        /// <summary>
        /// 特殊折扣标志
        /// </summary>
        public string ch_spec_calc { get; set; }
        /// <summary>
        /// 有效期
        /// </summary>
        public DateTime? dt_limit { get; set; }
        /// <summary>
        /// 会员性别
        /// </summary>
        public int vch_sex { get; set; }
        /// <summary>
        /// 微信卡号
        /// </summary>
        public string vch_openid { get; set; }
        /// <summary>
        /// Flag stored as text; the values it takes are not defined here.
        /// </summary>
        public string isgzmember { get; set; }

        /// <summary>
        /// Allowance amount for the member, kept as decimal.
        /// </summary>
        public decimal allowanceamount { get; set; }
    }
}
