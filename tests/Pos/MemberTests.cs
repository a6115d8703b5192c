using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Enterprise.Tests.Middleware;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Member.Add;
using Xunit;
using MemberMain = Evmetor.Client.WinApps.POS.SmartPos.Modules.Member.FrmMain;

namespace Enterprise.Tests.Pos
{
    /// <summary>
    /// 会员 on a till signed in online at the cloud stand-in (cloud.json's member 8001, balance 50):
    /// the member screen's 新增 and 修改资料, saved through 044's MemberService to the cloud's own
    /// member store and looked up after by its 查询 (RechargeTests recharges from its 充值), and a
    /// fast sale paid by the member (the pay dialog's 储值卡; the bill's SavCommit takes it off the balance).
    /// </summary>
    public class MemberTests : IClassFixture<BranchDatabaseFixture>
    {
        private readonly BranchDatabaseFixture fixture;

        public MemberTests(BranchDatabaseFixture fixture)
        {
            this.fixture = fixture;
        }

        /// <summary>The member screen's 查询 of _text, typed into its search box: the member it shows.</summary>
        private static string Search(MemberMain _member, string _text)
        {
            // the box's ✕ (its right edge) clears what an earlier search left in it
            TillModuleSession.Click(_member.txtSearch, new System.Drawing.Point(_member.txtSearch.Width - _member.txtSearch.ClearButtonClickWidth / 2, _member.txtSearch.Height / 2));
            TillModuleSession.Click(_member.txtSearch);
            TillModuleSession.Type(_text);
            TillModuleSession.Click(_member.Controls.Find("btnSearch", true)[0]);
            var member = _member.Bean.MemberData;
            return member == null ? "no member" : member.MemberCode + " " + member.MemberName + " " + member.Sex + " " + member.Phone + " " + member.Memo + " " + member.RemainAmount.ToString("0.00");
        }

        /// <summary>
        /// Clicks _button of the member screen and, in the FrmAdd it opens, clicks each field, types
        /// its text and clicks 保存 (after _beforeSave, if given); the dialog is closed (and noted) if it is still open 10 seconds
        /// after it showed. The clicks run from the dialog's loop (the click on _button waits in it).
        /// </summary>
        private static void Save(MemberMain _member, string _button, Dictionary<string, string> _fields, List<string> _seen, Action _beforeSave = null)
        {
            bool started = false;
            DateTime until = DateTime.MaxValue;
            TillModuleSession.OnModal = f =>
            {
                var add = f as FrmAdd;
                if (add == null)
                    return false;
                if (until == DateTime.MaxValue)
                    until = DateTime.Now.AddSeconds(10);
                // the dialog's Load adds its panel: the clicks wait for its first field
                if (!started && add.Controls.Find(_fields.Keys.First(), true).Length > 0)
                {
                    started = true;
                    add.BeginInvoke(new Action(() =>
                    {
                        try
                        {
                            foreach (var field in _fields)
                            {
                                TillModuleSession.Click(add.Controls.Find(field.Key, true)[0]);
                                TillModuleSession.Type(field.Value);
                            }
                            _beforeSave?.Invoke();
                            // 保存 closes the dialog: its click is left to the dialog's own loop.
                            TillModuleSession.Click(add.btnConfirm, null, false);
                        }
                        catch (Exception ex)
                        {
                            _seen.Add(ex.Message);
                        }
                    }));
                }
                return DateTime.Now < until;
            };
            TillModuleSession.Click(_member.Controls.Find(_button, true)[0]);
            TillModuleSession.PumpUntil(() => until != DateTime.MaxValue && !Application.OpenForms.OfType<FrmAdd>().Any());
            TillModuleSession.OnModal = null;
        }

        /// <summary>新增: member 8002 typed into the dialog and saved; the look-up of 8002.</summary>
        private static void AddMember(MemberMain _member, List<string> _seen)
        {
            Save(_member, "btnAdd", new Dictionary<string, string> { { "txtMemberCode", "8002" }, { "txtPhone", "13800000002" }, { "txtMemberName", "李雷" } }, _seen);
            _seen.Add(Search(_member, "8002"));
        }

        /// <summary>修改资料 of 8001: 男 clicked and a memo typed in and saved; the member the screen shows after.</summary>
        private static void EditMember(MemberMain _member, List<string> _seen)
        {
            Search(_member, "8001");
            Save(_member, "btnEdit", new Dictionary<string, string> { { "radioman", "" }, { "txtMemo", "vip" } }, _seen);
            _seen.Add(Search(_member, "8001"));
        }

        /// <summary>修改资料 of 8001: 男 clicked and a memo typed in, and the cloud drops the till's sign-in (未登录或登录已失效) before 保存; signed in again, the member looked up.</summary>
        private static void EditMemberSignedOut(MemberMain _member, List<string> _seen)
        {
            Search(_member, "8001");
            string session = CloudUtil.RequestSessionKey();
            try
            {
                Save(_member, "btnEdit", new Dictionary<string, string> { { "radioman", "" }, { "txtMemo", "vip" } }, _seen, () => CloudUtil.SetCheckCode("lapsed"));
            }
            finally
            {
                CloudUtil.SetCheckCode(session);
            }
            _seen.Add(Search(_member, "8001"));
        }

        [Fact]
        public void NewMemberIsMadeOnTheCloud()
        {
            Assert.Equal(new[] { "8002 李雷 男 13800000002  0.00" }, TillModuleSession.Start(fixture, "member", typeof(MemberTests), nameof(AddMember), true));
        }

        [Fact]
        public void EditedMemberIsSavedOnTheCloud()
        {
            Assert.Equal(new[] { "prompt FrmPrompt 操作成功！ 确定 取消", "8001 王芳 男 13800000001 vip 50.00" }, TillModuleSession.Start(fixture, "member", typeof(MemberTests), nameof(EditMember), true));
        }

        [Fact]
        public void EditRefusedByTheCloudIsNotReportedAsSaved()
        {
            // The refusal is shown and the dialog stays open with the edit (closed after by the session, its texts left out).
            Assert.Equal(new[] { "prompt FrmPrompt 编辑异常 未登录或登录已失效 确定 取消", "prompt FrmAdd", "8001 王芳 女 13800000001  50.00" },
                TillModuleSession.Start(fixture, "member", typeof(MemberTests), nameof(EditMemberSignedOut), true).Select(s => s.StartsWith("prompt FrmAdd ") ? "prompt FrmAdd" : s));
        }

        [Fact]
        public void BillPaidByMemberComesOffTheMembersBalance()
        {
            Assert.Equal(new[] { "收银员@T7", "宫保鸡丁,米饭", "cart 2 30.00", "pay 30.00", "member 8001 50 30", "bills 1 30.00", "upload 5", "balance 20.00" },
                new OnlineLoginTests(fixture).RunTill(_till => ((FastSaleTests.Till)_till).Sell(fixture.ConnectionString, true, true, true), typeof(FastSaleTests.Till)).Where(s => !s.StartsWith("prompt ")));
        }
    }
}
