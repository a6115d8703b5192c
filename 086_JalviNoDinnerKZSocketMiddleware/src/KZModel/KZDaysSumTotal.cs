/*
 * Holds daily statistics in two shapes. KZDaysSumTotal stores each figure as a named integer plus
 * a date string. DaysSumTotal is a generic row with an id, an item code, an item name and a string
 * value.
 */
namespace JalviNo.Dinner.KZSocketMiddleware.KZModel
{
    public class KZDaysSumTotal
    {
        public int fOrderCount { get; set; }
        public int fPaperOrderCount { get; set; }
        public int fPeopleCount { get; set; }
        public int fSingelSaleTime { get; set; }
        public int fOpenTablePer { get; set; }
        public int fSingelSalePrice { get; set; }
        public int fSeatPer { get; set; }

        public int fSingelConsumePrice { get; set; }
        public int fGetMoney { get; set; }
        public int fRealGetMoney { get; set; }
        public int fKzPay { get; set; }
        public string fStatisticDate { get; set; }
    }
    public class DaysSumTotal
    {
        public int int_id { get; set; }
        public string item { get; set; }
        public string item_name { get; set; }
        public string item_value { get; set; }
    }
}
