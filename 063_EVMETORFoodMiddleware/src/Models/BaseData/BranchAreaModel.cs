using EVMETOR.Food.Middleware.Models.Sys;
using System;
using System.ComponentModel.DataAnnotations;

namespace EVMETOR.Food.Middleware.Models.BaseData
{
    /// <summary>
    /// 门店片区Model，对应门店和区域的关系
    /// </summary>
    [Serializable]
    public class BranchAreaModel : BaseViewModel
    {
        /// <summary>
        /// 片区编号
        /// </summary>
        public virtual string Areano { get; set; }

        /// <summary>
        /// 父编号
        /// </summary>
        public virtual string ParentNo { get; set; }
        
        /// <summary>
        /// 片区名称
        /// </summary>
        public virtual string Areaname { get; set; }

        /// <summary>
        /// 父片区名称
        /// </summary>
        public virtual string ParentName { get; set; }

        /// <summary>
        /// 层级
        /// </summary>
        public int Level { get; set; }
    }
}
