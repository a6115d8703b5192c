/*
 * Recognises barcodes printed by electronic scales and splits them into an item code plus a weight
 * or an amount. MakePluForEan rebuilds an EAN-8 or EAN-13 check digit. ParseBarcode can use it to
 * validate the input by rebuilding the barcode and comparing, then picks a field layout from the
 * input length. It returns false when the input is not a scale barcode at all, and throws when it
 * looks like one but cannot be read.
 */
using System;

namespace EVMETOR.Renbenor.Client.Common
{
    public class ParseBarcodes
    {

        /// <summary>
        /// 转换条码为sssc编号
        /// </summary>
        public string MakePluForEan(string itemno)
        {
            #region
            int slen = itemno.Length;

            // Only 7, 8, 12 and 13 characters are handled. Lengths 8 and 13 are cut to 7 and 12,
            // so their last digit is dropped and recomputed, and comparing the result with the
            // input checks it.
            if (slen != 7 && slen != 8 && slen != 12 && slen != 13)
            {
                return itemno;
            }

            if (slen > 8) slen = 12;
            else slen = 7;

            itemno = itemno.Substring(0, slen);

            int i = 0, j = 0, count = 0;

            // For 7 digits, positions 0, 2, 4 and 6 count three times and 1, 3 and 5 once. For 12
            // digits, odd positions count three times and even ones once. Any non-digit makes
            // int.Parse throw.
            if (slen == 7)
            {
                i += 3 * int.Parse(itemno.Substring(0, 1));
                for (int k = 1; k <= 3; k++)
                {
                    i = i + int.Parse(itemno.Substring(2 * k, 1)) * 3;
                    j = j + int.Parse(itemno.Substring(2 * k - 1, 1));
                }
            }
            else
            {
                for (int k = 1; k <= 6; k++)
                {
                    i = i + int.Parse(itemno.Substring(2 * k - 1, 1)) * 3;
                    j = j + int.Parse(itemno.Substring(2 * k - 2, 1));
                }
            }
            count = i + j;
            // The check digit is 10 minus the last digit of the sum, with 10 written as 0.
            // Example: 590123412345 gives 17 + 22×3 = 83, so 10 - 3 = 7 and the result is
            // 5901234123457.
            i = 10 - int.Parse(count.ToString().Substring(count.ToString().Length - 1, 1));

            if (i == 10)
            {
                itemno = itemno + "0";
            }
            else
            {
                itemno = itemno + i.ToString();
            }
            return itemno;
            #endregion
        }

        /// <summary>
        /// 检查输入的条码是否是电子秤的条码
        /// 并获取编码，数量，金额
        /// </summary>
        public bool  ParseBarcode(string inputText, string pluFreshNo,bool bEan13Check,bool bIsWgtNumFormat,int weightLen,decimal amtPrecision, ref string itemNo, ref decimal itemQty,ref decimal itemAmt)
        {
            #region
            //检验PLU码类型
            if (pluFreshNo == null || pluFreshNo.Length == 0 || pluFreshNo.Length > 2)
                return false;
            // A null inputText throws here, outside the try, so it is not wrapped in the generic
            // message.
            if (inputText.Length <= pluFreshNo.Length)
                return false;
            if (!inputText.StartsWith(pluFreshNo, StringComparison.CurrentCultureIgnoreCase))
                return false;

            try
            {
                // Lengths MakePluForEan does not handle, such as 18, come back unchanged and so
                // always pass this check.
                if (bEan13Check)
                {
                    //条码检验
                    if (MakePluForEan(inputText) != inputText)
                    {
                        throw new Exception("电子秤条码输入有误,请重新输入!");
                    }
                }
                // A zero or negative divisor becomes 1, so amounts are read unscaled.
                if (amtPrecision <= 0)
                    amtPrecision = 1;
                
                //库面宽度分析
                if (inputText.Length < 18 && inputText.Length > 10)
                {
                    if (bIsWgtNumFormat)
                    {
                        // The code lies between the prefix and the weight field, leaving one
                        // trailing check character. Example: prefix 22, weightLen 5 and input
                        // 2212345012347 give code 12345 and quantity 1234. The weight is never
                        // divided by amtPrecision.
                        itemNo = inputText.Substring(pluFreshNo.Length, inputText.Length - pluFreshNo.Length - weightLen - 1);
                        itemQty = System.Convert.ToDecimal(inputText.Substring(pluFreshNo.Length + itemNo.Length, weightLen));
                        itemAmt = 0;
                        if (itemQty <= 0)
                        {
                            throw new Exception("电子秤条码输入有误,请重新输入!");
                        }
                        return true;
                    }
                    else
                    {
                        // Prefix plus code fill the first 7 characters and the amount is the next
                        // 5. An 11-character input is too short for Substring(7, 5) and ends in
                        // the generic exception. With amtPrecision 100, 01250 becomes 12.5.
                        itemNo = inputText.Substring(pluFreshNo.Length, 7 - pluFreshNo.Length);
                        itemAmt = System.Convert.ToDecimal(inputText.Substring(7, 5));
                        itemAmt = itemAmt / amtPrecision;
                        itemQty = 0;
                        if (itemAmt <= 0)
                        {
                            throw new Exception("电子秤条码输入有误,请重新输入!");
                        }
                        return true;
                    }
                   
                }
                else if (inputText.Length == 18)
                {
                    // The amount is read from characters 7–11 and the quantity from 12–16. The
                    // last character is not read.
                    itemNo = inputText.Substring(pluFreshNo.Length, 7 - pluFreshNo.Length);
                    itemAmt = System.Convert.ToDecimal(inputText.Substring(7, 5));
                    itemQty = System.Convert.ToDecimal(inputText.Substring(12, 5));
                    itemAmt = itemAmt / amtPrecision;

                    if (itemQty <= 0 || itemAmt <= 0)
                    {
                        throw new Exception("电子秤条码输入有误,请重新输入!");
                    }

                    return true;
                }
                else
                    return false;
               
            }
            catch
            {
                // Every exception in the try, including the deliberate ones, surfaces with this
                // one message. itemNo may already be assigned when it is thrown.
                throw new Exception("电子秤条码输入有误,请重新输入!");
            }
            #endregion
        }

    }
}
