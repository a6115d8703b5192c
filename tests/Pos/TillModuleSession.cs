using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Enterprise.Tests.Middleware;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPos;
using Evmetor.Client.WinApps.POS.SmartPos.Modules;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Login;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.DataExchange;
using Microsoft.WinControls.Common;
using Newtonsoft.Json.Linq;
using Npgsql;
using SaleMain = Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Index.FrmMain;

namespace Enterprise.Tests.Pos
{
    /// <summary>
    /// A till after an offline login (OfflineLoginTests.PrepareLogin) with the download's dishes,
    /// the cloud stand-in's pay modes, an area and four tables (DataExchangeProxy.SaveData): the module of a menu item is
    /// opened from FrmIndex and a scenario (a static method of the test class) works in it.
    /// Prompts are noted and closed unless the scenario's OnModal takes them.
    /// </summary>
    public class TillModuleSession : MarshalByRefObject
    {
        private const string Item = @"{{""Id"":{0},""CategoryId"":11,""SortNo"":{0},""ItemCode"":""{1}"",""ItemName"":""{2}"",""UnitName"":""份"",""Mnemonic"":""{1}"",""SalePrice"":{3},
            ""ImagePath"":"""",""Description"":"""",""ExceptSaleQty"":"""",""ExceptSaleEndDate"":"""",""StockQty"":"""",""ManageMode"":"""",""Discounted"":""Y"",""Weighted"":""N"",
            ""PrinterNo"":"""",""LabelPrintOpened"":""N"",""IsCurrentPrice"":""N"",""Status"":""1"",""WarnOne"":"""",""WarnTwo"":"""",""SubdId"":""0"",""Spelling"":""N"",
            ""dishDeduct"":""0"",""dishAmt"":0,""ServiceDeduct"":""0"",""ServiceAmt"":0,""SaleDeduct"":""0"",""SaleAmt"":0,""MinNum"":0,""Revision"":1,""IsPresented"":""N""}}";

        /// <summary>Set by a scenario: a modal form it handles itself (true: left open).</summary>
        public static Func<Form, bool> OnModal;

        public static string ConnectionString;

        public string[] Run(string _connectionString, string _module, string _scenarioType, string _scenario)
        {
            ConnectionString = _connectionString;
            string error = OfflineLoginTests.Till.PrepareLogin(_connectionString);
            if (error != null)
                return new[] { error };
            SysEnvironment.LoginData.OperatorData.TenantId = 7;
            SysEnvironment.LoginData.OperatorData.BranchId = 3;
            var download = new Dictionary<string, string>
            {
                { "payments", JObject.Parse(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "cloud.json")))["Tenants"][0]["Tables"]["payments"].ToString() },
                { "categories", @"[{""Id"":11,""Name"":""热菜"",""SortNo"":1,""Type"":""1"",""PrinterNo"":""1"",""IsVisiable"":""Y"",""IsCashCoupon"":""N"",""Revision"":1}]" },
                { "items", "[" + string.Format(Item, 101, "1001", "宫保鸡丁", 28) + "," + string.Format(Item, 102, "1002", "米饭", 2) + "]" },
                { "tableareas", @"[{""Id"":21,""Name"":""大厅"",""SortNo"":1,""Revision"":1}]" },
                { "tables", string.Format(@"[{0}]", string.Join(",", Enumerable.Range(1, 4).Select(i => string.Format(@"{{""Id"":{0},""Name"":""A{1}"",""AreaId"":21,""Seats"":4,""Revision"":1,""Code"":""A{1}"",""SortNo"":{1}}}", 30 + i, i)))) },
            };
            using (var conn = new NpgsqlConnection(_connectionString))
            {
                conn.Open();
                new NpgsqlCommand("delete from OffBillinfo", conn).ExecuteNonQuery();
            }
            foreach (var table in download)
            {
                DataExchangeProxy.DeleteData(table.Key);
                var saved = DataExchangeProxy.SaveData(JArray.Parse(table.Value), table.Key);
                if (!string.IsNullOrEmpty(saved.ErrMessage))
                    return new[] { saved.ErrMessage };
            }

            var seen = new List<string>();
            var scenario = typeof(TillModuleSession).Assembly.GetType(_scenarioType).GetMethod(_scenario, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            var closer = new Timer { Interval = 200 };
            closer.Tick += (s, e) =>
            {
                // A dialog is taken once the X server shows it: a FlatMaskBase dialog pumps messages
                // in its Load (frm_load), before its window is mapped, and a click sent then is lost.
                foreach (Form prompt in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && !(f is FrmIndex) && Mapped(f)).ToList())
                {
                    if (OnModal != null && OnModal(prompt))
                        continue;
                    seen.Add("prompt " + prompt.GetType().Name + " " + string.Join(" ", prompt.Controls.Cast<Control>().SelectMany(Texts).Where(t => t.Length > 0)));
                    prompt.Close();
                }
            };
            var timer = new Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                var index = Application.OpenForms.OfType<FrmIndex>().FirstOrDefault();
                if (index == null || !index.Visible)
                    return;
                timer.Stop();
                // A secondary till polls the master till every 5 seconds; there is none here.
                ((Timer)Field(index, "m_timerMobileOrderMessage"))?.Stop();
                // Background uploads ask for the cloud sign-in, which is not to be had here: the cashier's OK.
                Evmetor.Client.WinApps.POS.SmartPosPro.LoginTool.LogError = _msg => true;
                try
                {
                    // The store's quick-pay tile on the fast sale: 现金.
                    new Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.OtherSetting.OtherSettingProxy("QuickPay") { QuickPay = "CAS" }.Save();
                    var module = Open(_module);
                    Pump(500);
                    scenario.Invoke(null, new object[] { module, seen });
                }
                catch (Exception ex)
                {
                    seen.Add((ex.InnerException ?? ex).ToString());
                }
                index.Close();
            };
            string menu = Path.Combine(AppTool.GetRunPath(), "resources", "xml", "menuDefault.xml");
            bool placed = !File.Exists(menu);
            if (placed)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(menu));
                File.WriteAllBytes(menu, File.ReadAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "resources", "xml", "menuDefault.xml")));
            }
            try
            {
                using (var frm = new FrmLogin())
                {
                    frm.Show();
                    OfflineLoginTests.Till.Set(frm, "txtTenantCode", "T7");
                    OfflineLoginTests.Till.Set(frm, "txtAccount", "1001");
                    OfflineLoginTests.Till.Set(frm, "txtPassword", "1234");
                    closer.Start();
                    timer.Start();
                    ((Button)typeof(FrmLogin).GetField("btnLogin", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(frm)).PerformClick();
                }
                return seen.ToArray();
            }
            finally
            {
                if (placed)
                    Directory.Delete(Path.Combine(AppTool.GetRunPath(), "resources"), true);
                OnModal = null;
                timer.Stop();
                closer.Stop();
                ((System.Data.Common.DbConnection)typeof(SysCreateDb).GetField("_connectstring", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Close();
            }
        }

        /// <summary>Opens a menu item's module from FrmIndex (as a click on the menu does).</summary>
        public static FrmBaseChild Open(string _module)
        {
            var index = Application.OpenForms.OfType<FrmIndex>().First();
            index.LoadForm(index.menuBanner.items.First(m => m.Name == _module));
            Pump(1000);
            return index.GetCurrentForm();
        }

        /// <summary>Clicks the menu item _module on FrmIndex's left bar; the module it shows.</summary>
        public static FrmBaseChild Menu(string _module)
        {
            var index = Application.OpenForms.OfType<FrmIndex>().First();
            Click(index.menuBanner.items.First(m => m.Name == _module));
            Pump(1000);
            return index.GetCurrentForm();
        }

        /// <summary>Clicks a cell of a grid where it is shown (_at in the cell, its centre if not given).</summary>
        public static void ClickCell(DataGridView _grid, DataGridViewCell _cell, System.Drawing.Point? _at = null)
        {
            var bounds = _grid.GetCellDisplayRectangle(_cell.ColumnIndex, _cell.RowIndex, false);
            var at = _at ?? new System.Drawing.Point(bounds.Width / 2, bounds.Height / 2);
            Click(_grid, new System.Drawing.Point(bounds.X + at.X, bounds.Y + at.Y));
        }

        /// <summary>The fast sale of the two dishes (宫保鸡丁, 米饭) tapped on the sale screen, paid with its quick-pay 现金 tile; the bill's amount (_seen, if given, notes the cart's rows as shown before the pay).</summary>
        public static string SellInCash(List<string> _seen = null)
        {
            var sale = (SaleMain)Open("saleDefault");
            var grid = (DataGridView)Field(sale.chooseView.chooseList, "dg");
            PumpUntil(() => grid.Rows.Cast<DataGridViewRow>().SelectMany(r => r.Cells.Cast<DataGridViewCell>()).Any(c => c.Value is ItemData));
            foreach (var dish in grid.Rows.Cast<DataGridViewRow>().SelectMany(r => r.Cells.Cast<DataGridViewCell>()).Where(c => c.Value is ItemData).ToList())
                ClickCell(grid, dish);
            _seen?.Add("cart " + string.Join(",", Shown(sale.chooseView.cart.cartList.dg)));
            string amount = sale.Bean.SaleOrder.SaleAmount.ToString("0.00");
            var payModes = (DataGridView)Field(sale.chooseView.cart.bottomPanel, "dg");
            ClickCell(payModes, payModes.Rows.Cast<DataGridViewRow>().SelectMany(r => r.Cells.Cast<DataGridViewCell>()).First(c => (c.Value as PayModeData)?.PayModeCode == "CAS"));
            Pump(500);
            return amount;
        }

        /// <summary>The texts the screen shows in _control: its visible labels, list-view rows and the cells of grid rows shown whole or reached by the grid's scroll bar (each row's cells with a space between).</summary>
        public static List<string> Shown(Control _control)
        {
            var shown = new List<string>();
            if (!_control.Visible)
                return shown;
            var grid = _control as DataGridView;
            var list = _control as ListView;
            if (grid != null)
                shown.AddRange(grid.Rows.Cast<DataGridViewRow>().Where(r => r.Visible && (grid.Controls.OfType<VScrollBar>().Any(b => b.Visible)
                    || grid.GetRowDisplayRectangle(r.Index, false).Height > 0 && grid.GetRowDisplayRectangle(r.Index, false).Bottom <= grid.ClientSize.Height + 1))
                    .Select(r => string.Join(" ", r.Cells.Cast<DataGridViewCell>().Where(c => c.Visible).Select(c => Convert.ToString(c.FormattedValue)).Where(t => t.Length > 0))));
            else if (list != null)
                shown.AddRange(list.Items.Cast<ListViewItem>().Select(i => string.Join(" ", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(t => t.Text))));
            else if (_control is Label && _control.Text.Length > 0)
                shown.Add(_control.Text);
            foreach (Control child in _control.Controls)
                shown.AddRange(Shown(child));
            return shown;
        }

        /// <summary>Lets the till's timers and messages run for _ms milliseconds.</summary>
        public static void Pump(int _ms)
        {
            var end = DateTime.Now.AddMilliseconds(_ms);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        /// <summary>Pumps until _done holds (at most 10 seconds).</summary>
        public static bool PumpUntil(Func<bool> _done)
        {
            var end = DateTime.Now.AddSeconds(10);
            while (!_done() && DateTime.Now < end)
                Pump(100);
            return _done();
        }

        [System.Runtime.InteropServices.DllImport("libX11.so.6")]
        private static extern IntPtr XOpenDisplay(IntPtr _name);
        [System.Runtime.InteropServices.DllImport("libX11.so.6")]
        private static extern int XCloseDisplay(IntPtr _display);
        [System.Runtime.InteropServices.DllImport("libXtst.so.6")]
        private static extern int XTestFakeMotionEvent(IntPtr _display, int _screen, int _x, int _y, ulong _delay);
        [System.Runtime.InteropServices.DllImport("libXtst.so.6")]
        private static extern int XTestFakeButtonEvent(IntPtr _display, uint _button, bool _press, ulong _delay);
        [System.Runtime.InteropServices.DllImport("libXtst.so.6")]
        private static extern int XTestFakeKeyEvent(IntPtr _display, uint _keycode, bool _press, ulong _delay);
        [System.Runtime.InteropServices.DllImport("libX11.so.6")]
        private static extern uint XKeysymToKeycode(IntPtr _display, IntPtr _keysym);
        [System.Runtime.InteropServices.DllImport("libX11.so.6")]
        private static extern IntPtr XStringToKeysym(string _name);
        [System.Runtime.InteropServices.DllImport("libX11.so.6")]
        private static extern IntPtr XKeycodeToKeysym(IntPtr _display, uint _keycode, int _index);
        [System.Runtime.InteropServices.DllImport("libX11.so.6")]
        private static extern IntPtr XGetKeyboardMapping(IntPtr _display, byte _first, int _codes, out int _perCode);
        [System.Runtime.InteropServices.DllImport("libX11.so.6")]
        private static extern int XChangeKeyboardMapping(IntPtr _display, int _first, int _perCode, IntPtr[] _keysyms, int _codes);
        [System.Runtime.InteropServices.DllImport("libX11.so.6")]
        private static extern int XFree(IntPtr _data);
        [System.Runtime.InteropServices.DllImport("libX11.so.6")]
        private static extern int XSync(IntPtr _display, bool _discard);
        [System.Runtime.InteropServices.DllImport("libX11.so.6")]
        private static extern IntPtr XInternAtom(IntPtr _display, string _name, bool _onlyIfExists);
        [System.Runtime.InteropServices.DllImport("libX11.so.6")]
        private static extern int XChangeProperty(IntPtr _display, IntPtr _window, IntPtr _property, IntPtr _type, int _format, int _mode, IntPtr[] _data, int _count);

        /// <summary>
        /// Types _text on the X server's keyboard, into the control that has the focus: a character that a
        /// key gives unshifted (a digit, a small letter, a space, "-", ".", Enter "\r") by that key; another (a capital, a name in Chinese) by the key of "a", given
        /// the character's keysym while it is pressed (as a keyboard layout would) and its own after.
        /// </summary>
        public static void Type(string _text)
        {
            IntPtr display = XOpenDisplay(IntPtr.Zero);
            uint spare = XKeysymToKeycode(display, XStringToKeysym("a"));
            int perCode;
            IntPtr mapped = XGetKeyboardMapping(display, (byte)spare, 1, out perCode);
            var own = new IntPtr[perCode];
            System.Runtime.InteropServices.Marshal.Copy(mapped, own, 0, perCode);
            XFree(mapped);
            foreach (char c in _text)
            {
                // a Latin-1 character's keysym is its code, another's 0x01000000 and its code
                var keysym = (IntPtr)(c == '\r' ? 0xff0d : c < 256 ? c : 0x01000000 | c);
                uint code = XKeysymToKeycode(display, keysym);
                bool remap = code == 0 || XKeycodeToKeysym(display, code, 0) != keysym;
                if (remap)
                {
                    code = spare;
                    Remap(display, spare, Enumerable.Repeat(keysym, perCode).ToArray());
                }
                XTestFakeKeyEvent(display, code, true, 0);
                XTestFakeKeyEvent(display, code, false, 20);
                XSync(display, false);
                Pump(100);
                if (remap)
                    Remap(display, spare, own);
            }
            XCloseDisplay(display);
            Pump(300);
        }

        /// <summary>
        /// Presses a key by its X name ("Escape"). Unpumped, it is left to the loop the caller returns
        /// to: a dialog's own loop takes its dialog keys, which a test's DoEvents does not.
        /// </summary>
        public static void Press(string _keysym, bool _pump = true)
        {
            IntPtr display = XOpenDisplay(IntPtr.Zero);
            uint code = XKeysymToKeycode(display, XStringToKeysym(_keysym));
            XTestFakeKeyEvent(display, code, true, 0);
            XTestFakeKeyEvent(display, code, false, 20);
            XSync(display, false);
            XCloseDisplay(display);
            if (_pump)
                Pump(300);
        }

        private static void Remap(IntPtr _display, uint _code, IntPtr[] _keysyms)
        {
            XChangeKeyboardMapping(_display, (int)_code, _keysyms.Length, _keysyms, 1);
            XSync(_display, false);
            Pump(200);
        }

        [System.Runtime.InteropServices.DllImport("libX11.so.6")]
        private static extern IntPtr XDefaultRootWindow(IntPtr _display);
        [System.Runtime.InteropServices.DllImport("libX11.so.6")]
        private static extern bool XQueryPointer(IntPtr _display, IntPtr _window, out IntPtr _root, out IntPtr _child, out int _rootX, out int _rootY, out int _x, out int _y, out uint _mask);
        [System.Runtime.InteropServices.DllImport("libX11.so.6")]
        private static extern int XQueryTree(IntPtr _display, IntPtr _window, out IntPtr _root, out IntPtr _parent, out IntPtr _children, out uint _count);
        [System.Runtime.InteropServices.DllImport("libX11.so.6")]
        private static extern int XGetWindowAttributes(IntPtr _display, IntPtr _window, out XWindowAttributes _attributes);

        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
        private struct XWindowAttributes
        {
            public int x, y, width, height, border_width, depth;
            public IntPtr visual, root;
            public int c_class, bit_gravity, win_gravity, backing_store;
            public IntPtr backing_planes, backing_pixel;
            public int save_under;
            public IntPtr colormap;
            public int map_installed, map_state;
            public IntPtr all_event_masks, your_event_mask, do_not_propagate_mask;
            public int override_redirect;
            public IntPtr screen;
        }

        /// <summary>The window of _window's top-level form: its ancestor that is a child of the root window.</summary>
        private static IntPtr TopWindow(IntPtr _display, IntPtr _window)
        {
            IntPtr root = XDefaultRootWindow(_display);
            while (_window != IntPtr.Zero)
            {
                IntPtr parent, children;
                if (XQueryTree(_display, _window, out IntPtr _, out parent, out children, out uint _) == 0)
                    return IntPtr.Zero;
                if (children != IntPtr.Zero)
                    XFree(children);
                if (parent == root)
                    return _window;
                _window = parent;
            }
            return IntPtr.Zero;
        }

        /// <summary>Whether the X server shows _form's window (mapped, with its parents: IsViewable).</summary>
        private static bool Mapped(Form _form)
        {
            IntPtr display = XOpenDisplay(IntPtr.Zero);
            try
            {
                return XGetWindowAttributes(display, _form.Handle, out XWindowAttributes attributes) != 0 && attributes.map_state == 2;
            }
            finally
            {
                XCloseDisplay(display);
            }
        }

        /// <summary>
        /// Makes _form the active window, as a window manager would when it shows: the root window's
        /// _NET_ACTIVE_WINDOW names it, and Mono activates the form that property names (the pay
        /// dialog loads its data on activation).
        /// </summary>
        public static void Activate(Form _form)
        {
            IntPtr display = XOpenDisplay(IntPtr.Zero);
            XChangeProperty(display, XDefaultRootWindow(display), XInternAtom(display, "_NET_ACTIVE_WINDOW", false), (IntPtr)33, 32, 0, new[] { _form.Handle }, 1);
            XCloseDisplay(display);
            Pump(100);
        }

        /// <summary>
        /// Clicks _control where the screen shows it (_at in its client area, if not given the middle
        /// of the part its parents show): the X server's pointer moves there and its left button is pressed and released,
        /// so the click reaches whatever window is shown at that point. No window manager runs under
        /// Xvfb to keep a modal dialog above the main window (which raises itself when clicked,
        /// FrmIndex.OnClick), so the dialog is raised first, as one would. The button is pressed only
        /// once the X server shows _control's form at that point (a dialog is mapped after its Load,
        /// and may open behind another window); if it does not within 10 seconds, the click fails.
        /// With _pump false the click is left to the message loop the caller returns to: a click that
        /// closes a modal dialog is to be seen by the dialog's own loop, which ends only when it sees
        /// the dialog closing (Mono waits forever in the loop of a dialog destroyed before it saw that).
        /// </summary>
        public static void Click(Control _control, System.Drawing.Point? _at = null, bool _pump = true)
        {
            PumpUntil(() => _control.Visible);
            if (!_control.Visible)
                throw new InvalidOperationException(_control.Name + " is not shown");
            var form = _control.TopLevelControl as Form;
            IntPtr display = XOpenDisplay(IntPtr.Zero);
            try
            {
                IntPtr root = XDefaultRootWindow(display), top = IntPtr.Zero, shown = IntPtr.Zero;
                var point = System.Drawing.Point.Empty;
                var end = DateTime.Now.AddSeconds(10);
                for (bool first = true; ; first = false)
                {
                    if (form != null && form.Modal && (first || shown != top))
                        form.BringToFront();
                    Pump(100);
                    point = _at.HasValue ? _control.PointToScreen(_at.Value) : ShownCentre(_control);
                    XTestFakeMotionEvent(display, -1, point.X, point.Y, 0);
                    top = TopWindow(display, _control.Handle);
                    XQueryPointer(display, root, out IntPtr _, out shown, out int _, out int _, out int _, out int _, out uint _);
                    if (top != IntPtr.Zero && shown == top || DateTime.Now > end)
                        break;
                }
                if (top == IntPtr.Zero || shown != top)
                    throw new InvalidOperationException(_control.Name + " of " + form?.GetType().Name + " is not shown at " + point + ": "
                        + (Control.FromHandle(shown)?.GetType().Name ?? "window 0x" + shown.ToString("x")) + " is there");
                XTestFakeButtonEvent(display, 1, true, 0);
                XTestFakeButtonEvent(display, 1, false, 50);
            }
            finally
            {
                XCloseDisplay(display);
            }
            if (_pump)
                Pump(300);
        }

        /// <summary>The screen point in the middle of the part of _control its parents show (a control may stick out of its panel).</summary>
        private static System.Drawing.Point ShownCentre(Control _control)
        {
            var shown = _control.RectangleToScreen(_control.ClientRectangle);
            for (var parent = _control.Parent; parent != null; parent = parent.Parent)
                shown.Intersect(parent.RectangleToScreen(parent.ClientRectangle));
            return new System.Drawing.Point(shown.X + shown.Width / 2, shown.Y + shown.Height / 2);
        }

        /// <summary>Clicks a tool strip's item where the strip shows it.</summary>
        public static void Click(ToolStripItem _item, bool _pump = true)
        {
            Click(_item.Owner, new System.Drawing.Point(_item.Bounds.X + _item.Bounds.Width / 2, _item.Bounds.Y + _item.Bounds.Height / 2), _pump);
        }

        public static object Field(object _owner, string _name)
        {
            for (var type = _owner.GetType(); type != null; type = type.BaseType)
            {
                var field = type.GetField(_name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                    return field.GetValue(_owner);
            }
            throw new MissingFieldException(_owner.GetType().Name, _name);
        }

        public static object Call(object _owner, string _name, params object[] _args)
        {
            for (var type = _owner.GetType(); type != null; type = type.BaseType)
            {
                var method = type.GetMethod(_name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (method != null)
                    return method.Invoke(_owner, _args);
            }
            throw new MissingMethodException(_owner.GetType().Name, _name);
        }

        /// <summary>_control's controls and theirs, all the way down.</summary>
        public static IEnumerable<Control> Controls(Control _control)
        {
            return _control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Controls(c)));
        }

        private static IEnumerable<string> Texts(Control _control)
        {
            return new[] { _control.Text }.Concat(_control.Controls.Cast<Control>().SelectMany(Texts));
        }

        /// <summary>
        /// Unloads a till's domain. Mono can't unload it while one of its threads is inside an HTTP
        /// call (the till's timed uploads, 043 TimingTaskProxy), so the unload is waited for a
        /// bounded time and a stuck one does not hold the remaining tests.
        /// </summary>
        public static void Unload(AppDomain _domain)
        {
            var unload = new System.Threading.Thread(() => { try { AppDomain.Unload(_domain); } catch (Exception) { } }) { IsBackground = true };
            unload.Start();
            unload.Join(TimeSpan.FromSeconds(60));
        }

        /// <summary>Runs a scenario in a till of its own (an application domain with the till's settings).</summary>
        /// <param name="_online">signs in online, at a cloud stand-in on a free port</param>
        /// <param name="_atCloud">what the cloud stand-in holds after the run (noted after the scenario's lines)</param>
        public static string[] Start(BranchDatabaseFixture _fixture, string _module, Type _scenarioType, string _scenario, bool _online = false, Func<CloudCYStandIn.CloudServer, string> _atCloud = null)
        {
            string hosts = "";
            CloudCYStandIn.CloudServer cloud = null;
            if (_online)
            {
                var free = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
                free.Start();
                int port = ((System.Net.IPEndPoint)free.LocalEndpoint).Port;
                free.Stop();
                string host = "http://127.0.0.1:" + port + "/";
                hosts = "<add key=\"WebApiHost\" value=\"" + host + "\" /><add key=\"passport\" value=\"" + host + "\" />"
                    + "<add key=\"PlatformWebsiteHostUrl\" value=\"" + host + "\" /><add key=\"OffBillHost\" value=\"" + host.TrimEnd('/') + "\" />";
                cloud = new CloudCYStandIn.CloudServer(port, Path.Combine(Path.GetDirectoryName(typeof(TillModuleSession).Assembly.Location), "cloud.json"));
                cloud.Start();
            }
            string config = Path.Combine(Path.GetTempPath(), _fixture.DatabaseName + ".config");
            File.WriteAllText(config, "<configuration><appSettings>"
                + "<add key=\"PgServerIP\" value=\"127.0.0.1\" /><add key=\"PgDatabase\" value=\"" + _fixture.DatabaseName + "\" />"
                + "<add key=\"PgUser\" value=\"issfoodv6\" /><add key=\"PgPassword\" value=\"&lt;password&gt;;Pooling=false\" />"
                + hosts + "</appSettings></configuration>");
            AppDomain domain = AppDomain.CreateDomain("till", null, new AppDomainSetup() { ApplicationBase = Path.GetDirectoryName(typeof(TillModuleSession).Assembly.Location), ConfigurationFile = config });
            try
            {
                var till = (TillModuleSession)domain.CreateInstanceAndUnwrap(typeof(TillModuleSession).Assembly.FullName, typeof(TillModuleSession).FullName);
                var seen = till.Run(_fixture.ConnectionString, _module, _scenarioType.FullName, _scenario);
                return _atCloud == null ? seen : seen.Concat(new[] { _atCloud(cloud) }).ToArray();
            }
            finally
            {
                Unload(domain);
                File.Delete(config);
                cloud?.Dispose();
            }
        }
    }
}
