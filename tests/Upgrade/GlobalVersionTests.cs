using EVMETOR.UpgradeTool;
using Xunit;

namespace Enterprise.Tests.Upgrade
{
    /// <summary>
    /// The upgrade wizard's version rule: an upgrade is newer only when a numeric part is greater.
    /// </summary>
    public class GlobalVersionTests
    {
        [Theory]
        [InlineData("1.0.9", "1.0.10", true)]
        [InlineData("1.2.0", "1.1.9", false)]
        [InlineData("1.0.0", "1.0.0", false)]
        [InlineData("1.0.0", "1.a.0", false)]
        public void CompareVersion_compares_parts_as_numbers(string oldVersion, string newVersion, bool newer)
        {
            Assert.Equal(newer, Global.CompareVersion(oldVersion, newVersion));
        }
    }
}
