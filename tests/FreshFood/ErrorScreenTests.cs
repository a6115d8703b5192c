using System.Reflection;
using EVMETOR.FOOD.Client;
using Xunit;

namespace Enterprise.Tests.FreshFood
{
    /// <summary>
    /// Line B's error screen (057 FrmError, which 057's Program shows for an unhandled exception)
    /// names the cashier logged in to line B (057 GOper).
    /// </summary>
    public class ErrorScreenTests
    {
        [Fact]
        public void ShowsLineBsOperator()
        {
            string old = GOper.OperId;
            try
            {
                GOper.OperId = "0002";
                using (var form = new FrmError("出错", "FrmMain", "Load", "at ...", ""))
                {
                    var label = (System.Windows.Forms.Control)typeof(FrmError)
                        .GetField("lblOperator", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                    Assert.Equal("0002", label.Text);
                }
            }
            finally
            {
                GOper.OperId = old;
            }
        }
    }
}
