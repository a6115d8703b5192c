// Stand-in for the static AutoMapper API that the middleware calls (no served AutoMapper holds the
// static CreateMap any more). Only the called members: a map is registered for a pair of types,
// and Map copies the properties of the same name, mapping lists and nested objects through the
// registered maps.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace AutoMapper
{
    /// <summary>
    /// A registered pair of types.
    /// </summary>
    public class TypeMap
    {
        public TypeMap(Type sourceType, Type destinationType)
        {
            SourceType = sourceType;
            DestinationType = destinationType;
        }

        public Type SourceType { get; private set; }

        public Type DestinationType { get; private set; }

        internal readonly Dictionary<string, Func<object, object>> MemberResolvers = new Dictionary<string, Func<object, object>>();
    }

    /// <summary>
    /// What CreateMap hands back.
    /// </summary>
    public interface IMappingExpression<TSource, TDestination>
    {
        /// <summary>
        /// Fills the destination member from what the option's MapFrom reads off the source.
        /// </summary>
        IMappingExpression<TSource, TDestination> ForMember(string name, Action<IMemberConfigurationExpression<TSource>> memberOptions);
    }

    public interface IMemberConfigurationExpression<TSource>
    {
        void MapFrom(Func<TSource, object> sourceMember);
    }

    public static class Mapper
    {
        private static readonly List<TypeMap> _maps = new List<TypeMap>();

        private class MappingExpression<TSource, TDestination> : IMappingExpression<TSource, TDestination>, IMemberConfigurationExpression<TSource>
        {
            private readonly TypeMap _map;
            private Func<TSource, object> _from;

            public MappingExpression(TypeMap map)
            {
                _map = map;
            }

            public IMappingExpression<TSource, TDestination> ForMember(string name, Action<IMemberConfigurationExpression<TSource>> memberOptions)
            {
                _from = null;
                memberOptions(this);
                if (_from != null)
                {
                    Func<TSource, object> from = _from;
                    _map.MemberResolvers[name] = source => from((TSource)source);
                }
                return this;
            }

            public void MapFrom(Func<TSource, object> sourceMember)
            {
                _from = sourceMember;
            }
        }

        public static IMappingExpression<TSource, TDestination> CreateMap<TSource, TDestination>()
        {
            TypeMap map;
            lock (_maps)
            {
                map = _maps.FirstOrDefault(m => m.SourceType == typeof(TSource) && m.DestinationType == typeof(TDestination));
                if (map == null)
                {
                    map = new TypeMap(typeof(TSource), typeof(TDestination));
                    _maps.Add(map);
                }
            }
            return new MappingExpression<TSource, TDestination>(map);
        }

        public static TypeMap[] GetAllTypeMaps()
        {
            lock (_maps)
            {
                return _maps.ToArray();
            }
        }

        public static TDestination Map<TDestination>(object source)
        {
            return (TDestination)MapObject(source, source == null ? typeof(object) : source.GetType(), typeof(TDestination));
        }

        public static TDestination Map<TSource, TDestination>(TSource source)
        {
            return (TDestination)MapObject(source, typeof(TSource), typeof(TDestination));
        }

        public static TDestination Map<TSource, TDestination>(TSource source, TDestination destination)
        {
            if (source == null || destination == null)
            {
                return Map<TSource, TDestination>(source);
            }
            CopyProperties(source, destination);
            return destination;
        }

        private static TypeMap FindMap(Type source, Type destination)
        {
            return _maps.FirstOrDefault(m => m.SourceType.IsAssignableFrom(source) && m.DestinationType == destination);
        }

        private static Type ElementType(Type type)
        {
            if (type.IsArray) return type.GetElementType();
            Type enumerable = type.IsGenericType && type.GetGenericTypeDefinition() == typeof(IEnumerable<>)
                ? type
                : type.GetInterfaces().FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>));
            return enumerable == null ? null : enumerable.GetGenericArguments()[0];
        }

        private static object MapObject(object source, Type sourceType, Type destinationType)
        {
            if (source == null)
            {
                return destinationType.IsValueType ? Activator.CreateInstance(destinationType) : null;
            }
            if (destinationType.IsInstanceOfType(source) && FindMap(source.GetType(), destinationType) == null)
            {
                return source;
            }
            Type targetType = Nullable.GetUnderlyingType(destinationType) ?? destinationType;
            if (targetType.IsEnum)
            {
                return source is string ? Enum.Parse(targetType, (string)source, true) : Enum.ToObject(targetType, source);
            }
            if (targetType == typeof(string) && !(source is IConvertible))
            {
                return source.ToString();
            }
            if (targetType.IsPrimitive || targetType == typeof(string) || targetType == typeof(decimal) || targetType == typeof(DateTime))
            {
                return Convert.ChangeType(source, targetType);
            }
            if (targetType == typeof(Guid))
            {
                string text = source.ToString();
                return string.IsNullOrWhiteSpace(text) ? Guid.Empty : new Guid(text);
            }
            if (typeof(IEnumerable).IsAssignableFrom(destinationType) && !(source is string))
            {
                Type element = ElementType(destinationType);
                var items = ((IEnumerable)source).Cast<object>().Select(item => MapObject(item, item == null ? typeof(object) : item.GetType(), element)).ToList();
                if (destinationType.IsArray)
                {
                    Array array = Array.CreateInstance(element, items.Count);
                    for (int i = 0; i < items.Count; i++) array.SetValue(items[i], i);
                    return array;
                }
                Type listType = destinationType.IsInterface ? typeof(List<>).MakeGenericType(element) : destinationType;
                var list = (IList)Activator.CreateInstance(listType);
                foreach (object item in items) list.Add(item);
                return list;
            }
            if (FindMap(source.GetType(), destinationType) == null)
            {
                throw new InvalidOperationException(string.Format("Missing map from {0} to {1}: call Mapper.CreateMap first.", source.GetType().FullName, destinationType.FullName));
            }
            object destination = Activator.CreateInstance(destinationType);
            CopyProperties(source, destination);
            return destination;
        }

        private static void CopyProperties(object source, object destination)
        {
            TypeMap map = FindMap(source.GetType(), destination.GetType());
            var sourceProperties = source.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.GetIndexParameters().Length == 0)
                .GroupBy(p => p.Name).ToDictionary(g => g.Key, g => g.First());
            foreach (PropertyInfo target in destination.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!target.CanWrite || target.GetSetMethod() == null || target.GetIndexParameters().Length != 0)
                {
                    continue;
                }
                Func<object, object> resolver;
                if (map != null && map.MemberResolvers.TryGetValue(target.Name, out resolver))
                {
                    object resolved = resolver(source);
                    if ((resolved == null || resolved is DBNull) && target.PropertyType.IsValueType && Nullable.GetUnderlyingType(target.PropertyType) == null)
                    {
                        continue;
                    }
                    target.SetValue(destination, resolved == null || resolved is DBNull ? null : MapObject(resolved, resolved.GetType(), target.PropertyType), null);
                    continue;
                }
                PropertyInfo from;
                if (!sourceProperties.TryGetValue(target.Name, out from))
                {
                    continue;
                }
                object value = from.GetValue(source, null);
                if (value == null && target.PropertyType.IsValueType && Nullable.GetUnderlyingType(target.PropertyType) == null)
                {
                    continue;
                }
                target.SetValue(destination, MapObject(value, from.PropertyType, target.PropertyType), null);
            }
        }
    }
}

namespace AutoMapper.Configuration
{
    /// <summary>
    /// The namespace that callers import; the maps themselves are made with Mapper.CreateMap.
    /// </summary>
    public static class MapperConfiguration
    {
    }
}
