using System;
using System.Linq;
using EVMETOR.Core;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
using Xunit;

namespace Enterprise.Tests.Core
{
    public class CoreTable : BaseEntity
    {
        public string TableNo { get; set; }
        public decimal Amount { get; set; }
        public string Memo { get; set; }
    }

    public class CoreTableMap : EntityMappingConfiguration<CoreTable>
    {
        public CoreTableMap()
        {
            this.Table("selrofen_bt_table");
            this.Property(entity => entity.TableNo).HasColumnName("ch_tableno").HasMaxLength(6).HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.Amount).HasColumnName("num_amount").HasRequired().AddToEntityMapping();
            this.Property(entity => entity.Memo).HasColumnName("vch_memo").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.UUID).HasColumnName("UUID").HasMaxLength(40).AddToEntityMapping();
            this.AddToEntityMapping();
        }
    }

    public class CoreMappingTests
    {
        [Fact]
        public void TypeFinderFindsMappingsAndCreatingThemRegistersTheirSql()
        {
            var maps = new AppDomainTypeFinder().FindClassesOfType(typeof(EntityMappingConfiguration<>), true);
            Assert.Contains(typeof(CoreTableMap), maps);
            foreach (Type map in maps.Where(t => t.Assembly == typeof(CoreTableMap).Assembly))
            {
                Activator.CreateInstance(map);
            }

            EntityMapping mapping = EntityMappingCollection.Mappings[typeof(CoreTable).FullName];
            Assert.Equal("INSERT INTO selrofen_bt_table([ch_tableno], [num_amount], [vch_memo], [UUID]) VALUES(@ch_tableno, @num_amount, @vch_memo, @UUID)", mapping.InsertSql);
            Assert.Equal("DELETE FROM selrofen_bt_table WHERE ch_tableno = @ch_tableno", mapping.DeleteSql);
        }

        [Fact]
        public void EntityValuesBindToTheColumnParametersOfTheSql()
        {
            new CoreTableMap();
            var helper = new MsSqlHelper("Server=127.0.0.1;Database=none");
            var entity = new CoreTable { TableNo = "A01", Amount = 12.5M, Memo = null, UUID = Guid.NewGuid().SequentialGUID().ToString() };

            var parameters = helper.GetParametersFromEntity(entity, EntityMappingCollection.Mappings[typeof(CoreTable).FullName].InsertSql);

            Assert.Equal(new[] { "@ch_tableno", "@num_amount", "@vch_memo", "@UUID" }, parameters.Select(p => p.ParameterName));
            Assert.Equal("A01", parameters[0].Value);
            Assert.Equal(12.5M, parameters[1].Value);
            Assert.Equal(DBNull.Value, parameters[2].Value);
            Assert.Throws<InvalidOperationException>(() => helper.GetParametersFromEntity(entity, "UPDATE t SET x = @missing"));
        }
    }
}
