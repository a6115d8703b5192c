/*
 * Returns the shop name and the system password to the mobile client as one byte payload: the name
 * is packed at size 20, then the password, decrypted through a MobileHelper delegate, at size 6. A
 * missing password row or any exception returns an error response instead, and every path sets
 * Code to 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using EVMETOR.Core.Data;
using EVMETOR.Mobile.Common.Services;
using EVMETOR.Mobile.Common.ServiceModel;
using System.Data;
using System.Data.Common;

namespace EVMETOR.Mobile.Common.Business
{
    /// <summary>
    /// 门店服务类
    /// </summary>
    [ProductFlag(ProductCodes.isshsk9)]
    public class ShopService : ServiceBase, IShopService
    {
        private IDatabaseHelper _dbHelper;

        public ShopService()
        {
            _dbHelper = DataProviderFactory.CreateDataProvider();
        }

        /// <summary>
        /// 获取门店名称
        /// </summary>
        /// <returns></returns>
        public ReturnModel GetShopInfo()
        {
            try
            {
				// GetBranchName and DecryptString are delegates that may be unset, so they are
				// checked before use. The messages thrown here are swallowed by the catch below.
				if(MobileHelper.GetBranchName == null)
				{
					throw new InvalidOperationException("获取当前门店名称功能未实现!");
				}
				if (MobileHelper.DecryptString == null)
				{
					throw new InvalidOperationException("密码解析错误!");
				}

                var branchName = MobileHelper.GetBranchName();
                var sql = @"select vch_value from selrofen_sys_parameter where vch_parameter = 'system_password'";
                var sysPassWord = _dbHelper.ExecuteQueryAsSingle(sql, System.Data.CommandType.Text);
                // A null result means no system_password row exists.
                if (sysPassWord == null)
                {
                    return new ReturnModel()
                    {
                        Code = 0,
                        Datas = GetErrorResponse("请设置管理员密码")
                    };
                }
                // An empty or null branch name falls back to a placeholder shop name.
                branchName = string.IsNullOrEmpty(branchName) ? "示例门店" : branchName;

                // DecryptString takes a JObject, so the stored value goes under the "Password"
                // key.
                var jSysPassWord = new JObject();
                jSysPassWord.Add("Password", JToken.FromObject(sysPassWord.ToString()));

                sysPassWord = MobileHelper.DecryptString(jSysPassWord);

                var bytes = new List<byte>();

                // Order matters: the name block precedes the password block, and Length is their
                // combined byte count.
                bytes.AddRange(StringToByteArray(branchName, 20));
                bytes.AddRange(StringToByteArray(sysPassWord.ToString(), 6));

                var list = new List<DataModel>();
                list.Add(new DataModel()
                {
                    Index = 1,
                    Data = bytes.ToArray(),
                    Length = bytes.Count
                });

                if (list.Count == 0)
                    list.Add(new DataModel() { Index = 1, Data = new byte[] { }, Length = 0 });

                return new ReturnModel()
                {
                    Code = 0,
                    Datas = GetSuccessResponse(list)
                };
            }
            catch (Exception)
            {
                return new ReturnModel()
                {
                    Code = 0,
                    Datas = GetErrorResponse("查询失败")
                };
            }
        }		
    }
}
