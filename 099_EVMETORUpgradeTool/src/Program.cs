using System;
using System.Configuration;
using System.Windows.Forms;

namespace EVMETOR.UpgradeTool
{
    static class Program
    {
        /// <summary>
        /// 升级向导入口：选择安装目录 → 选择升级模式 → 升级
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // The site to upgrade is the product named in the settings file.
            SiteConfigInfo site = new SiteConfigInfo();
            site.custName = ConfigurationManager.AppSettings["ProductName"];
            Global.sitesConfig.Add(site);
            frmSelectInstalledPath frm = frmSelectInstalledPath.GetInstance();
            frm.customerName = site.custName;
            Application.Run(frm);
        }
    }
}
