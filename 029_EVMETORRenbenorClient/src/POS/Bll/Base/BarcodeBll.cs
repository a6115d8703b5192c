/*
 * Reads and checks scale and retail barcodes. MakePluForEan appends an EAN check digit to a 7- or
 * 12-digit body. ParseBarcode recognises scale barcodes by their leading code and splits them into
 * item code, quantity and amount. When asked, ParseBarcode uses MakePluForEan to test the whole
 * input: it recomputes the last digit and compares the result with the input.
 */
using System;
using EVMETOR.Renbenor.Client.Common;

namespace EVMETOR.Renbenor.Client.POS.Bll.Base
{
    /// <summary>条码解析Bll
    /// 
    /// </summary>
    public class BarcodeBll
    {
        /// <summary>生成ean 13位条码
        /// 
        /// </summary>
        /// <param name="itemno">原始商品条码12位</param>
        /// <returns>13位Ean 条码</returns>
        public string MakePluForEan(string itemno)
        {
            // Only 7, 8, 12 or 13 characters are handled; any other length comes back unchanged,
            // so the caller's comparison treats it as matching.
            int tmp = itemno.Length;
            if ((tmp != 7) && (tmp != 8) && (tmp != 12) && (tmp != 13))
            {
                return itemno;
            }
            // An 8- or 13-character code drops its last character, which is then recomputed, so a
            // full code can be checked against itself.
            if (tmp > 8) tmp = 12;
            else tmp = 7;
            itemno = itemno.Substring(0, tmp);
            int j = 0;
            int he10 = 0;
            int s = 0;

            // EAN-8 weighting: positions 0, 2, 4 and 6 count three times and 1, 3, 5 once. For
            // "1234567", 3*(1+3+5+7)=48 plus 2+4+6=12 gives 60, so the result is "12345670".
            if (tmp == 7)
            {
                j = j + 3 * int.Parse(itemno.Substring(0, 1));
                for (int i = 1; i <= 3; i++)
                {
                    j = j + 3 * int.Parse(itemno.Substring((2 * i), 1));
                    he10 = he10 + int.Parse(itemno.Substring((2 * i) - 1, 1));
                }
            }
            else
            {
                // EAN-13 weighting: odd positions 1 to 11 count three times and even positions 0
                // to 10 once. For "400638133393", 3*23=69 plus 20 gives 89, so the check digit is
                // 1.
                for (int i = 1; i <= 6; i++)
                {
                    j = j + 3 * int.Parse(itemno.Substring((2 * i) - 1, 1));
                    he10 = he10 + int.Parse(itemno.Substring((2 * i) - 2, 1));
                }

            }
            s = j + he10;
            // The check digit is ten minus the last digit of the sum; a last digit of 0 gives 10,
            // written as 0. Any non-digit character makes int.Parse throw.
            j = 10 - int.Parse(s.ToString().Substring(s.ToString().Length - 1, 1));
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

        /// <summary>解析输入的条码，并获的商品编码、数量和金额
        /// 
        /// </summary>
        /// <param name="inputText">需要解析的条码</param>
        /// <param name="pluFreshNo">电子称条码首位码</param>
        /// <param name="weightLen">电子称用几位存放重量</param>
        /// <param name="amtPrecision">金额精度,单位为角(0.1)</param>
        /// <param name="itemNo">返回商品编码</param>
        /// <param name="itemQty">返回商品数量</param>
        /// <param name="itemAmt">返回商品金额</param>
        /// <returns>是否为电子称条码</returns>
        public bool ParseBarcode(string inputText, string pluFreshNo, bool bEan13Check,
            bool bIsWgtNumFormat, int weightLen, decimal amtPrecision, ref string itemNo,
            ref decimal itemQty, ref decimal itemAmt)
        {
            // The leading scale code must be one or two characters, and the input must be longer
            // than it and start with it, ignoring case; otherwise no ref value is touched.
            if (pluFreshNo == null || pluFreshNo.Length == 0 || pluFreshNo.Length > 2) return false;
            if (inputText.Length <= pluFreshNo.Length) return false;
            if (!inputText.StartsWith(pluFreshNo, StringComparison.CurrentCultureIgnoreCase)) return false;
            try
            {
                if (bEan13Check && MakePluForEan(inputText) != inputText)
                {
                    throw (new Exception("电子秤条码输入有误,请重新输入!"));
                }
                // A zero or negative divisor falls back to 1, so the amount is then taken as
                // written.
                if (amtPrecision <= 0) amtPrecision = 1;

                if ((inputText.Length < 18) && (inputText.Length > 10))
                {
                    if (bIsWgtNumFormat)
                    {
                        // Weight layout: the item code runs from after the leading code up to
                        // weightLen digits plus one trailing character. With code "2", weightLen 5
                        // and "2123456012347", the item is "123456" and the quantity is 1234 from
                        // "01234", unscaled.
                        itemNo = inputText.Substring(pluFreshNo.Length, inputText.Length - pluFreshNo.Length - weightLen - 1);
                        itemQty = Convert.ToDecimal(inputText.Substring(pluFreshNo.Length + itemNo.Length, weightLen));
                        itemAmt = 0;
                        if (itemQty <= 0)
                        {
                            throw (new Exception("电子秤条码输入有误,请重新输入!"));
                        }

                        return true;
                    }
                    else
                    {
                        itemNo = inputText.Substring(pluFreshNo.Length, 7 - pluFreshNo.Length);
                        // Amount layout: the item code ends at position 6, and the amount is
                        // positions 7 to 11 divided by amtPrecision, so "01234" with 100 gives
                        // 12.34.
                        itemAmt = Convert.ToDecimal(inputText.Substring(7, 5));
                        itemAmt = itemAmt / amtPrecision;
                        itemQty = 0;
                        if (itemAmt <= 0)
                        {
                            throw (new Exception("电子秤条码输入有误,请重新输入!"));
                        }

                        return true;
                    }
                }
                else if (inputText.Length == 18) //产生两个12位的编码，右边为数量，左边为金额
                {
                    // Same item and amount positions as the amount layout, with the quantity in
                    // positions 12 to 16; the last character is not read.
                    itemNo = inputText.Substring(pluFreshNo.Length, 7 - pluFreshNo.Length);
                    itemAmt = Convert.ToDecimal(inputText.Substring(7, 5));
                    itemQty = Convert.ToDecimal(inputText.Substring(12, 5));
                    itemAmt = itemAmt / amtPrecision;
                    if (itemQty <= 0 || itemAmt <= 0)
                    {
                        throw (new Exception("电子秤条码输入有误,请重新输入!"));
                    }

                    return true;
                }
                // Lengths of 10 or less and 19 or more are not read as scale barcodes.
                return false;
            }
            catch
            {
                // Every failure inside, including substring range and number conversion errors,
                // surfaces as the same input-error message.
                throw (new Exception("电子秤条码输入有误,请重新输入!"));
            }
        }

    }
}
