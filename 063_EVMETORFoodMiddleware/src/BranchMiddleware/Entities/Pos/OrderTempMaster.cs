namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Pos
{
    using System;

    using EVMETOR.Food.Branch.Core.Data;
    using EVMETOR.Food.Branch.Core.Data.Mapping;


    /// <summary>
    /// One open bill in the branch's temporary order store, keyed by Billno and mapped by
    /// OrderTempMasterMap. The State comment lists the bill states, from 1 in progress to 7
    /// discount; table sessions for the bill share its Billno. DtCancel is nullable so that bills
    /// never cancelled carry no cancel time, while OperDate is always set.
    /// </summary>
    [Serializable]
    public class OrderTempMaster : BaseEntity
    {
        ///<summary>
        ///账单号
        /// [PK]
        ///</summary>
        public virtual string Billno { get; set; }


        ///<summary>
        ///状态 账单状态（1消费中、2 已结帐、3 已撤单、4 挂账、5 已合并、6 已拆单、7折扣）
        ///</summary>
        public virtual string State { get; set; }


        ///<summary>
        ///班次号
        ///</summary>
        public virtual string Workno { get; set; }


        ///<summary>
        ///操作员
        ///</summary>
        public virtual string OperID { get; set; }


        ///<summary>
        ///开单时间
        ///</summary>
        public virtual DateTime OperDate { get; set; }


        ///<summary>
        ///撤单标志
        ///</summary>
        public virtual string Cancel { get; set; }


        ///<summary>
        ///撤单时间
        ///</summary>
        public virtual DateTime? DtCancel { get; set; }


        ///<summary>
        ///挂账单号
        ///</summary>
        public virtual int Hangbillno { get; set; }


        ///<summary>
        ///享受优惠类型
        ///</summary>
        public virtual string Disproject { get; set; }


        ///<summary>
        ///主台号
        ///</summary>
        public virtual string MainTableno { get; set; }


        ///<summary>
        ///前厅/后厨
        ///</summary>
        public virtual string Busmode { get; set; }


        ///<summary>
        ///正餐/快餐
        ///</summary>
        public virtual string Bustype { get; set; }


        ///<summary>
        ///数据上传标记
        ///</summary>
        public virtual string Upflag { get; set; }


        ///<summary>
        ///菜品自动推迟打印时间值为-1表示点菜后马上打印
        ///</summary>
        public virtual int FlowNo { get; set; }


        ///<summary>
        ///营业点
        ///</summary>
        public virtual string Business { get; set; }
    }
}
