/*
 * Marks a property with a data source. The constructor resolves the named class through a type
 * finder that searches the application domain, ignoring case. It accepts the class only if it can
 * be assigned to IDataSourceProvider, and then keeps that type together with the display and value
 * member names.
 */
using System.Reflection;
using EVMETOR.Core;
using EVMETOR.Win;

namespace EVMETOR.Renbenor.Common.UI
{
    /// <summary>
    /// 数据源特性类,用于根据数据源提供类动态产生的数据源
    /// 字典数据：
    ///     字典数据的DataSourceType总是指向:KeyValueProvider
    ///     字典数据的DataSourceClass总是指向:KeyValueClass
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Property)]
    public class DataSourceAttribute : System.Attribute
    {

        /// <summary>
        /// 数据源类型
        /// </summary>
        public System.Type DataSourceType { get; private set; }
        /// <summary>
        /// 数据源类名
        /// </summary>
        public string DataSourceClass { get; private set; }
        /// <summary>
        /// 显示对象
        /// </summary>
        public string DisplayMember { get; set; }
        /// <summary>
        /// 值对象
        /// </summary>
        public string ValueMember { get; set; }
       
        /// <summary>
        /// 构造函数，根据类的字符串定义生成类定义
        /// </summary>
        /// <param name="dataSourceClass">类的字符串定义</param>
        /// <param name="displayMember">显示成员</param>
        /// <param name="valueMember">值成员</param>
        public DataSourceAttribute(string dataSourceClass, string displayMember, string valueMember)
        {
            System.Type dpType = typeof(IDataSourceProvider);

            //保存数据源类名
            DataSourceClass = dataSourceClass;
            //寻找类型
            ITypeFinder typeFinder = new AppDomainTypeFinder();
            System.Type type = typeFinder.FindClassOfType(DataSourceClass, System.StringComparison.CurrentCultureIgnoreCase);
            //检查数据源类型是否可以赋值给dpType
            bool assignable = dpType.IsAssignableFrom(type);
            // The check runs each time the attribute is constructed, as when reflection reads it,
            // so an unsuitable class throws ModelBindingException at that point. If the finder
            // returns null, IsAssignableFrom gives false and the same exception follows.
            if (!assignable)
                throw new ModelBindingException(string.Format ("ComboxEdit控件指定的数据绑定类型:{0}不是有效的{1}类型.",DataSourceClass,dpType.FullName));

            DataSourceType = type;
            //保存显示和值成员
            DisplayMember = displayMember;
            ValueMember = valueMember;
        }


    }
}
