using EVMETOR.Food.Middleware.Models;

namespace EVMETOR.Food.Middleware.Business
{
    /// <summary>
    /// Handler contract with the same signature as IJalviNoBackendService.Execute.
    /// </summary>
    public interface IJalviNoCommandHandler
    {
        /// <summary>
        /// One command in, one result out.
        /// </summary>
        CommandExecResult Execute(JalviNoCommandInfo command);
    }
}
