/*
 * Wraps a scale driven through the native PS1DLL library. Open creates the library's communication
 * object, registers OnShowWeight as its weight callback and opens the port. Close clears event
 * subscribers before closing the port and destroying that object. GetData polls the current weight
 * as a string, while readings the library pushes reach DisplayEvent subscribers through
 * OnShowWeight.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace EVMETOR.FOOD.Device.Balance
{
    /// <summary>
    /// 顶尖条码秤PS1X
    /// </summary>
    public class PS1X:BalanceBase
    {
        /// <summary>
        /// Shape of the native weight callback; OnShowWeight matches it and forwards only weight
        /// and stable.
        /// </summary>
        public delegate void TOnShowWeight(int stable, int keyvalue, double weight, string sunit, string sflag);
       


        [DllImport("PS1DLL.dll")]
        public static extern void CreateComm();
        [DllImport("PS1DLL.dll")]
        public static extern void destoryComm();
        [DllImport("PS1DLL.dll")]
        public static extern bool openport(string iCom,int iBaud);
        [DllImport("PS1DLL.dll")]
        public static extern void closeport();
        [DllImport("PS1DLL.dll")]
        public static extern string GetWeight();
        [DllImport("PS1DLL.dll")]
        public static extern void IniOnShowWeight(TOnShowWeight value);
        [DllImport("PS1DLL.dll")]
        public static extern string GetAllValue();
        [DllImport("PS1DLL.dll")]
        public static extern string GetKeyAndWeight();
        [DllImport("PS1DLL.dll")]
        public static extern string GetTotalValue();
        /// <summary>
        /// Keeps the delegate given to IniOnShowWeight referenced by this object, so the garbage
        /// collector does not reclaim it while native code may still call it.
        /// </summary>
        TOnShowWeight fOnShowWeight;

        
       
        public override string GetName()
        {
           return"顶尖(PS1X)";
        }

        /// <summary>
        /// Only the port name and baud rate reach the library; parity, byte size and stop bits are
        /// ignored. The result of openport is returned as it is.
        /// </summary>
        public override bool Open(string printerPort, int BaudRate, char cParity, byte ByteSize, byte StopBits1)
        {
            CreateComm();
            fOnShowWeight = new TOnShowWeight(OnShowWeight);
            IniOnShowWeight(fOnShowWeight);
            return openport(printerPort, BaudRate);
        }
        /// <summary>
        /// Clearing displayHandler first stops OnShowWeight from forwarding any reading that
        /// arrives during shutdown.
        /// </summary>
        public override void Close()
        {
            displayHandler = null;
            closeport();
            destoryComm();
        }
        /// <summary>
        /// An exception from the native call, an empty string or text that does not parse as a
        /// decimal each return false with a message.
        /// </summary>
        public override bool GetData(ref decimal decValue, ref string retmsg)
        {
            string wt = string.Empty;
            try
            {
                wt  = GetWeight();
            }
            catch (Exception)
            {
                retmsg = "取重异常";
                return false;
            }
            if (string.IsNullOrEmpty(wt))
            {
                retmsg = "未知重量！";
                return false;
            }
            if (!decimal.TryParse(wt, out decValue))
            {
                retmsg = "未知重量！";
                return false;
            }
            return true;

            
        }
        Action<string> displayHandler;
        /// <summary>
        /// Add and remove use a compare-and-swap loop. They combine or remove against the handler
        /// they read and retry if another thread replaced displayHandler in between, so concurrent
        /// subscriptions are not lost and no lock is needed.
        /// </summary>
        public event Action<string> DisplayEvent
        {
            add
            {
                var comparand = displayHandler;
                Action<string> action;
                do
                {
                    action = comparand;
                    Action<string> value2 = (Action<string>)Delegate.Combine(action, value);
                    comparand = System.Threading.Interlocked.CompareExchange<Action<string>>(ref displayHandler, value2, action);
                }
                while ((object)comparand != action);
            }
            remove
            {
                var comparand = displayHandler;
                Action<string> action;
                do
                {
                    action = comparand;
                    Action<string> value2 = (Action<string>)Delegate.Remove(action, value);
                    comparand = System.Threading.Interlocked.CompareExchange<Action<string>>(ref displayHandler, value2, action);
                }
                while ((object)comparand != action);
            }
        }

        /// <summary>
        /// Sends "weight;stable" to subscribers; weight 1.25 with stable 1 gives "1.25;1" under a
        /// culture that uses a dot as the decimal separator.
        /// </summary>
        void OnShowWeight(int stable, int keyvalue, double weight, string sunit, string sflag)
        {
            if (displayHandler != null)
            {
                displayHandler(string.Format("{0};{1}",weight,stable));
            }
        }
    }
}
