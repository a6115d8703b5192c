using System;

namespace JalviNo.Dinner.MobileShop.NetworkMiddleware.Model
{
    /// <summary>
    /// 会员模型
    /// </summary>
    public class MemberInfo
    {
        /// <summary>
        /// A new member starts at discount 100, meaning no discount, and PCode "0".
        /// </summary>
        public MemberInfo()
        {
            this.vip_discount = 100;
            this.PCode = "0";
        }

        /// <summary>
        /// 记录进行更改最新的时间
        /// </summary>
        public DateTime update_time { get; set; }

        /// <summary>
        /// 基础资料id，废弃字段，用作哨兵旧版swing适用
        /// </summary>
        public int int_basedata { get; set; }

        /// <summary>
        /// 会员类型
        /// </summary>
        public string typeno { get; set; }

        /// <summary>
        /// 会员类型名称
        /// </summary>
        public string typename { get; set; }

        /// <summary>
        /// 会员卡种型名称
        /// </summary>
        public string memberCard { get; set; }

        /// <summary>
        /// 会员编码
        /// </summary>
        public string memberNo { get; set; }

        /// <summary>
        /// 会员卡片码
        /// </summary>
        public string vch_cardnumber { get; set; }

        /// <summary>
        /// 积分
        /// </summary>
        public decimal point { get; set; }

        /// <summary>
        /// 余额
        /// </summary>
        public string money { get; set; }

        /// <summary>
        /// 优惠券数量 
        /// </summary>
        public int ticketCount { get; set; }

        /// <summary>
        /// 使用价值 
        /// </summary>
        public decimal amount { get; set; }

        /// <summary>
        /// 实际销费 
        /// </summary>
        public string vch_realamount{ get; set; }

        /// <summary>
        /// Numeric form of the real amount; vch_realamount holds the same figure as text.
        /// </summary>
        public decimal realamount{ get; set; }

        /// <summary>
        /// 折扣
        /// </summary>
        public int vip_discount{ get; set; }

        /// <summary>
        /// 优惠类型
        /// </summary>
        public string ch_favourable{ get; set; }

        /// <summary>
        /// 会员价方案
        /// </summary>
        public string mprice_type { get; set; }

        /// <summary>
        /// 会员姓名
        /// </summary>
        public string vip_name { get; set; }

        /// <summary>
        /// 会员属性
        /// </summary>
        public string ch_attribute { get; set; }

        /// <summary>
        /// 唯一指定折扣方案
        /// </summary>
        public string ch_projectno { get; set; }

        /// <summary>
        /// 生日
        /// </summary>
        public DateTime? dt_birthday { get; set; }

        /// <summary>
        /// 生日提示标志:Y表示此会员是今生日，N表示不是当天生日
        /// </summary>
        public string bth_flag { get; set; }

        /// <summary>
        ///会员销售方案限制条件标记 B：指定商品，C：商品类型，L：商品系列，T：商品类别，W：所有商品，R：履行后返点，Q：头像返回JSON字符串
        /// </summary>
        public string ch_area_flag { get; set; }

        /// <summary>
        /// 计算类型 G-返回,S-计算,K-返回和赠送
        /// </summary>
        public string ch_calc_type { get; set; }

        /// <summary>
        /// 计算标志 M-金额,重复购买商品计算标志为金额；C-次数,重复购买商品计算标志为消费次数；N-不累加
        /// </summary>
        public string ch_int_calc { get; set; }

        /// <summary>
        /// 当前的消费次数
        /// </summary>
        public int int_calc_time { get; set; }

        /// <summary>
        /// 当前的消费的金额
        /// </summary>
        public decimal num_amount { get; set; }

        /// <summary>
        /// 满足次数
        /// </summary>
        public int int_calc { get; set; }

        /// <summary>
        /// 返回或赠送的菜品,商品系列/预制商品
        /// </summary>
        public string ch_spec_calc { get; set; }

        /// <summary>
        /// 有效期
        /// </summary>
        public DateTime? dt_limit { get; set; }

        /// <summary>
        /// 性别,0位性别是女,1位性别是男
        /// </summary>
        public int vch_sex { get; set; }

        /// <summary>
        /// 微信openID
        /// </summary>
        public string vch_openid { get; set; }

        /// <summary>
        /// 是否为公众号会员
        /// </summary>
        public string isgzmember { get; set; }

        /// <summary>
        /// 邮箱
        /// </summary>
        public string email { get; set; }

        /// <summary>
        /// 喜好
        /// </summary>
        public string vch_liking { get; set; }

        /// <summary>
        /// 身份证号
        /// </summary>
        public string vch_id { get; set; }

        /// <summary>
        /// 地址
        /// </summary>
        public string vch_address { get; set; }

        /// <summary>
        /// 电话
        /// </summary>
        public string vch_tel { get; set; }

        /// <summary>
        /// 会员状态码(正常,退出,冻结)
        /// </summary>
        public string ch_state { get; set; }

        /// <summary>
        /// 判断是否为临时会员:0：正式会员；-1:临时会员
        /// </summary>
        public string IsTempMember { get; set; }

        /// <summary>
        /// 积分比例
        /// </summary>
        public string ch_point_change { get; set; }

        /// <summary>
        /// 积分比例兑换点数
        /// </summary>
        public string ch_change_num { get; set; }

        /// <summary>
        /// 转数 
        /// </summary>
        public string PCode { get; set; }

        /// <summary>
        /// 折扣 
        /// </summary>
        public string mwmprice_type { get; set; }

        /// <summary>
        /// 会员密码
        /// </summary>
        public string password { get; set; }

        /// <summary>
        /// 加一折扣
        /// </summary>
        public string plus_projectno { get; set; }

        /// <summary>
        /// 加二折扣
        /// </summary>
        public string plus_fav_type2 { get; set; }

        /// <summary>
        /// 加二折扣
        /// </summary>
        public string plus_projectno2 { get; set; }

        /// <summary>
        /// 加三折扣
        /// </summary>
        public string plus_projectno3 { get; set; }
        
        /// <summary>
        /// 积分规格
        /// </summary>
        public string pointRule { get; set; }
        
        /// <summary>
        /// 会员加状态 
        /// </summary>
        public string plus_state { get; set; }

        /// <summary>
        /// 会员加ID 
        /// </summary>
        public string plus_id { get; set; }

        /// <summary>
        /// 会员加名称 
        /// </summary>
        public string plus_name { get; set; }

        /// <summary>
        /// 会员加有效期
        /// </summary>
        public string plus_expiredate { get; set; }

        /// <summary>
        /// 折扣类型
        /// </summary>
        public string plus_fav_type { get; set; }

        /// <summary>
        /// 折扣
        /// </summary>
        public string plus_fav { get; set; }

        /// <summary>
        /// 折扣
        /// </summary>
        public string plus_discount { get; set; }

        /// <summary>
        /// 加会员成功提示
        /// </summary>
        public string plus_notice { get; set; }

    }
}
