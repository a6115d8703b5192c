using System;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Lock;
using Xunit;

namespace Enterprise.Tests.Pos
{
    /// <summary>
    /// 043's SQLiteMainLockProxy, the bill locks that the scan-code orders' pushes (RpcPushWct3Proxy,
    /// RpcPushWct4Proxy) take in the till's local store (AppData\cloudCY.db, 041 SQLiteMainLockDao).
    /// </summary>
    public class OrderLockTests
    {
        public class Till : MarshalByRefObject
        {
            /// <summary>Locks bill _mark for guest U1, then for guest U2; answers both messages.</summary>
            public string[] LockTwice(string _mark)
            {
                Evmetor.Client.WinApps.POS.Common.SQLite.SQLiteHelper.Instance.InitFace(); // as FrmBackground does at start: the local store
                Evmetor.Client.WinApps.POS.Common.SQLite.SQLiteCreateDb.CreateTables();
                SysEnvironment.LoginData.OperatorData.TenantId = 7;
                SysEnvironment.LoginData.OperatorData.BranchId = 3;
                SysEnvironment.LoginData.OperatorData.UserCode = "1001";
                var proxy = new SQLiteMainLockProxy();
                var first = proxy.Locked(MainLockType.SaleOrder, _mark, TableLockType.WctLocked, "扫码点餐", "U1", false);
                var second = proxy.Locked(MainLockType.SaleOrder, _mark, TableLockType.WctLocked, "扫码点餐", "U2", false);
                return new[] { first.ErrMessage ?? "", second.ErrMessage ?? "" };
            }
        }

        /// <summary>A bill locked by one guest's order is refused to another guest.</summary>
        [Fact]
        public void ABillLockedForOneGuestIsRefusedToAnother()
        {
            string mark = "W" + DateTime.Now.Ticks;
            AppDomain domain = AppDomain.CreateDomain("till", null, new AppDomainSetup() { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory });
            try
            {
                var till = (Till)domain.CreateInstanceAndUnwrap(typeof(Till).Assembly.FullName, typeof(Till).FullName);
                Assert.Equal(new[] { "", "[" + mark + "]正在操作[扫码点餐]，请与商家沟通或等等待操作完成！" }, till.LockTwice(mark));
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }
    }
}
