/*
 * A single lookup keyed by a branch number string and an operator id string, returning an untyped
 * object.
 */
namespace EVMETOR.Food.Middleware.Business.Report
{
    public interface IDayBysubessDataService
    {
        object GetDayBysubessData(string branchNo, string operId);
    }
}
