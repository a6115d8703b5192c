/*
 * Looks up a member by passing the member number to the host-assigned delegate
 * MobileHelper.MemberQuery and parsing the JSON text it returns. Four trimmed fields are formatted
 * into newline-separated label lines inside a success response. A null parse result or any
 * exception gives an error response instead. Both outcomes carry Code 0, so callers can tell them
 * apart only through Datas.
 */
using Newtonsoft.Json;
using EVMETOR.Core.Data;
using EVMETOR.Mobile.Common.ServiceModel;
using EVMETOR.Mobile.Common.Services;
using System;
using System.Text;

namespace EVMETOR.Mobile.Common.Business
{
    [ProductFlag(ProductCodes.isshsk9)]
    public class MemberService : ServiceBase, IMemberService
    {
        private IDatabaseHelper _dbHelper;

        public MemberService()
        {
            _dbHelper = DataProviderFactory.CreateDataProvider();
        }
        /// <summary>
        /// 查询会员
        /// </summary>
        public ReturnModel MemberQuery(MemberManageInfo member)
        {
            try
            {
                dynamic jsonObject = JsonConvert.DeserializeObject(MobileHelper.MemberQuery(member.MemberNo));
                if (jsonObject == null) return new ReturnModel { Code = 0, Datas = GetErrorResponse("查无此会员") };
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat("会员编号：{0}\n", jsonObject["Memberno"].ToString().Trim());
                sb.AppendFormat("会员姓名：{0}\n", jsonObject["Member"].ToString().Trim());
                sb.AppendFormat("会员积分：{0}\n", jsonObject["Point"].ToString().Trim());
                sb.AppendFormat("会员余额：{0}\n", jsonObject["Num_Amount"].ToString().Trim());
                return new ReturnModel
                {
                    Code = 0,
                    Datas = GetSuccessResponse(sb.ToString())
                };


            }
            catch (Exception ex)
            {
                // An unassigned delegate, a null member or a missing or non-object JSON value all
                // throw and end up here, with the exception message appended to the failure text.
                return new ReturnModel { Code = 0, Datas = GetErrorResponse("查询失败" + ex.Message) };
            }
        }
    }
}
