using System.Collections;

namespace EVMETOR.Renbenor.ExControls
{
    /// <summary>
    /// The data source of a lookup box (ComplexCombox): the rows whose code starts with what was
    /// typed, and the row a stored key stands for. The box creates it by class name
    /// (DataFilterClass); the sheet forms' filters (branch, department, item class) implement it.
    /// </summary>
    public interface IDataFilter
    {
        IList FilterData(string condition);

        object FindTargetByKey(object value);
    }
}
