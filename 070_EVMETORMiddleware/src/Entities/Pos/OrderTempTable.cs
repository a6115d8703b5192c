/*
 * Describes each dining table that takes part in an open bill and maps it onto one database table.
 * The record covers guests and staff, opening and cancellation, minimum spend and deposit, lock
 * state, origin, banquet type and member. OrderTempTable holds the values as virtual
 * auto-properties with no behaviour. OrderTempTableMap's constructor sets the table name and
 * configures all twenty-four properties one chained call at a time. Only the two key columns are
 * treated differently from the rest; every other column gets an optional flag and, for strings, a
 * width.
 */
using System;
using EVMETOR.Core;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
namespace EVMETOR.Middleware.Entities.Pos
{
    /// <summary>
    /// 餐桌临时表
    /// </summary>
    [Serializable]
    public  class OrderTempTable  : BaseEntity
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
        /// 餐桌编码
        /// </summary>
        public virtual string TableNo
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
        /// 人数
        /// </summary>
        public virtual int Person
        {
            get;
            set;
        }
        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Memo
        {
            get;
            set;
        }
        /// <summary>
        /// 账单备注
        /// </summary>
        public virtual string BillnoMemo
        {
            get;
            set;
        }
        /// <summary>
        /// 开台员
        /// </summary>
        public virtual string OperID
        {
            get;
            set;
        }
        /// <summary>
        /// 餐厅服务员
        /// </summary>
        public virtual string Waiter
        {
            get;
            set;
        }
        /// <summary>
        /// 点菜员
        /// </summary>
        public virtual string MarkId
        {
            get;
            set;
        }
        /// <summary>
        /// 开台时间
        /// </summary>
        public virtual DateTime DtOperdate
        {
            get;
            set;
        }
        /// <summary>
        /// 撤销人
        /// </summary>
        public virtual string Cancel
        {
            get;
            set;
        }
        /// <summary>
        /// 撤销时间
        /// </summary>
        public virtual DateTime? DtCancel
        {
            get;
            set;
        }
        /// <summary>
        /// 是否打印
        /// </summary>
        public virtual int Print
        {
            get;
            set;
        }
        /// <summary>
        /// 最低消费
        /// </summary>
        public virtual decimal Cost
        {
            get;
            set;
        }
        /// <summary>
        /// 预收款编码
        /// </summary>
        public virtual string PayNo
        {
            get;
            set;
        }
        /// <summary>
        /// 预收款金额
        /// </summary>
        public virtual decimal Deposit
        {
            get;
            set;
        }
        /// <summary>
        /// 续单标志
        /// </summary>
        public virtual string Continue
        {
            get;
            set;
        }
        /// <summary>
        /// 餐桌流水号
        /// </summary>
        public virtual string Workno
        {
            get;
            set;
        }
        /// <summary>
        /// 来源
        /// </summary>
        public virtual string WayNo
        {
            get;
            set;
        }
        /// <summary>
        /// 上传标识
        /// </summary>
        public virtual string Upflag
        {
            get;
            set;
        }
        /// <summary>
        /// 锁定标识。C表示外卖和外带单锁定，B为锁定中，\r\n NULL表示未锁定。
        /// </summary>
        public virtual string LockFlag
        {
            get;
            set;
        }
        /// <summary>
        /// 平台来源
        /// </summary>
        public virtual string ChOrigin
        {
            get;
            set;
        }
        /// <summary>
        /// 宴会类型编码
        /// </summary>
        public virtual string BanquetTypeNo
        {
            get;
            set;
        }
        /// <summary>
        /// 会员编码
        /// </summary>
        public virtual string MemberNo
        {
            get;
            set;
        }
    }


    /// <summary>
    /// Maps OrderTempTable onto the selrofen_u_tmp_table table. Each property is registered by a
    /// separate Property(...).AddToEntityMapping() call, so a new property with no line here has no
    /// column mapping.
    /// </summary>
    public class OrderTempTableMap: EntityMappingConfiguration<OrderTempTable>
    {
        /// <summary>
        /// The mapping is built entirely in the constructor: the table name comes first, then one
        /// Property chain per member that fixes its column name, key or required flag and, for
        /// strings, its maximum length.
        /// </summary>
        public OrderTempTableMap()
        {
            //映射表名
            this.Table("selrofen_u_tmp_table");
            //映射属性
            this.Property(entity => entity.Billno).HasColumnName("ch_billno").HasPrimaryKey().AddToEntityMapping();
            // TableNo is the second key part. Together with Billno it lets one bill hold several
            // table rows, while the same table cannot appear twice under one bill.
            this.Property(entity => entity.TableNo).HasColumnName("ch_tableno").HasPrimaryKey().AddToEntityMapping();
            // None of the twenty-two columns after the two key columns is declared required.
            this.Property(entity => entity.State).HasColumnName("ch_state").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            // Person, Print, Cost and Deposit are non-nullable value types, so they hold 0 when
            // never set, even though their columns are optional.
            this.Property(entity => entity.Person).HasColumnName("int_person").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Memo).HasColumnName("vch_memo").HasRequired(false).HasMaxLength(40).AddToEntityMapping();
            // The opening operator, order taker and waiter IDs share a six-character limit.
            this.Property(entity => entity.OperID).HasColumnName("vch_operID").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            this.Property(entity => entity.MarkId).HasColumnName("vch_markid").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            this.Property(entity => entity.Waiter).HasColumnName("vch_waiter").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            // DtOperdate cannot be null, so an unset opening time is stored as DateTime.MinValue;
            // DtCancel is nullable and stays null until a cancellation time is assigned.
            this.Property(entity => entity.DtOperdate).HasColumnName("dt_operdate").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Cancel).HasColumnName("vch_cancel").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            this.Property(entity => entity.DtCancel).HasColumnName("dt_cancel").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Print).HasColumnName("int_print").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Cost).HasColumnName("num_cost").HasRequired(false).AddToEntityMapping();
            // PayNo and Continue both allow up to fifteen characters.
            this.Property(entity => entity.PayNo).HasColumnName("ch_payno").HasRequired(false).HasMaxLength(15).AddToEntityMapping();
            this.Property(entity => entity.Deposit).HasColumnName("num_deposit").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Continue).HasColumnName("ch_continue").HasRequired(false).HasMaxLength(15).AddToEntityMapping();
            // Workno uses the same column name, ch_workno, and the same 20-character width as
            // Workno in the bill header mapping.
            this.Property(entity => entity.Workno).HasColumnName("ch_workno").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
            this.Property(entity => entity.WayNo).HasColumnName("ch_wayno").HasRequired(false).HasMaxLength(2).AddToEntityMapping();
            this.Property(entity => entity.Upflag).HasColumnName("ch_upflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            // The lock flag is one character wide, which fits the single-letter C and B codes on
            // the property, with null left for the unlocked case.
            this.Property(entity => entity.LockFlag).HasColumnName("ch_lockflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            // Origin codes are at most two characters.
            this.Property(entity => entity.ChOrigin).HasColumnName("ch_origin").HasRequired(false).HasMaxLength(2).AddToEntityMapping();
            // BillnoMemo's column name lacks the ch_ or vch_ prefix the other columns carry, so it
            // must be spelled exactly as shown. Its 100-character limit is the widest in this
            // mapping.
            this.Property(entity => entity.BillnoMemo).HasColumnName("billnomemo").HasRequired(false).HasMaxLength(100).AddToEntityMapping();
            this.Property(entity => entity.BanquetTypeNo).HasColumnName("vch_BanquetTypeNo").HasRequired(false).HasMaxLength(2).AddToEntityMapping();
            // MemberNo allows fifty characters, the second-widest limit after BillnoMemo.
            this.Property(entity => entity.MemberNo).HasColumnName("vch_memberno").HasRequired(false).HasMaxLength(50).AddToEntityMapping();

            // Called once, after all twenty-four property lines have been added.
            this.AddToEntityMapping();
        }
    }
}
