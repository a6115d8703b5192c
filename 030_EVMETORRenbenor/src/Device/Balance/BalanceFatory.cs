using System;
using System.Collections.Generic;
using System.Threading;

namespace EVMETOR.Renbenor.Device.Balance
{
    /// <summary>
    /// The till's serial scale (电子秤): one of the scale drivers of this folder, by the name that
    /// the device settings store (device/scale_name, NONE when the till has none).
    /// </summary>
    public enum BalanceType
    {
        NONE = 0,
        ACS15AJJ,
        ACS15Ab,
        ACS30AB,
        ACSJJ,
        DIBALG100,
        DS1X,
        DS788DIGI,
        HBFH,
        PS1X,
        PS1XD,

        None = NONE
    }

    /// <summary>
    /// Opens the scale set for the till with the serial settings GInit reads (port, baud rate,
    /// parity, data and stop bits) and reads its weight: once (GetData), or on a background thread
    /// (DoWork) that reports each change of the weight to the sale screen until IsExit is set.
    /// </summary>
    public static class BalanceFatory
    {
        public static BalanceType Balance = BalanceType.NONE;
        public static string PrinterPort = "COM1";
        public static int BaudRate = 2400;
        public static char Cparity = 'E';
        public static byte ByteSize = 8;
        public static byte StopBits = 1;
        /// <summary>
        /// Milliseconds between two readings of DoWork.
        /// </summary>
        public static int Fresh_Time = 1000;
        /// <summary>
        /// The sale screen shows the weight (a scale is set).
        /// </summary>
        public static bool IsDisplayWgt;
        /// <summary>
        /// Asks DoWork to stop; IsFinish is set once it has closed the port.
        /// </summary>
        public static volatile bool IsExit;
        public static volatile bool IsFinish = true;

        public static event Action<decimal> OnWgtChange;
        public static event Action<string> OnError;

        private static BalanceBase Create(BalanceType type)
        {
            switch (type)
            {
                case BalanceType.ACS15AJJ: return new ACS15AJJ();
                case BalanceType.ACS15Ab: return new ACS15Ab();
                case BalanceType.ACS30AB: return new ACS30AB();
                case BalanceType.ACSJJ: return new ACSJJ();
                case BalanceType.DIBALG100: return new DIBALG100();
                case BalanceType.DS1X: return new DS1X();
                case BalanceType.DS788DIGI: return new DS788DIGI();
                case BalanceType.HBFH: return new HBFH();
                case BalanceType.PS1X: return new PS1X();
                case BalanceType.PS1XD: return new PS1XD();
                default: return null;
            }
        }

        /// <summary>
        /// The names the settings list: NONE, then each scale's own name.
        /// </summary>
        public static List<string> GetListName()
        {
            List<string> names = new List<string> { BalanceType.NONE.ToString() };
            foreach (BalanceType type in Enum.GetValues(typeof(BalanceType)))
            {
                BalanceBase scale = Create(type);
                if (scale != null && !names.Contains(scale.GetName()))
                {
                    names.Add(scale.GetName());
                }
            }
            return names;
        }

        /// <summary>
        /// The scale of a stored name (its own name or the type's), NONE when there is none.
        /// </summary>
        public static BalanceType GetEnums(string name)
        {
            name = (name ?? string.Empty).Trim();
            foreach (BalanceType type in Enum.GetValues(typeof(BalanceType)))
            {
                BalanceBase scale = Create(type);
                if ((scale != null && scale.GetName() == name) || string.Equals(type.ToString(), name, StringComparison.OrdinalIgnoreCase))
                {
                    return type;
                }
            }
            return BalanceType.NONE;
        }

        private static BalanceBase Open(BalanceType type)
        {
            BalanceBase scale = Create(type);
            if (scale != null)
            {
                scale.Open(PrinterPort, BaudRate, Cparity, ByteSize, StopBits);
            }
            return scale;
        }

        /// <summary>
        /// One reading of the scale; false when none is set, the port does not open or the scale
        /// gives no weight.
        /// </summary>
        public static bool GetData(BalanceType type, ref decimal weight)
        {
            BalanceBase scale = null;
            try
            {
                scale = Open(type);
                string msg = string.Empty;
                return scale != null && scale.GetData(ref weight, ref msg);
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                if (scale != null)
                {
                    scale.Close();
                }
            }
        }

        /// <summary>
        /// Tare (置皮) on the scale.
        /// </summary>
        public static bool SetWieght(BalanceType type)
        {
            BalanceBase scale = null;
            try
            {
                scale = Open(type);
                return scale != null && scale.SetWeight();
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                if (scale != null)
                {
                    scale.Close();
                }
            }
        }

        /// <summary>
        /// Reads the set scale every Fresh_Time ms and raises OnWgtChange when the weight changes,
        /// OnError when the port or a reading fails, until IsExit.
        /// </summary>
        public static void DoWork()
        {
            IsFinish = false;
            IsExit = false;
            BalanceBase scale = null;
            decimal last = -1;
            try
            {
                scale = Open(Balance);
                while (!IsExit && scale != null)
                {
                    decimal weight = 0;
                    string msg = string.Empty;
                    if (scale.GetData(ref weight, ref msg))
                    {
                        if (weight != last && OnWgtChange != null)
                        {
                            OnWgtChange(weight);
                        }
                        last = weight;
                    }
                    else if (OnError != null && !string.IsNullOrEmpty(msg))
                    {
                        OnError(msg);
                    }
                    Thread.Sleep(Math.Max(Fresh_Time, 50));
                }
            }
            catch (Exception ex)
            {
                if (OnError != null)
                {
                    OnError(ex.Message);
                }
            }
            finally
            {
                if (scale != null)
                {
                    scale.Close();
                }
                IsFinish = true;
            }
        }
    }
}
