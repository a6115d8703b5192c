/*
 * Runs a borderless, tray-resident main window for a helper client. The constructor reads the
 * client context to pick a run mode and hide menu entries that do not apply. It then fetches a
 * server list, opens one socket connection per server, and starts a local HTTP host and background
 * jobs. Each connection gets a status picture named "pic_" plus its client name; online and ban
 * events find that picture by name on the UI thread, or store the state in serverState while no
 * window handle exists, and Shown replays those stored states. Menu labels open shared WinForms
 * children or OnlineView pages inside this MDI container, and labbtnColor marks the chosen entry.
 * Closing calls CloseServiceClient, which stops the host, sockets and workers only in
 * single-helper mode or when asked from outside.
 */
using JalviNo.Dinner.SocketMiddleware;
using JalviNo.Dinner.SocketMiddleware.Interface;
using JalviNo.Dinner.SocketMiddleware.Model;
using JalviNo.Dinner.WCT3.Client.CallDialogs;
using JalviNo.Dinner.WCT3.KZClientMiddleWare;
using JalviNo.Dinner.WCT3.KZClientMiddleWare.Utility;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Web.Http;
using System.Web.Http.SelfHost;
using System.Web.UI;
using System.Windows.Forms;
using Point = System.Drawing.Point;
using System.Reflection;
using System.Diagnostics;
using JalviNo.Dinner.WCT3.ClientService;
using Newtonsoft.Json;
using JalviNo.Dinner.WCT3.ClientService.ServiceContainer;
using JALVINO.Client;
using System.Runtime.InteropServices;
using Newtonsoft.Json.Serialization;
using System.Text;
using System.Threading;

namespace JalviNo.Dinner.WCT3.Client
{
    /// <summary>
    /// MDI container with no system frame; thin docked panels draw its border and the title panel
    /// lets the user drag it.
    /// </summary>
    public class MainForm : Form
    {
        /// <summary>
        /// One manager per server returned by GetServers, in the order received; CloseServiceClient
        /// disposes each one.
        /// </summary>
        private List<ClientSocketManager> socketMgrs = new List<ClientSocketManager>();

        /// <summary>
        /// HTTP服务实体
        /// </summary>
        private HttpSelfHostServer server = null;

        /// <summary>
        /// Online states that arrived before the window handle existed, keyed by picture name such
        /// as "pic_服务器1"; it stays null until the first such event, and only MainForm_Shown reads
        /// it.
        /// </summary>
        private Dictionary<string, bool> serverState = null;

        /// <summary>
        /// Used with SendMessage: SC_MOVE | HTCAPTION gives 0xF012, which starts a window move as
        /// if the caption were being dragged.
        /// </summary>
        public const int WM_SYSCOMMAND = 0x0112;
        public const int SC_MOVE = 0xF010;
        public const int HTCAPTION = 0x0002;
        /// <summary>
        /// Window-long indexes and style bits that MainForm_Shown uses to strip the MDI client's
        /// border and sunken edge.
        /// </summary>
        private const int GWL_STYLE = (-16); //设置或获取新的窗口样式。
        private const int GWL_EXSTYLE = (-20);        //设置新的扩展窗口样式。
        private const int WS_BORDER = 0x00800000; //窗体含有细线边框
        private const int WS_EX_CLIENTEDGE = 0x00000200;
        private const uint SWP_NOSIZE = 0x0001;
        private const uint SWP_NOMOVE = 0x0002;
        private const uint SWP_NOZORDER = 0x0004;
        private const uint SWP_NOREDRAW = 0x0008;
        private const uint SWP_NOACTIVATE = 0x0010;
        private const uint SWP_FRAMECHANGED = 0x0020;
        private const uint SWP_SHOWWINDOW = 0x0040;
        private const uint SWP_HIDEWINDOW = 0x0080;
        private const uint SWP_NOCOPYBITS = 0x0100;
        private const uint SWP_NOOWNERZORDER = 0x0200;
        private const uint SWP_NOSENDCHANGING = 0x0400;
        /// <summary>
        /// Runs hostworker_DoWork to open the local HTTP host off the UI thread; the constructor
        /// starts it once.
        /// </summary>
        private BackgroundWorker hostworker;
        private System.ComponentModel.IContainer components = null;
        private NotifyIcon notifyIcon1;
        private Panel panel1;
        private Label labTitle;
        private PictureBox pictureBox1;
        private Label label1;
        private Panel panel2;
        private Label labMode;
        private Label label5;
        private Panel pan_leftborder;
        private Panel pan_rightborder;
        private Panel pan_bottomborder;
        private Label label2;
        private Label labShopInfo;
        private Label labBranchInfo;
        private Label label3;
        private Label labb;
        private Label labPhone;
        private Label label6;
        private Panel panel4;
        private Panel panel5;
        private Panel panel6;
        private Label labbtnConfig;
        private Label labbtnUpload;
        private Panel pConfig;
        private Panel pQrCode;
        private Label labbtnQrCode;
        private Panel pUpload;
        private Label labbtnBaseData;
        private Panel pBaseData;
        private Panel panel7;
        private ToolTip ttShopInfo;
        private FlowLayoutPanel statepanel;
        private Panel pMarketingData;
        private Label labbtnWxSetting;
        private Panel pAuthorize;
        private Label labbtnAuthorize;
        private Label lbbtnSysSetting;
        private Panel pWxSetting;
        private Label lbbtnOther;
        private Label labWxapp;
        private Panel pOther;
        private Panel pWxApp;
        private Label labbtnWxMarketingData;
        private Panel panel3;
        private Label lbbtnWeb;

        /// <summary>
        /// 小图标
        /// </summary>
        private PictureBox pic_min;
        private Label LabbtnTiktokMgr;
        private Panel panel8;

        [DllImportAttribute("user32.dll")]
        public static extern bool ReleaseCapture();

        [DllImportAttribute("user32.dll")]
        public static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);

        [DllImportAttribute("user32.dll", CharSet = CharSet.Auto)]
        private static extern int GetWindowLong(IntPtr hWnd, int Index);

        [DllImportAttribute("user32.dll", CharSet = CharSet.Auto)]
        private static extern int SetWindowLong(IntPtr hWnd, int Index, int Value);

        [DllImportAttribute("user32.dll", ExactSpelling = true)]
        private static extern int SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

        [DllImportAttribute("user32.dll")]
        public static extern int GetWindowText(IntPtr hWnd, ref string strBuffer, int nSize);

        [DllImportAttribute("user32.dll")]
        private static extern bool DestroyIcon(IntPtr hIcon);


        /// <summary>
        /// 聚焦面板
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gPanelTitleBack_MouseDown(object sender, MouseEventArgs e)
        {
            // Releasing the mouse capture first lets the system take over the drag begun by this
            // mouse-down on the borderless title panel.
            ReleaseCapture();
            SendMessage(Handle, MainForm.WM_SYSCOMMAND, (int)(MainForm.SC_MOVE | MainForm.HTCAPTION), 0);
        }

        /// <summary>
        /// 去掉MDI容器边框，并显示窗体创建前的服务器在线状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainForm_Shown(object sender, EventArgs e)
        {
            try
            {
                MdiClient mdiClient = null;
                for (int i = 0; i < this.Controls.Count; i++)
                {
                    mdiClient = this.Controls[i] as MdiClient;
                    if (mdiClient != null)
                    {
                        // Clears the thin border and client-edge bits and writes them back;
                        // otherwise the MDI area keeps its own frame inside the custom border
                        // panels.
                        int style = GetWindowLong(mdiClient.Handle, GWL_STYLE);
                        int exStyle = GetWindowLong(mdiClient.Handle, GWL_EXSTYLE);
                        style &= ~WS_BORDER;
                        exStyle &= ~WS_EX_CLIENTEDGE;
                        SetWindowLong(mdiClient.Handle, GWL_STYLE, style);
                        SetWindowLong(mdiClient.Handle, GWL_EXSTYLE, exStyle);
                        // New frame styles take effect only after the frame is recalculated;
                        // SWP_FRAMECHANGED forces that, and the other flags keep position, size,
                        // z-order and activation. Only the first MdiClient found is changed.
                        SetWindowPos(mdiClient.Handle, IntPtr.Zero, 0, 0, 0, 0,
                            SWP_NOACTIVATE | SWP_NOMOVE | SWP_NOSIZE | SWP_NOZORDER | SWP_NOOWNERZORDER | SWP_FRAMECHANGED);
                        this.UpdateStyles();
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                ClientLogger.Info("MainForm_Shown_Error1:" + ex.Message);
            }
            // Replays states that SocketMgr_OnlineStateChanged stored before the handle existed; a
            // key whose picture is not found is skipped.
            if (serverState != null)
            {
                foreach (KeyValuePair<string, bool> item in serverState)
                {
                    if (!string.IsNullOrEmpty(item.Key))
                    {
                        PictureBox pic = Controls.Find(item.Key, true).FirstOrDefault() as PictureBox;
                        if (pic != null)
                        {
                            if (item.Value)
                            {
                                pic.Image = Properties.Resources.online;
                                ttShopInfo.SetToolTip(pic, "在线");
                            }
                            else
                            {
                                pic.Image = Properties.Resources.offline;
                                ttShopInfo.SetToolTip(pic, "不在线");
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Any failure getting the server list shows a message and returns early, skipping the tray
        /// icon setup, HTTP host, DialogUtil registration, title text and all background workers.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();

            var helper_mode = JalviNo.Dinner.WCT3.KZClientMiddleWare.ClientContext.Current.HelperMode;
            // Mode "1" shows headquarters, "2" chain branch, and any other value, including null,
            // single store/franchise; the same codes drive the visibility rules and the upload
            // start below.
            labMode.Text = helper_mode == "1" ? "总部模式" : (helper_mode == "2" ? "连锁门店模式" : "单店/加盟模式");
            if (helper_mode == "1")
            {
                label3.Visible = false;
            }
            //单店，隐藏
            if (helper_mode != "3")
            {
                // The authorize, setting, marketing and app entries and their separator panels are
                // hidden outside mode "3"; the next block hides the same set in Dinner mode, so
                // either condition alone hides them.
                labbtnAuthorize.Visible = false;
                pAuthorize.Visible = false;
                labbtnWxSetting.Visible = false;
                pWxSetting.Visible = false;
                labbtnWxMarketingData.Visible = false;
                pMarketingData.Visible = false;
                labWxapp.Visible = false;
                pWxApp.Visible = false;
            }
            //平台助手，隐藏
            if (ClientContext.Current.OperatingMode == OperatingMode.Dinner)
            {
                labbtnAuthorize.Visible = false;
                pAuthorize.Visible = false;
                labbtnWxSetting.Visible = false;
                pWxSetting.Visible = false;
                labbtnWxMarketingData.Visible = false;
                pMarketingData.Visible = false;
                labWxapp.Visible = false;
                pWxApp.Visible = false;
            }
            //餐饮助手，隐藏门店数据
            if (ClientContext.Current.OperatingMode == OperatingMode.Plaza)
            {
                // In Plaza mode the config, QR code and base data entries are hidden, and
                // MainForm_Load opens the authorization view for that mode.
                labbtnConfig.Visible = false;
                pConfig.Visible = false;

                labbtnQrCode.Visible = false;
                pQrCode.Visible = false;

                labbtnBaseData.Visible = false;
                pBaseData.Visible = false;
            }
            if (ClientContext.Current.Isplazav5)
            {
                pic_min.Visible = true;
            }

            // GetServers reports failure either as null or as State false; both stop the rest of
            // the constructor.
            APIResult<List<SocketServer>> socketapi = APIUtil.Instance.GetServers();
            if (socketapi == null)
            {
                MessageBox.Show("服务器连接方式获取失败！");
                return;
            }
            if (!socketapi.State)
            {
                MessageBox.Show(socketapi.Msg);
                return;
            }
            int i = 0;
            // The sign joins ShopId and BranchNo with an underscore, e.g. shop 12 and branch 3
            // give "12_3"; every socket manager receives the same value.
            string sign = string.Format("{0}_{1}", ClientContext.Current.ShopId, ClientContext.Current.BranchNo);
            // A non-empty result is only shown to the user; the connections below are still
            // created.
            var certificateError = SocketHelper.CheckFrom(sign);

            if (!string.IsNullOrEmpty(certificateError))
            {
                //验证失败
                MessageBox.Show(certificateError);
            }

            foreach (var item in socketapi.Data)
            {
                i++;
                // Managers are named 服务器1, 服务器2 and so on by 1-based position; handlers are
                // attached before Connect so events raised from then on reach this form.
                ClientSocketManager socketMgr = new ClientSocketManager(item.Ip, item.port, sign, ClientServiceContainer.Instance);
                socketMgr.ClientName = "服务器" + i.ToString();
                socketMgr.OnlineStateChanged += SocketMgr_OnlineStateChanged;
                socketMgr.ClientBanned += SocketMgr_ClientBanned;
                socketMgr.Connect();
                // The picture's Name, "pic_" plus ClientName, is the key the handlers and
                // serverState use to find it; it shows the connecting image until an event
                // arrives.
                PictureBox pic = new PictureBox() { Height = 20, Width = 20 };
                pic.Image = Properties.Resources.connecting;
                pic.Name = "pic_" + socketMgr.ClientName;
                pic.SizeMode = PictureBoxSizeMode.StretchImage;
                ttShopInfo.SetToolTip(pic, socketMgr.ClientName + "连接中...");
                statepanel.Controls.Add(pic);
                socketMgrs.Add(socketMgr);
            }
            // Product code isshsk9 hides the tray icon; otherwise mode "2" gets the branch image,
            // every other mode the single-store image, and the tooltip is built from
            // OperatingMode.
            if (ClientContext.Current.ProductCode == "isshsk9") notifyIcon1.Visible = false;
            else
            {
                if (helper_mode == "2") notifyIcon1.Icon = ConvertBitmap2Ico(Properties.Resources.分店);
                else notifyIcon1.Icon = ConvertBitmap2Ico(Properties.Resources.单店);
                notifyIcon1.Text = ClientContext.Current.OperatingMode + ".0助手";
                notifyIcon1.BalloonTipText = ClientContext.Current.OperatingMode + ".0助手";
            }
            // The host opens on a worker thread, so the constructor does not wait for it.
            hostworker.RunWorkerAsync();
            DialogUtil.MainForm = this;
            // The title uses the executing assembly's file version and the end date as yyyy-MM-dd;
            // a null EndTime leaves the date empty.
            Assembly asmb = Assembly.GetExecutingAssembly();
            var fvi = FileVersionInfo.GetVersionInfo(asmb.Location);
            labTitle.Text = ClientContext.Current.OperatingMode + ".0 v" + fvi.FileVersion + " 到期时间：" + ClientContext.Current.EndTime?.ToString("yyyy-MM-dd");

            //门店初始化
            BackWorker.Init();
            // Branch work starts in every mode; the upload below starts only in modes "2" and "3"
            // and not for product codes isscyms3 or isshsk9.
            BackWorker.StartBackWorkBranch();

            //启动数据上传
            if (helper_mode == "2" || helper_mode == "3")
            {
                //门店指引初始化
                APIUtil.Instance.BranchGuideInit(ClientContext.Current.ShopId, ClientContext.Current.RealBranchNo);
                if (ClientContext.Current.ProductCode != "isscyms3" && ClientContext.Current.ProductCode != "isshsk9")
                {
                    BackWorker.StartBackUpload();
                }
            }
        }
        /// <summary>
        /// Scales a bitmap resource to 32x32 and turns it into an icon for the tray.
        /// </summary>
        private Icon ConvertBitmap2Ico(Bitmap bitmap)
        {
            using (Bitmap bt = new Bitmap(bitmap, new Size(32, 32)))
            {
                IntPtr Hicon = bt.GetHicon();
                // FromHandle does not own the native handle, so Clone makes an icon that still
                // works after the handle is destroyed below.
                Icon icon = (Icon)Icon.FromHandle(Hicon).Clone();
                // user32 stands only on Windows; elsewhere the call would throw.
                if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                    DestroyIcon(Hicon);
                return icon;
            }
        }
        /// <summary>
        /// 被服务器通知下线事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SocketMgr_ClientBanned(object sender, BanEventArgs e)
        {
            // The message box blocks this handler until dismissed, so the picture update is queued
            // only afterwards.
            ClientLogger.Error("被服务器通知下线:" + e.Message, null);
            MessageBox.Show("当前助手被服务器通知下线," + e.Message);
            // Unlike online changes, a ban that arrives before the handle exists is not stored in
            // serverState.
            if (this.IsHandleCreated)
            {
                this.BeginInvoke(new Action(() =>
                {
                    ClientSocketManager model = sender as ClientSocketManager;
                    PictureBox pic = Controls.Find("pic_" + model.ClientName, true).FirstOrDefault() as PictureBox;
                    pic.Image = Properties.Resources.offline;
                    ttShopInfo.SetToolTip(pic, model.ClientName + "被踢下线");

                }));
            }
        }
        /// <summary>
        /// 服务器在线状态切换事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SocketMgr_OnlineStateChanged(object sender, OnlineStateChangeEventArgs e)
        {
            // BeginInvoke moves the picture update onto the UI thread and needs a created handle;
            // without one, the state is stored for MainForm_Shown instead.
            if (this.IsHandleCreated)
            {
                if (!e.Online)
                {
                    this.BeginInvoke(new Action(() =>
                    {
                        ClientSocketManager model = sender as ClientSocketManager;
                        PictureBox pic = Controls.Find("pic_" + model.ClientName, true).FirstOrDefault() as PictureBox;
                        pic.Image = Properties.Resources.offline;
                        ttShopInfo.SetToolTip(pic, model.ClientName + "不在线");

                    }));
                }
                else
                {
                    this.BeginInvoke(new Action(() =>
                    {
                        ClientSocketManager model = sender as ClientSocketManager;
                        PictureBox pic = Controls.Find("pic_" + model.ClientName, true).FirstOrDefault() as PictureBox;
                        pic.Image = Properties.Resources.online;
                        ttShopInfo.SetToolTip(pic, model.ClientName + "在线");
                    }));
                }

            }
            else
            {
                // The last state per server wins: a later event overwrites an earlier one under
                // the same key.
                ClientSocketManager model = sender as ClientSocketManager;
                string key = "pic_" + model.ClientName;
                if (serverState == null)
                    serverState = new Dictionary<string, bool>();
                if (serverState.ContainsKey(key))
                {
                    serverState[key] = e.Online;
                }
                else
                {
                    serverState.Add(key, e.Online);
                }
            }

        }
        /// <summary>
        /// Creates a new ft through its parameterless constructor and shows it modally on top; a
        /// type that is not a Form returns Abort without showing anything.
        /// </summary>
        public DialogResult OpenForm(Type ft)
        {
            var frm = Activator.CreateInstance(ft) as Form;
            if (frm != null)
            {
                frm.TopMost = true;
                return frm.ShowDialog();
            }

            return DialogResult.Abort;
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            var uploadSvr = ClientServiceContainer.Instance.GetService<IUploadDataService>();
            // When no branch info comes back, labBranchInfo keeps its designer text.
            var branchModel = uploadSvr.GetBranchInfo();
            if (branchModel != null)
            {
                labBranchInfo.Text = string.Format("{0}({1})", branchModel.branch_name, branchModel.branch_no);
            }
            labShopInfo.Text = string.Format("{0}({1})", ClientContext.Current.WCTUserName, ClientContext.Current.ShopId);

            ttShopInfo.SetToolTip(labShopInfo, labShopInfo.Text);
            labPhone.Text = ClientContext.Current.WCTUserMobile;
            // Calling the click handler directly both marks labbtnConfig and opens WCTConfig as
            // the first child.
            btnConfig_Click(labbtnConfig, e);

            //更新推送url
            APIUtil.Instance.UploadWran();
            // Setting TopMost here, then clearing it in ChangeTopMost, brings the window to the
            // front on load without keeping it always on top.
            this.TopMost = true;
            Thread form = new Thread(ChangeTopMost);
            form.Start(this);
            if (ClientContext.Current.SingleHelper)
            {
                //启动守护者
                ProtectorUtil.Run();
            }
            // In Plaza mode the authorization view opens after WCTConfig, so it ends up active.
            if (ClientContext.Current.OperatingMode == OperatingMode.Plaza)
            {
                labbtnColor(labbtnAuthorize);
                OpenOnlineView(OnlineViewType.WxAuthorization);
            }

        }
        /// <summary>
        /// 让服务器置顶一下
        /// </summary>
        /// <param name="form"></param>
        private void ChangeTopMost(object form)
        {
            // Runs on its own thread: it sleeps 2000 ms, then clears TopMost through BeginInvoke
            // because the property must be set on the UI thread; if the handle no longer exists,
            // nothing happens.
            Form frm = form as Form;
            if (frm != null)
            {
                System.Threading.Thread.Sleep(2000);
                if (this.IsHandleCreated)
                {
                    this.BeginInvoke(new Action(() =>
                    {
                        frm.TopMost = false;
                    }));
                }
            }
        }

        /// <summary>
        /// 获取字符串长度
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public int GetLength(string str)
        {
            // Encodes as ASCII, where each non-ASCII character becomes byte 63 ('?') and counts 2
            // and every other byte counts 1; e.g. "ab中" gives 97, 98, 63 and a length of 4. A
            // literal '?' also counts 2, an empty string returns 0, and null throws on Length.
            if (str.Length == 0)
                return 0;
            ASCIIEncoding ascii = new ASCIIEncoding();
            int tempLen = 0;
            byte[] s = ascii.GetBytes(str);
            for (int i = 0; i < s.Length; i++)
            {
                if ((int)s[i] == 63)
                {
                    tempLen += 2;
                }
                else
                {
                    tempLen += 1;
                }
            }
            return tempLen;
        }

        /// <summary>
        /// 关闭服务
        /// </summary>
        /// <param name="outClose"></param>
        public void CloseServiceClient(bool outClose = false)
        {
            // Runs only in single-helper mode or with outClose true; otherwise the form closes
            // while every service keeps running.
            if (ClientContext.Current.SingleHelper|outClose)
            {
                //停止HTTP服务
                if (server != null)
                {
                    try
                    {
                        // CloseAsync is started but not awaited; the catch sees only exceptions
                        // thrown while starting it.
                        server.CloseAsync();
                    }
                    catch (Exception ex)
                    {
                        ClientLogger.Error(ex.Message, null);
                    }
                }
                // Each socket manager is disposed, then CloseBackWorker stops the background jobs.
                foreach (var item in socketMgrs)
                {
                    item.Dispose();
                }
                BackWorker.CloseBackWorker();
            }

        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Passes outClose false, so services stop only when SingleHelper is set.
            CloseServiceClient();
        }
        /// <summary>
        /// 启动网络服务
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void hostworker_DoWork(object sender, DoWorkEventArgs e)
        {
            var port = ClientContext.Current.LocalPort.ToString();
            var hostUrl = "http://" + "127.0.0.1" + ":" + port;
            var host = new HttpSelfHostConfiguration(hostUrl);
            // Adding the CORS filter to the configuration applies it to every action.
            host.Filters.Add(new CorsActionFilterAttribute());
            //去掉输出XML格式
            host.Formatters.XmlFormatter.SupportedMediaTypes.Clear();
            // A request such as /Foo/Bar/5 routes to FooController's Bar action with id 5; the id
            // may be left off.
            host.Routes.MapHttpRoute(
                "API Default",
                "{controller}/{action}/{id}",
                new { id = RouteParameter.Optional });
            //输出Json格式时忽律循环引用
            var jsonFormatter = host.Formatters.JsonFormatter;
            // Ignoring reference loops lets object graphs with cycles serialize instead of
            // throwing.
            jsonFormatter.SerializerSettings.ReferenceLoopHandling = ReferenceLoopHandling.Ignore;
            // With the XML formatter removed, responses are JSON whatever the Accept header asks
            // for.
            host.Formatters.Remove(host.Formatters.XmlFormatter);
            //修复Json 首字母大写问题
            host.Formatters.JsonFormatter.SerializerSettings.ContractResolver =
                new DefaultContractResolver { IgnoreSerializableAttribute = true };

            // The plain DefaultContractResolver set above writes property names as declared, with
            // no camel casing. server is assigned here on the worker thread and is what
            // CloseServiceClient closes.
            server = new HttpSelfHostServer(host);

            // Wait blocks this worker thread until the listener is open. Any failure while opening
            // is logged.
            try
            {
                server.OpenAsync().Wait();
            }
            catch (Exception ex)
            {
                ClientLogger.Error("本地HTTP服务启动失败:" + ex.GetBaseException().Message, null);
            }
        }
        /// <summary>
        /// Menu handlers share one pattern: labbtnColor marks the clicked label, then OpenFrm or
        /// OpenOnlineView shows the matching child.
        /// </summary>
        private void btnConfig_Click(object sender, EventArgs e)
        {
            labbtnColor(sender);
            this.OpenFrm<WCTConfig>();
        }
        private void btnUpload_Click(object sender, EventArgs e)
        {
            labbtnColor(sender);
            this.OpenFrm<UploadDialog>();
        }
        private void btnQrCode_Click(object sender, EventArgs e)
        {
            labbtnColor(sender);
            this.OpenFrm<BuildQrCode>();
        }
        /// <summary>
        /// 程序关闭关闭托盘
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            // In single-helper mode the close button quits the application after confirmation;
            // otherwise it only hides the window and taskbar entry, and the tray icon and services
            // keep running.
            if (ClientContext.Current.SingleHelper)
            {
                var result = MessageBox.Show(string.Format("退出新{0}助手,将会导致新版{0}功能无法正常使用！确定退出？", ClientContext.Current.OperatingMode), string.Format("退出新{0}助手？", ClientContext.Current.OperatingMode), MessageBoxButtons.YesNo);
                if (result == DialogResult.Yes)
                {
                    ProtectorUtil.Close();
                    // Close runs only when the BaseData view from Singleton has an MDI parent;
                    // closing raises FormClosed, which calls CloseServiceClient before
                    // Application.Exit.
                    var task = Singleton.GetOnlineView(OnlineViewType.BaseData);
                    if (task.MdiParent != null)
                        this.Close();
                    Application.Exit();
                }
            }
            else
            {
                // The shared views are released before hiding; notifyIcon1_MouseDoubleClick shows
                // the window again.
                Singleton.Dispose();
                this.ShowInTaskbar = false;
                this.Hide();
            }
        }

        /// <summary>
        /// 鼠标进入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void labMouseEnter(object sender, EventArgs e)
        {
            var lb = sender as Label;
            // A DarkRed label is the selected entry, so hovering leaves it alone; other labels
            // turn the title-bar orange (240, 163, 12) on enter and black on leave.
            if (lb.ForeColor != Color.DarkRed)
                lb.ForeColor = Color.FromArgb(240, 163, 12);
        }
        /// <summary>
        /// 鼠标离开
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void labMouseLeave(object sender, EventArgs e)
        {
            var lb = sender as Label;
            if (lb.ForeColor != Color.DarkRed)
                lb.ForeColor = Color.Black;
        }
        /// <summary>
        /// 托盘双击事件，显示窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void notifyIcon1_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // This restores the window state and the taskbar entry after pic_min_Click minimized
            // it to the tray, and shows the window again after it was hidden.
            this.Show();
            this.WindowState = FormWindowState.Normal;
            this.ShowInTaskbar = true;
        }
        /// <summary>
        /// 改变菜单文字颜色
        /// </summary>
        /// <param name="sender"></param>
        public void labbtnColor(object sender)
        {
            // Sets every menu label to black and marks the clicked one DarkRed; sender must be a
            // Label or the cast throws. A new menu label left out of this list keeps its red after
            // another entry is chosen.
            var label = (Label)sender;
            labbtnConfig.ForeColor = Color.Black;
            labbtnUpload.ForeColor = Color.Black;
            labbtnQrCode.ForeColor = Color.Black;
            labbtnBaseData.ForeColor = Color.Black;
            labbtnAuthorize.ForeColor = Color.Black;
            labbtnWxSetting.ForeColor = Color.Black;
            labbtnWxMarketingData.ForeColor = Color.Black;
            labWxapp.ForeColor = Color.Black;
            lbbtnOther.ForeColor = Color.Black;
            lbbtnSysSetting.ForeColor = Color.Black;
            LabbtnTiktokMgr.ForeColor = Color.Black;
            label.ForeColor = Color.DarkRed;
        }
        /// <summary>
        /// Each T has one shared instance from Singleton&lt;T&gt;. With no parent or another
        /// parent, it is parented here and shown at the top-left; when it is already a child of
        /// this form, it is only activated.
        /// </summary>
        public void OpenFrm<T>() where T : Form, new()
        {
            Form form = Singleton<T>.Get();
            if (form.MdiParent == null)
            {
                form.MdiParent = this;
                form.StartPosition = FormStartPosition.Manual;
                form.Location = new Point(0, 0);
                form.Location = new Point(0, 0);
                form.Show();
            }
            else if (form.MdiParent != this)
            {
                form.MdiParent = this;
                form.StartPosition = FormStartPosition.Manual;
                form.Location = new Point(0, 0);
                form.Location = new Point(0, 0);
                form.Show();
            }
            else
                form.Activate();
        }
        /// <summary>
        /// Uses the same reuse rule as OpenFrm for OnlineView pages, without setting a location;
        /// isRefresh calls OnlineViewRefresh before the page is shown.
        /// </summary>
        public void OpenOnlineView(OnlineViewType onlineViewType, bool isRefresh = false)
        {
            OnlineView onlineForm = Singleton.GetOnlineView(onlineViewType);
            if (isRefresh)
                onlineForm.OnlineViewRefresh();

            if (onlineForm.MdiParent == null)
            {
                onlineForm.MdiParent = this;
                onlineForm.StartPosition = FormStartPosition.Manual;
                onlineForm.Show();
            }
            else if (onlineForm.MdiParent != this)
            {
                onlineForm.MdiParent = this;
                onlineForm.StartPosition = FormStartPosition.Manual;
                onlineForm.Show();
            }
            else
                onlineForm.Activate();
            //注意这行代码顺序
            if (onlineViewType == OnlineViewType.WxAuthorization)
            {
                // PCode stays "0" unless Iscyms3 is set ("1") or, failing that, Isplazav5 is set
                // ("2"); Iscyms3 wins when both are true.
                var pCode = "0";//开通车云s3服务的门店
                if (ClientContext.Current.Iscyms3)
                {
                    pCode = "1";
                }
                else if (ClientContext.Current.Isplazav5)
                {
                    pCode = "2";
                }
                // The placeholders are out of order on purpose: {4} is the base address and {5} is
                // PCode. The token is always the fixed text "EvmetorToken".
                string url = string.Format("{4}/Home/WxAuthorization?shopid={0}&branchno={1}&token={2}&port={3}&PCode={5}#/", ClientContext.Current.ShopId, ClientContext.Current.RealBranchNo, "EvmetorToken", ClientContext.Current.LocalPort, ConfigHelper.APIUrl, pCode);
                // Process.Start with a URL opens it in the default browser, so WxAuthorization
                // shows both the in-app view and an external page.
                Process.Start(url);
            }

        }

        private void MainForm_Activated(object sender, EventArgs e)
        {

        }

        private void labWxapp_Click(object sender, EventArgs e)
        {
            labbtnColor(sender);
            OpenOnlineView(OnlineViewType.WXAPPMgr);
        }

        private void LabbtnAuthorize_Click(object sender, EventArgs e)
        {
            labbtnColor(sender);
            OpenOnlineView(OnlineViewType.WxAuthorization);
        }

        private void LabbtnBaseData_Click(object sender, EventArgs e)
        {
            labbtnColor(sender);
            OpenOnlineView(OnlineViewType.BaseData);
        }

        private void LabbtnWxSetting_Click(object sender, EventArgs e)
        {
            // This entry and the marketing entry both need IsAuthorizeWx; without it a message is
            // shown and the menu marking does not move.
            if (!ClientContext.Current.IsAuthorizeWx)
            {
                MessageBox.Show("请先进行微信公众号授权");
                return;
            }
            labbtnColor(sender);
            OpenOnlineView(OnlineViewType.WxSetting);
        }

        private void LabbtnWxMarketingData_Click(object sender, EventArgs e)
        {
            if (!ClientContext.Current.IsAuthorizeWx)
            {
                MessageBox.Show("请先进行微信公众号授权");
                return;
            }
            labbtnColor(sender);
            OpenOnlineView(OnlineViewType.WxMarketingData);
        }
        /// <summary>
        /// 系统设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LbbtnSysSetting_Click(object sender, EventArgs e)
        {
            labbtnColor(sender);
            this.OpenFrm<SysSetting>();
        }

        private void LbbtnOther_Click(object sender, EventArgs e)
        {
            labbtnColor(sender);
            OpenOnlineView(OnlineViewType.OtherSetting);
        }

        private void Label3_Click(object sender, EventArgs e)
        {
            // Opens the Guide view with isRefresh true, so it reloads on every click, and leaves
            // the menu colors as they are.
            OpenOnlineView(OnlineViewType.Guide, true);
        }

        /// <summary>
        /// 超云Web管理后台
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LbbtnWeb_Click(object sender, EventArgs e)
        {
            // The path is appended to APIUrl with no separator added, and the result opens in the
            // default browser.
            string url = ClientContext.Current.APIUrl + "MerchantLogin#/";
            System.Diagnostics.Process.Start(url);
        }
        private void pic_min_Click(object sender, EventArgs e)
        {
            // Minimizing and dropping the taskbar entry leaves only the tray icon, and a
            // double-click on it undoes both; pic_min is visible only when Isplazav5 is set.
            this.WindowState = FormWindowState.Minimized;
            this.ShowInTaskbar = false;
        }

        private void LabbtnTiktokMgr_Click(object sender, EventArgs e)
        {
            labbtnColor(sender);
            OpenOnlineView(OnlineViewType.Tiktok);
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // components owns the tray icon and the tooltip, so disposing it also removes the tray
            // icon.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Docked controls are laid out from the end of each Controls list backwards, so panel1,
        /// added last, takes the full 1024-pixel top strip; the 1-pixel borders come next, and
        /// panel4 fits between them at width 1022. In panel6, labbtnConfig is added last and so
        /// sits at the top of the menu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.hostworker = new System.ComponentModel.BackgroundWorker();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.pic_min = new System.Windows.Forms.PictureBox();
            this.label3 = new System.Windows.Forms.Label();
            this.labb = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.labTitle = new System.Windows.Forms.Label();
            this.labBranchInfo = new System.Windows.Forms.Label();
            this.labShopInfo = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.labMode = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.pan_leftborder = new System.Windows.Forms.Panel();
            this.pan_rightborder = new System.Windows.Forms.Panel();
            this.pan_bottomborder = new System.Windows.Forms.Panel();
            this.labPhone = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.statepanel = new System.Windows.Forms.FlowLayoutPanel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.lbbtnWeb = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.lbbtnSysSetting = new System.Windows.Forms.Label();
            this.pOther = new System.Windows.Forms.Panel();
            this.lbbtnOther = new System.Windows.Forms.Label();
            this.pWxApp = new System.Windows.Forms.Panel();
            this.labWxapp = new System.Windows.Forms.Label();
            this.pMarketingData = new System.Windows.Forms.Panel();
            this.labbtnWxMarketingData = new System.Windows.Forms.Label();
            this.pWxSetting = new System.Windows.Forms.Panel();
            this.labbtnWxSetting = new System.Windows.Forms.Label();
            this.pAuthorize = new System.Windows.Forms.Panel();
            this.labbtnAuthorize = new System.Windows.Forms.Label();
            this.pBaseData = new System.Windows.Forms.Panel();
            this.labbtnBaseData = new System.Windows.Forms.Label();
            this.pQrCode = new System.Windows.Forms.Panel();
            this.labbtnQrCode = new System.Windows.Forms.Label();
            this.pUpload = new System.Windows.Forms.Panel();
            this.labbtnUpload = new System.Windows.Forms.Label();
            this.pConfig = new System.Windows.Forms.Panel();
            this.labbtnConfig = new System.Windows.Forms.Label();
            this.panel7 = new System.Windows.Forms.Panel();
            this.ttShopInfo = new System.Windows.Forms.ToolTip(this.components);
            this.LabbtnTiktokMgr = new System.Windows.Forms.Label();
            this.panel8 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_min)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel4.SuspendLayout();
            this.panel6.SuspendLayout();
            this.SuspendLayout();
            // 
            // hostworker
            // 
            this.hostworker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.hostworker_DoWork);
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.BalloonTipText = "微餐厅助手";
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Text = "微餐厅助手";
            this.notifyIcon1.Visible = true;
            this.notifyIcon1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseDoubleClick);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(240, 163, 12);
            this.panel1.Controls.Add(this.pic_min);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.labb);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.labTitle);
            this.panel1.Controls.Add(this.labBranchInfo);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1024, 40);
            this.panel1.TabIndex = 8;
            this.panel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gPanelTitleBack_MouseDown);
            // 
            // pic_min
            // 
            this.pic_min.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pic_min.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pic_min.Image = global::JalviNo.Dinner.WCT3.Client.Properties.Resources.min;
            this.pic_min.InitialImage = null;
            this.pic_min.Location = new System.Drawing.Point(958, 6);
            this.pic_min.Name = "pic_min";
            this.pic_min.Size = new System.Drawing.Size(24, 24);
            this.pic_min.TabIndex = 23;
            this.pic_min.TabStop = false;
            this.pic_min.Visible = false;
            this.pic_min.Click += new System.EventHandler(this.pic_min_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(890, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(42, 22);
            this.label3.TabIndex = 22;
            this.label3.Text = "向导";
            this.label3.Click += new System.EventHandler(this.Label3_Click);
            // 
            // labb
            // 
            this.labb.AutoSize = true;
            this.labb.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.labb.ForeColor = System.Drawing.Color.White;
            this.labb.Location = new System.Drawing.Point(564, 7);
            this.labb.Name = "labb";
            this.labb.Size = new System.Drawing.Size(90, 22);
            this.labb.TabIndex = 20;
            this.labb.Text = "门店信息：";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox1.Image = global::JalviNo.Dinner.WCT3.Client.Properties.Resources.close;
            this.pictureBox1.InitialImage = null;
            this.pictureBox1.Location = new System.Drawing.Point(988, 6);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(24, 24);
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // labTitle
            // 
            this.labTitle.AutoSize = true;
            this.labTitle.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Bold);
            this.labTitle.ForeColor = System.Drawing.Color.White;
            this.labTitle.Location = new System.Drawing.Point(19, 6);
            this.labTitle.Name = "labTitle";
            this.labTitle.Size = new System.Drawing.Size(131, 25);
            this.labTitle.TabIndex = 0;
            this.labTitle.Text = "微餐厅3 - 助手";
            // 
            // labBranchInfo
            // 
            this.labBranchInfo.AutoSize = true;
            this.labBranchInfo.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.labBranchInfo.ForeColor = System.Drawing.Color.White;
            this.labBranchInfo.Location = new System.Drawing.Point(651, 7);
            this.labBranchInfo.MaximumSize = new System.Drawing.Size(225, 22);
            this.labBranchInfo.MinimumSize = new System.Drawing.Size(225, 22);
            this.labBranchInfo.Name = "labBranchInfo";
            this.labBranchInfo.Size = new System.Drawing.Size(225, 22);
            this.labBranchInfo.TabIndex = 21;
            this.labBranchInfo.Text = "无";
            // 
            // labShopInfo
            // 
            this.labShopInfo.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labShopInfo.ForeColor = System.Drawing.Color.DarkRed;
            this.labShopInfo.Location = new System.Drawing.Point(760, 13);
            this.labShopInfo.MaximumSize = new System.Drawing.Size(251, 21);
            this.labShopInfo.MinimumSize = new System.Drawing.Size(251, 21);
            this.labShopInfo.Name = "labShopInfo";
            this.labShopInfo.Size = new System.Drawing.Size(251, 21);
            this.labShopInfo.TabIndex = 19;
            this.labShopInfo.Text = "无";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(663, 13);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(90, 21);
            this.label2.TabIndex = 17;
            this.label2.Text = "商户信息：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label1.Location = new System.Drawing.Point(30, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(90, 21);
            this.label1.TabIndex = 9;
            this.label1.Text = "运行模式：";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(255, 130, 7);
            this.panel2.Location = new System.Drawing.Point(16, 17);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(5, 13);
            this.panel2.TabIndex = 10;
            // 
            // labMode
            // 
            this.labMode.AutoSize = true;
            this.labMode.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labMode.ForeColor = System.Drawing.Color.DarkRed;
            this.labMode.Location = new System.Drawing.Point(116, 13);
            this.labMode.Name = "labMode";
            this.labMode.Size = new System.Drawing.Size(74, 21);
            this.labMode.TabIndex = 11;
            this.labMode.Text = "总部模式";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label5.Location = new System.Drawing.Point(231, 13);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(90, 21);
            this.label5.TabIndex = 14;
            this.label5.Text = "在线状态：";
            // 
            // pan_leftborder
            // 
            this.pan_leftborder.BackColor = System.Drawing.Color.FromArgb(240, 163, 12);
            this.pan_leftborder.Dock = System.Windows.Forms.DockStyle.Left;
            this.pan_leftborder.Location = new System.Drawing.Point(0, 40);
            this.pan_leftborder.Name = "pan_leftborder";
            this.pan_leftborder.Size = new System.Drawing.Size(1, 680);
            this.pan_leftborder.TabIndex = 22;
            // 
            // pan_rightborder
            // 
            this.pan_rightborder.BackColor = System.Drawing.Color.FromArgb(240, 163, 12);
            this.pan_rightborder.Dock = System.Windows.Forms.DockStyle.Right;
            this.pan_rightborder.Location = new System.Drawing.Point(1023, 40);
            this.pan_rightborder.Name = "pan_rightborder";
            this.pan_rightborder.Size = new System.Drawing.Size(1, 680);
            this.pan_rightborder.TabIndex = 23;
            // 
            // pan_bottomborder
            // 
            this.pan_bottomborder.BackColor = System.Drawing.Color.FromArgb(240, 163, 12);
            this.pan_bottomborder.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pan_bottomborder.Location = new System.Drawing.Point(1, 719);
            this.pan_bottomborder.Name = "pan_bottomborder";
            this.pan_bottomborder.Size = new System.Drawing.Size(1022, 1);
            this.pan_bottomborder.TabIndex = 24;
            // 
            // labPhone
            // 
            this.labPhone.AutoSize = true;
            this.labPhone.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labPhone.ForeColor = System.Drawing.Color.DarkRed;
            this.labPhone.Location = new System.Drawing.Point(530, 13);
            this.labPhone.Name = "labPhone";
            this.labPhone.Size = new System.Drawing.Size(26, 21);
            this.labPhone.TabIndex = 26;
            this.labPhone.Text = "无";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(450, 13);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(90, 21);
            this.label6.TabIndex = 25;
            this.label6.Text = "登录手机：";
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.panel4.Controls.Add(this.statepanel);
            this.panel4.Controls.Add(this.labPhone);
            this.panel4.Controls.Add(this.label6);
            this.panel4.Controls.Add(this.label1);
            this.panel4.Controls.Add(this.panel2);
            this.panel4.Controls.Add(this.labShopInfo);
            this.panel4.Controls.Add(this.label2);
            this.panel4.Controls.Add(this.labMode);
            this.panel4.Controls.Add(this.label5);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(1, 40);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(1022, 45);
            this.panel4.TabIndex = 25;
            // 
            // statepanel
            // 
            this.statepanel.Location = new System.Drawing.Point(314, 10);
            this.statepanel.Name = "statepanel";
            this.statepanel.Size = new System.Drawing.Size(135, 32);
            this.statepanel.TabIndex = 27;
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.LightGray;
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Location = new System.Drawing.Point(1, 85);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(1022, 1);
            this.panel5.TabIndex = 26;
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.panel6.Controls.Add(this.LabbtnTiktokMgr);
            this.panel6.Controls.Add(this.panel8);
            this.panel6.Controls.Add(this.lbbtnWeb);
            this.panel6.Controls.Add(this.panel3);
            this.panel6.Controls.Add(this.lbbtnSysSetting);
            this.panel6.Controls.Add(this.pOther);
            this.panel6.Controls.Add(this.lbbtnOther);
            this.panel6.Controls.Add(this.pWxApp);
            this.panel6.Controls.Add(this.labWxapp);
            this.panel6.Controls.Add(this.pMarketingData);
            this.panel6.Controls.Add(this.labbtnWxMarketingData);
            this.panel6.Controls.Add(this.pWxSetting);
            this.panel6.Controls.Add(this.labbtnWxSetting);
            this.panel6.Controls.Add(this.pAuthorize);
            this.panel6.Controls.Add(this.labbtnAuthorize);
            this.panel6.Controls.Add(this.pBaseData);
            this.panel6.Controls.Add(this.labbtnBaseData);
            this.panel6.Controls.Add(this.pQrCode);
            this.panel6.Controls.Add(this.labbtnQrCode);
            this.panel6.Controls.Add(this.pUpload);
            this.panel6.Controls.Add(this.labbtnUpload);
            this.panel6.Controls.Add(this.pConfig);
            this.panel6.Controls.Add(this.labbtnConfig);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel6.Location = new System.Drawing.Point(1, 86);
            this.panel6.Name = "panel6";
            this.panel6.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.panel6.Size = new System.Drawing.Size(172, 633);
            this.panel6.TabIndex = 27;
            // 
            // lbbtnWeb
            // 
            this.lbbtnWeb.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbbtnWeb.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbbtnWeb.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbbtnWeb.Location = new System.Drawing.Point(10, 530);
            this.lbbtnWeb.Name = "lbbtnWeb";
            this.lbbtnWeb.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lbbtnWeb.Size = new System.Drawing.Size(152, 52);
            this.lbbtnWeb.TabIndex = 29;
            this.lbbtnWeb.Text = "Web版本";
            this.lbbtnWeb.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbbtnWeb.Click += new System.EventHandler(this.LbbtnWeb_Click);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.LightGray;
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(10, 529);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(152, 1);
            this.panel3.TabIndex = 28;
            // 
            // lbbtnSysSetting
            // 
            this.lbbtnSysSetting.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbbtnSysSetting.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbbtnSysSetting.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbbtnSysSetting.Location = new System.Drawing.Point(10, 477);
            this.lbbtnSysSetting.Name = "lbbtnSysSetting";
            this.lbbtnSysSetting.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lbbtnSysSetting.Size = new System.Drawing.Size(152, 52);
            this.lbbtnSysSetting.TabIndex = 27;
            this.lbbtnSysSetting.Text = "系统设置";
            this.lbbtnSysSetting.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbbtnSysSetting.Click += new System.EventHandler(this.LbbtnSysSetting_Click);
            // 
            // pOther
            // 
            this.pOther.BackColor = System.Drawing.Color.LightGray;
            this.pOther.Dock = System.Windows.Forms.DockStyle.Top;
            this.pOther.Location = new System.Drawing.Point(10, 476);
            this.pOther.Name = "pOther";
            this.pOther.Size = new System.Drawing.Size(152, 1);
            this.pOther.TabIndex = 26;
            // 
            // lbbtnOther
            // 
            this.lbbtnOther.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbbtnOther.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbbtnOther.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbbtnOther.Location = new System.Drawing.Point(10, 424);
            this.lbbtnOther.Name = "lbbtnOther";
            this.lbbtnOther.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lbbtnOther.Size = new System.Drawing.Size(152, 52);
            this.lbbtnOther.TabIndex = 25;
            this.lbbtnOther.Text = "其它设置";
            this.lbbtnOther.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbbtnOther.Click += new System.EventHandler(this.LbbtnOther_Click);
            // 
            // pWxApp
            // 
            this.pWxApp.BackColor = System.Drawing.Color.LightGray;
            this.pWxApp.Dock = System.Windows.Forms.DockStyle.Top;
            this.pWxApp.Location = new System.Drawing.Point(10, 423);
            this.pWxApp.Name = "pWxApp";
            this.pWxApp.Size = new System.Drawing.Size(152, 1);
            this.pWxApp.TabIndex = 22;
            // 
            // labWxapp
            // 
            this.labWxapp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labWxapp.Dock = System.Windows.Forms.DockStyle.Top;
            this.labWxapp.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labWxapp.Location = new System.Drawing.Point(10, 371);
            this.labWxapp.Name = "labWxapp";
            this.labWxapp.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.labWxapp.Size = new System.Drawing.Size(152, 52);
            this.labWxapp.TabIndex = 17;
            this.labWxapp.Text = "小程序管理";
            this.labWxapp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labWxapp.Click += new System.EventHandler(this.labWxapp_Click);
            // 
            // pMarketingData
            // 
            this.pMarketingData.BackColor = System.Drawing.Color.LightGray;
            this.pMarketingData.Dock = System.Windows.Forms.DockStyle.Top;
            this.pMarketingData.Location = new System.Drawing.Point(10, 370);
            this.pMarketingData.Name = "pMarketingData";
            this.pMarketingData.Size = new System.Drawing.Size(152, 1);
            this.pMarketingData.TabIndex = 11;
            // 
            // labbtnWxMarketingData
            // 
            this.labbtnWxMarketingData.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labbtnWxMarketingData.Dock = System.Windows.Forms.DockStyle.Top;
            this.labbtnWxMarketingData.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labbtnWxMarketingData.Location = new System.Drawing.Point(10, 318);
            this.labbtnWxMarketingData.Name = "labbtnWxMarketingData";
            this.labbtnWxMarketingData.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.labbtnWxMarketingData.Size = new System.Drawing.Size(152, 52);
            this.labbtnWxMarketingData.TabIndex = 24;
            this.labbtnWxMarketingData.Text = "公众号营销";
            this.labbtnWxMarketingData.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labbtnWxMarketingData.Click += new System.EventHandler(this.LabbtnWxMarketingData_Click);
            // 
            // pWxSetting
            // 
            this.pWxSetting.BackColor = System.Drawing.Color.LightGray;
            this.pWxSetting.Dock = System.Windows.Forms.DockStyle.Top;
            this.pWxSetting.Location = new System.Drawing.Point(10, 317);
            this.pWxSetting.Name = "pWxSetting";
            this.pWxSetting.Size = new System.Drawing.Size(152, 1);
            this.pWxSetting.TabIndex = 23;
            // 
            // labbtnWxSetting
            // 
            this.labbtnWxSetting.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labbtnWxSetting.Dock = System.Windows.Forms.DockStyle.Top;
            this.labbtnWxSetting.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labbtnWxSetting.Location = new System.Drawing.Point(10, 265);
            this.labbtnWxSetting.Name = "labbtnWxSetting";
            this.labbtnWxSetting.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.labbtnWxSetting.Size = new System.Drawing.Size(152, 52);
            this.labbtnWxSetting.TabIndex = 12;
            this.labbtnWxSetting.Text = "公众号配置";
            this.labbtnWxSetting.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labbtnWxSetting.Click += new System.EventHandler(this.LabbtnWxSetting_Click);
            // 
            // pAuthorize
            // 
            this.pAuthorize.BackColor = System.Drawing.Color.LightGray;
            this.pAuthorize.Dock = System.Windows.Forms.DockStyle.Top;
            this.pAuthorize.Location = new System.Drawing.Point(10, 264);
            this.pAuthorize.Name = "pAuthorize";
            this.pAuthorize.Size = new System.Drawing.Size(152, 1);
            this.pAuthorize.TabIndex = 15;
            // 
            // labbtnAuthorize
            // 
            this.labbtnAuthorize.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labbtnAuthorize.Dock = System.Windows.Forms.DockStyle.Top;
            this.labbtnAuthorize.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labbtnAuthorize.Location = new System.Drawing.Point(10, 212);
            this.labbtnAuthorize.Name = "labbtnAuthorize";
            this.labbtnAuthorize.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.labbtnAuthorize.Size = new System.Drawing.Size(152, 52);
            this.labbtnAuthorize.TabIndex = 14;
            this.labbtnAuthorize.Text = "公众号授权";
            this.labbtnAuthorize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labbtnAuthorize.Click += new System.EventHandler(this.LabbtnAuthorize_Click);
            // 
            // pBaseData
            // 
            this.pBaseData.BackColor = System.Drawing.Color.LightGray;
            this.pBaseData.Dock = System.Windows.Forms.DockStyle.Top;
            this.pBaseData.Location = new System.Drawing.Point(10, 211);
            this.pBaseData.Name = "pBaseData";
            this.pBaseData.Size = new System.Drawing.Size(152, 1);
            this.pBaseData.TabIndex = 9;
            // 
            // labbtnBaseData
            // 
            this.labbtnBaseData.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labbtnBaseData.Dock = System.Windows.Forms.DockStyle.Top;
            this.labbtnBaseData.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labbtnBaseData.Location = new System.Drawing.Point(10, 159);
            this.labbtnBaseData.Name = "labbtnBaseData";
            this.labbtnBaseData.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.labbtnBaseData.Size = new System.Drawing.Size(152, 52);
            this.labbtnBaseData.TabIndex = 6;
            this.labbtnBaseData.Text = "线上数据维护";
            this.labbtnBaseData.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labbtnBaseData.Click += new System.EventHandler(this.LabbtnBaseData_Click);
            this.labbtnBaseData.MouseEnter += new System.EventHandler(this.labMouseEnter);
            this.labbtnBaseData.MouseLeave += new System.EventHandler(this.labMouseLeave);
            // 
            // pQrCode
            // 
            this.pQrCode.BackColor = System.Drawing.Color.LightGray;
            this.pQrCode.Dock = System.Windows.Forms.DockStyle.Top;
            this.pQrCode.Location = new System.Drawing.Point(10, 158);
            this.pQrCode.Name = "pQrCode";
            this.pQrCode.Size = new System.Drawing.Size(152, 1);
            this.pQrCode.TabIndex = 5;
            // 
            // labbtnQrCode
            // 
            this.labbtnQrCode.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labbtnQrCode.Dock = System.Windows.Forms.DockStyle.Top;
            this.labbtnQrCode.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labbtnQrCode.Location = new System.Drawing.Point(10, 106);
            this.labbtnQrCode.Name = "labbtnQrCode";
            this.labbtnQrCode.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.labbtnQrCode.Size = new System.Drawing.Size(152, 52);
            this.labbtnQrCode.TabIndex = 4;
            this.labbtnQrCode.Text = "生成二维码";
            this.labbtnQrCode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labbtnQrCode.Click += new System.EventHandler(this.btnQrCode_Click);
            this.labbtnQrCode.MouseEnter += new System.EventHandler(this.labMouseEnter);
            this.labbtnQrCode.MouseLeave += new System.EventHandler(this.labMouseLeave);
            // 
            // pUpload
            // 
            this.pUpload.BackColor = System.Drawing.Color.LightGray;
            this.pUpload.Dock = System.Windows.Forms.DockStyle.Top;
            this.pUpload.Location = new System.Drawing.Point(10, 105);
            this.pUpload.Name = "pUpload";
            this.pUpload.Size = new System.Drawing.Size(152, 1);
            this.pUpload.TabIndex = 3;
            // 
            // labbtnUpload
            // 
            this.labbtnUpload.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labbtnUpload.Dock = System.Windows.Forms.DockStyle.Top;
            this.labbtnUpload.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labbtnUpload.Location = new System.Drawing.Point(10, 53);
            this.labbtnUpload.Name = "labbtnUpload";
            this.labbtnUpload.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.labbtnUpload.Size = new System.Drawing.Size(152, 52);
            this.labbtnUpload.TabIndex = 2;
            this.labbtnUpload.Text = "数据上传";
            this.labbtnUpload.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labbtnUpload.Click += new System.EventHandler(this.btnUpload_Click);
            this.labbtnUpload.MouseEnter += new System.EventHandler(this.labMouseEnter);
            this.labbtnUpload.MouseLeave += new System.EventHandler(this.labMouseLeave);
            // 
            // pConfig
            // 
            this.pConfig.BackColor = System.Drawing.Color.LightGray;
            this.pConfig.Dock = System.Windows.Forms.DockStyle.Top;
            this.pConfig.Location = new System.Drawing.Point(10, 52);
            this.pConfig.Name = "pConfig";
            this.pConfig.Size = new System.Drawing.Size(152, 1);
            this.pConfig.TabIndex = 1;
            // 
            // labbtnConfig
            // 
            this.labbtnConfig.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labbtnConfig.Dock = System.Windows.Forms.DockStyle.Top;
            this.labbtnConfig.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labbtnConfig.Location = new System.Drawing.Point(10, 0);
            this.labbtnConfig.Name = "labbtnConfig";
            this.labbtnConfig.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.labbtnConfig.Size = new System.Drawing.Size(152, 52);
            this.labbtnConfig.TabIndex = 0;
            this.labbtnConfig.Text = "门店配置";
            this.labbtnConfig.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labbtnConfig.Click += new System.EventHandler(this.btnConfig_Click);
            this.labbtnConfig.MouseEnter += new System.EventHandler(this.labMouseEnter);
            this.labbtnConfig.MouseLeave += new System.EventHandler(this.labMouseLeave);
            // 
            // panel7
            // 
            this.panel7.BackColor = System.Drawing.Color.LightGray;
            this.panel7.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel7.Location = new System.Drawing.Point(173, 86);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(1, 633);
            this.panel7.TabIndex = 28;
            // 
            // LabbtnTiktokMgr
            // 
            this.LabbtnTiktokMgr.Cursor = System.Windows.Forms.Cursors.Hand;
            this.LabbtnTiktokMgr.Dock = System.Windows.Forms.DockStyle.Top;
            this.LabbtnTiktokMgr.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LabbtnTiktokMgr.Location = new System.Drawing.Point(10, 583);
            this.LabbtnTiktokMgr.Name = "LabbtnTiktokMgr";
            this.LabbtnTiktokMgr.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.LabbtnTiktokMgr.Size = new System.Drawing.Size(152, 52);
            this.LabbtnTiktokMgr.TabIndex = 32;
            this.LabbtnTiktokMgr.Text = "抖音劵维护";
            this.LabbtnTiktokMgr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LabbtnTiktokMgr.Click += new System.EventHandler(this.LabbtnTiktokMgr_Click);
            // 
            // panel8
            // 
            this.panel8.BackColor = System.Drawing.Color.LightGray;
            this.panel8.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel8.Location = new System.Drawing.Point(10, 582);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(152, 1);
            this.panel8.TabIndex = 31;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1024, 720);
            this.ControlBox = false;
            this.Controls.Add(this.panel7);
            this.Controls.Add(this.panel6);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.pan_bottomborder);
            this.Controls.Add(this.pan_rightborder);
            this.Controls.Add(this.pan_leftborder);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.Name = "MainForm";
            this.Text = "微餐厅3 - 助手";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_min)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
