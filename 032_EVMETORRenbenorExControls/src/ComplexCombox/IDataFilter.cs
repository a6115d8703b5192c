using System.Collections;

namespace EVMETOR.Renbenor.ExControls
{
    /// <summary>
    /// ComplexCombox 的数据过滤类（DataFilterClass 指定）：按输入的条件列出候选对象，按值找回目标对象
    /// </summary>
    public interface IDataFilter
    {
        IList FilterData(string condition);

        object FindTargetByKey(object value);
    }
}
