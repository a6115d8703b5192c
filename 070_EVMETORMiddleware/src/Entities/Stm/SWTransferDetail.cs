/*
 * Describes one material line of a sub-warehouse transfer sheet, with a material number, a decimal
 * quantity and a stock unit. It is mapped onto SubWarehouseTransefer_detail, with sheetNO as its
 * only key column.
 */
using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.Stm
{
  [Serializable]
    public class SWTransferDetail : BaseEntity
    {

        public virtual string sheetNO { get; set; }
        public virtual string vch_materialNO { get; set; }
        public virtual decimal num { get; set; }
        public virtual string StockUnit { get; set; }
       
    }

    public class SWTransferDetailMap : EntityMappingConfiguration<SWTransferDetail>
    {
       public SWTransferDetailMap()
      {
        Table("SubWarehouseTransefer_detail");

       Property(entity => entity.sheetNO).HasColumnName("sheetNO").HasMaxLength(15).HasPrimaryKey().AddToEntityMapping();
       Property(entity => entity.vch_materialNO).HasColumnName("vch_materialNO").HasMaxLength(6).AddToEntityMapping();
       // num and stockUnit are registered without a length limit, unlike the two identifier
       // columns above.
       Property(entity => entity.num).HasColumnName("num").AddToEntityMapping();
       Property(entity => entity.StockUnit).HasColumnName("stockUnit").AddToEntityMapping();
        
            AddToEntityMapping();
    }
}
}
