/*
 * Configures how OrderTable rows are stored in the branch table selrofen_u_table, with each row
 * tying one bill to one table number. The constructor builds the whole mapping with one fluent
 * chain per property. Each chain names the column, marks it as key, required or optional, gives
 * strings a width, and adds it with AddToEntityMapping, and the constructor then registers the
 * entity. Every property that OrderTable declares is mapped, plus UUID from BaseEntity. Shared
 * widths such as ch_workno 20 and vch_operID 6 match MasterMap, so values copied between a bill
 * header and its table rows fit both.
 */
using EVMETOR.Food.Branch.Core.Data.Mapping;
using EVMETOR.Food.Branch.Core.Data;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Pos
{
    /// <summary>
    /// Maps OrderTable to selrofen_u_table with a composite key of ch_billno and ch_tableno. One bill
    /// can therefore own several tables, and one table can appear on many bills.
    /// </summary>
    public class TableMap : EntityMappingConfiguration<OrderTable>
    {
        /// <summary>
        /// UUID is the only column marked required. The two key columns carry no required flag or
        /// width, and every other column is optional. Note that ch_upflag is optional here, while
        /// MasterMap marks the header's ch_upflag as required. Widths run from 2 for ch_wayno,
        /// ch_origin and vch_BanquetTypeNo up to 100 for billnomemo. num_cost and num_deposit get
        /// no length or precision.
        /// </summary>
        public TableMap()
        {
            // As an example of the composite key, bill A1 seated at tables 01 and 02 gives rows
            // (A1, 01) and (A1, 02), and a second (A1, 01) clashes with the first.
            this.Table("selrofen_u_table");
            
            //Bill No
            this.Property(entity => entity.Billno)
                .HasColumnName("ch_billno")
                .HasPrimaryKey()
                .AddToEntityMapping();
            
            //TableNo
            this.Property(entity => entity.TableNo)
                .HasColumnName("ch_tableno")
                .HasPrimaryKey()
                .AddToEntityMapping();
            
            //State
            this.Property(entity => entity.State)
                .HasColumnName("ch_state")
                .HasRequired(false)
                .HasMaxLength(1)
                .AddToEntityMapping();

            //Person
            this.Property(entity => entity.Person)
                .HasColumnName("int_person")
                .HasRequired(false)
                .AddToEntityMapping();

            //Memo
            this.Property(entity => entity.Memo)
                .HasColumnName("vch_memo")
                .HasRequired(false)
                .HasMaxLength(40)
                .AddToEntityMapping();

            //OperID
            this.Property(entity => entity.OperID)
                .HasColumnName("vch_operID")
                .HasRequired(false)
                .HasMaxLength(6)
                .AddToEntityMapping();

            //MarkId
            this.Property(entity => entity.MarkId)
                .HasColumnName("vch_markid")
                .HasRequired(false)
                .HasMaxLength(6)
                .AddToEntityMapping();

            //Waiter
            this.Property(entity => entity.Waiter)
                .HasColumnName("vch_waiter")
                .HasRequired(false)
                .HasMaxLength(6)
                .AddToEntityMapping();

            //DtOperdate
            this.Property(entity => entity.DtOperdate)
                .HasColumnName("dt_operdate")
                .HasRequired(false)
                .AddToEntityMapping();

            //Cancel
            this.Property(entity => entity.Cancel)
                .HasColumnName("vch_cancel")
                .HasRequired(false)
                .HasMaxLength(6)
                .AddToEntityMapping();

            //DtCancel
            this.Property(entity => entity.DtCancel)
                .HasColumnName("dt_cancel")
                .HasRequired(false)
                .AddToEntityMapping();

            //Print
            this.Property(entity => entity.Print)
                .HasColumnName("int_print")
                .HasRequired(false)
                .AddToEntityMapping();

            //Cost
            this.Property(entity => entity.Cost)
                .HasColumnName("num_cost")
                .HasRequired(false)
                .AddToEntityMapping();

            //PayNo
            this.Property(entity => entity.PayNo)
                .HasColumnName("ch_payno")
                .HasRequired(false)
                .HasMaxLength(15)
                .AddToEntityMapping();

            //Deposit
            this.Property(entity => entity.Deposit)
                .HasColumnName("num_deposit")
                .HasRequired(false)
                .AddToEntityMapping();

            //Continue
            this.Property(entity => entity.Continue)
                .HasColumnName("ch_continue")
                .HasRequired(false)
                .HasMaxLength(15)
                .AddToEntityMapping();

            //Workno
            this.Property(entity => entity.Workno)
                .HasColumnName("ch_workno")
                .HasRequired(false)
                .HasMaxLength(20)
                .AddToEntityMapping();

            //WayNo
            this.Property(entity => entity.WayNo)
                .HasColumnName("ch_wayno")
                .HasRequired(false)
                .HasMaxLength(2)
                .AddToEntityMapping();

            //Upflag
            this.Property(entity => entity.Upflag)
                .HasColumnName("ch_upflag")
                .HasRequired(false)
                .HasMaxLength(1)
                .AddToEntityMapping();

            //UUID
            this.Property(entity => entity.UUID)
                .HasColumnName("UUID")
                .HasRequired()
                .HasMaxLength(40)
                .AddToEntityMapping();

            //ChOrigin
            this.Property(entity => entity.ChOrigin)
                .HasColumnName("ch_origin")
                .HasRequired(false)
                .HasMaxLength(2)
                .AddToEntityMapping();

            //BillnoMemo
            this.Property(entity => entity.BillnoMemo)
                .HasColumnName("billnomemo")
                .HasRequired(false)
                .HasMaxLength(100)
                .AddToEntityMapping();

            //BanquetTypeNo
            this.Property(entity => entity.BanquetTypeNo)
                .HasColumnName("vch_BanquetTypeNo")
                .HasRequired(false)
                .HasMaxLength(2)
                .AddToEntityMapping();
            
            // Runs once, after every property chain, so the registration it makes for the whole
            // entity sees both key columns and all twenty-three mapped properties.
            this.AddToEntityMapping();
        }
    }
}
