namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Pos
{
    using System;

    using EVMETOR.Food.Branch.Core.Data;
    using EVMETOR.Food.Branch.Core.Data.Mapping;


    /// <summary>
    /// One table's share of an open bill. The key is Billno plus TableNo, so one bill can span
    /// several tables and one table number can recur across bills. The State comment says it holds
    /// the dining party's type and member actions. Print is 1 once the detail has been printed.
    /// Cost is used only when costing is set per table. DtCancel stays null unless the row is
    /// cancelled.
    /// </summary>
    [Serializable]
    public class OrderTempTable : BaseEntity
    {
        ///<summary>
        ///账单号
        /// [PK]
        ///</summary>
        public virtual string Billno { get; set; }


        ///<summary>
        ///桌号
        /// [PK]
        ///</summary>
        public virtual string TableNo { get; set; }


        ///<summary>
        ///消费对象 桌台类型和会员操作
        ///</summary>
        public virtual string State { get; set; }


        ///<summary>
        ///人数
        ///</summary>
        public virtual int Person { get; set; }


        ///<summary>
        ///桌台使用注释
        ///</summary>
        public virtual string Memo { get; set; }


        ///<summary>
        ///台帐单号备注
        ///</summary>
        public virtual string BillnoMemo { get; set; }


        ///<summary>
        ///操作员
        ///</summary>
        public virtual string OperID { get; set; }


        ///<summary>
        ///服务员
        ///</summary>
        public virtual string Waiter { get; set; }


        ///<summary>
        ///开台标记
        ///</summary>
        public virtual string MarkId { get; set; }


        ///<summary>
        ///操作时间
        ///</summary>
        public virtual DateTime DtOperdate { get; set; }


        ///<summary>
        ///撤单标志
        ///</summary>
        public virtual string Cancel { get; set; }


        ///<summary>
        ///撤单时间
        ///</summary>
        public virtual DateTime? DtCancel { get; set; }


        ///<summary>
        ///打印明细标志 1为已打印
        ///</summary>
        public virtual int Print { get; set; }


        ///<summary>
        ///每桌成本（计成本方式为桌台时使用）
        ///</summary>
        public virtual decimal Cost { get; set; }


        ///<summary>
        ///支付方式
        ///</summary>
        public virtual string PayNo { get; set; }


        ///<summary>
        ///定金
        ///</summary>
        public virtual decimal Deposit { get; set; }


        ///<summary>
        ///续房桌台
        ///</summary>
        public virtual string Continue { get; set; }


        ///<summary>
        ///班次号
        ///</summary>
        public virtual string Workno { get; set; }


        ///<summary>
        ///台位图号
        ///</summary>
        public virtual string WayNo { get; set; }


        ///<summary>
        ///数据上传标记
        ///</summary>
        public virtual string Upflag { get; set; }


        ///<summary>
        ///桌台是否锁定
        ///</summary>
        public virtual string LockFlag { get; set; }


        ///<summary>
        ///点菜原点S外部C内部KCWMPad餐厅Pad
        ///</summary>
        public virtual string ChOrigin { get; set; }


        ///<summary>
        ///宴会类别
        ///</summary>
        public virtual string BanquetTypeNo { get; set; }
    }
}
