/*
 * Wraps an operator's permission mask in Grant and exposes one read-only bool per PosOperatorGrant
 * flag. Each property ANDs Grant with its flag and returns true only when that bit is set. The
 * bits are independent, so any combination is allowed. Grant is a plain int with no validation,
 * and assigning it replaces the whole mask at once.
 */
using System;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BizCom;
using System.Xml.Serialization;

namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Authorize.Grant {
    [Serializable]
    public class GrantData:BaseData {
        /// <summary>
        /// A new instance starts with only ChangePrice (1) set, so every other property reads false
        /// until Grant is assigned.
        /// </summary>
        private int m_grant = (int)PosOperatorGrant.ChangePrice;

        public GrantData():base() {
        }
        /// <summary>
        /// Example: with Grant = 5, ChangePrice (1) and DiscountBill (4) are set. 5 &amp; 2 is 0,
        /// so DiscountOne is false, while 5 &amp; 4 == 4 makes DiscountBill true.
        /// </summary>
        public int Grant {
            get {
                return m_grant;
            }
            set {
                m_grant = value;
            }
        }

        public bool ChangePrice {
            get {
                return (this.Grant & (int)PosOperatorGrant.ChangePrice) == (int)PosOperatorGrant.ChangePrice;
            }
        }

        public bool DiscountOne {
            get {
                return (this.Grant & (int)PosOperatorGrant.DiscountOne) == (int)PosOperatorGrant.DiscountOne;
            }
        }

        public bool DiscountBill {
            get {
                return (this.Grant & (int)PosOperatorGrant.DiscountBill) == (int)PosOperatorGrant.DiscountBill;
            }
        }

        public bool QueryBill {
            get {
                return (this.Grant & (int)PosOperatorGrant.QueryBill) == (int)PosOperatorGrant.QueryBill;
            }
        }

        public bool ReturnItem {
            get {
                return (this.Grant & (int)PosOperatorGrant.ReturnItem) == (int)PosOperatorGrant.ReturnItem;
            }
        }

        public bool PrintBillAgain {
            get {
                return (this.Grant & (int)PosOperatorGrant.PrintBillAgain) == (int)PosOperatorGrant.PrintBillAgain;
            }
        }

        public bool OpenCashBox {
            get {
                return (this.Grant & (int)PosOperatorGrant.OpenCashBox) == (int)PosOperatorGrant.OpenCashBox;
            }
        }

        public bool MemberRegister {
            get {
                return (this.Grant & (int)PosOperatorGrant.MemberRegister) == (int)PosOperatorGrant.MemberRegister;
            }
        }

        public bool CashierReport {
            get {
                return (this.Grant & (int)PosOperatorGrant.CashierReport) == (int)PosOperatorGrant.CashierReport;
            }
        }

        public bool PosSetting {
            get {
                return (this.Grant & (int)PosOperatorGrant.PosSetting) == (int)PosOperatorGrant.PosSetting;
            }
        }

        public bool ItemStockQuery {
            get {
                return (this.Grant & (int)PosOperatorGrant.ItemStockQuery) == (int)PosOperatorGrant.ItemStockQuery;
            }
        }

        public bool ReturnByBill{
            get {
                return (this.Grant & (int)PosOperatorGrant.ReturnByBill) == (int)PosOperatorGrant.ReturnByBill;
            }
        }


        public bool MemberSaving {
            get {
                return (this.Grant & (int)PosOperatorGrant.MemberSaving) == (int)PosOperatorGrant.MemberSaving;
            }
        }

        public bool ItemStopSale
        {
            get
            {
                // From here on the right side is Math.Pow(2, n) cast to int, not the flag itself.
                // 2^14 is 16384, the ItemStopSale value, so the test matches the earlier form only
                // while each exponent equals its flag's bit position.
                return (this.Grant & (int)PosOperatorGrant.ItemStopSale) == (int)Math.Pow(2, 14);
            }
        }

        public bool SetItemExceptSaleQty
        {
            get
            {
                return (this.Grant & (int)PosOperatorGrant.SetItemExceptSaleQty) == (int)Math.Pow(2, 15);
            }
        }

        public bool EstimateClearItem
        {
            get
            {
                return (this.Grant & (int)PosOperatorGrant.EstimateClearItem) == (int)Math.Pow(2, 16);
            }
        }

        public bool LoginToWeb
        {
            get
            {
                return (this.Grant & (int)PosOperatorGrant.LoginToWeb) == (int)Math.Pow(2, 17);
            }
        }

        public bool SettleAccounts
        {
            get
            {
                return (this.Grant & (int)PosOperatorGrant.SettleAccounts) == (int)Math.Pow(2, 18);
            }
        }

        public bool Refund
        {
            get
            {
                return (this.Grant & (int)PosOperatorGrant.Refund) == (int)Math.Pow(2, 19);
            }
        }

        public bool DeleteBill
        {
            get
            {
                return (this.Grant & (int)PosOperatorGrant.DeleteBill) == (int)Math.Pow(2, 20);
            }
        }

        public bool CheckMoney
        {
            get
            {
                return (this.Grant & (int)PosOperatorGrant.CheckMoney) == (int)Math.Pow(2, 21);
            }
        }

        public bool AntiSettlement
        {
            get
            {
                // 2^22 = 4194304 is the highest flag and still fits in an int, so the cast from
                // double is exact.
                return (this.Grant & (int)PosOperatorGrant.AntiSettlement) == (int)Math.Pow(2, 22);
            }
        }
    }
}
