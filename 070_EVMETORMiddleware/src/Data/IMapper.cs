/*
 * Hooks for mapping a type to a table and a property to a column, plus value converters in each
 * direction. IMapper2 adds a from-database converter chosen by destination type rather than by
 * property.
 */
namespace EVMETOR.Middleware.Data
{
	using System;
	using System.Reflection;

	public interface IMapper
	{
		void GetTableInfo(Type t, TableInfo ti);

		bool MapPropertyToColumn(PropertyInfo pi, ref String columnName, ref bool resultColumn);

		Func<Object, Object> GetFromDbConverter(PropertyInfo pi, Type SourceType);

		Func<Object, Object> GetToDbConverter(Type SourceType);
	}

	public interface IMapper2 :IMapper
    {
		Func<Object, Object> GetFromDbConverter(Type DestType, Type SourceType);
	}
}
