/*
 * Declares a single Execute call that takes a JalviNoCommandInfo and returns a CommandExecResult.
 */
using EVMETOR.Food.Middleware.Models;

namespace EVMETOR.Food.Middleware.Business
{
    public interface IJalviNoBackendService
    {
        CommandExecResult Execute(JalviNoCommandInfo command);
    }
}
