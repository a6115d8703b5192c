/*
 * Declares how the bill header entity OrderMaster is read from and written to the branch table.
 * Each property gets one fluent chain that names its column, marks it as key, required or
 * optional, and gives string columns a maximum width. The constructor does all the work, so
 * creating a MasterMap yields the complete mapping. Column names and widths match
 * OrderMaster_HqMap, with two differences: that map adds ch_branchno to the key, and it has no
 * ch_billnoonline or vch_discountmemo column. Changing a width or required flag here affects only
 * this branch mapping, not the headquarters one.
 */
using EVMETOR.Food.Branch.Core.Data.Mapping;
using EVMETOR.Food.Branch.Core.Data;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Pos
{
    /// <summary>
    /// Maps OrderMaster, the bill header, to the branch table selrofen_u_master. ch_billno is the only
    /// key, so each bill number holds one row in the branch store.
    /// </summary>
    public class MasterMap: EntityMappingConfiguration<OrderMaster>
    {
        /// <summary>
        /// Every chain ends with AddToEntityMapping, so each property is added only after its
        /// column name, key flag, required flag and width are set. Only Busmode, Bustype, Upflag
        /// and UUID are marked required. Every other column is optional, except the key, which is
        /// given neither a required flag nor a width. The widths that OrderMaster_HqMap and
        /// TableMap repeat are ch_workno 20, vch_operID 6, ch_main_tableno 4 and ch_bustype 2.
        /// </summary>
        public MasterMap()
        {
            // Names the branch table that every column below belongs to. OrderMaster_HqMap maps
            // the headquarters copy of a bill to cyhq_u_master instead.
            this.Table("selrofen_u_master");
            
            //Bill No
            this.Property(entity => entity.Billno)
                .HasColumnName("ch_billno")
                .HasPrimaryKey()
                .AddToEntityMapping();
            
            //Bill No
            this.Property(entity => entity.ChBillnoOnLine)
                .HasColumnName("ch_billnoonline")
                .HasRequired(false)
                .HasMaxLength(50)
                .AddToEntityMapping();
            
            //Bill State
            this.Property(entity => entity.State)
                .HasColumnName("ch_state")
                .HasRequired(false)
                .HasMaxLength(1)
                .AddToEntityMapping();

            //Work No
            this.Property(entity => entity.Workno)
                .HasColumnName("ch_workno")
                .HasRequired(false)
                .HasMaxLength(20)
                .AddToEntityMapping();

            //OperID
            this.Property(entity => entity.OperID)
                .HasColumnName("vch_operID")
                .HasRequired(false)
                .HasMaxLength(6)
                .AddToEntityMapping();

            //OperDate
            this.Property(entity => entity.OperDate)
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

            //Hangbillno
            this.Property(entity => entity.Hangbillno)
                .HasColumnName("int_hangbillno")
                .HasRequired(false)
                .AddToEntityMapping();

            //Disproject
            this.Property(entity => entity.Disproject)
                .HasColumnName("vch_disproject")
                .HasRequired(false)
                .HasMaxLength(40)
                .AddToEntityMapping();

            //MainTableno
            this.Property(entity => entity.MainTableno)
                .HasColumnName("ch_main_tableno")
                .HasRequired(false)
                .HasMaxLength(4)
                .AddToEntityMapping();

            //Busmode
            this.Property(entity => entity.Busmode)
                .HasColumnName("ch_busmode")
                .HasRequired()
                .HasMaxLength(1)
                .AddToEntityMapping();

            //Bustype
            this.Property(entity => entity.Bustype)
                .HasColumnName("ch_bustype")
                .HasRequired()
                .HasMaxLength(2)
                .AddToEntityMapping();

            //Upflag
            this.Property(entity => entity.Upflag)
                .HasColumnName("ch_upflag")
                .HasRequired()
                .HasMaxLength(1)
                .AddToEntityMapping();

            //FlowNo
            this.Property(entity => entity.FlowNo)
                .HasColumnName("int_flowNo")
                .HasRequired(false)
                .AddToEntityMapping();

            //Business
            this.Property(entity => entity.Business)
                .HasColumnName("ch_business")
                .HasRequired(false)
                .HasMaxLength(1)
                .AddToEntityMapping();

            //UUID
            this.Property(entity => entity.UUID)
                .HasColumnName("UUID")
                .HasRequired()
                .HasMaxLength(40)
                .AddToEntityMapping();

            //DiscountMemo
            this.Property(entity => entity.DiscountMemo)
                .HasColumnName("vch_discountmemo")
                .HasRequired(false)
                .HasMaxLength(500)
                .AddToEntityMapping();

            //sx_id
            this.Property(entity => entity.sx_id)
                .HasColumnName("sx_id")
                .HasRequired(false)
                .HasMaxLength(50)
                .AddToEntityMapping();
            
            // Runs once, after every property chain, so the registration it makes for the entity
            // as a whole sees the full column list and the single ch_billno key.
            this.AddToEntityMapping();
        }
    }
}
