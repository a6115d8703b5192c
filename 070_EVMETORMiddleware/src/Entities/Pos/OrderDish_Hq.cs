using System;
using System.Linq.Expressions;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.Pos
{
     /// <summary>
     /// Head-office copy of an ordered dish row. No mapping class for it appears in this file.
     /// </summary>
     [Serializable]
    public class OrderDish_Hq : BaseEntity
    {
        ///<summary>   
        /// 分店编码   
        ///</summary>        

        public virtual string BranchNo { get; set; }

        ///<summary>   
        /// 流水号   
        ///</summary>        

        public virtual long IntFlowID { get; set; }

        ///<summary>   
        /// 账单号   
        ///</summary>        

        public virtual string ChBillno { get; set; }

        ///<summary>   
        /// 台号   
        ///</summary>        

        public virtual string ChTableno { get; set; }

        ///<summary>   
        /// 菜式表   
        ///</summary>        

        public virtual int IntId { get; set; }

        ///<summary>   
        /// 菜式编号   
        ///</summary>        

        public virtual string ChDishno { get; set; }

        ///<summary>   
        /// 规格   
        ///</summary>        

        public virtual string VchSpec { get; set; }

        ///<summary>   
        /// 数量   
        ///</summary>        

        public virtual decimal NumNum { get; set; }

        ///<summary>   
        /// 退数量   
        ///</summary>        

        public virtual decimal NumBack { get; set; }

        ///<summary>   
        /// 重量   
        ///</summary>        

        public virtual decimal NumWeight { get; set; }

        ///<summary>   
        /// 金额   
        ///</summary>        

        public virtual decimal NumPrice { get; set; }

        ///<summary>   
        /// 原价   
        ///</summary>        

        public virtual decimal NumPriceOrg { get; set; }

        ///<summary>   
        /// 调价金额   
        ///</summary>        

        public virtual decimal NumPriceAdd { get; set; }

        ///<summary>   
        /// 折扣   
        ///</summary>        

        public virtual Nullable<int> IntDiscount { get; set; }

        ///<summary>   
        /// 会员号   
        ///</summary>        

        public virtual string VchMemberno { get; set; }

        ///<summary>   
        /// 优惠方式   
        ///</summary>        

        public virtual string ChConsult { get; set; }

        ///<summary>   
        /// 套菜标记   
        ///</summary>        

        public virtual string ChSuitflag { get; set; }

        ///<summary>   
        /// 菜式套菜主编号   
        ///</summary>        

        public virtual string ChSuitno { get; set; }

        ///<summary>   
        /// 特价标记   
        ///</summary>        

        public virtual string ChSpecialflag { get; set; }

        ///<summary>   
        /// 优惠方式   
        ///</summary>        

        public virtual string ChFaviurable { get; set; }

        ///<summary>   
        /// 赠送标记   
        ///</summary>        

        public virtual string ChPresentflag { get; set; }

        ///<summary>   
        /// 会员   
        ///</summary>        

        public virtual string ChHungflag { get; set; }

        ///<summary>   
        /// 操作工号   
        ///</summary>        

        public virtual string VchOperID { get; set; }

        ///<summary>   
        /// 操作时间   
        ///</summary>        

        public virtual DateTime DtOperdate { get; set; }

        ///<summary>   
        /// 计算机名   
        ///</summary>        

        public virtual string VchComputer { get; set; }

        ///<summary>   
        /// 收款工号   
        ///</summary>        

        public virtual string ChPayno { get; set; }

        ///<summary>   
        /// 爽约号   
        ///</summary>        

        public virtual string WirlessNo { get; set; }

        ///<summary>   
        /// 原账单号   
        ///</summary>        

        public virtual string VchOrspe { get; set; }

        ///<summary>   
        /// 点菜单号   
        ///</summary>        

        public virtual string ChOrdishno { get; set; }

        ///<summary>   
        /// 存储标记   
        ///</summary>        

        public virtual string ChSaveflag { get; set; }

        ///<summary>   
        /// 付款标记   
        ///</summary>        

        public virtual string ChAlreadypay { get; set; }

        ///<summary>   
        /// 子流水号ID   
        ///</summary>        

        public virtual Nullable<int> ParentFlowid { get; set; }

        ///<summary>   
        /// 上传标记   
        ///</summary>        

        public virtual string ChUpflag { get; set; }

        ///<summary>   
        /// 套菜项目数   
        ///</summary>        

        public virtual Nullable<int> IntSuititem { get; set; }

        ///<summary>   
        /// 套菜调价金额   
        ///</summary>        

        public virtual decimal NumPriceAddSuit { get; set; }

        ///<summary>   
        /// 是否做菜式标志   
        ///</summary>        

        public virtual string ChDishflag { get; set; }

        ///<summary>   
        /// 是否打出现金单   
        ///</summary>        

        public virtual string VchTablePrint { get; set; }

        ///<summary>   
        /// 是否上传手机   
        ///</summary>        

        public virtual string ChHand { get; set; }

        ///<summary>   
        /// 菜式的状态   
        ///</summary>        

        public virtual string ChOrderstate { get; set; }

        ///<summary>   
        /// 小计金额   
        ///</summary>        

        public virtual decimal NumAmount { get; set; }

        ///<summary>   
        /// 套菜菜式特价标记   
        ///</summary>        

        public virtual string ChSpecialflagM { get; set; }

        ///<summary>   
        /// 优惠活动允许消费次数限制标记   
        ///</summary>        

        public virtual string ChMcountflag { get; set; }

        ///<summary>   
        /// 优惠活动允许消费次数   
        ///</summary>        

        public virtual decimal NumMcount { get; set; }

        ///<summary>   
        /// 附加费标志   
        ///</summary>        

        public virtual string ChAllowanceflag { get; set; }

        ///<summary>   
        /// 附加费编号   
        ///</summary>        

        public virtual string ChAllowanceno { get; set; }

        ///<summary>   
        /// 附加费用   
        ///</summary>        

        public virtual decimal NumAllowance { get; set; }

        ///<summary>   
        /// 老流水号   
        ///</summary>        

        public virtual int IntOldid { get; set; }

        ///<summary>   
        /// 增减设估清量   
        ///</summary>        

        public virtual decimal NumChangamt { get; set; }

        ///<summary>   
        /// 折扣前菜价   
        ///</summary>        

        public virtual Nullable<decimal> NumPriceOrg1 { get; set; }

        ///<summary>   
        /// 是否点餐页面   
        ///</summary>        

        public virtual string ChPageflag { get; set; }

        ///<summary>   
        /// POS机号   
        ///</summary>        

        public virtual string PosNo { get; set; }

        ///<summary>   
        /// 失衡量   
        ///</summary>        

        public virtual decimal ImBalance { get; set; }

        ///<summary>   
        /// 已收量   
        ///</summary>        

        public virtual decimal NumReceived { get; set; }

        ///<summary>   
        /// 套菜已收量   
        ///</summary>        

        public virtual decimal NumSuitReceived { get; set; }

        ///<summary>   
        /// cook_batch_mark_no   
        ///</summary>        

        public virtual string cook_batch_mark_no { get; set; }

        ///<summary>   
        /// is_tea_fee   
        ///</summary>        

        public virtual string is_tea_fee { get; set; }
    }
}
