using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Enterprise.Tests.Middleware;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPos;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Login;
using Microsoft.WinControls.Common;
using Xunit;

namespace Enterprise.Tests.Pos
{
    /// <summary>
    /// A fresh, empty till database: the master till stand-in (stubs/MasterTill, in a process and
    /// folder of its own) prepares it and serves its local service; 018 started as a secondary till
    /// (副收银, 主收银IP 127.0.0.1) signs in online at the cloud stand-in and its poll of the master
    /// is answered, with no 链接不上主收银 prompt.
    /// </summary>
    public class SecondaryTillTests : IClassFixture<BranchDatabaseFixture>
    {
        private readonly BranchDatabaseFixture fixture;

        public SecondaryTillTests(BranchDatabaseFixture fixture)
        {
            this.fixture = fixture;
        }

        public class Till : MarshalByRefObject
        {
            /// <summary>018's start (FrmBackground) as a user goes through it; what it showed.</summary>
            public string[] Start()
            {
                var ext = Assembly.Load("System.Resources.Extensions, Version=8.0.0.0, Culture=neutral, PublicKeyToken=cc7b13ffcd2ddd51");
                AppDomain.CurrentDomain.AssemblyResolve += (o, a) => new AssemblyName(a.Name).Name == ext.GetName().Name ? ext : null;
                var seen = new List<string>();
                bool roleSet = false, signedIn = false;
                DateTime polledBy = DateTime.MaxValue, giveUp = DateTime.Now.AddSeconds(90);
                var timer = new Timer { Interval = 200 };
                timer.Tick += (s, e) =>
                {
                    if (DateTime.Now > giveUp)
                    {
                        // A start that hangs: its windows are closed, the latest first.
                        seen.Add("closed " + string.Join(",", Application.OpenForms.Cast<Form>().Reverse().Select(f => f.GetType().Name)));
                        foreach (Form form in Application.OpenForms.Cast<Form>().Reverse().ToList())
                            form.Close();
                        return;
                    }
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
                    {
                        if (form is FrmDataSynchronization && !roleSet)
                        {
                            // The till-role dialog: 副收银 (its default) at the master's address, 进入系统.
                            roleSet = true;
                            ((Microsoft.WinControls.Default.TextBoxUC)Field(form, "txtRemoteServerIp")).Text = "127.0.0.1";
                            form.BeginInvoke((Action)(() => ((Button)Field(form, "btnEnabled")).PerformClick()));
                        }
                        else if (form is FrmLogin && !signedIn)
                        {
                            signedIn = true;
                            OfflineLoginTests.Till.Set(form, "txtTenantCode", "T7");
                            OfflineLoginTests.Till.Set(form, "txtAccount", "1001");
                            OfflineLoginTests.Till.Set(form, "txtPassword", "1234");
                            form.BeginInvoke((Action)(() => ((Button)Field(form, "btnLogin")).PerformClick()));
                        }
                        else if (form is FrmIndex)
                        {
                            if (polledBy == DateTime.MaxValue)
                            {
                                // Background uploads ask for the cloud sign-in: the cashier's OK.
                                Evmetor.Client.WinApps.POS.SmartPosPro.LoginTool.LogError = _msg => true;
                                seen.Add(SysEnvironment.LoginData.OperatorData.UserName + "@" + SysEnvironment.TenantData.TenantCode);
                                polledBy = DateTime.Now.AddSeconds(15);
                            }
                            // The first poll of the master that is answered notes its address.
                            if (GLog.Instance.WebServiceLog || DateTime.Now > polledBy)
                            {
                                seen.Add("polled " + GLog.Instance.RemoteServerIp + ":" + GLog.Instance.LocalServerPort);
                                timer.Stop();
                                form.Close();
                            }
                        }
                        else if (form.Modal && !(form is FrmBackground) && !(form is FrmDataSynchronization) && !(form is FrmLogin))
                        {
                            string text = string.Join(" ", Texts(form).Where(t => t.Length > 0));
                            seen.Add("prompt " + text);
                            // Its 重试 polls again at once, and again on each failure: with the poll's
                            // timer gone, the next failure ends the polling.
                            if (text.Contains("链接不上主收银"))
                                foreach (var index in Application.OpenForms.OfType<FrmIndex>())
                                    typeof(FrmIndex).GetField("m_timerMobileOrderMessage", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(index, null);
                            form.Close();
                        }
                    }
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
                    timer.Start();
                    using (var background = new FrmBackground())
                        background.ShowDialog();
                    return seen.ToArray();
                }
                finally
                {
                    timer.Stop();
                    if (placed)
                        Directory.Delete(Path.Combine(AppTool.GetRunPath(), "resources"), true);
                }
            }

            private static object Field(Form _form, string _name)
            {
                return _form.GetType().GetField(_name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_form);
            }

            private static IEnumerable<string> Texts(Control _control)
            {
                return new[] { _control.Text }.Concat(_control.Controls.Cast<Control>().SelectMany(Texts));
            }
        }

        [Fact]
        public void MasterTillPreparesAFreshDatabaseAndAnswersTheSecondaryTillsPoll()
        {
            // The stand-in's exe in a folder of its own (its local store beside it), its assemblies
            // from the tests' folder, its settings at the fresh database.
            string bin = Path.GetDirectoryName(typeof(SecondaryTillTests).Assembly.Location);
            string folder = Path.Combine(Path.GetTempPath(), fixture.DatabaseName + "_master");
            Directory.CreateDirectory(folder);
            File.Copy(Path.Combine(bin, "MasterTill.exe"), Path.Combine(folder, "MasterTill.exe"));
            File.WriteAllText(Path.Combine(folder, "MasterTill.exe.config"), "<configuration><appSettings>"
                + "<add key=\"PgServerIP\" value=\"127.0.0.1\" /><add key=\"PgDatabase\" value=\"" + fixture.DatabaseName + "\" />"
                + "<add key=\"PgUser\" value=\"issfoodv6\" /><add key=\"PgPassword\" value=\"&lt;password&gt;;Pooling=false\" />"
                + "</appSettings></configuration>");
            var info = new ProcessStartInfo("mono", "MasterTill.exe") { WorkingDirectory = folder, UseShellExecute = false, RedirectStandardOutput = true };
            info.EnvironmentVariables["MONO_PATH"] = bin;
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            var master = Process.Start(info);
            try
            {
                string started = master.StandardOutput.ReadLine() ?? "";
                Assert.StartsWith("master till on database 127.0.0.1, local service http://127.0.0.1:", started);
                string port = started.Split(':').Last().Split('/')[0];
                Assert.Equal(new[] { "收银员@T7", "polled 127.0.0.1:" + port }, new OnlineLoginTests(fixture).RunTill(_till => ((Till)_till).Start(), typeof(Till)));
            }
            finally
            {
                master.Kill();
                master.WaitForExit();
                master.Dispose();
                Directory.Delete(folder, true);
            }
        }
    }
}
