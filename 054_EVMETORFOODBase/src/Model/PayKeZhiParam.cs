using System;
using System.Collections.Generic;

namespace EVMETOR.FOOD.Base.Model
{
    /// <summary>
    /// 科智支付参数
    /// </summary>
    [Serializable]
    public class PayKeZhiParam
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
        /// 订单折后总金额
        /// </summary>
        public double tPrice { get; set; }

        /// <summary>
        /// 商户方 支付消费金额
        /// </summary>
        public double payFee { get; set; }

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

    /// <summary>
    /// 商品信息
    /// </summary>
    [Serializable]
    public class Goods
    {
        /// <summary>
        /// 商品编号
        /// </summary>
        public string goodsId { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string goodsName { get; set; }

        /// <summary>
        /// 商品数量
        /// </summary>
        public double num { get; set; }

        /// <summary>
        /// 商品价格
        /// </summary>
        public double gPrice { get; set; }

        /// <summary>
        /// 商品品牌
        /// </summary>
        public string brandId { get; set; }

        /// <summary>
        /// 商品条码
        /// </summary>
        public string classsId { get; set; }
    }
}
