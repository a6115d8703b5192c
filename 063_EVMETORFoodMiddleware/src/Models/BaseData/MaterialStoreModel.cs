/*
 * Data carrier associating a material code with DcenterNo, StockNo and SgelvesNo codes: four
 * string auto-properties with no logic.
 */
using System;
using Newtonsoft.Json;
using Dapper;
using Dapper.Contrib;

namespace EVMETOR.Food.Middleware.Models.BaseData
{
   [Serializable]
   public class MaterialStoreModel:BaseViewModel
    {
        #region Model
        public virtual string MaterialNo { get; set; }
        public virtual string DcenterNo { get; set; }
        public virtual string StockNo { get; set; }
        public virtual string SgelvesNo { get; set; }
        #endregion
    }
}
