namespace EVMETOR.Middleware.Entities.Sys
{
    using System;
    using EVMETOR.Core.Data;
    using EVMETOR.Core.Data.Mapping;
    
    /// <summary>
    /// One dish line on a bill, linked to the header by Billno and Tableno. FlowidMaster ties a
    /// line to a master line. Serializable for transfer between processes.
    /// </summary>
    [Serializable]
    public class UCpDetail : BaseEntity
    {
        /// <summary>
        /// Non-nullable ints default to 0 when not set.
        /// </summary>
        public virtual int FlowID { get; set; }

        public virtual int Id { get; set; }

        /// <summary>
        /// Nullable, so a line may have no order id.
        /// </summary>
        public virtual System.Nullable<int> Orderid { get; set; }

        public virtual string Billno { get; set; }

        public virtual string Tableno { get; set; }

        /// <summary>
        /// 菜品编号
        /// </summary>
        public virtual string Dishno { get; set; }

        /// <summary>
        /// 菜品
        /// </summary>
        public virtual string Dishname { get; set; }

        public virtual string English { get; set; }

        public virtual string Spec { get; set; }

        /// <summary>
        /// 单位
        /// </summary>
        public virtual string Unit { get; set; }

        /// <summary>
        /// Quantity is a decimal, so fractional amounts such as 0.5 can be stored.
        /// </summary>
        public virtual System.Nullable<decimal> Num { get; set; }

        /// <summary>
        /// 当前价格
        /// </summary>
        public virtual System.Nullable<decimal> Price { get; set; }

        /// <summary>
        /// 项目大类
        /// </summary>
        public virtual System.Nullable<int> Barcode { get; set; }

        /// <summary>
        /// A nullable addition to Price; null and zero need to be handled as separate cases when
        /// totals are summed.
        /// </summary>
        public virtual System.Nullable<decimal> PriceAdd { get; set; }

        /// <summary>
        /// The flag properties are held as strings; the Allowanceflag comment lists T and F as its
        /// codes.
        /// </summary>
        public virtual string Suitflag { get; set; }

        public virtual string Presentflag { get; set; }

        /// <summary>
        /// 主菜品名称
        /// </summary>
        public virtual string CpSuitName { get; set; }

        public virtual string Serice { get; set; }

        /// <summary>
        /// 标志
        /// </summary>
        public virtual string Type { get; set; }

        /// <summary>
        /// 服务员编号
        /// </summary>
        public virtual string Waitid { get; set; }

        /// <summary>
        /// 服务员
        /// </summary>
        public virtual string Waiter { get; set; }

        /// <summary>
        /// 关联主细流水号
        /// </summary>
        public virtual System.Nullable<int> FlowidMaster { get; set; }

        /// <summary>
        /// 赠送商品名称
        /// </summary>
        public virtual string Suitname { get; set; }

        /// <summary>
        /// 维养记录中所存备注内容
        /// </summary>
        public virtual string Memo { get; set; }

        /// <summary>
        /// SuitflagPrice and SuitflagAmt are separate nullable values and neither is computed from
        /// the other here.
        /// </summary>
        public virtual System.Nullable<decimal> SuitflagPrice { get; set; }

        public virtual System.Nullable<decimal> SuitflagAmt { get; set; }

        /// <summary>
        /// 下单时间 20110926
        /// </summary>
        public virtual System.Nullable<System.DateTime> Orderdate { get; set; }

        /// <summary>
        /// Free text attached to the line.
        /// </summary>
        public virtual string Chktext { get; set; }

        /// <summary>
        /// 套菜名称 新增DB Update 20150417
        /// </summary>
        public virtual string Dinname { get; set; }

        /// <summary>
        /// 赠送商品 英文名称
        /// </summary>
        public virtual string CpSuitNameEnglish { get; set; }

        /// <summary>
        /// 赠送商品 英文名
        /// </summary>
        public virtual string SuitnameEnglish { get; set; }

        /// <summary>
        /// 套菜名称 英文名称
        /// </summary>
        public virtual string DinnameEnglish { get; set; }

        /// <summary>
        /// 赠送商品 单位名称
        /// </summary>
        public virtual string SuitUnitname { get; set; }

        /// <summary>
        /// 优惠类别
        /// </summary>
        public virtual string Faviurable { get; set; }

        /// <summary>
        /// 特殊菜品类别
        /// </summary>
        public virtual string Specialflag { get; set; }

        /// <summary>
        /// 菜品叫起或退菜 cancel 退
        /// </summary>
        public virtual string Consult { get; set; }

        /// <summary>
        /// 允许打折标志（T允许，F不允许）
        /// </summary>
        public virtual string Allowanceflag { get; set; }

        /// <summary>
        /// 雷记显示的项目数
        /// </summary>
        public virtual string Mcountflag { get; set; }
    }

}
