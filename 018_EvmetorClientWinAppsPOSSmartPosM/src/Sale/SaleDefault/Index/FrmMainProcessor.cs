/*
 * Pairs FrmMain with a FrmMainBean that it creates and with no proxy; FrmMain's Bean property
 * reads this bean. SelectInit and InitData both end in reloading categories on the face's
 * chooseView, so they need FrmMain.OnLoad to have built it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SysBase.Base;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Index
{
    public class FrmMainProcessor : FrmBaseProcessor<FrmMain, FrmMainBean, object>
    {
        public FrmMainProcessor(FrmMain _face)
        {
            Face      = _face;
            Bean      = new FrmMainBean();
            Proxy     = null;
        }

        public void SelectInit()
        {
            InitData(null);
        }

        public void InitData(SQLResult<Dictionary<string, object>> result)
        {
            Face.chooseView.LoadCategories();
        }


    }
}
