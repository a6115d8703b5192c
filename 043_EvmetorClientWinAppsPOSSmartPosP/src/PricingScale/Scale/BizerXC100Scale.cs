/*
 * Wraps one shared scale object from an external library. The static Init obtains and initializes
 * it, the static Dispos releases it, and the instance methods read weight, set tare and zero only
 * while it reports that it is initialized. Because scal is static, every instance works with the
 * same device.
 */
using System;
using Bizerba.RIK.BizOposLib;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.PricingScale.Base;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.PricingScale.Scale
{
    public class BizerXC100Scale : BalanceBase
    {
        /// <summary>
        /// A static field shared by all instances; it is null until Init succeeds.
        /// </summary>
        private static BizScale scal;

        public static bool IsInit
        {
            get { return scal != null && scal.IsInit; }

        }
        private decimal Tare;
        public BizerXC100Scale()
        {

        }

        public override string GetName()
        {
            return "碧彩XC100";
        }

        /// <summary>
        /// When the scale is initialized, the reading is returned as the library gives it and is
        /// always marked stable. Otherwise decValue is left unchanged.
        /// </summary>
        public override bool GetData(ref decimal decValue, ref string retmsg, ref bool durableFlag)
        {
            durableFlag = false;
            if (scal != null && scal.IsInit)
            {
                decValue = scal.GetCurrentWeight();
                durableFlag = true;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Any exception is swallowed, so false is the only sign that initialization failed.
        /// </summary>
        public static bool Init()
        {
            try
            {
                scal = BizScale.GetInstance();
                scal.Initilize();
                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }

        public static bool Dispos()
        {
            try
            {
                if (scal != null)
                    scal.Dispose();
                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }
        public override bool SetTare()
        {
            if (IsInit)
            {

                // The tare is passed to the library in thousandths as an integer; for example,
                // 0.250 becomes 250. Convert.ToInt32 rounds any fraction that remains.
                Tare = scal.GetCurrentWeight() * 1000;
                scal.Tare = Convert.ToInt32(Tare);
                return true;
            }
            return false;
        }
        /// <summary>
        /// 清除去皮
        /// </summary>
        /// <returns></returns>
        public bool ClearTare()
        {
            if (IsInit)
            {
                // Calls SetZero after clearing, but still returns true when SetZero declines
                // because the reading is 0.15 or more.
                Tare = 0;
                scal.Tare = 0;
                SetZero();
                return true;
            }
            return false;
        }

        public override bool SetZero()
        {
            if (IsInit)
            {
                // Zeroing happens only when the current reading is below 0.15; otherwise the
                // method returns false.
                if (scal.GetCurrentWeight() < 0.15M)
                {
                    scal.ZeroScale();
                    return true;
                }
            }
            return false;
        }

    }
}
