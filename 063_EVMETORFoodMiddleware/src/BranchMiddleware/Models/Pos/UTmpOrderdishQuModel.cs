/*
 * Represents one ordered dish line of a bill. It holds bill and table identity, dish, spec,
 * quantity, price and discount fields, many string flags, and payment, member and delivery data.
 * It also links to a DishModel, a list of OrderDishModel rows and a TakeAwayInvoiceModel. Several
 * "Y"/"N" flags are exposed again as bools through read-only wrappers. Origin takes the two-letter
 * prefix of Billno, and OriginComputerName turns that prefix into a labelled form of
 * Computer.Instance.ComputerName. The constructor sets the starting values, so a new line has zero
 * amounts, a discount of 100 and "N" flags.
 */
using System;
using System.Collections.Generic;
using EVMETOR.Food.Branch.Core.Utils;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.BaseData;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Pos
{
    [Serializable]
    public class UTmpOrderdishQuModel
    {


        /// <summary>
        /// Sets most flags to "N", "0" or "1" and the nullable amounts to zero, so those amounts
        /// start at 0 rather than null. Suitflag and Payflag are not set, so they start null and
        /// IsSuitflag and IfPay read false.
        /// </summary>
        public UTmpOrderdishQuModel()
        {
            //Setting Standard Value
            this.NumAmount = decimal.Zero;
            this.CheckFlag = false;
            this.DishName = string.Empty;
            this.OrderDishList = new List<OrderDishModel>();
            this.Amount = decimal.Zero;
            this.Num = decimal.Zero;
            // Discount is an int?, unlike the decimal amounts, and starts at 100.
            this.Discount = 100;
            this.Back = decimal.Zero;
            this.Price = decimal.Zero;
            this.Dishflag = "N";
            this.Orderstate = "1";
            this.Specialflag = "N";
            this.Specialflagm = "N";
            this.Mcountflag = "N";
            this.Mcount = decimal.Zero;
            this.Allowanceflag = "N";
            this.Changamt = decimal.Zero;
            this.Discount = 100;
            this.Alreadypay = "N";
            this.Saveflag = "1";
            this.Consult = "0";
            this.Priceadd = decimal.Zero;
            this.Presentflag = "N";
            this.AgreeReturnStatus = "0";
            this.Is_makeInvoice = "N";
            // ApplyType starts as an empty string, while IsTakeOut is not set here and starts
            // null.
            this.ApplyType = "";
        }

        public string Is_makeInvoice { get; set; }

        public bool CheckFlag { get; set; }
        public virtual int Flowid { get; set; }
        public virtual string Billno { get; set; }
        public virtual string Tableno { get; set; }
        public virtual string TableName { get; set; }
        public virtual int Id { get; set; }
        public virtual string Dishno { get; set; }
        public virtual string Spec { get; set; }
        public virtual decimal? Num { get; set; }
        /// <summary>
        /// Back, Num, Price and Priceadd are nullable, but the constructor gives each of them zero.
        /// </summary>
        public virtual decimal? Back { get; set; }
        public virtual decimal? Price { get; set; }
        public virtual decimal? Priceorg { get; set; }
        public virtual decimal? Priceadd { get; set; }
        public virtual int? Discount { get; set; }
        public virtual string Memberno { get; set; }
        public virtual string Consult { get; set; }
        public virtual string Suitflag { get; set; }

        /// <summary>
        /// Compares with "Y" ignoring case under the current culture. Null, "N" or any other text
        /// gives false.
        /// </summary>
        public bool IsSuitflag
        {
            get
            { return "Y".Equals(this.Suitflag, StringComparison.CurrentCultureIgnoreCase); }
            // The empty setter discards assignments; set Suitflag to change the result.
            set { }
        }

        public virtual string Suitno { get; set; }
        public virtual string Specialflag { get; set; }

        /// <summary>
        /// Follows the same rule as IsSuitflag but reads Specialflag, which the constructor sets to
        /// "N".
        /// </summary>
        public bool IsSpecialflag
        {
            get
            { return "Y".Equals(this.Specialflag, StringComparison.CurrentCultureIgnoreCase); }
            set { }
        }

        public virtual string Faviurable { get; set; }
        public virtual string Presentflag { get; set; }
        public virtual string Hungflag { get; set; }
        public virtual string Operid { get; set; }
        public virtual DateTime? Operdate { get; set; }
        public virtual string Computer { get; set; }
        public virtual string Payno { get; set; }
        public virtual string No { get; set; }
        public virtual string Orspe { get; set; }
        public virtual string Ordishno { get; set; }
        public virtual string Saveflag { get; set; }
        public virtual string Alreadypay { get; set; }
        public virtual int? ParentFlowid { get; set; }
        public virtual string Upflag { get; set; }
        public virtual int? Suititem { get; set; }
        public virtual decimal? Priceaddsuit { get; set; }
        public virtual string Dishflag { get; set; }
        public virtual string Tableprint { get; set; }
        public virtual string Hand { get; set; }
        public virtual string Orderstate { get; set; }
        public virtual DateTime? Orderdate { get; set; }
        public virtual string Chktext { get; set; }
        public virtual decimal? Amount { get; set; }
        public virtual string Specialflagm { get; set; }
        public virtual int? Oldid { get; set; }
        public virtual decimal? Changamt { get; set; }
        public virtual string Mcountflag { get; set; }
        public virtual decimal? Mcount { get; set; }
        public virtual string Allowanceflag { get; set; }

        /// <summary>
        /// Follows the same rule as IsSuitflag but reads Allowanceflag, which starts as "N", so a
        /// new line reads false.
        /// </summary>
        public bool IsAllowanceflag
        {
            get
            { return "Y".Equals(Allowanceflag, StringComparison.CurrentCultureIgnoreCase); }
            set { }
        }

        public virtual string Allowanceno { get; set; }
        public virtual decimal? Allowance { get; set; }
        public virtual string Bookno { get; set; }
        public virtual string Orderid { get; set; }

        /// <summary>
        /// 状态
        ///<para>0 未处理,</para>
        ///<para>1 已开始做,</para>
        ///<para>2 已做好,</para>
        ///<para>3 已上桌 (原2)</para>
        /// </summary>
        public virtual int Status { get; set; }
        public virtual string Mobile { get; set; }
        public virtual string Note { get; set; }

        /// <summary>
        /// 菜品备注
        /// </summary>
        public virtual string DishMemo { get; set; }

        /// <summary>
        /// 折扣备注
        /// </summary>
        public virtual string DiscountMemo { get; set; }

        //设置单位和厅房号
        public virtual string Tablenumber { get; set; }
        public virtual int? People { get; set; }
        public virtual string Sendflag { get; set; }
        public virtual string Billnoold { get; set; }
        public virtual string Print { get; set; }
        public virtual string Deal { get; set; }
        public virtual string Contact { get; set; }
        public virtual DateTime? Diningtime { get; set; }
        public virtual string Address { get; set; }
        public virtual string Payflag { get; set; }
        public virtual string Wxpayno { get; set; }
        public virtual string Paymode { get; set; }
        public virtual string State { get; set; }
        public virtual string Orderno { get; set; }
        public virtual string FullOrderno { get; set; }
        public virtual string Isread { get; set; }
        public virtual string ChMemberno { get; set; }
        public virtual decimal? Cardremain { get; set; }
        public virtual decimal? Cardpoint { get; set; }
        public virtual decimal? Point { get; set; }
        public virtual string Reason { get; set; }
        //退菜原因


        public virtual decimal NumAmount { get; set; }

        /// <summary>
        /// num_disamt is a non-nullable decimal that the constructor does not set, so it starts at
        /// 0.
        /// </summary>
        public virtual decimal num_disamt { get; set; }

        /// <summary>
        /// Dish is not set by the constructor, so it starts null and DishName reads empty until
        /// Dish is assigned.
        /// </summary>
        public BaseData.DishModel Dish { get; set; }

        public string DishName
        {
            get
            {
                // The constructor's DishName = string.Empty goes through the empty setter and has
                // no effect. The value always comes from Dish.VchDishname, or "" when Dish is
                // null.
                return Dish == null ? "" : Dish.VchDishname;
            }
            set { }
        }

        /// <summary>
        /// OrderDishList starts as an empty list in the constructor, but it can be replaced,
        /// including with null.
        /// </summary>
        public virtual IList<OrderDishModel> OrderDishList { get; set; }

        public virtual bool IfPay
        {
            get
            {
                // True only when Payflag is "Y" in any case. Because Payflag starts null, a new
                // line reads as unpaid.
                return "Y".Equals(this.Payflag, StringComparison.CurrentCultureIgnoreCase);
            }
            set { }
        }

        public virtual string BillType { get; set; }
        //自动添加订单字段
        public virtual string DaySeq { get; set; }
        public virtual string Getfoodno { get; set; }

        public virtual string OrderCancelStatus { get; set; }
        public virtual string AgreeReturnStatus { get; set; }//退菜原因审核状态 0未审核1已经审核


        #region 叫号器项目

        //菜品可取号数量
        public virtual string ch_getfoodno { get; set; }

        #endregion

        /// <summary>
        /// Origin has no setter, unlike the other derived properties here. It returns the first two
        /// characters of Billno, or "" when Billno is null or shorter than two. For example,
        /// "MT1234" gives "MT" and "M" gives "".
        /// </summary>
        public virtual string Origin
        {
            get
            {
                return Billno != null && Billno.Length >= 2 ? Billno.Substring(0, 2) : "";
            }
        }

        /// <summary>
        /// Checks Origin against seven two-letter codes with a case-insensitive, current-culture
        /// comparison, so "mt" matches the same way as "MT". A match returns a fixed label, a colon
        /// and the computer name. A blank Origin or an unlisted code returns the computer name
        /// alone.
        /// </summary>
        public virtual string OriginComputerName
        {
            get
            {
                var ret = "";
                // IsNullOrWhiteSpace also catches a Billno whose first two characters are spaces.
                if (string.IsNullOrWhiteSpace(this.Origin))
                {
                    ret = EVMETOR.Food.Branch.Core.Utils.Computer.Instance.ComputerName;
                }
                else if (this.Origin.Equals("MT", StringComparison.CurrentCultureIgnoreCase))
                {
                    ret = string.Format("美团:{0}", EVMETOR.Food.Branch.Core.Utils.Computer.Instance.ComputerName);
                }
                else if (this.Origin.Equals("JD", StringComparison.CurrentCultureIgnoreCase))
                {
                    ret = string.Format("京东:{0}", EVMETOR.Food.Branch.Core.Utils.Computer.Instance.ComputerName);
                }
                else if (this.Origin.Equals("EL", StringComparison.CurrentCultureIgnoreCase))
                {
                    ret = string.Format("饿了么:{0}", EVMETOR.Food.Branch.Core.Utils.Computer.Instance.ComputerName);
                }
                else if (this.Origin.Equals("BD", StringComparison.CurrentCultureIgnoreCase))
                {
                    ret = string.Format("百度:{0}", EVMETOR.Food.Branch.Core.Utils.Computer.Instance.ComputerName);
                }
                else if (this.Origin.Equals("KB", StringComparison.CurrentCultureIgnoreCase))
                {
                    ret = string.Format("口碑:{0}", EVMETOR.Food.Branch.Core.Utils.Computer.Instance.ComputerName);
                }
                else if (this.Origin.Equals("WS", StringComparison.CurrentCultureIgnoreCase))
                {
                    ret = string.Format("微餐厅2:{0}", EVMETOR.Food.Branch.Core.Utils.Computer.Instance.ComputerName);
                }
                else if (this.Origin.Equals("XX", StringComparison.CurrentCultureIgnoreCase))
                {
                    // For example, a Billno starting with "xx" gives "POS机:" followed by the
                    // computer name.
                    ret = string.Format("POS机:{0}", EVMETOR.Food.Branch.Core.Utils.Computer.Instance.ComputerName);
                }
                else
                {
                    ret = EVMETOR.Food.Branch.Core.Utils.Computer.Instance.ComputerName;
                }
                return ret;
            }
            // Assignments are discarded; the text is rebuilt from Billno and Computer.Instance on
            // every read.
            set { }
        }

        /// <summary>
        /// TakeAwayInvoice is not created by the constructor and stays null until assigned.
        /// </summary>
        public TakeAwayInvoiceModel TakeAwayInvoice { get; set; }

        public string ApplyType { get; set; }

        public string IsTakeOut { get; set; }
    }


}
