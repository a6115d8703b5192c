using System;

namespace EVMETOR.Core.Utils
{
    /// <summary>
    /// 本机信息
    /// </summary>
    public class Computer
    {
        private static readonly Computer _instance = new Computer();

        public static Computer Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// 计算机名
        /// </summary>
        public string ComputerName
        {
            get { return Environment.MachineName; }
        }
    }
}
