/*
 * View model holding a single list, seriesList, which the constructor sets to an empty list so a
 * new instance never starts with null.
 */
using EVMETOR.Food.Middleware.Models.BaseData;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Models.DistributionCenter
{
    public class SomethingModel : BaseViewModel
    {
        public SomethingModel()
        {
            seriesList = new List<BaseData.CommonDataModel>();
        }
        public virtual IList<EVMETOR.Food.Middleware.Models.BaseData.CommonDataModel> seriesList { get; set; }
    }
}
