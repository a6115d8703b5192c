/*
 * A general reply from the back end; PageList is an untyped object that the reader must cast.
 */
using System;

namespace Evmetor.Client.WinApps.POS.ServiceMode.BaseInfo
{
    /// <summary>
    /// 后台返回通用数据
    /// </summary>
    public class BackParam
    {
        public Object PageList { get; set; }
    }
}
