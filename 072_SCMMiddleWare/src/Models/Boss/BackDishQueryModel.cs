/*
 * Paged result for returned dishes: Total counts all matches, and Rows holds one page of per-sheet
 * rows.
 */
using System;
using System.Collections.Generic;

namespace SCM.MiddleWare.Models.Boss
{
    //退菜
    public class BackDishQueryModel
    {
        public int Total { get; set; }
        public List<BackDishModel> Rows { get; set; }
    }
    public class BackDishModel
    {
        /// <summary>
        /// This is a per-row Total, separate from the Total on the page.
        /// </summary>
        public int Total { get; set; }
        public string SheetNo { get; set; }
        public string FoodItem { get; set; }
        public Decimal Amount { get; set; }
        public String  Reason { get; set; }
    }
}
