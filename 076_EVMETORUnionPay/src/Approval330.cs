/*
 * Three result shapes with the same property names as ReturnPayInfo327, queryPayInfo327 and
 * cancelPayInfo327. They are separate types, so an object of one cannot be assigned to the other
 * without copying each field.
 */
namespace EVMETOR.UnionPay
{
    public class ReturnPayInfo
    {
        public string sign { get; set; }
        public string code { get; set; }
        public string msg { get; set; }
        public data1 data { get; set; }
        public class data1
        {
            public string tradeNo { get; set; }
            public string payTime { get; set; }
        }
    }

    public class queryPayInfo
    {
        public string code { get; set; }
        public string msg { get; set; }
        public string subCode { get; set; }
        public string sign { get; set; }
        public data2 data { get; set; }
        public class data2
        {
            public string status { get; set; }
            public string msg { get; set; }
            public string ordAmt { get; set; }
            public string prdOrdNo { get; set; }
            public string payTime { get; set; }

        }
    }
    public class cancelPayInfo
    {
        public string code { get; set; }
        public string msg { get; set; }
        public string subCode { get; set; }
        public string sign { get; set; }
        /// <summary>
        /// data3 holds only prdOrdNo, whereas cancelPayInfo327.data3327 also has reverseTime and
        /// revNo.
        /// </summary>
        public data3 data { get; set; }
        public class data3
        {
            public string prdOrdNo { get; set; }
        }
    }
}
