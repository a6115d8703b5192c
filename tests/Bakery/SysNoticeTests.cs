using System;
using System.Linq;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.Modules;
using EVMETOR.Renbenor.DAL;
using Enterprise.Tests.Pos;
using Xunit;

namespace Enterprise.Tests.Bakery
{
    /// <summary>
    /// B203 系统公告 on the shipped database: each notice saved through 新建 gets its own number
    /// (flow_id), so 删除 of one removes that one only.
    /// </summary>
    public class SysNoticeTests : IClassFixture<NewStoreDatabaseFixture>
    {
        private readonly NewStoreTests store;

        public SysNoticeTests(NewStoreDatabaseFixture fixture)
        {
            store = new NewStoreTests(fixture);
        }

        [Fact]
        public void TwoNoticesSaveWithTheirOwnNumbersAndOneIsDeleted()
        {
            store.InMainWindow(main =>
            {
                NewStoreTests.HeadOfficeItems();
                var notices = NewStoreTests.Open(main, "B203");
                var tools = NewStoreTests.Field<ToolStrip>(notices, "tlMain");
                var grid = NewStoreTests.Field<DataGridView>(notices, "dgvDetails");
                string shown = string.Empty;
                foreach (string subject in new[] { "N1", "N2" })
                    shown += NewStoreTests.Boxes(() => TillModuleSession.Click(tools.Items["tliNew"]), f => f is FrmSysNoticeInput && f.Visible, f =>
                    {
                        // 收件人: the store 001 in the list of stores its button opens (a list without it: its
                        // first row, which the saved recipient then shows); then the title and the text typed.
                        shown += NewStoreTests.Boxes(() => TillModuleSession.Click((Control)TillModuleSession.Field(NewStoreTests.Field<Control>(f, "txtMsgBranch"), "btnShow")),
                            g => g is EVMETOR.Renbenor.Client.FormCommon.FrmSearchCode && g.Visible, g =>
                            {
                                var found = (DataGridView)TillModuleSession.Field(g, "dgv");
                                TillModuleSession.PumpUntil(() => found.Rows.Count > 0);
                                TillModuleSession.ClickCell(found, (found.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => r.Cells.Cast<DataGridViewCell>().Any(c => ("" + c.Value).Trim() == "001")) ?? found.Rows[0]).Cells.Cast<DataGridViewCell>().First(c => c.Visible));
                                TillModuleSession.Click((Control)TillModuleSession.Field(g, "btnOk"), null, false);
                            });
                        TillModuleSession.Click(((EVMETOR.Renbenor.Client.UControls.UCTextView)NewStoreTests.Field<Control>(f, "txtMsgSubject")).TextObj);
                        TillModuleSession.Type(subject);
                        TillModuleSession.Click(NewStoreTests.Field<Control>(f, "txtMsgDetail"));
                        TillModuleSession.Type("text " + subject);
                        shown += NewStoreTests.Boxes(() => TillModuleSession.Click(NewStoreTests.Field<Control>(f, "btnSave")));
                    });
                Func<string> listed = () => string.Join(",", grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["msg_subject"].Value + ""));
                Assert.True(listed() == "N2,N1", listed() + shown);
                Assert.Equal(2, Convert.ToInt32(DBHelper.GetSingle("select count(distinct flow_id) from t_sys_mailmsg_info where flow_id > 0")));

                // The newest (N2, first row) selected and deleted.
                TillModuleSession.ClickCell(grid, grid.Rows[0].Cells["msg_subject"]);
                shown += NewStoreTests.Boxes(() => TillModuleSession.Click(tools.Items["tliDelete"]));
                Assert.True(listed() == "N1", listed() + shown);
                Assert.Equal("N1|001", DBHelper.GetSingle("select msg_subject + '|' + msg_branch from t_sys_mailmsg_info").ToString());
            });
        }
    }
}
