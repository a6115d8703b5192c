using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.BaseData
{
    /// <summary>
    /// A service type record; unlike the others, it has no mapping class, so nothing here ties it
    /// to a table.
    /// </summary>
    [Serializable]
    public class TableType : BaseEntity
    {
        // Methods
        public TableType()
        {
        }

        // Properties
        /// <summary>
        /// 服务类型编号
        /// </summary>
        public virtual string Typeno { get; set; }

        /// <summary>
        /// 服务类型名称
        /// </summary>
        public virtual string Typename { get; set; }

        /// <summary>
        /// 图片名
        /// </summary>
        public virtual string Picname { get; set; }

        /// <summary>
        /// 最低消费模式
        /// </summary>
        public virtual string ServiceMode { get; set; }

        /// <summary>
        /// 起算方式
        /// </summary>
        public virtual string ServiceFlag { get; set; }

        /// <summary>
        /// 超时比率
        /// </summary>
        public virtual decimal? Rate { get; set; }

        /// <summary>
        /// 最低消费
        /// </summary>
        public virtual decimal? MaxService { get; set; }

        /// <summary>
        /// 最低折扣开关
        /// </summary>
        public virtual string ServiceDiscountflag { get; set; }

        /// <summary>
        /// 时段最低消费金额
        /// </summary>
        public virtual decimal? minimum_consumption { get; set; }

        /// <summary>
        /// 商品编号标题
        /// </summary>
        public virtual string GoodsNoTitle { get; set; }

        /// <summary>
        /// 最低开台人数
        /// </summary>
        public virtual int MinPerson { get; set; }

        /// <summary>
        /// 最大开台人数
        /// </summary>
        public virtual int MaxPerson { get; set; }
    }
}
