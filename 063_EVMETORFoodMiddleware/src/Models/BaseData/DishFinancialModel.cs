/*
 * Serializable financial entry with flow id, number, name, operation date kept as text, and a
 * memo.
 */
using System;
namespace EVMETOR.Food.Middleware.Models.BaseData
{
    [Serializable]
    public class DishFinancialModel
    {
        /// <summary>
        /// A new entry starts with financial_status "1"; every other string stays null.
        /// </summary>
        public DishFinancialModel()
        {
            financial_status = "1";
        }
 
        public int flow_id { get; set; }

        public string financial_no { get; set; }

        public string financial_name { get; set; }

        public string oper_date { get; set; }

        public string financial_status { get; set; }

        public string memo { get; set; }
    }
}
