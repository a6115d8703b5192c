/*
 * Defines HandoverTotal, a row of a two-column layout that holds a left item and value, a right
 * item and value, a font size and an upload mark, and HandoverTotalMap, which binds it to the
 * selrofen_u_handover_total table. Both amounts are strings, so the map limits them to 20
 * characters, the same as the item texts. The map configures each property in turn and finishes
 * with the base registration call.
 */
using System;
using System.Linq.Expressions;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.Pos
{
     /// <summary>
     /// UUID is not declared here, so the map reads it from BaseEntity, which this class extends.
     /// </summary>
     [Serializable]
    public class HandoverTotal : BaseEntity
    {
        ///<summary>   
        /// id   
        ///</summary>        
        public virtual int Id { get; set; }

        ///<summary>   
        /// 行号   
        ///</summary>        
        public virtual int Row { get; set; }

        ///<summary>   
        /// 左侧内容   
        ///</summary>        
        public virtual string Item { get; set; }

        ///<summary>   
        /// 左侧数值   
        ///</summary>        
        public virtual string Amount { get; set; }

        ///<summary>   
        /// 右侧列名    
        ///</summary>        
        public virtual string Item2 { get; set; }

        ///<summary>   
        /// 右侧数值   
        ///</summary>        
        public virtual string Amount2 { get; set; }

        ///<summary>   
        /// 字体大小   
        ///</summary>        
        public virtual int? Height { get; set; }

        ///<summary>   
        /// 上传标记   
        ///</summary>        
        public virtual string Upflag { get; set; }
    }
    
    public class HandoverTotalMap : EntityMappingConfiguration<HandoverTotal>
    {
        public HandoverTotalMap()
        {
            this.Table("selrofen_u_handover_total");
            this.Property(entity => entity.Id).HasColumnName("int_id").HasPrimaryKey().AddToEntityMapping();
            // Row is the second key column, so several rows can share one Id as long as their Row
            // numbers differ.
            this.Property(entity => entity.Row).HasColumnName("int_row").HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.Item).HasColumnName("vch_item").IsRequired(false).HasMaxLength(20).AddToEntityMapping();
            this.Property(entity => entity.Amount).HasColumnName("num_amount").IsRequired(false).HasMaxLength(20).AddToEntityMapping();
            this.Property(entity => entity.Item2).HasColumnName("vch_item2").IsRequired(false).HasMaxLength(20).AddToEntityMapping();
            this.Property(entity => entity.Amount2).HasColumnName("num_amount2").IsRequired(false).HasMaxLength(20).AddToEntityMapping();
            // Height is nullable both in the class and in the column, so a row may omit the font
            // size.
            this.Property(entity => entity.Height).HasColumnName("int_height").IsRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Upflag).HasColumnName("ch_upflag").IsRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.UUID).HasColumnName("UUID").IsRequired().HasMaxLength(40).AddToEntityMapping();

            base.AddToEntityMapping();
        }
    }
}
