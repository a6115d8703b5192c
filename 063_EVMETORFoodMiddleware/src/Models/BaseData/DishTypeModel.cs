using System;
using Newtonsoft.Json;
using Dapper;
using Dapper.Contrib;

namespace EVMETOR.Food.Middleware.Models.BaseData
{
    [Serializable]
    public class DishTypeModel : BaseViewModel
    {
        #region Model

        /// <summary>
        /// 菜品类型编码
        /// </summary>
        public virtual string Typeno { get; set; }
        /// <summary>
        /// 菜品类名
        /// </summary>
        public virtual string Typename { get; set; }
        /// <summary>
        /// 菜品大类编码
        /// </summary>
        public virtual string Seriesno { get; set; }
        /// <summary>
        /// 是否执行赠送菜： 1是 0否
        /// </summary>
        public virtual string Giftflag { get; set; }
        /// <summary>
        /// 执行赠送数量
        /// </summary>
        public virtual Nullable<decimal> Giftunit { get; set; }
        /// <summary>
        /// 触发赠送金额
        /// </summary>
        public virtual Nullable<decimal> Giftamount { get; set; }

        /// <summary>
        /// 菜品是否打印标签(0:是,1:否)
        /// </summary>
        public virtual string Labelprintflag { get; set; }

        /// <summary>
        /// 网络下单打印芯片
        /// </summary>
        public virtual string Tokenflag { get; set; }
        /// <summary>
        /// 餐厅销售
        /// </summary>
        public virtual string DZQflag { get; set; }

        /// <summary>
        /// 门店销售
        /// </summary>
        public virtual string MPflag { get; set; }
        /// <summary>
        /// 图片名称
        /// </summary>
        public virtual string Picname { get; set; }

        /// <summary>
        /// 排序号
        /// </summary>
        public virtual string Order { get; set; }
        /// <summary>
        /// 套餐积分自动兑换金额比例
        /// </summary>
        public virtual Nullable<decimal> PointExchangeRate { get; set; }
        #endregion


     
    }
}
