/*
 * Attribute that attaches one fixed integer order to a class; a class takes at most one, and
 * derived classes do not inherit it.
 */
using System;

namespace EVMETOR.Food.Middleware.Business
{
    /// <summary>
    /// 命令顺序属性
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class CommandOrderAttribute : Attribute
    {
        public CommandOrderAttribute(int order)
        {
            this.Order = order;
        }

        /// <summary>
        /// 命令顺序
        /// </summary>
        public int Order { get; private set; }
    }
}
