/*
 * Declares, as abstract read-only properties, the layout values a display skin must supply: a
 * shared left width, then heights and per-column text styles for a header band, an item list with
 * a row separator color, and a totals band. It holds no state or logic of its own; a subclass
 * fills in every value.
 */
using System;
using System.Drawing;

namespace ViceDisplay
{
    //皮肤,不做控制,继承过后可改变皮肤
    public abstract class PlStyle
    {
        #region 共用
        public abstract Int32 PlLeftWidth { get;}
        #endregion

        #region 标题
        public abstract Int32 PlPay_plHeader_Height {get;}

        public abstract TextStyle PlHeader_ItemIndex_Style { get;}
        public abstract TextStyle PlHeader_ItemNo_Style { get;}
        public abstract TextStyle PlHeader_ItemName_Style { get;}
        public abstract TextStyle PlHeader_ItemQty_Style { get;}
        public abstract TextStyle PlHeader_ItemPrice_Style { get;}
        public abstract TextStyle PlHeader_ItemAmt_Style { get;}
        #endregion

        #region dgvItems
        public abstract Int32 PlPay_dgvItems_Row_Height {get;}
        public abstract Color RowSeparatorLineColor { get; }
        public abstract TextStyle DgvItems_ItemIndex_Style { get;}
        public abstract TextStyle DgvItems_ItemNo_Style { get;}
        public abstract TextStyle DgvItems_ItemName_Style { get;}
        /// <summary>
        /// Only the item list has an affix style beside the name; the header has no counterpart.
        /// </summary>
        public abstract TextStyle DgvItems_ItemNameAffix_Style { get; }
        public abstract TextStyle DgvItems_ItemQty_Style { get;}
        public abstract TextStyle DgvItems_ItemPrice_Style { get;}
        public abstract TextStyle DgvItems_ItemAmt_Style { get;}
        #endregion

        #region 统计
        public abstract Int32 PlPay_plTotal_Height { get;}
        public abstract TextStyle PlTotal_Qty_Style { get;}
        public abstract TextStyle PlTotal_Amt_Style { get;}
        #endregion
    }
}
