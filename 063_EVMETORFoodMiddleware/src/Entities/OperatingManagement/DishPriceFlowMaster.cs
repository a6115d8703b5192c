/*
 * Declares the header of a dish price adjustment sheet, stored in t_dish_priceflow_master and
 * keyed by SheetNo alone. The branch and detail tables carry the same 12-character ch_sheetno as
 * part of their keys, so one header row stands over its store rows and line rows. The map's
 * constructor sets the table, chains one Property call per field and closes with
 * AddToEntityMapping on the configuration.
 */
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
using System;

namespace EVMETOR.Food.Middleware.Entities.OperatingManagement
{
    /// <summary>
    /// 菜价调整单-单头信息表
    /// </summary>
    [Serializable]
    public class DishPriceFlowMaster : BaseEntity
    {
        #region Entity Properties
        /// <summary>
        /// 调价方式
        /// </summary>
        public virtual string Way { get; set; }
        /// <summary>
        /// 调价单号
        /// </summary>
        public virtual string SheetNo { get; set; }
        /// <summary>
        /// 门店，"TM"-模板
        /// </summary>
        public virtual string Target { get; set; }
        /// <summary>
        /// 来源标志：M-MIS，DOS316-单机
        /// </summary>
        public virtual string Flag { get; set; }

        /// <summary>
        /// 开始时间
        /// </summary>
        public virtual DateTime EffectDate { get; set; }


        /// <summary>
        /// 是否成本模板原因标志，供成本核算程序使用
        /// M-餐厅价格模板,V-会员价格模板
        /// </summary>
        public virtual string EffectFlag { get; set; }

        /// <summary>
        /// 开单人
        /// </summary>
        [Readonly]
        public virtual string OperId { get; set; }

        ///<summary>
        /// 开单时间
        /// </summary>
        [Readonly]
        public virtual DateTime OperDate { get; set; }
        /// <summary>
        /// 审核人
        /// </summary>

        public virtual string Audit { get; set; }

        /// <summary>
        /// 审核时间
        /// </summary>
        public virtual DateTime? AuditDate { get; set; }
        /// <summary>
        /// 备注
        /// </summary>

        public virtual string Memo { get; set; }
        /// <summary>
        /// 作废标志
        /// </summary>

        public virtual string State { get; set; }
        /// <summary>
        /// 是否全权委托门店调价
        /// </summary>

        public virtual string isAllBranch { get; set; }
        #endregion
    }

    public class DishPriceflowMasterMap : EntityMappingConfiguration<DishPriceFlowMaster>
    {
        public DishPriceflowMasterMap()
        {
            Table("t_dish_priceflow_master");
            // Way comes first in the chain even though SheetNo is the key; the key is given by
            // HasPrimaryKey on SheetNo, not by the order of the calls.
            Property(entity => entity.Way).HasColumnName("ch_way").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            Property(entity => entity.SheetNo).HasColumnName("ch_sheetno").HasMaxLength(12).HasPrimaryKey().AddToEntityMapping();
            // Target is required and four characters wide, matching ch_branchno in the branch
            // table, so any store code placed here also fits that column.
            Property(entity => entity.Target).HasColumnName("ch_target").HasRequired().HasMaxLength(4).AddToEntityMapping();
            // Flag is required and six characters long, wide enough for every source code
            // described on the property.
            Property(entity => entity.Flag).HasColumnName("ch_flag").HasRequired().HasMaxLength(6).AddToEntityMapping();
            // EffectDate is the only date here declared required; OperDate and AuditDate are
            // optional.
            Property(entity => entity.EffectDate).HasColumnName("dt_effect").HasRequired().HasMaxLength(8).AddToEntityMapping();
            Property(entity => entity.EffectFlag).HasColumnName("ch_effect").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            // OperId and OperDate carry [Readonly] on the entity, yet this mapping treats them
            // like the other optional columns.
            Property(entity => entity.OperId).HasColumnName("vch_operId").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            Property(entity => entity.OperDate).HasColumnName("dt_operdate").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
            Property(entity => entity.Audit).HasColumnName("vch_audit").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            // AuditDate is the one nullable date on this entity, so an unaudited sheet can leave
            // it null, while OperDate always holds some value.
            Property(entity => entity.AuditDate).HasColumnName("dt_audit").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
            Property(entity => entity.Memo).HasColumnName("vch_memo").HasRequired(false).HasMaxLength(60).AddToEntityMapping();
            Property(entity => entity.State).HasColumnName("ch_state").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            // isAllBranch is an optional one-character flag, and its column name keeps the same
            // spelling as the property.
            Property(entity => entity.isAllBranch).HasColumnName("ch_isAllBranch").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            AddToEntityMapping();
        }
    }
}
