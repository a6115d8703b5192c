using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client;
using EVMETOR.Renbenor.Client.Modules;
using EVMETOR.Renbenor.DAL;
using Xunit;
using FuncMode = EVMETOR.Renbenor.Client.FormBase.FuncMode;

namespace Enterprise.Tests.Bakery
{
    /// <summary>
    /// Menu entries of the back office opened as their tiles open them: 系统公告 in a tab, and the
    /// till settings (收银设置, 小票设置, 外设设置) of the POS registered for this machine.
    /// </summary>
    public class MenuEntryTests : IClassFixture<NewStoreDatabaseFixture>
    {
        private readonly NewStoreDatabaseFixture fixture;

        public MenuEntryTests(NewStoreDatabaseFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void TheSystemNoticeListOpensInATab()
        {
            new NewStoreTests(fixture).InMainWindow(main => Assert.IsType<FrmSysNotice>(NewStoreTests.Open(main, "B203")));
        }

        [Fact]
        public void TheTillSettingsOpenForThePosOfThisMachineWithCaptionedButtons()
        {
            new NewStoreTests(fixture).InMainWindow(main =>
            {
                // Head office's POS registration of this machine for store 001.
                DBHelper.ExecuteSql("insert into t_sys_pos_status (posid, posdesc, hostip, hostname, status) values ('0101', N'1号收银机', '001', @host, '0')",
                    new System.Data.SqlClient.SqlParameter("@host", SysEnvironment.ComputerName));
                var menu = NewStoreTests.Field<Dictionary<string, FuncMode>>(main, "_dicCurFuncsList");
                foreach (var entry in new[] { Tuple.Create("4102", typeof(FrmMivotorSettingForPOS)), Tuple.Create("4120", typeof(FrmMivotorSettingForPrint)), Tuple.Create("4121", typeof(FrmMivotorSettingForDevice)) })
                {
                    Form opened = null;
                    System.Drawing.Color caption = System.Drawing.Color.Empty;
                    string shown = NewStoreTests.Boxes(() => NewStoreTests.Call(main, "OpenFunction", menu[entry.Item1], ""),
                        f => f.GetType() == entry.Item2 && f.IsHandleCreated, f =>
                        {
                            opened = f;
                            caption = NewStoreTests.Field<Button>(f, "btnSave").ForeColor;
                            f.Close();
                        });
                    Assert.True(opened != null, entry.Item1 + " " + shown);
                    Assert.DoesNotContain("尚未在后台指定", shown);
                    Assert.NotEqual(0, caption.A);
                }
            });
        }

        // An operator who may open and edit an entry (grant0, grant3) gets no delete (grant7) or
        // other right, read in the order open, edit, delete, print, setting, approve, price, excel.
        [Fact]
        public void AnOperatorsRightsOnAnEntryComeFromTheirOwnGrantColumns()
        {
            var menu = new System.Data.DataTable();
            menu.Columns.Add("func_id");
            for (int i = 0; i < 8; i++)
                menu.Columns.Add("grant" + i);
            menu.Rows.Add("4102", "1", "0", "0", "1", "0", "0", "0", "0");
            Assert.Equal("11000000", EVMETOR.Renbenor.BLL.GCommonBll.GetOperatorFunctionGrant(menu, "4102"));
        }
    }
}
