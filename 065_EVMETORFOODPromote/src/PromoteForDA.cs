/*
 * Applies one plan's price rate to every qualifying sale line in a single pass. A line is skipped
 * if its sell_way is "C", if it is a sale gift, if it is already below source price while the
 * global special-price setting excludes such lines, or if its promote_flag is "N". When range_flag
 * is not "A", the line's brand, class or item code must also start with Buy_Item, compared
 * case-insensitively. Each line that survives gets its new price written back through
 * PromotionHelper.SetResultToSaleflow.
 */
using System;
using System.Collections.Generic;

namespace EVMETOR.FOOD.Promote
{
    public class PromoteForDA
    {
        public bool ExecResultDA(List<EVMETOR.FOOD.Base.t_rm_saleflow> listSaleFlow, EVMETOR.FOOD.Base.t_rm_plan_master master)
        {
            decimal specPrice = 0; //特价 

            foreach (EVMETOR.FOOD.Base.t_rm_saleflow saleFlow in listSaleFlow)
            {
                //禁用 和 特价 直接不参加活动
                if (saleFlow.sell_way == "C" || saleFlow.is_sale_gift)
                    continue;

                //如果为TRUE，则是所有商品都能享受特价优惠；如果为FALSE，则特价商品原价购买且不记入满额
                if (EVMETOR.FOOD.Promote.GPromote.IsSpePriceJoinFull == false && saleFlow.sale_price < saleFlow.source_price)
                    continue;

                //此记录被加载为不促销的
                if (saleFlow.promote_flag.Equals("N"))
                    continue;

                //非ALL时，判断商品是否为活动商品
                if (master.range_flag != "A")
                {
                    if (master.range_flag == "B")
                    {
                        if (!saleFlow.item_brand.ToUpper().StartsWith(master.Buy_Item.ToUpper()))
                            continue;
                    }
                    else if (master.range_flag == "C")
                    {
                        if (!saleFlow.item_clsno.ToUpper().StartsWith(master.Buy_Item.ToUpper()))
                            continue;
                    }
                    else if (master.range_flag == "I")
                    {
                        if (!saleFlow.item_no.ToUpper().StartsWith(master.Buy_Item.ToUpper()))
                            continue;
                    }
                }

                // Result_Price works as a multiplier on the current price, e.g. a sale_price of 20
                // with Result_Price 0.8 gives 16.
                specPrice = saleFlow.sale_price * master.Result_Price;

                PromotionHelper.SetResultToSaleflow(saleFlow, specPrice, master.plan_no);
            }

            // Returns true whether or not any line qualified.
            return true;
        }
    }

}
