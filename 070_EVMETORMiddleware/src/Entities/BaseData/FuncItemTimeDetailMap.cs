/*
 * Builds the column mapping of FuncItemTimeDetail onto selrofen_u_funitem_time_detail, with one
 * fluent chain per property ending in AddToEntityMapping, and then adds the configuration itself.
 * Its columns match those in FuncItemTimeMap, except that Orderid, FunWay and RemindFlag are
 * absent and FlowID is added.
 */
using EVMETOR.Core.Data;
using System.Xml.Serialization;
using AutoMapper;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.BaseData
{
	public class FuncItemTimeDetailMap : EVMETOR.Core.Data.Mapping.EntityMappingConfiguration<FuncItemTimeDetail>
	{
		public FuncItemTimeDetailMap()
		{
			this.Table("selrofen_u_funitem_time_detail");
			// FlowID alone is the key and is marked as an identity. BillNo, TableNo, FunNo and Id
			// are ordinary columns here, whereas in FuncItemTimeMap they form the key.
			this.Property(entity => entity.FlowID).HasColumnName("int_flowID").HasPrimaryKey().HasIdentity().AddToEntityMapping();
			this.Property(entity => entity.BillNo).HasColumnName("ch_billno").HasMaxLength(15).AddToEntityMapping();
			this.Property(entity => entity.TableNo).HasColumnName("ch_tableno").HasMaxLength(4).AddToEntityMapping();
			this.Property(entity => entity.FunNo).HasColumnName("ch_funno").HasMaxLength(4).AddToEntityMapping();
			this.Property(entity => entity.Id).HasColumnName("int_id").AddToEntityMapping();
			this.Property(entity => entity.dtBegin).HasColumnName("dt_begin").AddToEntityMapping();
			this.Property(entity => entity.Amt).HasColumnName("num_amt").AddToEntityMapping();
			this.Property(entity => entity.dtEnd).HasColumnName("dt_end").AddToEntityMapping();
			// State is the only column in this map marked required.
			this.Property(entity => entity.State).HasColumnName("ch_state").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
			this.Property(entity => entity.Start_Minute).HasColumnName("int_start_minute").AddToEntityMapping();
			this.Property(entity => entity.Begin2).HasColumnName("dt_begin_2").AddToEntityMapping();
			this.AddToEntityMapping();
		}
	}
}
