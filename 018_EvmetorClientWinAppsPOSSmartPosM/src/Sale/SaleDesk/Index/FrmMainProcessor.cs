/*
 * Connects the desk page form to a new FrmMainBean and loads the page's first data. The
 * constructor stores the form as Face, creates a new bean and leaves Proxy null. SelectInit calls
 * InitData, which ignores its result argument, loads the desk areas into the form's default view,
 * marks the form as initialised and sets CurDg to "1".
 */
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SysBase.Base;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Web.UI.WebControls;
using System.Windows.Forms;


namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDesk.Index
{
    /// <summary>
    /// 店内桌位主页面 逻辑  ****最核心的页面****
    /// </summary>
    public class FrmMainProcessor : FrmBaseProcessor<FrmMain, FrmMainBean, object>
    {
        public FrmMainProcessor(FrmMain _face)
        {
            Face = _face;
            Bean = new FrmMainBean();
            Proxy = null;
        }


        public void SelectInit()
        {
            //整个界面上的所有数据请求逻辑都应该写在这里
            InitData(null);
        }

        //初始化数据
        public void InitData(SQLResult<Dictionary<string, object>> _result)
        {
            FrmMain _face = Face;
            // Areas load before IsInited is set, so if LoadAreas throws, the form is left marked
            // as not initialised.
            _face.defaultView.LoadAreas();
            _face.IsInited = true;
            _face.CurDg = "1";
        }

    }
}
