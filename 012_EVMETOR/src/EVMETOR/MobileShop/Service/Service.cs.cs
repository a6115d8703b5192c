/*
 * Plain data holder for a coffer number, date, description, memo and detail items.
 */
using System.Collections.Generic;

namespace EVMETOR.MobileShop.Service
{

    public class StoringWineModel
    {
        public string cofferno { get; set; }
        public string date { get; set; }
        public string desc { get; set; }
        public string memo { get; set; }
        /// <summary>
        /// Never initialized here, so it stays null until assigned.
        /// </summary>
        public List<JalviNo.Dinner.MobileShop.NetworkMiddleware.Model.StoringWineDetial> item { get; set; }
    }
}
