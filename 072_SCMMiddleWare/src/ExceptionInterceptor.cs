/*
 * Castle DynamicProxy interceptor type that registration calls can list among their interceptor
 * types.
 */
using Castle.DynamicProxy;

namespace SCM.MiddleWare
{
    public class ExceptionInterceptor : IInterceptor
    {
        #region IInterceptor 成员

        public void Intercept(IInvocation invocation)
        {
        }

        #endregion
    }
}
