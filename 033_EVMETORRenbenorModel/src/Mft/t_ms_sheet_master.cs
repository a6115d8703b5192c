/*
 * Defines a sheet as a master record holding a list of detail lines; both classes are serializable
 * and extend BaseEntity. t_ms_sheet_master keeps the header: sheet number, the combined item with
 * its quantity and price, department and warehouse codes, approval, payment, operator and date
 * fields. Each t_ms_sheet_detail keeps one item line with quantities and prices. A line points
 * back through Master and to item data through item, while the master reaches its lines through
 * Details; nothing here links the two sides, so code that adds a line sets both.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace EVMETOR.Renbenor.Model.Mft
{
   [System.SerializableAttribute()]
    public partial class t_ms_sheet_master : BaseEntity
    {

        [DisplayName("单据号")]
        public virtual string sheet_no
        {
            set;get;
        }

        [DisplayName("加工商品编码")]
        public virtual string Comb_item_no
        {
            set;get;
        }

        [DisplayName("生产部门")]
        public virtual string DeptNo
        {
            set;get;
        }

        public virtual string Com_flag
        {
            set;get;
        }
        public virtual string In_flag
        {
            set;get;
        }

        [DisplayName("备注")]
        public virtual string Memo
        {
            set;get;
        }
        public virtual int? Print_num
        {
            set;get;
        }
        public virtual string Modified_id
        {
            set;get;
        }

        public virtual DateTime? Modified_date
        {
            set;get;
        }
        public virtual string End_flag
        {
            set;get;
        }
        public virtual string Bom_no
        {
            set;get;
        }

        public virtual string Group_no
        {
            set;get;
        }

        public virtual string Bs_type
        {
            set;get;
        }

        [DisplayName("原料仓库")]
        public virtual string Bom_branch_no
        {
            set;get;
        }

        /// <summary>
        /// Com_item_qty and Price are nullable, so an unset quantity or price reads null rather
        /// than 0, and any total built from them must handle null.
        /// </summary>
        [DisplayName("数量")]
        public virtual decimal? Com_item_qty
        {
            set;get;
        }

        [DisplayName("单价")]
        public virtual decimal? Price
        {
            set;get;
        }
        public virtual string Trans_no
        {
            set;get;
        }
        public virtual string Db_no
        {
            set;get;
        }

        [DisplayName("原料仓库")]
        public virtual string Branch_no
        {
            set;get;
        }
        public virtual string D_branch_no
        {
            set;get;
        }
        public virtual string Voucher_no
        {
            set;get;
        }
        public virtual string Supcust_no
        {
            set;get;
        }

        public virtual string Coin_no
        {
            set;get;
        }
        public virtual string Pay_way
        {
            set;get;
        }
        public virtual DateTime? Pay_date
        {
            set;get;
        }
        public virtual string Approve_flag
        {
            set;get;
        }

        [DisplayName("制单日期")]
        public virtual DateTime? oper_date
        {
            set;get;
        }

        [DisplayName("审核日期")]
        public virtual DateTime? Work_date
        {
            set;get;
        }
        public virtual DateTime? Valid_date
        {
            set;get;
        }
        public virtual decimal? Order_amt
        {
            set;get;
        }
        public virtual string Order_status
        {
            set;get;
        }

        [DisplayName("业务员")]
        public virtual string Order_man
        {
            set;get;
        }

        [DisplayName("制单人")]
        public virtual string oper_id
        {
            set;get;
        }

        [DisplayName("审核人")]
        public virtual string Confirm_man
        {
            set;get;
        }
        public virtual string Trans_flag
        {
            set;get;
        }
        public virtual string Acct_flag
        {
            set;get;
        }
        /// <summary>
        /// Sheet_amt is stored as given; nothing here sums it from the Details lines, so it matches
        /// them only if the code saving the sheet keeps it in step.
        /// </summary>
        public virtual decimal? Sheet_amt
        {
            set;get;
        }
        public virtual string Branch_flag
        {
            set;get;
        }


        /// <summary>
        /// Typed as IList so any list can be assigned; nothing keeps each line's Master or sheet_no
        /// matching the master that holds it.
        /// </summary>
        public virtual IList<t_ms_sheet_detail> Details { get;set; }


        public t_ms_sheet_master()
        {
            // Every new master starts with an empty list rather than null, so lines can be added
            // at once without a null check.
            Details = new List<t_ms_sheet_detail>();
        }

    }

 [System.SerializableAttribute()]
    public partial class t_ms_sheet_detail : BaseEntity
    {

        /// <summary>
        /// flow_id is the only non-nullable number in a detail line, so an unset one reads 0.
        /// </summary>
        public virtual decimal flow_id
        {
            set;get;
        }
        /// <summary>
        /// sheet_no is kept as its own string beside Master, so the two can disagree; moving a line
        /// to another master means updating both.
        /// </summary>
        public virtual string sheet_no
        {
            set;get;
        }
        public virtual string item_no
        {
            set;get;
        }
        /// <summary>
        /// Every quantity and price from here on is nullable. A line can carry Order_qty without
        /// Real_qty, and nothing here derives Sub_amt or Tax from them.
        /// </summary>
        public virtual decimal? Order_qty
        {
            set;get;
        }
        public virtual decimal? Real_qty
        {
            set;get;
        }
        public virtual decimal? Large_qty
        {
            set;get;
        }
        public virtual decimal? Orgi_price
        {
            set;get;
        }
        public virtual decimal? Valid_price
        {
            set;get;
        }
        public virtual decimal? Sub_amt
        {
            set;get;
        }
        public virtual decimal? Tax
        {
            set;get;
        }
        public virtual decimal? Send_qty
        {
            set;get;
        }
        public virtual decimal? Sale_price
        {
            set;get;
        }
        public virtual decimal? Come_num
        {
            set;get;
        }
        public virtual string Memo
        {
            set;get;
        }
        public virtual string Bom_no
        {
            set;get;
        }
        public virtual string Branch_no
        {
            set;get;
        }
        public virtual DateTime? Produce_date
        {
            set;get;
        }

        /// <summary>
        /// Starts null and is not set when a line is added to Details, so the caller assigns it.
        /// </summary>
        public virtual t_ms_sheet_master Master { get; set; }
        /// <summary>
        /// Starts null, and nothing here checks that item and item_no refer to the same item.
        /// </summary>
        public virtual t_bd_item_info item { get; set; }
    }

}
