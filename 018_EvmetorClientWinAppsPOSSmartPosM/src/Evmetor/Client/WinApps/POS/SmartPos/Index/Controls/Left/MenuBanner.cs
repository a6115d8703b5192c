/*
 * Builds and drives the POS's left menu column. On load, menu entries are read from an XML file
 * and filtered by master-POS status and report permission; one MenuItem per remaining entry is
 * added to the body panel, and the start module code decides which entry is checked. Clicks from
 * every item and from the bottom back-office icon all arrive in MenuItem_click. That method either
 * opens the back-office login page in the browser or highlights the clicked item, then raises
 * CustomClick. A one-second timer keeps the sale-order item's badge in step with the auto-receive
 * count.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Common;
using Microsoft.WinControls.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Login;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SQLite;
using Evmetor.Client.WinApps.POS.SysBase.Com;

namespace Evmetor.Client.WinApps.POS.SmartPos.Index.Controls.Left
{
    public partial class MenuBanner : UserControl
    {
        /// <summary>
        /// 窗体引用对象
        /// </summary>
        FrmIndex mainForm;

        /// <summary>
        /// 菜单列表
        /// </summary>
        public List<MenuItem> items = new List<MenuItem>();

        /// <summary>
        /// 默认菜单项(程序启动时)
        /// </summary>
        MenuItem m_defultItem;
        /// <summary>
        /// The item whose Name equals the start module code, or the first created item when none
        /// matches; it stays null until OnLoad has run CreateMenus.
        /// </summary>
        public MenuItem DefultItem
        {
            get
            {
                return this.m_defultItem;
            }
        }

        /// <summary>
        /// 点击后的菜单(上一次触发的)
        /// </summary>
        public object m_lastItem;
        /// <summary>
        /// Found lazily by RefreshSaleOrderTip. While the menu has no "saleOrder" entry it stays
        /// null, and the search is repeated on every tick.
        /// </summary>
        MenuItem _miSaleOrder;

        /// <summary>
        /// Only its IsMasterPos flag is read here, when deciding whether to keep the sale-order
        /// entry.
        /// </summary>
        SQLiteSyncSaleProxy m_sQLiteSyncSaleProxy = new SQLiteSyncSaleProxy();

        //点击菜单项时触发的事件
        public EventHandler CustomClick;

		public MenuBanner(FrmIndex _mainForm)
		{
            InitializeComponent();
            this.mainForm = _mainForm;
		}

        /// <summary>
        /// Menus are built before the timer starts, because RefreshSaleOrderTip searches the
        /// created items. The direct call shows the badge at once instead of after the first 1000
        /// ms tick.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.InitFace();

            this.timerRefreshData.Start();
            this.RefreshSaleOrderTip();
        }

        //定时器刷新
        private void timerRefreshData_tick(object sender, EventArgs e)
        {
            this.RefreshSaleOrderTip();
        }

        /// <summary>
        /// 点击菜单项时触发的事件
        /// </summary>
        public void MenuItem_click(object sender, EventArgs e)
        {
            // The sender is taken as a UserControl; the bottom icon is recognised by its designer
            // name "iconBackground".
            var btnName = (sender as UserControl).Name;

            switch (btnName)
            {
                case "iconBackground":
                    // The icon path opens the back-office login and leaves the highlighted menu
                    // item unchanged.
                    IconBackground_Click(null, null);
                    break;
                default:
                    SetStatus(sender as MenuItem);
                    break;
            }

            // For a MenuItem sender, CustomClick is raised only when it differs from the last
            // sender, so a second click on the same item raises nothing. Any other sender raises
            // it on every click. Types are compared by name.
            if (this.CustomClick != null && (sender.GetType().Name != typeof(MenuItem).Name || sender != this.m_lastItem))
            {
                this.CustomClick(sender, e);
            }
            // This is updated for the icon too, so after an icon click, clicking the
            // still-highlighted item raises CustomClick again.
            this.m_lastItem = sender;
        }

        public void SetStatus(MenuItem _curItem)
        {
            SetStatus(_curItem.Name);
        }

        /// <summary>
        /// Each MenuItem in the body panel is checked exactly when its Name equals _name. Duplicate
        /// names are all highlighted, and an unknown name clears every item. The foreach cast
        /// expects the body panel to hold only MenuItem controls.
        /// </summary>
        public void SetStatus(string _name)
        {
            foreach (MenuItem ctl in this.bodycc.Controls)
            {
                ctl.SetStatus(ctl.Name == _name);
            }
        }

        //初始化界面
        private void InitFace()
        {
            CreateMenus();
            // The icon is wired here, so its clicks go through the same handler as the menu items.
            this.iconBackground.CustomClick = MenuItem_click;
        }

        private void CreateMenus()
        {
            List<MenuItemData> menuItemDataList = this.GetMenuConfig();
            // The start module code decides which sale entry is hidden and which one starts
            // checked.
            string moduleCode = SysEnvironment.InitStartModuleCode;
            MenuItem curItem = null;
            for (int i = 0; i < menuItemDataList.Count; i++)
            {
                MenuItemData md = menuItemDataList[i];
                // With "saleDesk", the saleDefault entry is dropped and saleDesk is checked. With
                // "saleFast", saleDesk is dropped and saleDefault is checked. With any other code,
                // both stay and saleDefault is checked.
                switch (moduleCode)
                {
                    case "saleDesk":
                        //桌台模式
                        if (md.Name.Equals("saleDefault"))
                        {
                            // Continue skips creating the control entirely, not just its checking.
                            continue;
                        }
                        if (moduleCode == md.Name)
                        {
                            md.Checked = true;
                        }
                        break;
                    case "saleFast":
                        //极速模式
                        if (md.Name.Equals("saleDesk"))
                        {
                            continue;
                        }
                        if ("saleDefault" == md.Name)
                        {
                            md.Checked = true;
                        }
                        break;
                    default:
                        if ("saleDefault" == md.Name)
                        {
                            md.Checked = true;
                        }
                        break;

                }                

                curItem = new MenuItem();
                curItem.Name = md.Name;
                curItem.Dock = DockStyle.Top;
                curItem.Cursor = Cursors.Hand;

                curItem.CustomClick = MenuItem_click;
                // Integer division over the full list count, including skipped entries. For
                // example, a 589-pixel body with 7 entries gives 589 / 7 + 5 = 84 + 5 = 89.
                curItem.Height = this.bodycc.Height / menuItemDataList.Count + 5;
                curItem.InitFace(md);
                // With Dock Top, BringToFront makes each new item dock below the earlier ones, so
                // the file order runs from top to bottom.
                this.bodycc.Controls.Add(curItem);
                this.items.Add(curItem);
                curItem.BringToFront();

                // This needs an exact name match. In "saleFast" mode, saleDefault is the checked
                // entry, but it becomes the default only through the fallback below.
                if (moduleCode == md.Name)
                {
                    this.m_defultItem = curItem;
                }
            }


            // Falls back to the first created item. With no entries at all, items[0] throws
            // ArgumentOutOfRangeException.
            if(this.m_defultItem == null)
            {
                this.m_defultItem = this.items[0];
            }
        }

        /// <summary>
        /// 获取菜单栏配置信息
        /// </summary>
        /// <returns></returns>
        public List<MenuItemData> GetMenuConfig()
        {
            // The file is looked up under the run path. When it is missing, the exception carries
            // the full path and propagates out of OnLoad through CreateMenus.
            string filePath = AppTool.GetRunPath() + "\\resources\\xml\\menuDefault.xml";
            if (!File.Exists(filePath))
            {
                throw new Exception("配置文件不存在:" + filePath);
            }
            XmlDocument xd = Microsoft.Common.Xml.GetXmlDoc(filePath);
            List<MenuItemData> itemList = new List<MenuItemData>();

            // Each menuItem element is identified by the text of its first child, while
            // GetMenuConfigItem reads the "name" child; the filters below therefore expect name to
            // come first.
            XmlNodeList nds = xd.SelectNodes("/menus/menuItem");
            for (int i = 0; i < nds.Count; i++)
            {
                //分店本地服务POS不保留云销售单菜单
                if (!this.m_sQLiteSyncSaleProxy.IsMasterPos && nds[i].FirstChild.InnerText == "saleOrder")
                {
                    // A POS that is not the master drops the sale-order entry.
                    continue;
                }

                //没有报表权限，则去查看报表菜单
                if (nds[i].FirstChild.InnerText.Equals("report"))
                {
                    // The report entry is kept when the operator has the Report grant or the user
                    // code is "1001".
                    if (!SysEnvironment.LoginData.OperatorData.GrantOption.Report && !SysEnvironment.LoginData.OperatorData.UserCode.Equals("1001"))
                    {
                        continue;
                    }
                }

                GetMenuConfigItem(nds[i], itemList);
            }
            return itemList;
        }
        /// <summary>
        /// Each child element is read as the first match of its tag. A missing element gives a null
        /// node, so InnerText throws. Checked is not read from XML and stays false until
        /// CreateMenus sets it.
        /// </summary>
        private static void GetMenuConfigItem(XmlNode _node, List<MenuItemData> _itemList)
        {
            MenuItemData itemData = new MenuItemData();
            itemData.Name = _node.SelectNodes("name")[0].InnerText.Trim();
            itemData.Text = _node.SelectNodes("text")[0].InnerText.Trim();

            itemData.ShortKey = _node.SelectNodes("shortKey")[0].InnerText.Trim();
            itemData.Icon = _node.SelectNodes("icon")[0].InnerText.Trim();

            itemData.AssemblyName = _node.SelectNodes("assemblyName")[0].InnerText.Trim();
            itemData.StartClass = _node.SelectNodes("startClass")[0].InnerText.Trim();
            itemData.StartMethod = _node.SelectNodes("startMethod")[0].InnerText.Trim();

            _itemList.Add(itemData);
        }

        /// <summary>
        /// 根据账户密码和登录方式自动登录，如果没有设置浏览器，提示URL
        /// </summary>
        public void LoginToWeb()
        {
            try
            {
                // Without the LoginToWeb grant, only a prompt is shown and no browser is started.
                if (!SysEnvironment.LoginData.OperatorData.GrantOption.LoginToWeb)
                {
                    SysUIAssistor.ShowPromptWithOffset("进入后台提示", "您没有进入后台的权限，\t\n 如要进入后台，请联系管理员!");
                    return;
                }


                var loginProxy = new LoginProxy();
                string lastLoginType = "";
                string lastLoginTenantCode = "";
                string lastLoginAccount = "";
                string lastLoginAccountN = "";
                // The stored password is decoded with SysTool and then encrypted with CloudUtil
                // for use in the URL.
                string password = CloudUtil.Encrypt(SysTool.Decode(SysEnvironment.LoginData.OperatorData.Password));

                // The proxy fills these ref values; any it leaves unset stay empty strings, which
                // fall through to the last branch.
                loginProxy.GetLastLoginData(ref lastLoginType, ref lastLoginTenantCode, ref lastLoginAccount, ref lastLoginAccountN);

                string loginUrl = "";
                //租帐号类型
                if (lastLoginType == "0")
                {
                    // Login type "0" sends UserAccount from lastLoginAccountN; parameters are
                    // joined with "&&".
                    loginUrl = string.Format("{0}Account/Login?LoginType={1}&&UserAccount={2}&&Password={3}&&PKV={4}",
                        SysEnvironment.TenantData.PassportUrl, lastLoginType, lastLoginAccountN, password, CloudUtil.PKV());
                }
                //总部店员帐号类型
                else if (lastLoginAccountN.StartsWith("O"))
                {
                    // An N account starting with "O" forces LoginType 2 and strips the prefix, so
                    // "O123" is sent as "123".
                    loginUrl = string.Format("{0}Account/Login?LoginType={1}&&TenantCode={2}&&UserAccountN={3}&&PasswordN={4}&&PKV={5}",
                        SysEnvironment.TenantData.PassportUrl, 2, lastLoginTenantCode, lastLoginAccountN.Substring(1), password, CloudUtil.PKV());
                }
                else
                {
                    // Every other case sends the stored login type with lastLoginAccount as
                    // UserAccountN.
                    loginUrl = string.Format("{0}Account/Login?LoginType={1}&&TenantCode={2}&&UserAccountN={3}&&PasswordN={4}&&PKV={5}",
                        SysEnvironment.TenantData.PassportUrl, lastLoginType, lastLoginTenantCode, lastLoginAccount, password,
                        CloudUtil.PKV());
                }

                // Process.Start opens the URL with the system's default handler. A Win32Exception,
                // when no handler is registered, leads to a dialog showing the passport URL; any
                // other exception is shown as a prompt with its message.
                Process.Start(loginUrl);
            }
            catch (System.ComponentModel.Win32Exception)
            {
                SysUIAssistor.ShowConfirmWithOffset("由于您的计算机未指定默认浏览器！\r\n请运行IE浏览器访问网址：" + SysEnvironment.TenantData.PassportUrl,
                    "", 0, new Font("微软雅黑", 12f, FontStyle.Regular), true);
            }
            catch (Exception ex)
            {
                SysUIAssistor.ShowPromptWithOffset("进入后台提示", ex.Message);
            }
        }

        /// <summary>
        /// Called directly by MenuItem_click with null arguments; it delegates to LoginToWeb.
        /// </summary>
        private void IconBackground_Click(object sender, EventArgs e)
        {
            LoginToWeb();
        }

        private void RefreshSaleOrderTip()
        {
            // The item is searched for only while not yet cached; break keeps the first match.
            if (this._miSaleOrder == null)
            {
                foreach (MenuItem item in this.items)
                {
                    if (item.Name == "saleOrder")
                    {
                        this._miSaleOrder = item;
                        break; 
                    }
                }
            }

            if (this._miSaleOrder != null) 
            {
                // The count is sent as text; MenuItem.RefreshTip hides the badge when it is "0".
                var tip = SysEnvironment.CacheData.AutoReceiveCount.ToString();
                this._miSaleOrder.RefreshTip(tip);
            }
        }
    }
}
