/*
 * Applies time-window special-price promotions to the lines of a sale. ExecForPU walks every line
 * in the sale list and collects two groups of offers that are active now. The first group is
 * category offers of type "6", which GetSpcPrice matches by prefix on the line's category code.
 * The second group is brand offers of type "5", matched on the line's brand. In each group it
 * keeps the lowest discount the customer qualifies for, prices the line's source price with both
 * picks, and writes the chosen result back through PromotionHelper.SetResultToSaleflow. No state
 * is kept between calls, and the sale lines passed in are changed in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.POS.Bll.Promote
{
    /// <summary>
    /// 时价促销
    /// </summary>
    public class PromoteForPU
    {
        /// <summary>
        /// Returns the active type "6" offers whose item_no is the line's category code or a
        /// leading part of it. It returns null rather than an empty list when the input is empty or
        /// nothing matches, so callers must check for null.
        /// </summary>
        public List<t_rm_spec_price> GetSpcPrice(List<t_rm_spec_price> listSpecPrice,t_rm_saleflow curSaleFlow)
        {
            if (listSpecPrice == null || listSpecPrice.Count<=0)
            {
                return null;
            }
            List<t_rm_spec_price> listSpc = new List<t_rm_spec_price>();
            t_rm_spec_price objSpc = new t_rm_spec_price();
            // The current time is cut down to a short time string and parsed back, which gives
            // today's date with hours and minutes but no seconds, so the offer windows are
            // compared to the minute.
            DateTime dtNow = Convert.ToDateTime(System.DateTime.Now.ToShortTimeString());
            // Both differences must be zero or more, so an offer is live only when start_date <=
            // now <= end_date, with both ends included.
            listSpecPrice =
                (from temp in listSpecPrice
                 where
                 (temp.special_type == "6")
                 && ((dtNow - temp.start_date).TotalDays >= 0)
                 && ((temp.end_date - dtNow).TotalDays >= 0)
                 select temp
                ).ToList();
            if (listSpecPrice == null || listSpecPrice.Count <= 0)
            {
                return null;
            }
            // Offers whose code is longer than the line's category code are never added, because
            // the outer length test skips them.
            foreach (var item in listSpecPrice)
            {
                if (item.item_no.TryStr().Length <= curSaleFlow.item_clsno.TryStr().Length)
                {
                    // When the lengths are equal, only an exact match counts; for example, offer
                    // "0103" matches only a line whose category code is "0103".
                    if (item.item_no.TryStr().Length == curSaleFlow.item_clsno.TryStr().Length)
                    {
                        if (item.item_no != curSaleFlow.item_clsno)
                        {
                            continue;
                        }
                        listSpc.Add(item);
                    }
                    // A shorter code must be a prefix of the category code. For example, offer
                    // "01" against line code "0103" compares "01" with Substring(0,2) = "01" and
                    // is added. Because this test needs a strictly shorter code, a line already
                    // added by the equal-length branch is not added twice.
                    if (item.item_no.TryStr().Length < curSaleFlow.item_clsno.TryStr().Length
                        && item.item_no.TryStr() == curSaleFlow.item_clsno.TryStr().Substring(0, item.item_no.TryStr().Length))
                    {
                        listSpc.Add(item);
                    }
                }
            }
            if (listSpc.Count <= 0)
            {
                return null;
            }
            return listSpc;
        }
        /// <summary>
        /// 时价促销
        /// </summary>
        /// <param name="listSaleFlow">销售数据集合</param>
        /// <param name="listSpecPrice">特租价</param>
        /// <param name="curSaleFlow">当前销售数据</param>
        /// <returns></returns>
        public bool ExecForPU(List<t_rm_saleflow> listSaleFlow, List<t_rm_spec_price> listSpecPrice, t_rm_saleflow curSaleFlow, t_rm_vip_info vipInfo)
        {
            // The promote_flag of curSaleFlow is the only thing this method reads from it; the
            // loop below reprices every line of listSaleFlow, including lines other than this one.
            if (curSaleFlow.promote_flag.Equals("N"))
            {
                return false;
            }
            DateTime dtNow = Convert.ToDateTime(System.DateTime.Now.ToShortTimeString());
            foreach (var item in listSaleFlow)
            {

                // Category offers come back filtered and already checked for their time window, or
                // as null, which the loop at 97 treats as an empty list.
                List<t_rm_spec_price> drSpc = GetSpcPrice(listSpecPrice, item);
                // Brand offers are matched here rather than in GetSpcPrice. They need an exact
                // match of item_no to the line's item_brand, type "5", an active window and a
                // cls_flag of "0".
                List<t_rm_spec_price> drBrand = listSpecPrice.FindAll(
                       delegate(t_rm_spec_price temp)
                       {
                           return temp.item_no == item.item_brand
                               && temp.special_type == "5"
                               && ((dtNow - temp.start_date).TotalDays >= 0)
                               && ((temp.end_date - dtNow).TotalDays >= 0)
                               && temp.cls_flag.Equals("0");
                       });
                // A line with neither kind of offer is left untouched.
                if (((drSpc != null && drSpc.Count != 0)) || ((drBrand != null && drBrand.Count != 0)))
                {
                    bool bIsSpcMember = true;
                    bool bIsBrandMember = true;
                    //最终折扣
                    t_rm_spec_price objSpecPrice = null;
                    t_rm_spec_price objBrandPrice = null;
                    // The customer filter below picks, among qualifying offers, the one with the
                    // smallest discount value. When two offers have equal discounts, the first one
                    // seen is kept, because the replace test is a strict greater-than.
                    foreach (var categoryOffer in drSpc ?? new List<t_rm_spec_price>())
                    {
                        // An empty vip_type means the offer applies to any customer, which is
                        // handled by the else branch at 146.
                        if (!categoryOffer.vip_type.Equals(string.Empty))
                        {
                            // A vip_type of "N" applies only to customers with no VIP record or a
                            // blank card_id after trimming.
                            if (categoryOffer.vip_type == "N")
                            {
                                if ((vipInfo == null) || vipInfo.card_id.Trim().Length <= 0)
                                {
                                    if (objSpecPrice == null)
                                    {
                                        objSpecPrice = categoryOffer;
                                    }
                                    else if (objSpecPrice.discount > categoryOffer.discount)
                                    {
                                        objSpecPrice = categoryOffer;
                                    }
                                }
                            }
                            else if (categoryOffer.vip_type == "Y")
                            {
                                // A vip_type of "Y" applies to any customer whose card_id is not
                                // blank.
                                if (vipInfo != null && !string.IsNullOrEmpty(vipInfo.card_id.Trim()))
                                {
                                    if (objSpecPrice == null)
                                    {
                                        objSpecPrice = categoryOffer;
                                    }
                                    else if (objSpecPrice.discount > categoryOffer.discount)
                                    {
                                        objSpecPrice = categoryOffer;
                                    }
                                }
                            }
                            else
                            {
                                // Any other vip_type value is treated as a card type and must
                                // equal the customer's card_type exactly.
                                if ( vipInfo !=null && vipInfo.card_type == categoryOffer.vip_type)
                                {
                                    if (objSpecPrice == null)
                                    {
                                        objSpecPrice = categoryOffer;
                                    }
                                    else if (objSpecPrice.discount > categoryOffer.discount)
                                    {
                                        objSpecPrice = categoryOffer;
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (objSpecPrice == null)
                            {
                                objSpecPrice = categoryOffer;
                            }
                            else if (objSpecPrice.discount > categoryOffer.discount)
                            {
                                objSpecPrice = categoryOffer;
                            }
                        }
                    }
                    // The brand offers go through the same customer rules and lowest-discount
                    // choice as the category offers, kept separately in objBrandPrice.
                    foreach (var brandOffer in drBrand)
                    {
                        if (!brandOffer.vip_type.Equals(string.Empty))
                        {
                            if (brandOffer.vip_type == "N")
                            {
                                if ((vipInfo == null) || vipInfo.card_id.Trim().Length <= 0)
                                {
                                    if (objBrandPrice == null)
                                    {
                                        objBrandPrice = brandOffer;
                                    }
                                    else if (objBrandPrice.discount > brandOffer.discount)
                                    {
                                        objBrandPrice = brandOffer;
                                    }
                                }
                            }
                            else if (brandOffer.vip_type == "Y")
                            {
                                if (vipInfo != null && !String.IsNullOrEmpty( vipInfo.card_id.Trim()))
                                {
                                    if (objBrandPrice == null)
                                    {
                                        objBrandPrice = brandOffer;
                                    }
                                    else if (objBrandPrice.discount > brandOffer.discount)
                                    {
                                        objBrandPrice = brandOffer;
                                    }
                                }
                            }
                            else
                            {
                                if (vipInfo != null && vipInfo.card_type == brandOffer.vip_type)
                                {
                                    if (objBrandPrice == null)
                                    {
                                        objBrandPrice = brandOffer;
                                    }
                                    else if (objBrandPrice.discount > brandOffer.discount)
                                    {
                                        objBrandPrice = brandOffer;
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (objBrandPrice == null)
                            {
                                objBrandPrice = brandOffer;
                            }
                            else if (objBrandPrice.discount > brandOffer.discount)
                            {
                                objBrandPrice = brandOffer;
                            }
                        }
                    }
                    if (bIsSpcMember == true || bIsBrandMember == true)
                    {
                        //单店特租促销
                        if (objSpecPrice != null || objBrandPrice != null)
                        {
                            // Both candidate prices start at the line's source price, so a missing
                            // offer leaves its candidate price at that value.
                            decimal decspecPrice = item.source_price;
                            decimal decbrandPrice = item.source_price;
                            // A discount is applied only when it lies in (0, 1]; an offer with a
                            // discount outside that range is still the chosen offer but leaves its
                            // candidate price unchanged.
                            if (objSpecPrice != null)
                            {
                                if (bIsSpcMember == true && (objSpecPrice.discount > 0 && objSpecPrice.discount <= 1))
                                {
                                    decspecPrice *= objSpecPrice.discount;
                                }
                            }
                            if (objBrandPrice != null)
                            {
                                if (bIsBrandMember == true && (objBrandPrice.discount > 0 && objBrandPrice.discount <= 1))
                                {
                                    decbrandPrice *= objBrandPrice.discount;
                                }
                            }
                            // The line is repriced if its current sale_price is at least one of
                            // the two candidate prices. For example, with source 10, sale 9,
                            // category discount 0.8 and no brand offer, the candidates are 8 and
                            // 10. The condition 9 >= 8 holds, so the line is repriced. A line
                            // already at 7 fails both tests and keeps its price.
                            if (!(item.sale_price < decspecPrice) || !(item.sale_price < decbrandPrice))
                            {
                                // The dec_rate is copied from the category offer even when the
                                // brand price is the one that gets written below.
                                if (objSpecPrice != null && objSpecPrice.dec_rate != 0)
                                {
                                    item.dec_rate = objSpecPrice.dec_rate;
                                }
                                //单店特租促销优先
                                if (decspecPrice < decbrandPrice)
                                {
                                    // The category price is written only when it is strictly lower
                                    // than the brand price. On a tie the else branch writes the
                                    // brand price, and if there is no brand offer it passes an
                                    // empty sheet number.
                                    PromotionHelper.SetResultToSaleflow(item, decspecPrice, objSpecPrice == null ? "" : objSpecPrice.sheet_no,"pu");
                                }
                                else
                                {
                                    PromotionHelper.SetResultToSaleflow(item, decbrandPrice, objBrandPrice == null ? "" : objBrandPrice.sheet_no, "pu");
                                }
                            }
                        }
                    }
                }
            }
            // True is returned whenever the flag check passes, whether or not any line was
            // actually repriced.
            return true;
        }
    }
}
