/*
 * One dish line of a temporary business sheet, with order and table identity, dish, spec,
 * quantity, price, practice, order time and print details. The constructor sets the selection,
 * print and series defaults. TmpBusinessSheetModel.Details holds lists of these lines.
 */
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Pos
{
    [Serializable]
    public class TmpBusinessSheetDetailModel
    {
        public TmpBusinessSheetDetailModel()
        {
            this.CheckFlag = false; //是否选中标记
            this.KitchenPrintFlag = "0"; //默认沽清标记 0没有下单打印过厨房（沽清）1下单打印过（非沽清）
            this.LscSeriesNo = ""; //每次下单生成的号码 记录这次有打印信息的id
        }

        public bool CheckFlag { get; set; }

        public string OrderNo { get; set; }

        public string TableNo { get; set; }

        public string TableName { get; set; }

        public string DishNo { get; set; }

        public string DishName { get; set; }

        public int IntId { get; set; }

        public string Spec { get; set; }

        /// <summary>
        /// Qty and Price are decimals, so fractional quantities can be stored.
        /// </summary>
        public decimal Qty { get; set; }

        public decimal Price { get; set; }

        public string MakePractice { get; set; }

        public string OrderName { get; set; }

        /// <summary>
        /// OrderTimeText and OrderTime are independent fields, and setting one does not update the
        /// other.
        /// </summary>
        public string OrderTimeText { get; set; }

        public DateTime OrderTime { get; set; }

        public string PrintAbnormalReason { get; set; }

        public string ProjectName { get; set; }

        public string KitchenPrintFlag { get; set; }   //是否打印过工作单

        public string LscSeriesNo { get; set; }
    }
}
