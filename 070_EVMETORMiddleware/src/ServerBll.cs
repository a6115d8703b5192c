using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using EVMETOR.Core;
using EVMETOR.Middleware.Models;

namespace EVMETOR.Middleware
{
    /// <summary>
    /// Calls of the till on the head-office server API ({ServerWebAddr}BranchAPI/{method}).
    /// </summary>
    public class ServerBll
    {
        private static readonly ServerBll _current = new ServerBll();

        public static ServerBll Current
        {
            get { return _current; }
        }

        /// <summary>
        /// Address of a BranchAPI method on the server set in GlobalConfig.
        /// </summary>
        public string GetApiUrl(string webmethod)
        {
            if (GlobalConfig.Current.ServerWebAddr.TryStr().Trim() == string.Empty)
            {
                throw new Exception("服务器地址不能为空！");
            }
            return (GlobalConfig.Current.ServerWebAddr + "BranchAPI/" + webmethod).Trim();
        }

        /// <summary>
        /// Uploads the online-ordering bills whose checkout failed, so the server holds the same
        /// list as the till shows.
        /// </summary>
        public string SyncWctErrorBill(List<CheckOutSumFailModel> bills)
        {
            return HttpClient.PostApi(GetApiUrl("SyncWctErrorBill"), JsonConvert.SerializeObject(bills), 10000);
        }

        /// <summary>
        /// File names of the dish pictures kept at the head office, as a JSON list of strings.
        /// </summary>
        public string GetDishPicFileList()
        {
            return HttpClient.PostApi(GetApiUrl("GetDishPicFileList"), string.Empty, 10000);
        }
    }
}
