/*
 * Plain data models that group tea-seat fee entries by table: TableTeaFee pairs a table number
 * with a list of TeaFee items, each describing one fee dish with its code, name, spec, unit, price
 * and dish type.
 */
using System.Collections.Generic;

namespace JalviNo.Dinner.MobileShop.NetworkMiddleware.Model
{
    public class TableTeaFee
    {
        /// <summary>
        /// 台位号
        /// </summary>
        public string tno { set; get; }
        /// <summary>
        /// 台位茶位费信息
        /// </summary>
        public List<TeaFee> item { set; get; }
    }

    /// <summary>
    /// 茶位费数据模型
    /// </summary>
    public class TeaFee
    {
        public string ch_dishno { set; get; }

        public string dishname { set; get; }
        public string teefeetype { set; get; }

        public string dish_spec { set; get; }

        /// <summary>
        /// The price is a decimal, and no rounding or range is applied here.
        /// </summary>
        public decimal num_price { set; get; }

        public string dish_unit { set; get; }

        public string dish_unitname { set; get; }

        public string dishtypeno { set; get; }

        public string dishtypename { set; get; }
    }
}
