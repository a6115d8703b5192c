/*
 * Tests whether text converts to a decimal, reporting any conversion failure as false.
 */
using System;

namespace EVMETOR.CheckAccount.Common
{
    public class DataCheck
    {
        public static bool CheckDecimal(string text) {
            try
            {
                // A null string converts to zero, so null yields true.
                Convert.ToDecimal(text);
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }
    }
}
