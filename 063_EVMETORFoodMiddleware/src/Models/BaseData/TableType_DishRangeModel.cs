/*
 * Rows tie a branch and table type to a dish and spec; the parameter model carries a list of such
 * rows for one branch and table type.
 */
using System;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Models.BaseData
{
    [Serializable]
    public class TableType_DishRangeModel
    {
        public int flow_id { get; set; }

        public string branch_no { get; set; }

        public string table_typeno { get; set; }

        public string dish_no { get; set; }

        public string dish_spec { get; set; }

        /// <summary>
        /// Trims dish_no and adds the trimmed spec in brackets only when it has text: "A01 " with "
        /// L" gives "A01(L)", with a blank spec just "A01"; dish_no must be set.
        /// </summary>
        public string dishno_and_spec
        {
            get
            {
                string ret = dish_no.Trim();
                if (!string.IsNullOrWhiteSpace(dish_spec))
                {
                    ret += "(" + dish_spec.Trim() + ")";
                }
                return ret;
            }
        }

        public DateTime oper_date { get; set; }

    }

    [Serializable]
    public class TableTypeDishRangeParamModel
    {

        public string branch_no { get; set; }

        public string table_typeno { get; set; }

        public List<TableType_DishRangeModel> dish_lst { get; set; }

    }

}
