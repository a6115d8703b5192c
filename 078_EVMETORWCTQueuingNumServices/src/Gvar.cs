/*
 * Holds process-wide speech settings in static properties that read and write private static
 * fields directly, with no checks or locking, so any caller's change is seen by every later
 * reader.
 */
using System.Drawing.Imaging;

namespace EVMETOR.WCTQueuingNumServices
{
    public class Gvar
    {
        /// <summary>
        /// 是否开启语音播报
        /// </summary>
        public static bool TtsSoundOpen
        {
            get { return _ttsSoundOpen; }
            set { _ttsSoundOpen = value; }
        }
        /// <summary>
        /// TTS语速
        /// </summary>
        public static int TtsSoundSpeed
        {
            get { return _ttsSoundSpeed; }
            set { _ttsSoundSpeed = value; }
        }
        /// <summary>
        /// 语音包
        /// </summary>
        public static string TtsSoundType
        {
            get { return _ttsSoundType; }
            set { _ttsSoundType = value; }
        }
        /// <summary>
        /// Speech stays off until some caller sets it.
        /// </summary>
        private static bool _ttsSoundOpen = false;
        /// <summary>
        /// No range is checked, so any int a caller sets is returned as is.
        /// </summary>
        private static int _ttsSoundSpeed = 0;
        private static string _ttsSoundType = string.Empty;
    }
}
