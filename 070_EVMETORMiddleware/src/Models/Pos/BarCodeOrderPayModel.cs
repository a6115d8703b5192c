using EVMETOR.Core;
using System.ComponentModel.DataAnnotations;

namespace EVMETOR.Middleware.Models.Pos
{
    /// <summary>
    /// 扫码点餐支付Model
    /// </summary>
    public class BarCodeOrderPayModel : BaseViewModel
    {
        /// <summary>
        /// 门店编码
        /// </summary>
        public string ch_branchno { get; set; }

        /// <summary>
        /// 单据号
        /// </summary>
        public string ch_billno { get; set; }

        /// <summary>
        /// 餐桌编码
        /// </summary>
        public string ch_tableno { get; set; }

        /// <summary>
        /// 行号
        /// </summary>
        public int int_id { get; set; }

        /// <summary>
        /// 菜品编码
        /// </summary>
        public string ch_dishno { get; set; }

        /// <summary>
        /// 菜品名
        /// </summary>
        public string ch_dishname { get; set; }

        /// <summary>
        /// 规格
        /// </summary>
        public string vch_spec { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public decimal num_num { get; set; }

        /// <summary>
        /// 原始单价(菜品的单价)
        /// </summary>
        public decimal num_price { get; set; }

        /// <summary>
        /// 现价(打折后的单价)
        /// </summary>
        public decimal num_price_add { get; set; }

        /// <summary>
        /// 整单折扣
        /// </summary>
        public int int_discount { get; set; }

        /// <summary>
        /// 合计金额
        /// </summary>
        public decimal num_amt { get; set; }

        /// <summary>
        /// 订单单号
        /// </summary>
        public string orderno { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string dishmemo { get; set; }

        /// <summary>
        /// 支付标志
        /// </summary>
        public string ch_payflag { get; set; }

        /// <summary>
        /// 提示消息
        /// </summary>
        public string message { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public string ch_state { get; set; }

        /// <summary>
        /// 账单人数
        /// </summary>
        public int int_person { get; set; }

        /// <summary>
        /// 账单备注
        /// </summary>
        public string vch_billmemo { get; set; }
    }
}
