/*
 * Describes one note or cooking instruction attached to a dish line of an open bill, and maps it
 * onto its database table. OrderTempDishMemo only holds the values as virtual auto-properties,
 * with no logic of its own. OrderTempDishMemoMap's constructor binds each of the fourteen
 * properties to a column by name and sets which columns are required and how long the strings may
 * be. Adding or renaming a property therefore means editing both classes, because the mapping
 * spells out every column itself.
 */
using System;
using EVMETOR.Core;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
namespace EVMETOR.Middleware.Entities.Pos
{
    /// <summary>
    /// 点菜备注做法
    /// </summary>
    [Serializable]
    public  class OrderTempDishMemo  : BaseEntity
    {
        /// <summary>
        /// 台账单号
        /// </summary>
        public virtual string ChBillno
        {
            get;
            set;
        }
        /// <summary>
        /// 编号
        /// </summary>
        public virtual string ChTableno
        {
            get;
            set;
        }
        /// <summary>
        /// 编号
        /// </summary>
        public virtual int IntId
        {
            get;
            set;
        }
        /// <summary>
        /// 做法编号
        /// </summary>
        public virtual int IntPmId
        {
            get;
            set;
        }
        /// <summary>
        /// 备注
        /// </summary>
        public virtual string VchPrintMemo
        {
            get;
            set;
        }
        /// <summary>
        /// 加价
        /// </summary>
        public virtual decimal NumPriceAdd
        {
            get;
            set;
        }
        /// <summary>
        /// 数量
        /// </summary>
        public virtual decimal NumNum
        {
            get;
            set;
        }
        /// <summary>
        /// 沽清数量
        /// </summary>
        public virtual decimal NumBack
        {
            get;
            set;
        }
        /// <summary>
        /// 1备注2做法
        /// </summary>
        public virtual string ChHand
        {
            get;
            set;
        }
        /// <summary>
        /// Y    按规则在结算明细显示（按规则：是否和个数）
        /// </summary>
        public virtual string ChQtyflag
        {
            get;
            set;
        }
        /// <summary>
        /// V004等用于打印的字段
        /// </summary>
        public virtual string ChNo
        {
            get;
            set;
        }
        /// <summary>
        /// 上传标识
        /// </summary>
        public virtual string ChUpflag
        {
            get;
            set;
        }
        /// <summary>
        /// 1数量加价
        /// </summary>
        public virtual string ChType
        {
            get;
            set;
        }
        /// <summary>
        /// 非要求数量的做法   N
        /// </summary>
        public virtual string ChMaterialflag
        {
            get;
            set;
        }
    }


    /// <summary>
    /// Maps notes and cooking instructions onto selrofen_u_tmp_orderdish_memo. The key has four parts:
    /// bill, table, dish line IntId and instruction IntPmId. A dish line can therefore carry many
    /// instructions, but the same instruction only once.
    /// </summary>
    public class OrderTempDishMemoMap : EntityMappingConfiguration<OrderTempDishMemo>
    {
        /// <summary>
        /// The table name is set before any column is configured; each following line configures
        /// one member's column name, key or required flag and, for strings, the maximum length.
        /// </summary>
        public OrderTempDishMemoMap()
        {
            //映射表名
            this.Table("selrofen_u_tmp_orderdish_memo");
            //映射属性
            this.Property(entity => entity.ChBillno).HasColumnName("ch_billno").HasPrimaryKey().AddToEntityMapping();
            // ChTableno is a key part next to ChBillno, so the same dish line number under one
            // bill can appear once for each table.
            this.Property(entity => entity.ChTableno).HasColumnName("ch_tableno").HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.IntId).HasColumnName("int_id").HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.IntPmId).HasColumnName("int_pm_id").HasPrimaryKey().AddToEntityMapping();
            // The note text is the only optional free-text column here, and its 50-character limit
            // exists only in this mapping; the string property itself sets no limit.
            this.Property(entity => entity.VchPrintMemo).HasColumnName("vch_print_memo").HasRequired(false).HasMaxLength(50).AddToEntityMapping();
            // The three decimal columns are required, and their properties are non-nullable
            // decimals, so a row always carries a number, 0 when the value was never set.
            this.Property(entity => entity.NumPriceAdd).HasColumnName("num_price_add").HasRequired(true).AddToEntityMapping();
            this.Property(entity => entity.NumNum).HasColumnName("num_num").HasRequired(true).AddToEntityMapping();
            this.Property(entity => entity.NumBack).HasColumnName("num_back").HasRequired(true).AddToEntityMapping();
            // ChHand, ChQtyflag and ChType are declared required and one character wide, so each
            // holds a single-letter or single-digit code and a longer code would not fit the
            // column.
            this.Property(entity => entity.ChHand).HasColumnName("ch_hand").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.ChQtyflag).HasColumnName("ch_qtyflag").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            // Four characters wide, which fits a print code such as V004 from the property's
            // comment.
            this.Property(entity => entity.ChNo).HasColumnName("ch_no").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
            this.Property(entity => entity.ChUpflag).HasColumnName("ch_upflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            // ChMaterialflag is optional, unlike the other one-character flags, so a row may leave
            // it null.
            this.Property(entity => entity.ChMaterialflag).HasColumnName("ch_materialflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.ChType).HasColumnName("ch_type").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            // Called once, after all fourteen property lines, the four key columns among them,
            // have been added.
            this.AddToEntityMapping();
        }
    }
}
