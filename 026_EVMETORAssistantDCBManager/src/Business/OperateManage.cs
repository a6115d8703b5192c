/*
 * Decodes fixed-layout binary requests for operator login and password change, fills a model for
 * each and passes it to an operator service from ServiceFactory. Each method returns that
 * service's ReturnModel serialized to JSON. Both methods first reject input shorter than their
 * layout with a Code 0 error model. They then slice fields at consecutive fixed offsets and strip
 * NUL padding from each. Because the offsets are consecutive, widening one field shifts every
 * later field and raises the minimum length check.
 */
using EVMETOR.Core;
using EVMETOR.Mobile.Common;
using EVMETOR.Mobile.Common.Services;
using EVMETOR.Mobile.Common.ServiceModel;
using System;
using System.Text;
using JsonHelper = EVMETOR.DCBMiddlerWare.WebHelper;

namespace EVMETOR.Assistant.DCBManager.Business
{
    /// <summary>
    /// 操作管理
    /// </summary>
    public class OperateManage : BaseManage
    {
        /// <summary>
        /// 操作管理内存实例
        /// </summary>
        public static OperateManage Instance
        {
            get
            {
                // Lazily creates the shared instance the first time it is read, then keeps
                // returning it.
                if (Singleton<OperateManage>.Instance == null)
                {
                    Singleton<OperateManage>.Instance = new OperateManage();
                }

                return Singleton<OperateManage>.Instance;
            }
        }

        /// <summary>
        /// 操作员登录
        /// </summary>
        /// <param name="data">接收数据</param>
        /// <returns></returns>
        public string Login(byte[] data)
        {
            var returnModel = new ReturnModel();
            var reqResult = string.Empty;
            IOperatorService operatorService = ServiceFactory.CreateService<IOperatorService>();
            string dataStr = Encoding.Default.GetString(data);
            // Layout: factory number 4 bytes, machine number 8, operator id 4, password 6,
            // totalling the 22 bytes required here.
            if (string.IsNullOrEmpty(dataStr) || data.Length < 22)
            {
                return JsonHelper.ObjectToJsonString(new ReturnModel()
                {
                    Code = 0,
                    Datas = GetErrorResponse("登录失败！")
                });
            }
            var datas = dataStr.Split(",".ToCharArray());

            var operateLogin = new OperatorModel();
            byte[] temps = new byte[4];
            Array.ConstrainedCopy(data, 0, temps, 0, 4);
            // Each text field is decoded with the default encoding and loses all NUL characters,
            // so a short value padded with zeros comes back trimmed.
            operateLogin.FactoryNo = Encoding.Default.GetString(temps).Replace("\0", "");
            temps = new byte[8];
            Array.ConstrainedCopy(data, 4, temps, 0, 8);
            operateLogin.MachineNo = Encoding.Default.GetString(temps).Replace("\0", "");
            temps = new byte[4];
            Array.ConstrainedCopy(data, 12, temps, 0, 4);
            operateLogin.OperId = Encoding.Default.GetString(temps).Replace("\0", "");
            temps = new byte[6];
            Array.ConstrainedCopy(data, 16, temps, 0, 6);
            // The password occupies bytes 16 to 21, the last of the 22 required bytes.
            operateLogin.Password = Encoding.Default.GetString(temps).Replace("\0", "");
            

            return JsonHelper.ObjectToJsonString(operatorService.Login(operateLogin));
        }

        /// <summary>
        /// 操作员修改密码
        /// </summary>
        /// <param name="data">接收数据</param>
        /// <returns></returns>
        public string ChangePassword(byte[] data)
        {
            var returnModel = new ReturnModel();
            var reqResult = string.Empty;
            IOperatorService operatorService = ServiceFactory.CreateService<IOperatorService>();

            string dataStr = Encoding.Default.GetString(data);
            // Layout: operator id 4 bytes, old password 6, new password 6, giving the 16-byte
            // minimum.
            if (string.IsNullOrEmpty(dataStr) || data.Length < 16)
            {
                return JsonHelper.ObjectToJsonString(new ReturnModel()
                {
                    Code = 0,
                    Datas = GetErrorResponse("修改密码失败！")
                });
            }
            var datas = dataStr.Split(",".ToCharArray());

            var operChangePassword = new OperChangePasswordModel();
            byte[] temps = new byte[4];
            Array.ConstrainedCopy(data, 0, temps, 0, 4);
            operChangePassword.OperId = Encoding.Default.GetString(temps).Replace("\0", "");
            temps = new byte[6];
            Array.ConstrainedCopy(data, 4, temps, 0, 6);
            operChangePassword.OldPassword = Encoding.Default.GetString(temps).Replace("\0", "");
            temps = new byte[6];
            Array.ConstrainedCopy(data, 10, temps, 0, 6);
            // The new password starts at offset 10, right after the 4-byte id and the 6-byte old
            // password.
            operChangePassword.NewPassword = Encoding.Default.GetString(temps).Replace("\0", "");

            // The service's ReturnModel is serialized and returned without further inspection.
            return JsonHelper.ObjectToJsonString(operatorService.ChangePassword(operChangePassword));
        }


    }
}
