using System.Collections.Generic;

namespace EVMETOR.FOOD.Base.Model
{
    /// <summary>
    /// 科智退款服务参数
    /// </summary>
    public class SaleReturnKeZhiParam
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
        /// 会员ID
        /// </summary>
        public string memberId { get; set; }

        /// <summary>
        /// 退货订单ID对应原POS销售流水号
        /// </summary>
        public string paySeq { get; set; }

        /// <summary>
        /// 科智支付订单ID（对app，LAB唯一销售流水号）
        /// </summary>
        public string kzPaySeq { get; set; }
 
        /// <summary>
        /// 退款总金额
        /// </summary>
        public double repealFee { get; set; }

        /// <summary>
        /// 参数明细,JSON格式，
        /// {numr:2,
        ///goods:[{"goodsId":"afs88888",
        ///"goodsName":"660006script8",
        ///"num":1,
        ///"gPrice":100,}, { "goodsId":"afs88888","goodsName":"660006script9","num":1,"gPrice":200}]}
        /// </summary>
        public IList<Goods> goodsList { get; set; }

    }
}
