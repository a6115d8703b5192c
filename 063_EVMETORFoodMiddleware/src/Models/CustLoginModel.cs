/*
 * Holds an operator id, a begin and end DateTime pair and a memo, with no behaviour.
 */
namespace EVMETOR.Food.Middleware.Models
{
    using System;

    public class CustLoginModel
    {
        public string operid { get; set; }
        public DateTime loginbegin { get; set; }
        public DateTime loginend { get; set; }
        public string memo1 { get; set; }
    }
}
