/*
 * Declares an empty Rule class whose constructor does nothing.
 */
namespace EVMETOR.Middleware.Models.BaseData
{
    public class Rule
    {
        public Rule()
        {
        }
    }
}
