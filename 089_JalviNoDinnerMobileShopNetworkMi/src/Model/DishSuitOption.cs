/*
 * Groups candidate suit items under one count and index; SuitItems starts as an empty list, so it
 * is never null unless replaced.
 */
using System;
using System.Collections.Generic;

namespace JalviNo.Dinner.MobileShop.NetworkMiddleware.Model
{
    /// <summary>
    /// 套餐规则项
    /// </summary>
    public class DishSuitOption
    {
        public decimal Count { get; set; }
        public String Index { get; set; }

        public List<DishSuitItemModel> SuitItems=new List<DishSuitItemModel>();


    }
}
