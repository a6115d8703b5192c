/*
 * Table request carrying a remark and its added price, a fast-food flag, time, machine code, dish
 * count, amount and ordered dishes.
 */
using System;
using System.Collections.Generic;

namespace EVMETOR.Mobile.Common.ServiceModel
{
    [Serializable]
    public class OrderActionConfirmOrder : TableManageTable
    {
        public string Remark { get; set; }

        public decimal RemarkAddPrice { get; set; }

        public string FastFoodFlag { get; set; }

        public DateTime OperTime { get; set; }

        public string MachineCode { get; set; }

        public int DishCount { get; set; }

        public decimal Amount { get; set; }

        /// <summary>
        /// Not created by default, so it stays null until a caller assigns a list.
        /// </summary>
        public IList<OrderDish> Dishes { get; set; }
    }
}
