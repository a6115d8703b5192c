using System;

namespace EVMETOR.Food.Middleware.Entities.Vip
{
    #region using

    using EVMETOR.Core.Data;
    using EVMETOR.Core.Data.Mapping;

    #endregion

    /// <summary>
    /// 会员微信短信主表
    /// </summary>
    [Serializable]
    public class MemberWxMsg : BaseEntity
    {
        /// <summary>
        /// 微信短信平台流水
        /// </summary>
        public virtual decimal Flowid { get; set; }

        /// <summary>
        /// 微信公众号标示
        /// </summary>
        public virtual decimal Id { get; set; }

        /// <summary>
        /// 短信类型,wx微信；tel手机
        /// </summary>
        public virtual string Messtype { get; set; }

        /// <summary>
        /// 操作类型
        /// </summary>
        public virtual string Sendflag { get; set; }

        /// <summary>
        /// 操作日期
        /// </summary>
        public virtual DateTime Operdate { get; set; }

        /// <summary>
        /// 门店编码
        /// </summary>
        public virtual string Branchno { get; set; }

        /// <summary>
        /// 卡号
        /// </summary>
        public virtual string Cardid { get; set; }

        /// <summary>
        /// 卡种
        /// </summary>
        public virtual string Cardtype { get; set; }

        /// <summary>
        /// 转入卡种
        /// </summary>
        public virtual string ToCardtype { get; set; }

        /// <summary>
        /// 金额体系标识
        /// </summary>
        public virtual string Fathercard { get; set; }

        /// <summary>
        /// 授赠余额
        /// </summary>
        public virtual decimal? GivAccnum { get; set; }

        /// <summary>
        /// 操作类型
        /// </summary>
        public virtual string Opertype { get; set; }

        /// <summary>
        /// 发生金额
        /// </summary>
        public virtual decimal? Changeamt { get; set; }

        /// <summary>
        /// 实充金额
        /// </summary>
        public virtual decimal? Savelistamt { get; set; }

        /// <summary>
        /// 现金流水号
        /// </summary>
        public virtual string Flowno { get; set; }

        /// <summary>
        /// 子卡号
        /// </summary>
        public virtual string Itemno { get; set; }

        /// <summary>
        /// 余额
        /// </summary>
        public virtual decimal? Accnum { get; set; }

        /// <summary>
        /// 受信余额
        /// </summary>
        public virtual decimal? Flowamt { get; set; }

        /// <summary>
        /// 生成年月日
        /// </summary>
        public virtual string Sendyear { get; set; }

        /// <summary>
        /// 生成历史日期
        /// </summary>
        public virtual string Senddate { get; set; }

        /// <summary>
        /// 消费地点
        /// </summary>
        public virtual string Cardlittle { get; set; }

        /// <summary>
        /// 消费金额
        /// </summary>
        public virtual string Vchamount { get; set; }

        /// <summary>
        /// 剩余积分
        /// </summary>
        public virtual decimal? NumPointremain { get; set; }

        /// <summary>
        /// 短信内容
        /// </summary>
        public virtual string Mess { get; set; }

        /// <summary>
        /// 生成发送时间
        /// </summary>
        public virtual DateTime? Send { get; set; }
    }
}
