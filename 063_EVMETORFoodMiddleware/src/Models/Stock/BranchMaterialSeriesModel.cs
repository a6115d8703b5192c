/*
 * Holds one material series entry: its number, its name and its parent number.
 */
using System;

namespace EVMETOR.Food.Middleware.Models.Stock
{
    [Serializable]
    public class BranchMaterialSeriesModel
    {
        public string No { get; set; }
        public string Name { get; set; }
        public string ParentNo { get; set; }
    }
}
