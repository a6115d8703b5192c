/*
 * Reads the weight through one shared scale object from the Bizerba library instead of the serial
 * port. The static Init must succeed before GetData returns a value, and Dispos releases the
 * shared object.
 */
using System;
using Bizerba.RIK.BizOposLib;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.PricingScale.Base;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.PricingScale.Scale
{
    public class BizerXC100Scale:BalanceBase
    {
        /// <summary>
        /// Static, so every instance shares the one initialized scale.
        /// </summary>
        static BizScale scal;

        static BizerXC100Scale()
        {
        }

        public BizerXC100Scale()
        {
        }

        public override string GetName()
        {
            return "碧彩XC100";
        }

        public override bool GetData(ref decimal decValue, ref string retmsg, ref bool durableFlag)
        {
            durableFlag = false;
            // Before Init succeeds the weight is left unchanged and the call reports failure and
            // no stable reading.
            if (scal != null && scal.IsInit)
            {
                // Every successful read is reported as stable.
                decValue = scal.GetCurrentWeight();
                durableFlag = true;
                return true;
            }
            return false;
        }

        public static bool Init()
        {
            try
            {
                scal = BizScale.GetInstance();
                // Exceptions from getting or initializing the scale make Init return false instead
                // of propagating.
                scal.Initilize();
                return true;
            }
            catch (Exception ex)
            {
            }
            return false;
        }

        public static bool Dispos()
        {
            try
            {
                if (scal != null)
                {
                    // Returns true even when no scale was ever created.
                    scal.Dispose();
                }
                return true;
            }
            catch (Exception ex)
            {
            }
            return false;
        }
    }
}
