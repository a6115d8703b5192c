/*
 * Validates and decodes retail barcodes, chiefly those printed by weighing scales. MakePluForEan
 * adds or recomputes the EAN mod-10 check digit for codes of 7/8, 12/13 or 17/18 digits and
 * returns any other length unchanged. ParseBarcode checks the scale prefix first. It can use
 * MakePluForEan to confirm that the input already ends in a correct check digit, then cuts the
 * item code, weight and amount out of fixed positions that depend on the input length. Results
 * come back through ref parameters, and bad input raises an exception with one fixed message.
 */
using System;
using System.IO.Ports;

namespace EVMETOR.FOOD.Base
{
    public class BarcodeBll
    {
        /// <summary>
        /// 根据输入的商品编码,得出补齐的编码
        /// </summary>
        /// <param name="itemno">商品编码</param>
        /// <returns></returns>
        public string MakePluForEan(string itemno)
        {
            int i = itemno.Length;

            // Only these six lengths get a check digit; any other length, including an empty
            // string, is returned as is, so ParseBarcode's EAN check passes for it.
            if ((i != 7) && (i != 8) && (i != 12) && (i != 13) && (i != 17) && (i != 18))
            {
                return (itemno);
            }

            // Each accepted length maps to its body without a check digit: 7 or 8 gives 7, 12 or
            // 13 gives 12, 17 or 18 gives 17. An existing check digit is dropped and recomputed,
            // so the result equals the input exactly when that digit is right.
            if ((i > 8) && (i < 14))
            {
                i = 12;
            }
            else if (i > 14)
            {
                i = 17;
            }
            else
            {
                i = 7;
            }

            itemno = itemno.Substring(0, i);

            // j sums the digits weighted by 3, k the digits weighted by 1, and l holds the total;
            // any non-digit in the body makes Int32.Parse throw.
            int j = 0;
            int k = 0;
            int l = 0;

            if (i == 7)
            {

                j = j + 3 * Int32.Parse(itemno.Substring(0, 1));

                for (int n = 1; n <= 3; n++)
                {
                    j = j + 3 * Int32.Parse(itemno.Substring(2 * n, 1));
                    k = k + Int32.Parse(itemno.Substring(2 * n - 1, 1));
                }

                l = j + k;
                j = 10 - Int32.Parse(l.ToString().Substring(l.ToString().Length - 1, 1));
            }
            else if (i == 12)
            {
                // For 12 digits, odd indices take weight 3 and even indices weight 1. Example:
                // 400638133393 gives j = 3 × 23 = 69, k = 20, l = 89, last digit 9, check 10 - 9 =
                // 1, result 4006381333931.
                for (int n = 1; n <= 6; n++)
                {
                    j = j + 3 * Int32.Parse(itemno.Substring(2 * n - 1, 1));
                    k = k + Int32.Parse(itemno.Substring(2 * n - 2, 1));
                }

                l = j + k;
                j = 10 - Int32.Parse(l.ToString().Substring(l.ToString().Length - 1, 1));
            }
            else
            {
                // For 17 digits (and for 7 above), even indices take weight 3 and odd indices
                // weight 1.
                j = j + 3 * Int32.Parse(itemno.Substring(0, 1));

                for (int n = 1; n <= 8; n++)
                {
                    j = j + 3 * Int32.Parse(itemno.Substring(2 * n, 1));
                    k = k + Int32.Parse(itemno.Substring(2 * n - 1, 1));
                }

                l = j + k;
                j = 10 - Int32.Parse(l.ToString().Substring(l.ToString().Length - 1, 1));
            }

            // A total ending in 0 makes the subtraction give 10, which becomes check digit 0.
            if (j == 10)
            {
                itemno = itemno + "0";
            }
            else
            {
                itemno = itemno + j.ToString();
            }

            return itemno;
        }

        /// <summary>
        /// 假如电子秤编码
        /// </summary>
        /// <param name="inputText">传入的电子秤编码</param>
        /// <param name="pluFreshNo">解析截取时去掉的头部标准</param>
        /// <param name="bEan13Check">是否开启电子秤Ean校验</param>
        /// <param name="bIsWgtNumFormat">是否重量形式的电子秤码</param>
        /// <param name="weightLen">重量位数</param>
        /// <param name="amtPrecision">金额精度，除以10的总额</param>
        /// <param name="itemNo">转出的商品编码</param>
        /// <param name="itemQty">转出的重量</param>
        /// <param name="itemAmt">转出的金额总额</param>
        /// <returns></returns>
        public bool ParseBarcode(string inputText,
                             string pluFreshNo,
                             bool bEan13Check,
                             bool bIsWgtNumFormat,
                             int weightLen,
                             decimal amtPrecision,
                             ref string itemNo,
                             ref decimal itemQty,
                             ref decimal itemAmt)
        {
            // The prefix must be one or two characters; any other prefix returns false without
            // throwing.
            if ((pluFreshNo == null) || (pluFreshNo.Length == 0) || (pluFreshNo.Length > 2))
            {
                return false;
            }

            if (inputText.Length <= pluFreshNo.Length)
            {
                return false;
            }

            if (!inputText.StartsWith(pluFreshNo, StringComparison.CurrentCultureIgnoreCase))
            {
                return false;
            }

            // Inside this block, every failure becomes the same generic exception in the catch
            // below: an explicit throw, a non-numeric field or a Substring out of range. Some ref
            // outputs may already be set when it is thrown.
            try
            {
                if (bEan13Check)
                {
                    if (MakePluForEan(inputText) != inputText)
                    {
                        throw (new Exception("电子秤条码输入有误,请重新输入!"));
                    }
                }

                // A zero or negative precision is treated as 1, so the divisions below never
                // divide by zero.
                if (amtPrecision <= 0.00m)
                {
                    amtPrecision = 1;
                }

                // Lengths 11 to 17 carry either a weight or an amount, length 18 carries both, and
                // any other length returns false.
                if ((inputText.Length < 18) && (inputText.Length > 10))
                {
                    if (bIsWgtNumFormat)//重量
                    {
                        // The item code runs from the prefix up to the weight field, and one
                        // trailing character follows that field. Example: 2212345012347 with
                        // prefix 22 and weightLen 5 gives item 12345 (13 - 2 - 5 - 1 = 5
                        // characters) and weight 01234 = 1234, which is not scaled.
                        itemNo = inputText.Substring(pluFreshNo.Length, inputText.Length - pluFreshNo.Length - weightLen - 1);
                        itemQty = Convert.ToDecimal(inputText.Substring(pluFreshNo.Length + itemNo.Length, weightLen));
                        itemAmt = 0.00m;

                        if (itemQty <= 0.00m)
                        {
                            throw (new Exception("电子秤条码输入有误,请重新输入!"));
                        }

                        return true;
                    }
                    else//金额形式
                    {
                        // In amount form, the item code always ends before index 7 and the amount
                        // sits in indices 7 to 11. Example: the same code with amtPrecision 100
                        // gives item 12345 and amount 1234 / 100 = 12.34.
                        itemNo = inputText.Substring(pluFreshNo.Length, (7 - pluFreshNo.Length));
                        itemAmt = Convert.ToDecimal(inputText.Substring(7, 5));
                        itemAmt = itemAmt / amtPrecision;
                        itemQty = 0.00m;

                        if (itemAmt <= 0.00m)
                        {
                            throw (new Exception("电子秤条码输入有误,请重新输入!"));
                        }

                        return true;
                    }
                }
                else if (inputText.Length == 18)
                {
                    itemNo = inputText.Substring(pluFreshNo.Length, (7 - pluFreshNo.Length));
                    itemAmt = Convert.ToDecimal(inputText.Substring(7, 5));
                    // The quantity in indices 12 to 16 is not scaled by amtPrecision, unlike the
                    // amount.
                    itemQty = Convert.ToDecimal(inputText.Substring(12, 5));

                    itemAmt = itemAmt / amtPrecision;

                    if (itemQty <= 0.00m || itemAmt <= 0.00m)
                    {
                        throw (new Exception("电子秤条码输入有误,请重新输入!"));
                    }

                    return true;
                }

                return false;
            }
            catch
            {
                throw (new Exception("电子秤条码输入有误,请重新输入!"));
            }
        }
    }
}
