/*
 * Runs the order screen's first data load. FrmMain.OnLoad schedules SelectInit by name, SelectInit
 * calls InitData, and InitData fills the view and then marks the form initialised.
 */
using System;
using System.Collections.Generic;
using Evmetor.Client.WinApps.POS.SysBase;
using Evmetor.Client.WinApps.POS.SysBase.Base;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleOrder.Index.ViewDefault;
namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleOrder.Index
{
	public class FrmMainProcessor : FrmBaseProcessor<FrmMain, FrmMainBean, object>
	{
		public FrmMainProcessor(FrmMain _face)
		{
			this.Face = _face;
			this.Bean = new FrmMainBean();
			this.Proxy = null;
		}

		/// <summary>
		/// FrmMain.OnLoad calls this through its name string, so renaming it breaks the load.
		/// </summary>
		public void SelectInit()
		{
			this.InitData(null);
		}

		public void InitData(SQLResult<Dictionary<string, object>> _result)
		{
			FrmMain face = this.Face;
			face.defaultView.InitData();

			face.IsInited = true;
		}
	}
}
