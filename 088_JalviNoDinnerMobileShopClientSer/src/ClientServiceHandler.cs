using System.Reflection;

namespace JalviNo.Dinner.MobileShop.ClientService
{
    /// <summary>
    /// 客户端服务（控制器）所在的程序集，交给 socket 客户端查找服务
    /// </summary>
    public class ClientServiceHandler
    {
        public static Assembly GetExecuteAssembly()
        {
            return Assembly.GetExecutingAssembly();
        }
    }
}
