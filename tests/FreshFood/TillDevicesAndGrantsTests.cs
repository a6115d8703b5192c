using EVMETOR.FOOD.Client.Pos;
using EVMETOR.FOOD.Device.Balance;
using EVMETOR.Renbenor.Model.Pos.Enums;
using Xunit;

namespace Enterprise.Tests.FreshFood
{
    public class TillDevicesAndGrantsTests
    {
        [Fact]
        public void GrantCheckReadsTheOperatorsFlagAtTheGrantsPosition()
        {
            // Positions as GFunc.GetPosGrantName lists them: 系统设置 is the 13th flag, 网络切换 the 21st.
            char[] flags = new string('0', 30).ToCharArray();
            flags[12] = '1';
            flags[20] = '1';
            var oper = new EVMETOR.FOOD.Base.t_sys_operator { oper_id = "0001", cash_grant = new string(flags) };
            Assert.True(GFunc.PosCheckGrant(ref oper, PosGrant.SET));
            Assert.True(GFunc.PosCheckGrant(ref oper, PosGrant.NETWIRECUT));
            Assert.Equal("系统设置", GFunc.GetPosGrantName(PosGrant.SET));
            Assert.Equal("网络切换", GFunc.GetPosGrantName(PosGrant.NETWIRECUT));
            Assert.Equal("退货", GFunc.GetPosGrantName(PosGrant.Return));
        }

        [Fact]
        public void ScaleChosenByNameOnTheSettingsScreenIsTheDriverTheTillOpens()
        {
            // The settings screen lists GetListName and stores the chosen name as scale_name;
            // GInit turns it back into the type with GetEnums, the till opens GetBll(type).
            foreach (string name in BalanceFatory.GetListName())
            {
                Assert.Equal(name, BalanceFatory.GetBll(BalanceFatory.GetEnums(name)).GetName());
            }
            Assert.Equal(BalanceType.None, BalanceFatory.GetEnums("NONE"));
            Assert.Equal(BalanceType.None, BalanceFatory.GetEnums("no such scale"));
            Assert.Null(BalanceFatory.GetBll(BalanceType.BizerScaleXC));
        }
    }
}
