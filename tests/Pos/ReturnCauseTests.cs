using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CSharpCustomPanelControl;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Trade.Detail.ReturnCause;
using Xunit;

namespace Enterprise.Tests.Pos
{
    /// <summary>
    /// 018's return-cause dialog: a click on a preset cause appends its text to the description,
    /// and confirm answers OK.
    /// </summary>
    public class ReturnCauseTests
    {
        private static IEnumerable<Control> All(Control _parent)
        {
            foreach (Control c in _parent.Controls)
            {
                yield return c;
                foreach (Control child in All(c))
                    yield return child;
            }
        }

        [Fact]
        public void PresetCausesFillTheDescription()
        {
            using (var frm = new FrmRetunCauseInfo())
            {
                frm.Show();
                MethodInfo onClick = typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance);
                List<CustomPanel> causes = All(frm).OfType<CustomPanel>().ToList();

                onClick.Invoke(causes.Single(p => p.MyText == "菜品质量"), new object[] { EventArgs.Empty });
                onClick.Invoke(causes.Single(p => p.MyText == "老客户"), new object[] { EventArgs.Empty });
                Assert.Equal("菜品质量老客户", frm.InfoStr);

                frm.btnConfirm.PerformClick();
                Assert.Equal(DialogResult.OK, frm.DialogResult);
            }
        }
    }
}
