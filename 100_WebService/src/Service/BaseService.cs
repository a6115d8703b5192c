/*
 * Empty base class implementing IBaseService; it adds no members.
 */
using WebService.Common.Config;

namespace WebService.Service
{
    public class BaseService : IBaseService
    {

    }
}
