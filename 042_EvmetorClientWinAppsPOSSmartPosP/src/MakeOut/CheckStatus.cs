/*
 * Production check state: None is 0 and the default, Part is 1 for partly made, All is 2 for fully
 * made.
 */
using Microsoft.WinControls;
using Evmetor.ShopERP.Server.ModelData;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MakeOut
{
    public enum CheckStatus
    {
        None = 0,
        /// <summary>
        /// 部分制作
        /// </summary>
        Part=1,
        /// <summary>
        /// 全部制作
        /// </summary>
        All=2

    }
}
