/*
 * Defines the UCp entity, a BaseEntity with one property per field, and UCpMap. The UCpMap
 * constructor names the selrofen_u_cp table, binds properties to columns one chain at a time, and
 * then calls base.AddToEntityMapping. FlowID is the sole primary key and PrintId the only property
 * marked required. Every other mapped property is optional, and every mapped value-type property
 * other than FlowID and PrintId is Nullable. Column prefixes mostly follow the property type: int_
 * for int, vch_ or ch_ for string, dt_ for DateTime and num_ for decimal, with num_dinner, an int?
 * column, as the one exception.
 */
namespace EVMETOR.Middleware.Entities.Sys
{
    using System;
    using EVMETOR.Core.Data;
    using EVMETOR.Core.Data.Mapping;
    
    /// <summary>
    /// Each property is virtual, so a subclass can override it. FlowID, PrintId and ProjectAreaId
    /// are plain int, so a new instance holds 0 in each, while the Nullable properties start as
    /// null.
    /// </summary>
    [Serializable]
    public class UCp : BaseEntity
    {   /// <summary>
        /// 编号
        /// </summary>
        public virtual int FlowID { get; set; }

        /// <summary>
        /// 收银单号
        /// </summary>
        public virtual int PrintId { get; set; }

        /// <summary>
        /// 客户名称
        /// </summary>
        public virtual string Name { get; set; }

        /// <summary>
        /// 客户类别
        /// </summary>
        public virtual string Type { get; set; }

        /// <summary>
        /// 区域编号
        /// </summary>
        public virtual int ProjectAreaId { get; set; }

        /// <summary>
        /// 区域名称
        /// </summary>
        public virtual string ProjectAreaName { get; set; }

        /// <summary>
        /// 消费单号
        /// </summary>
        public virtual string Areano { get; set; }

        /// <summary>
        /// 区域
        /// </summary>
        public virtual string Areaname { get; set; }

        /// <summary>
        /// 结算单号
        /// </summary>
        public virtual string Billno { get; set; }

        /// <summary>
        /// 餐台编号
        /// </summary>
        public virtual string Tableno { get; set; }

        /// <summary>
        /// 餐台名称
        /// </summary>
        public virtual string Tablename { get; set; }

        /// <summary>
        /// 主台名称
        /// </summary>
        public virtual string TablenameMaster { get; set; }

        /// <summary>
        /// 主台号
        /// </summary>
        public virtual System.Nullable<int> Table { get; set; }

        /// <summary>
        /// 服务员编号
        /// </summary>
        public virtual string Waitid { get; set; }

        /// <summary>
        /// 服务员
        /// </summary>
        public virtual string Waiter { get; set; }

        /// <summary>
        /// 操作员编号
        /// </summary>
        public virtual string OperID { get; set; }

        /// <summary>
        /// 操作员
        /// </summary>
        public virtual string Opername { get; set; }

        /// <summary>
        /// 人数
        /// </summary>
        public virtual System.Nullable<int> Person { get; set; }

        /// <summary>
        /// 金额
        /// </summary>
        public virtual System.Nullable<decimal> Amount { get; set; }

        /// <summary>
        /// 餐台名称
        /// </summary>
        public virtual string TablenameOut { get; set; }

        /// <summary>
        /// 区域号
        /// </summary>
        public virtual System.Nullable<int> Space { get; set; }

        /// <summary>
        /// 开台时间
        /// </summary>
        public virtual System.Nullable<System.DateTime> Operdate { get; set; }

        /// <summary>
        /// 是否结账
        /// </summary>
        public virtual string Flag { get; set; }

        /// <summary>
        /// 结账时间
        /// </summary>
        public virtual System.Nullable<System.DateTime> Printdate { get; set; }

        /// <summary>
        /// Nocomplete is stored in ch_nocomplete, optional and at most one character, like Flag and
        /// Finishflag.
        /// </summary>
        public virtual string Nocomplete { get; set; }

        /// <summary>
        /// 下单时间 20110926
        /// </summary>
        public virtual System.Nullable<System.DateTime> Orderdate { get; set; }

        /// <summary>
        /// 打印次数
        /// </summary>
        public virtual System.Nullable<int> Count { get; set; }

        /// <summary>
        /// 临时保存客户类型编号
        /// </summary>
        public virtual System.Nullable<int> PrintIdRenbenor { get; set; }

        /// <summary>
        /// 消费单备注
        /// </summary>
        public virtual string Sheetmemo { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Memo { get; set; }

        /// <summary>
        /// 含餐费标志
        /// </summary>
        public virtual System.Nullable<int> Dinner { get; set; }

        /// <summary>
        /// 完成标志
        /// </summary>
        public virtual string Finishflag { get; set; }

        /// <summary>
        /// 工牌号
        /// </summary>
        public virtual string Workno { get; set; }

        /// <summary>
        /// 签单号
        /// </summary>
        public virtual System.Nullable<int> Voucherno { get; set; }

        /// <summary>
        /// 订单号
        /// </summary>
        public virtual string Getfoodno { get; set; }

        /// <summary>
        /// 送货时间
        /// </summary>
        public virtual System.Nullable<System.DateTime> Deliver { get; set; }
    }

    /// <summary>
    /// Maps UCp to selrofen_u_cp. ProjectAreaId, ProjectAreaName, Areano and Areaname have no mapping
    /// line here, so nothing in this map reads or writes them.
    /// </summary>
    public class UCpMap : EntityMappingConfiguration<UCp>
    {
        /// <summary>
        /// The constructor sets the table first, then the property chains, then
        /// base.AddToEntityMapping, so the table name and every property chain are in place before
        /// the base call runs.
        /// </summary>
        public UCpMap()
        {
            this.Table("selrofen_u_cp");

            // FlowID alone is marked HasPrimaryKey, so int_flowID by itself serves as the key
            // column for this table.
            this.Property(entity => entity.FlowID).HasColumnName("int_flowID").HasMaxLength(10).HasPrimaryKey().AddToEntityMapping();
            // PrintId is the only mapped property with HasRequired(true); its int type cannot hold
            // null, so a new UCp carries 0 here until it is set.
            this.Property(entity => entity.PrintId).HasColumnName("int_print_id").HasRequired(true).AddToEntityMapping();
            // Name and Type are both optional strings, limited to 20 and 16.
            this.Property(entity => entity.Name).HasColumnName("vch_name").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
            this.Property(entity => entity.Type).HasColumnName("vch_type").HasRequired(false).HasMaxLength(16).AddToEntityMapping();
            // A Billno of 16 characters is longer than the 15 allowed for ch_billno, and a Tableno
            // of 5 is longer than the 4 allowed on the next line.
            this.Property(entity => entity.Billno).HasColumnName("ch_billno").HasRequired(false).HasMaxLength(15).AddToEntityMapping();
            this.Property(entity => entity.Tableno).HasColumnName("ch_tableno").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
            this.Property(entity => entity.Tablename).HasColumnName("vch_tablename").HasRequired(false).HasMaxLength(255).AddToEntityMapping();
            this.Property(entity => entity.TablenameMaster).HasColumnName("vch_tablename_master").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
            // Inside the lambda, entity.Table is the nullable int property bound to int_table, not
            // the Table method called at the top of the constructor.
            this.Property(entity => entity.Table).HasColumnName("int_table").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Waitid).HasColumnName("vch_waitid").HasRequired(false).HasMaxLength(10).AddToEntityMapping();
            this.Property(entity => entity.Waiter).HasColumnName("vch_waiter").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
            this.Property(entity => entity.OperID).HasColumnName("vch_operID").HasRequired(false).HasMaxLength(10).AddToEntityMapping();
            this.Property(entity => entity.Opername).HasColumnName("vch_opername").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
            this.Property(entity => entity.Person).HasColumnName("int_person").HasRequired(false).AddToEntityMapping();
            // Amount is a decimal? mapped with no HasMaxLength; among the non-string properties,
            // only FlowID gets one.
            this.Property(entity => entity.Amount).HasColumnName("num_amount").HasRequired(false).AddToEntityMapping();
            // TablenameOut goes to ch_tablename_out with a limit of 40, while Tablename allows 255
            // and TablenameMaster 20, so copying a 50-character Tablename into either one exceeds
            // its limit.
            this.Property(entity => entity.TablenameOut).HasColumnName("ch_tablename_out").HasRequired(false).HasMaxLength(40).AddToEntityMapping();
            this.Property(entity => entity.Space).HasColumnName("int_space").HasRequired(false).AddToEntityMapping();
            // Operdate, Printdate, Orderdate and Deliver are the four DateTime? properties, each
            // optional in a dt_ column with no length set.
            this.Property(entity => entity.Operdate).HasColumnName("dt_operdate").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Flag).HasColumnName("ch_flag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Printdate).HasColumnName("dt_printdate").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Nocomplete).HasColumnName("ch_nocomplete").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Orderdate).HasColumnName("dt_orderdate").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Count).HasColumnName("int_count").HasRequired(false).AddToEntityMapping();
            // PrintIdRenbenor keeps its name in int_print_id_renbenor and is optional, unlike
            // PrintId, which is required.
            this.Property(entity => entity.PrintIdRenbenor).HasColumnName("int_print_id_renbenor").HasRequired(false).AddToEntityMapping();
            // Sheetmemo allows 200 characters in vch_sheetmemo, five times the 40 allowed for
            // Memo.
            this.Property(entity => entity.Sheetmemo).HasColumnName("vch_sheetmemo").HasRequired(false).HasMaxLength(200).AddToEntityMapping();
            this.Property(entity => entity.Memo).HasColumnName("vch_memo").HasRequired(false).HasMaxLength(40).AddToEntityMapping();
            this.Property(entity => entity.Dinner).HasColumnName("num_dinner").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Finishflag).HasColumnName("ch_finishflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Workno).HasColumnName("ch_workno").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
            this.Property(entity => entity.Voucherno).HasColumnName("int_voucherno").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Getfoodno).HasColumnName("ch_getfoodno").HasRequired(false).HasMaxLength(10).AddToEntityMapping();
            // New mapping chains belong before the base.AddToEntityMapping call below, keeping the
            // order that this constructor uses.
            this.Property(entity => entity.Deliver).HasColumnName("dt_deliver").HasRequired(false).AddToEntityMapping();

            base.AddToEntityMapping();
        }
    }

}
