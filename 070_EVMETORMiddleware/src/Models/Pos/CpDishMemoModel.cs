/*
 * Holds a temporary dish remark record (dish number, remark text, optional price, remark number
 * and type) with no behaviour of its own.
 */
using System;

namespace EVMETOR.Middleware.Models.Pos
{
    /// <summary>
    /// 菜肴备注记录-临时
    /// </summary>
    [Serializable]
    public class CpDishMemoModel
    {
        public virtual string ChDishno { get; set; }
        public virtual string VchMemo { get; set; }
        public virtual decimal? NumPrice { get; set; }
        public virtual string ChMemono { get; set; }
        public virtual string Type { get; set; }

    }


}
