/*
 * Plain holder that pairs an item name and a list name with their Type objects and a reflected
 * MethodInfo; it carries no logic of its own.
 */
using System;
using System.Reflection;

namespace Aop.Api.Parser
{
    public class AopAttribute
    {
        /// <summary>
        /// 子属性
        /// </summary>
        public string ItemName { get; set; }

        public Type ItemType { get; set; }

        /// <summary>
        /// 列表子属性
        /// </summary>
        public string ListName { get; set; }

        public Type ListType { get; set; }

        public MethodInfo Method { get; set; }
    }
}
