/*
 * Holds one takeout bill: bill number, cost and deduction amounts, an intended amount, operators,
 * contact and address, operate and delivery times, and payment and upload flags. Two derived
 * totals subtract the deductions from NumCost, and one of them also adds NumIntend. PayFlag and
 * IfWS expose the "Y"/"N" flags as bools, each with its own comparison rule. The constructor sets
 * the starting values: zero amounts, "N" flags, both times at the current local time, placeholder
 * person and address text and an empty memo.
 */
using System;

namespace EVMETOR.Middleware.Models.Pos
{
    [Serializable]
    public class UTempTogoModel
    {
        public UTempTogoModel()
        {
            //Setting Standard Value
            this.ChBillno = "";
            this.NumCost = decimal.Zero;
            this.NumDiscount = decimal.Zero;
            this.NumPresent = decimal.Zero;
            this.NumBlotout = decimal.Zero;
            this.NumIntend = decimal.Zero;
            this.Allowance = decimal.Zero;
            this.ChPayflag = "N";
            // These copy whatever VchOperID and VchTogoOperID hold at this moment. Later changes
            // to those IDs do not update OperName or TogaOperName.
            this.OperName = VchOperID;
            this.TogaOperName = VchTogoOperID;
            this.ChUpflag = "N";
            this.DtOperdate = DateTime.Now;
            this.DtDeliver = DateTime.Now;
            // VchPerson and VchAddress start as fixed placeholder texts meaning "default orderer"
            // and "default address" rather than as empty strings.
            this.VchPerson = "默认订餐人";
            this.VchAddress = "默认地址";
            this.VchMemo = string.Empty;
            this.CheckFlag = false;
            this.WsFlag = "N";
        }

        public virtual string ChBillno { get; set; }
        public virtual decimal NumCost { get; set; }
        public virtual decimal NumDiscount { get; set; }
        public virtual decimal NumPresent { get; set; }
        public virtual decimal Allowance { get; set; }
        public virtual decimal NumBlotout { get; set; }
        public virtual decimal NumIntend { get; set; }
        public virtual string VchTogoOperID { get; set; }
        public virtual string VchAddress { get; set; }
        public virtual string VchPerson { get; set; }
        public virtual string VchTel { get; set; }
        public virtual string VchOperID { get; set; }
        public virtual DateTime? DtOperdate { get; set; }
        public virtual DateTime? DtDeliver { get; set; }
        public virtual string ChPayflag { get; set; }
        public virtual string ChPayno { get; set; }
        public virtual string ChUpflag { get; set; }
        public virtual string VchMemo { get; set; }
        public virtual string ChWxpayno { get; set; }//以太网3-11-支付记录微信支付宝统一订单编号
        public virtual string ChState { get; set; }//以太网3-7-记录此外卖是什么第三方平台订单 基本数据可以去basic_datadict找对应表
        public virtual string ChOrigin { get; set; }    //以太网3-8 判断此订单是团购扫码点餐账单（ＴＧ外卖）还是普通门店扫码（ＭＤ外卖）
        public virtual string DaySeq { get; set; }  //叫号器 叫号

        /// <summary>
        /// All operands are non-nullable decimals, so this decimal? result is never null. Example:
        /// NumCost 80, NumDiscount 5, NumPresent 0, NumBlotout 0.5 and Allowance 2 give 72.5.
        /// </summary>
        public virtual decimal? ReceivableAmt
        {
            get
            { return this.NumCost - this.NumDiscount - this.NumPresent - this.NumBlotout - this.Allowance; }
            set { }
        }
        /// <summary>
        /// Adds NumIntend before subtracting the deductions. With the same figures and NumIntend
        /// 10, it gives 82.5.
        /// </summary>
        public virtual decimal? ReceivableIntendAmt
        {
            get
            { return this.NumCost + this.NumIntend - this.NumDiscount - this.NumPresent - this.NumBlotout - this.Allowance; }
            set { }
        }

        public virtual bool CheckFlag { get; set; }


        /// <summary>
        /// 结账标志
        /// </summary>
        public virtual bool PayFlag
        {
            get
            {
                // Upper-cases ChPayflag and then compares it with "Y", so "y" also counts. The
                // constructor sets "N", so a new bill reads as unpaid.
                return this.ChPayflag.ToUpper().Equals("Y");
            }
            // Assignments to PayFlag are discarded; set ChPayflag instead.
            set { }
        }
        public virtual string WsFlag { get; set; }

        /// <summary>
        /// 微点餐订单 标志
        /// </summary>
        public bool IfWS
        {
            // Unlike PayFlag, this calls "Y".Equals with a case-insensitive comparison, so a null
            // WsFlag gives false.
            get
            { return "Y".Equals(this.WsFlag, StringComparison.CurrentCultureIgnoreCase); }
            set { }
        }

        public virtual string OperName { get; set; }
        public virtual string TogaOperName { get; set; }
    }
}
