/*
 * Packs a user's permissions into one int bit mask. Grant holds the raw number, and each bool
 * property tests one power-of-two bit by checking that Grant & mask equals mask. The properties
 * are read-only views, so permissions change only when a new Grant is assigned. A new instance
 * starts at 1, which grants only ChangePrice. The lower properties compare against literal masks,
 * while the upper ones compare against Math.Pow(2, n) cast to int, which is the same mask.
 */
using System;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Authorize.Grant
{
    /// <remarks> 
    /// 权限信息
    /// </remarks> 
    [Serializable]
    public class GrantData : BaseData
    {
        /// <summary>
        /// The default of 1 sets bit 0 alone. For example, assigning 6 (2 + 4) turns on DiscountOne
        /// and DiscountBill and turns ChangePrice off.
        /// </summary>
        private int m_grant = 1;

        public int Grant
        {
            set { m_grant = value; }
            get { return m_grant; }
        }

        /// <summary>
        /// 改价
        /// </summary>
        public bool ChangePrice
        {
            // Bit 0: any odd Grant grants this, such as 3 or 1025.
            get { return (Grant & 1) == 1; }
        }

        /// <summary>
        /// 单品折扣
        /// </summary>
        public bool DiscountOne
        {
            get { return (Grant & 2) == 2; }
        }

        /// <summary>
        /// 整单折扣
        /// </summary>
        public bool DiscountBill
        {
            get { return (Grant & 4) == 4; }
        }

        /// <summary>
        /// 查询小票
        /// </summary>
        public bool QueryBill
        {
            get { return (Grant & 8) == 8; }
        }

        /// <summary>
        /// 额外退货 
        /// </summary>
        public bool ReturnItem
        {
            get { return (Grant & 16) == 16; }
        }

        /// <summary>
        /// 重新打印
        /// </summary>
        public bool PrintBillAgain
        {
            get { return (Grant & 32) == 32; }
        }

        /// <summary>
        /// 弹出钱箱
        /// </summary>
        public bool OpenCashBox
        {
            get { return (Grant & 64) == 64; }
        }

        /// <summary>
        /// 登记会员
        /// </summary>
        public bool MemberRegister
        {
            get { return (Grant & 128) == 128; }
        }

        /// <summary>
        /// 收银员报表
        /// </summary>
        public bool CashierReport
        {
            // Bit 8 (256): for example, Grant 768 (256 + 512) grants both CashierReport and
            // PosSetting.
            get { return (Grant & 256) == 256; }
        }

        /// <summary>
        /// POS设置 
        /// </summary>
        public bool PosSetting
        {
            get { return (Grant & 512) == 512; }
        }

        /// <summary>
        /// 库存查询 
        /// </summary>
        public bool ItemStockQuery
        {
            get { return (Grant & 1024) == 1024; }
        }

        /// <summary>
        /// 按票退货
        /// </summary>
        public bool ReturnByBill
        {
            get { return (Grant & 2048) == 2048; }
        }

        /// <summary>
        /// 会员储值
        /// </summary>
        public bool MemberSaving
        {
            get { return (Grant & 8192) == 8192; }
        }

        /// <summary>
        /// 明细停售
        /// </summary>
        public bool ItemStopSale
        {
            // Math.Pow returns the double 16384.0, and the int cast gives exactly 16384, so this
            // is the same test as the literal masks above.
            get { return (Grant & 16384) == (int)Math.Pow(2, 14); }
        }

        /// <summary>
        /// 不检查明细库存
        /// </summary>
        public bool SetItemExceptSaleQty
        {
            get { return (Grant & 32768) == (int)Math.Pow(2, 15); }
        }

        /// <summary>
        /// 估清
        /// </summary>
        public bool EstimateClearItem
        {
            get { return (Grant & 65536) == (int)Math.Pow(2, 16); }
        }

        /// <summary>
        /// 登录Web系统
        /// </summary>
        public bool LoginToWeb
        {
            get { return (Grant & 131072) == (int)Math.Pow(2, 17); }
        }

        /// <summary>
        /// 结算 
        /// </summary>
        public bool SettleAccounts
        {
            get { return (Grant & 262144) == (int)Math.Pow(2, 18); }
        }

        /// <summary>
        /// 会员退款
        /// </summary>
        public bool Refund
        {
            get { return (Grant & 524288) == (int)Math.Pow(2, 19); }
        }

        /// <summary>
        /// 删单
        /// </summary>
        public bool DeleteBill
        {
            get { return (Grant & 1048576) == (int)Math.Pow(2, 20); }
        }

        /// <summary>
        /// 清点资金
        /// </summary>
        public bool CheckMoney
        {
            get { return (Grant & 2097152) == (int)Math.Pow(2, 21); }
        }

        /// <summary>
        /// 反结算
        /// </summary>
        public bool AntiSettlement
        {
            get { return (Grant & 4194304) == (int)Math.Pow(2, 22); }
        }

        /// <summary>
        /// 商品赠送
        /// </summary>
        public bool ItemSalePresent
        {
            // Bit 24 (16777216): for example, Grant 16777217 grants this and ChangePrice.
            get { return (Grant & 16777216) == (int)Math.Pow(2, 24); }
        }

        /// <summary>
        /// 抹零
        /// </summary>
        public bool Exemption
        {
            get { return (Grant & 33554432) == (int)Math.Pow(2, 25); }
        }

        /// <summary>
        /// 报表
        /// </summary>
        public bool Report
        {
            get { return (Grant & 67108864) == (int)Math.Pow(2, 26); }
        }

        /// <summary>
        /// 金额整数折让
        /// </summary>
        public bool Odd
        {
            // Bit 27 is the highest bit tested here. A negative Grant such as -1 sets every bit
            // and makes all of these properties true.
            get { return (Grant & 134217728) == (int)Math.Pow(2, 27); }
        }
    }
}
