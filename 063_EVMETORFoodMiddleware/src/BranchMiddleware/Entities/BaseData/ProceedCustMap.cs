/*
 * Binds ProceedCust to cyhq_proceed_cust in its constructor, with one fluent chain per property
 * followed by a closing AddToEntityMapping. ComNo is the single key and is also marked with
 * HasIdentity. Every other column is optional, with length limits from 20 up to 200 characters.
 */
using Branch = EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls.WebParts;
using System.Linq.Expressions;
using System.Web.UI;
using System.Web;
using System.Web.UI.WebControls;


namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.BaseData
{
    ///<summary>
    ///映射到客户(:ProceedCust)的实体。
    ///</summary>
    public class ProceedCustMap : Branch.Mapping.EntityMappingConfiguration<ProceedCust>
    {
        /// <summary>
        /// The constructor names the table first, then maps ComNo as the key, then the five
        /// optional string columns in the order the class declares them.
        /// </summary>
        public ProceedCustMap()
        {
            Table("cyhq_proceed_cust");

            // 主键

            this.Property<decimal>(entity => entity.ComNo).
                HasColumnName("com_no").
                HasMaxLength(9).HasIdentity().HasPrimaryKey().
                AddToEntityMapping();

            // CustNo is an optional column and not part of the key, so as far as this map
            // declares, two rows may share a customer number.
            this.Property<string>(entity => entity.CustNo).
                HasColumnName("cust_no").
                HasMaxLength(20).HasRequired(false).
                AddToEntityMapping();

            this.Property<string>(entity => entity.CustName).
                HasColumnName("cust_name").
                HasMaxLength(20).HasRequired(false).
                AddToEntityMapping();

            // Tel, CustNo and CustName each allow up to 20 characters.
            this.Property<string>(entity => entity.Tel).
                HasColumnName("vch_tel").
                HasMaxLength(20).HasRequired(false).
                AddToEntityMapping();

            // The address allows up to 60 characters.
            this.Property<string>(entity => entity.Address).
                HasColumnName("vch_address").
                HasMaxLength(60).HasRequired(false).
                AddToEntityMapping();

            // Memo is the widest column, at 200 characters.
            this.Property<string>(entity => entity.Memo).
                HasColumnName("vch_memo").
                HasMaxLength(200).HasRequired(false).
                AddToEntityMapping();

            // 最后把自分添加到映射容器中
            AddToEntityMapping();
        }
    }
}
