/*
 * Describes a supplier login account as a serializable BaseEntity with four string properties.
 * ProviderAccountMap binds each property to a column of t_st_provider_account in its constructor.
 * Each property is set up by one chained call ending in AddToEntityMapping, after which the
 * constructor calls AddToEntityMapping once more for the whole entity.
 */
using System;
using System.Linq.Expressions;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
using System.ComponentModel.DataAnnotations;
namespace EVMETOR.Food.Middleware.Entities.Pur
{
	/// <summary>
	/// 供应商登录帐号
	/// </summary>
    [Serializable]
    public class ProviderAccount : BaseEntity
    {

		/// <summary>
		/// 登录名
		/// </summary>
		public string LoginName { get; set; }
		/// <summary>
		/// 密码
		/// </summary>
		public string Password { get; set; }
		/// <summary>
		/// 供应商编号
		/// </summary>
		public string ProviderNo { get; set; }
		/// <summary>
		/// 是否可用
		/// </summary>
		public string IsEnable { get; set; }
	}

    public class ProviderAccountMap : EntityMappingConfiguration<ProviderAccount>
    {
        public ProviderAccountMap()
        {
            this.Table("t_st_provider_account");

             // LoginName is the only property marked HasPrimaryKey, and its column allows at most
             // 4 characters.
             this.Property(entity => entity.LoginName).HasColumnName("ch_loginname").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();

            this.Property(entity => entity.Password).HasColumnName("vch_password").HasMaxLength(12).AddToEntityMapping();
            this.Property(entity => entity.ProviderNo).HasColumnName("ch_providerno").HasMaxLength(4).AddToEntityMapping();
            this.Property(entity => entity.IsEnable).HasColumnName("ch_enable").HasMaxLength(1).AddToEntityMapping();

			this.AddToEntityMapping();
		}




    }
}
