/*
 * Holds one line of an order as a flat set of properties. The order number, customer, phone and
 * address fields sit on each line alongside the item code, spec, name, unit, price and quantity,
 * plus store fields. Per its comment, doflag separates normal lines (0) from returned orders (-1).
 * The class has no behavior and only carries values between other code.
 */
using System;

namespace EVMETOR.FOOD.Client.Pos
{
    public class WxOrder
    {
        public string orderno { get; set; }              //订单号
        public string orderman { get; set; }             //订单用户
        public string ordertel { get; set; }             //订单电话
        public string dishno { get; set; }               //商品编号
        public string dishspec { get; set; }             //商品规格
        /// <summary>
        /// Price and quantity are both decimal, so fractional quantities and prices are kept
        /// without rounding.
        /// </summary>
        public decimal dishprice { get; set; }           //商品价格
        public int doflag { get; set; }                  //标识 0：正常，-1：退单
        public DateTime operdate { get; set; }           //操作日期时间
        public string openid { get; set; }               //用户ＯＰＥＮＩＤ
        public int flowid { get; set; }                  //联机流水加１
        public decimal ordernum { get; set; }            //数量
        public string branch_no { get; set; }            //分公司编号
        public string shopid { get; set; }               //小程序门店编码
        public string branch_name { get; set; }          //门店名称
        public string dish_name { get; set; }            //商品名称
        public string address { get; set; }              //地址
        public string dish_unit { get; set; }            //计量单位
        public string type_name { get; set; }            //大类名称
        public string provice { get; set; }              //省
        public string city { get; set; }                 //市
        public string county { get; set; }               //区
    }
}
