using System;
using System.Collections.Generic;
using System.IO.Ports;
using EVMETOR.Balance.Utils;
using EVMETOR.Core;

namespace EVMETOR.Balance
{
    /// <summary>
    /// PC秤(带打印机、钱箱、客显、读卡器的一体秤)的基类:每种型号实现称重、去皮、打印等
    /// </summary>
    public abstract class EvmetorBalanceBase
    {
        /// <summary>
        /// 称重串口
        /// </summary>
        protected SerialPort _portCom;

        protected EvmetorBalanceBase()
        {
            PortName = "COM1";
            BitRate = 9600;
            SleepInterval = 100;
        }

        /// <summary>
        /// 称重串口名
        /// </summary>
        public string PortName { get; set; }

        /// <summary>
        /// 称重串口波特率
        /// </summary>
        public int BitRate { get; set; }

        /// <summary>
        /// 发送取重命令后等待读数的毫秒数
        /// </summary>
        public int SleepInterval { get; set; }

        /// <summary>
        /// 设置界面是否显示串口参数(由厂家库驱动的型号不显示)
        /// </summary>
        public bool ArgumentVisible { get; set; } = true;

        /// <summary>
        /// 取重等待毫秒数:设置文件[scale]节的SleepInterval,未设置时为型号给出的默认值
        /// </summary>
        protected int GetSleepInterval(int defaultInterval)
        {
            int value = EVMETOR.Core.Utils.IniFileHelper.GetLocalSysParam("scale", "SleepInterval", "", EvmetorBalanceFatory.iniPath).TryInt(0);
            return value > 0 ? value : defaultInterval;
        }

        /// <summary>
        /// 打开称重串口
        /// </summary>
        public virtual bool Open(string portName, int baudRate, char parity, int dataBits, int stopBits)
        {
            try
            {
                Close();
                _portCom = new SerialPort(portName, baudRate,
                    char.ToUpper(parity) == 'E' ? Parity.Even : char.ToUpper(parity) == 'O' ? Parity.Odd : Parity.None,
                    dataBits, stopBits == 2 ? StopBits.Two : StopBits.One);
                _portCom.Open();
                return true;
            }
            catch (Exception ex)
            {
                GLog.WriteBalanceLog(string.Format("[{0}] 打开串口{1}失败:{2}", GetName(), portName, ex.Message));
                _portCom = null;
                return false;
            }
        }

        /// <summary>
        /// 关闭称重串口
        /// </summary>
        public virtual void Close()
        {
            if (_portCom != null)
            {
                if (_portCom.IsOpen)
                {
                    _portCom.Close();
                }
                _portCom.Dispose();
                _portCom = null;
            }
        }

        public abstract string GetName();

        public abstract void Init();

        public abstract EVMETORWeightData GetPCScaleWeight();

        public abstract int SetZero();

        public abstract int SetTare();

        public abstract int ClearTare();

        public abstract void Print(List<EVMETORPrintString> listPrt);

        public abstract void CutPage();

        public abstract void OpenCashBox();

        public abstract void InitCustDisplay();

        public abstract void CustDisplayStr(DisplayType displayType, EVMETORCustDisplyData custDisplayData);

        public abstract void ClearCustDisplay();

        public abstract string GetCardID(string passWord);
    }
}
