/*
 * Declares the header of a transfer sheet and maps it to SubWarehouseTransefer_master. Each sheet
 * records the branch, the two departments involved, a one-character status and type, who opened it
 * and who carried out the transfer, and when each happened. Detail rows in SWTransferDetail carry
 * a sheetNO column of the same 15-character width.
 */
using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;
using System;
using System.ComponentModel.DataAnnotations;
namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Stm
{
    /// <summary>转移单主表
    /// SubWarehouseTransefer_master
    /// </summary>
    [Serializable]
    public class SWTransferMaster : BaseEntity
    {
        /// <summary>
        ///转移单号
        ///</summary>
        public virtual string sheetNO
        { get; set; }
        /// <summary>
        ///门店
        ///</summary>
        public virtual string branchNO
        { get; set; }
        /// <summary>
        ///原部门
        ///</summary>
        public virtual string deptNO_IN
        { get; set; }
        /// <summary>
        ///目标部门
        ///</summary>
        public virtual string deptNO_OUT
        { get; set; }
        /// <summary>
        ///0未转移1已转移
        ///</summary>
        public virtual string status
        { get; set; }
        /// <summary>
        ///库管商品｜货架管理|扫描0|1|2
        ///</summary>
        public virtual string type
        { get; set; }
        /// <summary>
        ///操作人
        ///</summary>
        public virtual string operID
        { get; set; }
        /// <summary>
        ///开单时间
        ///</summary>
        public virtual DateTime? cdt
        { get; set; }
        /// <summary>
        ///转移时间
        ///</summary>
        public virtual DateTime? adt
        { get; set; }
        /// <summary>
        ///转移操作人
        ///</summary>
        public virtual string auditID
        { get; set; }
        /// <summary>
        ///备注
        ///</summary>
        public virtual string memo
        { get; set; }
    }

    /// <summary> 转移单主表 SubWarehouseTransefer_master 实体类对应的列名属性 </summary>
    public class SWTransferMasterMap : EntityMappingConfiguration<SWTransferMaster>
    {
        /// <summary> 初始化 </summary>
        public SWTransferMasterMap()
            : base()
        {
            this.Table("SubWarehouseTransefer_master");

            // Both sheetNO and branchNO are marked as key, so the key is the pair of a sheet
            // number and a branch of up to 6 characters.
            this.Property(entity => entity.sheetNO).HasColumnName("sheetNO").HasMaxLength(15).HasPrimaryKey().AddToEntityMapping();//sheetNO
            this.Property(entity => entity.branchNO).HasColumnName("branchNO").HasMaxLength(6).HasPrimaryKey().AddToEntityMapping();//branchNO
            // deptNO_IN and deptNO_OUT hold department codes of up to 3 characters. According to
            // the entity's own comments, deptNO_IN is the source department and deptNO_OUT is the
            // target.
            this.Property(entity => entity.deptNO_IN).HasColumnName("deptNO_IN").HasMaxLength(3).AddToEntityMapping();//deptNO_IN
            this.Property(entity => entity.deptNO_OUT).HasColumnName("deptNO_OUT").HasMaxLength(3).AddToEntityMapping();//deptNO_OUT
            // status and type are single characters. The entity comments give status 0 for not yet
            // transferred and 1 for transferred, and type 0, 1 or 2 for stock-managed goods, shelf
            // management or scanning.
            this.Property(entity => entity.status).HasColumnName("status").HasMaxLength(1).AddToEntityMapping();//status
            this.Property(entity => entity.type).HasColumnName("type").HasMaxLength(1).AddToEntityMapping();//type
            this.Property(entity => entity.operID).HasColumnName("operID").HasMaxLength(6).AddToEntityMapping();//operID
            // cdt is when the sheet was opened and adt is when it was transferred, and auditID
            // records who transferred it. Both times are nullable and set no length.
            this.Property(entity => entity.cdt).HasColumnName("cdt").AddToEntityMapping();//cdt
            this.Property(entity => entity.adt).HasColumnName("adt").AddToEntityMapping();//adt
            this.Property(entity => entity.auditID).HasColumnName("auditID").HasMaxLength(6).AddToEntityMapping();//auditID
            this.Property(entity => entity.memo).HasColumnName("memo").HasMaxLength(50).AddToEntityMapping();//memo
        }
    }
}
