using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;
using Xunit;

namespace Enterprise.Tests.Core
{
    public class BranchDish : BaseEntity
    {
        public int Id { get; set; }
        public string DishNo { get; set; }
        public string Name { get; set; }
        [Readonly]
        public string CreatedBy { get; set; }
    }

    public class BranchDishMap : EntityMappingConfiguration<BranchDish>
    {
        public BranchDishMap()
        {
            Map(m => m.Table("t_dish"));
            Property(e => e.Id).HasColumnName("int_id").HasIdentity().HasPrimaryKey().AddToEntityMapping();
            Property(e => e.DishNo).HasColumnName("ch_dishno").HasMaxLength(7).IsRequired().IsCsvData().AddToEntityMapping();
            Property(e => e.Name).HasColumnName("vch_name").HasMaxLength(30).IsRequired(false).IsUnicode(false).AddToEntityMapping();
            Property(e => e.CreatedBy).HasColumnName("vch_oper").AddToEntityMapping();
            AddToEntityMapping();
        }
    }

    public class BranchDishNote : BaseEntity
    {
        public int Id { get; set; }
        [Readonly]
        public string Note { get; set; }
    }

    public class BranchDishNoteMap : EntityMappingConfiguration<BranchDishNote>
    {
        public BranchDishNoteMap()
        {
            Map(m => m.Table("t_dish_note"));
            Property(e => e.Id).HasColumnName("int_id").HasPrimaryKey().AddToEntityMapping();
            Property(e => e.Note).HasColumnName("vch_note").AddToEntityMapping();
            AddToEntityMapping();
        }
    }

    public class BranchSqlGenerationTests
    {
        private static EntityMapping Mapping()
        {
            new BranchDishMap();
            return EntityMappingCollection.Mappings[typeof(BranchDish).FullName];
        }

        [Fact]
        public void EntityStatementsUseColumnsKeysAndSkipIdentityAndReadonly()
        {
            EntityMapping mapping = Mapping();

            Assert.Equal("INSERT INTO t_dish([ch_dishno], [vch_name], [vch_oper]) VALUES(@ch_dishno, @vch_name, @vch_oper)", mapping.InsertSql);
            Assert.Equal("UPDATE t_dish SET [ch_dishno] = @ch_dishno, [vch_name] = @vch_name WHERE [int_id] = @int_id", mapping.GetUpdateSql());
            Assert.Equal("DELETE FROM t_dish WHERE [int_id] = @int_id", mapping.DeleteSql);
            Assert.Equal("SELECT [int_id] AS [Id], RTRIM([ch_dishno]) AS [DishNo], RTRIM([vch_name]) AS [Name], RTRIM([vch_oper]) AS [CreatedBy] FROM t_dish WHERE [int_id] = @int_id", mapping.SelectUniqueSql);
        }

        [Fact]
        public void MappingWhoseOtherColumnsAreReadonlyUpdatesOnlyItsKey()
        {
            new BranchDishNoteMap();
            EntityMapping mapping = EntityMappingCollection.Mappings[typeof(BranchDishNote).FullName];

            Assert.Equal("UPDATE t_dish_note SET [int_id] = @int_id WHERE [int_id] = @int_id", mapping.GetUpdateSql());
        }

        [Fact]
        public void MappingWithoutPrimaryKeyIsRejected()
        {
            var mapping = new EntityMapping { TableName = "t_x" };
            mapping.PropertyMappingCollection.Add(new PropertyMapping { PropertyName = "A", ColumnName = "a" });
            Assert.Throws<System.InvalidOperationException>(() => mapping.FinalPass());
        }

        [Fact]
        public void FromAndJoinUseLambdaNamesAsAliases()
        {
            Mapping();
            var join = new FromClause().From<BranchDish>(d => d).MakeJoin()
                .Join<BranchDish, string>(JoinType.Left, x => x.DishNo).On<BranchDish, string>(d => d.DishNo);

            Assert.Equal("FROM [t_dish] AS [d] LEFT JOIN [t_dish] AS [x] ON [x].[ch_dishno] = [d].[ch_dishno] ", join.ToString());
        }
    }
}
