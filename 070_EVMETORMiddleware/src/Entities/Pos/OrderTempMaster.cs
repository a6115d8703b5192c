/*
 * Holds the header of a temporary bill and maps it onto a single table: who worked on it and when,
 * whether it was cancelled or put on hold, how it is served, its flow step and whether it has been
 * uploaded. OrderTempMaster carries the values as virtual auto-properties with no logic of its
 * own. OrderTempMasterMap's constructor binds each of the fifteen properties to a column, making
 * Billno the sole key and giving the other columns lengths and required flags. It uses the same
 * ch_billno column name as the dish-memo and table-level mappings in this namespace.
 */
using System;
using EVMETOR.Core;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
namespace EVMETOR.Middleware.Entities.Pos
{
    /// <summary>
    /// 临时单据主表
    /// </summary>
    [Serializable]
    public class OrderTempMaster : BaseEntity
    {
        /// <summary>
        /// 单据
        /// </summary>
        public virtual string Billno
        {
            get;
            set;
        }
        /// <summary>
        /// 状态
        /// </summary>
        public virtual string State
        {
            get;
            set;
        }
        /// <summary>
        /// 操作单位
        /// </summary>
        public virtual string Workno
        {
            get;
            set;
        }
        /// <summary>
        /// 操作员
        /// </summary>
        public virtual string OperID
        {
            get;
            set;
        }
        /// <summary>
        /// 操作时间
        /// </summary>
        public virtual DateTime OperDate
        {
            get;
            set;
        }
        /// <summary>
        /// 删除操作员
        /// </summary>
        public virtual string Cancel
        {
            get;
            set;
        }
        /// <summary>
        /// 删除时间
        /// </summary>
        public virtual DateTime? DtCancel
        {
            get;
            set;
        }
        /// <summary>
        /// 是否挂单
        /// </summary>
        public virtual int Hangbillno
        {
            get;
            set;
        }
        /// <summary>
        /// 打折项目
        /// </summary>
        public virtual string Disproject
        {
            get;
            set;
        }
        /// <summary>
        /// 主台号
        /// </summary>
        public virtual string MainTableno
        {
            get;
            set;
        }
        /// <summary>
        /// 经营模式1外卖2外带3堂吃4宴会5会员
        /// </summary>
        public virtual string Busmode
        {
            get;
            set;
        }
        /// <summary>
        /// 经营类型2堂吃3外卖4外带5快餐
        /// </summary>
        public virtual string Bustype
        {
            get;
            set;
        }
        /// <summary>
        /// 上传标识0未上传1已上传
        /// </summary>
        public virtual string Upflag
        {
            get;
            set;
        }
        /// <summary>
        /// 流水号（关联相关操作）0开单1加菜2部分退菜3结帐...8清台
        /// </summary>
        public virtual int FlowNo
        {
            get;
            set;
        }
        /// <summary>
        /// 营业状态
        /// </summary>
        public virtual string Business
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Maps OrderTempMaster onto selrofen_u_tmp_master. There is one row per Billno, because Billno is
    /// the only key column.
    /// </summary>
    public class OrderTempMasterMap : EntityMappingConfiguration<OrderTempMaster>
    {
        public OrderTempMasterMap()
        {
            //映射表名
            this.Table("selrofen_u_tmp_master");
            //映射属性
            this.Property(entity => entity.Billno).HasColumnName("ch_billno").HasPrimaryKey().AddToEntityMapping();
            // State is optional and one character wide, so any status code must be a single
            // character.
            this.Property(entity => entity.State).HasColumnName("ch_state").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Workno).HasColumnName("ch_workno").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
            // Operator IDs are limited to six characters, the same width as the cancelling
            // operator in vch_cancel below.
            this.Property(entity => entity.OperID).HasColumnName("vch_operID").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            // OperDate is a non-nullable DateTime, so an unset value is DateTime.MinValue rather
            // than null, although the column is declared optional; DtCancel, by contrast, is
            // nullable and stays null until a cancellation time is set.
            this.Property(entity => entity.OperDate).HasColumnName("dt_operdate").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Cancel).HasColumnName("vch_cancel").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            this.Property(entity => entity.DtCancel).HasColumnName("dt_cancel").HasRequired(false).AddToEntityMapping();
            // Hangbillno and FlowNo are plain ints, so they read as 0 when never set, even though
            // their columns are optional.
            this.Property(entity => entity.Hangbillno).HasColumnName("int_hangbillno").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Disproject).HasColumnName("vch_disproject").HasRequired(false).HasMaxLength(40).AddToEntityMapping();
            // The main table number is at most four characters wide.
            this.Property(entity => entity.MainTableno).HasColumnName("ch_main_tableno").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
            // Busmode and Bustype are the first required columns. Each mode code listed on Busmode
            // is a single digit and fits its one-character column, while Bustype allows two
            // characters.
            this.Property(entity => entity.Busmode).HasColumnName("ch_busmode").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Bustype).HasColumnName("ch_bustype").HasRequired(true).HasMaxLength(2).AddToEntityMapping();
            // Upflag is required, so a new header needs an upload value from the start, such as
            // the 0 for "not uploaded" named in the property's comment.
            this.Property(entity => entity.Upflag).HasColumnName("ch_upflag").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.FlowNo).HasColumnName("int_flowNo").HasRequired(false).AddToEntityMapping();
            // The business status is an optional single character.
            this.Property(entity => entity.Business).HasColumnName("ch_business").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            // Called once, after all fifteen property lines have been added.
            this.AddToEntityMapping();
        }
    }
}
