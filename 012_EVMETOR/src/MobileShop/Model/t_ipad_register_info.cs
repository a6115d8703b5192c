/*
 * Holds one device registration record whose raw hasRight string is also exposed as the HasRight
 * bool.
 */
using System;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Model;

namespace MobileShop.Model
{
    public class t_ipad_register_info
    {
        public string iPadUid { get; set; }
        public string iPadName { get; set; }
        public string devType { get; set; }
        public string operId { get; set; }
        public DateTime? lastDate { get; set; }
        public string hasRight { get; set; }

        /// <summary>
        /// Only the exact, case-sensitive "Y" reads as true, so "y", null or "N" all give false;
        /// setting writes back "Y" or "N".
        /// </summary>
        public bool HasRight
        {
            get { return "Y".Equals(hasRight); }
            set { hasRight = value ? "Y" : "N"; }
        }
        public string Remark { get; set; }
    }
}
