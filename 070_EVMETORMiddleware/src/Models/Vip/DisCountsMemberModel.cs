/*
 * Carries a bill and table with member, type, attribute, favourable, price-kind and project codes,
 * plus operator and device, for a member discount request.
 */
using System;

namespace EVMETOR.Middleware.Models.Vip
{
    [Serializable]
    public class DisCountsMemberModel
    {
        public string billno { get; set; }
        public string tableno { get; set; }
        public string as_memberno { get; set; }
        public string as_hqflag { get; set; }
        public string ch_typeno { get; set; }
        public string ch_attribute { get; set; }
        public string ch_favourable { get; set; }
        public string ch_pricekind { get; set; }
        /// <summary>
        /// Nullable, so an absent discount stays null instead of 0.
        /// </summary>
        public Int32? int_discount { get; set; }
        public string ch_projectno { get; set; }
        public string operId { get; set; }
        public string device { get; set; }
    }
}
