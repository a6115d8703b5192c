/*
 * Holds a supplier announcement with its title, content, creation time, supplier and operator.
 * ProviderAnnouncementMap maps each of these properties onto a column of
 * t_st_provider_announcement in its constructor. Every property chain ends in AddToEntityMapping,
 * followed by one final call for the entity.
 */
using System;
using System.Linq.Expressions;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
using System.ComponentModel.DataAnnotations;
namespace EVMETOR.Food.Middleware.Entities.Pur
{
	/// <summary>
	/// 供应商公告
	/// </summary>
    [Serializable]
    public class ProviderAnnouncement : BaseEntity
    {

		/// <summary>
		/// 编号
		/// </summary>
		public int FlowId { get; set; }
		/// <summary>
		/// 标题
		/// </summary>
		public string Title { get; set; }
		/// <summary>
		/// 内容
		/// </summary>
		public string Memo { get; set; }
		/// <summary>
		/// 创建时间
		/// </summary>
		public DateTime Create { get; set; }
		/// <summary>
		/// 供应商编号
		/// </summary>
		public string ProviderNo { get; set; }
		/// <summary>
		/// 操作员
		/// </summary>
		public string OperId { get; set; }
	}

    public class ProviderAnnouncementMap : EntityMappingConfiguration<ProviderAnnouncement>
    {
        public ProviderAnnouncementMap()
        {
            this.Table("t_st_provider_announcement");

             // FlowId is the only key and, unlike the flow ids of the member hang tables, is not
             // marked HasIdentity, so nothing in this map marks its value as generated by the
             // database.
             this.Property(entity => entity.FlowId).HasColumnName("flow_id").HasPrimaryKey().AddToEntityMapping();

            this.Property(entity => entity.Title).HasColumnName("vch_title").HasMaxLength(20).AddToEntityMapping();
            this.Property(entity => entity.Memo).HasColumnName("vch_memo").HasMaxLength(200).AddToEntityMapping();
            // Create is a non-nullable DateTime, so an entity whose creation time was never set
            // holds DateTime.MinValue rather than null.
            this.Property(entity => entity.Create).HasColumnName("dt_create").HasMaxLength(12).AddToEntityMapping();
            this.Property(entity => entity.ProviderNo).HasColumnName("ch_providerno").HasMaxLength(12).AddToEntityMapping();
            this.Property(entity => entity.OperId).HasColumnName("ch_oper").HasMaxLength(4).AddToEntityMapping();

			this.AddToEntityMapping();
		}




    }
}
