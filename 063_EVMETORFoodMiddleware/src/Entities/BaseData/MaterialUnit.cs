/*
 * Holds one material unit row, a unit code and its name, which MaterialUnitMap binds to
 * t_stbr_material_unit.
 */
using System;

namespace EVMETOR.Food.Middleware.Entities.BaseData
{
    [Serializable]
    public class MaterialUnit : EVMETOR.Core.Data.BaseEntity
    {
        /// <summary>
        /// 单位编号
        /// </summary>
        public virtual string MaterialUnitNo { get; set; }
        /// <summary>
        /// 单位名称
        /// </summary>
        public virtual string MaterialUnitName { get; set; }
    }
}
