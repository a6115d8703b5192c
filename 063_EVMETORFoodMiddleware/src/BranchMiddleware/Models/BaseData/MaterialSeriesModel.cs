/*
 * Serializable node of the material series tree: its code, its name and its parent's code.
 */
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.BaseData
{
    /// <summary>
    /// 物料系列模型
    /// </summary>
    [Serializable]
    public class MaterialSeriesModel
    {
        public string No { get; set; }

        public string Name { get; set; }

        public string ParentNo { get; set; }

    }
}
