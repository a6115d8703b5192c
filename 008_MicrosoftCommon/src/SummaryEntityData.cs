using System;

namespace Microsoft.Common
{
    /// <summary>
    /// 列表汇总数据：文本串、值串及源数据
    /// </summary>
    public class SummaryEntityData
    {
        public string Text { get; set; }
        public string Value { get; set; }
        public object Source { get; set; }
    }

    /// <summary>
    /// 过滤表达式（[Field='Value']）的解析结果
    /// </summary>
    internal class SummaryExpressionInfo
    {
        public bool IsValidate { get; set; }
        public string FieldName { get; set; }
        public string FieldValue { get; set; }
    }
}
