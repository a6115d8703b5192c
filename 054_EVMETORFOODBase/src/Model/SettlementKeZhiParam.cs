using System;
using System.Collections.Generic;

namespace EVMETOR.FOOD.Base.Model
{
    /// <summary>
    /// 支付结算参数
    /// </summary>
    [Serializable]
    public class SettlementKeZhiParam
    {

        /// <summary>
        /// 商家ID
        /// </summary>
        public string merchantId { get; set; }

        /// <summary>
        /// 商户店铺ID
        /// </summary>
        public string shopId { get; set; }

        /// <summary>
        /// 终端号
        /// </summary>
        public string terminalNo { get; set; }

        /// <summary>
        /// 科智查询密钥
        /// </summary>
        public string keyt { get; set; }

        /// <summary>
        /// 支付秘钥
        /// </summary>
        public string payKey { get; set; }

        /// <summary>
        /// 会员ID
        /// </summary>
        public string memberId { get; set; }

        /// <summary>
        /// 确认支付订单ID
        /// </summary>
        public string paySeq { get; set; }

        /// <summary>
        /// 科智订单号（对app，LAB唯一销售流水号）
        /// </summary>
        public string kzPaySeq { get; set; }

        /// <summary>
        /// 订单折后总金额
        /// </summary>
        public double tPrice { get; set; }

        /// <summary>
        /// 科智与商户结算金额
        /// </summary>
        public double kPrice { get; set; }

        /// <summary>
        /// 是否记积分, 0记积分, 1不记积分
        /// </summary>
        public string operFlg { get; set; }

        /// <summary>
        /// 商品明细，JSON格式，
        /// {numr:2,
        ///goods:[{"goodsId":"afs88888",
        ///"goodsName":"660006script8",
        ///"num":1,
        ///"gPrice":100,}, { "goodsId":"afs88888","goodsName":"660006script9","num":1,"gPrice":200}]}
        /// </summary>
        public IList<Goods> goodsList { get; set; }

    }
}
