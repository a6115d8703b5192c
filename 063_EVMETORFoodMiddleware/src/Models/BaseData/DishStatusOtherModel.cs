using System;
using Newtonsoft.Json;
using Dapper;
using Dapper.Contrib;

namespace EVMETOR.Food.Middleware.Models.BaseData
{
    /// <summary>
    /// Filter fields for dishes. beginTime and endTime are kept as strings, so their format is
    /// whatever the caller sends.
    /// </summary>
    [Serializable]
    public class DishStatusOtherModel
    {
        /// <summary>
        /// 菜品大类编码
        /// </summary>
        public virtual string SeriesNo { get; set; }
        /// <summary>
        /// 菜品类型
        /// </summary>
        public virtual string TypeNo { get; set; }
        /// <summary>
        /// 菜品属性:0:普通,1:套餐,2:礼品,3:Z参考价,4:单位消费,5:定量菜,6:售价变动菜
        /// </summary>
        public virtual string DishType { get; set; }
        /// <summary>
        /// 折扣率
        /// </summary>
        public virtual decimal DishDeduct { get; set; }
        /// <summary>
        /// 启用时间开始
        /// </summary>
        public virtual string beginTime { get; set; }
        /// <summary>
        /// 启用时间结束
        /// </summary>
        public virtual string endTime { get; set; }
    }
}
