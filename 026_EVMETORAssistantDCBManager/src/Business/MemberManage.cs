/*
 * Turns a fixed-layout binary member query into a member service call and returns the service's
 * result as a JSON string. MemberQuery reads two NUL-padded text fields from fixed offsets and
 * fills a MemberManageInfo. It passes that model to a service obtained from ServiceFactory. Input
 * that is empty or too short gets an error ReturnModel with Code 0 instead.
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
    /// 会员管理
    /// </summary>
    public class MemberManage : BaseManage
    {
        /// <summary>
        /// 会员管理内存实例
        /// </summary>
        public static MemberManage Instance
        {
            get
            {
                // Creates the shared instance on first access and reuses it on every later read.
                if (Singleton<MemberManage>.Instance == null)
                {
                    Singleton<MemberManage>.Instance = new MemberManage();
                }

                return Singleton<MemberManage>.Instance;
            }
        }

        /// <summary>
        /// 会员查询
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public string MemberQuery(byte[] data)
        {
            var returnModel = new ReturnModel();
            var reqResult = string.Empty;
            IMemberService memberService = ServiceFactory.CreateService<IMemberService>();
            string dataStr = Encoding.Default.GetString(data);
            // Twenty bytes of member number plus four of operator id make 24, the least length for
            // which both fixed copies below stay inside the array.
            if (string.IsNullOrEmpty(dataStr) || data.Length < 24)
            {
                return JsonHelper.ObjectToJsonString(new ReturnModel()
                {
                    Code = 0,
                    Datas = GetErrorResponse("会员查询失败！")
                });
            }
            var datas = dataStr.Split(",".ToCharArray());

            var memberManageInfo = new MemberManageInfo();
            byte[] temps = new byte[20];
            Array.ConstrainedCopy(data, 0, temps, 0, 20);
            // Every NUL character is removed, so a member number "1234" padded with zeros to 20
            // bytes comes back as "1234".
            memberManageInfo.MemberNo = Encoding.Default.GetString(temps).Replace("\0", "");
            temps = new byte[4];


            Array.ConstrainedCopy(data, 20, temps, 0, 4);
            memberManageInfo.OperId = Encoding.Default.GetString(temps).Replace("\0", "");


            return JsonHelper.ObjectToJsonString(memberService.MemberQuery(memberManageInfo));
        }

    }
}
