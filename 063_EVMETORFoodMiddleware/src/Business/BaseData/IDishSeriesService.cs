/*
 * Declares a single parameterless read returning a list of DishModel.
 */
using System.Collections.Generic;
using EVMETOR.Food.Middleware.Models.BaseData;

namespace EVMETOR.Food.Middleware.Business.BaseData
{
    public interface IDishSeriesService
    {
        IList<DishModel> GetAllDish();
    }
}
