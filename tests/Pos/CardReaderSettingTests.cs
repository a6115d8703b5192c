using Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.CardReader;
using Xunit;

namespace Enterprise.Tests.Pos
{
    /// <summary>
    /// 018's card reader settings page: the card source picked in its list is stored as the number
    /// that 043's CardReaderProxy reads back ("美食通+" is the SXMST reader, "NONE" none).
    /// </summary>
    public class CardReaderSettingTests
    {
        [Fact]
        public void CardSourceNamesMatchTheReadersNumbers()
        {
            using (var frm = new FrmSet_CardReader())
            {
                Assert.Equal(new[] { "NONE", "美食通+" }, frm.GetCardSources().ToArray());
                Assert.Equal(CardSource.SXMST, frm.GetCardSourceValue("美食通+"));
                Assert.Equal("1", ((int)frm.GetCardSourceValue("美食通+")).ToString());
                Assert.Equal(CardSource.None, frm.GetCardSourceValue("NONE"));
                Assert.Equal("美食通+", frm.GetCardSourceName(CardSource.SXMST));
            }
        }
    }
}
