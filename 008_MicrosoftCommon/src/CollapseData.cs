using System;
using System.Collections.Generic;

namespace Microsoft.Common
{
    /// <summary>
    /// 折叠数据
    /// </summary>
    public class CollapseData
    {
        /// <summary>
        /// 属性名称
        /// </summary>
        public string PropertyName { get; set; }
        /// <summary>
        /// 属性类型
        /// </summary>
        public Type PropertyType { get; set; }
        /// <summary>
        /// 折叠字段
        /// </summary>
        public string Fields { get; set; }
        /// <summary>
        /// 映射字段
        /// </summary>
        public string MappingOptionField { get; set; }
        /// <summary>
        /// 映射
        /// </summary>
        public string Mapping { get; set; }
        /// <summary>
        /// 映射数据
        /// </summary>
        public Dictionary<string, MappingData> MappingList { get; set; }
        /// <summary>
        /// 空值字段
        /// <para>默认null</para>
        /// </summary>
        public string EmptyField { get; set; }
        /// <summary>
        /// 空值
        /// </summary>
        public string EmptyValue { get; set; }
        /// <summary>
        /// 下级字段（是否继续合并）
        /// </summary>
        public List<CollapseData> CollapseList { get; set; }
    }
    /// <summary>
    /// 映射返回值数据
    /// </summary>
    public class MappingData
    {
        /// <summary>
        /// 属性类型
        /// </summary>
        public Type PropertyType { get; set; }
        /// <summary>
        /// 映射内容
        /// </summary>
        public string Mapping { get; set; }
    }
}
