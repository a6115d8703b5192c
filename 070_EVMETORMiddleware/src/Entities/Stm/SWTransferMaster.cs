/*
 * Describes the header of a sub-warehouse transfer sheet: inbound and outbound department numbers,
 * one-character status and type codes, operator and auditor ids, two nullable timestamps and a
 * memo. It is mapped onto SubWarehouseTransefer_master. The key is sheetNO plus branchNO, while
 * the detail mapping keys on sheetNO alone. sheetNO is the only column the two mappings share.
 */
using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.Stm
{
  [Serializable]
    public class SWTransferMaster : BaseEntity
    {

        public virtual string sheetNO { get; set; }
        public virtual string branchNO { get; set; }
        public virtual string deptNO_IN { get; set; }
        public virtual string deptNO_OUT { get; set; }
        public virtual string status { get; set; }
        public virtual string type { get; set; }
        public virtual string operID { get; set; }
        public virtual DateTime? cdt { get; set; }
        public virtual DateTime? adt { get; set; }
        public virtual string auditID { get; set; }
        public virtual string memo { get; set; }
       
    }

    public class SWTransferMasterMap : EntityMappingConfiguration<SWTransferMaster>
    {
       public SWTransferMasterMap()
      {
        Table("SubWarehouseTransefer_master");

       Property(entity => entity.sheetNO).HasColumnName("sheetNO").HasMaxLength(15).HasPrimaryKey().AddToEntityMapping();
       // branchNO allows six characters here, while the provider balance and price adjustment
       // mappings cap their branch columns at four.
       Property(entity => entity.branchNO).HasColumnName("branchNO").HasMaxLength(6).HasPrimaryKey().AddToEntityMapping();
       Property(entity => entity.deptNO_IN).HasColumnName("deptNO_IN").HasMaxLength(3).AddToEntityMapping();
       Property(entity => entity.deptNO_OUT).HasColumnName("deptNO_OUT").HasMaxLength(3).AddToEntityMapping();
       Property(entity => entity.status).HasColumnName("status").HasMaxLength(1).AddToEntityMapping();
       Property(entity => entity.type).HasColumnName("type").HasMaxLength(1).AddToEntityMapping();
       Property(entity => entity.operID).HasColumnName("operID").HasMaxLength(6).AddToEntityMapping();
       // cdt and adt are nullable DateTime values and are registered with no length limit.
       Property(entity => entity.cdt).HasColumnName("cdt").AddToEntityMapping();
       Property(entity => entity.adt).HasColumnName("adt").AddToEntityMapping();
       Property(entity => entity.auditID).HasColumnName("auditID").HasMaxLength(6).AddToEntityMapping();
       Property(entity => entity.memo).HasColumnName("memo").HasMaxLength(50).AddToEntityMapping();
      
        
            // Called once, after all eleven properties have been registered.
            AddToEntityMapping();
    }
}
};
