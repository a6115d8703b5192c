/*
 * Holds the reply to one deposit. It carries a return code and message, member and card numbers,
 * the real, deposited and card amounts, and the operation date, operator and mark id as strings.
 */
using System;

namespace EVMETOR.Middleware.Models.Vip
{
    [Serializable]
    public class DepositResult
    {
        public string retcode { get; set; }
        public string msg { get; set; }
        public string memberno { get; set; }
        public string Cardno { get; set; }
        public decimal realamt { get; set; }
        public decimal amt { get; set; }
        public decimal card_amount { get; set; }
        public string operdate { get; set; }
        public string operid { get; set; }
        public string markId { get; set; }


    }

  
}
