// Stand-in for the Bizerba scale library (BizScale): a device. No scale is attached on this
// machine, so Initilize finds none and IsInit stays false; callers then report no reading.
using System;

namespace Bizerba.RIK.BizOposLib
{
    public class BizScale : IDisposable
    {
        private static readonly BizScale m_instance = new BizScale();

        private BizScale()
        {
        }

        public static BizScale GetInstance()
        {
            return m_instance;
        }

        /// <summary>True once a scale has answered; no scale answers here.</summary>
        public bool IsInit { get; private set; }

        /// <summary>Tare in grams, kept for the next reading.</summary>
        public int Tare { get; set; }

        public void Initilize()
        {
            IsInit = false;
        }

        /// <summary>Net weight in kg: nothing lies on a scale that is not there.</summary>
        public decimal GetCurrentWeight()
        {
            return 0m;
        }

        /// <summary>Zeroing needs a scale; with none attached there is nothing to zero.</summary>
        public void ZeroScale()
        {
        }

        public void Dispose()
        {
            IsInit = false;
        }
    }
}
