/*
 * Describes the column layout of the company table for the entity mapper. Each Company property
 * gets a column name, an optional flag and a length, and the constructor ends with one
 * AddToEntityMapping call once all property chains are added. Only BranchNo is required, as the
 * key; every other column is optional, so a row can be stored with the branch number alone. Column
 * names keep their mixed case, as in vch_logID and vch_DBParm.
 */
namespace EVMETOR.Food.Middleware.Entities.Sys
{
    using Core.Data.Mapping;

    /// <summary>
    /// Maps Company to the selrofen_sys_company table, one row per branch keyed by the four-character
    /// branch number.
    /// </summary>
    public class CompanyMap : EntityMappingConfiguration<Company>
    {
        public CompanyMap()
        {

            #region Table metadata

            Table("selrofen_sys_company");

            // BranchNo allows four characters, so longer branch numbers do not fit the key column.
            Property(entity => entity.BranchNo)
                .HasColumnName("ch_branchno")
                .HasMaxLength(4)
                .HasPrimaryKey().AddToEntityMapping();

            Property(entity => entity.CompanyName)
                .HasColumnName("vch_company")
                .HasRequired(false)
                .HasMaxLength(50).AddToEntityMapping();

            Property(entity => entity.Principal)
                .HasColumnName("vch_principal")
                .HasRequired(false)
                .HasMaxLength(16).AddToEntityMapping();

            Property(entity => entity.Tel)
                .HasColumnName("vch_tel")
                .HasRequired(false)
                .HasMaxLength(16).AddToEntityMapping();

            Property(entity => entity.HandTel)
                .HasColumnName("vch_handtel")
                .HasRequired(false)
                .HasMaxLength(16).AddToEntityMapping();

            Property(entity => entity.Email)
                .HasColumnName("vch_email")
                .HasRequired(false)
                .HasMaxLength(40).AddToEntityMapping();

            Property(entity => entity.Address)
                .HasColumnName("vch_address")
                .HasRequired(false)
                .HasMaxLength(50).AddToEntityMapping();

            // RegFlag is a single character and BranchAreano two, so each holds a short code
            // rather than free text.
            Property(entity => entity.RegFlag)
                .HasColumnName("ch_regflag")
                .HasRequired(false)
                .HasMaxLength(1).AddToEntityMapping();

            Property(entity => entity.BranchAreano)
                .HasColumnName("ch_branch_areano")
                .HasRequired(false)
                .HasMaxLength(2).AddToEntityMapping();

            // The mappings from Dbms through Dbparm are each optional and capped at 30 characters;
            // Port, further down, allows only 6.
            Property(entity => entity.Dbms)
                .HasColumnName("vch_dbms")
                .HasRequired(false)
                .HasMaxLength(30).AddToEntityMapping();

            Property(entity => entity.ServerName)
                .HasColumnName("vch_servername")
                .HasRequired(false)
                .HasMaxLength(30).AddToEntityMapping();

            Property(entity => entity.DataBase)
                .HasColumnName("vch_database")
                .HasRequired(false)
                .HasMaxLength(30).AddToEntityMapping();

            Property(entity => entity.LogId)
                .HasColumnName("vch_logID")
                .HasRequired(false)
                .HasMaxLength(30).AddToEntityMapping();

            Property(entity => entity.LogPass)
                .HasColumnName("vch_logpass")
                .HasRequired(false)
                .HasMaxLength(30).AddToEntityMapping();

            Property(entity => entity.Dbparm)
                .HasColumnName("vch_DBParm")
                .HasRequired(false)
                .HasMaxLength(30).AddToEntityMapping();

            Property(entity => entity.RegName)
                .HasColumnName("vch_reg_name")
                .HasRequired(false)
                .HasMaxLength(50).AddToEntityMapping();

            // Port is limited to six characters, which still fits a five-digit value such as
            // 65535.
            Property(entity => entity.Port)
                .HasColumnName("vch_port")
                .HasRequired(false)
                .HasMaxLength(6).AddToEntityMapping();

            // This call comes after every property chain, so the key and all sixteen optional
            // columns have already been added when it runs.
            AddToEntityMapping();

            #endregion
        }
    }
}
