/*
 * Declares, under the exact namespace and name, the attribute type the C# compiler applies to
 * extension methods, letting extension method syntax compile here.
 */
namespace System.Runtime.CompilerServices
{
    /// <summary>
    /// 扩展方法特性
    /// </summary>
    [Serializable]
    public class ExtensionAttribute : Attribute
    {
        public ExtensionAttribute()
        {
        }
    }
}
