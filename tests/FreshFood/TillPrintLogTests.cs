using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using EVMETOR.FOOD.Client.Pos;
using Xunit;

namespace Enterprise.Tests.FreshFood
{
    /// <summary>
    /// The till's receipt-log query (057 Pos.FrmPosPrintQuery, opened from the till's settings
    /// screen) shows the day's receipt log that lies beside line B's own till log (057
    /// Pos.GSys.LogFile, which line B's start sets).
    /// </summary>
    public class TillPrintLogTests
    {
        private static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        [Fact]
        public void ShowsTheDaysReceiptLogBesideTheTillLog()
        {
            string dir = Path.Combine(Path.GetTempPath(), "till57-printlog-" + Guid.NewGuid().ToString("N"));
            string receipts = dir + "\\小票20240305.txt";
            Directory.CreateDirectory(dir);
            string old = GSys.LogFile;
            try
            {
                GSys.LogFile = dir + "\\Pos20240305.txt";
                File.WriteAllText(receipts, "小票 0001", Encoding.UTF8);
                using (var form = new FrmPosPrintQuery())
                {
                    Field<MaskedTextBox>(form, "tBxDate").Text = "2024-03-05";
                    form.GetType().GetMethod("btnQuery_Click", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(form, new object[] { null, EventArgs.Empty });
                    Assert.Equal("小票 0001", Field<TextBox>(form, "tBxResult").Text);
                }
            }
            finally
            {
                GSys.LogFile = old;
                File.Delete(receipts);
                Directory.Delete(dir, true);
            }
        }
    }
}
