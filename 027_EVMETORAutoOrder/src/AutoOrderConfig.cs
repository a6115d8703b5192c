using System.Collections.Generic;
using EVMETOR.Core;
using EVMETOR.Core.Utils;
using EVMETOR.Middleware.Models.BaseData;

namespace EVMETOR.AutoOrder
{
    /// <summary>
    /// The kiosk's session state: the operator signed in on the login screen, the machine name
    /// written on each order, and the dishes and series loaded once for the menu.
    /// </summary>
    public class AutoOrderConfig
    {
        public static AutoOrderConfig Current
        {
            get { return Singleton<AutoOrderConfig>.Instance ?? (Singleton<AutoOrderConfig>.Instance = new AutoOrderConfig()); }
        }

        public string ComputerName { get; set; } = Computer.Instance.ComputerName;

        public string OperId { get; set; }

        public string Operator { get; set; }

        public IList<DishModel> AllDishes { get; set; }

        public IList<DishModel> AllSpecsDishes { get; set; }

        public IList<DishSeriesModel> AllDishSeries { get; set; }
    }
}
