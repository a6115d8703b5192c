using EVMETOR.FOOD.Client;
using EVMETOR.FOOD.Common;
using Enterprise.Tests.SqlServer;
using EVMETOR.Renbenor.DAL;
using Xunit;

namespace Enterprise.Tests.FreshFood
{
    /// <summary>Line B's receipt printer set-up (GPrinter.Init) from the till's parameters, against the SQL Server stand-in.</summary>
    public class TillPrinterTests : IClassFixture<SqlServerFixture>
    {
        private readonly SqlServerFixture fixture;

        public TillPrinterTests(SqlServerFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void PrinterIsReadForThisTillOnlyWhenRegisteredAndItsCommandsExist()
        {
            Assert.True(fixture.Connected);
            DBHelper.ExecuteSql("create table t_sys_pos_status (posid varchar(8), hostname varchar(40))");
            DBHelper.ExecuteSql("create table t_sys_system (sys_var_id varchar(60), sys_var_value nvarchar(200), vch_file nvarchar(400), branch_no varchar(10))");
            DBHelper.ExecuteSql(@"create table t_sys_pos_printer (flowid int identity, branch_no varchar(10), dev_name nvarchar(40), dev_std int, port_type varchar(10),
                baudrate decimal(10,0), parity char(1), databit int, stopbit int, flag_dtr int, flag_rts int, printer_hz varchar(2), printer_type int,
                printer_delay int, printer_init varchar(100), printer_big varchar(100), printer_cut varchar(100))");

            Assert.False(GPrinter.Init(false));   // this machine is no registered till
            DBHelper.ExecuteSql("insert into t_sys_pos_status values ('0101', @host)", new System.Data.SqlClient.SqlParameter("@host", SysEnvironment.ComputerName));
            DBHelper.ExecuteSql("insert into t_sys_system (sys_var_id, sys_var_value, branch_no) values ('device_PrinterName', N'EPSON TM', '0101'), ('device_PrinterPort', 'COM1', '0101')");
            Assert.False(GPrinter.Init(false));   // no command record for that printer
            DBHelper.ExecuteSql("insert into t_sys_pos_printer (dev_name, port_type, baudrate, parity, printer_cut) values (N'EPSON TM', 'COM', 9600, 'N', '1D5601')");
            Assert.True(GPrinter.Init(false));
            Assert.Equal("EPSON TM", GPrinter.PrinterName);

            DBHelper.ExecuteSql("insert into t_sys_system (sys_var_id, sys_var_value, branch_no) values ('device_select_win_print', '1', '0101'), ('device_win_printer', N'Office', '0101')");
            Assert.True(GPrinter.Init(false));
            Assert.Equal("Office", GPrinter.PrinterName);   // a Windows printer needs its name only
        }
    }
}
