/*
 * Serializable order line with flow and item ids, dish number and name, unit, spec, two decimal
 * quantities and a price. It also holds type, present, status, temporary, double-unit and special
 * flags, all as strings.
 */
using System;

namespace EVMETOR.Mobile.Common.ServiceModel
{
    [Serializable]
    public class OrderDish
    {
        public int FLowId { get; set; }

        public string DishNo { get; set; }

        public string DishName { get; set; }

        public string Unit { get; set; }

        public string Spec { get; set; }

        public decimal Num { get; set; }

        public decimal Num2 { get; set; }

        public decimal Price { get; set; }

        public string DishType { get; set; }

        public string PresentFlag { get; set; }

        public string DishStatus { get; set; }

        public string TemporaryFlag { get; set; }

        public string DoubleUnit { get; set; }

        public int IntId { get; set; }

        public string ChSpecialflag { get; set; }
    }
}
