using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EVMETOR.FOOD.Client;
using EVMETOR.FOOD.Client.Modules;
using EVMETOR.Renbenor.DAL;
using Enterprise.Tests.SqlServer;
using Xunit;

namespace Enterprise.Tests.FreshFood
{
    /// <summary>
    /// 057's back-office module popups against the SQL Server stand-in: the receipt printer set-up
    /// (Modules.FrmDevicePrinter, opened from the device settings) saves a branch's own printer
    /// and opens it again for editing; the whole-sheet discount (Modules.FrmDctBySheet) takes a
    /// rate or an amount.
    /// </summary>
    public class ModulePopupTests : IClassFixture<SqlServerFixture>
    {
        private readonly SqlServerFixture fixture;

        public ModulePopupTests(SqlServerFixture fixture)
        {
            this.fixture = fixture;
        }

        private static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        private static string MessageText(Form form)
        {
            FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            return text != null ? (string)text.GetValue(form) : null;
        }

        /// <summary>Presses OK and returns the text of the message box it shows (which is closed).</summary>
        private static string PressOk(Form form, string handler = "btnOK_Click")
        {
            string shown = null;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && MessageText(f) != null);
                if (box != null)
                {
                    timer.Stop();
                    shown = MessageText(box);
                    box.Close();
                }
            };
            timer.Start();
            try
            {
                form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
            }
            finally
            {
                timer.Dispose();
            }
            return shown;
        }

        [Fact]
        public void ReceiptPrinterIsSavedForTheBranchOnceAndOpensAgainWithItsSettings()
        {
            Assert.True(fixture.Connected);
            DBHelper.ExecuteSql(@"create table t_sys_pos_printer (flowid int identity, branch_no varchar(10), dev_name nvarchar(40), dev_std int, port_type varchar(10),
                baudrate decimal(10,0), parity char(1), databit int, stopbit int, flag_dtr int, flag_rts int, printer_hz varchar(2), printer_type int,
                printer_delay int, printer_init varchar(100), printer_big varchar(100), printer_cut varchar(100))");
            GVar.StockNo = "0101";

            using (var form = new FrmDevicePrinter(""))
            {
                form.Show();   // the branch's own printer is the one saved while Delete is shown
                Field<TextBox>(form, "tbxName").Text = "XP-58";
                Field<TextBox>(form, "tbxBaudrate").Text = "19200";
                Field<ComboBox>(form, "combParity").SelectedIndex = 2;   // "e"
                Assert.Contains("成功", PressOk(form));
            }
            DataTable dt = DBHelper.GetData("select branch_no, dev_std, port_type, baudrate, parity, databit from t_sys_pos_printer where dev_name = 'XP-58'");
            Assert.Equal(1, dt.Rows.Count);
            Assert.Equal("0101", dt.Rows[0]["branch_no"].ToString());
            Assert.Equal(1, Convert.ToInt32(dt.Rows[0]["dev_std"]));
            Assert.Equal("COM", dt.Rows[0]["port_type"].ToString());
            Assert.Equal(19200m, Convert.ToDecimal(dt.Rows[0]["baudrate"]));
            Assert.Equal("e", dt.Rows[0]["parity"].ToString());

            using (var form = new FrmDevicePrinter(""))
            {
                form.Show();
                Field<TextBox>(form, "tbxName").Text = "XP-58";
                Field<TextBox>(form, "tbxBaudrate").Text = "9600";
                Assert.Contains("已存在", PressOk(form));   // a second printer of that name is refused
            }
            using (var form = new FrmDevicePrinter("XP-58"))
            {
                Assert.True(Field<TextBox>(form, "tbxName").ReadOnly);
                Assert.Equal("19200", Field<TextBox>(form, "tbxBaudrate").Text);
                Assert.Equal("e", Field<ComboBox>(form, "combParity").Text);
            }
            Assert.Equal(1, Convert.ToInt32(DBHelper.GetSingle("select count(*) from t_sys_pos_printer")));
        }

        [Fact]
        public void ParallelPrinterIsSavedWithoutABaudRate()
        {
            Assert.True(fixture.Connected);
            DBHelper.ExecuteSql(@"if not exists(select 1 from sysobjects where id = OBJECT_ID('t_sys_pos_printer')) create table t_sys_pos_printer (flowid int identity, branch_no varchar(10), dev_name nvarchar(40), dev_std int, port_type varchar(10),
                baudrate decimal(10,0), parity char(1), databit int, stopbit int, flag_dtr int, flag_rts int, printer_hz varchar(2), printer_type int,
                printer_delay int, printer_init varchar(100), printer_big varchar(100), printer_cut varchar(100))");
            GVar.StockNo = "0101";
            using (var form = new FrmDevicePrinter(""))
            {
                form.Show();
                Field<TextBox>(form, "tbxName").Text = "LPT-80";
                Field<ComboBox>(form, "combPorttype").SelectedIndex = 1;   // 并口(LPT) needs no baud rate
                Field<TextBox>(form, "tbxBaudrate").Text = "";
                Assert.Contains("成功", PressOk(form));
            }
            object portType = DBHelper.GetSingle("select port_type from t_sys_pos_printer where dev_name = 'LPT-80'");
            DBHelper.ExecuteSql("drop table t_sys_pos_printer");   // the other printer case creates it afresh
            Assert.Equal("LPT", Convert.ToString(portType));
        }

        [Fact]
        public void WholeSheetDiscountTakesARateUpToOneOrAPositiveAmount()
        {
            using (var form = new FrmDctBySheet(1234.5m))
            {
                Assert.Equal("1234.50", Field<Control>(form, "lbSheetAmt").Text);
                var input = Field<Control>(form, "lbInputAmt");
                input.Text = "1.2";
                Assert.Contains("小于或等于1", PressOk(form, "buttonEx1_Click"));
                Assert.Equal(0m, form.RetAmt);
                input.Text = "0.85";
                Assert.Null(PressOk(form, "buttonEx1_Click"));
                Assert.Equal(0.85m, form.RetAmt);
                Assert.True(form.DctTyep);   // a rate
            }
        }
    }
}
