/*
 * Builds ISNULL and RTRIM fragments for a mapped column, optionally aliased by the property name
 * without brackets.
 */
using EVMETOR.Food.Branch.Core.Data.Mapping;
using System.Linq.Expressions;

namespace EVMETOR.Food.Branch.Core.Data
{
    public static class SqlKeyword
    {
        public static string IsNull<TEntity, TProperty>(Expression<System.Func<TEntity, TProperty>> exp, string replace, bool asAliasPropertyName = false)
        {
            string fieldName = SqlGeneratorExtensions.ResolveProperty<TEntity, TProperty>(exp);
            PropertyMapping pMapping = SqlGeneratorExtensions.GetPropertyMapping<TEntity, TProperty>(exp);
            // Single quotes are doubled so the replacement stays one SQL string literal, so it's
            // becomes it''s; a null replacement is treated as empty.
            string safeReplace = (replace ?? string.Empty).Replace("'", "''");

            // The replacement is always quoted as text, giving ISNULL([o].[Name],'n/a') AS Name
            // with the alias, or without the AS part otherwise.
            string result = asAliasPropertyName ? string.Format("ISNULL({0},'{1}') AS {2}", fieldName, safeReplace, pMapping.PropertyName) :
                                                    string.Format("ISNULL({0},'{1}')",fieldName,safeReplace);
            return result;
        }

        public static string RTrim<TEntity, TProperty>(Expression<System.Func<TEntity, TProperty>> exp, bool asAliasPropertyName = false)
        {
            string fieldName = SqlGeneratorExtensions.ResolveProperty<TEntity, TProperty>(exp);
            PropertyMapping pMapping = SqlGeneratorExtensions.GetPropertyMapping<TEntity, TProperty>(exp);

            // With the alias this gives RTRIM([o].[Name]) AS Name; without it, only
            // RTRIM([o].[Name]).
            string result = asAliasPropertyName ? string.Format("RTRIM({0}) AS {1}", fieldName, pMapping.PropertyName) :
                                                    string.Format("RTRIM({0})", fieldName);
            return result;
        }
    }
}
