/*
 * Builds the column mapping for UCp. The constructor names the selrofen_u_cp table, binds
 * properties two at a time to prefixed columns with key, required and length rules, and calls
 * AddToEntityMapping last, after every column is set. FlowID and PrintId are the only columns not
 * marked optional with HasRequired(false).
 */
using EVMETOR.Food.Branch.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Sys
{
    /// <summary>
    /// Maps UCp onto selrofen_u_cp, the sales order header table.
    /// </summary>
    public class UCpMap : EntityMappingConfiguration<UCp>
    {
        public UCpMap()
        {
            //映射表名(null为映射实体类名名称)
            base.Table("selrofen_u_cp");

            // FlowID is the key. Unlike SysProgramVersionMap's Id, it has no HasIdentity, and it
            // is the one int property given a length, which is 10.
            this.Property(entity => entity.FlowID).HasColumnName("int_flowID").HasMaxLength(10).HasPrimaryKey();
            // PrintId is the only explicitly required column, which matches its non-nullable int;
            // PrintIdRenbenor further down is optional.
            this.Property(entity => entity.PrintId).HasColumnName("int_print_id").HasRequired();

            this.Property(entity => entity.Name).HasColumnName("vch_name").HasRequired(false).HasMaxLength(20);
            this.Property(entity => entity.Type).HasColumnName("vch_type").HasRequired(false).HasMaxLength(16);

            // Billno is capped at 15 characters and Tableno at 4.
            this.Property(entity => entity.Billno).HasColumnName("ch_billno").HasRequired(false).HasMaxLength(15);
            this.Property(entity => entity.Tableno).HasColumnName("ch_tableno").HasRequired(false).HasMaxLength(4);

            // Tablename allows 255 characters, far more than TablenameMaster's 20 or
            // TablenameOut's 40.
            this.Property(entity => entity.Tablename).HasColumnName("vch_tablename").HasRequired(false).HasMaxLength(255);
            this.Property(entity => entity.TablenameMaster).HasColumnName("vch_tablename_master").HasRequired(false).HasMaxLength(20);

            // Numeric and date columns such as int_table get no HasMaxLength call; FlowID is the
            // exception.
            this.Property(entity => entity.Table).HasColumnName("int_table").HasRequired(false);
            this.Property(entity => entity.Waitid).HasColumnName("vch_waitid").HasRequired(false).HasMaxLength(10);

            this.Property(entity => entity.Waiter).HasColumnName("vch_waiter").HasRequired(false).HasMaxLength(20);
            this.Property(entity => entity.OperID).HasColumnName("vch_operID").HasRequired(false).HasMaxLength(10);

            this.Property(entity => entity.Opername).HasColumnName("vch_opername").HasRequired(false).HasMaxLength(20);
            this.Property(entity => entity.Person).HasColumnName("int_person").HasRequired(false);

            // num_amount gets neither a length nor a precision here.
            this.Property(entity => entity.Amount).HasColumnName("num_amount").HasRequired(false);
            this.Property(entity => entity.TablenameOut).HasColumnName("ch_tablename_out").HasRequired(false).HasMaxLength(40);

            this.Property(entity => entity.Space).HasColumnName("int_space").HasRequired(false);
            this.Property(entity => entity.Operdate).HasColumnName("dt_operdate").HasRequired(false);

            // Flag, Nocomplete and Finishflag are each limited to one character.
            this.Property(entity => entity.Flag).HasColumnName("ch_flag").HasRequired(false).HasMaxLength(1);
            this.Property(entity => entity.Printdate).HasColumnName("dt_printdate").HasRequired(false);

            this.Property(entity => entity.Nocomplete).HasColumnName("ch_nocomplete").HasRequired(false).HasMaxLength(1);
            this.Property(entity => entity.Orderdate).HasColumnName("dt_orderdate").HasRequired(false);

            this.Property(entity => entity.Count).HasColumnName("int_count").HasRequired(false);
            this.Property(entity => entity.PrintIdRenbenor).HasColumnName("int_print_id_renbenor").HasRequired(false);

            // Sheetmemo allows 200 characters, while Memo allows only 40.
            this.Property(entity => entity.Sheetmemo).HasColumnName("vch_sheetmemo").HasRequired(false).HasMaxLength(200);
            this.Property(entity => entity.Memo).HasColumnName("vch_memo").HasRequired(false).HasMaxLength(40);

            this.Property(entity => entity.Dinner).HasColumnName("num_dinner").HasRequired(false);
            this.Property(entity => entity.Finishflag).HasColumnName("ch_finishflag").HasRequired(false).HasMaxLength(1);

            // Workno and Getfoodno are text columns of 20 and 10 characters, while Voucherno
            // between them is numeric.
            this.Property(entity => entity.Workno).HasColumnName("ch_workno").HasRequired(false).HasMaxLength(20);
            this.Property(entity => entity.Voucherno).HasColumnName("int_voucherno").HasRequired(false);

            this.Property(entity => entity.Getfoodno).HasColumnName("ch_getfoodno").HasRequired(false).HasMaxLength(10);
            this.Property(entity => entity.Deliver).HasColumnName("dt_deliver").HasRequired(false);

            //映射此实体
            base.AddToEntityMapping();
        }
    }
}
