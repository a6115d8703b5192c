// Stand-in for the branch host's service entry (070's IServiceEntry, implemented by the host program,
// which is not in the source). InvokeService finds the in-process class of the named service, as
// ServiceProxy.Create<T>() does, calls the method with the caller's arguments and answers with the
// ResponseResult that ServiceInvokerInterceptor reads (Data, and the ref/out values in Args). The
// other operations hand on to the classes in the tree that do that work.
using System;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using EVMETOR.Core;
using EVMETOR.Core.Utils;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Models.Reports;
using EVMETOR.Services.Reports;
using Newtonsoft.Json;

namespace EVMETOR.Host
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall, IncludeExceptionDetailInFaults = true)]
    public class ServiceEntry : IServiceEntry
    {
        public string InvokeService(ServiceInvokeParameter arg)
        {
            var finder = new AppDomainTypeFinder();
            // The web API also names the type as "FullName~Namespace".
            Type serviceType = arg.GetServiceType() ?? finder.FindClassOfType(arg.TypeString.Split('~')[0], StringComparison.Ordinal);
            Type implementation = finder.FindClassesOfType(serviceType).FirstOrDefault(t => !t.Assembly.IsDynamic);
            // The server's connection check (ICommonService, whose server side is not in the source):
            // the call reached this host, so the till is connected.
            if (implementation == null && serviceType == typeof(EVMETOR.Middleware.Services.ICommonService) && arg.InvokeName == "CheckConnection")
            {
                return JsonConvert.SerializeObject(new ResponseResult<object> { Data = true });
            }
            if (implementation == null)
            {
                throw new InvalidOperationException("服务端没有服务" + serviceType.FullName);
            }
            var argumentTypes = arg.Arguments.Select(a => a.GetArgumentType(string.Empty)).ToArray();
            MethodInfo method = serviceType.GetMethods().First(m => m.Name == arg.InvokeName
                && m.GetParameters().Select(p => p.ParameterType.IsByRef ? p.ParameterType.GetElementType() : p.ParameterType).SequenceEqual(argumentTypes));
            ParameterInfo[] parameters = method.GetParameters();
            object[] values = arg.Arguments.Select((a, i) => JsonConvert.DeserializeObject(a.ArgumentData, argumentTypes[i])).ToArray();
            object result;
            try
            {
                result = method.Invoke(Activator.CreateInstance(implementation), values);
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
            var response = new ResponseResult<object> { Data = result };
            for (int i = 0; i < parameters.Length; i++)
            {
                if (parameters[i].ParameterType.IsByRef)
                {
                    response.Args.Add(JsonConvert.SerializeObject(values[i]));
                }
            }
            return JsonConvert.SerializeObject(response);
        }

        public string MdecryptForVip(string sourceValue)
        {
            return SIEncrypt.MdecryptForVip(sourceValue).ToString();
        }

        public string MencryptForVip(decimal sourceValue)
        {
            return ServerUtils.AmountEncrypt(sourceValue);
        }

        public string GetConsumptionFlowForPB(string branchNo, string beginDate, string endDate)
        {
            return JsonConvert.SerializeObject(new MangerQueryService().GetConsumptionFlow(Query(branchNo, beginDate, endDate)));
        }

        public string GetCashFlowForPB(string branchNo, string beginDate, string endDate)
        {
            return JsonConvert.SerializeObject(new MangerQueryService().GetCashFlow(Query(branchNo, beginDate, endDate)));
        }

        // The whole days of the range (the reports also filter on a time of day).
        private static ReportQueryParameterModel Query(string branchNo, string beginDate, string endDate)
        {
            return new ReportQueryParameterModel { BranchNo = branchNo, BeginDate = beginDate, EndDate = endDate, gBeginDate = "00:00:00", gEndDate = "23:59:59" };
        }
    }
}
