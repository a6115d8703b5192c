// Stand-in for Dapper.Contrib (not served): [Table], [ExplicitKey], [Key] and the Insert extension
// that the KZ helper (092/093) uses. Insert writes one row of the entity's table from its public
// properties, as parameters; a [Key] property is left to the database.
using System;
using System.Data;
using System.Linq;
using System.Reflection;

namespace Dapper.Contrib.Extensions
{
    [AttributeUsage(AttributeTargets.Class)]
    public class TableAttribute : Attribute
    {
        public TableAttribute(string tableName)
        {
            Name = tableName;
        }

        public string Name { get; set; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class ExplicitKeyAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class KeyAttribute : Attribute
    {
    }

    public static class SqlMapperExtensions
    {
        public static long Insert<T>(this IDbConnection connection, T entityToInsert, IDbTransaction transaction = null, int? commandTimeout = null) where T : class
        {
            Type type = typeof(T);
            var table = type.GetCustomAttribute<TableAttribute>();
            string name = table != null ? table.Name : type.Name + "s";
            var columns = type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.GetCustomAttribute<KeyAttribute>() == null)
                .Select(p => p.Name).ToList();
            string sql = string.Format("insert into {0} ({1}) values ({2})", name,
                string.Join(", ", columns), string.Join(", ", columns.Select(c => "@" + c)));
            return connection.Execute(sql, entityToInsert, transaction, commandTimeout);
        }
    }
}
