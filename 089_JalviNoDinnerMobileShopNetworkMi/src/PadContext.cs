/*
 * Keeps one process-wide list of pad menu pages, each page grouping priced dishes by page type,
 * category, subcategory and page number. The static list starts null and is shared by every reader
 * until something assigns it.
 */
using System;
using System.Collections.Generic;

namespace JalviNo.Dinner.MobileShop.NetworkMiddleware
{
    public class PadContext
    {

        public static List<PadMenuPageModel> PadMenuPageList { get; set; }
    }

    public class PadMenuPageModel
    {
        public string PageType { get; set; }

        public string DishCategoryNo { get; set; }

        public string DishSubCategoryNo { get; set; }

        public int PageNum { get; set; }

        public List<PadPageDishModel> Items { get; set; }
    }

    public class PadPageDishModel
    {
        public string DishNo { get; set; }

        public string DishName { get; set; }

        public string DishSpec { get; set; }

        public Decimal Price { get; set; }
    }
}
