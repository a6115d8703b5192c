using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Enterprise.Tests.Middleware;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.StoredValue;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.DataExchange;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Member.MemberPromotion;
using Evmetor.Client.WinApps.POS.SysBase.SysCtrls.Payment.Recharge;
using Evmetor.Client.WinApps.POS.SysBase.SysCtrls.Payment.Recharge.Child;
using Newtonsoft.Json.Linq;
using Npgsql;
using Xunit;
using MemberMain = Evmetor.Client.WinApps.POS.SmartPos.Modules.Member.FrmMain;

namespace Enterprise.Tests.Pos
{
    /// <summary>
    /// 046's member recharge dialogs: from the member screen of a till signed in online (cloud.json's
    /// member 8001, balance 50), 储值充值 of an amount typed in, paid by a pay mode the cashier
    /// picks, all by clicks; and with a chosen rule (charge 100, gift 20) where no cloud answers the
    /// saving call, so the top-up is kept in the till's PostgreSQL as a committed one waiting for
    /// upload (SavingExceptionFlows, upload failed) with the member's balance raised, and the
    /// dialog shows the refusal.
    /// </summary>
    public class RechargeTests : IClassFixture<BranchDatabaseFixture>
    {
        private readonly BranchDatabaseFixture fixture;

        public RechargeTests(BranchDatabaseFixture fixture)
        {
            this.fixture = fixture;
        }

        public class Till : MarshalByRefObject
        {
            public string[] Recharge(string _connectionString)
            {
                // the forms' preserialized resources name version 4.0.0.0 of the reader's assembly
                var ext = Assembly.Load("System.Resources.Extensions, Version=8.0.0.0, Culture=neutral, PublicKeyToken=cc7b13ffcd2ddd51");
                AppDomain.CurrentDomain.AssemblyResolve += (o, a) => new AssemblyName(a.Name).Name == ext.GetName().Name ? ext : null;
                if (!SysCreateDb.TestNpgsql())
                    return new[] { "no database: " + SysNpgsqlInit.Instance.ConnectionStr };
                SysCreateDb.CreateTables();
                using (var conn = new NpgsqlConnection(_connectionString))
                {
                    conn.Open();
                    new NpgsqlCommand(@"insert into Payments (Id, TenantId, Code, Name, CurrencyId, CurrencyCode, CurrencyName, CurrencyRate, PaymentType, IsEnable, IsRechargeUsed)
                        values (1, 0, 'CAS', 'Cash', 1, 'RMB', 'RMB', 1, 1, true, 'Y');
                        insert into Members (Id, TenantId, Code, Name, CategoryId, Status, SavingRemainAmt) values (21, 7, 'M21', 'Li', 1, 0, 50)", conn).ExecuteNonQuery();
                }
                SysEnvironment.LoginData.OperatorData.TenantId = 7;
                SysEnvironment.LoginData.OperatorData.BranchId = 3;

                var member = new MemberData { MemberId = 21, TenantId = 7, MemberCode = "M21", MemberName = "Li", RemainAmount = 50 };
                var rule = new MemberApplyData<string> { ProName = "100+20", SavingAmount = 100, RewardAmount = 20 };
                using (var frm = new FrmRecharge(rule) { MemberInfo = member })
                {
                    frm.Show();
                    var child = (FrmRechargeDefault)typeof(FrmRecharge).GetField("m_form", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(frm);
                    string amount = child.txtRecharge.Text;
                    TillModuleSession.Click(child.btnConfirm);
                    using (var conn = new NpgsqlConnection(_connectionString))
                    {
                        conn.Open();
                        string flow = (string)new NpgsqlCommand("select RealAmount::numeric || ' ' || SavingAmount::numeric || ' ' || TransType || ' ' || UploadState from SavingExceptionFlows where MemberId = 21", conn).ExecuteScalar();
                        string remain = new NpgsqlCommand("select SavingRemainAmt::numeric from Members where Id = 21", conn).ExecuteScalar().ToString();
                        return new[] { amount, child.lblNote.Text, frm.DialogResult.ToString(), flow, remain };
                    }
                }
            }

            public string[] StoredTickets(string _connectionString)
            {
                var ext = Assembly.Load("System.Resources.Extensions, Version=8.0.0.0, Culture=neutral, PublicKeyToken=cc7b13ffcd2ddd51");
                AppDomain.CurrentDomain.AssemblyResolve += (o, a) => new AssemblyName(a.Name).Name == ext.GetName().Name ? ext : null;
                if (!SysCreateDb.TestNpgsql())
                    return new[] { "no database: " + SysNpgsqlInit.Instance.ConnectionStr };
                SysCreateDb.CreateTables();
                using (var conn = new NpgsqlConnection(_connectionString))
                {
                    conn.Open();
                    new NpgsqlCommand(@"insert into MemberStoredTicketSheets (Id, TenantId, BranchId, Name, MemberCategoryId, Week, Status, Price, GiftMoney, GiftScore)
                        values (5, 8, 3, 'Gold', 0, -1, 0, 200, 30, 10), (6, 8, 3, 'Silver', 2, -1, 0, 50, 5, 0)", conn).ExecuteNonQuery();
                }
                var member = new MemberData { MemberId = 22, TenantId = 8, MemberTypeId = 1, MemberCode = "M22", MemberName = "Wu", RemainAmount = 0 };
                using (var frm = new FrmRecharge() { MemberInfo = member })
                {
                    frm.Show();
                    var child = (FrmRechargeSelectRule)typeof(FrmRecharge).GetField("m_form", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(frm);
                    var items = new string[child.lstRule.Items.Count];
                    child.lstRule.Items.CopyTo(items, 0);
                    return items;
                }
            }

            public string[] SavingGiftTwice(string _connectionString)
            {
                if (!SysCreateDb.TestNpgsql())
                    return new[] { "no database: " + SysNpgsqlInit.Instance.ConnectionStr };
                SysCreateDb.CreateTables();
                using (var conn = new NpgsqlConnection(_connectionString))
                {
                    conn.Open();
                    new NpgsqlCommand(@"insert into SavingGiftSheets (Id, TenantId, Name, MemberCategoryId, Week, Status, GiftType, IsMultiple, SavingAmount, GiftMoney, GiftScore, PlanType, GiftCoupon)
                        values (31, 9, 'Tea', 0, -1, 0, 0, 1, 100, 0, 0, 0, '[{""CouponId"":4,""CouponName"":""Tea"",""CouponNum"":2}]')", conn).ExecuteNonQuery();
                }
                var member = new MemberData { MemberId = 23, TenantId = 9, MemberTypeId = 1, MemberCode = "M23", MemberName = "Ma", RechargeData = new StoredValueData { RealAmount = 300 } };
                var calculator = new SavingGiftCalculator();
                var rewards = new List<string>();
                for (int i = 0; i < 2; i++)
                {
                    var result = calculator.Calculate(member, new MemberParameter());
                    rewards.Add(result.ErrMessage ?? member.RechargeData.RewardCoupon);
                }
                return rewards.ToArray();
            }
        }

        private static string Query(string _sql)
        {
            using (var conn = new NpgsqlConnection(TillModuleSession.ConnectionString))
            {
                conn.Open();
                return Convert.ToString(new NpgsqlCommand(_sql, conn).ExecuteScalar());
            }
        }

        /// <summary>Types _text into the member screen's search box and clicks 查询: the member it shows.</summary>
        private static string Search(MemberMain _member, string _text)
        {
            TillModuleSession.Click(_member.txtSearch);
            TillModuleSession.Type(_text);
            TillModuleSession.Click((Control)TillModuleSession.Field(_member, "btnSearch"));
            return Shown(_member);
        }

        private static string Shown(MemberMain _member)
        {
            var member = _member.Bean.MemberData;
            return member == null ? "no member" : member.MemberCode + " " + member.MemberName + " " + member.Phone + " " + member.RemainAmount.ToString("0.00") + " " + member.MemberTypeData.MemberTypeName;
        }

        private static void ClickItem(ListBox _list, int _index)
        {
            var item = _list.GetItemRectangle(_index);
            TillModuleSession.Click(_list, new System.Drawing.Point(item.X + 20, item.Y + item.Height / 2));
        }

        /// <summary>
        /// 8001's 储值充值: 银行卡, a pay mode for recharges, comes with the store's download of pay
        /// modes; 自定义金额 100 typed in, 银行卡 picked from the pay modes shown, one click on 确认.
        /// </summary>
        private static void RechargeByCard(MemberMain _member, List<string> _seen)
        {
            var saved = DataExchangeProxy.SaveData(JArray.Parse(@"[{""Id"":3,""Code"":""BANK"",""Name"":""银行卡"",""CurrencyId"":1,""CurrencyCode"":""RMB"",""CurrencyName"":""人民币"",""CurrencyRate"":1,""PaymentType"":""1"",""IsEnable"":true,""SortNo"":3,""IsRechargeUsed"":""Y"",""Revision"":1}]"), "payments");
            if (!string.IsNullOrEmpty(saved.ErrMessage))
                _seen.Add(saved.ErrMessage);
            Search(_member, "8001");
            bool clicked = false;
            DateTime until = DateTime.MaxValue;
            TillModuleSession.OnModal = f =>
            {
                var recharge = f as FrmRecharge;
                if (recharge == null)
                    return false;
                // A dialog still open 20 seconds after it showed is closed (and noted).
                if (until == DateTime.MaxValue)
                    until = DateTime.Now.AddSeconds(20);
                var rule = TillModuleSession.Field(recharge, "m_form") as FrmRechargeSelectRule;
                // The dialog shows before its Load has listed the pay modes (FlatMaskBase's Load
                // lets other messages run), so the cashier's clicks wait for the list.
                if (!clicked && rule != null && rule.cboPayMode.Items.Count > 0)
                {
                    clicked = true;
                    recharge.BeginInvoke(new Action(() =>
                    {
                        try
                        {
                            var names = rule.cboPayMode.Items.Cast<PayModeData>().Select(p => p.PayModeName).ToList();
                            _seen.Add("pay modes " + string.Join(",", names));
                            ClickItem(rule.cboPayMode, names.IndexOf("银行卡"));
                            ClickItem(rule.lstRule, rule.lstRule.Items.Count - 1);
                            TillModuleSession.Click((Control)TillModuleSession.Field(rule.panelCustomize, "txtRecharge"));
                            TillModuleSession.Type("100");
                            TillModuleSession.Click(rule.btnConfirm);
                        }
                        catch (Exception ex)
                        {
                            _seen.Add(ex.Message);
                        }
                        // A dialog that the one click on 确认 left open is closed (and noted) a few seconds later.
                        until = DateTime.Now.AddSeconds(5);
                    }));
                }
                return DateTime.Now < until;
            };
            TillModuleSession.Click((Control)TillModuleSession.Field(_member, "btnRecharge"));
            TillModuleSession.PumpUntil(() => clicked && !Application.OpenForms.OfType<FrmRecharge>().Any(f => f.Visible));
            TillModuleSession.OnModal = null;
            _seen.Add(Shown(_member));
            _seen.Add(Query("select string_agg(PaymentName || ' ' || RealAmount::numeric, ',') from SavingFlows"));
        }

        [Fact]
        public void AmountTypedInIsPaidByThePickedPayModeWithOneClick()
        {
            Assert.Equal(new[] { "pay modes 现金,银行卡", "8001 王芳 13800000001 150.00 储值卡", "银行卡 100.00" },
                TillModuleSession.Start(fixture, "member", typeof(RechargeTests), nameof(RechargeByCard), true));
        }

        /// <summary>
        /// The rule dialog lists the stored-value tickets (储值购券) the member's category may buy.
        /// </summary>
        [Fact]
        public void RuleDialogListsTheMembersStoredTickets()
        {
            string config = Path.Combine(Path.GetTempPath(), fixture.DatabaseName + "st.config");
            File.WriteAllText(config, "<configuration><appSettings>"
                + "<add key=\"PgServerIP\" value=\"127.0.0.1\" /><add key=\"PgDatabase\" value=\"" + fixture.DatabaseName + "\" />"
                + "<add key=\"PgUser\" value=\"issfoodv6\" /><add key=\"PgPassword\" value=\"&lt;password&gt;;Pooling=false\" />"
                + "</appSettings></configuration>");
            AppDomain domain = AppDomain.CreateDomain("till", null, new AppDomainSetup() { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
            try
            {
                var till = (Till)domain.CreateInstanceAndUnwrap(typeof(Till).Assembly.FullName, typeof(Till).FullName);
                Assert.Equal(new[] { "Gold  充200 送30 积分10", "自定义金额" }, till.StoredTickets(fixture.ConnectionString));
            }
            finally
            {
                AppDomain.Unload(domain);
                File.Delete(config);
            }
        }

        /// <summary>
        /// A top-up of 300 on a rule that gives 2 coupons per 100, calculated twice by one
        /// calculator (within its 10-second rule cache), gives 6 coupons both times.
        /// </summary>
        [Fact]
        public void RepeatedSavingGiftCalculationKeepsTheCouponCount()
        {
            string config = Path.Combine(Path.GetTempPath(), fixture.DatabaseName + "sg.config");
            File.WriteAllText(config, "<configuration><appSettings>"
                + "<add key=\"PgServerIP\" value=\"127.0.0.1\" /><add key=\"PgDatabase\" value=\"" + fixture.DatabaseName + "\" />"
                + "<add key=\"PgUser\" value=\"issfoodv6\" /><add key=\"PgPassword\" value=\"&lt;password&gt;;Pooling=false\" />"
                + "</appSettings></configuration>");
            AppDomain domain = AppDomain.CreateDomain("till", null, new AppDomainSetup() { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
            try
            {
                var till = (Till)domain.CreateInstanceAndUnwrap(typeof(Till).Assembly.FullName, typeof(Till).FullName);
                string six = "[{\"CouponId\":4,\"CouponName\":\"Tea\",\"CouponNum\":6}]";
                Assert.Equal(new[] { six, six }, till.SavingGiftTwice(fixture.ConnectionString));
            }
            finally
            {
                AppDomain.Unload(domain);
                File.Delete(config);
            }
        }

        [Fact]
        public void RuleRechargeIsPostedAndKeptWithTheNewBalance()
        {
            string config = Path.Combine(Path.GetTempPath(), fixture.DatabaseName + "rc.config");
            File.WriteAllText(config, "<configuration><appSettings>"
                + "<add key=\"PgServerIP\" value=\"127.0.0.1\" /><add key=\"PgDatabase\" value=\"" + fixture.DatabaseName + "\" />"
                + "<add key=\"PgUser\" value=\"issfoodv6\" /><add key=\"PgPassword\" value=\"&lt;password&gt;;Pooling=false\" />"
                + "<add key=\"WebApiHost\" value=\"http://127.0.0.1:9/\" />"
                + "</appSettings></configuration>");
            AppDomain domain = AppDomain.CreateDomain("till", null, new AppDomainSetup() { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
            try
            {
                var till = (Till)domain.CreateInstanceAndUnwrap(typeof(Till).Assembly.FullName, typeof(Till).FullName);
                string[] result = till.Recharge(fixture.ConnectionString);
                Assert.Equal("100", result[0]);
                Assert.StartsWith("提示：", result[1]);
                Assert.NotEqual("OK", result[2]);
                Assert.Equal("100.00 120.00 1 " + (int)UploadState.Fail, result[3]);
                Assert.Equal("170.00", result[4]);
            }
            finally
            {
                AppDomain.Unload(domain);
                File.Delete(config);
            }
        }
    }
}
