/*
 * Describes one ordered dish line: bill, table, dish, spec, quantities, price, print and hurry
 * flags, and sell-out state. Only members marked DataMember take part in data-contract
 * serialization. The two out-machine identifiers, GetFoodNo and the three KDS fields are left out
 * of it. The constructor seeds those KDS fields so a new line reads as unassigned, normal and not
 * cooking.
 */
using System;
using System.Runtime.Serialization;

namespace EVMETOR.Middleware.Models.Pos
{
    /// <summary>
    /// 已下单菜品信息
    /// </summary>
    [Serializable]
    [DataContract]
    public class DishOutModel
    {
        public DishOutModel()
        {
            // Empty string rather than null, so readers can compare or trim it without a null
            // check.
            KDS_ChefId = "";
            // The status is text, and starting at "0" means no warning is raised for a fresh line.
            KDS_DishStatus = "0";
            // A decimal that holds the 0/1 cooking state.
            KDS_NumCooking = 0;
        }

        [DataMember]
        public virtual int FlowID { get; set; }

        [DataMember]
        public virtual string Billno { get; set; }
        [DataMember]
        public virtual string Tableno { get; set; }
        [DataMember]
        public virtual string Dishno { get; set; }

        /// <summary>
        /// 规格
        /// </summary>
        [DataMember]
        public virtual string Spec { get; set; }

        /// <summary>
        /// Num and Out are nullable, so a line with no recorded quantity or served amount is null
        /// rather than 0.
        /// </summary>
        [DataMember]
        public virtual decimal? Num { get; set; }

        [DataMember]
        public virtual decimal? Out { get; set; }

        [DataMember]
        public virtual decimal? Price { get; set; }

        /// <summary>
        /// 要求
        /// </summary>
        [DataMember]
        public virtual string PrintMemo { get; set; }

        /// <summary>
        /// 下单时间
        /// </summary>
        [DataMember]
        public virtual string Operdate { get; set; }

        [DataMember]
        public virtual string Warn { get; set; }

        [DataMember]
        public virtual string Warn2 { get; set; }

        /// <summary>
        /// bbar生成的sheetno
        /// </summary>
        [DataMember]
        public virtual int? Barcode { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [DataMember]
        public virtual string Memo { get; set; }
        [DataMember]
        public virtual string Printflag { get; set; }

        /// <summary>
        /// 菜品催菜状态
        /// </summary>
        [DataMember]
        public virtual string Hurry { get; set; }

        /// <summary>
        /// 沽清状态（orderfoodmachine出菜机传过来的）
        /// </summary>
        [DataMember]
        public virtual string Dishflag { get; set; }

        /// <summary>
        /// 菜品名称
        /// </summary>
        [DataMember]
        public virtual string DishName { get; set; }

        /// <summary>
        /// 桌台名称
        /// </summary>
        [DataMember]
        public virtual string TableName { get; set; }

        [DataMember]
        public virtual int IntId { get; set; }

        /// <summary>
        /// 出菜机标识(非数据库中查询得)
        /// </summary>
        public virtual string OutMachineNo { get; set; }

        /// <summary>
        /// 出菜机标识2(非数据库中查询得)
        /// </summary>
        public virtual string OutMachineNo2 { get; set; }

        /// <summary>
        /// Neither virtual nor a DataMember, unlike most members here.
        /// </summary>
        public string GetFoodNo { get; set; }

        /// <summary>
        /// A non-nullable int separate from the nullable Barcode above; an unset value is 0, not
        /// null.
        /// </summary>
        [DataMember]
        public virtual int IntBarCode { get; set; }

        /// <summary>
        /// 制作人
        /// </summary>
        public string KDS_ChefId { get; set; }

        /// <summary>
        /// 沽清(0正常 1下单超出预警)
        /// </summary>
        public string KDS_DishStatus { get; set; }

        /// <summary>
        /// 制作中(0未制作 1制作中)
        /// </summary>
        public decimal KDS_NumCooking { get; set; }
    }


}
