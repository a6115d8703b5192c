/*
 * Filter for tea-water charge records by dish number, spec, state and data type.
 */
using System;

namespace EVMETOR.Middleware.Models.Pos
{
    [Serializable]
    public class TeaWaterChargeModel
    {
        /// <summary>
        /// These three start as empty strings rather than null, while DataType stays null unless
        /// set.
        /// </summary>
        public TeaWaterChargeModel()
        {
            this.DishNo = "";
            this.Spec = "";
            this.State = "";
        }

        public string DishNo { get; set; }

        public string Spec { get; set; }

        public string State { get; set; }
    
         /// <summary>
        /// 数据类型 
        /// 必要条款，不加这个属性会查询出来全部状态的数据
        /// </summary>
        public string DataType { get; set; }
    }
}
