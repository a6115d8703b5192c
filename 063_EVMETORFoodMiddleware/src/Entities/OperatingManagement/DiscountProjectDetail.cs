using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
using System;

namespace EVMETOR.Food.Middleware.Entities.OperatingManagement
{
    /// <summary>
    /// 折扣项目设置明细
    /// </summary>
    [Serializable]
    public class DiscountProjectDetail : BaseEntity
    {
        #region Entity Properties

        /// <summary>
        /// 项目编号
        /// </summary>
        public virtual string ProjectNo { get; set; }
        /// <summary>
        /// 类型编号
        /// </summary>
        public virtual string TypeNo { get; set; }
        /// <summary>
        /// 折扣
        /// </summary>
        public virtual int Discount { get; set; }

        #endregion
    }
    /// <summary>
    /// Maps one discount rule per project and type; ProjectNo and TypeNo together form the key.
    /// </summary>
    public class ProjectDetailMap : EntityMappingConfiguration<DiscountProjectDetail>
    {
        public ProjectDetailMap()
        {
            Table("selrofen_bt_project_detail");
            // ProjectNo matches the 16-character key of selrofen_bt_project, so every detail row
            // belongs to one project.
            Property(entity => entity.ProjectNo).HasColumnName("ch_projectno").HasMaxLength(16).HasPrimaryKey().AddToEntityMapping();
            // A project can hold each type number only once; a second rule for the same type
            // collides on this composite key.
            Property(entity => entity.TypeNo).HasColumnName("ch_typeno").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();
            // The discount is required, so every rule row must carry a value.
            Property(entity => entity.Discount).HasColumnName("int_discount").HasRequired().HasMaxLength(4).AddToEntityMapping();
            AddToEntityMapping();
        }
    }
}
