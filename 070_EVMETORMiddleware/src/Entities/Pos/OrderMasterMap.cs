/*
 * Declares the serializable OrderMaster_Hq entity, made of virtual auto-properties on top of
 * BaseEntity, and the mapping that binds it to the table cyhq_u_master. The map class's
 * constructor links each property to a column with length, key and required settings, then calls
 * AddToEntityMapping last. The key is the pair ch_billno and ch_branchno, and ch_branchno also
 * keys the dish rows.
 */
using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;


namespace EVMETOR.Middleware.Entities.Pos
{
    /// <summary>
    /// 单据主档
    /// </summary>
    [Serializable]
    public class OrderMaster_Hq : BaseEntity
    {
        /// <summary>
        /// 单据编号
        /// </summary>
        public virtual string Billno { get; set; }
        /// <summary>
        /// 企业编号
        /// </summary>
        public virtual string BranchNo { get; set; }
        /// <summary>
        /// 单据状态
        /// </summary>
        public virtual string State { get; set; }
        /// <summary>
        /// 工作站
        /// </summary>
        public virtual string Workno { get; set; }

        /// <summary>
        /// 操作员编码
        /// </summary>
        public virtual string OperID { get; set; }
        /// <summary>
        /// 操作时间
        /// </summary>
        public virtual DateTime OperDate { get; set; }

        /// <summary>
        /// 退单授权人
        /// </summary>
        public virtual string Cancel { get; set; }
        /// <summary>
        /// 退单时间
        /// </summary>
        public virtual DateTime? DtCancel { get; set; }
        /// <summary>
        /// 挂单号
        /// </summary>
        public virtual int Hangbillno { get; set; }
        /// <summary>
        /// 特殊说明
        /// </summary>
        public virtual string Disproject { get; set; }
        /// <summary>
        /// 主台号
        /// </summary>
        public virtual string MainTableno { get; set; }
        /// <summary>
        /// 用餐方式（china=堂食,other=外卖）
        /// </summary>
        public virtual string Busmode { get; set; }
        /// <summary>
        /// 业务类型
        /// </summary>
        public virtual string Bustype { get; set; }
        /// <summary>
        /// 上传标志
        /// </summary>
        public virtual string Upflag { get; set; }
        /// <summary>
        /// FlowNo is a non-nullable int, so an unset value reads as 0. It maps to int_flowNo.
        /// </summary>
        public virtual int FlowNo { get; set; }
        /// <summary>
        /// 业务标记
        /// </summary>
        public virtual string Business { get; set; }

         
    }
    /// <summary>
    /// Has no fields; everything is set in its constructor.
    /// </summary>
    public class OrderMaster_HqMap: EntityMappingConfiguration<OrderMaster_Hq>
    {
        public OrderMaster_HqMap()
        {
            this.Table("cyhq_u_master");

            // Billno gets no maximum length here, while the dish mapping limits its ch_billno
            // column to 15 characters.
            this.Property(entity => entity.Billno)
                .HasColumnName("ch_billno")
                .HasPrimaryKey();

            this.Property(entity => entity.BranchNo)
                .HasColumnName("ch_branchno")
                .HasPrimaryKey();
            this.Property(entity => entity.State)
                .HasColumnName("ch_state")
                .HasMaxLength(1);
            this.Property(entity => entity.Workno)
               .HasColumnName("ch_workno")
               .HasMaxLength(20);

            this.Property(entity => entity.OperID)
                .HasColumnName("vch_operID")
                .HasMaxLength(6);
            this.Property(entity => entity.OperDate)
                .HasColumnName("dt_operdate");
            // Cancel and OperID share the six-character limit the dish mapping also uses for
            // vch_operID.
            this.Property(entity => entity.Cancel)
                .HasColumnName("vch_cancel")
                .HasMaxLength(6);
            // OperDate is a non-nullable DateTime and always holds a value. DtCancel is nullable
            // and can stay empty.
            this.Property(entity => entity.DtCancel)
               .HasColumnName("dt_cancel");
            this.Property(entity => entity.Hangbillno)
               .HasColumnName("int_hangbillno");
            this.Property(entity => entity.Disproject)
            .HasColumnName("vch_disproject")
            .HasMaxLength(40);

            // Four characters, the same width as ch_tableno in the dish mapping.
            this.Property(entity => entity.MainTableno)
               .HasColumnName("ch_main_tableno")
               .HasMaxLength(4);
            // Busmode, Bustype, Upflag and UUID are the only columns marked IsRequired; the two
            // key columns rely on HasPrimaryKey.
            this.Property(entity => entity.Busmode)
               .HasColumnName("ch_busmode")
               .HasMaxLength(1)
               .IsRequired();
            this.Property(entity => entity.Bustype)
               .HasColumnName("ch_bustype")
               .HasMaxLength(2)
               .IsRequired();
            this.Property(entity => entity.Upflag)
               .HasColumnName("ch_upflag")
               .HasMaxLength(1)
               .IsRequired();
            this.Property(entity => entity.FlowNo)
               .HasColumnName("int_flowNo");
            this.Property(entity => entity.Business)
              .HasColumnName("ch_business")
              .HasMaxLength(1); 

            // UUID is not declared among OrderMaster_Hq's own properties, so it comes from
            // BaseEntity.
            this.Property(entity => entity.UUID)
               .HasColumnName("UUID")
               .HasMaxLength(40)
               .IsRequired();
            // Runs after every column has been configured, as the final step of the constructor.
            AddToEntityMapping();
        }
    }


}
