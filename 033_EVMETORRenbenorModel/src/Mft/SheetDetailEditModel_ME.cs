/*
 * Carries one editable detail row of a sheet as plain settable properties, with no logic between
 * them. It uses the same quantity and price names as t_ms_sheet_detail and adds item text fields
 * (item_name, item_subno, item_clsname, item_size, item_supcust) and the totals valid_price_notax,
 * total_tax and sale_price_sum, which the entity class does not hold. Nothing here computes those
 * totals, so whoever fills the row must set them.
 */
using System;

namespace EVMETOR.Renbenor.Model.Mft
{
    public class SheetDetailEditModel_ME
{
        /// <summary>
        /// flow_id is a non-nullable decimal, so a row never given one reads 0; every other number
        /// and produce_date are nullable and start null.
        /// </summary>
        public virtual decimal flow_id
        {
            set;
            get;
        }
        public virtual string sheet_no
        {
            set;
            get;
        }
        public virtual string item_no
        {
            set;
            get;
        }
        public virtual string item_name
        {
            set;
            get;
        }
        public virtual string item_subno
        {
            set;
            get;
        }
        public virtual string item_clsname
        {
            set;
            get;
        }
        public virtual string item_size
        {
            set;
            get;
        }
        public virtual string item_supcust
        {
            set;
            get;
        }
        public virtual decimal? come_num
        {
            set;
            get;
        }
        public virtual decimal? large_qty
        {
            set;
            get;
        }
        public virtual string memo
        {
            set;
            get;
        }
        public virtual DateTime? produce_date
        {
            set;
            get;
        }
        public virtual string pur_unit
        {
            set;
            get;
        }
        public virtual decimal? real_qty
        {
            set;
            get;
        }
        public virtual decimal? sale_price
        {
            set;
            get;
        }
        public virtual decimal? send_qty
        {
            set;
            get;
        }
        public virtual decimal? sub_amt
        {
            set;
            get;
        }
        public virtual decimal? tax
        {
            set;
            get;
        }
        public virtual string unit_no
        {
            set;
            get;
        }
        public virtual decimal? valid_price
        {
            set;
            get;
        }

        /// <summary>
        /// valid_price_notax, total_tax and sale_price_sum are stored as given and never
        /// recalculated here. A row can therefore hold totals that do not match its own
        /// valid_price, tax, sale_price or quantities unless the code filling it keeps them in
        /// step.
        /// </summary>
        public virtual decimal? valid_price_notax
        {
            set;
            get;
        }
        public virtual decimal? total_tax
        {
            set;
            get;
        }
        public virtual decimal? sale_price_sum
        {
            set;
            get;
        }
        public virtual string branch_no
        {
            set;
            get;
        }
    }
}
