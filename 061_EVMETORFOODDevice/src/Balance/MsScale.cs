/*
 * Declares the native entry points of pos_ad_dll_ms.dll for opening the scale, zeroing it and
 * reading its weight, and two balance types built on them. MsScale refuses both name and data
 * requests, so working code must use a subclass such as MS1500. None of the shown overrides calls
 * the native functions.
 */
using System;
using System.Runtime.InteropServices;

namespace EVMETOR.FOOD.Device.Balance
{
    public class MsScale:BalanceBase
    {
        /// <summary>
        /// 初始化设备
        /// </summary>
        /// <param name="AEBType">电子称的设备型号，为了版本升级而设。目前可以不良使用。协议采用的都是80MM的安释达协议。</param>
        /// <param name="APort">电子称连接的端口号：COM1为1，COM2为2，这个函数是用于多个电子称连接的。可以不关注</param>
        /// <param name="ABaudRate">电子称初始的通讯波特率：为了版本升级而设。目前不良使用。2400.</param>
        /// <returns>返回值：成功为真，失败为假</returns>
        [DllImport("pos_ad_dll_ms.dll")]
        public static extern bool OpenDeviceEx(Int32 AEBType, Int32 APort, Int32 ABaudRate);

        /// <summary>
        /// 关闭设备
        /// </summary>
        [DllImport("pos_ad_dll_ms.dll")]
        public static extern bool CloseDevice();

        /// <summary>
        /// 让秤清零
        /// </summary>
        /// <returns>返回值：成功为0。失败为-1</returns>
        [DllImport("pos_ad_dll_ms.dll")]
        public static extern Int32 PutZero();

        /// <summary>
        /// 读取电子称的重量:清皮的方式为：1)向电子秤内发送清皮命令，按照3.20M中的大部分电子称的清皮命令为：<32H>. 2)等待一段时间后，确认是否清皮成功，成功的
        /// 标志就是电子秤上面的重量为零。3)读判断电子称工作是否正常的信号为：电子秤上面的稳定标志。
        /// </summary>
        /// <param name="Weight">重量：单位为KG，取值，保留小数点3位。</param>
        /// <param name="ALight">电子秤的状态信号：1-正极限；2-负极限；3-零位；4-动态。</param>
        [DllImport("pos_ad_dll_ms.dll")]
        public static extern Int32 ReadWeight(ref double Weight, ref Int32 ALight);

        public override string GetName()
        {
            // Throws for every call, so any balance chosen at run time has to be a subclass that
            // overrides this.
            throw new NotSupportedException();
        }

        public override bool GetData(ref decimal decValue, ref string retmsg)
        {
            throw new NotSupportedException();
        }
    }

    public class MS1500 : MsScale
    {
        public override string GetName()
        {
            return "安仕达1500";
        }

        /// <summary>
        /// Returns true without assigning decValue or retmsg, so the caller keeps whatever weight
        /// and message it passed in.
        /// </summary>
        public override bool GetData(ref decimal decValue, ref string retmsg)
        {
            return true;
        }
    }
}
