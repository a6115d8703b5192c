using System;

namespace JALVINO.BCP
{
    /// <summary>
    /// Names a socket service interface (its category) for the server side.
    /// </summary>
    [AttributeUsage(AttributeTargets.Interface | AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
    public class ServiceCategoryAttribute : Attribute
    {
        public ServiceCategoryAttribute(string name)
        {
            this.Name = name;
        }

        public string Name { get; set; }

        public string Description { get; set; }

        public string Alias { get; set; }
    }

    /// <summary>
    /// Names one operation of a socket service interface.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, Inherited = false, AllowMultiple = false)]
    public class OperationDescriptionAttribute : Attribute
    {
        public OperationDescriptionAttribute(string name)
        {
            this.Name = name;
        }

        public string Name { get; set; }

        public string Description { get; set; }

        public string RespDescription { get; set; }

        public string TraceFilter { get; set; }

        public string DebugFilter { get; set; }

        public string RequestModel { get; set; }

        public string ResponseModel { get; set; }
    }
}
