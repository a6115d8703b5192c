/*
 * Defines HangBill, a record with a header id, a number, a date, an operator, a table number and a
 * mode, and HangbillMap, which binds each property to a column of selrofen_u_hangbill with its
 * nullability and its length limit.
 */
using System;
using System.Linq.Expressions;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.Pos
{
     [Serializable]
    public class HangBill : BaseEntity
    {
        ///<summary>   
        /// 表头ID   
        ///</summary>        

        public virtual int IntId { get; set; }

        ///<summary>   
        /// 挂单号   
        ///</summary>        

        public virtual string Hangbillno { get; set; }

        ///<summary>   
        /// 挂单日期   
        ///</summary>        

        public virtual Nullable<DateTime> Operdate { get; set; }

        ///<summary>   
        /// 挂单操作员   
        ///</summary>        

        public virtual string OperID { get; set; }

        ///<summary>   
        /// 台号   
        ///</summary>        

        public virtual string Tableno { get; set; }

        ///<summary>   
        /// 方式   
        ///</summary>        

        public virtual string Mode { get; set; }
    }
    
    public class HangbillMap : EntityMappingConfiguration<HangBill>
    {
        public HangbillMap()
        {
            this.Table("selrofen_u_hangbill");
            // IntId alone is the key, so each header id identifies exactly one row.
            this.Property(entity => entity.IntId).HasColumnName("int_id").HasPrimaryKey().AddToEntityMapping();
            // Hangbillno is the only required column besides the key and holds at most 15
            // characters.
            this.Property(entity => entity.Hangbillno).HasColumnName("ch_hangbillno").IsRequired().HasMaxLength(15).AddToEntityMapping();
            // Operdate is Nullable<DateTime> in the class, which matches this column being marked
            // not required.
            this.Property(entity => entity.Operdate).HasColumnName("dt_operdate").IsRequired(false).AddToEntityMapping();
            this.Property(entity => entity.OperID).HasColumnName("vch_operID").IsRequired(false).HasMaxLength(6).AddToEntityMapping();
            this.Property(entity => entity.Tableno).HasColumnName("ch_tableno").IsRequired(false).HasMaxLength(4).AddToEntityMapping();
            // Mode is a single character, and longer values exceed the declared length.
            this.Property(entity => entity.Mode).HasColumnName("ch_mode").IsRequired(false).HasMaxLength(1).AddToEntityMapping();
            base.AddToEntityMapping();
        }
    }
}
