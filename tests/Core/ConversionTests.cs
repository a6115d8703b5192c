using System;
using EVMETOR.Core;
using Xunit;

namespace Enterprise.Tests.Core
{
    public class ConversionTests
    {
        [Fact]
        public void BadNumbersFallBackToTheDefault()
        {
            Assert.Equal(0, "abc".TryInt());
            Assert.Equal(7, DBNull.Value.TryInt(7));
            Assert.Equal(3, "3.7".TryInt());
            Assert.Equal(0M, "12,5x".TryDec());
            Assert.Equal(1.5M, ((object)null).TryDec(1.5M));
            Assert.Equal(12.5M, " ￥12.50 ".TryDec());
        }

        [Fact]
        public void TextAndDatesAreTrimmedOrDefaulted()
        {
            Assert.Equal("A1", "  A1 ".TryStr());
            Assert.Equal("0.00", DBNull.Value.TryStr("0.00"));
            Assert.Null("2019-13-45".TryDateTime());
            Assert.Equal(new DateTime(2019, 6, 18), "2019-06-18".TryDateTime());
        }

        [Fact]
        public void TryConvertThrowsOnlyWhenAsked()
        {
            Assert.Equal(0, "x".TryConvert<int>());
            Assert.Null("x".TryConvert(typeof(int?), false));
            Assert.Throws<InvalidCastException>(() => "x".TryConvert(typeof(int), true));
            Assert.Equal(5, "5".TryConvert(typeof(int), true));
        }

        [Fact]
        public void FlagsReadAsTrueOnlyForYesValues()
        {
            Assert.True("Y".IsTrue());
            Assert.True("1".IsTrue());
            Assert.False("N".IsTrue());
            Assert.False(((object)null).IsTrue());
        }

        [Fact]
        public void TimeWindowAcrossMidnightContainsLateAndEarlyHours()
        {
            var begin = new DateTime(2000, 1, 1, 22, 0, 0);
            var end = new DateTime(2000, 1, 1, 2, 0, 0);
            Assert.True(new DateTime(2020, 5, 5, 23, 30, 0).IsBetweenTime(begin, end));
            Assert.True(new DateTime(2020, 5, 5, 1, 0, 0).IsBetweenTime(begin, end));
            Assert.False(new DateTime(2020, 5, 5, 12, 0, 0).IsBetweenTime(begin, end));
        }

        [Fact]
        public void VersionsOrderByNumberThenDateThenSerial()
        {
            AppVersion a = AppVersion.TryParse("3.5.20190618.2", true);
            AppVersion b = AppVersion.TryParse("3.5.20190618.10", true);
            Assert.True(b > a);
            Assert.Equal("3.5", a.Version);
            Assert.Null(AppVersion.TryParse("3.5", false));
        }
    }
}
