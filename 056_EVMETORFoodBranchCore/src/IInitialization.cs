/*
 * Contract for components exposing one parameterless Initialize method.
 */
namespace EVMETOR.Food.Branch.Core
{
    public interface IInitialization
    {
        void Initialize();
    }
}
