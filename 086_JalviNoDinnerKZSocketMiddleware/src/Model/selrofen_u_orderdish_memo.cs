/*
 * Data holder for one memo row keyed by billno, tableno and id, with int_pm_id, type, no, print
 * text, decimal num and price, and string qtyflag, hand and weigh.
 */
namespace JalviNo.Dinner.KZSocketMiddleware.Model
{
    public  class selrofen_u_orderdish_memo
    {
        /// <summary>
        /// The empty constructor adds nothing, so every string starts null and every number 0.
        /// </summary>
        public selrofen_u_orderdish_memo()
        { }
        #region Model
        public string billno    {get;set;}
        public string tableno   {get;set;}
        public int id           {get;set;}
        public int int_pm_id    {get;set;}
        public string type      {get;set;}
        public string no        {get;set;}
        public string print_memo{get;set;}
        public decimal num      {get;set;}
        public decimal price    {get;set;}
        public string qtyflag   {get;set;}
        public string hand      {get;set;}
        public string weigh     {get;set;}
        #endregion Model

    }
}
