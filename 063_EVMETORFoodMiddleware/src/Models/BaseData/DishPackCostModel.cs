/*
 * Plain data carrier for a per-branch dish pack cost: branch and dish codes, a DishNoList string,
 * a pack count, a pack price and an operation time. It holds no logic, and every member is an
 * auto-property.
 */
using System;
using Newtonsoft.Json;
using Dapper;
using Dapper.Contrib;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.BaseData;

namespace EVMETOR.Food.Middleware.Models.BaseData
{
    [Serializable]
    public class DishPackCostModel : BaseViewModel
    {
        #region Model

        public virtual string BranchNo { get; set; }
        public virtual string DishNo { get; set; }
        public virtual string DishNoList { get; set; }
        public virtual decimal PackNum { get; set; }
        public virtual decimal PackPrice { get; set; }
        public virtual DateTime OperDate { get; set; }
      
        public string IsPackaged { get; set; }
        public virtual string DishName { get; set; }
        #endregion
    }
}
