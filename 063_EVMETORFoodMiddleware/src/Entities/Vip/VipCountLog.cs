using EVMETOR.Core.Data;
using System;


namespace EVMETOR.Food.Middleware.Entities.Vip
{
    /// <summary>
    /// One dish-count log row; for member consumption Type is 9, Payno holds the receipt id and
    /// Mcount the counted dishes.
    /// </summary>
    [Serializable]
    public class VipCountLog : BaseEntity
    {
        /// <summary>
        /// 流水号
        /// </summary>
        public virtual int Flowid { get; set; }
        /// <summary>
        /// 会员编号
        /// </summary>
        public virtual string Memberno { get; set; }
        /// <summary>
        /// 操作类型 9=会员消费
        /// </summary>
        public virtual string Type { get; set; }
        /// <summary>
        /// 付款编号 会员消费该属性存放小票Id
        /// </summary>
        public virtual string Payno { get; set; }
        /// <summary>
        /// 记菜计数余额 存储消费菜品记菜数
        /// </summary>
        public virtual decimal Mcount { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Memo { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public virtual string Operid { get; set; }

        /// <summary>
        /// 操作日期
        /// </summary>
        public virtual DateTime Operdate { get; set; }

        /// <summary>
        /// 门店编码
        /// </summary>
        public virtual string Branchno { get; set; }

        /// <summary>
        /// 会员卡号
        /// </summary>
        public virtual string Cardno { get; set; }

        /// <summary>
        /// 小票实收金额
        /// </summary>
        public virtual decimal Amt { get; set; }
    }
}
