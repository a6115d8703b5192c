/*
 * Works out the automatic small-change trim for a sale order and applies it to the order's
 * SaleAmount. TrimOdd first clears earlier automatic trim payments, then passes the part of the
 * amount not covered by coupons to GetTrimOddAmount. That method applies the rounding rule read
 * from the SmallChangeRound system parameter. TrimOdd then caps the trim at what is still unpaid
 * and returns it. RefreshSaleAmount is separate: it takes coupon and carry-forward payments off
 * SaleAmount.
 */
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
using System;
using System.Linq;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.AOP.Odd
{
   public class OddFace
    {
        /// <summary>
        /// 自动抹零
        /// </summary>
        /// <param name="_saleOrder"></param>
        /// <returns>返回自动抹零金额</returns>
        public static decimal TrimOdd(SaleOrderData _saleOrder)
        {
           
            // The loop walks backwards so that RemoveAt never shifts an entry that has not been
            // visited yet. Automatic trim entries are removed so that a new trim does not stack on
            // an old one.
            for (int i = _saleOrder.PayList.Count; i > 0; i--)
            {
                if (_saleOrder.PayList[i-1].PayAction == PayAction.ODD)
                {
                    // A manual trim entry ends the method at once and returns 0. Any automatic
                    // trim entries already removed later in the list stay removed.
                    if ((_saleOrder.PayList[i-1].Memo ?? "").Contains("手动抹零"))
                        return 0m;
                    _saleOrder.PayList.RemoveAt(i-1);
                }
            }
            var saleAmountRenbenor = _saleOrder.SaleAmount;
            // The original amount is rounded to two decimals by formatting and parsing it again.
            // Every trim amount is measured from this value.
            saleAmountRenbenor = Convert.ToDecimal(saleAmountRenbenor.ToString("0.00"));
            if (_saleOrder.SaleType == OrderType.SALE)
            {
                decimal _couponAmount = 0;
                if (_saleOrder.PayList.Any(f => f.PayMode.PayModeCode == "COU"))
                {
                    _couponAmount = _saleOrder.PayList.Sum(f => f.PayAmount);
                }
                // Only the part of the amount not covered by coupons is trimmed, and the coupon
                // part is added back afterwards. For example, 23.47 under rule 2 with no coupon
                // gives 23.
                _saleOrder.SaleAmount -= _couponAmount;
                decimal realAmt = Math.Round(_saleOrder.SaleAmount, 2);
                _saleOrder.SaleAmount = GetTrimOddAmount(realAmt) + _couponAmount;
            }
            // dec is the trim amount, for example 23.47 - 23 = 0.47.
            decimal dec = saleAmountRenbenor - _saleOrder.SaleAmount;
            decimal diOff = saleAmountRenbenor - _saleOrder.PayAmount;
            if (_saleOrder.PayList == null || !(_saleOrder.PayList.Where(o => o.Memo == "押金转支付流水").Sum(c => c.PayAmount) > _saleOrder.SaleAmount))
            {
                var depositList = _saleOrder.PayList.Where(x => x.PayAction == PayAction.BankPay).ToList();
                if (_saleOrder.BakingBookOrder != null && depositList.Count > 0)
                {
                    diOff = saleAmountRenbenor + depositList.Sum(x => x.PayAmount);
                }
                // The trim never goes past what is unpaid. With 23.10 already paid, diOff is 0.37,
                // so SaleAmount becomes 23 + 0.10 = 23.10 and the trim becomes 0.37.
                if (dec > diOff && _saleOrder.BakingBookOrder == null)
                {
                    _saleOrder.SaleAmount = _saleOrder.SaleAmount + (dec - diOff);
                    dec = diOff;
                }
            }
            return Math.Round(dec, 2);
        }

        /// <summary>
        /// Takes coupon and carry-forward payments off SaleAmount. If they exceed the sale, for
        /// example 50 against 60, those entries are removed, SaleAmount is left unchanged, and -10
        /// is returned. With a null PayList the amount is returned untouched.
        /// </summary>
        public static decimal RefreshSaleAmount(SaleOrderData _saleOrder)
        {
            if (_saleOrder.PayList == null)
            {
                return _saleOrder.SaleAmount;
            }

            decimal decPayCouponAmount = _saleOrder.PayList.Where(p => p.PayAction == PayAction.CouponPay || p.PayAction == PayAction.SinceForward).Sum(p => p.PayAmount);
            if (_saleOrder.SaleAmount - decPayCouponAmount < 0)
            {
                _saleOrder.PayList.RemoveAll(p => p.PayAction == PayAction.CouponPay || p.PayAction == PayAction.SinceForward);
                return _saleOrder.SaleAmount - decPayCouponAmount;
            }
            else
            {
                _saleOrder.SaleAmount = _saleOrder.SaleAmount - decPayCouponAmount;
                return _saleOrder.SaleAmount;
            }
        }

        /// <summary>
        /// 根据本地模式设置的抹零规则计算实收金额
        /// </summary>
        /// <param name="_saleAmount"></param>
        /// <returns></returns>
        private static decimal GetTrimOddAmount(decimal _saleAmount)
        {
            //本地模式，抹零规则设置
            //0不抹零,1抹到角,2抹到元,3四舍五入到元,4四舍五入到角
            //5.四舍五入到十元 6.抹十元
            string valueStr = SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, "SmallChangeRound", "0");
            // Rules 1, 2 and 6 truncate toward zero through int casts. A scaled value outside the
            // int range makes the cast throw OverflowException.
            int roundInt = 0;
            decimal realAmt = 0;

            if (valueStr.Equals("1")) //抹到角                
            {
                // For example, 23.47 * 10 = 234.7, which truncates to 234 and gives 23.4.
                roundInt = (int)(_saleAmount * 10);
                realAmt = roundInt * 0.1m;
            }
            else if (valueStr.Equals("2")) //抹到元                
            {
                roundInt = (int)_saleAmount;
                realAmt = (decimal)roundInt;
            }
            else if (valueStr.Equals("3")) //四舍五入到元                
            {
                // AwayFromZero rounds 23.5 up to 24, where the default banker's rounding would
                // give 24 but would round 22.5 down to 22.
                realAmt = Math.Round(_saleAmount, MidpointRounding.AwayFromZero);
            }
            else if (valueStr.Equals("4")) //四舍五入到角                
            {
                realAmt = Math.Round(_saleAmount, 1, MidpointRounding.AwayFromZero);
            }
            else if (valueStr.Equals("5")) //四舍五入到十元
            {
                // For example, 765.4 / 10 = 76.54, which rounds to 77 and gives 770.
                realAmt = Math.Round((_saleAmount / 10), MidpointRounding.AwayFromZero) * 10;
            }
            else if (valueStr.Equals("6")) //抹掉十元、无意义的整数位上的数字都变成零(四舍五入已经抹掉的不算，如：765.4的整数位是765，但是765四舍五入后十位以下全部抹掉，因此就只有个位7)
            {
                // For example, 765.4 truncates to 765, which leaves a remainder of 5, so the
                // result is 760.
                var recordint = (int)_saleAmount % 10;
                realAmt = (int)_saleAmount - recordint;
            }
            else //不抹零
            {
                realAmt = _saleAmount;
            }
            return realAmt;
        }

    }
}
