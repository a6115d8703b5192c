using System;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Util;
using Xunit;

namespace Enterprise.Tests.Bakery
{
    public class StartupTests
    {
        [Fact]
        public void DongleCheckAlwaysRefuses()
        {
            Assert.NotEqual(0, LockInfo.CheckLock(true));
            Assert.NotEqual(0, LockInfo.CheckLock(false));
            // FrmSysDogReg counts URF > 0 as registered, FrmDogRegInput counts URF == 0; neither may pass.
            int urf = LockInfo.URF(1, "any-register-no");
            Assert.False(urf > 0 || urf == 0);
            Assert.NotEqual(0, LockInfo.URD("any-delay-code"));
        }

        [Fact]
        public void RegistrySettingsWrittenOnFirstRunAreReadBackAtStart()
        {
            AppInfo.InitDefualtAppInfo();
            string regPath = AppInfo.RegPath;
            bool existed = SIRegEditor.CheckRegistryPath(regPath);
            if (existed)
            {
                return; // a real installation on this machine: leave its settings alone
            }
            string err = string.Empty;
            Assert.False(AppInfo.GetAppInfo(ref err));
            try
            {
                SIRegEditor.SetRegistryKey(regPath, "ServerName", "127.0.0.1");
                SIRegEditor.SetRegistryKey(regPath, "DataBase", "issbakev9");
                SIRegEditor.SetRegistryKey(regPath, "BranchNo", "001002");
                SIRegEditor.SetRegistryKey(regPath, "BranchType", "1");
                Assert.True(AppInfo.GetAppInfo(ref err), err);
                Assert.Equal("127.0.0.1", AppInfo.ServerName);
                Assert.Equal("1433", AppInfo.ServerPort);
                Assert.Equal("001", AppInfo.BranchNo);
                Assert.Equal("issbakev9_branch", AppInfo.AppCode);

                SIRegEditor.SetRegistryKey(regPath, "BranchNo", "0001");
                Assert.False(AppInfo.GetAppInfo(ref err));
            }
            finally
            {
                int pos = regPath.IndexOf('\\');
                Microsoft.Win32.Registry.LocalMachine.DeleteSubKeyTree(regPath.Substring(pos + 1), false);
            }
        }

        [Fact]
        public void SIStringConvertsDatabaseValuesWithFallbacks()
        {
            Assert.Equal("", SIString.TryStr(DBNull.Value));
            Assert.Equal("0", SIString.TryStr(null, "0"));
            Assert.Equal(12.5m, SIString.TryDec(" 12.5 "));
            Assert.Equal(1m, SIString.TryDec("abc", 1));
            Assert.Equal(3, SIString.TryInt(3.0m));
            Assert.Equal(30, SIString.TryInt("", 30));
            Assert.True(SIString.TryBool("1"));
            Assert.Equal('n', SIString.TryChar(DBNull.Value, 'n'));
            Assert.Equal(new DateTime(1900, 1, 1), SIString.TryDateTime("x", new DateTime(1900, 1, 1)));
            Assert.Null(DBNull.Value.TryDateTime());   // callers fall back with ?? when a date is unreadable
            Assert.Equal(7, "7".TryInt());
            Assert.Equal(3, SIString.DivRem(21, 10));
            Assert.Equal(2, SIString.DivRem(20, 10));
        }

        [Fact]
        public void SIStringCutsPrintLinesByBytesWithoutSplittingACharacter()
        {
            Assert.Equal("ab", SIString.GetString("ab中文", 3));
            Assert.Equal("文", SIString.GetStringEx("ab中文", 3));   // the overflow after a cut
            string replaced = SIString.ReplaceEndChar("abcdef", "[G]");
            Assert.Equal("abc[G]", replaced);
        }
    }
}
