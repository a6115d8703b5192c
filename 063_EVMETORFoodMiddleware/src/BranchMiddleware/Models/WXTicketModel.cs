namespace EVMETOR.Food.Middleware.BranchMiddleware.Models
{
    /// <summary>
    /// 微信会员卡接口数据上传优惠券使用
    /// </summary>
    public class WXTicketModel
    {
        /// <summary>
        /// 门店ID
        /// </summary>
        public virtual string shopid { get; set; }
        /// <summary>
        /// 公司ID
        /// </summary>
        public virtual string branchno { get; set; }
        /// <summary>
        /// 最低消费 满 xx元(*实际满减金额(小单位:分))
        /// </summary>
        public virtual decimal fullmoney { get; set; }
        /// <summary>
        ///  优惠金额 减 yy元 (*实际优惠金额(小单位:分))
        /// </summary>
        public virtual decimal discountmoney { get; set; }
        /// <summary>
        /// 优惠生效开始时间
        /// </summary>
        public virtual string starttime { get; set; }
        /// <summary>
        /// 优惠过期时间
        /// </summary>
        public virtual string endtime { get; set; }
        /// <summary>
        /// 优惠操作日期
        /// </summary>
        public virtual string operdate { get; set; }
        /// <summary>
        /// 代金券为 V 、折扣券为 D
        /// </summary>
        public virtual string type { get; set; }
        /// <summary>
        /// 代金券是否有效为 Y 、无效为 N，
        /// </summary>
        public virtual string useflag { get; set; }
        /// <summary>
        /// 微信用户openid
        /// </summary>
        public virtual string openid { get; set; }
        /// <summary>
        /// 优惠使用日期
        /// </summary>
        public virtual string usedate { get; set; }
        /// <summary>
        /// 优惠劵使用单号
        /// </summary>
        public virtual string useorderno { get; set; }
        /// <summary>
        /// Voucher id and name have no conversion here; they are sent as given.
        /// </summary>
        public virtual string voucherid { get; set; }
        public virtual string vouchername { get; set; }
        /// <summary>
        /// 会员号码
        /// </summary>
        public virtual string phoneno { get; set; }
        /// <summary>
        /// 会员姓名
        /// </summary>
        public virtual string vipname { get; set; }
        /// <summary>
        /// 获取优惠劵的单号
        /// </summary>
        public virtual string getorderno { get; set; }
        /// <summary>
        /// 菜品类型，DishClass.ToString()
        /// </summary>
        public virtual string itemtypes { get; set; }
        /// <summary>
        /// 菜品类型
        /// </summary>
        public virtual string itemtypenames { get; set; }
        /// <summary>
        ///邀请人分享的微信OpenId，新增
        /// </summary>
        public virtual string invited_openid { get; set; }
        /// <summary>
        /// 附加单号
        /// </summary>
        public virtual string useorIdderno { get; set; }
    }

}
