using System.Linq;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.ShortcutKey;
using Xunit;

namespace Enterprise.Tests.Pos
{
    /// <summary>
    /// The till's shortcut lookup (018 FrmBaseChild and the fast-sale screen): a pressed key's text
    /// (036 SysTool.ToTextKey), upper-cased, finds its entry in the shortcut list: Enter (key 13,
    /// which Mono names Return) is the default 结账 (Bill).
    /// </summary>
    public class ShortcutKeyTests
    {
        [Fact]
        public void EnterFindsTheBillShortcut()
        {
            string upperKey = SysTool.ToTextKey(Keys.Enter).ToUpper();
            Assert.Equal("Bill", new ShortcutKeyProxy(false).GetDefaultData().First(k => k.Keys == upperKey).Code);
        }
    }
}
