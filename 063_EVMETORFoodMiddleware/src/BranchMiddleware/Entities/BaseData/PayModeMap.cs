/*
 * Binds PayMode to the table selrofen_bt_paymode in its constructor. Each property gets a fluent
 * chain that names its column and sets length, required and key settings, each chain ends in
 * AddToEntityMapping, and a final bare AddToEntityMapping follows the last chain. Paymodeno is the
 * only key and, unlike the other string columns, has no length limit set. Every property of
 * PayMode is mapped, in the same order the class declares them.
 */
using Branch = EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;
using System;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls.WebParts;
using System.Linq.Expressions;
using System.Web.UI;
using System.Web;
using System.Web.UI.WebControls;



namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.BaseData
{
	///<summary>
	///映射到支付方式(:PayMode)的实体。
	///</summary>
    public class PayModeMap : Branch.Mapping.EntityMappingConfiguration<PayMode>
    {
		/// <summary>
		/// The table is set first and the closing AddToEntityMapping runs last, so any new property
		/// chain goes between them.
		/// </summary>
		public PayModeMap()
		{
			Table("selrofen_bt_paymode");

			// 主键

			this.Property<string>(entity => entity.Paymodeno).
				HasColumnName("ch_paymodeno").
				HasPrimaryKey().
				AddToEntityMapping();

			// A required display column of up to 12 characters. Together with Type, Maxface and
			// bCheck, it is one of the four non-key columns marked required.
			this.Property<string>(entity => entity.Paymode).
				HasColumnName("vch_paymode").
				HasMaxLength(12).HasRequired().
				AddToEntityMapping();

			this.Property<string>(entity => entity.Type).
				HasColumnName("ch_type").
				HasMaxLength(1).HasRequired().
				AddToEntityMapping();

			// Marked optional although the property is a non-nullable decimal, so the entity
			// itself always holds a number, which is 0 when never set.
			this.Property<decimal>(entity => entity.Rate).
				HasColumnName("num_rate").
				HasRequired(false).
				AddToEntityMapping();

			this.Property<string>(entity => entity.Shortcut).
				HasColumnName("ch_shortcut").
				HasMaxLength(1).HasRequired(false).
				AddToEntityMapping();

			// A required decimal with no length limit.
			this.Property<decimal>(entity => entity.Maxface).
				HasColumnName("num_maxface").
				HasRequired().
				AddToEntityMapping();

			this.Property<string>(entity => entity.Pointflag).
				HasColumnName("ch_pointflag").
				HasMaxLength(1).HasRequired(false).
				AddToEntityMapping();

			// The property bCheck maps to ch_check, so the column name drops the b.
			this.Property<string>(entity => entity.bCheck).
				HasColumnName("ch_check").
				HasMaxLength(1).HasRequired().
				AddToEntityMapping();

			// Apart from vch_paymode, this is the only string column wider than one character,
			// with a limit of 4.
			this.Property<string>(entity => entity.Ticketno).
				HasColumnName("ch_ticketno").
				HasMaxLength(4).HasRequired(false).
				AddToEntityMapping();

			this.Property<string>(entity => entity.Validflag).
				HasColumnName("ch_validflag").
				HasMaxLength(1).HasRequired(false).
				AddToEntityMapping();

			this.Property<string>(entity => entity.Hang).
				HasColumnName("ch_hang").
				HasMaxLength(1).HasRequired(false).
				AddToEntityMapping();

			this.Property<string>(entity => entity.Member).
				HasColumnName("ch_member").
				HasMaxLength(1).HasRequired(false).
				AddToEntityMapping();

			this.Property<string>(entity => entity.Bus).
				HasColumnName("ch_bus").
				HasMaxLength(1).HasRequired(false).
				AddToEntityMapping();

			this.Property<string>(entity => entity.Incomeflag).
				HasColumnName("ch_incomeflag").
				HasMaxLength(1).HasRequired(false).
				AddToEntityMapping();

			this.Property<string>(entity => entity.Ctrl).
				HasColumnName("ch_ctrl").
				HasMaxLength(1).HasRequired(false).
				AddToEntityMapping();

			this.Property<string>(entity => entity.Free).
				HasColumnName("ch_free").
				HasMaxLength(1).HasRequired(false).
				AddToEntityMapping();

			this.Property<string>(entity => entity.Receivedflag).
				HasColumnName("ch_receivedflag").
				HasMaxLength(1).HasRequired(false).
				AddToEntityMapping();

			this.Property<string>(entity => entity.CommissionFlag).
				HasColumnName("ch_commissionflag").
				HasMaxLength(1).HasRequired(false).
				AddToEntityMapping();

			this.Property<string>(entity => entity.ActingCollectFlag).
				HasColumnName("ch_actingcollectflag").
				HasMaxLength(1).HasRequired(false).
				AddToEntityMapping();

			// The column isSysPattern follows neither the ch_ prefix nor the property name, so it
			// has to be kept exactly as written.
			this.Property<string>(entity => entity.IsSystem).
				HasColumnName("isSysPattern").
				HasMaxLength(1).HasRequired(false).
				AddToEntityMapping();

			// 最后把自分添加到映射容器中
			AddToEntityMapping();
		}
    }
}
