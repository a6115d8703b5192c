// The function named by row 0 is a convention of this tree: 007 names it nowhere (RequestModel, its rows, the URL, the headers), and the base station program is not in the tree.
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using EVMETOR.Assistant.DCBManager.Business;
using EVMETOR.DCBMiddlerWare;
using EVMETOR.Mobile.Common;

namespace EVMETOR.Assistant.DCBManager
{
    /// <summary>
    /// 点菜宝订单服务: what the base station's middleware (007) posts to DCBOrderService/WebCall.
    /// Row 0 of the request names the handheld's function (a method of the Business managers, such
    /// as Login, OpenTable or ConfirmOrder), the rows after it, in their order, are its record; the
    /// manager's answer (ReturnModel as JSON) is the middleware's ResponseModel.
    /// </summary>
    public class DCBOrderService
    {
        public string WebCall(RequestModel request)
        {
            var rows = request.Datas.OrderBy(d => d.Index).ToList();
            var manage = new BaseManage();
            string function = rows.Count == 0 ? "" : Encoding.Default.GetString(rows[0].Data).Replace("\0", "");
            MethodInfo method = typeof(BaseManage).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(BaseManage)))
                .Select(t => t.GetMethod(function, new[] { typeof(byte[]) })).FirstOrDefault(m => m != null && m.ReturnType == typeof(string));
            if (method == null)
            {
                return WebHelper.ObjectToJsonString(new ReturnModel { Code = SystemCode.Successful, Datas = manage.GetErrorResponse("不支持的功能：" + function) });
            }
            byte[] data = rows.Skip(1).SelectMany(d => d.Data).ToArray();
            try
            {
                object instance = method.DeclaringType.GetProperty("Instance").GetValue(null);
                return (string)method.Invoke(instance, new object[] { data });
            }
            catch (TargetInvocationException ex)
            {
                DCBMiddlerWare.Logger.Error(function + ": " + ex.InnerException);
                return WebHelper.ObjectToJsonString(new ReturnModel { Code = SystemCode.Successful, Datas = manage.GetErrorResponse(ex.InnerException.Message) });
            }
        }
    }
}
