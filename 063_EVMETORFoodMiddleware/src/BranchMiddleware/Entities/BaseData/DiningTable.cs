/*
 * Describes one dining seat as an entity and maps it onto the selrofen_bt_table table.
 * DiningTableMap takes every property declared in DiningTable and names its column. It marks
 * Tableno, Temp and Id with HasPrimaryKey, and sets whether each column is required and how long a
 * string may be. The closing AddToEntityMapping call comes after all of the property calls.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;
using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.BaseData
{
    /// <summary>
    /// 餐位
    /// </summary>
    [Serializable]
    public class DiningTable:BaseEntity
    {
        /// <summary>
        /// 餐位主键
        /// </summary>
        public virtual int Id { get; set; }

        /// <summary>
        /// 餐位号
        /// </summary>
        public virtual string Tableno { get; set; }
        /// <summary>
        /// 厅房分类
        /// </summary>
        public virtual string Temp { get; set; }

        /// <summary>
        /// These properties carry no comments of their own; their column names, lengths and
        /// nullability are set in DiningTableMap, where the flag-like ones such as Lockflag, State
        /// and Kind are limited to a single character.
        /// </summary>
        public virtual string Tablename { get; set; }
        public virtual string Typeno { get; set; }
        public virtual string Areano { get; set; }
        /// <summary>
        /// Person is an int, so an unset person count reads 0.
        /// </summary>
        public virtual int Person { get; set; }
        public virtual string Billno { get; set; }
        public virtual string Lockflag { get; set; }
        public virtual string State { get; set; }
        /// <summary>
        /// Opertime is nullable, matching its column being mapped as not required, so an unset
        /// operation time stays null rather than becoming DateTime.MinValue.
        /// </summary>
        public virtual DateTime? Opertime { get; set; }
        public virtual string Kind { get; set; }
        public virtual string Wayno { get; set; }
        public virtual string Lockman { get; set; }
        public virtual string Stopflag { get; set; } 
        public virtual string CardId { get; set; }

        /// <summary>
        /// 预打印菜码单项目id
        /// </summary>
        public int ReceiptPrePrintProjectId { get; set; }
        /// <summary>
        /// 搭台结算小票打印
        /// </summary>
        public int ReceiptTotalPrintProjectId { get; set; }
        public string BanquetTypeNo { get; set; }
        public string LockNote { get; set; }

        public DiningTable() { }
    }
    public class DiningTableMap : EntityMappingConfiguration<DiningTable>
    {
        public DiningTableMap()
        {
            this.Table("selrofen_bt_table");

            // Tableno, Temp and Id each get HasPrimaryKey, so the key declared here spans these
            // three columns rather than Id alone.
            this.Property(entity => entity.Tableno).HasColumnName("ch_tableno").HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.Temp).HasColumnName("ch_temp").HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.Id).HasColumnName("int_id").HasPrimaryKey().AddToEntityMapping();
            // Tablename is the only column outside the key that is marked required, and it allows
            // at most 12 characters.
            this.Property(entity => entity.Tablename).HasColumnName("vch_tablename").IsRequired().HasMaxLength(12).AddToEntityMapping();
            this.Property(entity => entity.Typeno).HasColumnName("ch_typeno").IsRequired(false).HasMaxLength(2).AddToEntityMapping();
            this.Property(entity => entity.Areano).HasColumnName("ch_areano").IsRequired(false).HasMaxLength(2).AddToEntityMapping();
            this.Property(entity => entity.Person).HasColumnName("int_person").IsRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Billno).HasColumnName("ch_billno").IsRequired(false).HasMaxLength(15).AddToEntityMapping();
            this.Property(entity => entity.Lockflag).HasColumnName("ch_lockflag").IsRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.State).HasColumnName("ch_state").IsRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Opertime).HasColumnName("dt_opertime").IsRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Kind).HasColumnName("ch_kind").IsRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Wayno).HasColumnName("ch_wayno").IsRequired(false).HasMaxLength(2).AddToEntityMapping();
            this.Property(entity => entity.Lockman).HasColumnName("ch_lockman").IsRequired(false).HasMaxLength(6).AddToEntityMapping();
            this.Property(entity => entity.Stopflag).HasColumnName("ch_stopflag").IsRequired(false).HasMaxLength(6).AddToEntityMapping();
            this.Property(entity => entity.CardId).HasColumnName("vch_cardid").IsRequired(false).HasMaxLength(100).AddToEntityMapping();
            // The two receipt project ids use their property names as column names, without the
            // int_ style prefix used elsewhere; as int values they read 0 when never set.
            this.Property(entity => entity.ReceiptPrePrintProjectId).HasColumnName("ReceiptPrePrintProjectId").IsRequired(false).AddToEntityMapping();
            this.Property(entity => entity.ReceiptTotalPrintProjectId).HasColumnName("ReceiptTotalPrintProjectId").IsRequired(false).AddToEntityMapping();
            this.Property(entity => entity.BanquetTypeNo).HasColumnName("vch_BanquetTypeNo").IsRequired(false).HasMaxLength(2).AddToEntityMapping();
            // LockNote allows up to 200 characters, the widest column in this mapping, against 100
            // for CardId.
            this.Property(entity => entity.LockNote).HasColumnName("vch_lock_note").IsRequired(false).HasMaxLength(200).AddToEntityMapping();
            this.AddToEntityMapping();
        }
    }
}
