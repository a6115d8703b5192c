/*
 * The Client entity holds a client's number, authorization sign, current version, registration
 * date and optional update date, and ClientMap binds it to the sys_Client table. The map's
 * constructor names the table and adds each property with its column, required flag and length. It
 * then registers the whole mapping. Id is the identity primary key, so the database supplies its
 * value on insert. UpdateDate is the only optional column, which matches its nullable DateTime
 * type.
 */
using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities
{
    /// <summary>
    /// 客户端
    /// </summary>
    public class Client : BaseEntity
    {
        public virtual int Id { get; set; }
        /// <summary>
        /// 客户端编号
        /// </summary>
        public virtual string ClientNo { get; set; }
        /// <summary>
        /// 授权号
        /// </summary>
        public virtual string Sign { get; set; }
        /// <summary>
        /// 当前版本
        /// </summary>
        public virtual string CurrentVersion { get; set; }
        /// <summary>
        /// 更新日期
        /// </summary>
        public virtual DateTime? UpdateDate { get; set; }
        /// <summary>
        /// 注册日期
        /// </summary>
        public virtual DateTime RegistDate { get; set; }
    }

    /// <summary>
    /// Property lambdas let each mapping refer to a Client member by expression rather than by a
    /// name string.
    /// </summary>
    public class ClientMap : EntityMappingConfiguration<Client>
    {
        public ClientMap()
        {
            this.Table("sys_Client");

            //Id
            this.Property(c => c.Id).HasColumnName("Id").HasPrimaryKey().HasIdentity().AddToEntityMapping();
            //客户端编号
            this.Property(c => c.ClientNo).HasColumnName("ClientNo").HasRequired(true).HasMaxLength(20).AddToEntityMapping();
            //授权号
            this.Property(c => c.Sign).HasColumnName("Sign").HasRequired(true).HasMaxLength(50).AddToEntityMapping();
            //当前版本
            this.Property(c => c.CurrentVersion).HasColumnName("CurrentVersion").HasRequired(true).HasMaxLength(20).AddToEntityMapping();
            //更新日期
            this.Property(c => c.UpdateDate).HasColumnName("UpdateDate").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
            //注册日期
            this.Property(c => c.RegistDate).HasColumnName("RegistDate").HasRequired(true).HasMaxLength(8).AddToEntityMapping();

            // Called last, after every property has already been added with its own
            // AddToEntityMapping call.
            AddToEntityMapping();
        }
    }
}
