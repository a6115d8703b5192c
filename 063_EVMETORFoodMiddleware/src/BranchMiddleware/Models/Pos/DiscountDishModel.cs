using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Pos
{
    /// <summary>
    /// 代金券打折菜ickDiscountTicket.aspx
    /// </summary>
    [Serializable]
    public class DiscountDishModel
    {
        public DiscountDishModel()
        {
            this.DishNo = string.Empty;
            this.DishName = string.Empty;
            this.DishSeriesNo = string.Empty;
            this.DishSeriesName = string.Empty;
            this.DishTypeNo = string.Empty;
            this.DishTypeName = string.Empty;
            this.Amount = 0M;
            // DiscountValue defaults to 100, the undiscounted value on the same integer scale as
            // DiscountProjectDetailModel.Discount; AmountAfterDiscount starts at 0 and is not
            // derived from Amount.
            this.DiscountValue = 100;
            this.AmountAfterDiscount = 0M;
            // IntId 0 means no bill dish line is linked yet.
            this.IntId = 0;
        }

        /// <summary>
        /// 行号
        /// </summary>
        public virtual int RowNo { get; set; }

        /// <summary>
        /// 菜品编号
        /// </summary>
        public virtual string DishNo { get; set; }

        /// <summary>
        /// 菜品名称
        /// </summary>
        public virtual string DishName { get; set; }

        /// <summary>
        /// 菜品 帐单菜肴明细记录编号
        /// </summary>
        public virtual int IntId { get; set; }


        /// <summary>
        /// 菜品系列
        /// </summary>
        public virtual string DishSeriesNo { get; set; }

        /// <summary>
        /// 菜品系列
        /// </summary>
        public virtual string DishSeriesName { get; set; }

        /// <summary>
        /// 菜品类型编号
        /// </summary>
        public virtual string DishTypeNo { get; set; }

        /// <summary>
        /// 菜品类型名称
        /// </summary>
        public virtual string DishTypeName { get; set; }

        /// <summary>
        /// 金额
        /// </summary>
        public virtual decimal Amount { get; set; }

        /// <summary>
        /// 折扣值
        /// </summary>
        public virtual int DiscountValue { get; set; }

        /// <summary>
        /// 折后金额
        /// </summary>
        public virtual decimal AmountAfterDiscount { get; set; }
    }
}
