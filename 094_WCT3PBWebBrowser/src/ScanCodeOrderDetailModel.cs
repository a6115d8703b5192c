using System;
using System.Collections.Generic;
using EVMETOR.Utility;

namespace WCT3.PBWebBrowser
{
    /// <summary>
    /// 扫码点餐加菜明细 Model
    /// </summary>
    [Serializable]
    public class ScanCodeOrderDetailModel
    {
        /// <summary>
        /// 列标识
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// 单据号
        /// </summary>
        public string billno { get; set; }
        /// <summary>
        /// 分菜
        /// </summary>
        public decimal? add_suit { get; set; }
        /// <summary>
        /// 店铺号码
        /// </summary>
        public string branch_no { get; set; }
        /// <summary>
        /// 是否套菜
        /// </summary>
        public string suitflag { get; set; }
        /// <summary>
        /// 菜名
        /// </summary>
        public string item_name { get; set; }
        /// <summary>
        /// 规格
        /// </summary>
        public string item_spec { get; set; }
        /// <summary>
        /// 单位
        /// </summary>
        public string item_unit { get; set; }
        /// <summary>
        /// 菜品标识
        /// </summary>
        public string itemid { get; set; }
        /// <summary>
        /// 菜品代码
        /// </summary>
        public string itemno { get; set; }
        public string openid { get; set; }
        /// <summary>
        /// 日期
        /// </summary>
        public DateTime? operdate { get; set; }
        public string orderno { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public decimal? ordernum { get; set; }
        /// <summary>
        /// 销售价
        /// </summary>
        public decimal? saleprice { get; set; }
        /// <summary>
        /// 原售价
        /// </summary>
        public decimal? saleprice_org { get; set; }
        /// <summary>
        /// 店铺标识
        /// </summary>
        public string shopid { get; set; }
        /// <summary>
        ///  1 推荐菜 | 2礼品 | 3特价菜
        /// </summary>
        public string special { get; set; }
        /// <summary>
        /// 套菜号
        /// </summary>
        public string suitno { get; set; }
        /// <summary>
        /// 主菜|子菜
        /// </summary>
        public string type { get; set; }
        /// <summary>
        /// 菜品备注
        /// </summary>
        public string vch_dish_memo { get; set; }
        /// <summary>
        /// 点单人数
        /// </summary>
        public Int32 person { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string billmemo { get; set; }
        /// <summary>
        /// 消息提醒
        /// </summary>
        public string message { get; set; }

        /// <summary>
        /// 0:普菜/1:套菜
        /// </summary>
        public string half { get; set; }
        /// <summary>
        /// Json格式的做法信息
        /// </summary>
        public string behaviors { get; set; }
        /// <summary>
        /// 是否下厨成功
        /// </summary>
        public string issuccess { get; set; }
        /// <summary>
        /// 做法加价金额
        /// </summary>
        public decimal? mprice { get; set; }

        /// <summary>
        /// 打折状态(0-未打折，1-已打折, 2-差价（打折差价菜）)
        /// </summary>
        public int int_discount { get; set; }

        /// <summary>
        /// 赠送标记
        /// </summary>
        public string ch_type{ get; set; }

        /// <summary>
        /// 点单金额
        /// </summary>
        public decimal num_amt { get; set; }
        /// <summary>
        /// 做法
        /// </summary>
        public string behaviorsShow
        {
            // Computed on every read: the JSON in behaviors is deserialized again each time, and
            // nothing is cached on the model.
            get
            {
                string btName = string.Empty;
                // Null or empty behaviors yields an empty string without calling the deserializer.
                if (!string.IsNullOrEmpty(this.behaviors))
                {
                    List<Behaviors> temp = JsonDataContractJsonSerializer.Instance.DeserializeObject<List<Behaviors>>(this.behaviors);
                    // A null result or an empty list also falls through to the empty string, so a
                    // "[]" payload shows nothing.
                    if (temp != null && temp.Count > 0)
                    {
                        foreach (Behaviors item in temp)
                        {
                            // A null price compares as false here, so options with no price or a
                            // zero or negative price are shown by name only and never show a
                            // charge.
                            if (item.price > 0)
                            {
                                // Entries are concatenated with no separator; each option is its
                                // own bracket group. For an option "Spicy" priced 2 with count 3,
                                // this step and the two below give "(Spicy:￥2x3)".
                                btName = btName + "(" + item.name + ":￥" + item.price.ToString();
                                // A count of 1 or less (including 0) omits the multiplier, so a
                                // single paid option reads "(Spicy:￥2)".
                                if (item.count > 1)
                                {
                                    btName = btName + "x" + item.count.ToString();
                                }
                                btName = btName + ")";
                            }
                            else
                            {
                                // Free options keep the same bracket form, so a mixed list reads
                                // like "(Spicy:￥2)(No onion)".
                                btName = btName + "(" + item.name + ")";
                            }
                        }
                    }
                }

                return btName;
            }
        }
    }

       /// <summary>
    /// 做法
    /// </summary>
    [Serializable]
    public class Behaviors
    {
        public string id { get; set; }
        public string name { get; set; }
        /// <summary>
        /// Only read for display when price is above zero, and only shown when greater than 1.
        /// </summary>
        public int count { get; set; }
        /// <summary>
        /// Nullable so a missing price in the JSON deserializes cleanly; behaviorsShow treats null
        /// like zero.
        /// </summary>
        public decimal? price { get; set; }
        /// <summary>
        /// 是/否
        /// </summary>
        public string qtyflag { get; set; }
        /// <summary>
        /// 是否选中
        /// </summary>
        public bool? choosed { get; set; }
        /// <summary>
        /// 是否多选
        /// </summary>
        public bool? multiflag { get; set; }
    }
}
